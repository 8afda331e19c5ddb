/// <summary>
/// Values read under this name (UIItemPathFindPage.cs), numbered in declaration order.
/// </summary>
public enum PathType
{
    Shop = 0,
    Koroko = 1,
    GoldClashScene = 2,
    MagicClashScene = 3,
    Cave = 4,
    Guild = 5,
}
