/*
 * Keeps two independent combo streaks, one for the Left_Player side and one for every other side,
 * each with a count, hit count, cooldown timer and damage bonus fraction. Changing a side's combo
 * count recomputes its bonus from BattleConfig and restarts its cooldown. Update advances the
 * timers and zeroes a side once its timer passes comboCD. AddComboCaster scales the bonus by how
 * many distinct fighters have joined the streak, and GetComboDamage passes the caster side's bonus
 * to the caster's BuffComboDamage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ComboManager
{
    private int mComboCount;
    /// <summary>
    /// Seconds since the left combo count last changed; only advanced by Update while the count is
    /// positive.
    /// </summary>
    private float mCurrentComboCD;
    private int mRightComboCount;
    private float mCurrentRightComboCD;
    public int HitCount { get; set; }
    public int RightHitCount { get; set; }
    public float ComboAdd { get; private set; }
    public float RightComboAdd { get; private set; }

    /// <summary>
    /// Instance ids of distinct fighters that joined the current streak, in join order; a list is
    /// cleared when its side's count drops to zero.
    /// </summary>
    private List<int> mLeftComboFighterInstanceList = new List<int>();
    private List<int> mRightComboFighterInstanceList = new List<int>();

    public float ComboCdProgress
    {
        get
        {
            if (mComboCount <= 0)
                return 0;

            // Remaining fraction of the combo window, from 1 right after a hit down to 0. With
            // comboCD 3 and 1 second elapsed: (3 - 1) / 3 ≈ 0.67. Clamp01 keeps the value in range
            // if elapsed time overshoots before Update resets the count.
            return Mathf.Clamp01((BattleConfig.Instance.comboCD - mCurrentComboCD) / BattleConfig.Instance.comboCD);
        }
    }

    /// <summary>
    /// Cleared only by a timeout in Update and by Reset.
    /// </summary>
    public float RecentLeftComboDamageTotal { get; set; }

    public int ComboCount
    {
        get
        {
            return mComboCount;
        }
        set
        {
            // Assigning the current value does nothing, so it neither restarts the cooldown nor
            // discards AddComboCaster multipliers. Any real change rebuilds ComboAdd from scratch.
            if (value != mComboCount)
            {

                mComboCount = value;
                if (mComboCount == 0)
                    ComboAdd = 0;
                else
                    ComboAdd = (float)((mComboCount * BattleConfig.Instance.comboBaseParam + (int)(mComboCount / BattleConfig.Instance.comboModifyParam) * BattleConfig.Instance.comboModifyFactor + (int)(mComboCount / BattleConfig.Instance.comboEncourageParam) * BattleConfig.Instance.comboEncourageFactor)) / 100f;

                if (mComboCount == 0)
                {
                    mLeftComboFighterInstanceList.Clear();
                }
                // Any change, including a drop to zero, restarts this side's window.
                mCurrentComboCD = 0;
            }
        }
    }

    public int RightComboCount
    {
        get
        {
            return mRightComboCount;
        }
        set
        {
            if (value != mRightComboCount)
            {

                mRightComboCount = value;
                if (mRightComboCount == 0)
                    RightComboAdd = 0;
                else
                    RightComboAdd = (float)((mRightComboCount * BattleConfig.Instance.comboBaseParam + (int)(mRightComboCount / BattleConfig.Instance.comboModifyParam) * BattleConfig.Instance.comboModifyFactor + (int)(mRightComboCount / BattleConfig.Instance.comboEncourageParam) * BattleConfig.Instance.comboEncourageFactor)) / 100f;

                if (mRightComboCount == 0)
                {
                    mRightComboFighterInstanceList.Clear();
                }
                mCurrentRightComboCD = 0;
            }
        }
    }

    /// <summary>
    /// Does nothing unless enable_multi_combo_adjust is set. The multiplier compounds onto the
    /// current bonus until the next count change rebuilds it. For example, 0.4 with comboAdjust2 =
    /// 0.8 gives 0.32. Counts above five apply no adjustment.
    /// </summary>
    public void AddComboCaster(Fighter fighter)
    {
        if (!BattleConfig.Instance.enable_multi_combo_adjust)
            return;

        if (fighter.TeamSide == TeamSide.Left_Player)
        {
            if (!mLeftComboFighterInstanceList.Contains(fighter.InstanceId))
            {
                mLeftComboFighterInstanceList.Add(fighter.InstanceId);
                // On the left side, the adjustment is applied only when the fighter is newly
                // added.
                if (ComboAdd > 0)
                {
                    switch (mLeftComboFighterInstanceList.Count)
                    {
                        case 1:
                            ComboAdd *= BattleConfig.Instance.comboAdjust1;
                            break;
                        case 2:
                            ComboAdd *= BattleConfig.Instance.comboAdjust2;
                            break;
                        case 3:
                            ComboAdd *= BattleConfig.Instance.comboAdjust3;
                            break;
                        case 4:
                            ComboAdd *= BattleConfig.Instance.comboAdjust4;
                            break;
                        case 5:
                            ComboAdd *= BattleConfig.Instance.comboAdjust5;
                            break;
                    }
                }
            }
        }
        else
        {
            if (!mRightComboFighterInstanceList.Contains(fighter.InstanceId))
            {
                mRightComboFighterInstanceList.Add(fighter.InstanceId);
            }

            // On the right side, the adjustment is applied on every call while the bonus is
            // positive, whether or not the fighter was already listed.
            if (RightComboAdd > 0)
            {
                switch (mRightComboFighterInstanceList.Count)
                {
                    case 1:
                        RightComboAdd *= BattleConfig.Instance.comboAdjust1;
                        break;
                    case 2:
                        RightComboAdd *= BattleConfig.Instance.comboAdjust2;
                        break;
                    case 3:
                        RightComboAdd *= BattleConfig.Instance.comboAdjust3;
                        break;
                    case 4:
                        RightComboAdd *= BattleConfig.Instance.comboAdjust4;
                        break;
                    case 5:
                        RightComboAdd *= BattleConfig.Instance.comboAdjust5;
                        break;
                }
            }
        }
    }

    public void Update(float deltaTime)
    {
        if (ComboCount > 0)
        {
            mCurrentComboCD += deltaTime;
            // The comparison is strict, so elapsed time exactly equal to comboCD does not yet end
            // the streak.
            if (mCurrentComboCD > BattleConfig.Instance.comboCD)
            {
                ComboCount = 0;
                HitCount = 0;
                RecentLeftComboDamageTotal = 0;
            }
        }

        if (RightComboCount > 0)
        {
            mCurrentRightComboCD += deltaTime;
            if (mCurrentRightComboCD > BattleConfig.Instance.comboCD)
            {
                RightComboCount = 0;
                RightHitCount = 0;
            }
        }
    }

    public float GetComboDamage(float damage, Fighter caster, Fighter target)
    {
        // The bonus is chosen by the caster's side. A null caster gets the damage back unchanged.
        if (caster != null)
            return caster.BuffComboDamage(damage, caster.TeamSide == TeamSide.Left_Player ? ComboAdd : RightComboAdd, target);
        else
            return damage;
    }

    /// <summary>
    /// 重置连击处理
    /// </summary>
    public void Reset()
    {
        ComboCount = 0;
        // The timers are zeroed explicitly because the setter skips its own reset when the count
        // is already zero.
        mCurrentComboCD = 0;
        RecentLeftComboDamageTotal = 0;
        HitCount = 0;

        RightComboCount = 0;
        mCurrentRightComboCD = 0;
        RightHitCount = 0;
    }
}
