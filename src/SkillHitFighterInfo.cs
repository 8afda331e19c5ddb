/*
 * Works out the result of one skill hit from a caster on a target. The constructor records the
 * inputs and neutral defaults; CalculateDamage then fills immunity, dodge, the launch and break
 * flags, damage, crit, combo bonus, kill prediction, absorb and knockback. The steps depend on
 * each other: combo reads damage after crit, buffs apply after combo, and the multi-hit split
 * comes after buffs. Random draws from Battle.RandomValue follow a fixed order: dodge, launch,
 * break, then crit.
 */
using System;
using UnityEngine;

public class SkillHitFighterInfo
{
    public SkillHitFighterInfo(Fighter caster, Fighter target, SkillActionAttackInfo attackInfo, Bullet bullet = null)
    {
        Caster = caster;
        Battle = caster.Battle;
        Target = target;
        AttackInfo = attackInfo;
        HitBullet = bullet;
        Skill = attackInfo.skill;
        Attribute = Skill.SkillAttributeData;
        Damage = 0f;
        Absorb = 0f;
        IsCrit = false;
        IsDodge = false;
        IsImmunity = false;
        HitflyCheckFlag = true;
        HitBreakCheckFlag = true;
        ComboDamge = 0;
        // IsDamage is false when attackPercent times damagePercent is not positive. Such hits skip
        // dodge, defence and the zero-damage immunity check, and negative results go through
        // BuffHealDamage.
        IsDamage = Attribute.attackPercent * AttackInfo.damagePercent > 0f;
        IsCombo = false;
        IsKillEnemyHit = false;
    }

    public Fighter Caster
    {
        get;
        private set;
    }

    public Fighter Target
    {
        get;
        private set;
    }

    public SkillActionAttackInfo AttackInfo
    {
        get;
        private set;
    }

    public Bullet HitBullet
    {
        get;
        private set;
    }

    public float Damage
    {
        get;
        private set;
    }

    public float Absorb
    {
        get;
        private set;
    }

    public bool IsCrit
    {
        get;
        private set;
    }

    public bool IsDodge
    {
        get;
        private set;
    }

    public bool IsImmunity
    {
        get;
        private set;
    }

    public bool HitflyCheckFlag
    {
        get;
        private set;
    }

    public bool HitBreakCheckFlag
    {
        get;
        private set;
    }

    public float ComboDamge
    {
        get;
        private set;
    }

    public BaseSkill Skill
    {
        get;
        private set;
    }

    public SkillAttributeData Attribute
    {
        get;
        private set;
    }

    public bool IsDamage
    {
        get;
        private set;
    }

    public bool IsCombo
    {
        get;
        private set;
    }

    public bool IsKillEnemyHit
    {
        get;
        set;
    }

    public Vector3 HitStrength
    {
        get;
        private set;
    }

    public LogicBattle Battle
    {
        get;
        private set;
    }

    public SkillActionFrameEvent FixHurtWordEvent
    {
        get;
        set;
    }

    public void CalculateDamage()
    {
        // Unbeatable or immune targets stop the calculation. Damage stays 0 and no random values
        // are drawn.
        if (Target.IsUnbeatable || Target.IsImmunity(Attribute.damageType))
        {
            IsImmunity = true;
            return;
        }

        RandomDodge();
        if (IsDodge)
        {
            return;
        }

        RandomHitFlyFlag();
        RandomHitBreakFlag();

        if (IsDamage)
        {
            // Attack minus the target's defence, where the defence is reduced by penetration and
            // floored at 0. Attack 100, Defense 40, IgnoreDefense 10 gives 70.
            Damage = Attribute.damageType == Damage_Type.Attack_Type_Physic ?
                Mathf.Max(0f, Caster.Attack - Mathf.Max(0f, Target.Defense - Caster.IgnoreDefense))
                : Mathf.Max(0f, Caster.MagicAttack - Mathf.Max(0f, Target.MagicDefense - Caster.MagicPenetration));
            // The base is scaled by attackPercent and a flat bonus grows with skill level. With
            // attackPercent 1.2, additionDamage 10, grow 0.1 and level 3, 70 gives 84 + 12 = 96;
            // damagePercent 0.5 then gives 48.
            Damage = Damage * Attribute.attackPercent + Attribute.additionDamage * (1f + Attribute.additionDamageGrow * (Skill.Level - 1));
            Damage *= AttackInfo.damagePercent;
            UltraAssistDamage();
            DefenceDecreaseDamage();
        }
        else
        {
            // Non-damaging hits use the caster's raw attack with no defence, assist or arena
            // scaling.
            Damage = Attribute.damageType == Damage_Type.Attack_Type_Physic ? Caster.Attack : Caster.MagicAttack;
            Damage = Damage * Attribute.attackPercent + Attribute.additionDamage * (1f + Attribute.additionDamageGrow * (Skill.Level - 1));
            Damage *= AttackInfo.damagePercent;
        }

        RandomCrit();

        ComboDamage();
        BuffDamage();

        // A damaging hit reduced to nothing by buffs is reported as immunity, with dodge and crit
        // cleared.
        if (IsDamage && Damage <= 0.00001f)
        {
            IsImmunity = true;
            IsDodge = false;
            IsCrit = false;
            return;
        }

        // Every per-hit value after this point is a share of the total.
        if (AttackInfo.multiHitCount > 1)
        {
            //算的地方缩一下，其余不变
            Damage /= (float)AttackInfo.multiHitCount;
        }

        BloodDamage();
        
        Damage = LogicBattle.SafeAbsCeil(Damage);

        if (AttackInfo.multiHitCount > 1)
        {
            // Kill prediction uses the total over all hits. At 30 per hit, 4 hits and 100 target
            // life, 120 ≥ 100 marks a killing hit.
            IsKillEnemyHit = Target.Life <= Damage * AttackInfo.multiHitCount && !Target.IsUndead;
        }
        else
        {
            IsKillEnemyHit = Target.Life <= Damage && !Target.IsUndead;
        }

        CalculateAbsorb();
        GetHitStrength();
    }

