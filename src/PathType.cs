/// <summary>
/// Values read under this name (UIItemPathFindPage.cs), numbered in declaration order; the
/// scene ones follow SceneType's clash types and stay clear of the literal scene types (2, 4, 5, 11)
/// that OpenFunctionPage's switch also matches.
/// </summary>
public enum PathType
{
    Shop = 0,
    Koroko = 1,
    GoldClashScene = 7,
    MagicClashScene = 8,
    Cave = 9,
    Guild = 10,
}
