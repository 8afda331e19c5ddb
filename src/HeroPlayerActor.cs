/*
 * Holds one hero's stats, gear links and server requests on top of PlayerActor. Each displayed
 * attribute is rebuilt on every read: first from table data, level growth, quality and star
 * bonuses, then from relation, adjutant, equipment, gem, ship and book bonuses, using helper
 * objects that are created on first use. Request methods snapshot the 23 attribute slots with
 * SaveCurrentAttr and send an RPC. Their reply handlers apply the server data, call CalcDeltaAttr
 * so CurDeltaAttrs shows what changed, and dispatch an event. ToJson and the Parse methods write
 * and read matching positional JSON arrays for equipment, gem, adjutants, ships, relations and
 * books, and combat power is cached and recomputed only while the data-dirty flag is set.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

//英雄
public class HeroPlayerActor : PlayerActor
{
	/// <summary>
	/// Values stored in mFellowState. Attack, Defense, MagicAttack and MagicDefense apply their
	/// full bonus chain only for FELLOW_STATE_IN_TEAM. The Star setter reaches the cabin's main
	/// fellow only for state 1.
	/// </summary>
	public const int FELLOW_STATE_FREE = 0;//只有炁池称号
	public const int FELLOW_STATE_AS_ADJUTANT = 1;//副官
	/// <summary>
	/// ParseBaseData sets this state for a hero read from a full record. ParseAdjutantData gives
	/// heroes it builds for cabins FELLOW_STATE_AS_ADJUTANT instead.
	/// </summary>
	public const int FELLOW_STATE_IN_TEAM = 2;

	#region field
	/// <summary>
	/// The local player's fellow inventory, bound in Initialize only while the application is
	/// playing. LevelUp and the level reply handlers add this hero's ID to its ExpOverflowFellowIDs
	/// when experience is capped at the top level.
	/// </summary>
	private FellowData mFellowData;

	/// <summary>
	/// Zero-based equipment slots (EquipSeq minus 1) changed by the last successful one-click
	/// enhance reply, with no duplicates. LevelUpedEquipPos exposes it as a fresh array.
	/// </summary>
	private List<int> mPos = new List<int>();
	/// <summary>
	/// Mask combat power from CalculateRoleMaskCombatPower. It is computed once in Initialize, then
	/// recomputed inside CalcCombatPower just before it is added to the total.
	/// </summary>
	private int mRoleMaskCombatFight;
	private int mFellowState;
	/// <summary>
	/// The adjutant cabin holding this hero while it serves as an adjutant. The Star setter uses it
	/// to reach that cabin's main fellow.
	/// </summary>
	private AdjutantCabinItem mCabin;
	/// <summary>
	/// Taken from the fellow inventory's ExpOverflowFellowIDs in Initialize. It is used for the
	/// Contains check before this hero's ID is added to that inventory list.
	/// </summary>
	private List<int> mFellowIDs = new List<int>();
	/// <summary>
	/// Reused by CurDeltaAttrs, which clears and refills it on every read. A dictionary a caller
	/// got earlier changes on the next read.
	/// </summary>
	Dictionary<int, float> mChangeDeltaAttrDict;
	/// <summary>
	/// Pending flag shared by the equipment enhance, star-up, quality-up and reset requests. It is
	/// set before the RPC and cleared first thing in each of their reply handlers.
	/// </summary>
	private bool mbRequesting;//是否在请求服务器
	/// <summary>
	/// Cached result of CalcCombatPower. CombatPower and CompareCombatPower refresh it only while
	/// bDataDirty is set.
	/// </summary>
	protected SInt mCombatPower;//战斗力
	/// <summary>
	/// Separate pending flag for experience potion requests, independent of mbRequesting.
	/// </summary>
	private bool mbRequestingUsePotion;//是否使用物品
	/// <summary>
	/// Change per attribute slot from the last CalcDeltaAttr. Slot i holds the change of GetAttr(i
	/// + 1).
	/// </summary>
	private SFloat[] mDeltaAttrs = new SFloat[23];
	/// <summary>
	/// Snapshot taken by SaveCurrentAttr and moved forward by CalcDeltaAttr, so each delta is
	/// measured against the previous snapshot.
	/// </summary>
	private SFloat[] mCurAttrs = new SFloat[23];
	/// <summary>
	/// Created on first PotentialData read. The seven-argument SetAttribute replaces it outright
	/// with the passed object.
	/// </summary>
	protected RolePotentialData mPotentialData;
	/// <summary>
	/// Set only through EquipGem and DropGem, which also keep the gem's WearFellow in step.
	/// </summary>
	protected GemItem mGem;
	private bool mPrepareFight;
	/// <summary>
	/// Created on the first ResetData read that passes CanReset(0), then reused.
	/// </summary>
	private PlayerActorResetData mResetData;
	/// <summary>
	/// Filled by OnRequestReset with how much each returned item changed. It is cleared at the
	/// start of each successful reward list.
	/// </summary>
	private List<VirtualItem> mResetRewards = new List<VirtualItem>();
	/// <summary>
	/// Created on first FellowRelation read. Nearly every attribute property reads from it.
	/// </summary>
	protected RelationData mFellowRelation;//羁绊信息
	/// <summary>
	/// Created on first EquipmentNew read. It holds the six equipment slots indexed from 0.
	/// </summary>
	protected FellowEquipNew mEquipmentNew;//英雄装备
	/// <summary>
	/// Created on first AdjutantData read. It supplies adjutant flat and proportional bonuses and
	/// the cabin list.
	/// </summary>
	protected FellowAdjutant mFellowAdjutantData;
	/// <summary>
	/// Created on first ShipAdd read unless a value was assigned through the setter first.
	/// </summary>
	protected ShipForFellow mShipForFellow;
	/// <summary>
	/// Used only for heroes the local player doesn't own. BookAdd returns the player's own book for
	/// the player's heroes.
	/// </summary>
	protected BookForFellow mBookForFellow;
	/// <summary>
	/// Built once on the first ExclusiveEquip read and never rebuilt afterwards.
	/// </summary>
	private List<int> mExclusiveEquip = null;
	/// <summary>
	/// Pending flag for skill-up requests only, set in RequestSkillUp and cleared in
	/// OnRequestSkillUp.
	/// </summary>
	private bool bRequestingSkillUp;
	/// <summary>
	/// TimeSync.GameTime of the last skill-up request actually sent. It is used for the 0.3-second
	/// throttle.
	/// </summary>
	private float mLastRequestingSkillUpTime;
	/// <summary>
	/// Index of the first positive entry in the last skill-up request. It stays -1 until a request
	/// with a positive entry is sent, and it is sent back with the reply event.
	/// </summary>
	private int mCurSkillUpIndex = -1;
	#endregion

	/// <summary>
	/// Only passes the ID to the base. No table data is loaded until Initialize runs.
	/// </summary>
	public HeroPlayerActor(int id)
		: base(id)
	{}

	#region getter and setter
	/// <summary>
	/// Builds a sparse view of mDeltaAttrs, keyed by slot index plus 1, so key k holds the change
	/// of GetAttr(k).
	/// </summary>
	public override Dictionary<int, float> CurDeltaAttrs
	{
		get
		{
			if (mChangeDeltaAttrDict == null)
				mChangeDeltaAttrDict = new Dictionary<int, float>();
			else
				mChangeDeltaAttrDict.Clear();
			for (int i = 0; i < 23; i++)
			{
				var change = (float)mDeltaAttrs[i];
				// Only changes of at least 1 in magnitude are listed. A change of -3 is kept,
				// while 0.6 is dropped along with 0, so small fractional gains never show.
				if (change != 0 && Math.Abs(change) >= 1f)
					mChangeDeltaAttrDict.Add(i + 1, change);//注意：此处不是配表属性ID！！！
			}
			Log.D("CurDeltaAttrs:{0}", mChangeDeltaAttrDict.Count);
			return mChangeDeltaAttrDict;
		}
	}

	/// <summary>
	/// 重置返还的道具
	/// </summary>
	public List<VirtualItem> ResetRewards
	{
		get{ return mResetRewards; }
	}

	/// <summary>
	/// 是否在请求服务器
	/// </summary>
	public override bool IsRequesting
	{
		get { return mbRequesting; }
		set { mbRequesting = value; }
	}

	/// <summary>
	/// 战斗力
	/// </summary>
	public override int CombatPower
	{
		get
		{
			// Recomputed only when the data is dirty and the local player counts this hero as a
			// fight member. Otherwise the last cached value is returned even if dirty.
			if(bDataDirty && GameMgr.Instance.LocalPlayerInfo.IsFightMember(ID))
			{
				mCombatPower = CalcCombatPower();
				bDataDirty = false;
			}

			return (int)mCombatPower;
		}
	}

	/// <summary>
	/// 是否正在请求使用经验药水
	/// </summary>
	public override bool RequestingUsePotion
	{
		get{ return mbRequestingUsePotion; }
	}

	/// <summary>
	/// 潜力数据
	/// </summary>
	public override RolePotentialData PotentialData
	{
		get
		{
			// Lazily created so that Life, Attack and the other readers of PotentialData never see
			// null.
			if(mPotentialData == null)
				mPotentialData = new RolePotentialData(this);

			return mPotentialData;
		}
	}

	/// <summary>
	/// 携带的宝石
	/// </summary>
	public override GemItem Gem
	{
		get{ return mGem; }
	}

	/// <summary>
	/// 准备战斗
	/// </summary>
	public override bool PrepareFight
	{
		get{return mPrepareFight;}
		set{ mPrepareFight = value;}
	}

	public override int FellowState
	{
		get { return mFellowState; }
		set { mFellowState = value;}
	}

	/// <summary>
	/// 英雄的星级
	/// </summary>
	public override int Star
	{
		get
		{
			// A stored star of 0 or below reads as 1 and is written back.
			if(mStar <= 0)
				mStar = 1;

			return mStar;
		}
		set
		{
			// Only a real change does any work. The new value is stored and then clamped, so with
			// MaxStar 5 a value of 7 stores 5.
			if (mStar != value)
			{
				mStar = value;

				if(mStar > MaxStar)
					mStar = MaxStar;

				// Team fight power is flagged dirty, and the adjutant cascade runs, only when the
				// local player exists and counts this hero as a fight member.
				if(GameMgr.Instance.LocalPlayerInfo != null && GameMgr.Instance.LocalPlayerInfo.IsFightMember(ID))
				{
					GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;

					// While this hero is an adjutant (state 1) sitting in a cabin, the cabin's
					// main fellow recomputes its star master level after the change.
					if(mCabin != null && mFellowState == 1)
					{
						var player = mCabin.MainFellow;
						if(player != null) player.AdjutantData.SetStarMasterLevel();
					}
				}
			}
		}
	}

	/// <summary>
	/// 属于副官时，所在的副官柜
	/// </summary>
	public override AdjutantCabinItem Cabin
	{
		get{ return mCabin; }
		set{ mCabin = value; }
	}

	/// <summary>
	/// 灵魂个数
	/// </summary>
	public override int Soul
	{
		get
		{
			// Soul fragments are read as an inventory item whose id is 10000 plus the hero ID, so
			// hero 25 reads item 10025. CanStarUp opens the find-path dialog for the same id.
			var inventory = GameMgr.Instance.LocalPlayerInfo.Inventory;
			return inventory.GetItemQuantity(10000 + ID);
		}
	}

	/// <summary>
	/// 升星所需的灵魂数量
	/// </summary>
	public override int SoulMax
	{
		get
		{
			// Returns -1 at MaxStar. Otherwise the soul table gives the amount for the current
			// star, the same amount CanStarUp requires.
			if(Star == MaxStar)
				return -1;

			return SoulInfo.Instance.GetSoul(ID, Star);
		}
	}

	public override int SoulToFellow
	{
		get{
			// Sums the soul table for stars 0 through Star - 1, so Star 3 adds the entries for 0,
			// 1 and 2. A zero sum reads as 1.
			int count = 0;
			for(int i=0;i<Star;i++)
			{
				count += SoulInfo.Instance.GetSoul(ID, i);
			}
			if (count == 0) return 1;
			return count;
		}
	}
	/// <summary>
	/// 重置相关数据
	/// </summary>
	public override PlayerActorResetData ResetData
	{
		get
		{
			// Returns null whenever CanReset(0) fails. Once created, the same instance is returned
			// on every passing read.
			if (CanReset(0))
			{
				if (mResetData == null)
					mResetData = new PlayerActorResetData(this);
				return mResetData;
			}
			return null;
		}
	}
		
	#region 英雄有用的
	/// <summary>
	/// 羁绊信息
	/// </summary>
	public override RelationData FellowRelation
	{
		get
		{
			if (mFellowRelation == null)
			{
				mFellowRelation = new RelationData(this);
			}
			return mFellowRelation;
		}
	}

	/// <summary>
	/// 装备
	/// </summary>
	public override FellowEquipNew EquipmentNew
	{
		get
		{
			if (mEquipmentNew == null)
			{
				mEquipmentNew = new FellowEquipNew(this);
			}
			return mEquipmentNew;
		}
	}

	/// <summary>
	/// 副官相关
	/// </summary>
	public override FellowAdjutant AdjutantData
	{
		get
		{
			if (mFellowAdjutantData == null)
			{
				mFellowAdjutantData = new FellowAdjutant(this);
			}
			return mFellowAdjutantData;
		}
	}

	/// <summary>
	/// 副官舰船相关的东西
	/// </summary>
	public override ShipForFellow ShipAdd {
		get {
			if (mShipForFellow == null)
			{
				mShipForFellow = new ShipForFellow(this);
			}
			return mShipForFellow;
		}
		set
		{
			mShipForFellow = value;
		}
	}

	public override BookForFellow BookAdd {
		get {
			// The player's own heroes get the player-wide book, and the setter has no effect on
			// what they read. Other heroes get a per-hero book created on first read.
			if (IsLocalPlayerFellow)
			{
				return GameMgr.Instance.LocalPlayerInfo.BookAdd;
			}
			else if (mBookForFellow == null)
			{
				mBookForFellow = new BookForFellow(this);
			}
			return mBookForFellow;
		}
		set
		{
			mBookForFellow = value;
		}
	}

	/// <summary>
	/// 转职专属装备
	/// </summary>
	public override List<int> ExclusiveEquip
	{
		get{
			// Returns the cached list after the first build, so table changes made later are not
			// seen.
			if (mExclusiveEquip != null) return mExclusiveEquip;

			mExclusiveEquip = new List<int>();
			var equipTables = DataTableMgr.Instance.GetTableByName("equip");
			foreach(KeyValuePair<int,TableBase> kp in equipTables){
				var table = (EquipTable)kp.Value;
				// Collects equip table rows whose ExclusiveId equals this hero's ID, skipping ids
				// already collected.
				if (table.ExclusiveId == ID && !mExclusiveEquip.Contains(table.id)){
					mExclusiveEquip.Add(table.id);
				}
				// Stops scanning once six ids are found, in the table's enumeration order.
				if (mExclusiveEquip.Count >= 6) break;
			}

			return mExclusiveEquip;
		}
	}

	#endregion
	public override int CompareCombatPower{
		get
		{
			// Unlike CombatPower, this recomputes when dirty whether or not the hero is a fight
			// member. Both share mCombatPower and bDataDirty, so whichever is read first clears
			// the flag for the other.
			if(bDataDirty)
			{
				mCombatPower = CalcCombatPower();
				bDataDirty = false;
			}

			return (int)mCombatPower;
		}
	}
		
	public override int[] LevelUpedEquipPos
	{
		// Returns a new array on each read, so callers can't change mPos through it.
		get { return mPos.ToArray(); }
	}
	#endregion

	#region 属性
	/// <summary>
	/// Power is built in layers: own value, then the relation flat bonus and scale, then flat
	/// bonuses from adjutant, equipment, gem and ship, then one summed multiplier, then the book
	/// bonus. The other primary stats follow the same order.
	/// </summary>
	public override float Power
	{
		get
		{
            // The value is kept in SFloat between steps. Every step converts it to float, adds or
            // multiplies, and converts it back.
            SFloat power = (SFloat)0f;
            // Own value: table base, growth for each level above 1, quality bonus, and the
            // star-dependent soul bonus. Level 1 adds no growth and level 10 adds 9 × GrowPower.
            // GetOwnAttr(1) returns exactly this part.
            power = (SFloat)(mAttrData.GetAttr(EnumInfo.CharacterAttribute.Power) + (mLevel - 1) * GrowPower + mQualityData.Power + SoulInfo.Instance.GetExtraAttr(ID, Star, EnumInfo.CharacterAttribute.Power));
			// The relation flat bonus is added before the relation scale is applied, so the scale
			// also multiplies it. Base 100 with flat 10 and scale 0.2 gives 132.
			power = (SFloat)(((float)power + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_FORCE)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_FORCE)));
			power = (SFloat)((float)power + AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Power));
			power = (SFloat)((float)power + EquipmentNew.Power);
			if (mGem != null) power = (SFloat)((float)power + mGem.GetAttr(EnumInfo.CharacterAttribute.Power));
			power = (SFloat)((float)power + ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Power));
			// Equipment group, ship, exclusive equipment and adjutant scales are summed into one
			// multiplier, not compounded. 150 with scales of 0.1 and 0.1 becomes 180, not 181.5.
			power = (SFloat)((float)power * (1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Power) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Power) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Power) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Power)
				));

			// The book comes last. The player's own hero uses the player-wide book only once the
			// book store function is unlocked. Other players' heroes use their own BookAdd, and
			// only when it holds at least one value or scale entry.
			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				power = (SFloat)((float)power + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Power));
				power = (SFloat)((float)power * (1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Power)));
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				power = (SFloat)((float)power + BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Power));
				power = (SFloat)((float)power * (1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Power)));
			}

			return (float)power;
		}
	}

	/// <summary>
	/// Same layering as Power, in plain float. The fully buffed Agility also seeds Attack through
	/// Agility2PhysicAttack.
	/// </summary>
	public override float Agility
	{
		get
		{
			float agility = 0;
			// Own part is identical to GetOwnAttr(2).
			agility = mAttrData.GetAttr(EnumInfo.CharacterAttribute.Agility) + (mLevel - 1) * GrowAgility + mQualityData.Agility + SoulInfo.Instance.GetExtraAttr(ID, Star, EnumInfo.CharacterAttribute.Agility);
			agility = (agility + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_AGILITY)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_AGILITY));
			agility += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Agility);
			agility += EquipmentNew.Agility;
			if (mGem != null) agility += mGem.GetAttr(EnumInfo.CharacterAttribute.Agility);
			agility += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Agility);
			agility *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Agility) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Agility) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Agility) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Agility);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				agility += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Agility);
				agility *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Agility);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				agility += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Agility);
				agility *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Agility);
			}
			return agility;
		}
	}

	/// <summary>
	/// Same layering as Power. The fully buffed Intelligence seeds MagicAttack through
	/// Intelligence2MagicAttack.
	/// </summary>
	public override float Intelligence
	{
		get
		{
			float intelligence = 0;
			// The quality bonus for this stat comes from mQualityData.Magic. GetOwnAttr(3) returns
			// the same own part.
			intelligence = mAttrData.GetAttr(EnumInfo.CharacterAttribute.Intelligence) + (mLevel - 1) * GrowIntelligence + mQualityData.Magic + SoulInfo.Instance.GetExtraAttr(ID, Star, EnumInfo.CharacterAttribute.Intelligence);
			intelligence = (intelligence + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_INTELLIGENCE)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_INTELLIGENCE));
			intelligence += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Intelligence);
			intelligence += EquipmentNew.Intelligence;
			if (mGem != null) intelligence += mGem.GetAttr(EnumInfo.CharacterAttribute.Intelligence);
			intelligence += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Intelligence);
			intelligence *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Intelligence) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Intelligence) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Intelligence) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Intelligence);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				intelligence += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Intelligence);
				intelligence *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Intelligence);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				intelligence += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Intelligence);
				intelligence *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Intelligence);
			}
			return intelligence;
		}
	}

	/// <summary>
	/// Same layering as Power. The fully buffed Physique seeds Defense through
	/// Physique2PhysicDefence, and GetOwnAttr(22) returns its own part.
	/// </summary>
	public override float Physique
	{
		get
		{
			float physique = 0;
			physique = mAttrData.GetAttr(EnumInfo.CharacterAttribute.Physique) + (mLevel - 1) * GrowPhysique + mQualityData.Physique + SoulInfo.Instance.GetExtraAttr(ID, Star, EnumInfo.CharacterAttribute.Physique);
			physique = (physique + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_PHYSIQUE)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_PHYSIQUE));
			physique += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Physique);
			physique += EquipmentNew.Physique;
			if (mGem != null) physique += mGem.GetAttr(EnumInfo.CharacterAttribute.Physique);
			physique += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Physique);
			physique *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Physique) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Physique) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Physique) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Physique);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				physique += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Physique);
				physique *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Physique);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				physique += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Physique);
				physique *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Physique);
			}
			return physique;
		}
	}

	/// <summary>
	/// Same layering as Power. The fully buffed Perception seeds MagicDefense through
	/// Perception2MagicDefence, and GetOwnAttr(23) returns its own part.
	/// </summary>
	public override float Perception
	{
		get
		{
			float perception = 0;
			perception = mAttrData.GetAttr(EnumInfo.CharacterAttribute.Perception) + (mLevel - 1) * GrowPerception + mQualityData.Perception + SoulInfo.Instance.GetExtraAttr(ID, Star, EnumInfo.CharacterAttribute.Perception);
			perception = (perception + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_PERCEPTION)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_PERCEPTION));
			perception += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Perception);
			perception += EquipmentNew.Perception;
			if (mGem != null) perception += mGem.GetAttr(EnumInfo.CharacterAttribute.Perception);
			perception += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Perception);
			perception *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Perception) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Perception) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Perception) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Perception);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				perception += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Perception);
				perception *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Perception);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				perception += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Perception);
				perception *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Perception);
			}
			return perception;
		}
	}

	public override int Life
	{
		get
		{
            // Life reads 0 while no attribute data exists. The other attribute properties have no
            // such guard.
            if (mAttrData == null)
            {
                return 0;
            }
			// Uses the fully buffed Power property, so any change to Power's bonuses also moves
			// Life.
			double life = mAttrData.GetAttr(EnumInfo.CharacterAttribute.Life) + Power * RoleMainAttrFactor.Power2Life;
            life = (life + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_LIFE)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_LIFE));
			life += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Life);
			// The potential life bonus is added with the flat equipment bonus, so the summed
			// multiplier below also scales it.
			life += EquipmentNew.Life + PotentialData.Life;
            if (mGem != null) life += mGem.GetAttr(EnumInfo.CharacterAttribute.Life);
			life += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Life);
			// Accumulates in double and is converted to int only at the end.
			life *= 1d +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Life) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Life) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Life) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Life);
			
			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				life += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Life);
				life *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Life);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				life += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Life);
				life *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Life);
			}
			// Math.Round on a double rounds halves to even, so 1234.5 gives 1234 and 1235.5 gives
			// 1236.
			return (int)Math.Round(life);
		}
	}

	public override float Attack
	{
		get
		{
			// Starts from the table base plus the share converted from the fully buffed Agility.
			float attack = mAttrData.GetAttr(EnumInfo.CharacterAttribute.Attack) + Agility * RoleMainAttrFactor.Agility2PhysicAttack;
			
			// The Attack-specific relation, adjutant, equipment, gem, ship and book bonuses apply
			// only to a hero in a team.
			if (mFellowState == FELLOW_STATE_IN_TEAM) {
				attack = (attack + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_ATTACK)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_ATTACK));
				attack += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Attack);
				attack += EquipmentNew.Attack + PotentialData.Attack;
				if (mGem != null) attack += mGem.GetAttr(EnumInfo.CharacterAttribute.Attack);
				attack += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Attack);
				attack *= 1f +
					EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Attack) + 
					ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Attack) + 
					EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Attack) + 
					AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Attack);
				if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
				{
					attack += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Attack);
					attack *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Attack);
				}
				else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
				{
					attack += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Attack);
					attack *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Attack);
				}
			}else{
				// A free hero or an adjutant gets only the potential bonus on top of the base and
				// the Agility share. Agility itself still carries its own bonuses.
				attack += PotentialData.Attack;
			}

			return attack;
		}
	}

	public override float Defense
	{
		get
		{
			// Table base plus the share converted from the fully buffed Physique. As with Attack,
			// the Defense-specific bonuses apply only in a team.
			float defense = mAttrData.GetAttr(EnumInfo.CharacterAttribute.Defense) + Physique * RoleMainAttrFactor.Physique2PhysicDefence;

			if(mFellowState == FELLOW_STATE_IN_TEAM)
            {
				defense = (defense + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_DEFENCE)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_DEFENCE));
				defense += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Defense);
				defense += EquipmentNew.Defense + PotentialData.Defense;
				if (mGem != null) defense += mGem.GetAttr(EnumInfo.CharacterAttribute.Defense);
				defense += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Defense);
				defense *= 1f +
					EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Defense) + 
					ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Defense) + 
					EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Defense) + 
					AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Defense);

				if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
				{
					defense += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Defense);
					defense *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Defense);
				}
				else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
				{
					defense += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Defense);
					defense *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Defense);
				}
			}else{
				// Outside a team, only the potential defense is added.
				defense += PotentialData.Defense;
			}

			return defense;
		}
	}

	public override float MagicAttack
	{
		get
		{
			// Table base plus the share converted from the fully buffed Intelligence, with
			// team-only bonuses as in Attack.
			float magicAttack = mAttrData.GetAttr(EnumInfo.CharacterAttribute.MagicAttack) + Intelligence * RoleMainAttrFactor.Intelligence2MagicAttack;
			
			if(mFellowState == FELLOW_STATE_IN_TEAM)
			{
				magicAttack = (magicAttack + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_MAGICATTACK)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_MAGICATTACK));
				magicAttack += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.MagicAttack);
				magicAttack += EquipmentNew.MagicAttack + PotentialData.MagicAttack;
				if (mGem != null) magicAttack += mGem.GetAttr(EnumInfo.CharacterAttribute.MagicAttack);
				magicAttack += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicAttack);
				magicAttack *= 1f +
					EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.MagicAttack) + 
					ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicAttack) + 
					EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.MagicAttack) + 
					AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.MagicAttack);
				if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
				{
					magicAttack += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicAttack);
					magicAttack *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicAttack);
				}
				else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
				{
					magicAttack += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicAttack);
					magicAttack *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicAttack);
				}
			}else{
				magicAttack += PotentialData.MagicAttack;
			}
			
			return magicAttack;
		}
	}

	public override float MagicDefense
	{
		get
		{
			// Table base plus the share converted from the fully buffed Perception, with team-only
			// bonuses as in Attack.
			float magicDefence = mAttrData.GetAttr(EnumInfo.CharacterAttribute.MagicDefense) + Perception * RoleMainAttrFactor.Perception2MagicDefence;
			
			if(mFellowState == FELLOW_STATE_IN_TEAM)
			{
				magicDefence = (magicDefence + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_MAGIC_DEFENCE)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_MAGIC_DEFENCE));
				magicDefence += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.MagicDefense);
				magicDefence += EquipmentNew.MagicDefense + PotentialData.MagicDefense;
				if (mGem != null) magicDefence += mGem.GetAttr(EnumInfo.CharacterAttribute.MagicDefense);
				magicDefence += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicDefense);
				magicDefence *= 1f +
					EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.MagicDefense) + 
					ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicDefense) + 
					EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.MagicDefense) + 
					AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.MagicDefense);

				if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
				{
					magicDefence += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicDefense);
					magicDefence *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicDefense);
				}
				else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
				{
					magicDefence += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicDefense);
					magicDefence *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicDefense);
				}
			}else{
				magicDefence += PotentialData.MagicDefense;
			}
			
			return magicDefence;
		}
	}

	public override float Crit
	{
		get
		{
			// Crit and the stats after it don't check the fellow state, so every bonus applies
			// whether or not the hero is in a team.
			float crit = mAttrData.GetAttr(EnumInfo.CharacterAttribute.Crit);
			crit = (crit + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_CRIT)) * (1f +FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_CRIT));
			crit += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Crit);
			crit += EquipmentNew.Crit;
			if (mGem != null) crit += mGem.GetAttr(EnumInfo.CharacterAttribute.Crit);
			crit += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Crit);
			crit *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Crit) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Crit) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Crit) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Crit);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				crit += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Crit);
				crit *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Crit);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				crit += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Crit);
				crit *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Crit);
			}
			return crit;
		}
	}

	public override float CritResistance
	{
		get
		{
			// There is no table base here, so the first step reduces to the relation flat bonus
			// times (1 + relation scale). ArmorPenetration, MagicCrit, Lifesteal, Dodge, Counter,
			// Heal and the regeneration and penetration stats start the same way.
			float critResistance = 0;
			critResistance = (critResistance + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_CRITRESISTANCE)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_CRITRESISTANCE));
			critResistance += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.CritResistance);
			critResistance += EquipmentNew.CritResistance;
			if (mGem != null) critResistance += mGem.GetAttr(EnumInfo.CharacterAttribute.CritResistance);
			critResistance += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.CritResistance);
			critResistance *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.CritResistance) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.CritResistance) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.CritResistance) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.CritResistance);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				critResistance += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.CritResistance);
				critResistance *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.CritResistance);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				critResistance += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.CritResistance);
				critResistance *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.CritResistance);
			}
			return critResistance;
		}
	}

	public override float ArmorPenetration
	{
		get
		{
			float armorPenetration = 0;
			armorPenetration = (armorPenetration + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_ARMOR_PENETRATION)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_ARMOR_PENETRATION));
			armorPenetration += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.ArmorPenetration);
			armorPenetration += EquipmentNew.ArmorPenetration;
			if (mGem != null) armorPenetration += mGem.GetAttr(EnumInfo.CharacterAttribute.ArmorPenetration);
			armorPenetration += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.ArmorPenetration);
			armorPenetration *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.ArmorPenetration) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.ArmorPenetration) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.ArmorPenetration) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.ArmorPenetration);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				armorPenetration += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.ArmorPenetration);
				armorPenetration *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.ArmorPenetration);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				armorPenetration += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.ArmorPenetration);
				armorPenetration *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.ArmorPenetration);
			}
			return armorPenetration;
		}
	}

	public override float MagicCrit
	{
		get
		{
			float magicCrit = 0;
			magicCrit = (magicCrit + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_MAGIC_CRIT)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_MAGIC_CRIT));
			magicCrit += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.MagicCrit);
			magicCrit += EquipmentNew.MagicCrit;
			if (mGem != null) magicCrit += mGem.GetAttr(EnumInfo.CharacterAttribute.MagicCrit);
			magicCrit += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicCrit);
			magicCrit *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.MagicCrit) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicCrit) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.MagicCrit) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.MagicCrit);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				magicCrit += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicCrit);
				magicCrit *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicCrit);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				magicCrit += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicCrit);
				magicCrit *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicCrit);
			}
			return magicCrit;
		}
	}

	public override float Lifesteal
	{
		get
		{
			float lifesteal = 0;
			lifesteal = (lifesteal + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_LIFE_STEAL)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_LIFE_STEAL));
			lifesteal += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Lifesteal);
			lifesteal += EquipmentNew.Lifesteal;
			if (mGem != null) lifesteal += mGem.GetAttr(EnumInfo.CharacterAttribute.Lifesteal);
			lifesteal += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Lifesteal);
			lifesteal *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Lifesteal) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Lifesteal) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Lifesteal) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Lifesteal);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				lifesteal += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Lifesteal);
				lifesteal *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Lifesteal);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				lifesteal += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Lifesteal);
				lifesteal *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Lifesteal);
			}
			return lifesteal;
		}
	}

	public override float Accuracy
	{
		get
		{
			// Starts from a fixed 0.99 rather than a table value. GetOwnAttr(14) reports the
			// matching 99 on the ×100 scale used by its other rate cases.
			float accuracy = 0.99f;//该属性暂时策划没有消费
			accuracy = (accuracy + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_ACCURACY)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_ACCURACY));
			accuracy += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Accuracy);
			accuracy += EquipmentNew.Accuracy;
			if (mGem != null) accuracy += mGem.GetAttr(EnumInfo.CharacterAttribute.Accuracy);
			accuracy += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Accuracy);
			accuracy *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Accuracy) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Accuracy) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Accuracy) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Accuracy);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				accuracy += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Accuracy);
				accuracy *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Accuracy);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				accuracy += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Accuracy);
				accuracy *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Accuracy);
			}
			return accuracy;
		}
	}

	public override float Dodge
	{
		get
		{
			float dodge = 0;
			dodge = (dodge + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_DODGE)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_DODGE));
			dodge += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Dodge);
			dodge += EquipmentNew.Dodge;
			if (mGem != null) dodge += mGem.GetAttr(EnumInfo.CharacterAttribute.Dodge);
			dodge += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Dodge);
			dodge *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Dodge) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Dodge) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Dodge) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Dodge);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				dodge += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Dodge);
				dodge *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Dodge);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				dodge += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Dodge);
				dodge *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Dodge);
			}
			return dodge;
		}
	}

	public override float Counter
	{
		get
		{
			float counter = 0;
			counter = (counter + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_COUNTER)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_COUNTER));
			counter += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Counter);
			counter += EquipmentNew.Counter;
			if (mGem != null) counter += mGem.GetAttr(EnumInfo.CharacterAttribute.Counter);
			counter += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Counter);
			counter *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Counter) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Counter) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Counter) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Counter);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				counter += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Counter);
				counter *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Counter);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				counter += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Counter);
				counter *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Counter);
			}
			return counter;
		}
	}

	public override float Heal
	{
		get
		{
			float heal = 0;
			heal = (heal + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_HEAL)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_HEAL));
			heal += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.Heal);
			heal += EquipmentNew.Heal;
			if (mGem != null) heal += mGem.GetAttr(EnumInfo.CharacterAttribute.Heal);
			heal += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.Heal);
			heal *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.Heal) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.Heal) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.Heal) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.Heal);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				heal += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Heal);
				heal *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Heal);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				heal += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.Heal);
				heal *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.Heal);
			}
			return heal;
		}
	}

	public override float ManaRegeneration
	{
		get
		{
			float manaRegeneration = 0;
			manaRegeneration = (manaRegeneration + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_MANA_REGENERATION)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_MANA_REGENERATION));
			manaRegeneration += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.ManaRegeneration);
			manaRegeneration += EquipmentNew.ManaRegeneration;
			if (mGem != null) manaRegeneration += mGem.GetAttr(EnumInfo.CharacterAttribute.ManaRegeneration);
			manaRegeneration += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.ManaRegeneration);
			manaRegeneration *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.ManaRegeneration) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.ManaRegeneration) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.ManaRegeneration) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.ManaRegeneration);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				manaRegeneration += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.ManaRegeneration);
				manaRegeneration *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.ManaRegeneration);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				manaRegeneration += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.ManaRegeneration);
				manaRegeneration *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.ManaRegeneration);
			}
			return manaRegeneration;
		}
	}

	public override float RageRegeneration
	{
		get
		{
			float rageRegeneration = 0;
			rageRegeneration = (rageRegeneration + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_RAGE_REGENERATION)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_RAGE_REGENERATION));
			// Adds equipment before adjutant, unlike the other stats. The sum is the same either
			// way.
			rageRegeneration += EquipmentNew.RageRegeneration;
			rageRegeneration += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.RageRegeneration);
			if (mGem != null) rageRegeneration += mGem.GetAttr(EnumInfo.CharacterAttribute.RageRegeneration);
			rageRegeneration += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.RageRegeneration);
			rageRegeneration *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.RageRegeneration) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.RageRegeneration) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.RageRegeneration) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.RageRegeneration);

			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				rageRegeneration += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.RageRegeneration);
				rageRegeneration *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.RageRegeneration);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				rageRegeneration += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.RageRegeneration);
				rageRegeneration *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.RageRegeneration);
			}
			return rageRegeneration;
		}
	}

	public override float MagicPenetration
	{
		get
		{
			float magicPenetration = 0;
			magicPenetration = (magicPenetration + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_MAGIC_PENETRATION)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_MAGIC_PENETRATION));
			magicPenetration += AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.MagicPenetration);
			magicPenetration += EquipmentNew.MagicPenetration;
			if (mGem != null) magicPenetration += mGem.GetAttr(EnumInfo.CharacterAttribute.MagicPenetration);
			magicPenetration += ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicPenetration);
			magicPenetration *= 1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.MagicPenetration) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicPenetration) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.MagicPenetration) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.MagicPenetration);
			
			if (IsLocalPlayerFellow && UIManager.Instance.CheckFunction(FunctionMgr.ID_BOOK_STORE))
			{
				magicPenetration += GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicPenetration);
				magicPenetration *= 1f + GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicPenetration);
			}
			else if (!IsLocalPlayerFellow && (BookAdd.GetAllAttrScaleCount() + BookAdd.GetAllAttrValueCount()) != 0)
			{
				magicPenetration += BookAdd.GetAttValue(EnumInfo.CharacterAttribute.MagicPenetration);
				magicPenetration *= 1f + BookAdd.GetAttScale(EnumInfo.CharacterAttribute.MagicPenetration);
			}
			return magicPenetration;
		}
	}

	public override int SkillLvUp
	{
		get
		{ 
			// Each step is cast to int, so fractions are truncated as it goes. A relation bonus of
			// 1.8 adds 1 and an adjutant bonus of 0.5 adds nothing. This stat has no book step.
			int skillLv = 0;
			// The relation bonus is read under ATTR_CHAPTER_EXP.
			skillLv = (int)((skillLv + FellowRelation.GetRelationAttributeValue(RelationAttributeItem.ATTR_CHAPTER_EXP)) * (1f + FellowRelation.GetRelationAttributeScale(RelationAttributeItem.ATTR_CHAPTER_EXP)));
			skillLv += (int)(AdjutantData.GetAttributeAddValue(EnumInfo.CharacterAttribute.SkillLvUp));
			skillLv += (int)(EquipmentNew.SkillLvUp);
			if (mGem != null) skillLv += (int)mGem.GetAttr(EnumInfo.CharacterAttribute.SkillLvUp);
			skillLv += (int)ShipAdd.GetAttValue(EnumInfo.CharacterAttribute.SkillLvUp);
			skillLv = (int)(skillLv * (1f +
				EquipmentNew.GetGroupAttScale(EnumInfo.CharacterAttribute.SkillLvUp) + 
				ShipAdd.GetAttScale(EnumInfo.CharacterAttribute.SkillLvUp) + 
				EquipmentNew.GetExclusiveAttScale(EnumInfo.CharacterAttribute.SkillLvUp) + 
				AdjutantData.GetAttributeAddProportion(EnumInfo.CharacterAttribute.SkillLvUp)
				));

			return skillLv;
		}
	}
	#endregion

	/// <summary>
	/// 初始化英雄数据
	/// </summary>
	public override void Initialize(int id, int level)
	{
		// The base runs first, then all hero table data is loaded fresh. Experience, star and
		// quality are reset, so ParseBaseData calls this before applying parsed values.
		base.Initialize(id, level);
		mAttrData = new RoleAttributeData(id);
		// Invalid table data stops here. Growth, avatar, experience, star, quality and skills are
		// left as they were, and valid is not recomputed by this method.
		if (!mAttrData.valid)
			return;

		mGrowAttributeData = new RoleGrowAttributeData(id);
		mAvatarData = new AvatarData(mAttrData.avatarID);
		mExp = (SInt)0;
		SetMaxExp(level);
		// Star comes from the table and quality restarts at 1. The quality bonus data is loaded
		// for quality 1 so the attribute properties have an mQualityData to read.
		mStar = mAttrData.star;
		mQuality = 1;
		GetRoleQualityUpAttributeData(mQuality);
		InitializeSkill();
		mRoleMaskCombatFight = CalculateRoleMaskCombatPower();
		valid = mAttrData.valid && mAvatarData.valid && mGrowAttributeData.valid;

		// When not playing, the fellow inventory is not bound and DataDirty is not set.
		if (Application.isPlaying)
		{
			mFellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
			mFellowIDs = mFellowData.ExpOverflowFellowIDs;
			DataDirty = true;
		}
	}

	/// <summary>
	/// 设置等级、星级、品阶和技能等级
	/// </summary>
	public override void SetAttribute(int level, int star, int quality, int[] skillLv)
	{
		// Writes fields directly and bypasses the Star setter, so it neither marks data dirty nor
		// reaches the adjutant cascade. Star is clamped to MaxStar and quality to 5, and low
		// values pass unchanged.
		mLevel = (SInt)level;
		mStar = star;
		if (star > MaxStar)
			mStar = MaxStar;

		mQuality = quality;
		if (quality > 5)
			mQuality = 5;

		// The quality bonus is reloaded so the attribute properties use the new quality.
		GetRoleQualityUpAttributeData(mQuality);
		// Fills four skill slots. Slots beyond skillLv's length are set to 0 and empty slots are
		// skipped, so {10, 8} leaves slots 2 and 3 at 0.
		for (int i = 0; i < 4; i++)
		{
			if (SkillInSeq[i] != null)
			{
				if (i < skillLv.Length)
					SkillInSeq[i].Level = skillLv[i];
				else
					SkillInSeq[i].Level = 0;
			}
		}
	}

	public override void SetAttribute(int level, int star, int quality, int[] skillLv, RolePotentialData potential, int[] equipid, int[] equiplevel)
	{
		// Potential data is replaced by the passed object, and equipment goes through
		// WearEquipment, which needs exactly six ids.
		SetAttribute(level, star, quality, skillLv);
		mPotentialData = potential;
		WearEquipment(equipid, equiplevel);
	}

	/// <summary>
	/// 按等级设置满技能
	/// </summary>
	public override void SetAttributeWithFullSkill(int level, int star, int quality)
	{
		int[] skillLv = new int[4];
		skillLv[0] = level;
		skillLv[1] = level;
		// Slot 2 opens at quality 3 and slot 3 at quality 4. Level 45 at quality 4 gives {45, 45,
		// 26, 6}. Level 30 at quality 3 gives {30, 30, 11, 0}. Levels up to 19 or 39 give 1 in
		// those slots.
		if (quality >= 3)
			skillLv[2] = level <= 19 ? 1 : level - 19;
		else
			skillLv[2] = 0;

		if (quality >= 4)
			skillLv[3] = level <= 39 ? 1 : level - 39;
		else
			skillLv[3] = 0;

		SetAttribute(level, star, quality, skillLv);
	}

	/// <summary>
	/// 增加经验升级
	/// </summary>
	public override void LevelUp(int exp)
	{
		// Nothing happens once both level and experience are at their caps.
		if (Level == LevelMax && Exp == ExpMax)
			return;

		// Each pass consumes one whole ExpMax of the current level and moves up a level. At level
		// 5 with ExpMax 100 and exp 250, the first pass leaves 150 at level 6.
		while (exp > ExpMax)
		{
			exp -= ExpMax;
			if (Level < LevelMax)
			{
				Level += 1;
				SetMaxExp(Level);
			}
			else
			{
				// At the level cap the remaining experience is dropped, experience is pinned to
				// ExpMax, and the hero is recorded as overflowed once.
				Exp = ExpMax;
				exp = 0;
				if (!mFellowIDs.Contains(ID)) mFellowData.ExpOverflowFellowIDs.Add(ID);
				break;
			}
		}

		if (exp != 0)
		{
			// Adds the remainder and wraps past ExpMax by subtracting it.
			Exp = Exp + exp < ExpMax ? Exp + exp : Exp + exp - ExpMax;
			// This is true exactly when the sum wrapped with the old Exp below ExpMax. Exp 80,
			// ExpMax 100 and exp 50 gives Exp 30, which is below 50, so the level goes up. Exp 20
			// with exp 50 gives 70 and no level change.
			if (Exp < exp)
			{
				if (Level < LevelMax)
				{
					Level += 1;
					SetMaxExp(Level);
				}
				else
				{
					Exp = ExpMax;
					if (!mFellowIDs.Contains(ID)) mFellowData.ExpOverflowFellowIDs.Add(ID);
				}
			}
		}
	}

	/// <summary>
	/// 推荐装备
	/// </summary>
	public override List<int> GetRecommendEquipIDs(int currentEquipID, int pos)
	{
		List<int> result = new List<int>();
		// The recommendation table is looked up by this hero's id. Without a row the result is an
		// empty list.
		HeroEquipmentRecommendationTable table = DataTableMgr.Instance.GetHeroEquipmentRecommendationTable(mId);
		if (table != null)
		{
			// The current item is inspected only for its quality. Any id whose type is not EQUIP
			// counts as quality 2.
			EquipItemNew currentEquip = new EquipItemNew(currentEquipID, 1);
			int quality = 2;
			if (currentEquip.Type == (int)EItemType.EQUIP)
				quality = currentEquip.Quality;

			List<int> candidates = new List<int>();
			SceneData sceneMgr = GameMgr.Instance.LocalPlayerInfo.SceneMgr;
			int normalTurn = sceneMgr.GetCurrentTurn(SceneData.SCENE_TYPE_COMMON);
			int eliteTurn = sceneMgr.GetCurrentTurn(SceneData.SCENE_TYPE_ELITE);

			// The tier lists share one order, green at 0 through exclusive at 4. Quality 2 maps to
			// index 0, so the starting index is quality - 2.
			List<List<int>> equipLists = new List<List<int>>();
			equipLists.Add(table.EquipmentGreen);
			equipLists.Add(table.EquipmentBlue);
			equipLists.Add(table.EquipmentPurple);
			equipLists.Add(table.EquipmentOrange);
			equipLists.Add(table.EquipmentExclusive);

			List<List<int>> normalRanges = new List<List<int>>();
			normalRanges.Add(table.EquipmentGreenNormalSceneRange);
			normalRanges.Add(table.EquipmentBlueNormalSceneRange);
			normalRanges.Add(table.EquipmentPurpleNormalSceneRange);
			normalRanges.Add(table.EquipmentOrangeNormalSceneRange);
			normalRanges.Add(table.EquipmentExclusiveNormalSceneRange);

			List<List<int>> eliteRanges = new List<List<int>>();
			eliteRanges.Add(table.EquipmentGreenEliteSceneRange);
			eliteRanges.Add(table.EquipmentBlueEliteSceneRange);
			eliteRanges.Add(table.EquipmentPurpleEliteSceneRange);
			eliteRanges.Add(table.EquipmentOrangeEliteSceneRange);
			eliteRanges.Add(table.EquipmentExclusiveEliteSceneRange);

			// Starting at the current tier, each pass takes that tier's list and looks at the next
			// tier. If the next tier is not yet reachable, it is added and the search stops.
			// Otherwise the search moves up. If every later tier is reachable, only the orange
			// list remains.
			for (int i = quality - 2; i < 4; i++)
			{
				candidates.Clear();
				candidates.AddRange(equipLists[i].ToArray());
				List<int> normalRange = normalRanges[i + 1];
				List<int> eliteRange = eliteRanges[i + 1];
				List<int> nextEquips = equipLists[i + 1];
				// The next tier counts as unreachable when, for both normal and elite scenes, its
				// range is empty or the player's current turn is below the range's first value.
				// With normal turn 12, a next-tier normal range starting at 15 and an empty elite
				// range, the next tier is added.
				if ((normalRange.Count <= 0 || normalTurn < normalRange[0]) && (eliteRange.Count <= 0 || eliteTurn < eliteRange[0]))
				{
					candidates.AddRange(nextEquips.ToArray());
					break;
				}
			}

			// Keeps only candidates for the requested slot, and drops the item already worn.
			for (int i = 0; i < candidates.Count; i++)
			{
				EquipItemNew equip = new EquipItemNew(candidates[i], 1);
				if (equip.ID != currentEquipID && equip.EquipSeq == pos)
					result.Add(equip.ID);
			}
		}
		return result;
	}

	/// <summary>
	/// 是否是羁绊英雄
	/// </summary>
	public override bool IsARelationHero(int heroId)
	{
		// A hero is a relation hero if the relation data has any item for it.
		// ActivatedRelationItem additionally needs that item activated.
		RelationItem item = FellowRelation.GetRelationItemById(heroId);
		return item != null;
	}

	/// <summary>
	/// 羁绊是否已激活
	/// </summary>
	public override bool ActivatedRelationItem(int heroId)
	{
		RelationItem item = FellowRelation.GetRelationItemById(heroId);
		return item != null && item.IsActivated;
	}

	public override float GetOwnAttr(int id)
	{
	   // Returns the hero's own value for each attribute id from 1 to 23, without relation,
	   // adjutant, equipment, gem, ship or book bonuses on that stat. Unknown ids give 0.
	   switch (id){
		      case 1:
                   // The primary stats (ids 1 to 3, 22 and 23) return exactly the own part the
                   // full properties start from.
                   return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Power) + (mLevel - 1) * GrowPower + mQualityData.Power + 
                           SoulInfo.Instance.GetExtraAttr(ID, Star, EnumInfo.CharacterAttribute.Power);
		      case 2:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Agility) + (mLevel - 1) * GrowAgility + mQualityData.Agility + 
                               SoulInfo.Instance.GetExtraAttr(ID, Star, EnumInfo.CharacterAttribute.Agility);
		      case 3:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Intelligence) + (mLevel - 1) * GrowIntelligence + mQualityData.Magic +
                               SoulInfo.Instance.GetExtraAttr(ID, Star, EnumInfo.CharacterAttribute.Intelligence);
		      case 4:
			       // Ids 4 to 8 take the table base plus the conversion from the fully buffed
			       // primary property, plus the potential bonus. They include the bonuses behind
			       // Power, Agility, Physique and so on, but not their own.
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Life) + Power * RoleMainAttrFactor.Power2Life + PotentialData.Life;
		      case 5:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Attack) + Agility * RoleMainAttrFactor.Agility2PhysicAttack + PotentialData.Attack;
		      case 6:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.MagicAttack) + Intelligence * RoleMainAttrFactor.Intelligence2MagicAttack + PotentialData.MagicAttack;
		      case 7:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Defense) + Physique * RoleMainAttrFactor.Physique2PhysicDefence + PotentialData.Defense;
		      case 8:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.MagicDefense) + Perception * RoleMainAttrFactor.Perception2MagicDefence + PotentialData.MagicDefense;
		      case 9:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.ArmorPenetration);
		      case 10:
			       // Crit, magic crit, crit resistance, dodge, heal and counter are reported ×100,
			       // so a table crit of 0.15 reads 15.
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Crit) * 100f;
		      case 11:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.MagicCrit) * 100f;
		      case 12:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.CritResistance) * 100f;
		      case 13:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Dodge) * 100f;
		      case 14:
			       // A fixed 99, matching the 0.99 accuracy start on the ×100 scale.
			       return 99f;
		      case 15:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Lifesteal);
		      case 16:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Heal) * 100f;
		      case 17:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Counter) * 100f;
		      case 18:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.ManaRegeneration);
		      case 19:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.RageRegeneration);
		      case 20:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.SkillLvUp);
		      case 21:
			       return mAttrData.GetAttr(EnumInfo.CharacterAttribute.MagicPenetration);
                case 22:
                   return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Physique) + (mLevel - 1) * GrowPhysique + mQualityData.Physique +
                           SoulInfo.Instance.GetExtraAttr(ID, Star, EnumInfo.CharacterAttribute.Physique);
                case 23:
                   return mAttrData.GetAttr(EnumInfo.CharacterAttribute.Perception) + (mLevel - 1) * GrowPerception + mQualityData.Perception +
                           SoulInfo.Instance.GetExtraAttr(ID, Star, EnumInfo.CharacterAttribute.Perception);
		      default:
			       return 0;
	   }
	}

	/// <summary>
	/// 保存当前的属性
	/// </summary>
	public override void SaveCurrentAttr()
	{
		Log.D("SaveCurrentAttr:defense:{0}",GetAttr(EnumInfo.CharacterAttribute.Defense));
        for (int i = 0; i < 23; i++)
		{
			// Records every slot after relation bonuses and zeroes the deltas. Request methods
			// call this before sending, so CalcDeltaAttr in the reply measures only that request's
			// effect.
			mCurAttrs[i] = (SFloat)GetAttr(i + 1);//加完羁绊之后的属性
			mDeltaAttrs[i] = (SFloat)0f;
		}
	}

	public override void CalcDeltaAttr()
	{
		// Marks data dirty first, so the next combat power read recomputes with the new state.
		DataDirty = true;
		Log.D("CalcDeltaAttr:defense:{0}",GetAttr(EnumInfo.CharacterAttribute.Defense));
		for (int i = 0; i < 23; i++)
		{
			var newAttr = GetAttr(i + 1);//取出IsLocalPlayerFellow的属性表
			// The delta is measured against the last snapshot, and the snapshot is then moved
			// forward. A slot saved at 200 that reads 230 gets +30, and a second call with no
			// change gives 0.
			var delta = newAttr - (float)mCurAttrs[i];
			mDeltaAttrs[i] = (SFloat)delta;
			mCurAttrs[i] = (SFloat)newAttr;
		}
	}

	/// <summary>
	/// 穿戴装备
	/// </summary>
	/// <param name='equips'>
	/// Equips.[0]，[1]，[2]，[3]，[4]，[5]
	/// </param>
	public override void WearEquip(EquipItemNew[] equips)
	{
		// Does nothing for null or empty input. Otherwise slots 0 to n-1 are overwritten in order,
		// a null entry empties its slot, and data is marked dirty.
		if(equips == null || equips.Length == 0)
			return;
		
		for (int i = 0; i < equips.Length; i++)
			EquipmentNew[i] = equips [i];
		
		DataDirty = true;
	}

	/// <summary>
	/// 穿戴装备
	/// </summary>
	/// <param name='equips'>
	/// Equips.[0]，[1]，[2]，[3]，[4]，[5]
	/// </param>
	public override void WearEquip(List<EquipItemNew> equips)
	{
		// Same as the array overload, for a list.
		if(equips == null || equips.Count == 0)
			return;
		
		for (int i = 0; i < equips.Count; i++)
			EquipmentNew[i] = equips [i];
		
		DataDirty = true;
	}

	public override void WearEquipment(int[] equips, int[] level)
	{
		// Requires exactly six ids and logs otherwise. Levels are read at the same indices, and
		// DataDirty is not set here.
		if(equips.Length != 6)
		{
			Log.e("equipment count error");
			return;
		}

		for (int i = 0; i < equips.Length; i++)
			EquipmentNew[i] = new EquipItemNew(equips[i], level[i]);
	}

//	原来卸载点击装备，直接的方法已经没有用了
	public override void DropAllEquipment()
	{
	}
		
//	原来卸载点击装备，直接的方法已经没有用了
	public override void DropEquipment(long equipid)
	{
	}
		
	public override void EquipGem(GemItem gem)
	{
		// Frees the previous gem by setting its WearFellow to 0, then points the new gem at this
		// hero. Passing null behaves like DropGem.
		FellowRelation.IsChangeGemRelation = true;	//由于目前GemItem没有标记，还是使用原来老的方式，目前不会出现一堆英雄wear同一颗宝石，所以通过判断重新WearFellow的值是否改变
		if (mGem != null)
			mGem.WearFellow = 0;

		mGem = gem;

		if (gem != null)
			mGem.WearFellow = ID;
	}
		
	public override void DropGem()
	{
		// Clears this hero's gem and frees the previous one, flagging the relation data as
		// EquipGem does.
		FellowRelation.IsChangeGemRelation = true;	//由于目前GemItem没有标记，还是使用原来老的方式，目前不会出现一堆英雄wear同一颗宝石，所以通过判断重新WearFellow的值是否改变
		if (mGem != null)
			mGem.WearFellow = 0;

		mGem = null;
	}

	/// <summary>
	/// 英雄升星
	/// </summary>
	public override void StarUp()
	{
		// Writes the field directly, so the Star setter's fight-power flag and adjutant cascade
		// don't run. The value is capped at MaxStar.
		mStar += 1;
		if (mStar > MaxStar) mStar = MaxStar;
	}

	/// <summary>
	/// 英雄降星
	/// </summary>
    public override void StarDown()
    {
		// Writes the field directly and never goes below 1.
		mStar -= 1;
        if (mStar < 1) mStar = 1;
    }

	/// <summary>
	/// 请求品质进阶
	/// </summary>
	public override bool CanRequestQualityUp()
	{
        // Checks run in order: level, then one currency, then materials. The first failure shows
        // its own prompt and returns false.
        if (Level < QualityData.LevelLimit)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_WORLDMAP_LOW_LEVEL"));
            return false;
        }

		// Only the branch matching QualityUpMoneyID applies, gold or diamond.
		if (QualityUpMoneyID == (int)EItemID.GOLD && GameMgr.Instance.LocalPlayerInfo.Gold < QualityUpMoneyCount)
		{
            UITipsMgr.Instance.ShowBuyGoldDlg(true);
            return false;
		}

        if (QualityUpMoneyID == (int)EItemID.DIAMOND && GameMgr.Instance.LocalPlayerInfo.Credit < QualityUpMoneyCount)
        {
            UITipsMgr.Instance.ShowPayDlg(1);
            return false;
        }

		// Stops at the first material the inventory holds too few of.
		for(int i = 0; i < QualityData.Materials.Count; i++)
		{
			if (GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(QualityData.Materials[i].ID) < QualityData.Materials[i].Count)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.MATERIAL_NOT_ENOUGH);
                return false;
            }
		}

        return true;
	}

	/// <summary>
	/// 是否可以升星
	/// </summary>
	/// <returns>The star up.</returns>
	public override bool CanStarUp(bool showTips = false)
	{
		//最高星级
		if (Star == MaxStar)
		{
			// At max star only the description is set. No dialog opens even with showTips.
			ConditionNotEnoughDes = KeywordsMgr.T("MSG_FELLOWINFO_MAX_STAR");
			return false;
		}

		//道具 - 炁晶
		int count1 = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity((int)EItemID.RebirthStone);

		//游戏币 - 金币
		int gold = GameMgr.Instance.LocalPlayerInfo.Gold;

		// Below star 18 the cost is gold; from star 18 upward it is the item counted in count1.
		// With showTips the gold case clears the description and opens the buy-gold dialog.
		if (Star < 18)
		{
            if (gold < StarUpGold)
            {
                if(showTips)
                {
                    ConditionNotEnoughDes = string.Empty;
                    UITipsMgr.Instance.ShowBuyGoldDlg(true);
                }
                else
                    ConditionNotEnoughDes = KeywordsMgr.T("CURRENCY_GOLD_NOT_ENOUGH");
                
                return false;
            }
		}
		else
		{
			if (count1 < StarUpStone)
			{
                if(showTips)
                {
                    ConditionNotEnoughDes = KeywordsMgr.T("");
                }
                else
                {
                    ConditionNotEnoughDes = KeywordsMgr.T("");
                }
                  
				return false;
			}
		}

        //灵魂碎片
		int soulCount = SoulInfo.Instance.GetSoul(ID, Star);
		// The soul requirement is checked last, against the same table value SoulMax reports. With
		// showTips the find-path dialog opens for the soul item.
		if (Soul < soulCount)
		{
            if(showTips)
            {
                ConditionNotEnoughDes = string.Empty;
                UITipsMgr.Instance.ShowFindPathDlg(10000 + ID, soulCount, true);
            }
            else
                ConditionNotEnoughDes = KeywordsMgr.T("MSG_ITEM_SOUL_NOT_ENOUGH");

			return false;
		}

		return true;
	}

	/// <summary>
	/// 释放资源
	/// </summary>
	public override void Dispose()
	{
		// Drops the attribute arrays and disposes each helper that exists, nulling it. The gem is
		// only let go. The base is disposed last.
		if (mDeltaAttrs != null)
			mDeltaAttrs = null;

		if (mCurAttrs != null)
			mCurAttrs = null;

		if (mPotentialData != null)
		{
			mPotentialData.Dispose();
			mPotentialData = null;
		}

		if (mEquipmentNew != null)
		{
			mEquipmentNew.Dispose();
			mEquipmentNew = null;
		}

		if (mFellowAdjutantData != null)
		{
			mFellowAdjutantData.Dispose();
			mFellowAdjutantData = null;
		}

		if (mFellowRelation != null)
		{
			mFellowRelation.Dispose();
			mFellowRelation = null;
		}
		//英雄身上的宝石不要Dispose
		if (mGem != null)
			mGem = null;
        //英雄携带的舰船
        if(mShipForFellow != null)
        {
            mShipForFellow.Dispose();
            mShipForFellow = null;
        }
		
		// the fellow inventory's overflow list, shared by every hero: let go, not cleared
		if (mFellowIDs != null)
		{
		   mFellowIDs = null;
		}
		mFellowData = null;
		base.Dispose();
	}
	#region ToJson
	public override JSONObject ToJson()
	{
		// Sections are appended after the base data in a fixed order: equipment, gem, adjutants,
		// badge, relations, book buffs. Readers locate them by position, so this order has to stay
		// unchanged.
		JSONObject data = base.ToJson();
		data.Add(EquipToJson());
		data.Add(GemToJson());
		data.Add(AdjutantToJson());
		data.Add(BadgeToJson());
		data.Add(RelationDataToJson());
		data.Add(BookBuffToJson());
		return data;
	}
	
	public override JSONObject BookAttrToJson()
	{
		// Gives an empty array when there is no book. The player's own heroes serialise the
		// player-wide book.
		if (BookAdd == null)
		{
			return JSONObject.Create(JSONObject.Type.ARRAY);
		}
		
		return BookAdd.ToJson();
	}
	
	public override JSONObject ShipDataToJson()
	{
        // Layout: [active ship id or 0, [per ship: id, level, [[part id, part level]...], plus
        // ultra fellow id and ultra level for the active ship only], expedition ship id]. Without
        // unlocked ships it is an empty array.
        JSONObject data = JSONObject.Create(JSONObject.Type.ARRAY);
        if(ShipAdd.UnlockShips != null)
        {
            ShipItem curShip = ShipAdd.UnlockShips.Find(a => a.IsAction);
            data.Add(curShip != null ? curShip.ID : 0);
            JSONObject shipsData = JSONObject.Create(JSONObject.Type.ARRAY);
            foreach(ShipItem ship in ShipAdd.UnlockShips)
            {
                JSONObject shipData = JSONObject.Create(JSONObject.Type.ARRAY);
                shipData.Add(ship.ID);
                shipData.Add(ship.ShipLevel);
                JSONObject shipPartsData = JSONObject.Create(JSONObject.Type.ARRAY);
                foreach(ShipPartItem part in ship.ShipParts)
                {
                    shipPartsData.Add(JSONObject.CreateArrayJson(new int[]{ part.ID, part.ShipPartLevel }));
                }
                shipData.Add(shipPartsData);
                // The active ship thus gets five entries, the count ParseShipData reads as the
                // five-entry form.
                if(ship == curShip)
                {
                    shipData.Add(ActiveUltraFellowID);
                    shipData.Add(ActiveUltraLevel);
                }
                shipsData.Add(shipData);
            }
            data.Add(shipsData);

			// The player's own heroes report the expedition manager's current ship, or 0 when
			// there is no manager or ship. Other heroes echo the id parsed in ParseShipData.
			int expeditionShipId = IsLocalPlayerFellow ? 
				(GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr == null?0:
				 GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.CurrentShip == null ? 0 : GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.CurrentShip.ID)
					: RemoteActorExpeditionShipId;
			data.Add(expeditionShipId);
        }
		return data;
	}
	
	protected override JSONObject BaseToJson()
	{
		JSONObject data = base.BaseToJson();
		// ParseBaseData reads the level at index 0, then these five fields in exactly this order.
		data.Add(Star);//星级	status
		data.Add(Angle);//转职编号	forceChoice
		data.Add(Quality);//品阶
		data.Add(PotentialToJson());
		data.Add(SkillLevelsToJson());

		return data;
	}
	
	private JSONObject PotentialToJson()
	{
		// Writes [attribute id, value] pairs for life, attack, defense, magic attack and magic
		// defense. Only values above 0 are written, so an untrained hero gives an empty array.
		JSONObject joper = JSONObject.Create(JSONObject.Type.ARRAY);
		int value = PotentialData.GetAttr(EnumInfo.CharacterAttribute.Life);		
		if (value > 0)
		{
            JSONObject data = JSONObject.CreateArrayJson(new int[] { (int)EnumInfo.CharacterAttribute.Life, value });
            joper.Add(data);
		}
		value = PotentialData.GetAttr(EnumInfo.CharacterAttribute.Attack);
		if (value > 0)
		{
			JSONObject data = JSONObject.CreateArrayJson(new int[] {(int)EnumInfo.CharacterAttribute.Attack, value });
			joper.Add(data);
		}
		value = PotentialData.GetAttr(EnumInfo.CharacterAttribute.Defense);
		if (value > 0)
		{
			JSONObject data = JSONObject.CreateArrayJson(new int[] { (int)EnumInfo.CharacterAttribute.Defense, value });
			joper.Add(data);
		}
		value = PotentialData.GetAttr(EnumInfo.CharacterAttribute.MagicAttack);
		if (value > 0)
		{
			JSONObject data = JSONObject.CreateArrayJson(new int[] { (int)EnumInfo.CharacterAttribute.MagicAttack, value });
            joper.Add(data);
		}
		value = PotentialData.GetAttr(EnumInfo.CharacterAttribute.MagicDefense);
		if (value > 0)
		{
			JSONObject data = JSONObject.CreateArrayJson(new int[] { (int)EnumInfo.CharacterAttribute.MagicDefense, value });
            joper.Add(data);
		}
		return joper; 
	}
    
    private JSONObject SkillLevelsToJson()
    {
        JSONObject joper = JSONObject.Create(JSONObject.Type.ARRAY);
        // One entry per skill slot, with 0 for an empty slot, so positions stay aligned with
        // ParseSkillLevelsData.
        for(int i = 0; i < SkillInSeq.Length; i++)
        {
            if(SkillInSeq[i] != null)
                joper.Add(SkillInSeq[i].Level);
            else
                joper.Add(0);
        }
        return joper;
    }
	
	private JSONObject EquipToJson()
	{
        /*身上如果没装备相应部位装备，和没空相应部位柜，补0*/
		JSONObject data = JSONObject.Create(JSONObject.Type.ARRAY);
		// Each worn item becomes [id, level, refine count, breakthrough level, [[enchant id,
		// level]...]]. Empty slots are skipped, so an entry's position is not its slot index.
		for (int i = 0; i < EquipmentNew.Count; i++)
		{
			if (EquipmentNew[i] != null)
			{
				JSONObject equip = JSONObject.CreateArrayJson(new int[]{ EquipmentNew[i].ID, EquipmentNew[i].EquipLevel, EquipmentNew[i].EquipRefineCount });
                equip.Add(EquipmentNew[i].BreakthroughLevel);
                
                JSONObject enchants = JSONObject.Create(JSONObject.Type.ARRAY);
                var enumer = EquipmentNew[i].EnchantData.BuffLevelDic.GetEnumerator();
                while(enumer.MoveNext())
                {
                    enchants.Add(JSONObject.CreateArrayJson(new int[]{ enumer.Current.Key, enumer.Current.Value }));
                }
                equip.Add(enchants);
				
				data.Add(equip);
			}
		}
		return data;
	}
	
	private JSONObject GemToJson()
	{
		//英雄穿拖出来的装备的大小为3
		JSONObject data = JSONObject.Create(JSONObject.Type.ARRAY);
		// Either empty, or a single entry [id, [main bless, fight bless], level], the layout
		// ParseGemData reads.
		if (Gem != null)
		{	
			JSONObject _gem = JSONObject.Create(JSONObject.Type.ARRAY);

			data.Add(_gem);
			data[0].Add(Gem.ID);
			data[0].Add(JSONObject.CreateArrayJson(new int[]{ Gem.BlessMainAttr, Gem.BlessFightAttr }));
			data[0].Add(Gem.Level);
		}
		return data;
	}
	
	private JSONObject AdjutantToJson()
	{
		JSONObject	data = JSONObject.Create(JSONObject.Type.ARRAY);
		// Gives an empty array when no cabin list exists. Otherwise it writes one entry per cabin
		// up to MaxCabinItemCount.
		if (AdjutantData.CurAdjutantCabinItems == null)
			return data;
        /*身上如果没装备相应部位装备，和没空相应部位柜，补0*/
		for(int i = 0; i < EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount; i ++)
		{
			JSONObject cabin = JSONObject.Create(JSONObject.Type.ARRAY);
			// A missing cabin writes an empty array, which ParseAdjutantData skips. A cabin
			// without a fellow writes zeros and an empty potential array, but keeps the cabin
			// level in both level positions.
			if(AdjutantData.CurAdjutantCabinItems[i] != null)
            {
				//副官id(0),副官舰桥等级(1),副官等级(2),副官品阶(3),副官星级(4),副官潜力(5),带此副官的舰桥等级(6)
				PlayerActor fellow = AdjutantData.CurAdjutantCabinItems[i].AdjutantFellow;
				if (fellow != null)
				{
					cabin.Add(fellow.ID);
					cabin.Add(AdjutantData.CurAdjutantCabinItems[i].Level);
					cabin.Add(fellow.Level);
					cabin.Add(fellow.Quality);
					cabin.Add(fellow.Star);
					cabin.Add((fellow as HeroPlayerActor).PotentialToJson());
					cabin.Add(AdjutantData.CurAdjutantCabinItems[i].Level);
				}
				else
				{
					cabin.Add(0);
					cabin.Add(AdjutantData.CurAdjutantCabinItems[i].Level);
					cabin.Add(0);
					cabin.Add(0);
					cabin.Add(0);
					cabin.Add(JSONObject.Create(JSONObject.Type.ARRAY));
					cabin.Add(AdjutantData.CurAdjutantCabinItems[i].Level);
				}
            }
			data.Add(cabin);
		}
		return data;
	}
	
	private JSONObject BadgeToJson()
	{
		// Either empty or [id, level, enchant id].
		return BadgeItem == null ? JSONObject.Create(JSONObject.Type.ARRAY) : JSONObject.CreateArrayJson(new int[]{ BadgeItem.ID, BadgeItem.Level,BadgeItem.EnchantId });
	}

	private JSONObject RelationDataToJson()
	{
		JSONObject ret = JSONObject.Create(JSONObject.Type.ARRAY);
		// For the player's own hero, each activated relation whose condition is a fellow item
		// writes [fellow id, star], but only if the player owns that fellow. Other heroes echo the
		// pairs parsed in ParseRelationData.
		if(IsLocalPlayerFellow)
		{
			for(int i=0; i<FellowRelation.CurRelationItems.Count; ++i)
			{
				RelationItem item = FellowRelation.CurRelationItems[i];
				//判断当前的属性接口人物类型的话就填充
				if(item.IsActivated)
				{
					RelationAttributeItem relationAttrItem = item.CurrentRelationAttribute;
					if(relationAttrItem.ConditionType == RelationAttributeItem.CONDITION_TYPE_FELLOW)//,条件为英雄
					{
						ItemTable itemTable = DataTableMgr.Instance.GetItemTable(relationAttrItem.ConditionItemId);
						if(itemTable != null && itemTable.ItemType == EnumInfo.ItemEventType.FELLOW && IsLocalPlayerFellow)
						{
							PlayerActor fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(relationAttrItem.ConditionItemId);//获取数据
							if(fellow != null)
							{
								ret.Add(JSONObject.CreateArrayJson(new int[]{fellow.ID, fellow.Star}));
							}
						}
					}
				}
			}
		}else if(RemoteRelationFellowInfo != null)
		{
			for(int i =0;i<RemoteRelationFellowInfo.Count; ++i)
			{
				ret.Add(JSONObject.CreateArrayJson(new int[]{RemoteRelationFellowInfo[i][0], RemoteRelationFellowInfo[i][1]}));
			}
		}
		return ret;
	}

	private JSONObject BookBuffToJson()
	{
		JSONObject ret = JSONObject.Create(JSONObject.Type.ARRAY);
		// A flat list of buff ids, empty when BookBuff is null.
		List<int> buffIds = BookBuff;
		if(buffIds != null)
		{
			for(int i =0;i<buffIds.Count; ++i)
			{
				ret.Add(buffIds[i]);
			}
		}
		return ret;
	}
	
	#endregion

	#region parse
	public override void ParseShipData(JSONObject json)
	{
        // An empty array leaves the ship data unchanged.
        if(json.Count > 0)
        {
            // A first element that is not a number means the group format, a plain list of ships.
            if(json[0].type != JSONObject.Type.NUMBER && json[0].type != JSONObject.Type.LONG)
            {
                ParseGroupShipData(json);
                return;
            }
            int actionShipId = (int)json[0].n;
            JSONObject ships = json[1];
            List<ShipItem> shipList = new List<ShipItem>();
            for(int i = 0; i < ships.Count; i++)
            {
                JSONObject shipData = ships[i];
                // Ship entries are [id, level, parts, ...], as written by ShipDataToJson.
                ShipItem ship = new ShipItem((int)shipData[0].n, (int)shipData[0].n, (int)shipData[1].n);
                ship.InitShipPart(shipData[2]);
                if(ship.ID == actionShipId)
                {
                    ship.IsAction = true;
                }
                // Five entries carry the ultra fellow id at 3 and its level at 4, and six entries
                // carry them at 4 and 5. The ultra level is kept only for the active ship, and
                // other counts leave both unset.
                if(shipData.Count == 5)
                {
                    ship.ActiveUltraFellowID = shipData[3].i;
                    if(ship.IsAction)
                        _remoteActiveUltraLevel = shipData[4].i;
                }
                else if(shipData.Count == 6)
                {
                    ship.ActiveUltraFellowID = shipData[4].i;
                    if(ship.IsAction)
                        _remoteActiveUltraLevel = shipData[5].i;
                }
                shipList.Add(ship);
            }

			// The expedition ship id is optional third data.
			if (json.Count > 2)
			{
				RemoteActorExpeditionShipId = (int)json[2].n;
			}

            // The parsed list goes to ShipAdd in one call.
            ShipAdd.SetAtt(shipList);
        }
	}
    
    public void ParseGroupShipData(JSONObject json)
	{
        if(json.Count > 0)
        {
            List<ShipItem> shipList = new List<ShipItem>();
            for(int i = 0; i < json.Count; i++)
            {
                JSONObject shipData = json[i];
                // Same per-ship layout as ParseShipData. The first ship is taken as active, and no
                // expedition id is read.
                ShipItem ship = new ShipItem((int)shipData[0].n, (int)shipData[0].n, (int)shipData[1].n);
                ship.InitShipPart(shipData[2]);
                if(i == 0)
                {
                    ship.IsAction = true;
                }
                if(shipData.Count == 5)
                {
                    ship.ActiveUltraFellowID = shipData[3].i;
                    if(ship.IsAction)
                        _remoteActiveUltraLevel = shipData[4].i;
                }
                else if(shipData.Count == 6)
                {
                    ship.ActiveUltraFellowID = shipData[4].i;
                    if(ship.IsAction)
                        _remoteActiveUltraLevel = shipData[5].i;
                }
                shipList.Add(ship);
            }
            ShipAdd.SetAtt(shipList);
        }
	}
	
	protected override void ParseBaseData(JSONObject json)
	{
		int index = 0;
        // Initialize runs first and resets experience, quality and skills, so everything after it
        // overrides the fresh defaults. The level comes from index 0.
        Initialize(ID, (int)json[index++].n);
		// Goes through the Star setter, so the value is clamped to MaxStar and the fight-power
		// flag may be raised.
		Star = (int)json[index++].n;
		Angle = (int)json[index++].n;
		Quality = (int)json[index++].n;
        ParsePotentialData(json[index++]);
        ParseSkillLevelsData(json[index++]);
		// A hero read from a full record counts as in a team, so the full bonus chain applies in
		// Attack and the other stats that check the state.
		mFellowState = FELLOW_STATE_IN_TEAM;
	}
	
	protected override void ParseEquipData(JSONObject json)
	{
		for (int i = 0; i < json.Count; i++)
		{
			//装备部位x生成的部位不确定
			int x = 0;
			// Maps the entry position to a slot number. A 0 result falls back to position plus 1.
			EquipItemNew.SwitchEquipPos(i + 1, out x);
			if (x == 0)
            {
				x = i + 1;
			}
			
			//没有装备
			if (!json[i].IsArray || json[i].Count < 3)
			{
				// An entry that is not an array, or has fewer than three fields, empties its slot.
				EquipmentNew[x - 1] = null;
			}
			else
			{
				// Equipment is rebuilt from id and level, then given its refine count, plus
				// breakthrough and enchant data when present.
				EquipmentNew[x - 1] = new EquipItemNew((int)json[i][0].n,(int)json[i][1].n);

				EquipmentNew[x-1].EquipRefineCount = (int)json[i][2].n;
                if(json[i].Count > 3)
                {//突破等级
                    EquipmentNew[x-1].BreakthroughLevel = (int)json[i][3].n;
                }
                if(json[i].Count > 4)
                {//附魔加成的id和等级
                    JSONObject enchants = json[i][4];
                    // The enchant dictionary is cleared and refilled, so enchants missing from the
                    // record are removed.
                    EquipmentNew[x-1].EnchantData.BuffLevelDic.Clear();
                    for(int ii = 0; ii < enchants.Count; ++ii)
                    {
                        EquipmentNew[x-1].EnchantData.BuffLevelDic.Add(enchants[ii][0].i, enchants[ii][1].i);
                    }
                }
			}
		}
	}
	
	protected override void ParseAdjutantData(JSONObject json)
	{
		for (int i = 0; i < json.Count; i ++)
		{
			JSONObject cJson = json[i];
			// Empty cabin entries are skipped, leaving that cabin as it was.
			if (cJson.Count == 0)
				continue;
			
			HeroPlayerActor adjFellow = null;
			
			//副官id(0),副官舰桥等级(1),副官等级(2),副官品阶(3),副官星级(4),副官潜力None(5),带此副官的舰桥等级(6),
			if (cJson[0].i != 0)
			{
				// An adjutant id of 0 means the cabin has no fellow. Otherwise a separate actor is
				// created at the recorded level, marked as adjutant, and given the recorded
				// quality, star and potential.
				adjFellow = PlayerActor.CreatePlayerActor(cJson[0].i,cJson[2].i) as HeroPlayerActor;
				adjFellow.mFellowState = FELLOW_STATE_AS_ADJUTANT;
				adjFellow.Quality = cJson[3].i;
				adjFellow.Star = cJson[4].i;
				adjFellow.ParsePotentialData(cJson[5]);
			}
			
			// The cabin level is read from index 1 and replaced by index 6 when the record has it.
			if (AdjutantData != null && AdjutantData.CurAdjutantCabinItems != null && AdjutantData.CurAdjutantCabinItems.Length > i)
			{
				AdjutantData.CurAdjutantCabinItems[i].Level = cJson[1].i;
				if (cJson.Count > 6)
                {
					AdjutantData.CurAdjutantCabinItems[i].Level = cJson[6].i;
                }
				AdjutantData.CurAdjutantCabinItems[i].AdjutantFellow = adjFellow;
			}

			//处理副官系统提升的部分
			AdjutantData.SetStarMasterLevel();
			AdjutantData.SetTrainMasterLevel();
			// Both master levels are recomputed after each cabin. Copying current into before
			// makes the parsed levels the baseline, so no change is reported right after loading.
			AdjutantData.BeforeStarMasterLevel = AdjutantData.CurrentStarMasterLevel;
			AdjutantData.BeforeTrainMasterLevel = AdjutantData.CurrentTrainMasterLevel;
		}
	}

	protected override void ParseGemData(JSONObject json)
	{
		if (json.Count > 0)
		{
			// Reads the layout written by GemToJson, then equips the gem through EquipGem, which
			// also sets its WearFellow.
			int id = (int)json[0][0].n;
			int mainAttr = (int)json[0][1][0].n;
			int fightAttr = (int)json[0][1][1].n;
            int level = (int)json[0][2].n;
			GemItem gem = new GemItem(id, level, 0);
			gem.InitGem(mainAttr, fightAttr);

			EquipGem(gem);
		}
	}

	protected override void ParseBadgeData(JSONObject json)
	{
        if(json.Count > 0)
        {
            // The badge is rebuilt from the first two values, and an enchant id above 0 in the
            // third is applied.
            BadgeItem = new BadgeItem((int)json[0].n, 1, (int)json[1].n);
            if(json.Count > 2)
            {
                int enchantId = (int)json[2].n;
                if(enchantId > 0)
                {
                    BadgeItem.Update(BadgeItem.Level, 0, enchantId);
                }
            }
        }
	}

	// 英雄相关的一些属性数据
	// 目前包括: 羁绊数据
	protected override void ParseRelationData(JSONObject json)
	{
		// An empty array leaves the remote relation info unchanged.
		if(json.Count > 0)
		{
			RemoteRelationFellowInfo = new List<int[]>();
			for(int i=0;i<json.Count;++i)
			{
				if(json[i].type == JSONObject.Type.ARRAY)
				{
					RemoteRelationFellowInfo.Add(new int[]{json[i][0].i, json[i][1].i});
				}
				else
				{
					RemoteRelationFellowInfo.Add(new int[]{json[i][0].i, 1});//如果没有星级则1
				}
			}
			// Once any remote relation data arrives, every current relation item is marked
			// activated.
			for(int i=0; i<FellowRelation.CurRelationItems.Count; ++i)
			{
				RelationItem item = FellowRelation.CurRelationItems[i];
				item.IsActivated = true;
			}
		}
	}

	public override void ParseBookAttr(JSONObject json)
	{
		Log.d("ParseBookAttr:" + json);
		// Each entry contributes its first three ints. For the player's own hero, BookAdd is the
		// player-wide book, so that is what gets written.
		if (json.Count > 0)
		{
			var attrs = new List<List<int>>();
			for (int i = 0; i < json.Count; i++)
			{
				var jdata = json[i];
				List<int> data = new List<int>();
				for (int j = 0; j < 3; j++)
				{
					data.Add(jdata[j].i);
				}
				attrs.Add(data);
			}
			BookAdd.SetAtt(attrs);
		}
	}

	public override void ParseBookBuff(JSONObject json)
	{
		Log.d("ParseBookBuff" + json);
		// The remote buff list is replaced on every call, and an empty array leaves it empty.
		RemoteBookBuffs = new List<int>();
		if (json.Count > 0)
		{
			for (int i = 0; i < json.Count; ++i)
			{

				RemoteBookBuffs.Add(json[i].i);
			}
		}
	}

    public void ParsePotentialData(JSONObject json)
    {
        // Accepts two formats: an array of [attribute id, value] pairs as PotentialToJson writes,
        // or an object whose keys are attribute ids. Anything else changes nothing.
        if(json.type == JSONObject.Type.ARRAY)
        {//英雄本人
            for (int i = 0; i < json.Count; i++)
            {//数组结构json格式 [[ ],[ ],[ ]] 
                PotentialData.SetAttr((int)json[i][0].n, (int)json[i][1].n);
            }
        }
        else if(json.type == JSONObject.Type.OBJECT && json.keys != null && json.keys.Count > 0)
        {//托管其他英雄 json格式 {"11":0} 
            for(int i = 0; i < json.keys.Count; i++)
            {
                // int.Parse throws a FormatException for a key that is not a number.
                PotentialData.SetAttr(int.Parse(json.keys[i]), json[json.keys[i]].i);
            }
        }
    }
	private void ParseSkillLevelsData(JSONObject json)
	{
		// Entries beyond the skill slots are ignored, and empty slots are skipped.
		for (int i = 0; i < json.Count; ++i)
		{
			if(SkillInSeq.Length > i)
			{
				if(SkillInSeq[i] != null)
					SkillInSeq[i].Level = (int)json[i].n;
			}
		}
	}
	#endregion
	
	#region 网络协议
	/// <summary>
	/// 请求一键强化/洗练装备
	/// </summary>
	public override int RequestAllEquipUp()
	{
		// Returns 0 without sending anything while another shared-flag request is pending.
		if(mbRequesting)
			return 0;
		
		List<long> needLevelUpIDs = new List<long>();
		int moneyEnough = 0;  //0代表强化成功,1代表金币不够,2代表金币足够但是经验不足
        int materialNotEnough = 0; //洗练低阶装备，低阶材料不足
		// Checks all six slots. Result 0 queues the item's EquipID, result 2 is counted in
		// moneyEnough, and result 3 is counted in materialNotEnough.
		for (int i = 0; i < 6; i++)
		{
			if (null != EquipmentNew[i])
            {
				int result = EquipmentNew[i].CanEquipLevelUp();
				if(result == 0)
					needLevelUpIDs.Add(EquipmentNew[i].EquipID); //可以装备强化
				else if(result == 2)
					moneyEnough++;//经验不足
				else if (result == 3)
                    materialNotEnough ++;
            }
        }

		// When nothing can be enhanced, it returns 1 if no slot reported 2 or 3, otherwise 2 if
		// any slot reported 2, otherwise 3. A UPDATE_FELLOW_EQUIP_ALL event with null is sent in
		// every case.
		if (needLevelUpIDs.Count <= 0)
		{
            if(0 == moneyEnough && 0 == materialNotEnough)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EV.UPDATE_FELLOW_EQUIP_ALL, null));
                return 1; //强化装备等级已达到最大等级，不能再强化
            }
            else if(moneyEnough > 0)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EV.UPDATE_FELLOW_EQUIP_ALL, null));
                return 2;  // 金币不足不能进行下面操作
            }
            else
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EV.UPDATE_FELLOW_EQUIP_ALL, null));
                return 3; //材料不足
            }
		}
		
		// The attribute snapshot and the equipment master level are both recorded before sending,
		// so the reply can report the change.
		SaveCurrentAttr();
		mbRequesting = true;

		EquipmentNew.BeforeMasterLevel = EquipmentNew.CurrentMasterLevel;
		GameMgr.Instance.rpc.DesCall("auto_equip_levelup_enchant", needLevelUpIDs.ToArray(), OnRequestAllEquipUp);
		return 0;//请求成功
	}
	
	private void OnRequestAllEquipUp(JSONObject response)
    {
		// The flag is cleared whatever the result, and the event is sent with the server's result
		// code.
		mbRequesting = false;
		int result = (int)response[0].n;
		if (result == 0)
        {//服务器返回成功
			JSONObject data = response[1];

			//装备升级
			JSONObject equipLevelUp = data[0];
			EquipDataNew playerEquip = GameMgr.Instance.LocalPlayerInfo.Equip;
			// mPos is cleared only on success, so a failed reply leaves the previous positions.
			mPos.Clear();
			// Each [equip id, level] pair updates the matching item in the player's equipment
			// store. Items not found there are skipped.
			for (int i = 0; i < equipLevelUp.Count; i ++)
			{
				long equipID = equipLevelUp[i][0].n;
				int equipLevel = (int)equipLevelUp[i][1].n;
				EquipItemNew item = playerEquip.GetEquipItemByEquipID(equipID);
				if (item != null)
				{
					item.EquipLevel = equipLevel;
					if (!mPos.Contains(item.EquipSeq - 1))
						mPos.Add(item.EquipSeq - 1);
				}
			}

			//装备洗练
			JSONObject refineEnchant = data[1];
			for (int i = 0; i < refineEnchant.Count; i ++)
            {
				long equipID = refineEnchant[i][0].n;
				int equipRefineCount = (int)refineEnchant[i][1].n;
				EquipItemNew item = playerEquip.GetEquipItemByEquipID(equipID);
				if (item != null)
				{
					item.EquipRefineCount = equipRefineCount;
					if (!mPos.Contains(item.EquipSeq - 1))
						mPos.Add(item.EquipSeq - 1);
				}
			}

			//装备附魔消耗道具返回
			JSONObject items = data[2];
			// Items returned from enchanting come as [item id, type, count] and are handed to
			// ReceiveRewardFromServer.
			for(int i=0;i<items.Count;++i)
			{
				int itemId = (int)items[i][0].n;
				int itemType = (int)items[i][1].n;
				int count = (int)items[i][2].n;
				UIUtility.ReceiveRewardFromServer (itemType, itemId, count);
			}

			// Master level and equipment attributes are refreshed before CalcDeltaAttr, so the
			// deltas include them.
			EquipmentNew.SetMasterLevel();
			EquipmentNew.RefreshAttr(false);
			CalcDeltaAttr();
		}

		EventMgr.Instance.DispatchEvent(new CoreEvent((int)EV.UPDATE_FELLOW_EQUIP_ALL, result));
	}

	/// <summary>
	/// 请求英雄升星
	/// </summary>
	public override int RequestStarUp()
	{
		// Eligibility is checked first (without tips). It returns 2 when not eligible, and 1 when
		// eligible but another shared-flag request is pending.
		if (CanStarUp())
		{
			if(mbRequesting)
				return 1;//正在請求；

			mbRequesting = true;
			
			// Asks the server for exactly one star above the current one.
			int targetStar = Star + 1;
			SaveCurrentAttr();

			GameMgr.Instance.rpc.DesCall("up_fellow_star",new object[]{ID,targetStar},OnRequestStarUp);
			
			return 0;//发送请求成功
		}
		
		return 2;//不能升星
	}
	
	private void OnRequestStarUp(JSONObject response)
	{
		mbRequesting = false;
		bool starChanged = false;//升星请求是否失败；
		int result = (int)response[0].n;
		if (result == 0)
		{//服务器返回成功时
			// Entries whose second field is 1 go to SetBaseData, and all others are written into
			// the inventory.
			JSONObject data = response[1][0];				//货币:0/装备:1/道具:2/付费钻石:3/英雄:4/符文:5/部件:7
			for (int j=0; j<data.Count; j++)
			{
				if((int)data[j][1].n == 1)
					GameMgr.Instance.LocalPlayerInfo.SetBaseData((int)data[j][1].n, (int)data[j][2].n);
				else
					GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem((int)data[j][1].n,(int)data[j][0].n, (int)data[j][2].n);
			}
			int targetStar = (int)response[1][1].n;
			// The new star goes through the setter, and starChanged records whether it actually
			// differed.
			if (Star != targetStar)
			{
				Star = targetStar;
				starChanged = true;
			}

			//通知装备谱系
			GameMgr.Instance.LocalPlayerInfo.Book.ChangeAllFellowAddAtt();

			CalcDeltaAttr();
		}

		// FELLOW_CHANGE_STAR fires only when the star changed. A success reply that returns the
		// same star also fires the failure event.
		if (!starChanged)
			EventMgr.Instance.DispatchEvent (new CoreEvent((int)EV.FELLOW_CHANGE_STAR_FAILED, result));
		else
			EventMgr.Instance.DispatchEvent(new CoreEvent((int)EV.FELLOW_CHANGE_STAR, result));		//回调需要避免stack error
	}
	/// <summary>
	/// 请求升级。
	/// </summary>
	/// <param name="exp">耗掉的exp </param>
	/// <param name="level">目标等级</param>
	public override int RequestLevelUp(int exp, int level, List<VirtualItem> items, int max)
	{
		// Refuses with 1 while a shared-flag request is pending. An empty item list shows a popup
		// and returns 2.
		if(items.Count > 0)
		{
			if(mbRequesting)
				return 1;//正在請求；
			
			// Payload: [hero ID, target level, experience used, [[item id, count]...], max].
			JSONObject jdata = new JSONObject ();
			JSONObject jInfos = new JSONObject ();
			jdata.Add(ID);//英雄ID
			jdata.Add(level);//目标等级
			jdata.Add(exp);//需要消耗的exp
			for(int i = 0; i < items.Count; i++)
			{
				JSONObject jInfo = new JSONObject ();
				jInfo.Add(items[i].ID);//道具类型
				jInfo.Add(items[i].Count);//使用数量
				jInfos.Add (jInfo);
			}

			jdata.Add (jInfos);//道具及数量
			jdata.Add(max);

			SaveCurrentAttr();

			GameMgr.Instance.rpc.DesCall ("auto_fellow_level", jdata, OnRequestLevelUp);
			return 0;//发送请求成功
		}
		
		UIManager.Instance.MessagePopUp (KeywordsMgr.T("MSG_EXP_POTION_NOT_ENOUGH"));
		return 2;//道具不足
	}
	/// <summary>
	/// 回值处理
	/// </summary>
	/// <param name="response">Response.</param>
	private void OnRequestLevelUp(JSONObject response)
	{
		int result = (int)response[0].n;
		if (result == 0)
        {//服务器返回成功时
			JSONObject data = response[1];
			// Level and experience come from data[1] and data[2], and the cap is recalculated for
			// the new level.
			Level = (int)data[1].n;
			Exp = (int)data[2].n;
			SetMaxExp(Level);
			// Experience above the cap is trimmed to it, and the hero is recorded as overflowed
			// once.
			if (Exp > ExpMax)
			{
				if (!mFellowIDs.Contains(ID)) mFellowData.ExpOverflowFellowIDs.Add(ID);
				Exp = ExpMax;
			}

			JSONObject rewards = data[3];
			InventoryData package = GameMgr.Instance.LocalPlayerInfo.Inventory;
			for( int i = 0; i < rewards.Count; i++ )
			{//更新当前奖励到道具表
				package.SetItem((int)rewards[i][1].n,(int)rewards[i][0].n, (int)rewards[i][2].n);
			}

			CalcDeltaAttr ();
			
			EventMgr.Instance.DispatchEvent (new CoreEvent((int)EV.FELLOW_CHANGE_LEVEL, result));
		} else {
			EventMgr.Instance.DispatchEvent (new CoreEvent((int)EV.FELLOW_CHANGE_LEVEL, result));
		}
	}

	/// <summary>
	/// 请求使用经验药水，使用经验药水(优先使用最高的经验药水)
	/// </summary>
	/// <param name='items'>
	/// 使用的道具
	/// </param>
	public override int RequestUsePotion(VirtualItem[] items)
	{
		// Uses its own flag, so it runs independently of the shared-flag requests. Empty input
		// fires FELLOW_ADD_EXP with null and returns 2.
		if(mbRequestingUsePotion)//不断地请求
			return 1;//正在请求请求；
		
		if(items == null || items.Length <= 0)
		{
			EventMgr.Instance.DispatchEvent (new CoreEvent((int)EV.FELLOW_ADD_EXP, null));
			return 2;//道具不存在
		}
		
		// Payload: [hero ID, [[item id, count]...]].
		JSONObject jdata = new JSONObject ();
		JSONObject jItems = new JSONObject ();
		jdata.Add (ID);//英雄id
		for(int i=0;i<items.Length;i++)
		{
			JSONObject jItem = new JSONObject ();
			jItem.Add(items[i].ID);//道具id
			jItem.Add(items[i].Count);//使用的道具数量
			jItems.Add (jItem);
		}
		jdata.Add (jItems);//道具及数量列表
		
		mbRequestingUsePotion = true;

		SaveCurrentAttr();

		GameMgr.Instance.rpc.DesCall("up_fellow_exp_more", jdata, OnRequestUsePotion);
		return 0;//发送请求成功
	}
	
	private void OnRequestUsePotion(JSONObject response)
	{
		mbRequestingUsePotion = false;
		int result = (int)response[0].n;
		if (result == 0)
        {//服务器返回成功时
			JSONObject data = response[1];
			
			Level = (int)data[0].n;
			Exp = (int)data[1].n;
			// The cap is assigned from GetMaxExp here, rather than through SetMaxExp as in the
			// other level paths.
			ExpMax = GetMaxExp(Level);
			if (Exp > ExpMax)
			{
				//超了
				if (!mFellowIDs.Contains(ID)) mFellowData.ExpOverflowFellowIDs.Add(ID);
				
				Exp = ExpMax;
			}

			JSONObject rewards = data[2];
			
			for( int i=0;i<rewards.Count;i++ )
			{
				//更新当前奖励到道具表
				VirtualItem item = VirtualItem.Creator((int)rewards[i][1].n);
				item.Count = (int)rewards[i][2].n;
				GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(item);
			}
			
            // The reset data is told to refetch, since a level change alters what a reset would
            // return.
            ResetData.ResetGotDataFlag();
			CalcDeltaAttr();
		}
		
		EventMgr.Instance.DispatchEvent (new CoreEvent((int)EV.FELLOW_ADD_EXP, result));
	}
	/// <summary>
	/// 请求品阶进阶
	/// </summary>
	public override int RequestQualityUp()
	{
  		// CanRequestQualityUp is not called here, so callers check it first. The server is asked
  		// for quality plus one.
  		if(mbRequesting)
			return 1;//正在請求；

		mbRequesting = true;

		SaveCurrentAttr();

		GameMgr.Instance.rpc.DesCall("grow_fellow", new object[]{ID,Quality + 1},OnRequestQualityUp);
		return 0;//发送请求成功
	}
	
	private void OnRequestQualityUp(JSONObject response)
	{
		mbRequesting = false;
		
		int result = (int)response[0].n;
		if (result == 0)
        {//服务器返回成功时
			JSONObject data = response[1];
			
			// Written to the field directly. The Quality setter is not used.
			mQuality = (int)data[1].n;
			JSONObject costLists = data[2];//非装备
            //更新各种货币，道具
			VirtualItem cost = null;
			for (int i=0;i<costLists.Count;i++)
			{
				cost = VirtualItem.Creator((int)costLists[i][1].n,(int)costLists[i][0].n,(int)costLists[i][2].n);
				if (cost != null)
					GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem (cost);
			}

			//突破开启技能
			if (PlayerActorUtil.GetQualityRank(mQuality) == EnumInfo.PlayerActorAttr.FellowQualityBreak1)
			{
				// Reaching the first break rank opens skill 3 at level 1 if it was below 1. The
				// second break rank does the same for skill 4.
				if (AutoSkill03 != null && AutoSkill03.Level < 1)
					AutoSkill03.Level = 1;
			}
			if (PlayerActorUtil.GetQualityRank(mQuality) == EnumInfo.PlayerActorAttr.FellowQualityBreak2)
			{
				if (AutoSkill04 != null && AutoSkill04.Level < 1)
					AutoSkill04.Level = 1;
			}

			// The quality bonus data is reloaded before CalcDeltaAttr, so the deltas reflect the
			// new quality.
			GetRoleQualityUpAttributeData(mQuality);
            ResetData.ResetGotDataFlag();
			CalcDeltaAttr();

			// The first quality-up on this device is reported once through tpSDKUpdateRole,
			// guarded by a PlayerPrefs key that is saved at once.
			if (!PlayerPrefs.HasKey("hero_quality_up"))
			{
				GameMgr.Instance.tpSDKUpdateRole("hero_quality_up","");
				PlayerPrefs.SetInt("hero_quality_up", 1);
                PlayerPrefs.Save();
			}
		}

		EventMgr.Instance.DispatchEvent (new CoreEvent(GameEventIDs.EID_UI_FELLOW_QUALITY_UP, result));
	}
	/// <summary>
	/// 请求洗练技能点
	/// </summary>
	int[] curSkillReq = new int[4];
    /// <summary>
    /// Returns 1 while a skill-up is pending, 2 with a dialog for input shorter than four, 3 inside
    /// the throttle window, and 0 once sent.
    /// </summary>
    public override int RequestSkillUp(int[] skillInSeq)
    {
        if (bRequestingSkillUp) return 1;

        if (skillInSeq == null || skillInSeq.Length < 4)
        {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWINFO_SKILLPOINT_ERROR"));
            return 2;
        }

        float time = TimeSync.GameTime;
        // Throttle: with the last request at 10.0 a call at 10.2 returns 3 and one at 10.35 goes
        // ahead. The time is recorded only when a request is sent.
        float dlTime = time - mLastRequestingSkillUpTime;
        if (dlTime < 0.3f) return 3;

		// Records the first slot with a positive request for the reply event. If none is positive,
		// the previous index is kept.
		for (int i = 0; i < skillInSeq.Length; ++i)
		{
			if (skillInSeq[i] > 0)
			{
				mCurSkillUpIndex = i;
				break;
			}
		}

		mLastRequestingSkillUpTime = time;

        bRequestingSkillUp = true;

		SaveCurrentAttr();
		// Copies the first four entries before sending.
		for (int i = 0; i < curSkillReq.Length; i++)
			curSkillReq[i] = skillInSeq[i];

		GameMgr.Instance.rpc.DesCall("up_fellow_skill", new object[] { ID, skillInSeq }, OnRequestSkillUp);
        return 0;
    }

    private void OnRequestSkillUp(JSONObject response)
    {
        bRequestingSkillUp = false;
        int result = (int)response[0].n;
        if (result == 0)
        {            
            JSONObject datas = response[1];
            int[] skillLevels = new int[SkillInSeq.Length];
            // Reads one level per skill slot from datas[0]. The reply must hold at least that many
            // entries.
            for(int i = 0; i < SkillInSeq.Length; i++)
            {
                skillLevels[i] = (int)datas[0][i].n;
            }
			
			// Slots 0 to 2 are set without a null check. Slot 3 is set only when the server level
			// is nonzero and the slot exists.
			SkillInSeq[1].Level = skillLevels[1];//指定技能lv
			SkillInSeq[0].Level = skillLevels[0];//指定技能lv
			SkillInSeq[2].Level = skillLevels[2];//指定技能lv
			
			if (skillLevels[3] != 0 && SkillInSeq[3] != null)//available
				SkillInSeq[3].Level = skillLevels[3];//指定技能lv
			
			LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
			JSONObject costLists = datas[1];//道具，非装备中的货币
			for (int i = 0; i < costLists.Count; i++)
			{
				// Base-type costs go to SetBaseData and the rest are written into the inventory.
				if ((int)costLists[i][0].n == (int)EItemType.BASE)
					playerInfo.SetBaseData((int)costLists[i][1].n, (int)costLists[i][2].n);
				else
					playerInfo.Inventory.SetItem((int)costLists[i][1].n,(int)costLists[i][0].n, (int)costLists[i][2].n);
			}


            // The comparison uses the skill point count from before this reply. If it was at the
            // VIP limit, the refresh time restarts at the current server time; otherwise the
            // server's time is used. The new count is stored afterwards.
            if(playerInfo.FellowInventory.SkillPoint == playerInfo.VIP.CurVipItem.SkillPointMax)
            {//如果之前已经到达当前限制的最大值，不会自动恢复，所以技能点都赋值为制表里的当前限制值，恢复时间也赋值为当前时间
                playerInfo.FellowInventory.SkillPointLastRefreshTime = (long)TimeSync.ServerTimeSeconds;
            }
            else
            {
                playerInfo.FellowInventory.SkillPointLastRefreshTime = datas[3].n;
            }
			playerInfo.FellowInventory.SkillPoint = (int)datas[2].n;

            ResetData.ResetGotDataFlag();

			CalcDeltaAttr();
			//首次通过技能提升英雄强度
			if (!PlayerPrefs.HasKey("skill_up"))
			{
				GameMgr.Instance.tpSDKUpdateRole("skill_up","");
				PlayerPrefs.SetInt("skill_up", 1);
                PlayerPrefs.Save();
			}
		}
		
		// The event carries both the result and the recorded slot index.
		EventMgr.Instance.DispatchEvent (new CoreEvent((int)EV.FELLOW_SKILLPOINT_UP, new object[]{result, mCurSkillUpIndex}));
    }
    public int GetOperateFuncType
    {
        // Exposes the function type of the last reset request, which OnRequestReset also uses.
        get{ return OperateFuncType;}
    }
    /// <summary>
    /// 請求重置英雄Level，品階，潜力，技能
    /// </summary>
    /// <returns>The reset.</returns>
    /// <param name="functionType">请求重置的功能类型：1：英雄品阶功能，2：英雄等级功能,3:英雄潜力功能,4:英雄技能功能</param>
    /// <param name="resetType">重置类型：单次:0 一键：1</param>
    int OperateFuncType;
    /// <summary>
    /// Returns 1 while a shared-flag request is pending. The function type is stored because the
    /// reply handler decides what to reset from it.
    /// </summary>
    public override int RequestReset(int functionType , int resetType)
    {
        if (mbRequesting) return 1;
        mbRequesting = true;

        OperateFuncType = functionType;
        SaveCurrentAttr();

        GameMgr.Instance.rpc.DesCall("fellow_reset",new object[]{ mId, functionType, resetType}, OnRequestReset);
        return 0;
    }
    /// <summary>
    /// 服务器返回信息，领取重置
    /// </summary>
    /// <param name="response">Response.</param>
    void OnRequestReset(JSONObject response)
    {
        // The flag is cleared, and EID_FELLOW_RESET is sent with the result code whatever the
        // outcome.
        mbRequesting = false;
        int result = (int)response[0].n;
        if(result == 0)
        {
            JSONObject resp = response[1];

            // Rewards and credit are applied only when the reply holds at least two parts. The
            // property reset below still runs on any success.
            if(resp != null && resp.Count >= 2)
            {
                JSONObject rewardList = resp[0];

                mResetRewards.Clear();

                InventoryData backpack = GameMgr.Instance.LocalPlayerInfo.Inventory;
                for(int i = 0; i < rewardList.Count; i++)
                {                    
                    JSONObject reward = rewardList[i];
                    // Each reward is [type, id, count], and the shown amount is the server count
                    // minus what is held locally. With 40 held and the server saying 100, the list
                    // shows 60. Base-type currencies are compared against local money, and
                    // anything else shows the full count.
                    VirtualItem vitem = backpack.GetItem((int)reward[1].n);
                    if (vitem != null)
                        mResetRewards.Add(VirtualItem.Creator((int)reward[1].n, (int)reward[0].n, (int)reward[2].n - vitem.Count));
                    else
                    {
                        if((int)reward[0].n == (int)EItemType.BASE) //基础数据是货币，需要map取出本地货币并加上返回给客户端
                        {
                            int moneyVal = GameMgr.Instance.LocalPlayerInfo.GetBaseMoney((int)rewardList[i][1].n);
                            VirtualItem virtualMoney = VirtualItem.Creator((int)rewardList[i][1].n,(int)reward[0].n,(int)rewardList[i][2].n - moneyVal);
                            mResetRewards.Add(virtualMoney);
                        }
                        else
                            mResetRewards.Add(VirtualItem.Creator((int)reward[1].n, (int)reward[0].n, (int)reward[2].n));
                    }
                    // Applied only after the net amount is taken, because applying first would
                    // make the difference zero.
                    UIUtility.ReceiveRewardFromServer((int)reward[1].n, (int)reward[0].n, (int)reward[2].n);
                }

                GameMgr.Instance.LocalPlayerInfo.Credit = (int)response[1][1].n;
            }

            //折返属性
            switch (OperateFuncType)
            {
                // Case 2 resets the level to 1 and experience to 0. Case 1 resets quality to 1,
                // case 3 resets potential, and case 4 resets skills. Any other type changes
                // nothing here.
                case 2:
                    Level = 1;
                    Exp = 0;

                    ResetData.ResetLevelBackData();
                    break;
                case 1:
                    Quality = 1;

                    ResetData.ResetQualityBackData();
                    break;
                case 3:
                    //重置潜力属性
                    mPotentialData.ResetAttr();

                    ResetData.ResetPotentialBackData();
                    break;
                case 4:
                    //重置技能属性
                    ResetSkill();

                    ResetData.ResetSkillBackData();
                    break;

            }

            CalcDeltaAttr();
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FELLOW_RESET, result));
    }
    /// <summary>
    /// 重置技能
    /// </summary>
    void ResetSkill()
    {
        // Lowers only skills above level 1. Skills at 0 stay at 0.
        for(int i = 0; i < mSkills.Length; i++)
        {
            if(mSkills[i] != null && mSkills[i].Level > 1)
            {
                mSkills[i].Level = 1;
            }
        }
    }	
	#endregion
	
	private SInt CalcCombatPower()
	{
		// Equipment attributes are refreshed before any attribute is read.
		EquipmentNew.RefreshAttr(true);

		float power = 0;
		try
		{
			Dictionary<int, SInt> formula = GameMgr.Instance.LocalPlayerInfo.Equip.FightFormula;
			List<int> keys = GameMgr.Instance.LocalPlayerInfo.Equip.FightFormulaKeys;

			for (int i = 0; i < keys.Count; i++)
			{
				int key = keys[i];
				// Each formula key adds that attribute times its weight, divided by 10000. Attack
				// 500 with weight 20000 adds 1000.
				float value = GetAttr (key) * (int)formula[key] / 10000f;
				power += value;
			}
			
			mRoleMaskCombatFight = CalculateRoleMaskCombatPower();
			power += mRoleMaskCombatFight;

            // Also refreshes BadgeItem from the badge manager, so the badge combat power and later
            // badge serialising use the current badge.
            BadgeItem = BadgeManager.Instance.GetEquipBadgeItemByFellowID(ID);

            power += CalculateBadgeCombatPower();
			
            power += CalculateGemLevelCombatPower();

            power += CalculateEquipEnchantCombatPower();
		}
		catch (NullReferenceException e)
		{
			// A null reference stops the sum where it happened. It is logged, and the partial
			// total is returned.
			Log.e ("PlayActor::CombatPower" + e);
		}

		// The total is truncated toward zero, so 1234.9 becomes 1234.
		return (SInt)(int)power;
	}
}
