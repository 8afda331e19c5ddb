/// <summary>
/// Page ids read under this name (LocalPlayerInfoData.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UINameConstDefine
{
    public const int Battle_New_Resurrection_Page = 120321;
    public const int UIActivityHallTaskPage = UIPageIDs.PAGE_ID_GUILD_TASK;
}
