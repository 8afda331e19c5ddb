/// <summary>
/// Values read under this name (TreasurePlayIslandUIPage.cs), numbered in declaration order.
/// </summary>
public enum SpecialSceneId
{
    TREASURE_COMMON_TOPVIEW_MYST_ISLAND = 0,
}
