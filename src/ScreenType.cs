/// <summary>
/// Values read under this name (UIFellowAttrPage.cs), numbered in declaration order.
/// </summary>
public enum ScreenType
{
    ST_WIDE = 0,
}
