/// <summary>
/// Wraps the TabType enum, whose only tab, CHAT, is zero.
/// </summary>
public class EidTab
{
    public enum TabType
    {
        CHAT = 0
    }
}
