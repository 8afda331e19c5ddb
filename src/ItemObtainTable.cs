/// <summary>
/// Values read under this name (UIPublicChatPage.cs), numbered in declaration order.
/// </summary>
public class ItemObtainTable
{
    public enum ITEM_TYPE
    {
        EQUIP = 0,
        FELLOW = 1,
    }
}
