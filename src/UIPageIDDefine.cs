/// <summary>
/// Page ids read under this name (UIFellowListPage.cs, UIGuildBattleEndPage.cs, UIGuildBattleFightPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageIDDefine
{
    public const int UIFellowAttributeUpPage = 120424;
    public const int UIEquipWayPage = 120425;
    public const int UIFellowLevelUpPage = 120426;
}
