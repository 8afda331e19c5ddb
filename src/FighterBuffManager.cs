/*
 * Holds the buffs applied to one fighter and answers the battle's questions about them: summed
 * function values, remaining time, shields, immunity, forced targets and disabled limits. AddBuff
 * runs a chain of checks before appending a new BattleBuff. Removal takes two steps: the other
 * methods only call Stop, while Update drops stopped entries from the list and then refreshes the
 * effect display and color once. Trigger methods pass battle events such as attacks, hits, death
 * and skill start to each buff. Most loops run from the end of the list, so the newest buffs are
 * visited first.
 */
using System.Collections.Generic;
using UnityEngine;

public class FighterBuffManager
{
    private Fighter mFighter;
    private LogicBattle mBattle;
    /// <summary>
    /// New buffs are appended, so higher indices are newer, and entries stay here after Stop until
    /// Update removes them.
    /// </summary>
    private readonly List<BattleBuff> mBuffList;

    public FighterBuffManager(Fighter fighter)
    {
        this.mFighter = fighter;
        this.mBattle = this.mFighter.Battle;
        this.mBuffList = new List<BattleBuff>();
    }

    /// <summary>
    /// Exposes the live list itself, so anything added or removed through it bypasses the checks in
    /// AddBuff.
    /// </summary>
    public List<BattleBuff> BuffList { get { return this.mBuffList; } }

