/// <summary>
/// Page ids read under this name (UIAdjutantSkinInfoPage.cs, UIEquipInfoPage.cs, UIEquipPubPage.cs, UIGMPage.cs ...). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIConfig
{
    public const int EquipIntensifyPage = 120264;
    public const int UIEquipPubCartPage = UIPageIDs.PAGE_ID_EQUIP_LOTTERY_BAR_VIEW;
    public const int UIEquipPubFriendRewardPage = UIPageIDs.PAGE_ID_EQUIP_LOTTERY_S_FELLOW_REWARD;
    public const int UIFellowSkinPage = 120289;
    public const int UIAdjutantSkinInfoPage = 120294;
    public class PageID
    {
        public const int WORLDMAP = 120276;
        public const int HERO_STORE = 120278;
        public const int HERO = 120279;
    }
    public class eAnimType
    {
        public const int DialogPopIn = 100;
        public const int DialogPopOut = 101;
    }
}
