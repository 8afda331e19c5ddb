/// <summary>
/// Values read under this name (UICrossServiceResourceSeaPage.cs), numbered in declaration order.
/// </summary>
public class ItemManager
{
    public enum ItemID
    {
        Stamina = 0,
    }
}
