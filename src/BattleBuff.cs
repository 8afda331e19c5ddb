using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A buff on a fighter in battle (FighterBuffManager keeps them): its time, its function values at
/// its level, its shields and the buffs it triggers. Stop only flags it; the manager removes it.
/// </summary>
public class BattleBuff
{
    private readonly BuffData mData;
    private Fighter mOwner;
    private Fighter mCaster;
    private BaseSkill mSkill;
    private BadgeItem mBadgeItem;
    private int mLevel;
    private bool mLogicOnly;
    private int mMaxTime;
    private float mLeftTime;
    private float mTickTime;
    private bool mHasBeenStop;
    private bool mIsHide;
    private int mShieldValue;
    private int mTeamShieldValue;

    public BattleBuff(BuffData data, Fighter owner, Fighter caster, BaseSkill skill, BadgeItem badgeItem, int equipBuffLevel, bool logicOnly, int sceneBuffLevel)
    {
        mData = data;
        mOwner = owner;
        mCaster = caster;
        mSkill = skill;
        mBadgeItem = badgeItem;
        mLogicOnly = logicOnly;
        // The level that grows the values: a scene's, else equipment's, else the casting skill's.
        mLevel = sceneBuffLevel > 0 ? sceneBuffLevel : (equipBuffLevel > 0 ? equipBuffLevel : (skill != null ? skill.Level : 1));
        mLevel = Mathf.Max(1, mLevel);
        mMaxTime = data.time + data.timeGrow * (mLevel - 1);
        mLeftTime = mMaxTime * 0.001f;
        mShieldValue = ShieldFrom(Buff_Function_Type.Shield_From_Attack, Buff_Function_Type.Shield_From_MagicAttack, Buff_Function_Type.Shield_From_MaxLife);
        mTeamShieldValue = ShieldFrom(Buff_Function_Type.Team_Shield_From_Attack, Buff_Function_Type.Team_Shield_From_MagicAttack, Buff_Function_Type.Team_Shield_From_MaxLife);
    }

    /// <summary>A shield holds the caster's attack, its magic attack or the owner's max life times the value.</summary>
    private int ShieldFrom(Buff_Function_Type fromAttack, Buff_Function_Type fromMagic, Buff_Function_Type fromLife)
    {
        float shield = 0;
        Fighter source = mCaster ?? mOwner;
        if (HaveBuffFunction(fromAttack)) shield += source.Attack * GetBuffFunctionValue(fromAttack) * 0.0001f;
        if (HaveBuffFunction(fromMagic)) shield += source.MagicAttack * GetBuffFunctionValue(fromMagic) * 0.0001f;
        if (HaveBuffFunction(fromLife)) shield += mOwner.MaxLife * GetBuffFunctionValue(fromLife) * 0.0001f;
        return Mathf.RoundToInt(shield);
    }

    public BuffData Data { get { return mData; } }
    public int BuffId { get { return mData.buffID; } }
    public int BuffType { get { return mData.buffType; } }
    public int SortValue { get { return mData.sortValue; } }
    public int EffectId { get { return mData.effectID; } }
    public int AvailablePeriod { get { return mData.availablePeriod; } }
    public Fighter Caster { get { return mCaster; } }
    public Fighter Owner { get { return mOwner; } }
    public BadgeItem BadgeItem { get { return mBadgeItem; } }
    public int Level { get { return mLevel; } }
    public bool IsLogicOnly { get { return mLogicOnly; } }
    /// <summary>Duration in milliseconds.</summary>
    public int MaxTime { get { return mMaxTime; } }
    /// <summary>Seconds left.</summary>
    public float LeftTime { get { return mLeftTime; } }
    public bool HasBeenStop { get { return mHasBeenStop; } }
    public bool IsHide { get { return mIsHide; } }
    public int ShieldValue { get { return mHasBeenStop ? 0 : mShieldValue + mTeamShieldValue; } }

