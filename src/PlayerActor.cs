/*
 * Holds one character's configuration and progress state and exposes it through read-only views.
 * Static role data sits in mAttrData and drives the name, position, role mark and table lookups.
 * Level, star, angle and quality are stored per instance. Changing level, star or angle flags the
 * local player's fight power as dirty when this actor is in the fighting team. Combat stats,
 * ownership data and equipment hooks are virtual and return zero or null here, so the subclasses
 * chosen by the factories supply real values. Growth and quality upgrade figures come from tables
 * through the current star and quality.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

[Serializable]
public partial class PlayerActor : VirtualItem, IComparable<PlayerActor> {
	#region 基本属性
	/// <summary>
	/// Attribute ids passed to GetAttr and used as keys into fight formula data; they run from 1 to
	/// s_AttrNum without gaps.
	/// </summary>
	public const int Attr_Power = 1; // 力量
	public const int Attr_Agility = 2; // 敏捷
	public const int Attr_Intelligence = 3; // 智力
	public const int Attr_Life = 4; // 生命值
	public const int Attr_Attack = 5; // 物理攻击
	public const int Attr_MagicAttack = 6; // 法术攻击
	public const int Attr_Defense = 7; // 物理防御
	public const int Attr_MagicDefense = 8; // 法术防御
	public const int Attr_ArmorPenetration = 9; // 物理穿透
	public const int Attr_Crit = 10; // 物理暴击
	public const int Attr_MagicCrit = 11; // 法术暴击
	public const int Attr_CritResistance = 12; // 暴击抵抗
	public const int Attr_Dodge = 13; // 闪避
	public const int Attr_Accuracy = 14; // 命中
	public const int Attr_Lifesteal = 15; // 物理吸血
	public const int Attr_Heal = 16; // 治疗强度
	public const int Attr_Counter = 17; // 反击
	public const int Attr_ManaRegeneration = 18; // 法力回复
	public const int Attr_RageRegeneration = 19; // 怒气回复
	public const int Attr_SkillLvUp = 20; // 技能提高等级
	public const int Attr_MagicPenetration = 21; // 法术穿透
	public const int Attr_Physique = 22; // 体力
	public const int Attr_Perception = 23; // 精神

	public const int s_AttrNum = 23;  // 属性的数量

	#endregion
	private const int AUTO_SKILL_COUNT = 4;

	public bool valid;

	/// <summary>
	/// Per-role configuration loaded by id. Most getters below read through it with no null check;
	/// only PositionValue and PositionRule tolerate null. It must therefore be set by Initialize or
	/// a factory before those getters are read.
	/// </summary>
	protected RoleAttributeData mAttrData;
	protected AvatarData mAvatarData;

	public AvatarData AvatarData
	{
		get { return mAvatarData; }
	}

	public int AvatarID {
		get { return mAttrData.avatarID; }
	}

	public int MaxStar {
		get { return mAttrData.MaxStar; }
	}

	public string PowerLevel
	{
		get { return mAttrData.powerLevel; }
	}


	public string ViabilityLevel
	{
		get { return mAttrData.viabilityLevel; }
	}

	public string ControlLevel
	{
		get { return mAttrData.controlLevel; }
	}

	public string AssistLevel
	{
		get { return mAttrData.assistLevel; }
	}

	public int Sex
	{
		get { return mAttrData.sex; }
	}

	public string Name
	{
		get { return mAttrData.name; }
	}

	public string Description
	{
		get { return mAttrData.description; }
	}

	public int CharacterType
	{
		get { return mAttrData.characterType; }
	}

	public string SpesialDes
	{
		get { return mAttrData.spesialDes; }
	}

    public int FellowCampID
    {
        get { return mAttrData.FellowCampID; }
    }

    public string FellowCampDesc
    {
        get { return mAttrData.FellowCampDesc; }
    }

	public Pro_Type Profession
	{
		get { return (Pro_Type)mAttrData.actorType; }
	}

	public int RoleMark {
		get { return mAttrData.roleMark; }
	}

	public int PositionValue {
		// Falls back to 1 when no attribute data is loaded, while PositionRule maps the same
		// missing case to Position_None.
		get { return mAttrData == null ? 1 : mAttrData.positionValue; }
	}

    public int MainAttributeType
    {
        get { return (int)mAttrData.mainAttr; }
    }

	public Position_Type PositionRule {
		get {
			if (mAttrData == null)
				return Position_Type.Position_None;
			// Thresholds on positionValue: below 100 is front, 100 to 199 is middle, and 200 and
			// above is back. For example, 150 yields Position_Middle.
			if (mAttrData.positionValue < 100)
				return Position_Type.Position_Front;
			if (mAttrData.positionValue < 200)
				return Position_Type.Position_Middle;
			return Position_Type.Position_Back;
		}
	}

	public bool IsTempAddToTeam = false;

	public bool IsHaving = false;			// 是否是自己拥有的E_E

	private bool mIsCaptain = false;		// 是否为自动战斗时的队长
	public bool IsCaptain {
		get { return mIsCaptain; }
		set { 
			// The requested value is kept only when GreaterThanA accepts this actor's role mark
			// string. Otherwise the flag is forced to false, so assigning true can read back
			// false.
			if (!EnumInfo.PlayerActorRoleMarkInfo.GreaterThanA(RoleMarkStr)) {
				mIsCaptain = false;
				return;
			}
			mIsCaptain = value; 
		}
	}

	public float GrowPower
	{
		get
		{
			if (GrowAttributeData == null)
			{
				Log.d("GrowAttributeData为空");
				return 0;
			}
			// Growth rates are stored per star, so the entry at Star - 1 is used; a 3-star actor
			// reads element 2. The other Grow properties use the same indexing and return 0 when
			// there is no growth data.
			float retVal = GrowAttributeData.power[Star - 1];
			return retVal;
		}
	}

	public float GrowAgility
	{
		get
		{
			if (GrowAttributeData == null) return 0;
			float retVal = GrowAttributeData.agility[Star - 1];
			return retVal;
		}
	}

	public float GrowIntelligence
	{
		get
		{
			if (GrowAttributeData == null) return 0;
			float retVal = GrowAttributeData.intelligence[Star - 1];
			return retVal;
		}
	}

	public float GrowPhysique
	{
		get
		{
			if (GrowAttributeData == null) return 0;
			float retVal = GrowAttributeData.physique[Star - 1];
			return retVal;
		}
	}

	public float GrowPerception
	{
		get
		{
			if (GrowAttributeData == null) return 0;
			float retVal = GrowAttributeData.perception[Star - 1];
			return retVal;
		}
	}

	#region PlayerActorAttr Interface
	/// <summary>
	/// 力量  // 加了载物品力气之后的力量
	/// </summary>
	public virtual float Power {
		// The stat properties in this region are zero in the base class; subclasses override them,
		// and GetAttr dispatches attribute ids to them.
		get { return 0; }
	}

	/// <summary>
	/// 敏捷  // 加了载物品力气之后的敏捷
	/// </summary>
	public virtual float Agility {
		get { return 0; }
	}

	/// <summary>
	/// 智力  // 加了载物品力气之后的智力
	/// </summary>
	public virtual float Intelligence {
		get { return 0; }
	}

	/// <summary>
	/// 耐力  // 加了载物品力气之后的耐力
	/// </summary>
	public virtual float Physique {
		get { return 0; }
	}

	/// <summary>
	/// 精神  // 加了载物品力气之后的精神
	/// </summary>
	public virtual float Perception {
		get { return 0; }
	}

	/// <summary>
	/// 生命值 // 加了载物品力气之后的生命值
	/// </summary>
	public virtual int Life {
		get { return 0; }
	}

	/// <summary>
	/// 攻击力 // 加了载物品力气之后的攻击力
	/// </summary>
	public virtual float Attack {
		get { return 0; }
	}

	/// <summary>
	/// 物防力 // 加了载物品力气之后的 物防力
	/// </summary>
	public virtual float Defense {
		get { return 0; }
	}

	/// <summary>
	/// 魔攻力 // 加了载物品力气之后的 魔攻
	/// </summary>
	public virtual float MagicAttack {
		get { return 0; }
	}

	/// <summary>
	/// 魔防力 // 加了载物品力气之后的 。。防力
	/// </summary>
	public virtual float MagicDefense {
		get { return 0; }
	}

	/// <summary>
	/// 物理暴击率  // 加了载物品力气之后的 暴击率
	/// </summary>
	public virtual float Crit {
		get { return 0; }
	}

	/// <summary>
	/// 反暴击率  // 加了载物品力气之后的
	/// </summary>
	public virtual float CritResistance {
		get { return 0; }
	}


	/// <summary>
	/// 物理穿透  // 加了载物品力气之后的物理穿透
	/// </summary>
	public virtual float ArmorPenetration
	{
		get { return 0; }
	}

	public virtual float MagicCrit {
		get { return 0; }
	}


	/// <summary>
	/// 物理吸血  // 加了载物品力气之后的物理吸血
	/// </summary>
	public virtual float Lifesteal
	{
		get { return 0; }
	}

	/// <summary>
	/// 命中率  // 加了载物品力气之后的命中
	/// </summary>
	public virtual float Accuracy {
		get { return 0; }
	}

	/// <summary>
	/// 闪避率  // 加了载物品力气之后的闪避
	/// </summary>
	public virtual float Dodge {
		get { return 0; }
	}

	/// <summary>
	/// 反击率  // 加了载物品力气之后的 F反击
	/// </summary>
	public virtual float Counter {
		get { return 0; }
	}

	/// <summary>
	/// 治疗强度  // 加了载物品力气的治疗强度
	/// </summary>
	public virtual float Heal {
		get { return 0; }
	}

	/// <summary>
	/// 法力回复  // 加了载物品力气的 法力 回复 
	/// </summary>
	public virtual float ManaRegeneration {
		get { return 0; }
	}

	/// <summary>
	/// 怒气回复  // 加了载物品力气的 怒气回复
	/// </summary>
	public virtual float RageRegeneration {
		get { return 0; }
	}

	/// <summary>
	/// 法术穿透 // 加了载物品力气之后的 法术穿透
	/// </summary>
	public virtual float MagicPenetration
	{
		get { return 0; }
	}

	/// <summary>
	/// 技能提高等级 // 加了载物品力气之后的 技能提高等级
	/// </summary>
	public virtual int SkillLvUp
	{
		get { return 0; }
	}
	#endregion

	#region 实现后的的增强属性

	public int GhostReliveBuffId
	{
		// Looked up from the data tables by ID on every read, not cached.
		get { return DataTableMgr.Instance.GetActorGhostReliveBuffId(ID); }
	}
	#endregion

	#region Npc Property and Interface

	public virtual int FellowState { get; set; }

	public virtual AdjutantCabinItem Cabin { get; set; }

	/// <summary>
	/// 请求服务器前的处理
	/// </summary>
	public virtual bool IsRequesting { get; set; }

	/// <summary>
	/// 属性计算过程的转变
	/// </summary>
	public virtual bool IsNpc {
		get { return false; }
	}

	public virtual bool IsElite {
		get { return false; }
	}

	public virtual bool IsBoss {
		get { return false; }
	}

	public virtual bool IsImmunityHitFly {
		get { return false; }
	}

	public virtual bool IsImmunityHitBack {
		get { return false; }
	}

	public virtual bool IsDisableMove
	{
		get { return false; }
	}
	#endregion

	#region FStt usable confirm

	public virtual bool PrepareFight { get; set; }

	public virtual bool RequestingUsePotion {
		get { return false; }
	}
	#endregion

	// FellowID
	public virtual long NPCID {
		get { return 0; }
	}

	#region FARM API
	public bool IsShowBoss { get; set; }

	public virtual int Soul
	{
		get { return 0; }
	}

	public virtual int SoulMax
	{
		get { return 0; }
	}


	public virtual int SoulToFellow
	{
		get { return 0; }
	}

    public virtual int CombatPower
    {
        get { return 0; }
    }

    public virtual int CompareCombatPower
    {
        get { return 0; }
    }

	public virtual List<int> ExclusiveEquip
	{
		get { return null; }
	}

	public virtual int[] LevelUpedEquipPos { get { return null; } }

	public virtual Dictionary<int, float> CurDeltaAttrs
	{
		get { return null; }
	}

	public virtual RolePotentialData PotentialData
	{
		get { return null; }
	}

	public virtual GemItem Gem
	{
		get { return null; }
	}

	public virtual PlayerActorResetData ResetData
	{
		get { return null; }
	}

	public BadgeItem BadgeItem { get; set; }

	public List<BadgeItem> NpcBadgeItemList
	{
		get
		{
			// Created on first read, so assigning null through the setter yields a fresh empty
			// list on the next read.
			if (mNpcBadgeItemList == null) { mNpcBadgeItemList = new List<BadgeItem>(); }
			return mNpcBadgeItemList;
		}
		set{ mNpcBadgeItemList = value; }
	}
	private List<BadgeItem> mNpcBadgeItemList;

	public virtual RelationData FellowRelation
	{
		get { return null; }
	}

	public virtual NpcBaseData NpcData
	{
		get { return null; }
	}

	public virtual FellowEquipNew EquipmentNew
	{
		get { return null; }
	}

	public virtual ShipForFellow ShipAdd
	{
		get { return null; }
		set { }
	}

	public virtual BookForFellow BookAdd
	{
		get { return null; }
		set { }
	}

	public virtual FellowAdjutant AdjutantData
	{
		get { return null; }
	}

	protected RoleQualityUpData mQualityData;

	public RoleQualityUpData QualityData {
		get {
			if (mQualityData == null) {
				// Built lazily from the role mark, character type and current Quality. This path
				// runs only while mQualityData is still null, for example before Quality is first
				// assigned.
				mQualityData = new RoleQualityUpData(mAttrData.roleMark, mAttrData.characterType, Quality);
			}
			return mQualityData;
		}
	}

	public bool CanReset(int type)
	{
		// Accepts every reset type in this class.
		return true;
	}

	protected SInt mLevel;

	public int Level {
		get { return mLevel; }
		set {
			// Marks the local player's fight power for recalculation only when this actor is one
			// of the fighting members; the Star and Angle setters repeat the same check.
			if(GameMgr.Instance.LocalPlayerInfo != null && GameMgr.Instance.LocalPlayerInfo.IsFightMember(ID))
			{
				GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
			}
			mLevel = value;
			// The new level is stored first, then ExpMax is refreshed from the level table for it,
			// and the potential limits are reset for the role mark at that level.
			SetMaxExp(mLevel);
			PotentialData.ResetMaxData(RoleMark, mLevel);
		}
	}
	/// <summary>
	/// Gets the level max.
	/// </summary>
	/// <value>
	/// The level max.
	/// </value>
	public int LevelMax
	{
		get {
			// Read from the local player, so every actor reports the same cap regardless of its
			// own data.
			return GameMgr.Instance.LocalPlayerInfo.FellowLevelMax;
		}
	}


	protected SInt mExp;

	public int Exp {
		get { return mExp; }
		// Stored as given; nothing here clamps Exp against ExpMax.
		set { mExp = value; }
	}

	protected SInt mExpMax;
	public int ExpMax {
		get { return mExpMax; }
		set { mExpMax = value; }
	}

	protected int mStar;

	public virtual int Star {
		get {
			// Reading Star writes back 1 when the stored value is zero or negative, which keeps
			// the Grow properties' Star - 1 index from going negative.
			if (mStar <= 0) {
				// retail的bug，可能会提升，表示为主角副将，统一给1星
				mStar = 1;
			}
			return mStar;
		}
		set {
			if(GameMgr.Instance.LocalPlayerInfo != null && GameMgr.Instance.LocalPlayerInfo.IsFightMember(ID))
			{
				GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
			}
			// Values above MaxStar are clamped, so setting 9 with MaxStar 6 stores 6. Values at or
			// below zero are stored as given and then read back as 1.
			if (value > MaxStar) {
				mStar = MaxStar;	
			}else{
				mStar = value;
			}
		}
	}
    protected SInt mAngle;

    public int Angle
    {
        get
        {
            // Only 0 to 5 are reported; any other stored value reads as 0. For example, storing 7
            // reads back 0 while the raw 7 is still kept.
            if (mAngle < 0 || mAngle > 5)
            {
                return 0;
            }
            else
            {
                return mAngle;
            }
        }

        set
        {
            mAngle = value;
            if(GameMgr.Instance.LocalPlayerInfo != null && GameMgr.Instance.LocalPlayerInfo.IsFightMember(ID))
            {
                GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
            }
        }
    }

	public int Quality {
		get { return mQuality; }
		set {
			// Assigning Quality rebuilds mQualityData for the new quality, so QualityData and the
			// upgrade cost properties follow it at once.
			mQuality = value;
			GetRoleQualityUpAttributeData (mQuality);
		}
	}

	public int QualityRank {
		get {
			return PlayerActorUtil.GetQualityRank (mQuality);
		}
	}

	public List<int[]> RemoteRelationFellowInfo { get; protected set; }

	public List<int> RemoteBookBuffs { get; protected set; }

    protected bool mIsDropBox;
	public bool IsDropBox
	{
		get { return mIsDropBox; }
		set { mIsDropBox = value; }
	}

	protected bool mIsNew;
	public bool IsNew
	{
		get { return mIsNew; }
		set { mIsNew = value; }
	}

	public string ConditionNotEnoughDes;

	public int StarUpGold
	{
		// Star-up costs and buffs are looked up by ID and the current Star, so they change as soon
		// as Star is set.
		get{ return SoulInfo.Instance.GetStarUpGold (ID, Star); }
	}

	public int StarUpStone
	{
		get{ 
			return SoulInfo.Instance.GetStarUpStone (ID, Star); 
		}
	}

	// 加成
	public int[] StarBuff
	{
		get{ return SoulInfo.Instance.GetBuff (ID, Star); }
	}

	// 加成
	public List<int> BookBuff
	{
		get{ 
			// Local fellows read buffs from the local player's book data. Remote actors use
			// RemoteBookBuffs, which stays null until it is assigned.
			if (IsLocalPlayerFellow) 
			{
				return GameMgr.Instance.LocalPlayerInfo.Book.GetBuffByFellowId(ID);
			}
			else
			{
				return RemoteBookBuffs;
			}
		}
	}
	
	public int QualityUpMoneyCount
	{
		get {
			// With no MoneyCost row the cost counts as 0 and the currency id as 1, so CanQualityUp
			// then in effect only checks level and materials.
			if( QualityData.MoneyCost != null ){
				return QualityData.MoneyCost.Count;
			}else{
				return 0;
			}
		}
	}

	public int QualityUpMoneyID
	{
		get {
			if (QualityData.MoneyCost != null) {
				return QualityData.MoneyCost.ID;
			} else {
				return 1;
			}
		}
	}

	public bool CanQualityUp
	{
		get{
			// Checks run in order: level limit, currency amount, then each material, and the first
			// shortfall returns false. For example, a level 20 actor facing LevelLimit 30 fails
			// before any inventory lookup.
			if(Level < QualityData.LevelLimit){
				return false;
			}
			int money = GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(QualityUpMoneyID);
			if(money < QualityUpMoneyCount){
				return false;
			}
			// 升级所需道具
			for (int i = 0; i < QualityData.Materials.Count; i++) {
				if(GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(QualityData.Materials[i].ID) < QualityData.Materials[i].Count){
					return false;
				}
			}
			return true;
		}
	}

	protected bool bDataDirty = false;

	public bool DataDirty {
		get { return bDataDirty; }
		set { bDataDirty = value; }
	}

	public int EquipCombatPower
	{
		get
		{
			// Returns 0 when there is no equipment data, which is always the case in the base
			// class.
			if(EquipmentNew == null)
			{
				return 0;
			}
			return EquipmentNew.CombatPower;
		}
	}

	public int RemoteActorExpeditionShipId { get; set; }

    public int ActiveUltraFellowID 
    {
        get
        {
            // Zero means no ultra fellow is active, which also covers a missing ShipAdd or active
            // ship.
            if(ShipAdd != null && ShipAdd.ActiveShip != null)
            {
                return ShipAdd.ActiveShip.ActiveUltraFellowID;
            }
            return 0;
        }
    }

    public int ActiveUltraLevel 
    {
        get
        {
            if(ActiveUltraFellowID > 0)
            {
                // A local actor reads the skill level from the ultra fellow in the local
                // inventory. A remote actor uses _remoteActiveUltraLevel, which has to be filled
                // from received data.
                return IsLocalPlayerFellow ? GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(ActiveUltraFellowID).UltraSkill.Level : _remoteActiveUltraLevel;
            }
            return 0;
        }
    }
    public int _remoteActiveUltraLevel; //活跃 首领技能
	protected RoleGrowAttributeData mGrowAttributeData;

	public RoleGrowAttributeData GrowAttributeData
	{
		get { return this.mGrowAttributeData; }
	}
	#endregion
}
