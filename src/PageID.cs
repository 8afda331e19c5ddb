/// <summary>
/// Page ids read under this name (DialogMgr.cs, GuildRankDetail.cs, TowerManager.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class PageID
{
    public const int GUILD_JOIN = 120223;
    public const int UI_TOWER = 120224;
}
