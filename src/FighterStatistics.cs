/*
 * Adds up combat numbers for one fighter: damage, healing, absorption, combo and hit outcome
 * counts, plus a per-skill breakdown in six SkillStatistics slots indexed by skill type. Each stat
 * method compares the caster or target with its own fighter, so it can be called for hits that
 * involve other fighters. StatHitInfo counts hits this fighter cast, StateBeHitInfo counts hits it
 * received, and StatBuffDamage counts buffs it cast. Skill types from hits and skill events index
 * the slot array directly, so they must lie in 0 to 5.
 */
using UnityEngine;

/// <summary>
/// 战斗统计数据
/// </summary>
public class FighterStatistics
{
    public Fighter fighter;
    /// <summary>
    /// 总伤害
    /// </summary>
    public int damage;
    /// <summary>
    /// 连击伤害
    /// </summary>
    public int comboDamage;

    /// <summary>
    /// 治疗量
    /// </summary>
    public int heal;

    /// <summary>
    /// 吸收量
    /// </summary>
    public int absorb;

    /// <summary>
    /// 最大连击数
    /// </summary>
    public int maxComboCount;

    /// <summary>
    /// 暴击次数
    /// </summary>
    public int critCnt;

    /// <summary>
    /// 格挡次数
    /// </summary>
    public int blockCnt;

    /// <summary>
    /// 闪避次数
    /// </summary>
    public int dodgeCnt;

    /// <summary>
    /// 被暴击次数
    /// </summary>
    public int beCritCnt;

    /// <summary>
    /// 被格挡次数
    /// </summary>
    public int beBlockCnt;

    /// <summary>
    /// 被闪避次数
    /// </summary>
    public int beDodgeCnt;

    /// <summary>
    /// 技能统计数据
    /// </summary>
    public SkillStatistics[] skillStatistics;

    /// <summary>
    /// 是否施放过终极技
    /// </summary>
    public bool isUltraCaster;

    public FighterStatistics(Fighter fighter)
    {
        this.fighter = fighter;
        // Slot i is tagged with skill type i, so the array index and skillType stay equal.
        skillStatistics = new SkillStatistics[6];
        for (int i = 0; i < skillStatistics.Length; ++i)
        {
            skillStatistics[i].skillType = i;
        }
    }

    public void StatBuffDamage(Fighter caster, int buffDamage)
    {
        if (caster == fighter)
        {
            // Positive buff damage counts as damage; zero or negative counts as healing and is
            // subtracted so heal grows, e.g. -30 adds 30 to heal.
            if (buffDamage > 0)
            {
                damage += buffDamage;
            }
            else
            {
                heal -= buffDamage;
            }
        }
    }

    public void StatHitInfo(SkillHitFighterInfo hitInfo)
    {
		if (hitInfo.Caster == fighter)
        {
            int skillType = hitInfo.Skill.SkillTypeID;
            
            // Immunity and dodge are checked first and exclude each other and damage. On the
            // caster's side they count only per skill, as beBlockCnt and beDodgeCnt, and not in
            // the fighter totals.
            if (hitInfo.IsImmunity) //格挡
            {
                ++skillStatistics[skillType].beBlockCnt;
            }
            else if (hitInfo.IsDodge) //闪避
            {
                ++skillStatistics[skillType].beDodgeCnt;
            }
            else
            {
                if (hitInfo.IsCrit) //暴击
                {
                    ++critCnt;
                    ++skillStatistics[skillType].critCnt;
                }

                if (hitInfo.Damage > 0) //伤害
                {
                    // Damage is rounded, then multiplied when multiHitCount is above 1. For
                    // example, 12.6 over 3 hits adds 13*3 = 39. Combo damage and absorb below are
                    // rounded but never multiplied.
                    int damageNum = Mathf.RoundToInt(hitInfo.Damage);
                    if (hitInfo.AttackInfo.multiHitCount > 1)
                    {
                        damageNum *= hitInfo.AttackInfo.multiHitCount;
                    }

                    damage += damageNum;
                    skillStatistics[skillType].damage += damageNum;

                    // Combo damage and absorb are only recorded for hits with positive damage.
                    if (hitInfo.ComboDamge > 0) //连击伤害
                    {
                        comboDamage += Mathf.RoundToInt(hitInfo.ComboDamge);
                        skillStatistics[skillType].comboDamage += Mathf.RoundToInt(hitInfo.ComboDamge);
                    }

                    if (hitInfo.Absorb > 0) //吸收
                    {
                        absorb += Mathf.RoundToInt(hitInfo.Absorb);
                        skillStatistics[skillType].absorb += Mathf.RoundToInt(hitInfo.Absorb);
                    }

                    if (hitInfo.IsCombo) //统计连击次数
                    {
                        // TeamSide 0 reads ComboCount and TeamSide 1 reads RightComboCount from
                        // the caster's battle. The maximum only rises, and other TeamSide values
                        // leave it unchanged.
                        if (fighter.TeamSide == 0 && hitInfo.Caster.Battle.ComboMgr.ComboCount > maxComboCount)
                        {
                            maxComboCount = hitInfo.Caster.Battle.ComboMgr.ComboCount;
                        }
                        else if (fighter.TeamSide == 1 && hitInfo.Caster.Battle.ComboMgr.RightComboCount > maxComboCount)
                        {
                            maxComboCount = hitInfo.Caster.Battle.ComboMgr.RightComboCount;
                        }
                    }
                }
                else if (hitInfo.Damage < 0) //治疗
                {
                    // For heals Damage is negative, so healNum is negative and subtracting it
                    // raises heal. For example, -20.4 over 2 hits rounds to -20, times 2 gives
                    // -40, and heal grows by 40.
                    int healNum = Mathf.RoundToInt(hitInfo.Damage);
                    if (hitInfo.AttackInfo.multiHitCount > 1)
                    {
                        healNum *= hitInfo.AttackInfo.multiHitCount;
                    }
                    heal -= healNum;
                    skillStatistics[skillType].heal -= healNum;
                }
            }
        }
    }

    public void StateBeHitInfo(SkillHitFighterInfo hitInfo)
    {
        if (hitInfo.Target == fighter)
        {
            // The receiving side keeps only fighter totals; each hit counts under at most one of
            // block, dodge or crit, checked in that order.
            if (hitInfo.IsImmunity) //格挡
            {
                ++blockCnt;
            }
            else if (hitInfo.IsDodge) //闪避
            {
                ++dodgeCnt;
            }
            else if (hitInfo.IsCrit) //暴击
            {
                ++beCritCnt; //被暴击次数
            }
        }
    }

    public void OnEnterSkill(Fighter fighter, int skillType)
    {
        // Counts skill entries per slot; a skillType outside 0 to 5 makes the array access throw.
        skillStatistics[skillType].cnt += 1;
    }

    public void OnBreakSkill(Fighter fighter, int skillType)
    {
        // Counts interrupted skills per slot, with the same 0 to 5 range as entries.
        skillStatistics[skillType].breakCnt += 1;
    }
}
