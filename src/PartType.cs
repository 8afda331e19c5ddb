/// <summary>
/// Values read under this name (UIInventoryPage.cs), numbered in declaration order.
/// </summary>
public enum PartType
{
    TYPE_REFINE = 0,
    TYPE_STRENGTH = 1,
}
