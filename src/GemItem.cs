/*
 * Holds one gem's runtime state and exposes it to the rest of the game. One constructor builds a
 * gem from an item ID and level, the other from a server JSON array, and both finish with
 * ConfigItem to load table-derived values. The Level, BlessCount and WearFellow setters keep the
 * material cache and the gem manager's ordering in step. IsRelationGem caches a team scan until
 * ResetRelationGem is called. Dispose clears the owned collections and disposes every material
 * item the gem holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public partial class GemItem : VirtualItem,IComparable<GemItem>
{
    #region 开放变量
    public bool NeedSave = false;
	#endregion

    #region 成员属性
    /// <summary>
    /// The default of 8 is replaced by ConfigItem whenever the attribute table exists for this ID.
    /// </summary>
    private int mMaxLevel = 8;
	private const int CommonQuality = 3;
    private const int MiddleQuality = 4;
    private const int MaxQuality = 5;
    private int mWearFellow = 0;//0 为未佩戴
    private long mGemID = 0;
    private int mLevel = 0;
    private int mQualityMainAttr = 0;
    private int mQualityFightAttr = 0;
    private int mSpesialAttr = 0;
	private int mMainAttrType = 0;
	private int mFightAttrType = 0;
	private int mSpesialAttrType = 0;
    private int mBlessMainAttr = 0;
	private int mBlessFightAttr = 0;
	private int mGemQuality;
    private Dictionary<int, int> mOtherAttrDic = new Dictionary<int, int>();
    private List<int> mExtraAttrStar = new List<int>();
    private Dictionary<int, string> mExtraAttrDes = new Dictionary<int, string>();
    private string mLargeIconName = string.Empty;
    private string mEffectName = string.Empty;
    private int mBlessCount = 0;
    private List<int> mSuitableFellowIDs;
    private List<int> mWearFelloIDs;
    private List<int> mBuffID;
    private string mMaterialNotEnoughDes;
    private List<long> mGemForConsume;
    private bool mIsNew = false;
    /// <summary>
    /// One flag is shared by the quality-up, reset, bless and save-bless requests, so at most one
    /// of them is pending per gem.
    /// </summary>
    private bool mbRequesting = false;
    private List<VirtualItem> mLoseResetMaterial;
    private List<VirtualItem> mNoLoseResetMaterial;
    private List<VirtualItem> mResolveMaterial;
    /// <summary>
    /// False means the reset-material lists must be rebuilt before use.
    /// </summary>
    private bool mIsGetResetMaterial = false;
    private List<int> mFragment;
    /// <summary>
    /// Divisor applied to the listed ratio-type attribute IDs in MainAttr, FightAttr and GetAttr.
    /// GetAttrValue multiplies by it again.
    /// </summary>
    private float Factor = 800.0f;
    /// <summary>
    /// Cached result of IsRelationGem. mbResetRelationGem starts true so the first read scans the
    /// team.
    /// </summary>
    private bool mbIsRelationGem = false;
	private bool mbResetRelationGem = true;
	private Dictionary<int,int> mOtherAttrScaleDic = new Dictionary<int, int>();
	private int mMainAttrScale = 0;
	private int mFightAttrScale = 0;
	private int mSpesialAttrScale = 0;

	/// <summary>
	/// Gains from the last bless that have not been saved yet. OnRequestSaveBless zeroes them.
	/// </summary>
	public int DeltaUpMainAttr = 0;
	public int DeltaUpFightAttr = 0;
    #endregion

    #region 构造函数
    /// <summary>
    /// Fields are set before ConfigItem because its table lookups are keyed by ID and mLevel.
    /// </summary>
    public GemItem(int ItemID, int level = 1, long GemID = 0):base(ItemID)
    {
        Type = (int)Item.TYPE.TREASURE;
        Count = 1;
        mLevel = level;
        mGemID = GemID;
        mCount = 1;
        ConfigItem();
    }

    /// <summary>
    /// Reads gem ID from index 0, item ID from 1, level from 3, and bless main, fight and count
    /// from the array at 4. Index 2 is not read.
    /// </summary>
    public GemItem(JSONObject js) : base((int)js[1].n)
    {
        mGemID = js[0].n;
        mCount = 1;
        mLevel = (int)js[3].n;
        mBlessMainAttr = (int)js[4][0].n;
        mBlessFightAttr = (int)js[4][1].n;
        mBlessCount = (int)js[4][2].n;
        ConfigItem();

    }
	#endregion
	#region 属性
	public Dictionary<int,int>  OtherAttrDic
	{
		get
		{
			return mOtherAttrDic;
		}
	}

    public List<VirtualItem> ResolveMaterial
    {
        get
        {
            return mResolveMaterial;
        }
    }

    /// <summary>
    /// Sorts the stored list in place on each read and returns the list itself, not a copy.
    /// </summary>
    public List<int> ExtraAttrStar
    {
        get
        {
            mExtraAttrStar.Sort();
            return mExtraAttrStar; 
        }
    }

    /// <summary>
    /// Each read removes selected gems that are currently worn. After a removal, i and j both step
    /// back so the element shifted into place is still checked. IDs that GemMgr does not find stay
    /// selected.
    /// </summary>
    public List<long> GemForConsume
    {
        get
        {
            if (null == mGemForConsume)
            {
                mGemForConsume = new List<long>();
            }

            for (int i = mGemForConsume.Count, j = 0; j < i; ++j)
            {
                GemItem item = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetGem(mGemForConsume[j]);
                if (item != null && item.WearFellow != 0)
                {
                    mGemForConsume.Remove(item.GemID);
                    --j;
                    --i;
                }
            }

            return mGemForConsume;
        }

        // Stores the given list itself and announces the changed selection.
        set
        {
            mGemForConsume = value;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EVENT_TYPE.GEM_CONSUME_LEVEL_UP_DIRTY, 0));
        }
    }

    public bool IsRequesting
    {
        get
        {
            return mbRequesting;
        }
        set
        {
            mbRequesting = value;
        }
    }

    public string LargeIconName
    {
        get
        {
			// When the table gave no big icon, the icon name with "-a" appended is used and
			// cached. ConfigItem overwrites it on the next reload if the table row has a value.
			if( mLargeIconName == string.Empty )
			{
				mLargeIconName = mIconName + "-a";
			}
            return mLargeIconName;
        }
    }


	public string EffectName
	{
		get
		{
			return mEffectName;
		}
	}


    public string MaterialNotEnoughDes
    {
        get
        {
            return mMaterialNotEnoughDes;
        }
    }

    /// <summary>
    /// 祈祷次数
    /// </summary>
    public int BlessCount
    {
        get
        {
            return mBlessCount;
        }
        // A new count invalidates the reset-material cache, because bless costs are multiplied by
        // it.
        set
        {
            mBlessCount = value;
            mIsGetResetMaterial = false;
        }
    }

	public int MainAttrType
	{
		get
		{
			return mMainAttrType;
		}
	}

	public int FightAttrType
	{
		get
		{
			return mFightAttrType;
		}
    }

    public bool IsNew
    {
        get
        {
            return mIsNew;
        }
        set
        {
            mIsNew = value;
        }
    }

    /// <summary>
    /// 适合神兽的ids
    /// </summary>
    public int[] SuitableFellowIDs
    {
        // Configured on first access, then returned as a fresh copy each time.
        get
        {
            if (null == mSuitableFellowIDs)
                ConfigFellow();
            return mSuitableFellowIDs.ToArray();
        }
    }

	public string Name
	{
		get
		{
			string name = mName;

			// A level suffix is added only above 0, so level 3 shows as the base name followed by
			// "+3".
			if(mLevel > 0){
				name += ("+" + mLevel);
			}
			return name;
		}
	}

    public int Level
    {
        get
        {
            return mLevel;
        }
        // Reloads table data for the new level, invalidates the reset cache and asks the gem
        // manager to re-sort. LocalPlayerInfo must be non-null.
        set
        {
            mLevel = value;
            ConfigItem();
			mIsGetResetMaterial = false;
            GameMgr.Instance.LocalPlayerInfo.GemMgr.ResetSorted();
        }
	}

    /// <summary>
    /// 最大强化等级
    /// </summary>
    public int MaxLevel
    {
        get
        {
            return mMaxLevel;
        }
    }
	
	public int GemQuality
	{
		get
		{
			return mGemQuality;
		}
	}

    public int WearFellow
    {
        get
        {
            return mWearFellow;
        }
        set
        {
            // Re-sorting is triggered only when the value actually changes.
            if (mWearFellow != value)
            {
                mWearFellow = value;
                GameMgr.Instance.LocalPlayerInfo.GemMgr.ResetGemItemsSort();
            }
        }
    }

    public int BlessMainAttr
    {
        get
        {
            return mBlessMainAttr;
        }
    }

    public int BlessFightAttr
    {
        get
        {
            return mBlessFightAttr;
        }
    }
    
    public float MainAttr
    {
        get
        {
            // Unlike GetAttr, this ignores scales and any mOtherAttrDic entry for the same ID.
            float attr = BlessMainAttr + QualityMainAttr;
            if (mMainAttrType == (int)Item.ATTR_TYPE.PHYSICS_CRITICIAL_DAMAGE_RATED_V ||
                mMainAttrType == (int)Item.ATTR_TYPE.MAGIC_CIRITICIAL_DAMAGE_RATED_V ||
                mMainAttrType == (int)Item.ATTR_TYPE.PHYSICS_CRITICIAL_RECOVER_RATED ||
                mMainAttrType == (int)Item.ATTR_TYPE.MAGIC_CRITICIAL_CURE_RATED ||
                mMainAttrType == (int)Item.ATTR_TYPE.RATED_ESCAPE_DEX ||
                mMainAttrType == (int)Item.ATTR_TYPE.RATED_RESIST_RATED_DEX ||
                mMainAttrType == (int)Item.ATTR_TYPE.RATING_MADE_PER_THOUSAND)
            {
                attr /= Factor;
            }
            return attr;
        }
    }

    public float FightAttr
    {
        get
        {
            float attr = BlessFightAttr + QualityFightAttr;
            if (mFightAttrType == (int)Item.ATTR_TYPE.PHYSICS_CRITICIAL_DAMAGE_RATED_V ||
                mFightAttrType == (int)Item.ATTR_TYPE.MAGIC_CIRITICIAL_DAMAGE_RATED_V ||
                mFightAttrType == (int)Item.ATTR_TYPE.PHYSICS_CRITICIAL_RECOVER_RATED ||
                mFightAttrType == (int)Item.ATTR_TYPE.MAGIC_CRITICIAL_CURE_RATED ||
                mFightAttrType == (int)Item.ATTR_TYPE.RATED_ESCAPE_DEX ||
                mFightAttrType == (int)Item.ATTR_TYPE.RATED_RESIST_RATED_DEX ||
                mFightAttrType == (int)Item.ATTR_TYPE.RATING_MADE_PER_THOUSAND)
            {
                attr /= Factor;
            }
            return attr;
        }
    }

    
    public long GemID
    {
        get
        {
            return mGemID;
        }
    }
    #endregion

    #region 公开函数

    override public void Dispose()
    {
        // Returns early on a second call. base.Dispose runs last, after every owned list has been
        // emptied.
        if (this.IsDisposed)
        {
            return;
        }

        if (null != mFragment)
        {
            mFragment.Clear();
            mFragment = null;
        }

        if (null != mSuitableFellowIDs)
        {
            mSuitableFellowIDs.Clear();
            mSuitableFellowIDs = null;
        }

        if (null != mWearFelloIDs)
        {
            mWearFelloIDs.Clear();
            mWearFelloIDs = null;
        }

        if (null != mBuffID)
        {
            mBuffID.Clear();
            mBuffID = null;
        }

        if (null != mExtraAttrStar)
        {
            mExtraAttrStar.Clear();
            mExtraAttrStar = null;
        }

        if (null != mExtraAttrDes)
        {
            mExtraAttrDes.Clear();
            mExtraAttrDes = null;
        }

        if (null != mGemForConsume)
        {
            mGemForConsume.Clear();
            mGemForConsume = null;
        }

        if(null != mOtherAttrScaleDic)
        {
            mOtherAttrScaleDic.Clear();
            mOtherAttrScaleDic = null;
        }

        if (null != mOtherAttrDic)
        {
            mOtherAttrDic.Clear();
            mOtherAttrDic = null;
        }
   
        if (null != mLoseResetMaterial)
        {
            for (int i = 0; i < mLoseResetMaterial.Count; ++i )
            {
                if (mLoseResetMaterial[i] != null)
                {
                    mLoseResetMaterial[i].Dispose();
                    mLoseResetMaterial[i] = null;
                }
            }
            mLoseResetMaterial.Clear();
            mLoseResetMaterial = null;
        }

        if (null != mNoLoseResetMaterial)
        {
            for (int i = 0; i < mNoLoseResetMaterial.Count; ++i)
            {
                if (mNoLoseResetMaterial[i] != null)
                {
                    mNoLoseResetMaterial[i].Dispose();
                    mNoLoseResetMaterial[i] = null;
                }
            }
            mNoLoseResetMaterial.Clear();
            mNoLoseResetMaterial = null;
        }
        
        if (null != mResolveMaterial)
        {
            for (int i = 0; i < mResolveMaterial.Count; ++i)
            {
                if (mResolveMaterial[i] != null)
                {
                    mResolveMaterial[i].Dispose();
                    mResolveMaterial[i] = null;
                }
            }
            mResolveMaterial.Clear();
            mResolveMaterial = null;
        }

        base.Dispose();
    }

    /// <summary>
    /// Overwrites the bless values without touching NeedSave, the deltas or fight power.
    /// </summary>
    public void InitGem(int blessMattr, int blessFattr)
	{
		mBlessMainAttr = blessMattr;
		mBlessFightAttr = blessFattr;
	}

    public void ResetRelationGem()
    {
        mbResetRelationGem = true;
    }
    #endregion
    #region 特殊属性
    /// <summary>
    /// 佩戴标示
    /// </summary>
    public bool Equiped
    {
        get
        {
            if (WearFellow == 0) return false;
            return true;
        }
    }

    /// <summary>
    /// 边框红光标示  是否生效
    /// </summary>
    public bool IsRelationGem
    {
        get //神兽拥有此宝石并且一对比与神兽属性相关时 ，效果生效
        {
            if (mbResetRelationGem)
            {
                mbIsRelationGem = false;
                FightTeamData teamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
                FightTeamPrefab prefab = teamData.CurrentActiveTeamPrefab;
                // Falls back to the first team preset when no preset is active.
                if (null == prefab)
                    prefab = teamData.FightTeamPrefabs[0];

                if (null != prefab)
                {
                    foreach (PlayerActor actor in prefab.Actors)
                    {
                        if (actor.FellowRelation.GetRelationItemById(ID) != null)
                        {
                            mbIsRelationGem = true;
                        }
                    }
                }
                mbResetRelationGem = false;
            }

            return mbIsRelationGem;
        }
    }
    #endregion

	#region 排序
    /// <summary>
    /// Worn gems sort before unworn ones, then higher levels come first. For two unworn gems at
    /// levels 5 and 3, the level-5 gem returns 3 - 5 = -2 and is placed first.
    /// </summary>
    public int CompareTo(GemItem other)
    {
        if (Equiped == other.Equiped)
        {
            if (Level == other.Level)
            {
                return 0;
            }
            return other.Level - Level;
        }
        return other.Equiped == true ? 1 : -1; 
    }
    #endregion


	#region 额外属性描述
	public string GetExtraAttrDes(int star)
	{
		string des = string.Empty;
		// Returns an empty string for a star with no description.
		if( !mExtraAttrDes.TryGetValue(star, out des) )
		{
			des = string.Empty;
		}
		
		return des;
	}
	#endregion

    public int FightPower
    {
        get
        {
            // Sums, for each attribute found in the equip fight formula, GetAttrValue times its
            // weight divided by 10000, truncating each term. For example, 400 × 2500 / 10000 adds
            // 100.
            Dictionary<int, SInt> fightFormula = GameMgr.Instance.LocalPlayerInfo.Equip.FightFormula;
            int p = 0;
            //主要
            if( fightFormula.ContainsKey(MainAttrType) )
            {
                p += (int)(GetAttrValue(MainAttrType) * (int)fightFormula[MainAttrType] / 10000.0f);
            }

            if( fightFormula.ContainsKey(FightAttrType) )
            {
                p += (int)(GetAttrValue(FightAttrType) * (int)fightFormula[FightAttrType] / 10000.0f);
            }

            foreach( int attrtype in mOtherAttrDic.Keys )
            {
                if( fightFormula.ContainsKey(attrtype) )
                {
                    p += (int)(GetAttrValue(attrtype) * (int)fightFormula[attrtype] / 10000.0f);
                }
            }

            return p;
        }
    }
}
