/// <summary>
/// Page ids read under this name (AvatarSizeData.cs, UIEquipInfoNewPage.cs, UIFellowAttrPage.cs ...). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageID
{
    public const int ChooseHeroAnima = 120360;
    public const int PVE_Heros = 120361;
    public const int EquipNewStrengthen = 120375;
    public const int ID_PAGE_BADGE_TOTAL_LIST = 120378;
    public const int PAGE_EQUIP_STRENGTH = 120393;
    public const int PAGE_EQUIP_MELT_ALL = 120396;
    public const int PAGE_INVENTORY_TOWER_ADD_COUNT = 120401;
    public const int PAGE_INVENTORY_ENHANCE_CRYSTAL_PIECE = 120402;
    public const int PAGE_EQUIP_FORGE = 120404;
    public const int PAGE_PROMOTE = 120407;
    /// <summary>
    /// The gold clash's scene, which UIGoldClashDungeonPage's battle reads as a scene id (SceneItem, DungeonItem), as
    /// UIItemPathFindPage keys it (the magic clash's is 30003): not the page's id.
    /// </summary>
    public const int ID_GOLD_CLASH_PAGE = 30004;
}
