/// <summary>
/// Values read under this name (UIInventoryPage.cs), numbered in declaration order.
/// </summary>
public enum TabType
{
    ENCHANT = 0,
}
