/// <summary>
/// Values read under this name (UIFellowAttrPage.cs), numbered in declaration order.
/// </summary>
public enum GRAPHIC_LEVEL
{
    HIGH = 0,
}
