/// <summary>
/// Holds the names of character actions as string constants: idle variants, auto skills 01 to 04,
/// hurt and die variants, Down, DownIdle, Jump, Move, Run, Skill, SSkill, Start, Vertigo, Victory,
/// and boss-specific DownBoss and StartBoss. The class is sealed and holds only constants, so
/// callers read these values instead of typing each action name as a literal.
/// </summary>
public sealed class Action_Type
{
    public const string Action_Type_AIdle = "AIdle";
    public const string Action_Type_AutoSkill_01 = "AutoSkill_01";
    public const string Action_Type_AutoSkill_02 = "AutoSkill_02";
    public const string Action_Type_AutoSkill_03 = "AutoSkill_03";
    public const string Action_Type_AutoSkill_04 = "AutoSkill_04";
    public const string Action_Type_BeHurt_01 = "BeHurt_01";
    public const string Action_Type_BeHurt_02 = "BeHurt_02";
    public const string Action_Type_Die_01 = "Die_01";
    public const string Action_Type_Die_02 = "Die_02";
    public const string Action_Type_Down = "Down";
    public const string Action_Type_DownIdle = "DownIdle";
    public const string Action_Type_Jump = "Jump";
    public const string Action_Type_Move = "Move";
    public const string Action_Type_Run = "Run";
    public const string Action_Type_SBeHurt_01 = "SBeHurt_01";
    public const string Action_Type_SBeHurt_02 = "SBeHurt_02";
    public const string Action_Type_SIdle = "SIdle";
    public const string Action_Type_Skill = "Skill";
    public const string Action_Type_SSkill = "SSkill";
    public const string Action_Type_Start = "Start";
    public const string Action_Type_Vertigo = "Vertigo";
    public const string Action_Type_Victory = "Victory";

    public const string Action_Type_DownBoss = "DownBoss";
    public const string Action_Type_StartBoss = "StartBoss";
}