    public bool HaveBuffFunction(Buff_Function_Type type)
    {
        if (mData.buffFunctions == null)
        {
            return false;
        }
        for (int i = 0; i < mData.buffFunctions.Count; i++)
        {
            if (mData.buffFunctions[i].functionType == type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>The sum of the buff's functions of that type at its level; 0 once stopped.</summary>
    public float GetBuffFunctionValue(Buff_Function_Type type)
    {
        if (mHasBeenStop || mData.buffFunctions == null)
        {
            return 0;
        }
        float value = 0;
        for (int i = 0; i < mData.buffFunctions.Count; i++)
        {
            BuffData.BuffFunction f = mData.buffFunctions[i];
            if (f.functionType == type)
            {
                value += f.value + f.addPercent * (mLevel - 1);
            }
        }
        return value;
    }

    public void FixedUpdate(float deltaTime)
    {
        if (mHasBeenStop || mOwner == null || mOwner.IsDisposed)
        {
            return;
        }
        mTickTime += deltaTime;
        while (mTickTime >= 1f)
        {
            mTickTime -= 1f;
            ApplyPerSecond();
        }
        mLeftTime -= deltaTime;
        if (mLeftTime <= 0)
        {
            Stop();
        }
    }

    /// <summary>Life, mana and rage change once a second; a life change is shown as buff damage or heal.</summary>
    private void ApplyPerSecond()
    {
        float life = GetBuffFunctionValue(Buff_Function_Type.Life_Change_Per_Sec)
            + mOwner.Life * GetBuffFunctionValue(Buff_Function_Type.Life_Change_Per_Sec_Cur_Life) * 0.001f
            + mOwner.MaxLife * GetBuffFunctionValue(Buff_Function_Type.Life_Change_Per_Sec_Max_Life) * 0.0001f;
        int delta = Mathf.RoundToInt(life);
        if (delta != 0 && mOwner.IsAlive)
        {
            mOwner.Life += delta;
            if (mOwner.Ctrl != null)
            {
                mOwner.Ctrl.OnBuffHurt(-delta);
            }
        }
        int mana = Mathf.RoundToInt(GetBuffFunctionValue(Buff_Function_Type.Mana_Change_Per_Sec));
        if (mana != 0)
        {
            mOwner.Mana += mana;
        }
        int rage = Mathf.RoundToInt(GetBuffFunctionValue(Buff_Function_Type.Rage_Change_Per_Sec));
        if (rage != 0)
        {
            mOwner.Rage += rage;
        }
    }

    public void Stop()
    {
        mHasBeenStop = true;
    }

    public void HideEffect()
    {
        mIsHide = true;
    }

    public void UnhideEffect()
    {
        mIsHide = false;
    }

    /// <summary>Casts, from the owner, the buff each function of that type names by its value.</summary>
    public void TriggerBuff(Buff_Function_Type type)
    {
        if (mHasBeenStop || mData.buffFunctions == null)
        {
            return;
        }
        for (int i = 0; i < mData.buffFunctions.Count; i++)
        {
            if (mData.buffFunctions[i].functionType == type && mData.buffFunctions[i].value > 0)
            {
                mOwner.CastBuff(mSkill, mData.buffFunctions[i].value, mBadgeItem);
            }
        }
    }

    private void RandomTrigger(Buff_Function_Type type, BaseSkill skill)
    {
        if (mHasBeenStop || !HaveBuffFunction(type))
        {
            return;
        }
        float rate = skill == null ? (mData.rate == 0f ? 1f : mData.rate) : skill.GetBuffRate(mData);
        if (rate < 0.99999f && mOwner.Battle.RandomValue() > rate)
        {
            return;
        }
        TriggerBuff(type);
    }

    public void RandomAttackTriggerBuffFollowSkill(BaseSkill skill)
    {
        if (mData.followSkill)
        {
            RandomTrigger(Buff_Function_Type.Attack_Random_Trigger, skill);
        }
    }

    public void RandomAttackTriggerBuffNotFollowSkill(BaseSkill skill)
    {
        if (!mData.followSkill)
        {
            RandomTrigger(Buff_Function_Type.Attack_Random_Trigger, skill);
        }
    }

    public void RandomBeHitTriggerBuff(BaseSkill skill)
    {
        RandomTrigger(Buff_Function_Type.BeHit_Random_Trigger, skill);
    }

    /// <summary>A buff that follows its skill ends when its owner starts another skill.</summary>
    public void OnStartSkill(BaseSkill skill)
    {
        if (mData.followSkill && mSkill != null && skill != mSkill && mOwner == mCaster)
        {
            Stop();
        }
    }

    public bool IsDisableLimit(Buff_Limitation limit)
    {
        return !mHasBeenStop && mData.HasLimitation(limit);
    }

    /// <summary>The shield takes what it can; the buff stops once the shield is spent. Returns the damage left.</summary>
    public int DamageOnShield(int damage)
    {
        return Absorb(ref mShieldValue, damage);
    }

    public int DamageOnTeamShield(int damage)
    {
        return Absorb(ref mTeamShieldValue, damage);
    }

    private int Absorb(ref int shield, int damage)
    {
        if (mHasBeenStop || shield <= 0 || damage <= 0)
        {
            return damage;
        }
        int taken = Mathf.Min(shield, damage);
        shield -= taken;
        if (mShieldValue <= 0 && mTeamShieldValue <= 0)
        {
            Stop();
        }
        return damage - taken;
    }

    #region target rules
    private static bool CheckTeam(int buffTarget, Fighter caster, int casterTeam, Fighter target)
    {
        switch ((Target_Team_Type)buffTarget)
        {
            case Target_Team_Type.Team_Type_Self:
                return caster == null ? target.TeamSide == casterTeam : target == caster;
            case Target_Team_Type.Team_Type_Enemy:
                return target.TeamSide != casterTeam;
            case Target_Team_Type.Team_Type_Self_Team:
                return target.TeamSide == casterTeam;
            default:
                return true;
        }
    }

    public static bool CheckBuffTarget(Fighter caster, BaseSkill skill, int buffID, Fighter target)
    {
        return CheckBuffTarget(caster, skill, BattlePrecacheManager.Instance.PopBuffData(buffID), target);
    }

    /// <summary>The target is on the side the buff goes to and passes its filter rules.</summary>
    public static bool CheckBuffTarget(Fighter caster, BaseSkill skill, BuffData data, Fighter target)
    {
        if (data == null || target == null || target.IsDisposed || caster == null)
        {
            return false;
        }
        return CheckTeam(data.buffTarget, caster, caster.TeamSide, target)
            && SkillSelectHelper.CheckFighter(target, data.filterRules);
    }

    /// <summary>The best fighter by the buff's select rules among those that pass CheckBuffTarget.</summary>
    public static Fighter SelectBuffTarget(Fighter caster, BaseSkill skill, int buffID, List<Fighter> fighters)
    {
        BuffData data = BattlePrecacheManager.Instance.PopBuffData(buffID);
        if (data == null)
        {
            return null;
        }
        return SkillSelectHelper.SelectFighterByRules(caster, fighters, data.filterRules, data.selectRules,
            f => CheckTeam(data.buffTarget, caster, caster.TeamSide, f));
    }

    /// <summary>A scene buff has no caster: its side is judged from the team it is cast for.</summary>
    public static bool PreCheckSceneBuffTargetRules(BuffData data, int ownTeam, Fighter fighter)
    {
        if (data == null || fighter == null || fighter.IsDisposed)
        {
            return false;
        }
        return CheckTeam(data.buffTarget, null, ownTeam, fighter)
            && SkillSelectHelper.CheckFighter(fighter, data.filterRules)
            && data.PreCheckLimitations(null, fighter, null);
    }
    #endregion
}
