/// <summary>
/// Values read under this name (UICrossServiceResourceSeaPage.cs), numbered in declaration order.
/// </summary>
public class NavigationManager
{
    public enum SubSystem
    {
        FREIGHT = 0,
    }
}