    void BloodDamage()
    {
        if (Caster.Battle.CurrentBattleField.IsBloodMode)
        {
            Damage *= BattleConfig.Instance.blood_mode_damage_rate;
        }
    }

    void CalculateAbsorb()
    {
        if (Damage > 0f && Caster.AbsorbLevel > 0)
        {
            // Absorb scales with AbsorbLevel against a level-based denominator. The percent buff
            // is in units of 0.0001, so 2500 multiplies by 1.25, and the flat buff is then added.
            Absorb = Damage * Caster.AbsorbLevel / (BattleConfig.Instance.absorbFactor * Caster.FightLevel + BattleConfig.Instance.absorbConstant);
            Absorb = Absorb * (1f + Caster.GetBuffFunctionValue(Buff_Function_Type.Absort_Change_Percent) * 0.0001f) + Caster.GetBuffFunctionValue(Buff_Function_Type.Absort_Change_Value);
        }
    }

    void RandomDodge()
    {
        // No dodge for skill type 5, non-damaging hits or airborne targets.
        if (Skill.SkillTypeID == 5 || !IsDamage || !Target.IsGround)
        {
            IsDodge = false;
        }
        else
        {
            const float dodge_rate_max = 0.05f;
            float hitRate = PocHelper.FEqual(AttackInfo.hitrate, 0f, 0.00001f) ? Caster.HitRate : AttackInfo.hitrate;
            float randomValue = Battle.RandomValue(true);
            // When hit rate is below dodge rate + 0.05, a dodge happens whenever the roll exceeds
            // 0.05. Otherwise the roll must exceed hitRate − DodgeRate: hit 0.9 and dodge 0.1
            // dodge above 0.8.
            if (hitRate < Target.DodgeRate + dodge_rate_max)
            {
                IsDodge = randomValue > dodge_rate_max;
            }
            else
            {
                IsDodge = randomValue > hitRate - Target.DodgeRate;
            }
        }
    }

    void RandomCrit()
    {
        float randomValue = Battle.RandomValue(true);
        // Crit chance is the caster's crit minus the target's resistance, and a crit multiplies
        // damage by 1.5.
        IsCrit = randomValue < Caster.Crit - Target.CritResistance;
        if (IsCrit) {
            Damage *= 1.5f;
        }
    }

    void RandomHitFlyFlag()
    {
        // Combo hits always pass the launch check. IsCombo is only set later in ComboDamage, so at
        // this point it still holds false from the constructor and ComboDamage passes the check.
        HitflyCheckFlag = IsCombo || Battle.RandomValue(true) >= 1f - Target.BeHitFlyRate;
    }

    void RandomHitBreakFlag()
    {
        // Skill type 5 always passes the break check, and a failed check leaves HitStrength at
        // zero.
        HitBreakCheckFlag = Skill.SkillTypeID == 5 || Battle.RandomValue(true) >= 1f - Target.BeHitBreakRate;
    }

