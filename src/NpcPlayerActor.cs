/*
 * Models an NPC or monster as a player actor whose stats come from an NpcBaseData record. Primary
 * attributes are built from base attributes, per-level growth, quality data and soul extras, and
 * the NPC record adds flat bonuses to the derived combat stats. Initialize(id, npcData) stores the
 * record first and then runs Initialize(id, level). That step sets up avatar, growth and skills,
 * applies the NPC level, star, quality and skill levels, and marks the data dirty. Combat power is
 * cached and only recomputed on read while the dirty flag is set. JSON keeps a level and an NPC or
 * group id and rebuilds the record from that id.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Random = UnityEngine.Random;

public class NpcPlayerActor : PlayerActor
{
    protected NpcBaseData mNpcData;             // npc 基础信息
    /// <summary>
    /// Cached result of CalcCombatPower, returned by CompareCombatPower until the data is marked
    /// dirty again.
    /// </summary>
    protected SInt mCombatPower;

    public NpcPlayerActor(int id) : base(id) { }

    public override NpcBaseData NpcData
    {
        get { return mNpcData; }
    }

    public override Int64 NPCID
    {
        // Reports 0 when no NPC record is attached.
        get { return NpcData == null ? 0 : NpcData.npcId; }
    }

    public override bool IsNpc
    {
        // Needs both a record and a positive npcId, so a record built only from an attribute group
        // with npcId <= 0 makes this and every flag property below false.
        get { return mNpcData != null && mNpcData.npcId > 0; }
    }

    public override bool IsElite
    {
        // Bit test on npcType: true only when every bit of the IsElite mask is set.
        get { return IsNpc && ((NpcData.npcType & (int)NpcTypeFlag.IsElite) == (int)NpcTypeFlag.IsElite); }
    }

    public override bool IsBoss
    {
        get { return IsNpc && ((NpcData.npcType & (int)NpcTypeFlag.IsBoss) == (int)NpcTypeFlag.IsBoss); }
    }

    public override bool IsImmunityHitFly
    {
        get { return IsNpc && ((NpcData.npcType & (int)NpcTypeFlag.IsImmunityHitFly) == (int)NpcTypeFlag.IsImmunityHitFly); }
    }

    public override bool IsImmunityHitBack
    {
        get { return IsNpc && ((NpcData.npcType & (int)NpcTypeFlag.IsImmunityHitBack) == (int)NpcTypeFlag.IsImmunityHitBack); }
    }

    public override bool IsDisableMove
    {
        get { return IsNpc && ((NpcData.npcType & (int)NpcTypeFlag.IsDisableMove) == (int)NpcTypeFlag.IsDisableMove); }
    }

    public override float Power
    {
        // Growth is applied per level above 1, so level 1 gets no growth; for example, level 10
        // with GrowPower 2 adds 18.
        get { return mAttrData.GetAttr((int)RoleAttribute.Power) + ((int)mLevel - 1) * GrowPower +
                     mQualityData.Power + SoulInfo.Instance.GetExtraAttr(ID, Star, (int)RoleAttribute.Power); }
    }

    public override float Agility
    {
        get { return mAttrData.GetAttr((int)RoleAttribute.Agility) + ((int)mLevel - 1) * GrowAgility +
                     mQualityData.Agility + SoulInfo.Instance.GetExtraAttr(ID, Star, (int)RoleAttribute.Agility); }
    }

    public override float Intelligence
    {
        // Uses the quality table's Magic column as the intelligence bonus.
        get { return mAttrData.GetAttr((int)RoleAttribute.Intelligence) + ((int)mLevel - 1) * GrowIntelligence +
                     mQualityData.Magic + SoulInfo.Instance.GetExtraAttr(ID, Star, (int)RoleAttribute.Intelligence); }
    }

    public override float Physique
    {
        get { return mAttrData.GetAttr((int)RoleAttribute.Physique) + ((int)mLevel - 1) * GrowPhysique +
                     mQualityData.Physique + SoulInfo.Instance.GetExtraAttr(ID, Star, (int)RoleAttribute.Physique); }
    }

    public override float Perception
    {
        get
        {
            float attribute = 0;

                attribute = mAttrData.GetAttr((int) RoleAttribute.Perception) + ((int) mLevel - 1)*GrowPerception +
                            mQualityData.Perception +
                            SoulInfo.Instance.GetExtraAttr(ID, Star, (int) RoleAttribute.Perception);
            
            return attribute;
        }
    }

    public override int Life
    {
        get
        {
            // Reads NpcData without a null check, so it expects a record to be attached;
            // Math.Round uses banker's rounding by default, so 2.5 becomes 2.
            double total = mAttrData.GetAttr((int)RoleAttribute.Life) + Power * RoleMainAttrFactor.Power2Life + NpcData.currentLife;

            return (int)Math.Round(total);
        }
    }

    public override float Attack
    {
        get { return mAttrData.GetAttr((int)RoleAttribute.Attack) + Agility * RoleMainAttrFactor.Agility2PhysicAttack +
                     NpcData.attack;
        }
    }

    public override float Defense
    {
        get { return mAttrData.GetAttr((int)RoleAttribute.Defense) + Physique * RoleMainAttrFactor.Physique2PhysicDefence +
                     NpcData.defence;
        }
    }

    public override float MagicAttack
    {
        get { return mAttrData.GetAttr((int)RoleAttribute.MagicAttack) +
                     Intelligence * RoleMainAttrFactor.Intelligence2MagicAttack + NpcData.magicAttack;
        }
    }

    public override float MagicDefense
    {
        get { return mAttrData.GetAttr((int)RoleAttribute.MagicDefense) +
                     Perception * RoleMainAttrFactor.Perception2MagicDefence + NpcData.magicDefence;
        }
    }

    public override float Crit
    {
        get { return mAttrData.GetAttr((int)RoleAttribute.Crit); }
    }

    public override float Accuracy
    {
        // A fixed 0.99 base plus the NPC bonus; for example, a bonus of 0.05 gives 1.04.
        get { return 0.99f + NpcData.accuracy; }
    }


    public override int CompareCombatPower
    {
        get
        {
            // Lazy recompute: any change that sets the dirty flag makes the next read rebuild the
            // cached value once.
            if (bDataDirty == true)
            {
                mCombatPower = CalcCombatPower();
                bDataDirty = false;
            }

            return mCombatPower;
        }
    }

    private SInt CalcCombatPower()
    {
        float t_fCombatPower = 0;

        try
        {
            // Formula weights are read from the local player's equipment and scaled by 1/10000;
            // for example, weight 5000 on an attribute of 200 contributes 100.
            Dictionary<int, SInt> FightFormula = GameMgr.Instance.LocalPlayerInfo.Equip.FightFormula;
            List<int> FightFormulaKeys = GameMgr.Instance.LocalPlayerInfo.Equip.FightFormulaKeys;
            for (int i = 0; i < FightFormulaKeys.Count; i++)
            {
                int key = FightFormulaKeys[i];
                t_fCombatPower += this.GetAttr(key)*((int) FightFormula[key])/10000f;
            }

            t_fCombatPower += CalculateRoleMaskCombatPower();

            t_fCombatPower += CalculateBadgeCombatPower();

            t_fCombatPower += CalculateGemLevelCombatPower();

            t_fCombatPower += CalculateEquipEnchantCombatPower();

        }
        catch (NullReferenceException ex)
        {
            // A null anywhere above is only logged, and the total accumulated so far is still
            // returned.
            Log.e("PlayActor::CombatPower" + ex);
        }

        // The cast truncates toward zero, so 1234.9 becomes 1234.
        return (SInt) (int) t_fCombatPower;
    }

    public override void Dispose()
    {
        // The NPC record is released before the base class disposes its own data.
        if (mNpcData != null)
        {
            mNpcData.Dispose();
            mNpcData = null;
        }

        base.Dispose();
    }

    public override void Initialize(int id, NpcBaseData npcData)
    {
        // The record must be set before the level-based Initialize, because that method applies
        // the record's level, star, quality and skills.
        mNpcData = npcData;
        Initialize(id, npcData.level);

        mAttrData.name = npcData.npcName;

        // Star and quality are then taken straight from the record, and the quality bonus data is
        // reloaded for them.
        mStar = npcData.star;
        mQuality = npcData.quality;

        GetRoleQualityUpAttributeData(mQuality);
    }

    //初始化 怪物信息 
    public override void Initialize(int id, int level)
    {
        base.Initialize(id, level);

        mAvatarData = new AvatarData(mAttrData.avatarID);
        mGrowAttributeData = new RoleGrowAttributeData(ID);

        mExp = 0;
        SetMaxExp(level);

        // Default quality, replaced by SetAttributeNPC below when a record is attached.
        mQuality = 1;

        InitializeSkill();

        if (mNpcData != null)
        {
            SetAttributeNPC(mNpcData.level, mNpcData.star, mNpcData.quality, mNpcData.skillLevels);
        }

        // Forces CompareCombatPower to recompute on its next read.
        DataDirty = true;

        // Valid only when the attribute, avatar and growth data all loaded.
        valid = mAttrData.valid && mAvatarData.valid && mGrowAttributeData.valid;
    }

    protected override JSONObject BaseToJson()
    {
        JSONObject json = base.BaseToJson();
        // Appends the npcId, or the attribute group id when npcId is not positive; ParseBaseData
        // reads this back as a group id.
        json.Add(mNpcData.npcId <= 0 ? mNpcData.attributeGroupId : mNpcData.npcId);
        return json;
    }

    protected override void ParseBaseData(JSONObject json)
    {
        int index = 0;

        // The first element is the level; the NPC record in place at this moment is used during
        // Initialize and is then replaced by the next line.
        Initialize(ID, (int)json[index++].n);

        SetAttributeNPC(json[index++].i);
    }

    public override void SetAttributeNPC(int groupId)
    {
        // Builds a fresh record from the group id, replacing the current reference.
        mNpcData = new NpcBaseData(groupId);

        SetAttributeNPC(mNpcData.level, mNpcData.star, mNpcData.quality, mNpcData.skillLevels);
    }

    public override void SetAttributeNPC(int level, int star, int quality, int[] skillLvs)
    {
        // A non-positive level or a star outside 1..MaxStar leaves the current value, while
        // quality is always taken as given.
        if (level > 0)
        {
            mLevel = level;
        }

        if (star >= 1 && star <= MaxStar)
        {
            mStar = star;
        }

        mQuality = quality;

        GetRoleQualityUpAttributeData(mQuality);

        SetSkillLevels(skillLvs);
    }

    public override void SetAttributeNPC(int level, int star, int quality, int equip, int enchant, int[] skillLvs)
    {
        try
        {
            mLevel = level;

            mStar = star;
            // Star is capped at MaxStar and quality at 5, with no lower bound on either; the equip
            // and enchant arguments are not read.
            if (star > MaxStar)
            {
                mStar = MaxStar;
            }
            
            mQuality = quality;
            if (quality > 5)
            {
                mQuality = 5;
            }
            GetRoleQualityUpAttributeData(mQuality);

            SetSkillLevels(skillLvs);
        }
        catch (Exception ex)
        {
            // Logs the actor ID with the error, then rethrows with the original stack.
            Log.oe("配表信息有错误 ID: " + ID);
            Log.oe(ex);
            throw;
        }
    }

    public void SetSkillLevels(int[] skillLvs)
    {
        // Automatic skills are raised to at least level 1 whatever levels are passed.
        if (AutoSkill01 != null)
        {
            if (AutoSkill01.Level < 1)
                AutoSkill01.Level = 1;
        }

        if (AutoSkill02 != null)
        {
            if (AutoSkill02.Level < 1)
                AutoSkill02.Level = 1;
        }

        // With no level list, valid skills in slots 0–3 get level 1 if unlocked and 0 if locked,
        // and invalid skills keep their level.
        if (null == skillLvs)
        {
            for (int i = 0; i < 4; i++)
            {
                BaseSkill skill = GetSkill(i);
                if (null != skill && skill.IsValid)
                {
                    skill.Level = IsSkillUnLocked(i) == false ? 0 : 1;
                }
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                BaseSkill skill = GetSkill(i);
                if (null == skill)
                {
                    continue;
                }

                // Each given level is clamped to 0..GetMaxSkillLevel and written back into the
                // caller's array; for example, 12 with a maximum of 10 becomes 10.
                if (skillLvs.Length > i)
                {
                    if (skillLvs[i] > GetMaxSkillLevel(i))
                    {
                        skillLvs[i] = GetMaxSkillLevel(i);
                    }

                    if (skillLvs[i] < 0)
                    {
                        skillLvs[i] = 0;
                    }

                    skill.Level = skillLvs[i];
                }
                else
                {
                    // Slots beyond the end of the list are set to level 0.
                    skill.Level = 0;
                }
            }

        }

    }
}
