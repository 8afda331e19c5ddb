/// <summary>
/// Defines the shared battle vocabulary: enums for skill ranges, recover balls, sea battle phases,
/// summoned actor movement, skill frame events, targeting rules and teams, a per-skill statistics
/// struct, and integer skill slot constants. None of these types holds logic or state. Almost every
/// value is numbered explicitly, so renumbering a member changes what any stored or compared number
/// means. SkillType uses plain int constants instead of an enum, and some of its names alias the
/// same slot.
/// </summary>
public enum RangeBindType
{
    RangeBindType_Target_Bullet = 0,
    RangeBindType_Caster = 1,
}

/// <summary>
/// There is no member with value 0, so default(RecoverBallType) is an unnamed value.
/// Skill_Select_Type and Skill_Type share this property.
/// </summary>
public enum RecoverBallType
{
    Recover_Blood = 1,
    Recover_Skill = 2,
    Recover_SSkill = 3,
}

public enum SeaBattleState
{
    /// <summary>
    /// None is 0, so a newly declared field of this type reads as None until it is set.
    /// </summary>
    None = 0,
    Start = 1,
    LoadingShip = 2,
    LeftShow = 3,
    Dialog = 4,
    EncounterEnemy = 5,
    RightShow = 6,
    BattleStartShow = 7,
    Fighting = 8,
    Victory = 9,
    Failed = 10,
    StartingCombat = 11,
}

public enum SecondActorMoveType
{
    /// <summary>
    /// The default value 0 is Target_Toward, not None, because None is 8. The Toward variants are
    /// 0, 1, 2 and 7 rather than one contiguous block.
    /// </summary>
    SecondActor_Move_Target_Toward = 0,
    SecondActor_Move_Trace_Target_Toward = 1,
    SecondActor_Move_Throw_Toward = 2,
    SecondActor_Move_Target = 3,
    SecondActor_Move_Forward = 4,
    SecondActor_Move_Trace_Target = 5,
    SecondActor_Move_Throw = 6,
    SecondActor_Move_Forward_Toward = 7,
    SecondActor_Move_None = 8,
}

public enum ShipSpecialBombType
{
    None = 0,
    FireAll = 1,
    SpeedUp = 2,
    CriticalHit = 3,
    DoubleHit = 4,
    AccurateHit = 5,
    DeepSeaHit = 6,
}

public enum SimulateRecordType
{
    Spawn = 0,
    Run = 1,
    Jump = 2,
    Attack = 3,
    Behit = 4,
    LifeChange = 5,
    ManaChange = 6,
    RageChange = 7,
    ApplyForce = 8,
}

public enum SkillActionFrameEventType
{
    /// <summary>
    /// Numbering runs from 1 to 43 without gaps, and 0 is unnamed.
    /// </summary>
    FE_HideNode = 1,
    FE_PlaySound = 2,
    FE_ScaleTime = 3,
    FE_PlayEffect = 4,
    FE_Attack = 5,
    FE_Summon = 6,
    FE_Buff = 7,
    FE_Move = 8,
    FE_ShakeCamera = 9,
    FE_EnterSoloMode = 10,
    FE_LeaveSoloMode = 11,
    FE_ScaleCaster = 12,
    FE_ChangeShape = 13,
    FE_ChangeCamera = 14,
    FE_PlayPrefab = 15,
    FE_Unbeatable = 16,
    FE_UseCameraAction = 17,
    FE_SetDownSpeed = 18,
    FE_Change_Face = 19,
    FE_Change_Camera_Weight = 20,
    FE_PlayRepeatSound = 21,
    FE_PauseFighters = 22,
    FE_ResumeFighters = 23,
    FE_HideFighters = 24,
    FE_ShowFighters = 25,
    FE_DisableFighters = 26,
    FE_EnableFighters = 27,
    FE_HideScene = 28,
    FE_ShowScene = 29,
    FE_DisableScene = 30,
    FE_EnableScene = 31,
    FE_StopCameraAction = 32,
    FE_PlayUnscaleTimeEffect = 33,
    FE_Weapon_Rotate_To_Target = 34,
    FE_Weapon_Restore_Rotation = 35,
    FE_PlayEffectEx = 36,
    FE_Disable_Attack_Shake = 37,
    FE_Focus_Fighter = 38,
    FE_LookAtTarget = 39,
    FE_Skill_End = 40,
    FE_Predict_Targets = 41,
    FE_Fix_HurtWordPosition = 42,
    FE_Unfix_HurtWordPosition = 43,
}

public enum SkillFunctionType
{
    /// <summary>
    /// FT_Undefined is 0, so an unset field reads as undefined.
    /// </summary>
    FT_Undefined = 0,
    FT_HitFly = 1,
    FT_Combo = 2,
    FT_Hurt = 3,
    FT_Cure = 4,
    FT_Strength = 5,
    FT_Weaken = 6,
    FT_Assist = 7,
}