    void DefenceDecreaseDamage()
    {
        if (!IsDamage)
        {
            return;
        }

        // Defence cannot fall below 10% of the target's base value, whatever the penetration.
        float defence = Attribute.damageType == Damage_Type.Attack_Type_Physic ?
            Mathf.Max(Target.Defense * 0.1f, Target.Defense - Caster.IgnoreDefense) :
            Mathf.Max(Target.MagicDefense * 0.1f, Target.MagicDefense - Caster.MagicPenetration);
        float defenceFactor = Attribute.damageType == Damage_Type.Attack_Type_Physic ? BattleConfig.Instance.defenseFactor : BattleConfig.Instance.magicDefenseFactor;
        float defenceConstant = Attribute.damageType == Damage_Type.Attack_Type_Physic ? BattleConfig.Instance.defenseConstant : BattleConfig.Instance.magicDefenseConstant;
        // Level-based scaling of the defence divisor. For target level 30, floor(40·0.05) = 2
        // multiplies the level-difference term and floor(40·0.1) = 4 multiplies the constant.
        float calcDefense = defence + defenceFactor * (Caster.FightLevel - Target.FightLevel) * Mathf.Max(Mathf.Floor((Target.FightLevel + 10) * 0.05f), 1)
            + defenceConstant * Mathf.Floor((Target.FightLevel + 10) * 0.1f);

        // Damage is cut by the share defence / calcDefense, clamped to 0..1. If calcDefense is
        // 0.001 or less and defence is at least calcDefense, damage becomes 0.
        if (calcDefense > 0.001f)
        {
            Damage *= 1f - Mathf.Clamp01(defence / calcDefense);
        }
        else if (defence >= calcDefense)
        {
            Damage = 0f;
        }

        // In the arena, only the side with more force gets bonus damage. The bonus is the force
        // ratio times a factor, capped at a configured maximum.
        if (Caster.Battle.DungeonType == DungeonType.Arena && Caster.Battle.LeftForce > 0 && Caster.Battle.RightForce > 0)
        {
            if (Caster.TeamSide == 0 && Caster.Battle.LeftForce > Caster.Battle.RightForce)
            {
                Damage *= Mathf.Min(Caster.Battle.LeftForce * BattleConfig.Instance.fight_power_damage_add_factor / Caster.Battle.RightForce, BattleConfig.Instance.max_fight_power_damage_add);
            }
            else if (Caster.TeamSide == 1 && Caster.Battle.LeftForce < Caster.Battle.RightForce)
            {
                Damage *= Mathf.Min(Caster.Battle.RightForce * BattleConfig.Instance.fight_power_damage_add_factor / Caster.Battle.LeftForce, BattleConfig.Instance.max_fight_power_damage_add);
            }
        }

        // Every damaging hit that reaches this point deals at least 1 before crit, combo and
        // buffs.
        Damage = Mathf.Max(1f, Damage);
    }

    void UltraAssistDamage()
    {
        if (Skill.SkillTypeID == 5) {
            // Type 5 skills gain 5% per assist point. An AssistValue of 4 multiplies by 1.2.
            Damage *= (1.0f + Caster.FighterMgr.AssistValue * 0.05f);
        }
    }

    void ComboDamage()
    {
        IsCombo = Damage > 0f && Target.WillBeComboByHit(AttackInfo.HitLevel);
        if (IsCombo)
        {
            HitflyCheckFlag = true;
            if (Caster.TeamSide == 0)
            {
                // Each attack info adds to its team's combo counter once, or again after the
                // counter has dropped to 0.
                if (!AttackInfo.hasCombo || Caster.Battle.ComboMgr.ComboCount == 0)
                {
                    Caster.Battle.ComboMgr.ComboCount++;
                    AttackInfo.hasCombo = true;
                    Caster.Battle.ComboMgr.AddComboCaster(Caster);
                }
            }
            else
            {
                if (!AttackInfo.hasCombo || Caster.Battle.ComboMgr.RightComboCount == 0)
                {
                    Caster.Battle.ComboMgr.RightComboCount++;
                    AttackInfo.hasCombo = true;
                    Caster.Battle.ComboMgr.AddComboCaster(Caster);
                }
            }
            float newDamage = Caster.Battle.ComboMgr.GetComboDamage(Damage, Caster, Target);
            // ComboDamge keeps only the extra damage the combo manager added.
            ComboDamge = newDamage - Damage;
            Damage = newDamage;
        }
    }

    void BuffDamage()
    {
        // Positive damage passes through the caster's attack buffs, then the target's hurt buffs,
        // plus bullet buffs for bullet hits. Exactly zero passes through no buffs.
        if (Damage > 0f)
        {
            Damage = Caster.BuffAttackDamage(Damage, Attribute.damageType, Target);
            Damage = Target.BuffHurtDamage(Damage, Attribute.damageType, Caster);
            if (HitBullet != null)
            {
                Damage = Target.BuffBulletHurt(Damage);
            }
        }
        else if (Damage < 0f)
        {
            Damage = Target.BuffHealDamage(Damage);
        }
    }

    void GetHitStrength()
    {
        if (HitBreakCheckFlag)
        {
            // Knockback points horizontally away from the caster, or from the bullet when there is
            // one, with the vertical part set separately by targetMoveUp.
            Vector3 position = HitBullet == null ? Caster.Position : HitBullet.Position;
            Vector3 dir = (Target.Position - position).SetY(0f).normalized;
            HitStrength = Vector3.up * AttackInfo.targetMoveUp + dir * AttackInfo.targetMoveBack;
        }
        else
        {
            HitStrength = Vector3.zero;
        }
    }
}
