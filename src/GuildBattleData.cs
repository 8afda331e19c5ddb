/// <summary>
/// The guild battle's state and requests (GuildBattleDataWrap lists its members). Only the class stands so far; its members are not written yet.
/// </summary>
public class GuildBattleData
{
}
