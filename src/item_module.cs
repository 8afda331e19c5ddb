/// <summary>
/// Values read under this name (RedPointSubClasses.cs), numbered in declaration order.
/// </summary>
public class item_module
{
    public enum EItemType
    {
        ITEM_TYPE_SPECIAL_GIFT = 0,
    }
}
