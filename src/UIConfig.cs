/// <summary>
/// Page ids read under this name (UIAdjutantSkinInfoPage.cs, UIEquipInfoPage.cs, UIEquipPubPage.cs, UIGMPage.cs ...). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIConfig
{
    public const int EquipIntensifyPage = 120264;
    public const int UIEquipPubCartPage = 120267;
    public const int UIEquipPubFriendRewardPage = 120268;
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
