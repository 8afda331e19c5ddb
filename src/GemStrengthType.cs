/// <summary>
/// Values read under this name (UIInventoryPage.cs), numbered in declaration order.
/// </summary>
public enum GemStrengthType
{
    BY_GEM = 0,
    BY_STRENGTH = 1,
}
