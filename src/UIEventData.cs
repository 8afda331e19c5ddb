/// <summary>
/// Values read under this name (UITheWorldOfAdventurePage.cs), numbered in declaration order.
/// </summary>
public class UIEventData
{
    public enum refreshUIType
    {
        All = 0,
    }
}
