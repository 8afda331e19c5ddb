/// <summary>
/// Function ids read under this name (UIGuildTaskPage.cs, eOpenFunction.cs): keys of the function_open table, as
/// FunctionID names them. The fourth week's task jumps check the same functions for the same task types (105 the
/// guild shop, 115 the wish spirits, 104 the exchange, 127 the sea battlefield, 128 the pirate attack, 129/130 the
/// exp and gold summon for scene types 11/3, 131 the oversea summon).
/// </summary>
public class FunctionOpenDefine
{
    public const int ID_EXP_SUMMON = FunctionID.ExpResourceDungeon;
    public const int ID_GOLD_SUMMON = FunctionID.CoinResourceDungeon;
    public const int ID_GUILDSHOP = FunctionID.Guild;
    public const int ID_WISH_SPRITE_CHALLENGE = FunctionID.TheWorldOfAdventure;
    public const int ID_LINGMAI_EXCHANGE = FunctionID.ShipPlay;
    public const int ID_SEABATTERFIELD = FunctionID.TreasurePlay;
    public const int ID_PIRATE_ATTACK = FunctionID.SeaBattleActivity;
    public const int ID_OVERSEA_SUMMON = FunctionID.TreasureShipGame;
}
