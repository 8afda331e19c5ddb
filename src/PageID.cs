/// <summary>
/// Page ids read under this name (BattleSystemNew.cs, DialogMgr.cs, GuildRankDetail.cs, TowerManager.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class PageID
{
    public const int PID_LOADING = 120221;
    public const int PID_BATTLE = 120222;
    public const int GUILD_JOIN = 120223;
    public const int UI_TOWER = 120224;
}
