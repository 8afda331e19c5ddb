/// <summary>
/// Page ids read under this name (AvatarSizeData.cs, FightRankDataMgr.cs.cs, FightRankDetail.cs.cs, GoldClashRankPages.cs.cs ...). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageID
{
    public const int ChooseHeroAnima = 120360;
    public const int PVE_Heros = 120361;
    public const int PageFightRankDetail = 120362;
    public const int PageBattleTeamInfo = 120363;
    public const int UI_ShippingUI = 120364;
    public const int UIHeroPlusPage = 120367;
    public const int UIDailyMissionsPanel = 120368;
    public const int UIBattleStarLvUpDialog = 120369;
    public const int UIBattleClearMinePanel = 120370;
    public const int UIMineHuntingPanel = 120371;
    public const int ID_PAGE_MYGUILD = 120372;
    public const int EquipNewStrengthen = 120375;
    public const int EquipNewSwitch = 120376;
    public const int UIPageItemAccess = 120377;
    public const int ID_PAGE_BADGE_TOTAL_LIST = 120378;
    public const int ID_PAGE_FELLOW_BADGE_EQUIP_LIST = 120379;
    public const int ID_PAGE_ITEM_INFO = 120380;
    public const int ID_PAGE_ACTIVE_RELATION = 120381;
    public const int ID_PAGE_STARMASTER_UPGRADE = 120382;
    public const int ID_PAGE_FELLOW_RESET_ATTR = 120383;
    public const int ID_BATTLE_RESULT_PAGE = 120385;
    public const int ID_HEROUP_STAR_PAGE = 120386;
    public const int ID_NOVICE_GUIDE_PAGE = 120387;
    public const int ID_NEW_NOVICE_GUIDE_PAGE = 120388;
    public const int ID_NEW_GOLD_TEAM_PAGE = 120389;
    public const int ID_NEW_GOLD_RANK_INFORM_PAGE = 120390;
    public const int UIGuildAchievemnet = 120391;
    public const int UIGuildHonor = 120392;
    public const int PAGE_EQUIP_STRENGTH = 120393;
    public const int PAGE_GEM_STRENGTH = 120394;
    public const int PAGE_GEM_INTENSIFY = 120395;
    public const int PAGE_EQUIP_MELT_ALL = 120396;
    public const int PAGE_INVENTORYITEMGETWAY = 120397;
    public const int PAGE_INVENTORY_ITEM_MULTI_USE = 120398;
    public const int UI_INVENTORY_CHEST_USE = 120399;
    public const int PAGE_INVENTORY_HORN = 120400;
    public const int PAGE_INVENTORY_TOWER_ADD_COUNT = 120401;
    public const int PAGE_INVENTORY_ENHANCE_CRYSTAL_PIECE = 120402;
    public const int PAGE_FELLOW_STARUP = 120403;
    public const int PAGE_EQUIP_FORGE = 120404;
    public const int PAGE_TEAM = 120405;
    public const int PAGE_CRYTALCOMBINE = 120406;
    public const int PAGE_PROMOTE = 120407;
    public const int PAGE_TOP_UP = 120408;
    public const int PAGE_BADGE_DRESS = 120409;
    public const int UI_BADGE_STRENGTHEN_SUCCEED = 120410;
    public const int ID_UI_FELLOW_SCROLL = 120412;
    public const int UIPageShipUnlockDetailPage = 120417;
    public const int UIPageItemFrom = 120418;
    public const int UISnatchTreasurePage = 120419;
    public const int UIShowGetTreasurePage = 120420;
    public const int VIPLevelUpPopPage = 120422;
}
