/*
 * Static helpers that decide which fighters a skill may hit and which one to pick.
 * CheckTargetSelectable combines liveness, team and ground checks for a skill, and CheckFighter
 * tests a fighter against one or all filter rules. CompareFighterByRule orders two fighters by one
 * rule, returning a positive value when the first is preferred. CompareFighterByRules chains
 * several rules, with the first nonzero result deciding. SelectFighterByRules walks a list, keeps
 * the first fighter passing the filters, and replaces it whenever a later passing fighter compares
 * as preferred.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class SkillSelectHelper
{
    public delegate bool CheckFighterCallback(Fighter fighter);
    public delegate int CompareFighterCallback(Fighter fighter1, Fighter fighter2);

    public static int CompareFighterByRules(Fighter selfFighter, Fighter fighter1, Fighter fighter2, int[] selectRules, CompareFighterCallback postComparer = null)
    {
        // Rules act as priority tiers. If every rule ties, or the array is empty, postComparer
        // decides; without one the result stays 0.
        int r = 0;
        for (int i = 0; i < selectRules.Length; ++i)
        {
            r = CompareFighterByRule(selfFighter, fighter1, fighter2, selectRules[i]);
            if (r != 0)
                break;
        }

        if (r == 0 && postComparer != null)
        {
            r = postComparer(fighter1, fighter2);
        }
        return r;
    }

    public static bool CheckFighter(Fighter fighter, int selectRule)
    {
        // A null or disposed fighter fails before any rule is checked.
        if (null == fighter
            || fighter.IsDisposed)
        {
            return false;
        }

        // A rule above 9000 selects one specific fighter by matching its Id.
        if (selectRule > 9000)
        {
            return fighter.Id == selectRule;
        }

        switch ((Target_Select_Rule)selectRule)
        {
            case Target_Select_Rule.Target_Select_Rule_Boss:
                return fighter.IsBoss;

            case Target_Select_Rule.Target_Select_Rule_NotBoss:
                return (!fighter.IsBoss);

            case Target_Select_Rule.Target_Select_Rule_Hero:
                return fighter.IsHero;

            case Target_Select_Rule.Target_Select_Rule_NotHero:
                return (!fighter.IsHero);

            case Target_Select_Rule.Target_Select_Rule_Navy:
                return fighter.IsNavy;

            case Target_Select_Rule.Target_Select_Rule_Pirate:
                return fighter.IsPirate;

            case Target_Select_Rule.Target_Select_Rule_SeaMonster:
                return fighter.IsSeaMonster;

            case Target_Select_Rule.Target_Select_Rule_Legendary:
                return fighter.IsLegendary;

            case Target_Select_Rule.Target_Select_Rule_Attacker:
                return fighter.IsAttacker;

            case Target_Select_Rule.Target_Select_Rule_Denfensor:
                return fighter.IsDenfensor;

            case Target_Select_Rule.Target_Select_Rule_Healer:
                return fighter.IsHealer;

            case Target_Select_Rule.Target_Select_Rule_Assistor:
                return fighter.IsAssistor;

            case Target_Select_Rule.Target_Select_Rule_Captain:
                return fighter.IsCaptain;

            case Target_Select_Rule.Target_Select_Rule_Elite:
                return fighter.IsElite;

            case Target_Select_Rule.Target_Select_Rule_F_First:
                return fighter.IsFront;

            case Target_Select_Rule.Target_Select_Rule_M_First:
                return fighter.IsMiddle;

            case Target_Select_Rule.Target_Select_Rule_B_First:
                return fighter.IsBack;

            case Target_Select_Rule.Target_Select_Rule_Sky:
                return !fighter.IsGround;

            case Target_Select_Rule.Target_Female:
                return !fighter.IsMale;

            case Target_Select_Rule.Target_Male:
                return fighter.IsMale;
        }

        // Rule values not handled in the switch, including ordering rules such as nearest or most
        // life, always pass.
        return true;
    }

    public static bool CheckFighter(Fighter fighter, int[] selectRules)
    {
        if (null == fighter
            || fighter.IsDisposed)
        {
            return false;
        }
        // Every rule must pass; an empty array accepts any fighter that is not disposed.
        for (int i = 0; i < selectRules.Length; ++i)
        {
            if (!CheckFighter(fighter, selectRules[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Positive means fighter1 is preferred and negative means fighter2; nearest and farthest
    /// return 0 when there is no self fighter to measure from.
    /// </summary>
    public static int CompareFighterByRule(Fighter selfFighter, Fighter fighter1, Fighter fighter2, int selectRule)
    {
        float distance1;
        float distance2;

        if (selectRule == (int)Target_Select_Rule.Target_Select_Rule_Nearest)
        {
            if (selfFighter == null)
                return 0;
            distance1 = Vector3.SqrMagnitude(selfFighter.Position - fighter1.Position);
            distance2 = Vector3.SqrMagnitude(selfFighter.Position - fighter2.Position);
            // The 0.2 tolerance applies to squared distances. For example, 4.0 and 4.1 tie and
            // fall back to PositionValue, where the lower value is preferred. Equal PositionValue
            // returns -1, so the later fighter in a scan wins.
            if (Mathf.Abs(distance1 - distance2) < 0.2f)
            {
                return (fighter1.PositionValue < fighter2.PositionValue) ? 1 : -1;
            }
            return (distance1 < distance2) ? 1 : ((distance1 > distance2) ? -1 : 0);
        }
        else if (selectRule == (int)Target_Select_Rule.Target_Select_Rule_Farest)
        {
            if (selfFighter == null)
                return 0;
            distance1 = Vector3.SqrMagnitude(selfFighter.Position - fighter1.Position);
            distance2 = Vector3.SqrMagnitude(selfFighter.Position - fighter2.Position);
            // Uses the same tolerance, but a higher PositionValue is preferred when farthest
            // distances tie.
            if (Mathf.Abs(distance1 - distance2) < 0.2f)
            {
                return (fighter1.PositionValue > fighter2.PositionValue) ? 1 : -1;
            }
            return (distance1 < distance2) ? -1 : ((distance1 > distance2) ? 1 : 0);
        }
        else if (selectRule == (int)Target_Select_Rule.Target_Select_Rule_Hp_More)
        {
            // Hp_More prefers more Life; each Less variant below mirrors its rule by swapping the
            // signs.
            return (fighter1.Life < fighter2.Life) ? -1 : ((fighter1.Life > fighter2.Life) ? 1 : 0);
        }
        else if (selectRule == (int)Target_Select_Rule.Target_Select_Rule_Hp_Less)
        {
            return (fighter1.Life < fighter2.Life) ? 1 : ((fighter1.Life > fighter2.Life) ? -1 : 0);
        }
        else if (selectRule == (int)Target_Select_Rule.Target_Select_Rule_Hp_Lost)
        {
            // Prefers the fighter that has lost the larger share of life.
            return (fighter1.LostLifePercent > fighter2.LostLifePercent) ? 1 : ((fighter1.LostLifePercent < fighter2.LostLifePercent) ? -1 : 0);
        }
        else if (selectRule == (int)Target_Select_Rule.Target_Select_Rule_Mana_More)
        {
            return (fighter1.Mana < fighter2.Mana) ? -1 : ((fighter1.Mana > fighter2.Mana) ? 1 : 0);
        }
        else if (selectRule == (int)Target_Select_Rule.Target_Select_Rule_Mana_Less)
        {
            return (fighter1.Mana < fighter2.Mana) ? 1 : ((fighter1.Mana > fighter2.Mana) ? -1 : 0);
        }
        else if (selectRule == (int)Target_Select_Rule.Target_Select_Rule_Rage_More)
        {
            return (fighter1.Rage < fighter2.Rage) ? -1 : ((fighter1.Rage > fighter2.Rage) ? 1 : 0);
        }
        else if (selectRule == (int)Target_Select_Rule.Target_Select_Rule_Rage_Less)
        {
            return (fighter1.Rage < fighter2.Rage) ? 1 : ((fighter1.Rage > fighter2.Rage) ? -1 : 0);
        }
        else
        {
            //根据有没有该属性大小排
            int r1 = CheckFighter(fighter1, selectRule) ? 1 : 0;
            int r2 = CheckFighter(fighter2, selectRule) ? 1 : 0;
            return r1 - r2;
        }
    }

    //从所有角色中按规则选出一个符合的角色
    public static Fighter SelectFighterByRules(Fighter selfFighter, List<Fighter> fighters,
        int[] filterRules, int[] selectRules, CheckFighterCallback preFilter = null, CompareFighterCallback postComparer = null)
    {
        // An empty list returns null before any scanning.
        if (fighters.Count == 0)
        {
            return null;
        }

        Fighter retFighter = null;
        // index is kept after the loop so the second pass resumes just after the first accepted
        // fighter.
        int index = 0;

        for (; index < fighters.Count; index++)
        {
            Fighter fighter = fighters[index];

            if (null == fighter || fighter.IsDisposed)
            {
                continue;
            }
            if (preFilter != null && !preFilter(fighter))
            {
                continue;
            }
            if (CheckFighter(fighter, filterRules))
            {
                retFighter = fighter;
                break;
            }

        }

        // No fighter passed the filters.
        if (retFighter == null)
        {
            return null;
        }

        for (int j = index + 1; j < fighters.Count; j++)
        {
            Fighter fighter = fighters[j];

            if (null == fighter || fighter.IsDisposed)
            {
                continue;
            }
            if (preFilter != null && !preFilter(fighter))
            {
                continue;
            }
            if (!CheckFighter(fighter, filterRules))
            {
                continue;
            }

            int result = CompareFighterByRules(selfFighter, retFighter, fighter, selectRules, postComparer);
            // Only a strictly preferred fighter replaces the current pick, so on a 0 result the
            // earlier fighter in the list stays.
            if (result < 0)
            {
                retFighter = fighter;
            }
        }
        return retFighter;
    }

    private static bool CheckTargetTeam(BaseSkill skill, Fighter caster, Fighter target)
    {
        // Self_Team includes the caster, since it shares its own TeamSide; a team type outside
        // these four rejects every target.
        return skill.SkillDataInfo.targetTeamType == Target_Team_Type.Team_Type_All ||
            (skill.SkillDataInfo.targetTeamType == Target_Team_Type.Team_Type_Self && target == caster) ||
            (skill.SkillDataInfo.targetTeamType == Target_Team_Type.Team_Type_Self_Team && target.TeamSide == caster.TeamSide) ||
            (skill.SkillDataInfo.targetTeamType == Target_Team_Type.Team_Type_Enemy && target.TeamSide != caster.TeamSide);
    }

    private static bool CheckTargetGround(BaseSkill skill, Fighter target)
    {
        // Skill_Target_Floor_Sky accepts targets both on the ground and in the air; the other two
        // split by IsGround.
        return skill.SkillDataInfo.targetFloorType == Skill_Target_Floor_Type.Skill_Target_Floor_Sky ||
            (skill.SkillDataInfo.targetFloorType == Skill_Target_Floor_Type.Skill_Target_Floor && target.IsGround) ||
            (skill.SkillDataInfo.targetFloorType == Skill_Target_Floor_Type.Skill_Target_Sky && !target.IsGround);
    }

	/// <summary>
	/// 技能是否可以施放给自己
	/// </summary>
	public static bool IsSkillCanTargetSelf(BaseSkill skill) {
		// Only assist, cure, strength and weaken skills may pick their own caster.
		return skill.SkillDataInfo.functionType == SkillFunctionType.FT_Assist ||
			skill.SkillDataInfo.functionType == SkillFunctionType.FT_Cure ||
			skill.SkillDataInfo.functionType == SkillFunctionType.FT_Strength ||
			skill.SkillDataInfo.functionType == SkillFunctionType.FT_Weaken;
	}

    public static bool CheckTargetSelectable(BaseSkill skill, Fighter caster, Fighter target)
    {
        // Non-passive skills need the target to be fighting. A Team_Type_Self skill passes only
        // when its function type allows targeting self, because the team check demands the caster
        // while the self check otherwise excludes it.
        return target.IsSpawned && !target.IsDisposed && target.IsAlive && (skill.IsPassiveSkill || target.IsFighting) &&
            // 技能是否可以施放给自己
            (IsSkillCanTargetSelf(skill) || target != caster) &&
        CheckTargetTeam(skill, caster, target) && CheckTargetGround(skill, target);
    }
}
