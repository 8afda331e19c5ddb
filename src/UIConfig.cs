/// <summary>
/// Page ids read under this name (UIActivityRankDescPage.cs, UIBattleVictoryPage.cs, UIBoxRewordPage.cs, UICrossServiceResourceBattlefieldReportPage.cs ...). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIConfig
{
    public const int ActivityLotteryRankListPage = 120258;
    public const int BATTLEDATASHEETUICOMPONENT = 120259;
    public const int CROSS_SERVICE_RESOURCE_BATTLEFIELD_ENEMY_INFO_PAGE = 120260;
    public const int FIGHTTEAM_TEAM_INFO_PAGE = 120262;
    public const int CROSS_SERVICE_RESOURCE_BATTLEFIELD_RANK_PAGE = 120263;
    public const int EquipIntensifyPage = 120264;
    public const int EquipChangePage = 120265;
    public const int UIEquipPubCartPage = 120267;
    public const int UIEquipPubFriendRewardPage = 120268;
    public const int UIEquipPubPlayPage = 120269;
    public const int UIItemInfoPage = 120270;
    public const int UITeamPage = 120271;
    public const int UIShopMallPage = 120272;
    public const int UIFellowActivePage = 120273;
    public const int FellowSkillPage = 120274;
    public const int UIGemSnatch = 120277;
    public const int OurHeroPage = 120281;
    public const int AttributePage = 120282;
    public const int UIGetCost = 120288;
    public const int UIFellowSkinPage = 120289;
    public const int UIRelationActivePage = 120291;
    public const int UIPathPage = 120292;
    public const int UIAdjutantSkinInfoPage = 120294;
    public const int UITrainingSetPage = 120295;
    public const int UIAdjutantHeroPanel = 120296;
    public class PageID
    {
        public const int RELIC_FIGHT_PREPARE_BATTLE = 120275;
        public const int WORLDMAP = 120276;
        public const int HERO_STORE = 120278;
        public const int HERO = 120279;
        public const int BATCH_SELL = 120280;
    }
    public class UI_PAGE_ID
    {
        public const int UI_PAGE_FELLOW_PREVIEW = 120286;
        public const int UI_PAGE_PUBLIC_SUMMARY = 120287;
    }
    public class eAnimType
    {
        public const int DialogPopIn = 100;
        public const int DialogPopOut = 101;
    }
}
