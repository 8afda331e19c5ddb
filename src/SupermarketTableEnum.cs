/// <summary>
/// Values read under this name (UIInventoryPage.cs), numbered in declaration order.
/// </summary>
public class SupermarketTableEnum
{
    public enum SupermarketShopType
    {
        Tab_Other_Shop = 0,
        Tab_Active_Shop = 1,
        Decoration_Shop = 2,
    }
    public enum DecorationShopType
    {
        Magic_Block = 0,
    }
}