public enum SkillRangeType
{
    RangeType_Caster = 0,
    RangeType_Target = 1,
    RangeType_Bullet = 2,
    RangeType_Position = 3,
}

/// <summary>
/// Because this is a struct, assigning it or reading it from a list gives a copy. Changing a
/// counter on that copy leaves the stored one unchanged. All counters start at zero.
/// </summary>
public struct SkillStatistics
{
    public int skillType;
    public int cnt;
    public int breakCnt;
    public int damage;
    public int comboDamage;
    public int heal;
    public int absorb;
    public int critCnt;
    public int beBlockCnt;
    public int beDodgeCnt;
}

/// <summary>
/// Plain int constants can index arrays without a cast, unlike enum members.
/// </summary>
public static class SkillType
{
    public const int Attack1 = 0;
    public const int Attack2 = 1;
    public const int Auto1 = 2;
    public const int Auto2 = 3;
    public const int Advance = 4;
    public const int Ultra = 5;
    /// <summary>
    /// TypeCount is one past Ultra (5), so an array of length TypeCount has slots 0 through 5, one
    /// for each skill slot.
    /// </summary>
    public const int TypeCount = 6;
    /// <summary>
    /// ST_Ghost equals 3, ST_Common equals 4 and ST_Ultra equals 5, the same numbers as Auto2,
    /// Advance and Ultra. A switch therefore cannot list an alias and its original as separate case
    /// labels.
    /// </summary>
    public const int ST_Ghost = Auto2;
    public const int ST_Common = Advance;
    public const int ST_Ultra = Ultra;
}

public enum Skill_Select_Type
{
    Skill_Select_Fighter = 1,
    Skill_Select_Position = 2,
}

public enum Skill_Target_Floor_Type
{
    Skill_Target_Floor = 1,
    Skill_Target_Sky = 2,
    /// <summary>
    /// Floor_Sky is declared last but has value 0, so it is this enum's default.
    /// </summary>
    Skill_Target_Floor_Sky = 0,
}

public enum Skill_Type
{
    Skill_Type_Attack = 1,
    Skill_Type_Skill = 2,
    Skill_Type_SSkill = 3,
}

public enum SpawnTeam
{
    /// <summary>
    /// With values 0 and 1, a team can index a two-element array directly.
    /// </summary>
    SpawnTeam_Left = 0,
    SpawnTeam_Right = 1,
}

public enum SummonPositionRule
{
    Summon_PR_NearCaster = 0,
    Summon_PR_NearTarget = 1,
    Summon_PR_SelfTeam = 2,
    Summon_PR_EnemyTeam = 3,
}

public enum Target_Select_Rule
{
    Target_Select_Rule_Nearest = 0,
    Target_Select_Rule_Sky = 1,
    Target_Select_Rule_Caster = 2,
    /// <summary>
    /// Values come in bands (0–2, 11–13, 101–124), so a cast from an int inside a gap produces an
    /// unnamed rule.
    /// </summary>
    Target_Select_Rule_F_First = 11,
    Target_Select_Rule_M_First = 12,
    Target_Select_Rule_B_First = 13,
    Target_Select_Rule_Elite = 101,
    Target_Select_Rule_Hp_More = 102,
    Target_Select_Rule_Hp_Less = 103,
    Target_Select_Rule_Mana_More = 104,
    Target_Select_Rule_Mana_Less = 105,
    Target_Select_Rule_Rage_More = 106,
    Target_Select_Rule_Rage_Less = 107,
    Target_Select_Rule_Hp_Lost = 108,
    Target_Select_Rule_Boss = 109,
    Target_Select_Rule_NotBoss = 110,
    Target_Select_Rule_Hero = 111,
    Target_Select_Rule_NotHero = 112,
    Target_Select_Rule_Navy = 113,
    Target_Select_Rule_Pirate = 114,
    Target_Select_Rule_SeaMonster = 115,
    Target_Select_Rule_Legendary = 116,
    Target_Select_Rule_Attacker = 117,
    Target_Select_Rule_Denfensor = 118,
    Target_Select_Rule_Healer = 119,
    Target_Select_Rule_Assistor = 120,
    Target_Select_Rule_Captain = 121,
    Target_Select_Rule_Farest = 122,
    /// <summary>
    /// Target_Female and Target_Male drop the Target_Select_Rule_ prefix, but they belong to the
    /// same enum and continue its numbering at 123 and 124.
    /// </summary>
    Target_Female = 123,
    Target_Male = 124,
}

public enum Target_Team_Type
{
    /// <summary>
    /// Team_Type_Self is 0 and therefore the default.
    /// </summary>
    Team_Type_Self = 0,
    Team_Type_Enemy = 1,
    Team_Type_Self_Team = 2,
    Team_Type_All = 3,
}

public enum WEAPON_TYPE
{
    /// <summary>
    /// WEAPON_TYPE_DOUBLE is 0, so an unset weapon type reads as double.
    /// </summary>
    WEAPON_TYPE_DOUBLE = 0,
    WEAPON_TYPE_SINGLE = 1,
}
