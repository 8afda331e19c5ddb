/// <summary>
/// Two camps, numbered left 0 and right 1.
/// </summary>
public enum Camp_Type
{
    Camp_Left = 0,
    Camp_Right = 1
}
