/// <summary>
/// Values read under this name (UIInventoryPage.cs), numbered in declaration order.
/// </summary>
public enum GemPart
{
    TYPE_GEM_MELT = 0,
}