    public void Update(float deltaTime)
    {
        // Buff timers advance only while the fighter manager has no solo fighter, but stopped
        // buffs are still removed below either way.
        if (this.mFighter.FighterMgr.SoloFighter == null)
        {
            for (int i = this.mBuffList.Count - 1; i >= 0; i--)
            {
                this.mBuffList[i].FixedUpdate(deltaTime);
            }
        }

        bool needUpdateUI = false;
        // Walking backward lets RemoveAt drop entries without skipping the one that shifts into
        // the freed index.
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            if (this.mBuffList[i].HasBeenStop)
            {
                this.mBuffList.RemoveAt(i);
                needUpdateUI = true;
            }
        }
        if (needUpdateUI)
        {
            this.UpdateBuffHideState();
            this.UpdateBuffColor();
        }
    }

    //! 获得buff的统计值
    public float GetBuffValue(Buff_Function_Type functionType)
    {
        float value = 0;
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            // Sums every entry, including ones already stopped but not yet removed by Update.
            value += this.mBuffList[i].GetBuffFunctionValue(functionType);
        }
        return value;
    }

    public float GetBuffTime(Buff_Function_Type functionType)
    {
        // Returns the longest remaining time among buffs that have the function, or 0 when none
        // do.
        float leftTime = 0;
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            if (this.mBuffList[i].HaveBuffFunction(functionType))
            {
                leftTime = Mathf.Max(leftTime, this.mBuffList[i].LeftTime);
            }
        }
        return leftTime;
    }

    public bool HasBuffFunction(Buff_Function_Type functionType)
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            if (this.mBuffList[i].HaveBuffFunction(functionType))
            {
                return true;
            }
        }
        return false;
    }

    //! 是否有指定的buffType
    public bool HasBuffType(int type)
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            // Unlike the function queries above, this skips stopped buffs that are still waiting
            // for Update.
            if (this.mBuffList[i].HasBeenStop == false && this.mBuffList[i].BuffType == type)
                return true;
        }

        return false;
    }

    public void OnFightingEnd()
    {
        // A dead fighter holding a relive buff comes back at the buff's percent value before the
        // buffs are stopped below.
        if (this.mFighter.IsAlive == false && this.HasBuffFunction(Buff_Function_Type.Relive_After_Dead))
        {
            this.mFighter.Relive(this.mFighter.GetBuffPercentValue(Buff_Function_Type.Relive_After_Dead));
        }

        // Buffs whose MaxTime is 120000 or more survive the end of the fight; all others are
        // stopped.
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            //! 极限值的持续时间的buff保留
            if (this.mBuffList[i].MaxTime < 120000)
                this.mBuffList[i].Stop();
        }
    }

    //! 死后buff
    public void TriggerDeadBuff()
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            this.mBuffList[i].TriggerBuff(Buff_Function_Type.CastBuff_After_Dead);
        }
    }

    public void TriggerAttackBuffNotFollowSkill()
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            this.mBuffList[i].RandomAttackTriggerBuffNotFollowSkill(this.mFighter.CurrentSkill);
        }
    }

    public void TriggerAttackBuffFollowSkill()
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            this.mBuffList[i].RandomAttackTriggerBuffFollowSkill(this.mFighter.CurrentSkill);
        }
    }

    public void TriggerBeHitBuff()
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            this.mBuffList[i].RandomBeHitTriggerBuff(this.mFighter.CurrentSkill);
        }
    }

    //! 移除仅存在时效的buff 只移除持续时间周期为发动修正停止的
    public void ClearAliveOnlyBuff()
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            if (this.mBuffList[i].AvailablePeriod == Buff_AvailablePeriod.AVAILABLE_ONLY_ALIVE_CASTER)
                this.mBuffList[i].Stop();
        }
    }

    public void Clear()
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            this.mBuffList[i].Stop();
        }
    }

    public void Dispose()
    {
        this.Clear();
        // After this, UpdateBuffColor does nothing because it checks the fighter for null.
        this.mBattle = null;
        this.mFighter = null;
    }

    public void RemoveBuffByFunctionType(Buff_Function_Type functionType)
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            if (this.mBuffList[i].HaveBuffFunction(functionType))
            {
                this.mBuffList[i].Stop();
            }
        }
    }

    public void RemoveNegativeBuff()
    {
        this.RemoveBuffByRemoveType((int)Buff_RemoveBuffType.RemoveRandom);
    }

    public int DamageOnShield(int damage)
    {
        // Damage passes from the newest buff to the oldest, with each buff returning what is left.
        // If the newest turns 100 into 70, the next receives 70, and the walk stops as soon as
        // nothing remains.
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            damage = this.mBuffList[i].DamageOnShield(damage);
            if (damage <= 0)
                break;
        }
        return damage;
    }

    public int ShieldValue
    {
        get
        {
            int value = 0;
            for (int i = this.mBuffList.Count - 1; i >= 0; i--)
            {
                value += this.mBuffList[i].ShieldValue;
            }
            return value;
        }
    }

    public int DamageOnTeamShield(int damage)
    {
        // Same chain as DamageOnShield, run through each buff's team shield.
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            damage = this.mBuffList[i].DamageOnTeamShield(damage);
            if (damage <= 0)
                break;
        }
        return damage;
    }

    public bool IsImmueBuff(int buffId, int buffType)
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            // An ImmueBuff value below 300 names a buff category checked through IsMatchType, and
            // any positive value also matches an exact buff ID, so 350 blocks only the buff with
            // ID 350.
            int value = Mathf.RoundToInt(this.mBuffList[i].GetBuffFunctionValue(Buff_Function_Type.ImmueBuff));
            if (value > 0)
            {
                if ((value < 300 && BattleBuffDataMgr.IsMatchType(buffType, value)) || buffId == value)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void AddBuff(Fighter caster, BaseSkill skill, int buffID, BadgeItem badgeItem = null,int equipBuffLevel=0, int sceneBuffLevel = 0)
    {
        // An unbeatable fighter accepts only buffs it casts on itself.
        if (this.mFighter.IsUnbeatable == true && caster != this.mFighter )
            return;
       
        BuffData data = BattlePrecacheManager.Instance.PopBuffData(buffID );
        // A missing entry, or one whose ID differs from the request, is dropped without notice.
        if (data == null || data.buffID != buffID)
            return;
        if (!data.PreCheckLimitations(caster , this.mFighter, skill))
            return;
        //! 是否有免疫
        if (this.IsImmueBuff(data.buffID, data.buffType))
        {
            return;
        }

        //! 死亡的英雄不会在免疫bool的情况下被被友方buff影响
        if (this.mFighter.IsGhost && caster != this.mFighter && data.buffFunctions != null)
        {
            for (int i = 0; i < data.buffFunctions.Count; i++)
            {
                if (data.buffFunctions[i].functionType == Buff_Function_Type.Relive_After_Dead)
                {
                    return;
                }
            }
        }

        //! 是否随机命中
        bool checkSucess = data.buffFunctions != null && data.buffFunctions.Find(a => a.functionType == Buff_Function_Type.Attack_Random_Trigger) != null;
        if (checkSucess == false)
        {
            // Buffs with Attack_Random_Trigger skip this roll. The rate comes from the skill when
            // there is one, else from the data. A rate within 0.00001 of 0 or 1 is not rolled;
            // otherwise the buff is dropped when the random value exceeds the rate, for example a
            // roll of 0.45 against a rate of 0.3.
            var skill_rate = skill == null ? data.rate : skill.GetBuffRate(data);
            if (skill_rate > 0.00001f && skill_rate < 0.99999f)
            {
                if (this.mBattle.RandomValue() > skill_rate)
                {
                    return;
                }
            }
        }
        //! 禁止复活
        bool forbiddenRelive = data.buffFunctions != null && data.buffFunctions.Find(a => a.functionType == Buff_Function_Type.Forbidden_Relive) != null;
        // A Forbidden_Relive buff is never added itself: it stops the fighter's relive buffs and,
        // if the fighter is already dead, runs its death handling at once.
        if (forbiddenRelive)
        {
            this.RemoveBuffByFunctionType(Buff_Function_Type.Relive_After_Dead);
            if (!this.mFighter.IsAlive)
                this.mFighter.StateData.OnDie();
            return;
        }
       
        // Earlier instances with the same ID are stopped so the new one replaces them, except ID
        // 350, whose instances accumulate.
        if(buffID != 350)
        this.RemoveBuffByID(buffID);
        BattleBuff  buff = new BattleBuff(data, this.mFighter, caster, skill, badgeItem, equipBuffLevel, this.mFighter.Battle.IsLogicOnly, sceneBuffLevel);
        this.mBuffList.Add(buff);
        if (this.mFighter.Ctrl != null)
            this.mFighter.Ctrl.OnAddBuff(buff);
        // Runs after the new buff is in the list, using its rounded Remove_Buff value as the
        // removal type.
        if (buff.HaveBuffFunction(Buff_Function_Type.Remove_Buff))
        {
            this.RemoveBuffByRemoveType(Mathf.RoundToInt(buff.GetBuffFunctionValue(Buff_Function_Type.Remove_Buff)));
        }

        //! 根据buffui的种类调整buff的显示位置。如果没有buff 显示，则不用设置ui位置
        this.UpdateBuffHideState();
        //! 刷新有色buff
        this.UpdateBuffColor();
        this.mFighter.StateData.SyncBuffTime();
    }


    //! 隐藏所有buff ui显示
    public void HideAllBuff()
    {
        for (int i = 0; i < this.mBuffList.Count; i++)
        {
            // Only live buffs whose effect is currently shown are hidden.
            if (this.mBuffList[i].HasBeenStop == false && this.mBuffList[i].EffectId > 0 && this.mBuffList[i].IsHide == false)
            {
                this.mBuffList[i].HideEffect();
            }
        }
    }

    //! 刷新buff的ui显示状态
    public void UpdateBuffHideState()
    {
        //! 每种类别的buffui对应的值
        //! 当前显示buff的索引，-1为没有显示
        int indexOne = -1;
        int indexTwo = -1;
        int indexThree = -1;
        for (int i = 0; i < this.mBuffList.Count; i++)
        {
            if (this.mBuffList[i].EffectId > 0)
            {
                // The thousands part of SortValue is the display category, and only the lowest
                // SortValue in each category stays visible. For example, 2002 beats 2005 and the
                // 2005 effect is hidden; on a tie the earlier entry wins because the comparison is
                // strict.
                int uiType = this.mBuffList[i].SortValue / 1000;
                if (uiType == (int)Buff_SortValueType.FirstStatus)
                {
                    if (indexOne < 0 || this.mBuffList[i].SortValue < this.mBuffList[indexOne].SortValue)
                    {
                        if (indexOne >= 0)
                            this.mBuffList[indexOne].HideEffect();
                        indexOne = i;
                    }
                    else
                    {
                        this.mBuffList[i].HideEffect();
                    }
                }
                else if (uiType == (int)Buff_SortValueType.SecondStatus)
                {
                    if (indexTwo < 0 || this.mBuffList[i].SortValue < this.mBuffList[indexTwo].SortValue)
                    {
                        if (indexTwo >= 0)
                            this.mBuffList[indexTwo].HideEffect();
                        indexTwo = i;
                    }
                    else
                    {
                        this.mBuffList[i].HideEffect();
                    }
                }

                else if (uiType == (int)Buff_SortValueType.ThirdStatus)
                {
                    if (indexThree < 0 || this.mBuffList[i].SortValue < this.mBuffList[indexThree].SortValue)
                    {
                        if (indexThree >= 0)
                            this.mBuffList[indexThree].HideEffect();
                        indexThree = i;
                    }
                    else
                    {
                        this.mBuffList[i].HideEffect();
                    }
                }
            }
        }
        // Each category's final choice is unhidden here, which also restores an effect hidden by
        // an earlier call.
        if (indexOne >= 0)
            this.mBuffList[indexOne].UnhideEffect();
        if (indexTwo >= 0)
            this.mBuffList[indexTwo].UnhideEffect();
        if (indexThree >= 0)
            this.mBuffList[indexThree].UnhideEffect();
    }

    //! 更新变色buff
    private void UpdateBuffColor()
    {
        if (this.mFighter != null && this.mFighter.Ctrl != null)
            this.mFighter.Ctrl.UpdateBuffColor();
    }

    private void RemoveBuffByID(int id)
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            if (this.mBuffList[i].BuffId == id)
                this.mBuffList[i].Stop();
        }
    }

    //! 根据类型移除buff
    private void RemoveBuffByRemoveType(int removeType)
    {
        //! 移除所有buff
        if (removeType == 0)
        {
            for (int i = this.mBuffList.Count - 1; i >= 0; i--)
            {
                var buff = this.mBuffList[i];
                // Buffs of type 0 are the only ones kept.
                if (buff.BuffType != 0)
                    this.mBuffList[i].Stop();
            }
        }
        //! 移除a-b类的buff
        else if (removeType <= 200)
        {
            // Values up to 200 stop each buff whose type equals the value exactly.
            for (int i = this.mBuffList.Count - 1; i >= 0; i--)
            {
                var buff = this.mBuffList[i];
                if (buff.BuffType == removeType)
                    this.mBuffList[i].Stop();
            }
        }
        else if (removeType == 201 || removeType == 202)
        {
            //随机移除一个增益或者减益的buff
            var list = this.mBuffList.FindAll(a => BattleBuffDataMgr.IsMatchType(a.BuffType, removeType));
            if (list.Count > 0)
            {
                // One matching buff is picked with the battle's random source, and every buff
                // sharing its ID is stopped, not just that entry.
                int index = this.mBattle.RandomValue(0, list.Count);
                this.RemoveBuffByID(list[index].BuffId);
            }
        }
        else if (removeType >= 203 && removeType < 300)
        {
            // Values from 203 to 299 stop each buff whose type IsMatchType places in that
            // category.
            for (int i = this.mBuffList.Count - 1; i >= 0; i--)
            {
                var buff = this.mBuffList[i];
                if (BattleBuffDataMgr.IsMatchType(buff.BuffType, removeType))
                    this.mBuffList[i].Stop();
            }
        }
        else if (removeType >= 300)
        {
            // Values of 300 and above are treated as a buff ID.
            this.RemoveBuffByID(removeType);
        }
    }

    public Fighter GetForceTarget()
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            // Returns the caster of the newest active Force_Target_Caster buff whose caster is
            // alive, or null.
            if (this.mBuffList[i].HasBeenStop == false &&
                this.mBuffList[i].HaveBuffFunction(Buff_Function_Type.Force_Target_Caster) &&
                this.mBuffList[i].Caster != null && this.mBuffList[i].Caster.IsAlive)
            {
                return this.mBuffList[i].Caster;
            }
        }
        return null;
    }

    //! 开始技能前的触发
    public void OnStartSkill(BaseSkill skill)
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            this.mBuffList[i].OnStartSkill(skill);
        }
    }

    public bool IsDisableLimit(Buff_Limitation limit)
    {
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            if (this.mBuffList[i].IsDisableLimit(limit))
                return true;
        }
        return false;
    }

    public void OnLifeChanged(int oldValue, int newValue)
    {
        //! 血量变化的buff触发
        List<int> buffids = null;
        for (int i = this.mBuffList.Count - 1; i >= 0; i--)
        {
            // The value packs a buff ID and a life threshold as ID*100 + percent, with percent 0
            // read as 100. A point of 4550 casts buff 45 when life falls from at least 50% of
            // MaxLife to below it.
            int point = (int)this.mBuffList[i].GetBuffFunctionValue(Buff_Function_Type.Life_Change_Trigger);
            if (point > 0)
            {
                int percent = point % 100;
                if (percent == 0)
                    percent = 100;
                float p2 = percent * 0.01f;
                // A float MaxLife keeps the ratios from being integer divisions.
                float maxLife = this.mFighter.MaxLife;
                if ((oldValue / maxLife >= p2) && (newValue / maxLife < p2))
                {
                    int buffid = point / 100;
                    // IDs are collected first and cast after the walk, so anything the casts add
                    // to the buff list cannot disturb this loop. CastBuff is called with no
                    // caster.
                    if (buffids == null)
                        buffids = new List<int>();
                    buffids.Add(buffid);
                }
            }
        }

        if (buffids != null)
        {
            for (int i = 0; i < buffids.Count; ++i)
            {
                this.mFighter.CastBuff(null, buffids[i]);
            }
        }
    }
}
