/// <summary>
/// Result code enum with the single member OK, equal to 0.
/// </summary>
public enum Code
{
    OK = 0
}
