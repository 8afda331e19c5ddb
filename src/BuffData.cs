/// <summary>
/// A buff's settings from the role buff tables (BattlePrecacheManager caches them by id). Only the class stands so far; its members are not written yet.
/// </summary>
public class BuffData
{
}
