/// <summary>
/// Ids read under this name (UIGuildTaskPage.cs, eOpenFunction.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class FunctionOpenDefine
{
    public const int ID_EXP_SUMMON = 120005;
    public const int ID_GOLD_SUMMON = 120006;
    public const int ID_GUILDSHOP = 120008;
    public const int ID_WISH_SPRITE_CHALLENGE = 120009;
    public const int ID_LINGMAI_EXCHANGE = 120010;
    public const int ID_SEABATTERFIELD = 120011;
    public const int ID_PIRATE_ATTACK = 120012;
    public const int ID_OVERSEA_SUMMON = 120013;
}
