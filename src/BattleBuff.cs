/*
 * The constructor turns the table's functions into grown values in mValues, index for index with
 * data.buffFunctions. It adds the shield functions up into a personal pool and a team pool, and
 * starts the visual effect unless the buff is logic-only. FixedUpdate then counts time down and
 * runs the per-second functions, while the query, trigger and shield methods read the same
 * mValues. Once Stop has run, queries return zero or false and the shield and trigger methods pass
 * through, so callers can keep calling a stopped buff. The static helpers decide from the team
 * type and the filter rules whether a fighter may receive a buff.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A buff on a fighter in battle (FighterBuffManager keeps them): its time left, its function
/// values (grown by the badge, equipment or scene level), its shields, the buffs it triggers and
/// its effect. Stop only flags it; the manager drops it from its list on its next update.
/// </summary>
public class BattleBuff
{
    private readonly BuffData mData;
    private Fighter mTarget;
    private Fighter mCaster;
    private BaseSkill mSkill;
    private readonly bool mLogicOnly;
    /// <summary>
    /// Parallel to data.buffFunctions: mValues[i] is the grown value of function i, and the tick,
    /// query and trigger loops index both lists with the same i.
    /// </summary>
    private readonly float[] mValues;
    private float mMaxTime;
    private float mLeftTime;
    private float mTickTime;
    /// <summary>
    /// Shield points left in the personal pool and the team pool; the buff stops when damage brings
    /// both to zero.
    /// </summary>
    private int mShield;
    private int mTeamShield;
    /// <summary>
    /// -1 means no effect instance is playing.
    /// </summary>
    private int mEffectInstance = -1;

    public BattleBuff(BuffData data, Fighter target, Fighter caster, BaseSkill skill, BadgeItem badgeItem, int equipBuffLevel, bool logicOnly, int sceneBuffLevel)
    {
        mData = data;
        mTarget = target;
        mCaster = caster;
        mSkill = skill;
        mLogicOnly = logicOnly;
        // Time as BadgeItem shows it: BuffTime + level x TimeAdd milliseconds.
        mMaxTime = data.buffTime + (badgeItem != null ? badgeItem.Level * badgeItem.TimeAdd : 0);
        // Milliseconds become seconds here. Example: buffTime 5000 with a badge of level 3 and
        // TimeAdd 500 gives 6500 ms, so 6.5 s left.
        mLeftTime = mMaxTime * 0.001f;
        int count = data.buffFunctions == null ? 0 : data.buffFunctions.Count;
        mValues = new float[count];
        // Only the higher of the equipment and scene levels counts; the two are not added.
        int level = Mathf.Max(equipBuffLevel, sceneBuffLevel);
        for (int i = 0; i < count; i++)
        {
            BuffData.BuffFunction f = data.buffFunctions[i];
            // With a badge, growth is ValueAdd in ten-thousandths; without one it is the level
            // minus 1, and 0 for level 1 or below.
            float grow = badgeItem != null ? badgeItem.ValueAdd * 0.0001f : (level > 1 ? level - 1 : 0);
            // Example: value 100 with addPercent 2000 at level 3 gives grow 2 and 100 x (1 + 2 x
            // 0.2) = 140; a badge with ValueAdd 5000 gives 100 x (1 + 0.5 x 0.2) = 110 instead.
            mValues[i] = f.value * (1 + grow * (f.addPercent * 0.0001f));
            switch (f.functionType)
            {
                case Buff_Function_Type.Shield_From_Attack:
                case Buff_Function_Type.Shield_From_MagicAttack:
                    mShield += Mathf.RoundToInt(mValues[i]);
                    break;
                case Buff_Function_Type.Shield_From_MaxLife:
                    // Max-life shields take the value in ten-thousandths: MaxLife 20000 with value
                    // 1500 adds 3000 points.
                    mShield += Mathf.RoundToInt(target.MaxLife * mValues[i] * 0.0001f);
                    break;
                case Buff_Function_Type.Shield_From_MaxLife_MultiBy_Enemy_SeaMonster_Cnt:
                    mShield += Mathf.RoundToInt(target.MaxLife * mValues[i] * 0.0001f);
                    break;
                case Buff_Function_Type.Team_Shield_From_Attack:
                case Buff_Function_Type.Team_Shield_From_MagicAttack:
                    // Team shields go to a separate pool, which DamageOnTeamShield draws on.
                    mTeamShield += Mathf.RoundToInt(mValues[i]);
                    break;
                case Buff_Function_Type.Team_Shield_From_MaxLife:
                    mTeamShield += Mathf.RoundToInt(target.MaxLife * mValues[i] * 0.0001f);
                    break;
            }
        }
        if (!mLogicOnly && data.effectID > 0)
        {
            // The instance id is kept so that Stop and the hide methods can reach this effect.
            mEffectInstance = EffectManager.Instance.PlayEffect(data.effectID, target, target);
        }
    }

    public int BuffId { get { return mData.buffID; } }
    public int BuffType { get { return mData.buffType; } }
    public int SortValue { get { return mData.sortValue; } }
    public int EffectId { get { return mData.effectID; } }
    public int AvailablePeriod { get { return mData.availablePeriod; } }
    public Fighter Caster { get { return mCaster; } }
    /// <summary>Milliseconds, as the table gives them.</summary>
    public float MaxTime { get { return mMaxTime; } }
    /// <summary>Seconds.</summary>
    public float LeftTime { get { return mLeftTime; } }
    public bool HasBeenStop { get; private set; }
    public bool IsHide { get; private set; }
    /// <summary>
    /// Sums both pools, and reads 0 once the buff is stopped even if points remain.
    /// </summary>
    public int ShieldValue { get { return HasBeenStop ? 0 : mShield + mTeamShield; } }

    public void FixedUpdate(float deltaTime)
    {
        if (HasBeenStop)
            return;
        // A dead caster ends a buff tied to the caster's life; a null caster never ends it this
        // way.
        if (mData.availablePeriod == Buff_AvailablePeriod.AVAILABLE_ONLY_ALIVE_CASTER && mCaster != null && !mCaster.IsAlive)
        {
            Stop();
            return;
        }
        mLeftTime -= deltaTime;
        mTickTime += deltaTime;
        // The per-second functions act once for every whole second the buff has run.
        while (mTickTime >= 1f && !HasBeenStop)
        {
            // Example: a 2.5 s step runs two ticks and carries 0.5 s into the next step. The loop
            // also ends as soon as the buff is stopped.
            mTickTime -= 1f;
            TickPerSecond();
        }
        // Checked after the ticks, so the seconds completed in this step still act before the buff
        // ends.
        if (mLeftTime <= 0)
            Stop();
    }

    private void TickPerSecond()
    {
        for (int i = 0; i < mValues.Length; i++)
        {
            float v = mValues[i];
            switch (mData.buffFunctions[i].functionType)
            {
                case Buff_Function_Type.Life_Change_Per_Sec:
                case Buff_Function_Type.Life_Change_Per_Sec_Phyx:
                    // These types negate the value before ProcessBuffHurt, while
                    // Life_Change_Per_Sec_Value below passes it unchanged.
                    mTarget.ProcessBuffHurt(-Mathf.RoundToInt(v));
                    break;
                case Buff_Function_Type.Life_Change_Per_Sec_Value:
                    mTarget.ProcessBuffHurt(Mathf.RoundToInt(v));
                    break;
                case Buff_Function_Type.Life_Change_Per_Sec_Cur_Life:
                    // Current life takes the value in thousandths: Life 8000 with value 50 gives
                    // ProcessBuffHurt(-400).
                    mTarget.ProcessBuffHurt(-Mathf.RoundToInt(mTarget.Life * v * 0.001f));
                    break;
                case Buff_Function_Type.Life_Change_Per_Sec_Max_Life:
                    // Max life takes the value in ten-thousandths: MaxLife 20000 with value 100
                    // gives ProcessBuffHurt(-200).
                    mTarget.ProcessBuffHurt(-Mathf.RoundToInt(mTarget.MaxLife * v * 0.0001f));
                    break;
                case Buff_Function_Type.Mana_Change_Per_Sec:
                    // Mana never drops below zero here.
                    mTarget.Mana = Mathf.Max(0, mTarget.Mana + Mathf.RoundToInt(v));
                    break;
                case Buff_Function_Type.Rage_Change_Per_Sec:
                    mTarget.AddRage(Mathf.RoundToInt(v));
                    break;
            }
        }
    }

    public void Stop()
    {
        // A second call returns at once, so the stop effect plays at most once.
        if (HasBeenStop)
            return;
        HasBeenStop = true;
        if (!mLogicOnly)
        {
            if (mEffectInstance >= 0)
                EffectManager.Instance.RemoveEffectByInstanceID(mEffectInstance);
            // The stop effect is skipped when the target is null or disposed.
            if (mData.stopBuffEffectID > 0 && mTarget != null && !mTarget.IsDisposed)
                EffectManager.Instance.PlayEffect(mData.stopBuffEffectID, mTarget, mTarget);
        }
        // Cleared in logic-only mode as well, so the hide methods find no instance afterwards.
        mEffectInstance = -1;
    }

    public bool HaveBuffFunction(Buff_Function_Type functionType)
    {
        // False for a stopped buff, even though its data still lists the function.
        return !HasBeenStop && mData.buffFunctions != null && mData.buffFunctions.Exists(a => a.functionType == functionType);
    }

    public float GetBuffFunctionValue(Buff_Function_Type functionType)
    {
        float value = 0;
        if (HasBeenStop)
            return value;
        for (int i = 0; i < mValues.Length; i++)
        {
            // Every function of the type is summed, so two entries of 50 return 100.
            if (mData.buffFunctions[i].functionType == functionType)
                value += mValues[i];
        }
        return value;
    }

    public bool IsDisableLimit(Buff_Limitation limit)
    {
        // The total is rounded and compared with the limitation's int value, so the function's
        // value names the limitation it lifts.
        return HaveBuffFunction(Buff_Function_Type.Disable_Buff_Limit) && Mathf.RoundToInt(GetBuffFunctionValue(Buff_Function_Type.Disable_Buff_Limit)) == (int)limit;
    }

    /// <summary>Casts the buffs whose id the functions of this type hold (e.g. after death).</summary>
    public void TriggerBuff(Buff_Function_Type functionType)
    {
        if (HasBeenStop)
            return;
        for (int i = 0; i < mValues.Length; i++)
        {
            if (mData.buffFunctions[i].functionType == functionType)
                mTarget.CastBuff(mSkill, mData.buffFunctions[i].value);
        }
    }

    public void RandomAttackTriggerBuffNotFollowSkill(BaseSkill skill)
    {
        RandomTrigger(Buff_Function_Type.Attack_Random_Trigger, skill, false);
    }

    public void RandomAttackTriggerBuffFollowSkill(BaseSkill skill)
    {
        RandomTrigger(Buff_Function_Type.Attack_Random_Trigger, skill, true);
    }

    public void RandomBeHitTriggerBuff(BaseSkill skill)
    {
        // Passing null skips the follow-skill filter, so any triggered buff may fire when the
        // fighter is hit.
        RandomTrigger(Buff_Function_Type.BeHit_Random_Trigger, skill, null);
    }

    // The triggered buff rolls its own rate; followSkill, when given, picks the triggered buffs that
    // follow (or don't follow) the current skill.
    private void RandomTrigger(Buff_Function_Type functionType, BaseSkill skill, bool? followSkill)
    {
        if (HasBeenStop)
            return;
        for (int i = 0; i < mValues.Length; i++)
        {
            if (mData.buffFunctions[i].functionType != functionType)
                continue;
            int buffId = mData.buffFunctions[i].value;
            BuffData triggered = BattlePrecacheManager.Instance.PopBuffData(buffId);
            // Skipped when no data is cached for the id or the data returned carries another id.
            if (triggered == null || triggered.buffID != buffId)
                continue;
            if (followSkill.HasValue && triggered.followSkill != followSkill.Value)
                continue;
            // Rates at or below 0.00001 or at or above 0.99999 always fire; otherwise rate 0.3
            // with a roll of 0.45 skips the buff.
            if (triggered.rate > 0.00001f && triggered.rate < 0.99999f && mTarget.Battle.RandomValue() > triggered.rate)
                continue;
            // The triggered buff is cast with the skill passed in, not with the skill that created
            // this buff.
            mTarget.CastBuff(skill, buffId);
        }
    }

    /// <summary>Returns the damage this buff's shield does not take.</summary>
    public int DamageOnShield(int damage)
    {
        return TakeOnShield(ref mShield, damage);
    }

    public int DamageOnTeamShield(int damage)
    {
        return TakeOnShield(ref mTeamShield, damage);
    }

    private int TakeOnShield(ref int shield, int damage)
    {
        if (HasBeenStop || shield <= 0 || damage <= 0)
            return damage;
        // Example: shield 300 and damage 500 take 300, leave the pool at 0 and return 200.
        int taken = Mathf.Min(shield, damage);
        shield -= taken;
        // Both pools must be empty for the buff to stop, so a spent personal shield keeps the buff
        // running while team points remain.
        if (mShield <= 0 && mTeamShield <= 0)
            Stop();
        return damage - taken;
    }

    /// <summary>An advance skill's start costs the per-mille of max life the buff names.</summary>
    public void OnStartSkill(BaseSkill skill)
    {
        // Only Advance skills cost life; other skill types and a null skill return at once.
        if (HasBeenStop || skill == null || skill.SkillTypeID != SkillType.Advance)
            return;
        float v = GetBuffFunctionValue(Buff_Function_Type.Damage_On_Advance_Skill_Start);
        if (v > 0)
            mTarget.ProcessBuffHurt(Mathf.RoundToInt(mTarget.MaxLife * v * 0.0001f));
    }

    public void HideEffect()
    {
        // Hiding keeps the instance, so UnhideEffect can show the same effect again.
        IsHide = true;
        if (mEffectInstance >= 0)
            EffectManager.Instance.HideEffectByInstanceId(mEffectInstance);
    }

    public void UnhideEffect()
    {
        IsHide = false;
        if (mEffectInstance >= 0)
            EffectManager.Instance.UnHideEffectByInstanceId(mEffectInstance);
    }

    /// <summary>
    /// Target_Team_Type of BuffTarget, seen from the caster (a scene buff has none and passes),
    /// then the buff's filter rules.
    /// </summary>
    public static bool CheckBuffTarget(Fighter caster, BaseSkill skill, BuffData data, Fighter target)
    {
        if (data == null || target == null || target.IsDisposed)
            return false;
        // With no caster the team check is skipped, and only the filter rules apply.
        if (caster != null && !CheckTeam(data.buffTarget, caster.TeamSide, caster, target))
            return false;
        return SkillSelectHelper.CheckFighter(target, data.filterRules);
    }

    public static bool CheckBuffTarget(Fighter caster, BaseSkill skill, int buffID, Fighter target)
    {
        return CheckBuffTarget(caster, skill, BattlePrecacheManager.Instance.PopBuffData(buffID), target);
    }

    public static Fighter SelectBuffTarget(Fighter caster, BaseSkill skill, int buffID, List<Fighter> fighters)
    {
        BuffData data = BattlePrecacheManager.Instance.PopBuffData(buffID);
        if (data == null)
            return null;
        // The predicate re-runs the full target check on each candidate the rules pick from.
        return SkillSelectHelper.SelectFighterByRules(caster, fighters, data.filterRules, data.selectRules,
            f => CheckBuffTarget(caster, skill, data, f));
    }

    public static bool PreCheckSceneBuffTargetRules(BuffData data, int ownTeam, Fighter target)
    {
        // Scene buffs have no caster, so the team is given as ownTeam.
        return data != null && target != null && !target.IsDisposed && CheckTeam(data.buffTarget, ownTeam, null, target)
            && SkillSelectHelper.CheckFighter(target, data.filterRules);
    }

    private static bool CheckTeam(int buffTarget, int team, Fighter caster, Fighter target)
    {
        switch ((Target_Team_Type)buffTarget)
        {
            case Target_Team_Type.Team_Type_Self:
                // With a caster, only the caster itself qualifies; with none, any fighter on the
                // given team does.
                return caster == null ? target.TeamSide == team : target == caster;
            case Target_Team_Type.Team_Type_Enemy:
                return target.TeamSide != team;
            case Target_Team_Type.Team_Type_Self_Team:
                return target.TeamSide == team;
            default:
                // An unlisted team type lets every target through.
                return true;
        }
    }
}
