/// <summary>
/// Ids read under this name (GuildRankDetail.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class FunctionCode
{
    public const int FUNCTION_CODE_CITY_MIAN_GUILD_BTN = 120001;
}
