/// <summary>
/// Page ids read under this name (FunctionOpenData.cs, TreasurePlayIslandUIPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class PageDefine
{
    public const int TASK_QUEST = 120206;
    public const int GUILD_COPY_PVP = 120207;
    public const int GUILD_COPY_PVE = 120208;
    public const int TAVERN_PAGE = 120209;
    public const int SHIP_TRADE_ANCHOR = 120210;
    public const int SHIP_TRADE_CHARGE = 120211;
    public const int GEM_INTERNSHIP_ROOM = 120212;
    public const int ARENA_PAGE = 120213;
    public const int TREASURE_SHIP = 120214;
    public const int CHALLENGE_DUNGEON = 120215;
    public const int SEA_WAR = 120216;
    public const int EXP_ACTIVITY = 120217;
    public const int CLASH_MAIN = 120218;
    public const int TreasurePlayDungeonUIPage = 120220;
}
