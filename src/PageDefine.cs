/// <summary>
/// Page ids read under this name (FunctionOpenData.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class PageDefine
{
    public const int GUILD_COPY_PVP = 120207;
    public const int TAVERN_PAGE = 120209;
    public const int SHIP_TRADE_ANCHOR = 120210;
    public const int SHIP_TRADE_CHARGE = 120211;
    public const int GEM_INTERNSHIP_ROOM = 120212;
}
