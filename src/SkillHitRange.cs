/*
 * Builds an oriented box hit area for one skill attack and tests fighters against it. Set anchors
 * the box to the caster, the target, a point at skill distance ahead of the caster, or a bullet,
 * and marks it valid only when that anchor exists. GetSkillHitFighters then filters a candidate
 * list through the target selection rules and the box test. It trims the result to the skill's
 * target limit, keeping the fighters nearest the box center.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillHitRange
{
    private LogicTransformHitType mHitType;
    private Vector3 mCenter ;
    private Vector3 mForward;
    private Vector3 mSize ;

    // 已经命中的角色列表
    private List<Fighter> mTempHitFighterList;

    /// <summary>
    /// Stays false until Set completes; while it is false, CheckHitFighter rejects every fighter.
    /// </summary>
    private bool mIsValid;

    public Vector3 Center
    {
        get { return mCenter; }
    }

    public Vector3 Forward
    {
        get { return mForward; }
    }

    public Vector3 Size
    {
        get { return mSize; }
    }

    public void Set(Fighter caster, Fighter target, SkillActionAttackInfo attackInfo, Bullet bullet = null)
    {
        // Cleared first so that an early return leaves the range unusable instead of reusing a
        // previous box.
        mIsValid = false;

        Vector3 forward = Vector3.forward;
        Vector3 center = new Vector3(0,attackInfo.rangeOffsetY,attackInfo.rangeOffsetX);
        // rangeX is the forward extent and goes to the z axis, while rangeZ becomes the sideways x
        // extent.
        Vector3 size = new Vector3(attackInfo.rangeZ, attackInfo.rangeY, attackInfo.rangeX);
        // 计算攻击判定位置
        if (attackInfo.rangeType == SkillRangeType.RangeType_Caster)
        {
            center = caster.TransformPoint(center);
            forward = caster.Forward;
        }
        else if (attackInfo.rangeType == SkillRangeType.RangeType_Target)
        {
            if (null != target)
            {
                center = target.TransformPoint(center);
                forward = target.Forward;
            }
            else
            {
                return;
            }
        }
        else if (attackInfo.rangeType == SkillRangeType.RangeType_Position)
        {
            forward = caster.Forward;
            // Position mode pushes the box forward by skillDistance in the caster's local space
            // before converting it to world space.
            center = caster.TransformPoint(center + Vector3.forward * attackInfo.skill.SkillDataInfo.skillDistance);
        }
        else if (attackInfo.rangeType == SkillRangeType.RangeType_Bullet)
        {
            if (null != bullet)
            {
                forward = bullet.Forward;
                center = bullet.TransformPoint(center);
            }
            else
            {
                return;
            }
        }
        else
        {
            return;
        }

        if (attackInfo.normalizeRangeDir && caster.CurrentBattleField != null)
        {
            // Snaps the direction onto the battlefield axis, keeping whichever sign is closer; a
            // dot of exactly 0 picks the positive axis.
            if (Vector3.Dot(forward, caster.CurrentBattleField.Forward) < 0)
            {
                forward = -caster.CurrentBattleField.Forward;
            }
            else
            {
                forward = caster.CurrentBattleField.Forward;
            }
        }

        mHitType = LogicTransformHitType.Box;
        mCenter = center;
        mSize = size;
        mForward = forward;
        mIsValid = true;
    }

    public bool CheckHitFighter(Fighter fighter)
    {
        if (mIsValid)
        {
            return fighter.CheckHitBoxUnscrict(mCenter, mForward, mSize);
        }
        return false;
    }

    public void SortFightersByCenterDistance(List<Fighter> fighters)
    {
        Common.SortList<Fighter>(fighters, (a, b) =>
        {

            // Squared distances are scaled by 10000 and truncated, so differences under 0.0001
            // squared units compare as equal. Ascending order puts the nearest fighter first.
            int disA = (int)(Vector3.SqrMagnitude(a.Position - mCenter) * 10000);
            int disB = (int)(Vector3.SqrMagnitude(b.Position - mCenter) * 10000);

            return (disA - disB);
             
        });
    }

    public List<Fighter> GetSkillHitFighters(Fighter caster, BaseSkill skill, List<Fighter> checkList, bool isBulletHit = false, List<Fighter> exceptList = null)
    {
        if (null == mTempHitFighterList)
        {
            mTempHitFighterList = new List<Fighter>();
        }
        // The same list is cleared and reused on each call, so a result kept from an earlier call
        // is emptied.
        mTempHitFighterList.Clear();
        int maxHitFighter = skill.SkillDataInfo.maxTargetNumber;
        if (null != exceptList)
        {
            // Fighters already hit use up slots: maxTargetNumber 3 with one excepted fighter
            // leaves 2.
            maxHitFighter -= exceptList.Count;
        }
        if (maxHitFighter <= 0)
        {
            return mTempHitFighterList;
        }
        for(int i = 0; i < checkList.Count; i++)
        {
            Fighter fighter = checkList[i];
            if (SkillSelectHelper.CheckTargetSelectable(skill, caster, fighter)
                && this.CheckHitFighter(fighter))
            {
                if (null == exceptList || !exceptList.Contains(fighter))
                {
                    mTempHitFighterList.Add(fighter);
                }
            }
        }
        // Bullet hits are always sorted, even under the limit, so the nearest comes first;
        // otherwise sorting happens only when trimming is needed.
        if (isBulletHit || mTempHitFighterList.Count > maxHitFighter)
        {
            SortFightersByCenterDistance(mTempHitFighterList);
        }
        if (mTempHitFighterList.Count > maxHitFighter)
        {
            // GetRange makes a new list, which then becomes the reused buffer for later calls.
            mTempHitFighterList = mTempHitFighterList.GetRange(0, maxHitFighter);
        }
        return mTempHitFighterList;
    }
}
