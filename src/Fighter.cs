/*
 * Builds and drives one combatant in a logic battle. It wraps the actor's base attributes, a
 * state-data object (life, mana, rage, state machine, skill data), a buff manager, passive
 * movement, an optional AI and an optional GameObject controller that is absent in logic-only
 * battles. The static factories create the GameObject, then initialize from the actor, then
 * precache buffs and skills. Each frame FixedUpdate moves the fighter onto the battle's current
 * field, walks it to its preferred position until it is ready, starts fighting when the field
 * enters the Fighting state (or when the replay recorder says so), ticks delayed multi-hit damage
 * and then updates the state data. Derived stats and damage combine base values with buff values,
 * where percentage buffs are stored in ten-thousandths. Fighters registered as a side's ultra
 * caster take a separate path: team-averaged stats, a position one field depth behind their side,
 * and a frame update that only advances the state data.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Fighter : LogicTransform
{
    /// <summary>
    /// Shared by every fighter; each constructor takes the current value as its InstanceId and then
    /// increments it, so ids are unique only until ResetInstanceID sets the counter back to 0.
    /// </summary>
    private static int AutoIncreaseInstanceID = 0;

    private FighterManager mFighterMgr;
    private FighterAi mAi;
    private PassiveMove mPassiveMove;
    /// <summary>
    /// Holds life, mana, rage, the current state and skill data; most properties read and write
    /// through it, so Initialize must create it before any of them is touched.
    /// </summary>
    private FighterStateData mStateData;
    private FighterBuffManager mBuffMgr;
    /// <summary>
    /// Scripted paths queued by AddMovePath and handed to RunTo by AutoRunToFieldFightPosition;
    /// created lazily on the first enqueue.
    /// </summary>
    private Queue<MovePath> mArrangedMovePath;
    /// <summary>
    /// Holds the extra hits of multi-hit attacks; ProcessBeHit adds them with delays, FixedUpdate
    /// ticks it only while fighting, and it was built with ProcessDelayBeHit as its callback.
    /// </summary>
    private TimeDelayManager<SkillHitFighterInfo> mDelayBeHitInfo;
    /// <summary>
    /// Base attributes filled by Init(actor) in Initialize; the derived stat properties start from
    /// these values.
    /// </summary>
    private PlayerActorBattleAttr mActorBattleAttr;

    /// <summary>
    /// Private so that fighters are only made through CreateFighter, which runs the setup steps in
    /// the order they need.
    /// </summary>
    private Fighter(FighterManager mgr)
    {
        InstanceId = AutoIncreaseInstanceID++;
        mFighterMgr = mgr;
    }

    public static void ResetInstanceID()
    {
        AutoIncreaseInstanceID = 0;
    }

    /// <summary>
    /// Example: id 12, side 1, not a summon gives "fighter_r_12"; any side other than 0 gets the
    /// "r_" part.
    /// </summary>
    public static string BuildFighterGoName(int id, int side, bool isSummon)
    {
        return (isSummon ? "summon_" : "fighter_") + (side == 0 ? "l_" : "r_") + id;
    }

    /// <summary>
    /// The order matters: InitGo only needs the manager's Battle (set in the constructor),
    /// Initialize creates the state data and sets Actor, and Precache then reads Actor, its NPC
    /// data and its skills.
    /// </summary>
    public static Fighter CreateFighter(FighterManager fighterMgr, LogicBattleFighterStartInfo startInfo, int side)
    {
        var result = new Fighter(fighterMgr);
        result.InitGo(BuildFighterGoName(startInfo.actor.ID, side, false));
        result.Initialize(startInfo, side);
        result.Precache();
        return result;
    }

    /// <summary>
    /// Used for summons and for actors without start info; StartInfo stays null, so
    /// InitFighterBattleAttr skips the start-info captain rage and the startLife override. A
    /// non-null summonOwner gives the "summon_" name prefix and makes IsSummoned true.
    /// </summary>
    public static Fighter CreateFighter(FighterManager fighterMgr, PlayerActor actor, int wave, int side, Fighter summonOwner = null)
    {
        var result = new Fighter(fighterMgr);
        result.InitGo(BuildFighterGoName(actor.ID, side, summonOwner != null));
        result.Initialize(actor, wave, side, summonOwner);
        result.Precache();

        return result;
    }
    #region properties
    public int InstanceId
    {
        get;
        private set;
    }
    public FighterManager FighterMgr
    {
        get { return mFighterMgr; }
    }
    public LogicBattleFighterStartInfo StartInfo
    {
        get;
        private set;
    }

    public LogicBattle Battle
    {
        get { return mFighterMgr.Battle; }
    }
    public int Wave
    {
        get;
        private set;
    }
    public int TeamSide
    {
        get;
        private set;
    }

    public PlayerActor Actor
    {
        get;
        private set;
    }

    public int Id
    {
        get { return Actor.ID; }
    }

    public int NpcId
    {
        get { return (int)Actor.NPCID; }
    }

    public string Name
    {
        get { return Actor.Name; }
    }

    public Position_Type PositionType
    {
        get { return Actor.PositionRule; }
    }
    public int PositionValue
    {
        get { return Actor.PositionValue; }
    }

    public int Level
    {
        get { return Actor.Level; }
    }

    public bool IsElite
    {
        get { return Actor.IsElite; }
    }
    /// <summary>
    /// Compares this fighter with the manager's captain for its side; any side other than 0 is
    /// checked against the right captain.
    /// </summary>
    public bool IsCaptain
    {
        get
        {
            return TeamSide == 0
                ? FighterMgr.LeftCaptain == this
                : FighterMgr.RightCaptain == this;
        }
    }
    /// <summary>
    /// The setter only caps at MaxLife; values below zero pass through unchanged. Mana and Rage
    /// below follow the same rule with their own caps.
    /// </summary>
    public int Life
    {
        get { return mStateData.Life; }
        set { mStateData.Life = Mathf.Min(value, MaxLife); }
    }
    public int Mana
    {
        get { return mStateData.Mana; }
        set { mStateData.Mana = Mathf.Min(value, MaxMana); }
    }
    public int Rage
    {
        get { return mStateData.Rage; }
        set { mStateData.Rage = Mathf.Min(value, MaxRage); }
    }
    /// <summary>
    /// Example: MaxLife 1000 and Life 250 give 0.75. When Life is at or above MaxLife, including
    /// the case where both are 0, the result is 0 and no division happens.
    /// </summary>
    public float LostLifePercent
    {
        get { return MaxLife <= Life ? 0f : ((float)(MaxLife - Life) / MaxLife); }
    }

    /// <summary>
    /// True while the unbeatable timer runs or while the current skill has type id 5, which
    /// PreCheckCanDoSkill allows only for ultra casters.
    /// </summary>
    public bool IsUnbeatable
    {
        get { return UnbeatableTime > 0 || (CurrentSkill != null && CurrentSkill.SkillTypeID == 5); }
    }
    /// <summary>
    /// Fixed cap of 1000; the Mana setter and the sea battle start values rely on it.
    /// </summary>
    public int MaxMana
    {
        get { return 1000; }
    }
    public int MaxRage
    {
        // Read from the shared battle config, so every fighter has the same rage cap.
        get { return BattleConfig.Instance.teamMaxRage; }
    }
    public FighterStateData StateData
    {
        get { return mStateData; }
    }
    public int MaxLife
    {
        get;
        private set;
    }
    /// <summary>
    /// For an ultra caster the value is the average over its side's group of each member's larger
    /// attack value, without its own buffs; for example members with (attack 100, magic 300) and
    /// (attack 200, magic 50) give (300 + 200) / 2 = 250, and an empty group falls back to the base
    /// attack. Others use base * (1 + percent buff) + flat buff, so base 200 with a buff value of
    /// 1500 and a flat 20 gives 200 * 1.15 + 20 = 250.
    /// </summary>
    public float Attack
    {
        get
        {
            if(IsUltraCaster)
            {
                var group = (TeamSide == 0 ? FighterMgr.LeftGroup : FighterMgr.RightGroup);
                if (group.Count == 0)
                {
                    return mActorBattleAttr.attack; 
                }
                else
                {
                    float result = 0;
                    foreach (var fighter in group)
                    {
                        result += Mathf.Max(fighter.Attack, fighter.MagicAttack);
                    }
                    return result / group.Count;
                }
            }
            else
            {
                return mActorBattleAttr.attack
                    * (1f + GetBuffPercentValue(Buff_Function_Type.Attack_Change_Percent))
                    + GetBuffFunctionValue(Buff_Function_Type.Attack_Change_Value);
            }
        }
    }

    /// <summary>
    /// Same base * (1 + percent) + flat form as Attack, without any ultra caster branch.
    /// </summary>
    public float Defense
    {
        get
        {
            return mActorBattleAttr.defense
                * (1f + GetBuffPercentValue(Buff_Function_Type.Denfense_Change_Percent))
                + GetBuffFunctionValue(Buff_Function_Type.Denfense_Change_Value);
        }
    }

    public float IgnoreDefense
    {
        get
        {
            return mActorBattleAttr.penetration;
        }
    }

    public float MagicPenetration
    {
        get
        {
            return mActorBattleAttr.magic_penetration;
        }
    }

    /// <summary>
    /// Mirrors Attack: ultra casters take the same team average of max(Attack, MagicAttack), so
    /// both their attack values come out equal when the group is not empty.
    /// </summary>
    public float MagicAttack
    {
        get
        {
            if (IsUltraCaster)
            {
                var group = (TeamSide == 0 ? FighterMgr.LeftGroup : FighterMgr.RightGroup);
                if (group.Count == 0)
                {
                    return mActorBattleAttr.magic_attack;
                }
                else
                {
                    float result = 0;
                    foreach (var fighter in group)
                    {
                        result += Mathf.Max(fighter.Attack, fighter.MagicAttack);
                    }
                    return result / group.Count;
                }
            }
            else
            {
                return mActorBattleAttr.magic_attack
                    * (1f + GetBuffPercentValue(Buff_Function_Type.Magic_Attack_Change_Percent))
                    + GetBuffFunctionValue(Buff_Function_Type.Magic_Attack_Change_Value);
            }
        }
    }

    public float MagicDefense
    {
        get
        {
            return mActorBattleAttr.magic_defense
                * (1f + GetBuffPercentValue(Buff_Function_Type.Magic_Denfense_Change_Percent))
                + GetBuffFunctionValue(Buff_Function_Type.Magic_Denfense_Change_Value);
        }
    }

    /// <summary>
    /// The additive term is read through GetBuffPercentValue, so it is also scaled by 0.0001,
    /// unlike the flat term of Attack; CritResistance and HitRate below use the same form.
    /// </summary>
    public float Crit
    {
        get
        {
            return mActorBattleAttr.critical
                * (1f + GetBuffPercentValue(Buff_Function_Type.Crit_Change_Percent))
                + GetBuffPercentValue(Buff_Function_Type.Crit_Change_Value);
        }
    }

    public float CritResistance
    {
        get
        {
            return mActorBattleAttr.critical_resist
                * (1f + GetBuffPercentValue(Buff_Function_Type.Crit_Resist_Change_Percent))
                + GetBuffPercentValue(Buff_Function_Type.Crit_Resist_Change_Value);
        }
    }

    public float HitRate
    {
        get
        {
            return mActorBattleAttr.accuracy
                * (1f + GetBuffPercentValue(Buff_Function_Type.Accurate_Add_Percent))
                + GetBuffPercentValue(Buff_Function_Type.Accurate_Add_Value);
        }
    }

    /// <summary>
    /// Only an additive buff, scaled by 0.0001, with no percentage multiplier on the base dodge.
    /// </summary>
    public float DodgeRate
    {
        get
        {
            return mActorBattleAttr.dodge
                + GetBuffPercentValue(Buff_Function_Type.Dodge_Rate_Change_Value);
        }
    }

    /// <summary>
    /// Point halfway up the hit height above Position.
    /// </summary>
    public Vector3 FocusPosition
    {
        get { return Position + HitHeight * 0.5f * Vector3.up; }
    }

    public float CurrentCommonCD
    {
        get { return mStateData.CommonCd; }
    }

    /// <summary>
    /// 0 in every state other than Die, which lets IsTargetable treat other dead states as having
    /// no dying time.
    /// </summary>
    public float DyingTime
    {
        get { return CurrentStateId == FighterStateType.Die ? mStateData.DyingTime : 0; }
    }
    public float TimeFromLastHit
    {
        get { return mStateData.TimeFromLastBeHit; }
    }
    /// <summary>
    /// Base life steal plus the flat buff, converted to an int through LogicBattle.SafeToInt.
    /// </summary>
    public int AbsorbLevel
    {
        get { return LogicBattle.SafeToInt(mActorBattleAttr.life_steal + GetBuffFunctionValue(Buff_Function_Type.Absort_Level_Change_Value), 0.1f); }
    }
    public bool IsSummoned
    {
        get { return SummonOwner != null; }
    }

    public Fighter SummonOwner
    {
        get;
        private set;
    }
    public float BeHitFlyRate
    {
        get { return 1 + GetBuffPercentValue(Buff_Function_Type.Hit_Fly_Ratio_Change); }
    }
    public float BeHitBreakRate
    {
        get { return 1 + GetBuffPercentValue(Buff_Function_Type.Break_Ratio_Change); }
    }
    /// <summary>
    /// Without a visible controller, returns zero-size bounds at Position so callers always get a
    /// valid value.
    /// </summary>
    public Bounds AvatarBound
    {
        get { return IsVisible && Ctrl != null ? Ctrl.Bound : new Bounds(Position, Vector3.zero); }
    }

    /// <summary>
    /// Box centred at half the hit height, 2 * HitRadius wide and deep, independent of any visual
    /// model.
    /// </summary>
    public Bounds BoxBound
    {
        get { return new Bounds(Position + Vector3.up * HitHeight * 0.5f, new Vector3(HitRadius * 2, HitHeight, HitRadius * 2)); }
    }

    public bool IsSpawned
    {
        get;
        private set;
    }

    public bool IsDisposed
    {
        get;
        private set;
    }
    public BaseSkill CurrentSkill
    {
        get { return mStateData.CurrentSkill; }
    }

    public bool IsFront
    {
        get { return Actor.PositionRule == Position_Type.Position_Front; }
    }

    public bool IsMiddle
    {
        get { return Actor.PositionRule == Position_Type.Position_Middle; }
    }
    public bool IsBack
    {
        get { return Actor.PositionRule == Position_Type.Position_Back; }
    }
    public bool IsAlive
    {
        get { return mStateData.IsAlive; }
    }

    /// <summary>
    /// A dead fighter still counts here when it has a relive buff function; CastBuff picks targets
    /// from RealAliveFighters for buffs that carry Forbidden_Relive.
    /// </summary>
    public bool IsRealAlive
    {
        get
        {
            return IsAlive || HaveBuffFunction(Buff_Function_Type.Relive_After_Dead);
        }
    }

    #region Ai
    /// <summary>
    /// The setter acts only on a real change: it creates the AI on first enable, toggles it, and
    /// clears the arranged manual skill so a queued skill does not fire under the new mode.
    /// </summary>
    public bool AIEnable
    {
        get { return mAi != null && mAi.Enabled; }
        set
        {
            if (AIEnable != value)
            {
                if (value)
                {
                    if (mAi == null)
                    {
                        mAi = new FighterAi(this);
                    }
                    mAi.Enabled = true;
                }
                else if (mAi != null)
                {
                    mAi.Enabled = false;
                }

                ResetArrangedSkill();
            }
        }
    }

    public FighterAi AI
    {
        get { return mAi; }
    }
    #endregion

    /// <summary>
    /// Uses the battle's current field, not CurrentBattleField, and falls back to the fighter's own
    /// height when there is none.
    /// </summary>
    public float FloorY
    {
        get
        {
            return Battle.CurrentBattleField != null ? Battle.CurrentBattleField.FloorCenter.y : Position.y;
        }
    }

    public bool IsPaused
    {
        get;
        private set;
    }
    /// <summary>
    /// (1 + attack CD buff percent) times the global attack speed rate from the config.
    /// </summary>
    public float AttackCDRate
    {
        get
        {
            return (1f
                    + GetBuffPercentValue(Buff_Function_Type.Attack_CD_Change))
                   * BattleConfig.Instance.castSkillOption.attackSpeedRate;
        }
    }
    /// <summary>
    /// Logic-only battles have no GameObject, so they always count as loaded.
    /// </summary>
    public bool IsLoaded
    {
        get { return Battle.IsLogicOnly || (mCtrl != null && mCtrl.IsLoaded); }
    }

    public bool IsLoading
    {
        get { return mCtrl != null && mCtrl.IsLoading; }
    }

    public LogicBattleField CurrentBattleField
    {
        get;
        private set;
    }
    public bool IsReadyToFight
    {
        get;
        private set;
    }
    public bool IsFighting
    {
        get;
        private set;
    }
    public bool IsVisible
    {
        get { return Ctrl != null && Ctrl.IsVisible; }
        set
        {
            if (Ctrl != null)
            {
                Ctrl.IsVisible = value;
            }
        }
    }

    public float UnbeatableTime
    {
        get { return mStateData.UnbeatableTime; }
    }
    public Fighter CurrentSkillTarget
    {
        get { return mStateData.SkillStateData.TargetFighter; }
    }
    public Fighter CurrentHitTarget
    {
        get { return mStateData.SkillStateData.CurrentHitFighter; }
    }
    /// <summary>
    /// Indexed by skill type: CanDoSkill, ForceDoSkill and DoSkill use the type directly as the
    /// array index.
    /// </summary>
    public BaseSkill[] FightSkills
    {
        get { return Actor.Skills; }
    }
    /// <summary>
    /// Index 4, or null when the array has 5 or fewer entries; UltraSkill uses index 5 the same
    /// way.
    /// </summary>
    public BaseSkill AdvanceSkill
    {
        get { return FightSkills == null || FightSkills.Length <= 4 ? null : FightSkills[4]; }
    }
    public BaseSkill UltraSkill
    {
        get { return FightSkills == null || FightSkills.Length <= 5 ? null : FightSkills[5]; }
    }
    public FighterStatistics Statistics
    {
        get { return mStateData.SkillStateData.Statistics; }
    }
    public bool IsUndead
    {
        get { return mStateData.IsUnead; }
        set { mStateData.IsUnead = value; }
    }
    public bool IsFixLife
    {
        get { return mStateData.IsFixLife; }
        set { mStateData.IsFixLife = value; }
    }
    public bool IsFixMana
    {
        get { return mStateData.IsFixMana; }
        set { mStateData.IsFixMana = value; }
    }
    public bool IsFixRage
    {
        get { return mStateData.IsFixRage; }
        set { mStateData.IsFixRage = value; }
    }

    public bool IsIdle
    {
        get { return CurrentStateId == FighterStateType.Idle; }
    }

    public bool IsBoss
    {
        get { return Actor != null && Actor.IsBoss; }
    }

    /// <summary>
    /// A fighter counts as a hero when it is not an NPC, or when its NPC data has the 32 bit set in
    /// npcType.
    /// </summary>
    public bool IsHero
    {
        get { return !Actor.IsNpc || (Actor.NpcData.npcType & 32) != 0; }
    }

    public bool IsNavy
    {
        get { return Actor.FellowCampID == 2; }
    }
    public bool IsPirate
    {
        get { return Actor.FellowCampID == 1; }
    }
    public bool IsSeaMonster
    {
        get { return Actor.FellowCampID == 3; }
    }
    public bool IsLegendary
    {
        get { return Actor.FellowCampID == 4; }
    }

    public bool IsAttacker
    {
        get { return Actor.CharacterType == 0 || Actor.CharacterType == 4; }
    }

    public bool IsDenfensor
    {
        get { return Actor.CharacterType == 1; }
    }

    public bool IsHealer
    {
        get { return Actor.CharacterType == 2; }
    }

    public bool IsAssistor
    {
        get { return Actor.CharacterType == 3; }
    }

    public bool IsGround
    {
        get { return mPassiveMove.IsGround; }
    }

    public bool IsMale
    {
        get { return Actor.Sex == 1; }
    }

    /// <summary>
    /// CanDoSkill blocks skill type 3 for a ghost whose relive count is still 0.
    /// </summary>
    public bool IsGhost
    {
        get { return GhostReliveBuffId > 0; }
    }
    public int GhostReliveBuffId
    {
        get { return mActorBattleAttr.ghost_relive_buff_id; }
    }

    public int SlotIndexOfBlock
    {
        get;
        set;
    }
    public GameObject Go
    {
        get;
        private set;
    }
    public FighterGoCtrl Ctrl
    {
        get { return mCtrl; }
    }
    public PassiveMove PassiveMove
    {
        get { return mPassiveMove; }
    }
    /// <summary>
    /// Not targetable before spawning or after disposal, always targetable while alive. A dead
    /// fighter stays targetable for its first 2 seconds in the Die state (dying time 1.5 gives
    /// true, 2.5 gives false), and in any other dead state it is targetable unless that state is
    /// DieFly.
    /// </summary>
    public bool IsTargetable
    {
        get
        {
            if (!IsSpawned || IsDisposed)
            {
                return false;
            }

            if (IsAlive)
            {
                return true;
            }

            if (DyingTime > 2)
            {
                return false;
            }

            return CurrentStateId != FighterStateType.DieFly;
        }
    }
    private FighterGoCtrl mCtrl;
    public FighterStateType CurrentStateId
    {
        get { return mStateData.StateId; }
    }

    public int ArrangedSkillType
    {
        get;
        private set;
    }

    /// <summary>
    /// Cached from the state data on first use; the Have/Get buff helpers below check IsDisposed
    /// before touching it.
    /// </summary>
    public FighterBuffManager BuffMgr
    {
        get
        {
            if (mBuffMgr == null)
            {
                mBuffMgr = mStateData.BuffMgr;
            }

            return mBuffMgr;
        }
    }

    public PlayerActorBattleAttr ActorBattleAttr
    {
        get { return mActorBattleAttr; }
    }

    /// <summary>
    /// Returns the Rage of this side's captain, or 0 when the side has no captain.
    /// </summary>
    public int MyCaptainMana
    {
        get
        {
            var captain = TeamSide == 0 ? FighterMgr.LeftCaptain : FighterMgr.RightCaptain;
            return captain == null ? 0 : captain.Rage;
        }
    }

    /// <summary>
    /// Ultra casters take the integer average of the group's FightLevel, which truncates: 10 and 11
    /// give 10. An empty group falls back to the base value.
    /// </summary>
    public int FightLevel
    {
        get
        {
            if (IsUltraCaster)
            {
                var group = (TeamSide == 0 ? FighterMgr.LeftGroup : FighterMgr.RightGroup);
                if (group.Count == 0)
                {
                    return mActorBattleAttr.fight_level;
                }
                else
                {
                    int result = 0;
                    foreach (var fighter in group)
                    {
                        result += fighter.FightLevel;
                    }
                    return result / group.Count;
                }
            }
            else
            {
                return ActorBattleAttr.fight_level;
            }
        }
    }

    public int StartLife
    {
        get;
        private set;
    }
    /// <summary>
    /// Reference comparison with the manager's two ultra caster slots; many methods branch on it.
    /// </summary>
    public bool IsUltraCaster
    {
        get { return this ==FighterMgr.LeftUltraCaster || this == FighterMgr.RightUltraCaster; }
    }
    #endregion

    #region public methods
    /// <summary>
    /// Forces the state machine into Idle without going through a trigger.
    /// </summary>
    public void ForceIdle()
    {
        mStateData.ChangeState(FighterStateType.Idle);
    }

    /// <summary>
    /// Snaps only the height to the floor of the fighter's own field; does nothing without one.
    /// </summary>
    public void ForceGround()
    {
        if (CurrentBattleField != null)
        {
            SetPosition(Position.SetY(CurrentBattleField.FloorCenter.y));
        }
    }
    /// <summary>
    /// Jumps when the height difference or the forward component of the move, both tested through
    /// CompareUnScrict, fails the test; otherwise runs. Returns whether the state machine accepted
    /// the trigger.
    /// </summary>
    public bool AutoMoveTo(Vector3 pos)
    {
        if (Mathf.Abs(pos.y - Position.y).CompareUnScrict(0.5f, 100f) >= 0 || Vector3.Dot(pos - Position, this.Forward).CompareUnScrict(0.5f, 100f) <= 0)
        {
            return JumpTo(pos);
        }
        return RunTo(pos);
    }

    /// <summary>
    /// Targets a point 10000 units ahead, far enough to act as running forward until something else
    /// stops the run.
    /// </summary>
    public void RunForward()
    {
        RunTo(Position + Forward * 10000f);
    }

    /// <summary>
    /// Calling it twice has no further effect; while paused, FixedUpdate returns early and the
    /// controller is paused as well.
    /// </summary>
    public void Pause()
    {
        if (IsPaused)
        {
            return;
        }

        IsPaused = true;
        if (mCtrl != null)
        {
            mCtrl.Pause();
        }
    }
    /// <summary>
    /// Mirrors Pause and returns early when the fighter is not paused.
    /// </summary>
    public void ResumeFromPause()
    {
        if (!IsPaused)
        {
            return;
        }

        IsPaused = false;
        if (mCtrl != null)
        {
            mCtrl.ResumePause();
        }
    }
    /// <summary>
    /// Only left-side fighters (TeamSide 0) queue the scene's interlude move path;
    /// AutoRunToFieldFightPosition later follows it.
    /// </summary>
    public void OnEnterField(LogicBattleField field)
    {
        CurrentBattleField = field;
		if (Battle.BattleScene.CurrentInterludeMovePath != null && TeamSide == 0) {
			AddMovePath(Battle.BattleScene.CurrentInterludeMovePath);
		}
    }
    /// <summary>
    /// Ignores leaving a field that is not the current one. Turning the AI off also clears the
    /// arranged skill, and only living, undisposed fighters are forced back to Idle.
    /// </summary>
    public void OnLeaveField(LogicBattleField field)
    {
        if (CurrentBattleField != field)
        {
            return;
        }

        CurrentBattleField = null;
        SlotIndexOfBlock = 0;

        AIEnable = false;
        IsReadyToFight = false;
        IsFighting = false;

        if (IsAlive && !IsDisposed)
        {
            ForceIdle();
        }
    }
    /// <summary>
    /// Dead fighters are skipped. Mana regeneration is added once here, and rage regeneration only
    /// for the captain. Ultra casters go to their start position instead of the preferred fight
    /// position, are not recorded and skip the state-data start hook. Idle, facing and AI are set
    /// before IsFighting becomes true.
    /// </summary>
    public void OnFightingStart()
    {
        if (!IsAlive)
        {
            return;
        }

        if (Actor.ManaRegeneration >0)
        {
            Mana += LogicBattle.SafeToInt(Actor.ManaRegeneration, 0.001f);
        }
        if (Actor.RageRegeneration > 0 && IsCaptain)
        {
            Rage += LogicBattle.SafeToInt(Actor.RageRegeneration, 0.001f);
        }

        if (IsUltraCaster == false)
        {
            ForceSetFightPosition();
        }
        else
        {
            // 大招术士按需求需要从屏幕外面出来
            this.SetUltraCastStartPosition();
        }
        ForceIdle();
        SetForwardToFieldForward();
        AIEnable = true;
        IsFighting = true;

        if (!Battle.IsPlayRecord && !IsUltraCaster)
        {
            Battle.Recorder.RecordFighterStartFighting(this);
        }

        if (!IsUltraCaster)
        {
            mStateData.OnFightingStart();
        }
    }

    /// <summary>
    /// Returns early for disposed fighters; otherwise stops the AI and tells the buff manager the
    /// fight ended.
    /// </summary>
    public void OnFightingEnd()
    {
        if (IsDisposed)
        {
            return;
        }
        
        AIEnable = false;
        IsFighting = false;
        
        if (mStateData != null && mStateData.BuffMgr != null)
        {
            BuffMgr.OnFightingEnd();
        }
    }

    /// <summary>
    /// Uses the battle's current field; dead fighters keep their facing. Side 1 faces the opposite
    /// way so both teams face each other.
    /// </summary>
    public void SetForwardToFieldForward()
    {
        var field = Battle.CurrentBattleField;
        if (field == null)
        {
            return;
        }

        if(IsAlive == false)
        {
            return;
        }

        var fieldForward = field.Forward;
        if (TeamSide == 1)
        {
            fieldForward = -fieldForward;
        }
        
        LookForward(fieldForward);
    }

    /// <summary>
    /// Immune when the incoming-damage percent buff of that type is -1 or lower (a buff value of
    /// -10000), because BuffHurtDamage would then multiply the damage by 0 or less.
    /// </summary>
    public bool IsImmunity(Damage_Type damageType)
    {
        if (damageType == Damage_Type.Attack_Type_Physic
            && GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Phyx_Change_Percent) <= -1.0f)
        {
            return true;
        }
        if (damageType == Damage_Type.Attack_Type_Magic
            && GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Magic_Change_Percent) <= -1.0f)
        {
            return true;
        }
        return false;
    }

    public bool HaveBuffFunction(Buff_Function_Type buff_function)
    {
        if (IsDisposed)
        {
            return false;
        }
        return BuffMgr.HasBuffFunction(buff_function);
    }
    /// <summary>
    /// Returns false for disposed fighters, as do the other buff queries below.
    /// </summary>
    public bool HaveBuffType(int typeid)
    {
        if (IsDisposed)
        {
            return false;
        }
        return BuffMgr.HasBuffType(typeid);
    }

    /// <summary>
    /// Flat buff value as the buff manager reports it, or 0 after disposal.
    /// </summary>
    public float GetBuffFunctionValue(Buff_Function_Type buff_function)
    {
        if (IsDisposed)
        {
            return 0.0f;
        }
        return BuffMgr.GetBuffValue(buff_function);
    }

    /// <summary>
    /// Buff values are stored in ten-thousandths: a value of 2500 gives 0.25.
    /// </summary>
    public float GetBuffPercentValue(Buff_Function_Type buff_function)
    {
        if (IsDisposed)
        {
            return 0.0f;
        }
        return BuffMgr.GetBuffValue(buff_function) * 0.0001f;
    }

    public bool IsDisableLimit(Buff_Limitation limitType)
    {
        if (IsDisposed)
        {
            return false;
        }
        return BuffMgr.IsDisableLimit(limitType);
    }

    /// <summary>
    /// A second call does nothing. The AI, movement, queued paths and delayed hits are dropped
    /// first, then the state data is disposed, the fighter leaves its field and the state cache,
    /// the controller is told, and the manager is notified last.
    /// </summary>
    public void Dispose(bool destroyImmediatly = false)
    {
        if (IsDisposed)
        {
            return;
        }

        IsDisposed = true;
        mAi = null;
        mPassiveMove = null;
        if (mArrangedMovePath != null)
        {
            mArrangedMovePath.Clear();
        }
        if (mDelayBeHitInfo != null)
        {
            mDelayBeHitInfo.Clear();
        }
        mStateData.Dispose();
        StartInfo = null;
        if (CurrentBattleField != null)
        {
            CurrentBattleField.RemoveFighter(this);
        }
        CurrentBattleField = null;

        FighterState.UnregistCacheFighterState(this);

        if (mCtrl != null)
        {
            mCtrl.OnDisposed(destroyImmediatly);
        }

        FighterMgr.OnFighterDisposed(this);
    }

    /// <summary>
    /// Applies the modifiers in a fixed chain, each as final * (1 + percent) + flat: damage type,
    /// then the target's camp (one of four), captain or not, sex, then role mark 1 to 4, where
    /// other marks change nothing. Example: 1000 magic damage with a magic percent of 1000 gives
    /// 1100, then a pirate percent of 2000 gives 1320, and zero buffs leave it at 1320. Without a
    /// target only the damage-type step runs.
    /// </summary>
    public float BuffAttackDamage(float damage, Damage_Type damageType, Fighter target)
    {
        float final = 0;

        if(damageType == Damage_Type.Attack_Type_Magic)
        {
            final = damage * (1f + GetBuffPercentValue(Buff_Function_Type.Magic_Damage_Change_Percent)) + GetBuffFunctionValue(Buff_Function_Type.Magic_Damage_Change_Value);
        }
        else
        {
            final = damage * (1f + GetBuffPercentValue(Buff_Function_Type.Phyx_Damage_Change_Percent)) + GetBuffFunctionValue(Buff_Function_Type.Phyx_Damage_Change_Value);
        }

        if(target != null)
        {
            if(target.IsPirate)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_Pirate)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_Pirate);
            }
            else if(target.IsNavy)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_Navy)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_Navy);
            }
            else if(target.IsSeaMonster)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_SeaMonster)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_SeaMonster);
            }
            else
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_Other)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_Other);
            }

            if(target.IsCaptain)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_Captain)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_Captain);
            }
            else
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_NoneCaptain)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_NoneCaptain);
            }
            
            if(target.IsMale)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_Male)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_Male);
            }
            else
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_Female)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_Female);
            }

            if(target.Actor.RoleMark == 1)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_A)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_A);
            }
            else if (target.Actor.RoleMark == 2)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_S)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_S);
            }
            else if (target.Actor.RoleMark == 3)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_SPLUS)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_SPLUS);
            }
            else if (target.Actor.RoleMark == 4)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Damage_Change_Percent_SS)) + GetBuffFunctionValue(Buff_Function_Type.Damage_Change_Value_SS);
            }
        }

        return final;
    }

    /// <summary>
    /// The combo bonus percent is first scaled by the caster's combo buff, then by the target's
    /// be-hurt combo buff, and both flat values are added. Example: damage 100, bonus 0.5, caster
    /// buff 2000 gives 0.6, target buff -5000 gives 0.3, so 130 plus the flats.
    /// </summary>
    public float BuffComboDamage(float damage, float comboAddPercent, Fighter target)
    {
        if(target == null)
        {
            comboAddPercent = comboAddPercent * (1f + GetBuffPercentValue(Buff_Function_Type.Comobo_Damage_Change_Percent));
            return damage * (1f + comboAddPercent) + GetBuffFunctionValue(Buff_Function_Type.Comobo_Damage_Change_Value);
        }
        comboAddPercent = comboAddPercent * (1f + GetBuffPercentValue(Buff_Function_Type.Comobo_Damage_Change_Percent));
        comboAddPercent = comboAddPercent * (1f + target.GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Combo_Change_Percent));
        return damage * (1f + comboAddPercent) + GetBuffFunctionValue(Buff_Function_Type.Comobo_Damage_Change_Value) + target.GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Combo_Change_Value);
    }

    /// <summary>
    /// Mirror of BuffAttackDamage from the receiver's side: this fighter's be-hurt buffs are chosen
    /// by the caster's damage type, camp, captaincy, sex and role mark.
    /// </summary>
    public float BuffHurtDamage(float damage, Damage_Type damageType, Fighter caster)
    {
        float final = 0;

        if (damageType == Damage_Type.Attack_Type_Magic)
        {
            final = damage * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Magic_Change_Percent)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Magic_Change_Value);
        }
        else
        {
            final = damage * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Phyx_Change_Percent)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Phyx_Change_Value);
        }

        if (caster != null)
        {
            if (caster.IsPirate)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_Pirate)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_Pirate);
            }
            else if (caster.IsNavy)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_Navy)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_Navy);
            }
            else if (caster.IsSeaMonster)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_SeaMonster)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_SeaMonster);
            }
            else
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_Other)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_Other);
            }

            if (caster.IsCaptain)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_Captain)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_Captain);
            }
            else
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_NoneCaptain)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_NoneCaptain);
            }

            if (caster.IsMale)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_Male)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_Male);
            }
            else
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_Female)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_Female);
            }

            if (caster.Actor.RoleMark == 1)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_A)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_A);
            }
            else if (caster.Actor.RoleMark == 2)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_S)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_S);
            }
            else if (caster.Actor.RoleMark == 3)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_SPLUS)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_SPLUS);
            }
            else if (caster.Actor.RoleMark == 4)
            {
                final = final * (1f + GetBuffPercentValue(Buff_Function_Type.Be_Hurt_Change_Percent_SS)) + GetBuffFunctionValue(Buff_Function_Type.Be_Hurt_Change_Value_SS);
            }
        }

        return final;
    }

    /// <summary>
    /// Only a percentage is applied to heals, with no flat term.
    /// </summary>
    public float BuffHealDamage(float damage)
    {
        return damage * (1f + GetBuffPercentValue(Buff_Function_Type.Heal_Change_Percent));
    }

    /// <summary>
    /// Incoming bullet damage scaled by this fighter's percent buff plus its flat buff.
    /// </summary>
    public float BuffBulletHurt(float damage)
    {
        return damage * (1f + GetBuffPercentValue(Buff_Function_Type.Bullet_BeHurt_Change_Percent)) + GetBuffFunctionValue(Buff_Function_Type.Bullet_BeHurt_Change_Value);
    }

    /// <summary>
    /// Moves all rage from a spawned, living teammate to this fighter. The setter caps the total at
    /// MaxRage, so any excess is lost: 800 plus 900 with a cap of 1000 leaves this fighter at 1000
    /// and the other at 0.
    /// </summary>
    public void InheritRage(Fighter fighter)
    {
        if (fighter != null && fighter.IsSpawned && fighter.IsAlive && fighter.TeamSide == this.TeamSide)
        {
            Rage += fighter.Rage;
            fighter.Rage = 0;
        }
    }

    /// <summary>
    /// Returns true only when a move was started. Ultra casters go to their idle spot instead.
    /// Nothing moves without a field, outside Idle, or while fighting under an UnAction buff. With
    /// queued paths the fighter always runs along them using its relative offset; otherwise it
    /// moves only when it is not already within diff of its preferred position. UpdatePrepareBattle
    /// treats a false result while idle as arrived.
    /// </summary>
    public bool AutoRunToFieldFightPosition(Vector3 diff)
    {
        if (IsUltraCaster)
        {
            return AutoRunToUltraCasterIdlePosition(diff);
        }
        if (CurrentBattleField == null)
        {
            return false;
        }
        if (!IsIdle)
        {
            return false;
        }
        if (IsFighting && HaveBuffFunction(Buff_Function_Type.UnAction))
        {
            return false;
        }
        if (mArrangedMovePath != null
            && mArrangedMovePath.Count > 0)
        {
            var offset = CurrentBattleField.GetFighterRelativeOffset(this);
            return RunTo(CurrentBattleField.GetFighterPreferPosition(this), mArrangedMovePath, offset);
        }
        else
        {
            var pos = CurrentBattleField.GetFighterPreferPosition(this);
            return !CurrentBattleField.IsFighterAtPosition(this, pos, diff) && AutoMoveTo(pos);
        }
    }

    /// <summary>
    /// Stops when the popped data is missing, has another id or has no select rules. With select
    /// rules or followSkill, one target chosen by SelectBuffTarget receives the buff; otherwise
    /// every fighter that passes CheckBuffTarget does. Buffs carrying Forbidden_Relive draw from
    /// RealAliveFighters, the rest from all Fighters. The controller is told about the cast even
    /// when no target received the buff.
    /// </summary>
    public void CastBuff(BaseSkill skill, int buffID, BadgeItem badgeItem = null, int equipBuffLevel = 0)
    {
        var buffData = BattlePrecacheManager.Instance.PopBuffData(buffID);

        if (buffData == null || buffData.buffID != buffID)
        {
            return;
        }
        if (buffData.selectRules == null)
        {
            return;
        }

        if (buffData.selectRules.Length > 0 || buffData.followSkill)
        {
            var bFoundBe = buffData.buffFunctions != null && buffData.buffFunctions.Find(a => { return a.functionType == Buff_Function_Type.Forbidden_Relive; }) != null;
            if (bFoundBe)
            {
                var firstFighter = BattleBuff.SelectBuffTarget(this, skill, buffID, FighterMgr.RealAliveFighters);
                if (firstFighter != null && firstFighter.StateData.BuffMgr != null)
                {
                    firstFighter.StateData.BuffMgr.AddBuff(this, skill, buffID, badgeItem, equipBuffLevel);
                }
            }
            else
            {
                var firstFighter = BattleBuff.SelectBuffTarget(this, skill, buffID, FighterMgr.Fighters);
                if (firstFighter != null && firstFighter.StateData.BuffMgr != null)
                {
                    firstFighter.StateData.BuffMgr.AddBuff(this, skill, buffID, badgeItem, equipBuffLevel);
                }
            }
        }
        else
        {
            var bFoundBe = buffData.buffFunctions != null && buffData.buffFunctions.Find(a => { return a.functionType == Buff_Function_Type.Forbidden_Relive; }) != null;
            if (bFoundBe)
            {
                foreach (var target in FighterMgr.RealAliveFighters)
                {
                    if (BattleBuff.CheckBuffTarget(this, skill, buffID, target) && target.StateData.BuffMgr != null)
                    {
                        target.StateData.BuffMgr.AddBuff(this, skill, buffID, badgeItem, equipBuffLevel);
                    }
                }
            }
            else
            {
                foreach (var target in FighterMgr.Fighters)
                {
                    if (BattleBuff.CheckBuffTarget(this, skill, buffID, target) && target.StateData.BuffMgr != null)
                    {
                        target.StateData.BuffMgr.AddBuff(this, skill, buffID, badgeItem, equipBuffLevel);
                    }
                }
            }
        }

        if (mCtrl != null)
        {
            mCtrl.OnCastBuff(skill, buffData, badgeItem);
        }
    }

    /// <summary>
    /// Linear search that returns the first non-null skill with that type id, or null when none
    /// matches.
    /// </summary>
    public BaseSkill GetSkillByType(int type)
    {
        for (int i = 0; i < FightSkills.Length; ++i)
        {
            if (FightSkills[i] != null && FightSkills[i].SkillTypeID == type)
            {
                return FightSkills[i];
            }
        }

        return null;
    }
    #endregion

    #region logic updates
    /// <summary>
    /// Returns early before spawning, after disposal, while paused or once the actor is disposed.
    /// Ultra casters only advance their state data.
    /// </summary>
    public void FixedUpdate(float deltaTime)
    {
        if(!IsSpawned || IsDisposed || IsPaused
            || Actor.IsDisposed)
        {
            return;
        }
        if (IsUltraCaster)
        {
            FixedUpdateUltraCaster(deltaTime);
            return;
        }
        // Moves the fighter onto the battle's current field whenever the two differ, leaving the
        // old one first.
        if (CurrentBattleField != Battle.CurrentBattleField)
        {
            if (CurrentBattleField != null)
            {
                CurrentBattleField.RemoveFighter(this);
            }

            Battle.CurrentBattleField.AddFighter(this);
        }

        if (CurrentBattleField == null)
        {
            return;
        }

        // Until the fighter reaches its position it keeps preparing; once the field is Fighting, a
        // replay lets the recorder decide the start frame, while a live battle starts at once.
        if (!IsReadyToFight)
        {
            UpdatePrepareBattle();
        }
        else if (!IsFighting && CurrentBattleField.CurrentState == LogicBattleFieldStateType.Fighting)
        {
            if (Battle.IsPlayRecord)
            {
                Battle.Recorder.ProcessFrameRecord(LogicBattleRecorder.RecordType.FighterStartFighting, this);
            }
            else
            {
                OnFightingStart();
            }
        }

        // Delayed multi-hit damage is ticked only while fighting, but the state data updates every
        // frame.
        if (IsFighting)
        {
            mDelayBeHitInfo.Update(deltaTime);
        }

        mStateData.Update(deltaTime);
    }

    public void ForceSetFightPosition()
    {
        if (CurrentBattleField != null)
        {
            SetPosition(CurrentBattleField.GetFighterPreferPosition(this));
        }
    }

    /// <summary>
    /// A second call does nothing. Attributes are reset and the fighter idled before IsSpawned is
    /// set and the manager notified. Ultra casters are then moved to their start position, are not
    /// added to the field and are not recorded. In dungeon type 13 the sea battle values replace
    /// the life, mana and rage set earlier.
    /// </summary>
    public void Spawn(Vector3 position, Vector3 forward)
    {
        if (IsSpawned)
        {
            return;
        }

        InitFighterBattleAttr();
        ForceIdle();
        IsSpawned = true;
        FighterMgr.OnFighterSpawned(this);
        SetPosition(position);
        LookForward(forward);
        if (IsUltraCaster)
        {
            this.SetUltraCastStartPosition();
            this.SetForwardToFieldForward(); //选取完毕设置大招生物朝向
        }
        if (mCtrl != null)
        {
            mCtrl.OnSpawned();
        }

        if (Battle != null && Battle.CurrentBattleField != null && !IsUltraCaster)
        {
            Battle.CurrentBattleField.AddFighter(this);
        }

        if (!Battle.IsPlayRecord && !IsUltraCaster)
        {
            Battle.Recorder.RecordFighterSpawn(this);
        }

        if(Battle.DungeonType == 13)
        {
            InitSeaBattleCombatAttribute();
        }
    }

    public void RandomAttackTriggerBuffNotFollowSkill()
    {
        BuffMgr.TriggerAttackBuffNotFollowSkill();
    }

    public void RandomAttackTriggerBuffFollowSkill()
    {
        BuffMgr.TriggerAttackBuffFollowSkill();
    }

    public void RandomBeHitTriggerBuff()
    {
        BuffMgr.TriggerBeHitBuff();
    }

    /// <summary>
    /// Keeps the state data's grounded flag in line with the passive movement after every direct
    /// position change.
    /// </summary>
    public override void SetPosition(Vector3 position)
    {
        base.SetPosition(position);

        mStateData.IsGround = mPassiveMove.IsGround;
    }

    /// <summary>
    /// Also lets the controller react to the new facing.
    /// </summary>
    public override void LookForward(Vector3 forward, Vector3 up = default(Vector3))
    {
        base.LookForward(forward, up);
        if (mCtrl != null)
        {
            mCtrl.OnForwardChanged();
        }
    }

    /// <summary>
    /// True when the current state would move to SBeHit on a BeHit trigger of that level.
    /// </summary>
    public bool WillBeComboByHit(int hitLevel)
    {
        return mStateData.State != null && mStateData.State.GetTriggerNextState(FighterStateTriggerType.BeHit, hitLevel) == FighterStateType.SBeHit;
    }

    /// <summary>
    /// Called when the GameObject is destroyed; every controller use checks mCtrl for null, so the
    /// logic carries on without visuals.
    /// </summary>
    public void OnGoDestroy()
    {
        Go = null;
        mCtrl = null;
    }

    /// <summary>
    /// Negative values are heals, scaled by the heal percent: -100 with a buff value of 5000 gives
    /// -150. Positive values are scaled by the buff damage modifiers and never drop below 0: 100
    /// with 0.2 and a flat -30 gives 90. A result of 0 is dropped before ProcessDamage, which is
    /// told this is buff damage.
    /// </summary>
    public void ProcessBuffHurt(int damage)
    {
        if (!IsAlive)
        {
            return;
        }

        if (IsUnbeatable)
        {
            return;
        }

        if (damage < 0)
        {
            damage = Mathf.RoundToInt(damage * (1f + GetBuffPercentValue(Buff_Function_Type.Heal_Change_Percent)));
        }
        else
        {
            damage = Mathf.Max(0, Mathf.RoundToInt(damage * (1f + GetBuffPercentValue(Buff_Function_Type.Buff_Damage_Change_Percent)) + GetBuffFunctionValue(Buff_Function_Type.Buff_Damage_Change_Value)));
        }

        if (damage == 0)
        {
            return;
        }
        ProcessDamage(damage, true);

        if (mCtrl != null)
        {
            mCtrl.OnBuffHurt(damage);
        }
    }

    /// <summary>
    /// Only enemy kills count. The rage award is killRageAward plus the Kill_Rage_Add value scaled
    /// by 0.0001 and rounded, so a buff value of 10000 adds 1 point; it goes to the side's ultra
    /// caster through AddRage, while the mana bonus goes to this fighter.
    /// </summary>
    public void OnKillEnemy(Fighter fighter)
    {
        if (fighter != null && fighter.TeamSide != this.TeamSide)
        {

            if (mCtrl != null)
            {
                mCtrl.OnKillEnemy();
                mCtrl.NotifyAddRage(BattleConfig.Instance.killRageAward + Mathf.RoundToInt(GetBuffPercentValue(Buff_Function_Type.Kill_Rage_Add)), AddRageType.Kill_Award);
            }
            AddRage(BattleConfig.Instance.killRageAward + Mathf.RoundToInt(GetBuffPercentValue(Buff_Function_Type.Kill_Rage_Add)));

            this.Mana += Mathf.RoundToInt(GetBuffPercentValue(Buff_Function_Type.Kill_Mana_Add));
        }
    }

    /// <summary>
    /// Buffs and the undead flag are cleared before Life is set to 0.
    /// </summary>
    public void ProcessSelfKill()
    {
        BuffMgr.Clear();
        IsUndead = false;
        Life = 0;
    }
    public void Victory()
    {
        mStateData.ChangeState(FighterStateType.Victory);
    }
    #region action callbacks
    /// <summary>
    /// RunTo, JumpTo and DoBeHit turn actions into state machine triggers and return whether the
    /// current state accepted them.
    /// </summary>
    public bool RunTo(Vector3 pos, Queue<MovePath> paths = null, Vector3 pathOffset = default(Vector3))
    {
        return mStateData.ProcessTrigger(FighterStateTriggerType.Run, new FighterStateRunParam(pos, paths, pathOffset));
    }
    public bool JumpTo(Vector3 pos)
    {
        return mStateData.ProcessTrigger(FighterStateTriggerType.Jump, pos);
    }
    public bool DoBeHit(int hitLevel, Vector3 hitStrength, float stiffTime, float hoverTime)
    {
        return mStateData.ProcessTrigger(FighterStateTriggerType.BeHit, new FighterStateBeHitParam(hitLevel, hitStrength, stiffTime, hoverTime), hitLevel);
    }
    /// <summary>
    /// True when the current state has a transition for this trigger and parameter.
    /// </summary>
    public bool CanDoTriggerAction(FighterStateTriggerType triggerType, int param = 0)
    {
        return mStateData.State != null && mStateData.State.GetTriggerNextState(triggerType, param) != FighterStateType.None;
    }

    public void StartUnbeatable(float time)
    {
        mStateData.StartUnbeatable(time);
    }

    /// <summary>
    /// Skill types are passed to the state machine as type + 1, both as trigger data and as the
    /// transition parameter.
    /// </summary>
    public bool DoSkill(int skillType)
    {
        if (!CanDoSkill(skillType))
        {
            return false;
        }
        return mStateData.ProcessTrigger(FighterStateTriggerType.Attack, skillType + 1, skillType + 1);
    }

    /// <summary>
    /// Bypasses CanDoSkill. It removes one harmful buff at random, clears the team lock and the cooldown,
    /// tops mana and rage up to the cost, and grounds the fighter before triggering.
    /// </summary>
    public bool ForceDoSkill(int skillType)
    {
        var skill = FightSkills[skillType];
        BuffMgr.RemoveNegativeBuff();
        Battle.SkillLockMgr.ForceUnlock(TeamSide, skillType);
        mStateData.SkillStateData.ClearCd(skillType);

        // Costs are only raised up to the skill's cost here; this method deducts nothing.
        if(Mana < skill.SkillAttributeData.manaCost)
        {
            Mana = skill.SkillAttributeData.manaCost;
        }

        if (Rage < skill.SkillAttributeData.rageCost)
        {
            Rage = skill.SkillAttributeData.rageCost;
        }

        ForceGround();
        ForceIdle();

        return mStateData.ProcessTrigger(FighterStateTriggerType.Attack, skillType + 1, skillType + 1);
    }

    /// <summary>
    /// Ignored while a solo fighter exists unless forced. Life is rounded up: MaxLife 1001 at 0.5
    /// gives 501. The controller, field and manager are notified in that order.
    /// </summary>
    public void Relive(float lifePercent, bool force = false)
    {
        if (FighterMgr.SoloFighter != null && !force)
        {
            return;
        }

        mStateData.Relive(Mathf.CeilToInt(MaxLife * lifePercent));

        if (mCtrl != null)
        {
            mCtrl.OnRelive();
        }

        if (CurrentBattleField != null)
        {
            CurrentBattleField.OnFighterRelive(this);
        }
        
        FighterMgr.OnFighterRelive(this);
    }

    /// <summary>
    /// Notifies the controller, then the field, then the manager.
    /// </summary>
    public void OnDie()
    {
        if (mCtrl != null)
        {
            mCtrl.OnDie();
        }

        if (CurrentBattleField != null)
        {
            CurrentBattleField.OnFighterDie(this);
        }

        FighterMgr.OnFighterDie(this);
    }

    /// <summary>
    /// Checks in order: disposed actor, the shared pre-checks, a ghost's skill type 3 before any
    /// relive, stun states, silence, confusion or charm (which block types 2 and up), the team
    /// skill lock, cooldown, at least one enemy for non-passive skills, mana and rage cost, and
    /// finally whether the state machine accepts the attack.
    /// </summary>
    public bool CanDoSkill(int skillType)
    {
        if(Actor.IsDisposed)
        {
            return false;
        }
        var skill = FightSkills[skillType];
        if (!PreCheckCanDoSkill(skill))
        {
            return false;
        }

        if (IsGhost && skillType == 3 && mStateData.ReliveCount == 0)
        {
            return false;
        }
        if(mStateData.IsVertigo || mStateData.IsStark)
        {
            return false;
        }
        if ((mStateData.IsSilence || mStateData.IsConfused || mStateData.IsCharmed) && skillType >= 2)
        {
            return false;
        }
        if (Battle.SkillLockMgr.IsLocked(TeamSide, skillType))
        {
            return false;
        }
        if (mStateData.SkillStateData.GetCd(skillType) > 0)
        {
            return false;
        }
        if (!skill.IsPassiveSkill)
        {
            if ((TeamSide == 0 && FighterMgr.RightGroup.Count <= 0) || (TeamSide == 1 && FighterMgr.LeftGroup.Count <= 0))
            {
                return false;
            }
        }
        if(Mana < skill.SkillAttributeData.manaCost)
        {
            return false;
        }
        if (Rage < skill.SkillAttributeData.rageCost)
        {
            return false;
        }

        return CanDoTriggerAction(FighterStateTriggerType.Attack, skillType + 1);
    }

    /// <summary>
    /// Replays ignore manual requests. ArrangedSkillType -1 means nothing is queued.
    /// </summary>
    public void ArrangeManualSkill(int skillType)
    {
        if (Battle.IsPlayRecord)
        {
            return;
        }

        ArrangedSkillType = skillType;
    }

    /// <summary>
    /// The request is cleared only when the skill fires, so it is retried on each call until it
    /// succeeds or is reset.
    /// </summary>
    public bool ProcessArrangedSkill()
    {
        bool result = ArrangedSkillType >= 0 && DoSkill(ArrangedSkillType);
        if (result)
        {
            ArrangedSkillType = -1;
        }
        return result;
    }

    public void ResetArrangedSkill()
    {
        ArrangedSkillType = -1;
    }

    /// <summary>
    /// Ignores hits meant for another fighter.
    /// </summary>
    public void ProcessBeHit(SkillHitFighterInfo hitInfo)
    {
        if (hitInfo.Target != this)
        {
            return;
        }
        // With HitBreakCheckFlag, the vertical push is removed unless the hit can also launch; a
        // reaction is triggered when there is damage or any push left. The hit-fly event fires
        // only for an upward push on a grounded fighter now in BeHit.
        if (hitInfo.HitBreakCheckFlag)
        {
            Vector3 hitStrength = hitInfo.HitStrength;
            if (!hitInfo.HitflyCheckFlag)
            {
                hitStrength = hitStrength.SetY(0f);
            }
            if (hitInfo.Damage > 0 || !hitStrength.FEqual(Vector3.zero))
            {
                DoBeHit(hitInfo.AttackInfo.HitLevel, hitStrength, hitInfo.AttackInfo.stiffTime, hitInfo.AttackInfo.hoverTime);
            }
            if (hitStrength.y > 0 && IsGround && CurrentStateId == FighterStateType.BeHit)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_HIT_FLY, new object[]
                {
                    hitInfo.Caster, 
                    this
                }));
            }
        }

        // Combo damage is added to the left-side running total whatever side this fighter is on.
        if (hitInfo.IsCombo && hitInfo.Damage > 0)
        {
            Battle.ComboMgr.RecentLeftComboDamageTotal += hitInfo.Damage;
        }

        if (mCtrl != null)
        {
            mCtrl.OnBeHit(hitInfo);
        }

        // Damage is applied before the kill reward, life steal and hit buff, so the caster is
        // rewarded only when this hit took the fighter from alive to dead. Life steal is rounded
        // up and goes only to a caster that is still alive.
        bool bKillTarget = ProcessDamage(Mathf.RoundToInt(hitInfo.Damage));
        if (bKillTarget && hitInfo.Caster != null && !hitInfo.Caster.IsDisposed && hitInfo.Caster.IsAlive)
        {
            hitInfo.Caster.OnKillEnemy(this);
        }
        if (hitInfo.Absorb > 0 && hitInfo.Caster != null && !hitInfo.Caster.IsDisposed && hitInfo.Caster.IsAlive)
        {
            hitInfo.Caster.Life += (int)LogicBattle.SafeCeil(hitInfo.Absorb);
        }
        if (hitInfo.AttackInfo.buffID > 0)
        {
            BuffData buffData = BattlePrecacheManager.Instance.PopBuffData(hitInfo.AttackInfo.buffID);
            if (buffData != null && BattleBuff.CheckBuffTarget(hitInfo.Caster, hitInfo.Skill, buffData, this))
            {
                BuffMgr.AddBuff(hitInfo.Caster, hitInfo.Skill, hitInfo.AttackInfo.buffID);
            }
        }

        // Be-hit buffs are triggered only by damaging hits that leave the fighter alive.
        if (hitInfo.Damage > 0 && IsAlive)
        {
            RandomBeHitTriggerBuff();
        }

        if ((hitInfo.Caster != null) && (!hitInfo.Caster.IsDisposed))
        {
            // Extra damage is the hit damage times the caster's buff percent, e.g. 1000 with a
            // value of 3000 gives 300, dealt as buff damage to each living fighter on this
            // fighter's side except itself, and credited to the caster's statistics.
            if (hitInfo.Caster.HaveBuffFunction(Buff_Function_Type.Extra_Damage_On_Target_TeamMate))
            {
                int extraDamage = Mathf.RoundToInt(hitInfo.Damage * hitInfo.Caster.GetBuffPercentValue(Buff_Function_Type.Extra_Damage_On_Target_TeamMate));
                if (extraDamage != 0)
                {
                    foreach (var f in FighterMgr.AllFighters)
                    {
                        if (f.IsAlive && f.TeamSide == TeamSide && f != this && f.IsAlive)
                        {
                            f.ProcessBuffHurt(extraDamage);

                            if (Battle.BattleStatistics != null)
                            {
                                var fs = Battle.BattleStatistics.GetFighterStatistics(hitInfo.Caster);
                                if (fs != null)
                                {
                                    fs.StatBuffDamage(hitInfo.Caster, extraDamage);
                                }
                            }
                        }
                    }
                }
            }

            // Same as above, but it hits every living fighter on the other side from this fighter.
            if (hitInfo.Caster.HaveBuffFunction(Buff_Function_Type.Extra_Damage_On_Target_Enemy))
            {
                int extraDamage = Mathf.RoundToInt(hitInfo.Damage * hitInfo.Caster.GetBuffPercentValue(Buff_Function_Type.Extra_Damage_On_Target_Enemy));
                if (extraDamage != 0)
                {
                    foreach (var f in FighterMgr.AllFighters)
                    {
                        if (f.IsAlive && f.TeamSide != TeamSide && f != this && f.IsAlive)
                        {
                            f.ProcessBuffHurt(extraDamage);

                            if (Battle.BattleStatistics != null)
                            {
                                var fs = Battle.BattleStatistics.GetFighterStatistics(hitInfo.Caster);
                                if (fs != null)
                                {
                                    fs.StatBuffDamage(hitInfo.Caster, extraDamage);
                                }
                            }
                        }
                    }
                }
            }

            // Picks the living fighter on the other side with the most missing life, ties keeping
            // the first found, and deals the extra damage only to that one.
            if (hitInfo.Caster.HaveBuffFunction(Buff_Function_Type.Extra_Damage_On_Target_Enemy_Less_Life))
            {
                int extraDamage = Mathf.RoundToInt(hitInfo.Damage * hitInfo.Caster.GetBuffPercentValue(Buff_Function_Type.Extra_Damage_On_Target_Enemy_Less_Life));
                if (extraDamage != 0)
                {
                    Fighter target = null;
                    foreach (var f in FighterMgr.AllFighters)
                    {
                        if (f.IsAlive && f.TeamSide != TeamSide && f != this && f.IsAlive)
                        {
                            if (target == null)
                            {
                                target = f;
                            }
                            else if(target.MaxLife - target.Life < f.MaxLife - f.Life)
                            {
                                target = f;
                            }
                        }
                    }

                    if (target != null)
                    {
                        target.ProcessBuffHurt(extraDamage);

                        if (Battle.BattleStatistics != null)
                        {
                            var fs = Battle.BattleStatistics.GetFighterStatistics(hitInfo.Caster);
                            if (fs != null)
                            {
                                fs.StatBuffDamage(hitInfo.Caster, extraDamage);
                            }
                        }
                    }
                }
            }
        }
        Statistics.StateBeHitInfo(hitInfo);

        // A hit with multiHitCount n schedules n - 1 delayed copies: count 3 with an interval of
        // 0.2 adds copies at 0.2 and 0.4.
        if (hitInfo.AttackInfo.multiHitCount > 1)
        {
            for (int i = 1; i < hitInfo.AttackInfo.multiHitCount; ++i)
            {
                mDelayBeHitInfo.Add(hitInfo, hitInfo.AttackInfo.multiHitIntervalTime * i);
            }
        }
    }

    /// <summary>
    /// All rage goes to the side's ultra caster and is lost when the side has none; this fighter's
    /// own Rage is not changed.
    /// </summary>
    public void AddRage(int val)
    {
        Fighter ultraFighter = TeamSide == 0 ? FighterMgr.LeftUltraCaster : FighterMgr.RightUltraCaster;
        if (ultraFighter != null)
        {
            ultraFighter.Rage += val;  
        }
    }
    #endregion
    #endregion

    #region private methods
    private void Initialize(LogicBattleFighterStartInfo startInfo, int side)
    {
        this.StartInfo = startInfo;
        this.Initialize(startInfo.actor, startInfo.wave, side, null);
    }
    /// <summary>
    /// Registers with the state cache and creates movement and state data before the properties
    /// that depend on them are set. MaxLife comes from the base attributes and can later change
    /// through BreakThrouthLife.
    /// </summary>
    private void Initialize(PlayerActor actor, int wave, int side, Fighter summonOwner)
    {
        FighterState.RegistCacheFighterState(this);

        mPassiveMove = new PassiveMove(this);
        mStateData = new FighterStateData(this);

        IsDisposed = false;
        IsSpawned = false;
        IsPaused = false;
        Actor = actor;
        mActorBattleAttr.Init(actor);
        TeamSide = side;
        Wave = wave;
        SummonOwner = summonOwner;
        ArrangedSkillType = -1;
        MaxLife = mActorBattleAttr.life;
        mDelayBeHitInfo = new TimeDelayManager<SkillHitFighterInfo>(ProcessDelayBeHit);
    }

    /// <summary>
    /// Life starts at MaxLife. NPCs take mana from their data and rage only when the start info
    /// marks them captain; players start at 0. A positive startLife overrides life before StartLife
    /// is recorded. Ultra casters in dungeon type 13 get 1500 rage, capped by MaxRage. The
    /// render-texture flag only turns undead on, never off.
    /// </summary>
    private void InitFighterBattleAttr()
    {
        Life = MaxLife;
        if (Actor.IsNpc)
        {
            Mana = Actor.NpcData.currentMana;
            if (this.StartInfo != null && this.StartInfo.isCaptain)
            {
                Rage = Actor.NpcData.currentRage;
            }
        }
        else
        {
            Mana = 0;
            Rage = 0;
        }

        if (StartInfo != null && StartInfo.startLife > 0)
        {
            Life = StartInfo.startLife;
        }
        StartLife = Life;
        if(IsUltraCaster && Battle.DungeonType == 13)
        {
            Rage = 1500;
        }
        IsUndead |= Battle.IsShowToRenderTexture;
    }

    /// <summary>
    /// Ultra casters get full life and half mana and rage. Others take life from the stored combat
    /// life in ten-thousandths: MaxLife 20000 with 5000 gives 10000; the long cast keeps the
    /// product from overflowing int. Half of MaxMana 1000 is 500, and half rage goes only to the
    /// captain.
    /// </summary>
    private void InitSeaBattleCombatAttribute()
    {
        if(IsUltraCaster)
        {
            Life = MaxLife;
            Mana = Mathf.FloorToInt(MaxMana * 0.5f);
            Rage = Mathf.FloorToInt(MaxRage * 0.5f);
        }
        else
        {
            var roleCombatLife = SeaBattleManager.Instance.GetRoleCombatLife(TeamSide, Id, NpcId);
            Life = Mathf.RoundToInt((long)MaxLife * roleCombatLife * 0.0001f);
            Mana = Mathf.FloorToInt(MaxMana * 0.5f);

            if(IsCaptain)
            {
                Rage = Mathf.FloorToInt(MaxRage * 0.5f);
            }
        }
    }

    /// <summary>
    /// Logic-only battles create no GameObject or controller, which is why every controller use
    /// checks for null. The layer depends on whether the battle renders to a texture.
    /// </summary>
    private void InitGo(string name)
    {
        if (Battle.IsLogicOnly)
        {
            return;
        }

        Go = new GameObject();
        Go.transform.SetParent(Battle.transform);
        Go.transform.localPosition = Vector3.zero;
        Go.transform.localEulerAngles = Vector3.zero;
        Go.transform.localScale = Vector3.one;
        Layer = !Battle.IsShowToRenderTexture ? LayerMask.NameToLayer("Fighter") : LayerMask.NameToLayer("BattleShow");
        mCtrl = Go.AddComponent<FighterGoCtrl>();
        mCtrl.Fighter = this;
        ForceSync(Go.transform);
        Go.name = name;
    }
    /// <summary>
    /// Delayed hits react with no push and then apply damage; unlike ProcessBeHit they add no life
    /// steal, hit buff, combo total or extra damage, and the kill reward only needs an undisposed
    /// caster.
    /// </summary>
    private void ProcessDelayBeHit(SkillHitFighterInfo hitInfo)
    {
        if (hitInfo.Target != this)
        {
            return;
        }
        if (hitInfo.HitBreakCheckFlag)
        {
            DoBeHit(hitInfo.AttackInfo.HitLevel, Vector3.zero, hitInfo.AttackInfo.stiffTime, hitInfo.AttackInfo.hoverTime);
        }

        if (mCtrl != null)
        {
            mCtrl.OnBeHit(hitInfo);
        }

        bool bKillTarget = ProcessDamage(Mathf.RoundToInt(hitInfo.Damage));
        if (bKillTarget && hitInfo.Caster != null && !hitInfo.Caster.IsDisposed)
        {
            hitInfo.Caster.OnKillEnemy(this);
        }
        Statistics.StateBeHitInfo(hitInfo);
    }

    /// <summary>
    /// Returns true only when this call took the fighter from alive to dead. Damage is ignored
    /// unless the fighter's field is in the Fighting state.
    /// </summary>
    private bool ProcessDamage(int damage, bool isBuffDamage = false)
    {
        if (!IsAlive)
        {
            return false;
        }

        if (CurrentBattleField == null || CurrentBattleField.CurrentState != LogicBattleFieldStateType.Fighting)
        {
            return false;
        }

        int curLife = Life;
        bool bKillTarget = IsAlive;
        if (damage > 0)
        {
            // Positive damage goes through the team shield and then the personal shield; buff
            // damage does so only when enable_shield_dot is on.
            if (!isBuffDamage || BattleConfig.Instance.enable_shield_dot)
            {
                damage = FighterMgr.DamageOnTeamShield(damage, TeamSide);
                damage = BuffMgr.DamageOnShield(damage);
            }
            Life -= damage;
            if (!isBuffDamage || BattleConfig.Instance.enable_dot_recovery_mana_rage)
            {
                if (IsAlive && damage > 0)
                {
                    // A surviving fighter regains mana and rage by position using integer maths:
                    // damage 300, life before 1000, MaxLife 2000 and rate 1000 give 300 * 1000 /
                    // 2000 = 150. Front fighters cap the rage part at 999999 instead of the life
                    // before the hit. The rage goes to the ultra caster through AddRage.
                    if (IsFront)
                    {
                        Mana += Mathf.Min(damage, curLife) * BattleConfig.Instance.frontHurtManaRecovery / MaxLife;
                        int addRage = Mathf.Min(damage, 999999) * BattleConfig.Instance.frontHurtRageRecovery / MaxLife;
                        if (mCtrl != null)
                        {
                            mCtrl.NotifyAddRage(addRage, AddRageType.Hurt);
                        }
                        AddRage(addRage);
                    }
                    else if (IsMiddle)
                    {
                        Mana += Mathf.Min(damage, curLife) * BattleConfig.Instance.middleHurtManaRecovery / MaxLife;
                        int addRage = Mathf.Min(damage, curLife) * BattleConfig.Instance.middleHurtRageRecovery / MaxLife;
                        if (mCtrl != null)
                        {
                            mCtrl.NotifyAddRage(addRage, AddRageType.Hurt);
                        }
                        AddRage(addRage);
                    }
                    else if (IsBack)
                    {
                        Mana += Mathf.Min(damage, curLife) * BattleConfig.Instance.backHurtManaRecovery / MaxLife;

                        int addRage = Mathf.Min(damage, curLife) * BattleConfig.Instance.backHurtRageRecovery / MaxLife;
                        if (mCtrl != null)
                        {
                            mCtrl.NotifyAddRage(addRage, AddRageType.Hurt);
                        }
                        AddRage(addRage);
                    }

                }
            }
        }
        else
        {
            // Zero or negative damage lowers Life by a negative amount, which heals, capped by the
            // Life setter.
            Life -= damage;
        }

        return bKillTarget && !IsAlive;
    }

    /// <summary>
    /// In a render-texture battle with the mid-entry option, the fighter snaps to its spot and is
    /// ready at once. Otherwise it is ready once it is idle and AutoRunToFieldFightPosition starts
    /// no further move.
    /// </summary>
    private void UpdatePrepareBattle()
    {
        if (Battle.IsShowToRenderTexture && BattleShareData.ShowBattleOpt.mIsMidayEnter)
        {
            ForceSetFightPosition();
            ForceIdle();
            SetForwardToFieldForward();
            IsReadyToFight = true;
        }
        else if (!IsReadyToFight)
        {
            IsReadyToFight = IsIdle && !AutoRunToFieldFightPosition(Vector3.one * 0.01f);

            if (IsReadyToFight)
            {
                SetForwardToFieldForward();
            }
        }
    }
    /// <summary>
    /// Creates the queue on first use; paths are used in the order they were added.
    /// </summary>
    private void AddMovePath(MovePath path)
    {
        if (mArrangedMovePath == null)
        {
            mArrangedMovePath = new Queue<MovePath>();
        }
        mArrangedMovePath.Enqueue(path);
    }
    private void ClearMovePath()
    {
        if (mArrangedMovePath != null)
        {
            mArrangedMovePath.Clear();
        }
    }

    /// <summary>
    /// Collects buff ids from scene and ship buffs on both sides, the NPC's two buffs, gems, the
    /// badge and its enchant, and precaches them, with visual assets only outside logic-only
    /// battles. Then each enabled, unlocked skill is precached.
    /// </summary>
    private void Precache()
    {
        var extraBuffList = new List<int>();
        if (FighterMgr.SceneLeftBuffs != null)
        {
            extraBuffList.AddRange(FighterMgr.SceneLeftBuffs);
        }
        if (FighterMgr.SceneRightBuffs != null)
        {
            extraBuffList.AddRange(FighterMgr.SceneRightBuffs);
        }
        if (FighterMgr.ShipLeftBuffs != null)
        {
            extraBuffList.AddRange(FighterMgr.ShipLeftBuffs);
        }
        if (FighterMgr.ShipRightBuffs != null)
        {
            extraBuffList.AddRange(FighterMgr.ShipRightBuffs);
        }
        if (NpcId > 0)
        {
            if (Actor.NpcData.buffId0 > 0)
            {
                extraBuffList.Add(Actor.NpcData.buffId0);
            }
            if (Actor.NpcData.buffId1 > 0)
            {
                extraBuffList.Add(Actor.NpcData.buffId1);
            }
        }
        if (Actor.Gem != null && Actor.Gem.BuffID != null)
        {
            extraBuffList.AddRange(Actor.Gem.BuffID);
        }
        if (Actor.BadgeItem != null && Actor.BadgeItem.BuffID > 0)
        {
            extraBuffList.Add(Actor.BadgeItem.BuffID);

            if (Actor.BadgeItem.EnchantItem != null && Actor.BadgeItem.EnchantItem.BuffID > 0)
            {
                extraBuffList.Add(Actor.BadgeItem.EnchantItem.BuffID);
            }
        }
        BattlePrecacheManager.Instance.PrecacheBuff(extraBuffList.ToArray(), !Battle.IsLogicOnly);

        foreach (var skill in FightSkills)
        {
            if (skill != null && skill.IsEnabled && Actor.IsSkillUnLocked(skill.SkillSeq))
            {
                skill.Precache(Battle.IsLogicOnly);
            }
        }
    }

    /// <summary>
    /// Skill type 5 is reserved for ultra casters, and ultra casters may use nothing else. Any
    /// existing solo fighter blocks every skill.
    /// </summary>
    private bool PreCheckCanDoSkill(BaseSkill skill)
    {
        if (skill == null || !skill.IsEnabled)
        {
            return false;
        }
        if(Actor != null && !Actor.IsSkillUnLocked(skill.SkillSeq))
        {
            return false;
        }
        if (!IsFighting || !IsAlive)
        {
            return false;
        }
        if(IsUltraCaster && skill.SkillTypeID != 5)
        {
            return false;
        }
        if (!IsUltraCaster && skill.SkillTypeID == 5)
        {
            return false;
        }
        return FighterMgr.SoloFighter == null;
    }

    /// <summary>
    /// Sets current life to the new maximum as well, so the fighter ends at full life.
    /// </summary>
    public void BreakThrouthLife(int val)
    {
        MaxLife = val;
        Life = val;
    }

    #region Ultra Caster functions
    /// <summary>
    /// Ultra casters skip field moves and preparation and only advance their state data.
    /// </summary>
    public void FixedUpdateUltraCaster(float deltaTime)
    {
        mStateData.Update(deltaTime);
    }

    /// <summary>
    /// Takes the position of the first same-side fighter with the same position type; otherwise the
    /// one whose PositionValue is closest, so with own value 5 and candidates 2 and 7 the fighter
    /// at 7 is chosen. With no same-side fighter the result is Vector3.zero.
    /// </summary>
    public Vector3 GetUltraCasterFightPosition()
    {
        var fightPosition = Vector3.zero;
        var fighters = FighterMgr.Fighters;
        Fighter friendFighter = null;
        int maxPositionValue = int.MaxValue;
        bool bFind = false;
        foreach (var f in fighters)
        {
            if (f.TeamSide == this.TeamSide)
            {
                if (f.PositionType == PositionType)
                {
                    fightPosition = f.Position;
                    bFind = true;
                    break;
                }
                else
                {
                    int tempMax = Mathf.Abs(f.PositionValue - PositionValue);
                    if (tempMax < maxPositionValue)
                    {
                        maxPositionValue = tempMax;
                        friendFighter = f;
                    }
                }
            }
        }

        if (!bFind)
        {
            if (friendFighter != null)
            {
                fightPosition = friendFighter.Position;
                bFind = true;
            }
        }

        return fightPosition;
    }

    /// <summary>
    /// One field depth (Size.z) behind the floor centre, against the facing of this side; without a
    /// field the current position is returned.
    /// </summary>
    public Vector3 GetUltraCasterIdlePosition()
    {
        var field = Battle.CurrentBattleField;

        if (field == null)
        {
            return Position;
        }
        var loseCenter = field.FloorCenter;

        var fieldForward = field.Forward;
        if (TeamSide == 1)
        {
            fieldForward = -fieldForward;
        }

        loseCenter = loseCenter - field.Size.z * fieldForward;
        return loseCenter;
    }

    /// <summary>
    /// Before the ultra skill, the caster moves to a teammate's position, faces the field, snaps to
    /// the floor and becomes visible.
    /// </summary>
    public void SetPositionAndForwardBeforeCastUltra()
    {
        SetPosition(GetUltraCasterFightPosition());
        SetForwardToFieldForward();
        ForceGround();
        IsVisible = true;
    }

    /// <summary>
    /// Uses the same spot as GetUltraCasterIdlePosition. Returns false, meaning arrived, when every
    /// axis is within max(diff, 0.05), and otherwise starts a run.
    /// </summary>
    private bool AutoRunToUltraCasterIdlePosition(Vector3 diff)
    {
        var field = Battle.CurrentBattleField;

        if (field == null)
        {
            return false;
        }

        var loseCenter = field.FloorCenter;

        var fieldForward = field.Forward;
        if (TeamSide == 1)
        {
            fieldForward = -fieldForward;
        }

        loseCenter = loseCenter - field.Size.z * fieldForward;

        if (Mathf.Abs(Position.x - loseCenter.x) < Mathf.Max(diff.x, 0.05f)
            && Mathf.Abs(Position.y - loseCenter.y) < Mathf.Max(diff.y, 0.05f)
            && Mathf.Abs(Position.z - loseCenter.z) < Mathf.Max(diff.z, 0.05f))
        {
            return false;
        }

        return RunTo(loseCenter);
    }

    /// <summary>
    /// Places the caster on the same spot without running; does nothing when there is no field.
    /// </summary>
    private void SetUltraCastStartPosition()
    {
        var field = Battle.CurrentBattleField;

        if (field == null)
        {
            return;
        }

        var loseCenter = field.FloorCenter;

        var fieldForward = field.Forward;
        if (TeamSide == 1)
        {
            fieldForward = -fieldForward;
        }

        loseCenter = loseCenter - field.Size.z * fieldForward;

        SetPosition(loseCenter);
    }
    #endregion
    #endregion
}
