/*
 * Builds actors and carries their skill, combat power, attribute and serialization logic. The
 * static Create methods pick the concrete class from the item type of the id, or NpcPlayerActor
 * for two-element JSON and NPC data, then call an Initialize overload. Initialize(JSONObject)
 * feeds each section of the array to a virtual parser in a fixed order. Skills are built lazily
 * from mAttrData into six slots, and SkillInSeq exposes four of them as the sequence indexed by
 * the skill level, unlock and upgrade checks. Combat power helpers and GetAttr combine table
 * coefficients with the virtual stat properties, and Dispose releases everything the actor holds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class PlayerActor
{
	protected BaseSkill[] mSkills;
	protected BaseSkill[] mSkillInSeq;

	public static int SortType = DEFAULT_SORT;
	public const int DEFAULT_SORT = 0;
	public const int LEVEL_SORT = 0;

	protected PlayerActor()
	{ }

	protected PlayerActor(int id) : base(id)
	{
	}

	public static PlayerActor CreateForRewardShow(int id)
	{
		// Uses the parameterless constructor and skips Initialize, so only what
		// ConfigForRewardShow sets plus the attribute data are available, and the level keeps its
		// default.
		var ret = new PlayerActor();
		ret.ConfigForRewardShow(id);
		ret.mAttrData = new RoleAttributeData(id);
		return ret;
	}

	public static PlayerActor CreateNpcPlayerActor(int id, int level)
	{
		PlayerActor ret = new NpcPlayerActor(id);
		ret.Initialize(id, level);
		return ret;
	}

	public static PlayerActor CreatePlayerActor(int id)
	{
		PlayerActor ret = InnerCreatePlayerActor(id);
		// 客户端 伙伴的道具Type 要设置的与配置表不一样，要做这个特殊处理
		ret.Type = (int)EItemType.FELLOW;
		// A freshly created fellow gets count 1 and starts at level 1.
		ret.Count = 1;
		ret.Initialize(id, 1);
		return ret;
	}

	public static PlayerActor CreatePlayerActor(int id, int level)
	{
		PlayerActor ret = InnerCreatePlayerActor(id);
		ret.Initialize(id, level);
		return ret;
	}

    // 用作克隆
    public static PlayerActor CreatePlayerActor(PlayerActor fromActor)
    {
        PlayerActor ret = InnerCreatePlayerActor(fromActor.ID);
        // Only the id, level and Exp are copied here; star, quality, equipment and skill levels
        // are not taken from fromActor.
        ret.Initialize(fromActor.ID, fromActor.Level);

        ret.Exp = fromActor.Exp;
        return ret;
    }
	
	public static PlayerActor CreatePlayerActor(JSONObject data)
	{
		// Element 0 holds the id. An array of exactly two elements is treated as an NPC; anything
		// else is typed by the id's item type.
		int id = (int)data[0].n;
		int baseDataCount = data.Count;
		PlayerActor ret = null;
		if (baseDataCount == 2)
		{
			ret = new NpcPlayerActor(id);
		}
		else
		{
			ret = InnerCreatePlayerActor(id);
		}
		ret.Initialize(data);
		return ret;
	}

	public static PlayerActor CreatePlayerActor(int actorId, NpcBaseData npcData)
	{
		PlayerActor ret = new NpcPlayerActor(actorId);
		ret.Initialize(actorId, npcData);
		return ret;
	}

	private static PlayerActor InnerCreatePlayerActor(int id)
	{
		// 获取PA 的 类型，然后根据类型决定New 什么样的PA，伙伴有伙伴的、碎片有碎片的
		var type = VirtualItem.GetItemType(id);
		PlayerActor ret = null;
		// Fellow ids produce HeroPlayerActor, soul ids produce HeroFragmentActor, and every other
		// type gets the base PlayerActor, whose virtual stats all return zero.
		if(type == EItemType.FELLOW)		
		{
			ret = new HeroPlayerActor(id);
		}else if(type == EItemType.SOUL)
		{
			ret = new HeroFragmentActor(id);
		}else{
			ret = new PlayerActor(id);
		}
		return ret;
	}

	/// <summary>
	/// 解析data 时做一些合法性的验证，比如伙伴的话，验证ID 是不是合法的
	/// </summary>
	/// <param name="json">Json.</param>
	public virtual void Initialize(JSONObject data)
	{
		// Index starts at 1 because element 0 is the id, and a section is skipped once the array
		// runs out. Adjutant data is read only with more than 6 elements. With exactly 6, the
		// slots are base, equip, gem, badge and relation, and the book buff is not read. With 7,
		// adjutant is read and the book buff is dropped.
		int index = 1;
		ParseBaseData(data[index++]);
		if (data.Count > index) { ParseEquipData(data[index++]); }
		if (data.Count > index) { ParseGemData(data[index++]); }
		if (data.Count > index && data.Count > 6) { ParseAdjutantData(data[index++]); }
		if (data.Count > index) { ParseBadgeData(data[index++]); }
		if (data.Count > index) { ParseRelationData(data[index++]); }
		if (data.Count > index) { ParseBookBuff(data[index++]); }
		// Equipment attributes are refreshed once, after every section has been parsed, passing
		// false.
		if (EquipmentNew != null) { EquipmentNew.RefreshAttr(false); }
	}

	public virtual void Initialize(int id, NpcBaseData npcData)
	{
	
	}

	public virtual void Initialize(int id, int level)
	{
		ID = id;
		// Assigns the field directly rather than through Level, so construction sets no fight
		// power flag and does no ExpMax refresh or potential reset.
		mLevel = level;
		mIsPlayerActor = true;
		mAttrData = new RoleAttributeData(ID);
	}

	protected int CalculateRoleMaskCombatPower()
	{
		SInt retVal = 0;
		var fightPowerFormulaTable = DataTableMgr.Instance.GetFightPowerFormulaTable(2);
		if (fightPowerFormulaTable != null)
		{
			// Walks the four SkillInSeq positions, matching formula keys 101 to 104 to positions 0
			// to 3. Position 3 is skipped when GreaterThanA rejects the role mark. Each present,
			// unlocked skill adds factor times its level; for example, factor 50 at key 102 with a
			// level 4 skill adds 200.
			for (int i = 0; i < 4; i++)
			{
				if(!EnumInfo.PlayerActorRoleMarkInfo.GreaterThanA(RoleMarkStr) && i == 3) continue;
				SInt factor = 0;
				if (fightPowerFormulaTable.data.TryGetValue(100 + (i + 1), out factor) && GetSkill(i) != null && IsSkillUnLocked(i))
				{
					retVal += factor * GetSkill(i).Level;
				}
			}
		}
		return retVal;
	}

	protected int CalculateBadgeCombatPower()
	{
		float retVal = 0f;
		if (BadgeItem != null)
		{
			var badgeAttrTable = DataTableMgr.Instance.GetBadgeAttrTable(BadgeItem.Star);
			if (badgeAttrTable != null)
			{
				int baseValue = badgeAttrTable.BaseValue;
				// Coefficients are stored scaled by 10000. The result is BaseValue times starC
				// once per star above 1, then qualityC once per badge level. For example, base 100
				// with coefficients 12000 and 11000 at star 3, level 2 gives 100 x 1.2 x 1.2 x 1.1
				// x 1.1 = 174.24, truncated to 174.
				float starC = badgeAttrTable.StarCoefficient / 10000f;
				float qualityC = badgeAttrTable.QualityCoefficient / 10000f;

				retVal = baseValue;
				for (int i = 0; i < BadgeItem.Star - 1; i++)
				{
					retVal *= starC;
				}
				for (int i = 0; i < BadgeItem.Level; i++)
				{
					retVal *= qualityC;
				}
			}
		}
		return (int)retVal;
	}

	protected int CalculateGemLevelCombatPower()
	{
		SInt retVal = 0;
		if (Gem != null)
		{
			var treasureBaseAttrTable = DataTableMgr.Instance.GetTableByName("treasure_base_attr");
			if (treasureBaseAttrTable != null)
			{
				// Cumulative: every row whose key is at or below the gem level adds its BaseValue,
				// so a level 3 gem sums rows 1, 2 and 3.
				foreach (var item in treasureBaseAttrTable)
				{
					var iterValue = (TreasureBaseAttrTable)item.Value;
					if (Gem.Level >= item.Key)
					{
						retVal += iterValue.BaseValue;
					}
				}
			}
		}
		return retVal;
	}

	protected int CalculateEquipEnchantCombatPower()
	{
		float retVal = 0f;
		// 获取玩家属性比例系数
		var equipCampFormula = GameMgr.Instance.LocalPlayerInfo.Equip.FightFormula;
		// 攻击防御属性平均值
		float avgOpFormulaValue = GetAttr(PlayerActor.Attr_Attack) * (int)equipCampFormula[PlayerActor.Attr_Attack] / 10000f + 
			GetAttr(PlayerActor.Attr_MagicAttack) * (int)equipCampFormula[PlayerActor.Attr_MagicAttack] / 10000f;

		float avgDpFormulaValue = GetAttr(PlayerActor.Attr_Defense) * (int)equipCampFormula[PlayerActor.Attr_Defense] / 10000f +
			GetAttr(PlayerActor.Attr_MagicDefense) * (int)equipCampFormula[PlayerActor.Attr_MagicDefense] / 10000f;
		// The weighted attack and defense values are computed before this check, so GetAttr runs
		// even when the method returns 0.
		if(EquipmentNew == null)
		{
			return 0;
		}
		var equipItem = EquipmentNew.CurEquipItem;
		var fightPowerFormulaTable = DataTableMgr.Instance.GetFightPowerFormulaTable(3);
		if (fightPowerFormulaTable != null && equipItem != null)
		{
			var factorData = fightPowerFormulaTable.data;
			SInt factor = 0;
			for (int i = 0; i < equipItem.Length; i++)
			{
				var iterItem = equipItem[i];
				if (iterItem != null)
				{
					var enchantData = iterItem.EnchantData.CampPlusList;
					for (int j = 0; j < enchantData.Count; j++)
					{
						var enchant = enchantData[j];
						if (!factorData.TryGetValue(enchant.CampType, out factor))
						{	// 获取对应阵营系数，没有的话获取默认（0）
							factorData.TryGetValue(0, out factor);
						}

						// PlusType 1 scales the weighted attack value; any other type scales the
						// weighted defense value. PlusValue and the factor are both divided by
						// 10000, so avgOp 2000, PlusValue 500 and factor 10000 add 2000 x 0.05 x 1
						// = 100. The sum is truncated once at the end.
						if (enchant.PlusType == 1)
						{
							retVal += avgOpFormulaValue * (enchant.PlusValue / 10000f) * ((int)factor / 10000f);
						}
						else
						{
							retVal += avgDpFormulaValue * (enchant.PlusValue / 10000f) * ((int)factor / 10000f);
						}
					}
				}
			}

		}
		return (int)retVal;
	}

	public BaseSkill AutoSkill01 
	{
		get {
			// Slots 0 to 3 hold the auto skills, 4 AdvanceSkill and 5 UltraSkill. Any slot can be
			// null when its id is not positive or its data is invalid.
			return Skills [0];
		}
	}
		
	public BaseSkill AutoSkill02 
	{
		get {
			return Skills [1];
		}
	}

	public BaseSkill AutoSkill03 
	{
		get {
			return Skills [2];
		}
	}

	// 技能包括0普攻1技能12
	public BaseSkill[] Skills 
	{
		get{
			// InitializeSkill leaves mSkills null when mAttrData is missing, so this getter can
			// return null and retries the build on the next read.
			if (mSkills == null) 
			{
				InitializeSkill ();
			}
			return mSkills;
		}
	}
		
	public BaseSkill AutoSkill04
	{
		get {
			return Skills [3];
		}
	}

	public BaseSkill AdvanceSkill 
	{
		get {
			return Skills [4];
		}
	}

	public BaseSkill UltraSkill 
	{
		get {
			return Skills [5];
		}
	}

	/// <summary>
	/// 1个蓝色必杀 2红2紫
	/// </summary>
	public BaseSkill[] SkillInSeq 
	{
		get{
			if (mSkillInSeq == null) 
			{
				// Built once on first read and shares the BaseSkill instances of Skills: position
				// 0 is slot 4, 1 is slot 2, 2 is slot 3 and 3 is slot 5. The seq argument of the
				// skill level, unlock and upgrade methods indexes this array, not Skills.
				mSkillInSeq = new BaseSkill[4];
				mSkillInSeq [0] = AdvanceSkill;
				mSkillInSeq [1] = AutoSkill03;
				mSkillInSeq [2] = AutoSkill04;
				mSkillInSeq [3] = UltraSkill;
			}
			return mSkillInSeq;
		}
	}	

	// 不判断角色等级
	public bool IsMaxSkillLevel(int seq)
	{
		int skillLimit = 0;
		SkillUpTable data = DataTableMgr.Instance.GetSkillUpTable (RoleMark);
		if (data != null) 
		{
			Dictionary<int, SkillUpTable.stSkillUpTableItem> levelRows;
			if (data.data.TryGetValue (seq, out levelRows)) 
			{
				// Takes the highest level key for this seq regardless of the actor's level. With
				// no table or no rows the limit is 0, so any skill counts as maxed.
				foreach (var item in levelRows.Keys)
				{
					if (item > skillLimit) 
					{
						skillLimit = item;
					}
				}
			}
		}
		return SkillInSeq [seq].Level >= skillLimit;
	}

	public int GetMaxSkillLevel(int seq)
	{
		int skillLimit = 0;
		SkillUpTable data = DataTableMgr.Instance.GetSkillUpTable (RoleMark);
		if (data != null) 
		{
			Dictionary<int, SkillUpTable.stSkillUpTableItem> levelRows;
			if (data.data.TryGetValue (seq, out levelRows)) 
			{
				foreach (var item in levelRows.Keys)
				{
					var levelRow = levelRows[item];
					// Keeps the highest level whose FellowLevel requirement the current Level
					// meets. For example, rows 1, 2 and 3 needing levels 1, 10 and 20 give 2 at
					// Level 15.
					if (item > skillLimit && levelRow.FellowLevel <= Level) 
					{
						skillLimit = item;
					}
				}
			}
		}
		return skillLimit;
	}

	public bool IsSkillLevelCurMax(int seq)
	{
		if (seq >= SkillInSeq.Length)
		{
			return true;
		}
		// Looks at the row for the next skill level; the skill is uncapped only when that row
		// exists and its FellowLevel is at or below Level. A missing row or a higher requirement
		// returns true; for example, skill level 4 with row 5 needing 30 is capped at Level 25.
		int targetLvl = SkillInSeq[seq].Level + 1;
		SkillUpTable data = DataTableMgr.Instance.GetSkillUpTable(RoleMark);
		if (data != null)
		{
			Dictionary<int, SkillUpTable.stSkillUpTableItem> levelRows;
			SkillUpTable.stSkillUpTableItem levelRow;
			if (data.data.TryGetValue(seq, out levelRows) && levelRows.TryGetValue(targetLvl, out levelRow))
			{
				int fellowLevel = levelRow.FellowLevel;
				if (fellowLevel <= Level) // 满足需求
				{
					return false;
				}
			}
		}	
		return true;
	}

	public bool IsSkillUnLocked(int seq)
	{
		// A negative seq counts as unlocked, and positions 0 and 3 are always open. Position 1
		// needs quality rank 3 and position 2 rank 4; any other seq is locked.
		if (seq < 0) return true;

		bool retVal = false;
		switch (seq)
		{
			case 0:
			case 3:
				retVal = true;
				break;
			case 1:
				if (PlayerActorUtil.GetQualityRank(Quality) >= 3)
				{
					retVal = true;
				}
				break;
			case 2:
				if (PlayerActorUtil.GetQualityRank(Quality) >= 4)
				{
					retVal = true;
				}
				break;
		}
		return retVal;
	}

	public string CanNotSkillUpDes;

	// 判断是否可以技能升级
	public bool CanSkillUp(int seq,bool showTips = false) 
	{
		// 判断是否已达技能达到最大等级
		if (IsSkillLevelCurMax(seq)) 
		{
			// CanNotSkillUpDes holds the reason for the latest failure and is left unchanged on
			// success.
			CanNotSkillUpDes = KeywordsMgr.T("MSG_FELLOWINFO_MAX_SKILL");
			return false;
		} 
		
		if (!SkillInfo.Instance.IsMaterialEnoughForSkillUp(mAttrData.roleMark, SkillInSeq[seq].Level, seq,showTips)) 
		{
			CanNotSkillUpDes = SkillInfo.Instance.MeterialNotEnoughDes;
			return false;
		} 
		return true;
	}

	public bool IsNeedResetSkill()
	{
		int skillNotDefault = 0;
		// Reads mSkills directly, so Skills must have been built first. Slots that start at level
		// 0 count only once raised above 1.
		for (int i = 0; i < mSkills.Length; i++) 
		{
			if(mSkills[i]!=null && mSkills[i].Level > 1)
			{
				skillNotDefault+=1;			
			}
		}
		return skillNotDefault>0;
	}

	public void SetSkillLevel(int skillSeq,int addLevel)
	{
		// Goes through the cached mSkillInSeq, so SkillInSeq must have been read first. addLevel
		// is added as given; the cap checks belong to IsSkillLevelCurMax and CanSkillUp.
		mSkillInSeq[skillSeq].Level = mSkillInSeq[skillSeq].Level + addLevel;
	}
	/// <summary>
	/// 获取技能
	/// </summary>
	/// <returns>The skill.</returns>
	/// <param name="SkillSeq">Skill seq.</param>
	public BaseSkill GetSkill(int SkillSeq)
	{
		return SkillInSeq [SkillSeq];
	}

	protected void InitializeSkill()
	{
		// The mSkills check makes the build one-time; CleanSkillData clears it so a rebuild can
		// happen.
		if (mAttrData == null) { return; }

		if (mSkills != null) { return; }
		mSkills = new BaseSkill[6];
		// 技能0
		if (mAttrData.autoSkill01 > 0)
		{
			// Each slot is created only for a positive id and dropped to null when its skill data
			// or attribute data is invalid. Slots 0, 1, 4 and 5 start at level 1; slots 2 and 3
			// start at level 0.
			mSkills[0] = new BaseSkill(mAttrData.autoSkill01, 0);
			if (!mSkills[0].SkillDataInfo.valid || !mSkills[0].SkillAttributeData.valid)
			{
				mSkills[0] = null;
			}
			else
			{
				mSkills[0].Level = 1;
			}
		}
		// 技能1
		if (mAttrData.autoSkill02 > 0)
		{
			mSkills[1] = new BaseSkill(mAttrData.autoSkill02, 1);
			if (!mSkills[1].SkillDataInfo.valid || !mSkills[1].SkillAttributeData.valid)
			{
				mSkills[1] = null;
			}
			else
			{
				mSkills[1].Level = 1;
			}
		}
		// 技能2
		if (mAttrData.autoSkill03 > 0)
		{
			mSkills[2] = new BaseSkill(mAttrData.autoSkill03, 2);
			if (!mSkills[2].SkillDataInfo.valid || !mSkills[2].SkillAttributeData.valid)
			{
				mSkills[2] = null;
			}
			else
			{
				mSkills[2].Level = 0;
			}
		}

		// 技能3
		if (mAttrData.autoSkill04 > 0)
		{
			mSkills[3] = new BaseSkill(mAttrData.autoSkill04, 3);
			if (!mSkills[3].SkillDataInfo.valid || !mSkills[3].SkillAttributeData.valid)
			{
				mSkills[3] = null;
			}
			else
			{
				mSkills[3].Level = 0;
			}
		}
		
		// 开场技能
		if (mAttrData.skillID > 0)
		{
			mSkills[4] = new BaseSkill(mAttrData.skillID, 4);
			if (!mSkills[4].SkillDataInfo.valid || !mSkills[4].SkillAttributeData.valid)
			{
				mSkills[4] = null;
			}
			else
			{
				mSkills[4].Level = 1;
			}
		}
		// 必杀技
		if (mAttrData.ultraSkillID > 0)
		{
			mSkills[5] = new BaseSkill(mAttrData.ultraSkillID, 5);
			if (!mSkills[5].SkillDataInfo.valid || !mSkills[5].SkillAttributeData.valid)
			{
				mSkills[5] = null;
			}
			else
			{
				mSkills[5].Level = 1;
			}
		}
	}

	private void CleanSkillData()
	{
		// Drops the slot references without disposing them, so the next Skills read rebuilds from
		// mAttrData.
		if (mSkills != null)
		{
			for (int i = 0; i < mSkills.Length; i++)
			{
				mSkills[i] = null;
			}
			mSkills = null;
		}
	}

	#region NPC Method

	public virtual void SetAttributeNPC(int groupId) { }

	public virtual void SetAttributeNPC(int level, int star, int quality, int equip, int enchant, int[] skillLvs) { }

	public virtual void SetAttributeNPC(int level, int star, int quality, int[] skillLvs) { }

	#endregion


	#region HerpPlayerActor Method

	public virtual void SetAttribute(int level, int star, int quality, int[] skillLv) { }

	public virtual void SetAttribute(int level, int star, int quality, int[] skillLv, RolePotentialData potential, int[] equipid, int[] equiplevel) { }

	public virtual void SetAttributeWithFullSkill(int level, int star, int quality) { }

	public virtual void LevelUp(int exp) { }

	public virtual List<int> GetRecommendEquipIDs(int currentEquipID, int pos) { return null; }

    protected virtual JSONObject BaseToJson()
    {
        // Base serialization is just the level. ToJson wraps it as [ID, [Level]], putting the id
        // at element 0 where the JSON factory reads it.
        JSONObject jb_0 = new JSONObject();
        jb_0.Add(Level);
        return jb_0; 
    }

	#endregion

	#region FARM API
	public virtual bool IsARelationHero(int heroId)
	{
		return false;
	}

	public virtual bool ActivatedRelationItem(int heroId)
	{
		return false;
	}

	public virtual void SaveCurrentAttr() { }
	public virtual void CalcDeltaAttr() { }

	public virtual void StarDown() { }
	public virtual void StarUp() { }

	public virtual void DropGem() { }

	public virtual void EquipGem(GemItem gem) { }

	public virtual void DropEquipment(long equipid) { }
	public virtual void DropAllEquipment() { }
	public virtual void WearEquipment(int[] equips, int[] level) { }
	public virtual void WearEquip(List<EquipItemNew> equips) { }
	public virtual void WearEquip(EquipItemNew[] equips) { }
	public virtual JSONObject ToJson()
	{
		JSONObject jb = new JSONObject();
		jb.Add(ID);
		jb.Add(BaseToJson());
		return jb;
	}

	public override void Dispose()
	{
		// Repeat calls return early. Each held data object, skill and badge is disposed and its
		// reference cleared before base.Dispose runs.
		if (IsDisposed)
		{
			return;
		}
		if (mQualityData != null)
		{
			mQualityData.Dispose();
			mQualityData = null;
		}
		if (mAvatarData != null)
		{
			mAvatarData.Dispose();
			mAvatarData = null;
		}
		if (mAttrData != null)
		{
			mAttrData.Dispose();
			mAttrData = null;
		}
		if (mGrowAttributeData != null)
		{
			mGrowAttributeData.Dispose();
			mGrowAttributeData = null;
		}
		if (mSkills != null)
		{
			for (int i = 0; i < mSkills.Length; i++)
			{
				if (mSkills[i] != null)
				{
					mSkills[i].Dispose();
					mSkills[i] = null;
				}
			}
			mSkills = null;
		}
		if (mSkillInSeq != null)
		{
			for (int i = 0; i < mSkillInSeq.Length; i++)
			{
				if (mSkillInSeq[i] != null)
				{
					mSkillInSeq[i].Dispose();
					mSkillInSeq[i] = null;
				}
			}
			mSkillInSeq = null;
		}
		if (mNpcBadgeItemList != null)
		{
			for (int i = 0; i < mNpcBadgeItemList.Count; i++)
			{
				if (mNpcBadgeItemList[i] != null)
				{
					mNpcBadgeItemList[i].Dispose();
					mNpcBadgeItemList[i] = null;
				}
			}
			mNpcBadgeItemList = null;
		}
		base.Dispose();
	}

    public virtual void ParseShipData(JSONObject json)
    {


    }

    protected virtual void ParseBaseData(JSONObject json) {
    }

    protected virtual void ParseEquipData(JSONObject json) {
    }

    protected virtual void ParseGemData(JSONObject json) {
    }

    protected virtual void ParseBadgeData(JSONObject json) {
    }

    protected virtual void ParseRelationData(JSONObject json) {
    }

    public virtual void ParseBookBuff(JSONObject json)
    {

    }

    public virtual void ParseBookAttr(JSONObject json)
    {

    }

    protected virtual void ParseAdjutantData(JSONObject json) { }

    public virtual JSONObject ShipDataToJson()
    {
		return JSONObject.Create(JSONObject.Type.ARRAY);
    }

	public virtual JSONObject BookAttrToJson()
	{
		return JSONObject.Create(JSONObject.Type.ARRAY);
	}

	public virtual bool CanRequestQualityUp() { return false; }
	public virtual bool CanStarUp(bool showTips = false) { return false; }

	public virtual float GetOwnAttr(int id) { return 0f; }
	#endregion

	#region FARM获得数据承载类
	public int GetMaxExp(int lv)
	{
		// Returns 0 when the level has no table row.
		RoleLevelTable role = DataTableMgr.Instance.GetRoleLevelTable(lv);
		return role == null ? 0 : role.HeroExp;
	}

	public void SetMaxExp(int lv)
	{
		// A level without a table row leaves ExpMax at its previous value.
		RoleLevelTable role = DataTableMgr.Instance.GetRoleLevelTable(lv);
		if (role != null)
		{
			mExpMax = role.HeroExp;
		}
	}

	// 排序
	public int CompareTo(PlayerActor other)
	{
		// caculate self power
		if( PrepareFight == other.PrepareFight ){
			if( CombatPower == other.CombatPower ){
				return 0;
			}else{
				return other.CombatPower - CombatPower;
			}
		}else{
			return other.PrepareFight ? 1 : -1;
		}
	}

	public void GetRoleQualityUpAttributeData(int quality)
	{
		// Always builds a new RoleQualityUpData for the given quality, replacing any earlier one.
		mQualityData = new RoleQualityUpData (mAttrData.roleMark, CharacterType, quality);
	}

	#endregion

	#region 转换

	// 字符串标记
	public string RoleMarkStr
	{
		get {
			return PlayerActorUtil.GetMark (mAttrData.roleMark);
		}
	}

	public int FellowABS
	{
		get {
			return mAttrData.roleMark;
		}

	}

	#endregion

    /// <summary>
    /// 获取伙伴依赖等级计算的属性
    /// </summary>
    /// <param name="level">伙伴级别</param>
    /// <returns></returns>
    public float GetPower(int level, float growDelta)
    {
        // The base attribute gains growDelta for each level above 1, then quality and equipment
        // bonuses when present. For example, base 50, level 10 and growDelta 2.5 give 72.5 before
        // bonuses. GetAgility and GetIntelligence follow the same steps, the latter adding the
        // quality Magic bonus.
        float power = mAttrData.GetAttr(Attr_Power) + (level - 1) * growDelta;
        if (mQualityData != null)
        {
            power += mQualityData.Power;
        }
        if (EquipmentNew != null)
        {
            power += (float)EquipmentNew.Power;
        }

        return power;
    }
    public float GetAgility(int level, float growDelta)
    {
        float agility = mAttrData.GetAttr(Attr_Agility) + (level - 1) * growDelta;
        if (mQualityData != null)
        {
            agility += mQualityData.Agility;
        }
        if (EquipmentNew != null)
        {
            agility += (float)EquipmentNew.Agility;
        }

        return agility;
    }
    
    public float GetIntelligence(int level, float growDelta)
    {
        float intelligence = mAttrData.GetAttr(Attr_Intelligence) + (level - 1) * growDelta;
        if (mQualityData != null)
        {
            intelligence += mQualityData.Magic;
        }
        if (EquipmentNew != null)
        {
            intelligence += (float)EquipmentNew.Intelligence;
        }
        return intelligence;
    }
    public float GetLife(float power)
    {
        // Derived stats take an already computed main attribute, scale it by a RoleMainAttrFactor
        // constant and add equipment; no quality bonus applies.
        float life = mAttrData.GetAttr(Attr_Life) + power * RoleMainAttrFactor.Power2Life;
        if (EquipmentNew != null)
        {
            life += (float)EquipmentNew.Life;
        }
        return life;
    }
    public float GetAttack(float agility)
    {
        float atk = mAttrData.GetAttr(Attr_Attack) + agility * RoleMainAttrFactor.Agility2PhysicAttack;
        if (EquipmentNew != null)
        {
            atk += (float)EquipmentNew.Attack;
        }
        return atk;
    }
    
    public float GetDefense(float physique)
    {
        float def = mAttrData.GetAttr(Attr_Defense) + physique * RoleMainAttrFactor.Physique2PhysicDefence;
        if (EquipmentNew != null)
        {
            def += (float)EquipmentNew.Defense;
        }
        return def;
    }
    
    public float GetMagicAttack(float intelligence)
    {
        float atk = mAttrData.GetAttr(Attr_MagicAttack) + intelligence * RoleMainAttrFactor.Intelligence2MagicAttack;
        if (EquipmentNew != null)
        {
            atk += (float)EquipmentNew.MagicAttack;
        }
        return atk;
    }
    
    public float GetMagicDefense(float perception)
    {
        float def = mAttrData.GetAttr(Attr_MagicDefense) + perception * RoleMainAttrFactor.Perception2MagicDefence;
        if (EquipmentNew != null)
        {
            def += (float)EquipmentNew.MagicDefense;
        }
        return def;
    }
    
    public float GetCrit()
    {
        float crit = mAttrData.GetAttr(Attr_Crit);
        if (EquipmentNew != null)
        {
            crit += (float)EquipmentNew.Crit;
        }
        return crit;
    }

	public float GetAttr(int id)
	{
		switch (id)
		{
			case Attr_Power:
				return Power;
			case Attr_Agility:
				return Agility;
			case Attr_Intelligence:
				return Intelligence;
			case Attr_Life:
				return Life;
			case Attr_Attack:
				return Attack;
			case Attr_MagicAttack:
				return MagicAttack;
			case Attr_Defense:
				return Defense;
			case Attr_MagicDefense:
				return MagicDefense;
			case Attr_ArmorPenetration:
				return ArmorPenetration;
			case Attr_Crit:
				// Rate stats are multiplied by 800 before returning, and Accuracy first has 0.99
				// subtracted, so an Accuracy of 1.0 gives about 8. Ids outside the constants fall
				// through to 0.
				return Crit * 800f;
			case Attr_MagicCrit:
				return MagicCrit * 800f;
			case Attr_CritResistance:
				return CritResistance * 800f;
			case Attr_Dodge:
                return Dodge * 800f;
			case Attr_Accuracy:
                return (Accuracy - 0.99f) * 800f;
			case Attr_Lifesteal:
				return Lifesteal;
			case Attr_Heal:
				return Heal * 800f;
			case Attr_Counter:
                return Counter * 800f;
			case Attr_ManaRegeneration:
				return ManaRegeneration;
			case Attr_RageRegeneration:
				return RageRegeneration;
			case Attr_SkillLvUp:
                return SkillLvUp;
			case Attr_MagicPenetration:
				return MagicPenetration;
			case Attr_Physique:
                return Physique;
            case Attr_Perception:
                return Perception;
		}
		return 0;
	}
	#region 与Item System 的交互
	/// <summary>
	/// Base requests do nothing and return -1.
	/// </summary>
	public virtual int RequestAllEquipUp() { return -1; }
	public virtual int RequestStarUp() { return -1; }
	public virtual int RequestLevelUp(int exp, int level, List<VirtualItem> items, int max) { return -1; }
	public virtual int RequestUsePotion(VirtualItem[] items) { return -1; }
	public virtual int RequestQualityUp() { return -1; }

	public virtual int RequestSkillUp(int[] skillInSeq) { return -1; }
	//  type 0 技能重置;1 潜修重置;2 星级重置;3 勋章重置
	public virtual int RequestReset(int functionType, int resetType) { return -1; }

	#endregion

	#region Lua API

    // 保留代理
    [NoToLua]
    public string GetHeroShowPrefabName()
    {
        // Both casings are replaced because Replace is case-sensitive, so Hero01Skin becomes
        // Hero01heroshow. Needs mAvatarData to be set.
        string s = mAvatarData.prefab.Replace("Skin", "heroshow");
        s = s.Replace("skin", "heroshow");
        return s;
    }

	#endregion

	#region Transfer Temp

	[NoToLua]
	public bool IsLocalPlayerFellow { get; set; }

	[NoToLua]
	public bool CheckRelationCondition(int conditionType, int conditionItemId, int conditionValue)
	{
		// Type 0 checks a single item against conditionValue according to its item type. Any other
		// type counts activated relation items and compares that count with conditionValue.
		if (conditionType == 0)
		{
			var itemTable = DataTableMgr.Instance.GetItemTable(conditionItemId);
			if (itemTable == null) { return false; }
			EItemType eItemType = (EItemType)itemTable.ItemType;

			switch (eItemType)
			{
				case EItemType.FELLOW:
                    if (IsLocalPlayerFellow)
                    {
						// Local fellows are checked against the Star of the inventory copy. Remote
						// actors are checked against the second value of the matching
						// RemoteRelationFellowInfo pair.
						var actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(conditionItemId);
						if (actor != null && actor.Star >= conditionValue)
						{
							return true;
						}
                    }
                    else
                    {
                        if (RemoteRelationFellowInfo != null)
                        {
                            for (int i = 0; i < RemoteRelationFellowInfo.Count; i++)
                            {
                                if (RemoteRelationFellowInfo[i][0] == conditionItemId &&
                                    RemoteRelationFellowInfo[i][1] >= conditionValue)
                                {
                                    return true;
                                }
                            }
                        }
                    }
					return false;
				case EItemType.GEM:
					// Passes only when the equipped gem has exactly this id.
					return Gem != null && Gem.ID == conditionItemId;
				case EItemType.SHIP:
					// A missing ShipAdd counts as no unlocked ships. The base ShipAdd is always null.
					return ShipAdd != null && ShipAdd.UnlockShips != null && ShipAdd.UnlockShips.Find(a => a.ID == conditionItemId) != null;
				default:
					return false;
			}
		}
		else
		{
			var relationItems = FellowRelation.CurRelationItems;
            return PocHelper.CheckElementCount<RelationItem>(relationItems, a => a.IsActivated) >= conditionValue;
		}
	}

	[NoToLua]
	public void ClearSkillRunningBattleData()
	{
		// Reading Skills here builds the skills if they have not been built yet.
		if (Skills == null) { return; }
		for (int i = 0; i < Skills.Length; i++)
		{
			if (Skills[i] != null) { Skills[i].ClearRunningData(); }
		}
	}

	[NoToLua]
	public void SetRemoteRelationFellows(int[][] data)
	{
		// Replaces any earlier list and keeps only the first two values of each entry, so every
		// inner array needs at least two. Then every current relation item is marked activated.
		RemoteRelationFellowInfo = new List<int[]>();
		for (int i = 0; i < data.Length; i++)
		{
			RemoteRelationFellowInfo.Add(new[] { data[i][0], data[i][1] });
		}
		var relationItems = FellowRelation.CurRelationItems;
		foreach (var iter in relationItems)
		{
			iter.IsActivated = true;
		}
	}

	[NoToLua]
	public ShipItem GetExpeditionShip()
	{
        if (ShipAdd != null && ShipAdd.UnlockShips != null)
        {
            // A local fellow uses the current ship of the local expedition manager, or 0 when
            // there is none; a remote actor uses RemoteActorExpeditionShipId. Returns the unlocked
            // ship with that id, or null.
            int expeditionShipId = IsLocalPlayerFellow ? (GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr == null || GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.CurrentShip == null
                ? 0 : GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.CurrentShip.ID) : RemoteActorExpeditionShipId;

            foreach (var iter in ShipAdd.UnlockShips)
            {
                if (iter.ID == expeditionShipId)
                {
                    return iter;
                }
            }
        }
		return null;
	}
	#endregion

}
