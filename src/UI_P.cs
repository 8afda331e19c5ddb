/// <summary>
/// Page ids read under this name (UIGuildHonorInfoPage.cs, UIGuildHonorLevelUpPage.cs, UIGuildMemberDetailsPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UI_P
{
    public const int PAGE_GUILD_HONOR_LEVEL_ON_PAGE = 120257;
}
