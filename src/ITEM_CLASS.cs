/// <summary>
/// Values read under this name (FragmentItem.cs), numbered in declaration order.
/// </summary>
public enum ITEM_CLASS
{
    ITEM_CLASS_FRAGMENT = 0,
}
