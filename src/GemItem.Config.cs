/*
 * Builds a gem's table-derived state and drives its server actions. ConfigItem resets and reloads
 * the current level's attributes, quality, icons, decompose materials and star descriptions.
 * SetAttrData sends each table row to SetAttr, SetAttrScale or AddBuff, and GetAttr, GetAttrValue
 * and FightPower later read the fields those fill. The reset-material lists are cached behind
 * mIsGetResetMaterial, which the Level and BlessCount setters clear. Quality-up, reset, bless and
 * save-bless each send one RPC guarded by the shared mbRequesting flag. Their callbacks clear the
 * flag, apply the reply to player data and dispatch a completion event carrying the server's
 * condition code.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class GemItem : VirtualItem
{
    /// <summary>
    /// Rebuilds everything keyed by ID and mLevel. It is called by both constructors, by the Level
    /// setter and after a successful reset. mWearFelloIDs is created first because SetAttrData
    /// clears and refills it for every attribute row.
    /// </summary>
    private void ConfigItem()
    {
        mWearFelloIDs = new List<int>();

        TreasureAttrLimitTable limitTB = DataTableMgr.Instance.GetTreasureAttrLimitTable(ID);
        if (null != limitTB)
        {
            int maxLimitAttrLevel = GetMaxAttrLimiteLevel();
            int level = GameMgr.Instance.LocalPlayerInfo.Level / 10 * 10;
            if (level > maxLimitAttrLevel)
            {
                level = maxLimitAttrLevel;
            }
        }

		// Values from a previous level are zeroed and cleared here so they cannot leak into the
		// new level. The bless fields and the pending DeltaUp values are not touched by this
		// reload.
		mMainAttrScale = 0;
		mFightAttrScale = 0;
		mQualityMainAttr = 0;
		mQualityFightAttr = 0;
		if (null != mOtherAttrDic) mOtherAttrDic.Clear();
		if (null != mOtherAttrScaleDic) mOtherAttrScaleDic.Clear();
		if (null != mBuffID) mBuffID.Clear();
        TreasureAttrFellowTable valueTable = DataTableMgr.Instance.GetTreasureAttrFellowTable(ID);
        if (null != valueTable)
        {
            // MaxLevel is the row count minus one, so a table with rows for levels 0 to 8 gives
            // MaxLevel 8. When there is no row for mLevel, all attributes stay at the zeroes set
            // above and mEffectName keeps its old value.
            mMaxLevel = valueTable.data.Count - 1;
            List<TreasureAttrFellowTable.stAttrFellowParam> attrData;
            if (valueTable.data.TryGetValue(mLevel, out attrData))
            {
                for (int i = 0; i < attrData.Count; ++i)
                {
                    TreasureAttrFellowTable.stAttrFellowParam data = attrData[i];
					// Row type 1 names the main attribute and type 2 the fight attribute, both
					// taken from Attribute[1]. The type is recorded before SetAttrData runs on the
					// same row, so SetAttr can match that row's ID against it.
					if(data.AttrType == 1){
						mMainAttrType = data.Attribute[1];
					}else if(data.AttrType == 2){
						mFightAttrType = data.Attribute[1];
					}

					SetAttrData(data);
                }

                // The effect name always comes from the level's first row, whatever that row's
                // type.
                if (attrData.Count > 0)
                {
					TreasureAttrFellowTable.stAttrFellowParam data = attrData[0];
                	mEffectName = data.EffectName;
                }
            }
        }

        // GetQuality has to run before the split lookup below, because that table is keyed by
        // mGemQuality and not by the gem ID.
        GetQuality();

        mResolveMaterial = new List<VirtualItem>();
        TreasureSplitTable SplitTable = DataTableMgr.Instance.GetTreasureSplitTable(mGemQuality);
        if (null != SplitTable)
        {
            foreach (ItemData itemData in SplitTable.ReqData)
            {
                VirtualItem item = VirtualItem.Creator(itemData.ID, itemData.Type, itemData.Count);
                mResolveMaterial.Add(item);
            }
        }

        // The star lists are only added to and never cleared here. Stars from earlier calls
        // therefore remain, and a star that already has a description keeps its first one. Rows
        // whose Description is empty are skipped.
        RoleTreasureTable Qtable = DataTableMgr.Instance.GetRoleTreasureTable(ID);
        if (null != Qtable)
        {
            foreach (KeyValuePair<int, RoleTreasureTable.stRoleTreasureParam> data in Qtable.data)
            {
                int star = data.Key;
                string des = data.Value.Description;
                if (des != string.Empty)
                {
                    if (!mExtraAttrStar.Contains(star))
                    {
                        mExtraAttrStar.Add(star);
                    }

                    if (!mExtraAttrDes.ContainsKey(star))
                    {
                        mExtraAttrDes.Add(star, des);
                    }
                }
                
            }
        }
    }

    /// <summary>
    /// Reads the row for the current level. If the table or the row is missing, mGemQuality,
    /// mIconName and mLargeIconName keep their previous values.
    /// </summary>
    private void GetQuality()
    {
        RoleTreasureTable table = DataTableMgr.Instance.GetRoleTreasureTable(ID);
        if (null != table)
        {
            RoleTreasureTable.stRoleTreasureParam qData;
            if (table.data.TryGetValue(mLevel, out qData))
            {
                mGemQuality = qData.Quality;
                mIconName = qData.Icon;
				mLargeIconName = qData.BigIcon;
            }
        }
    }

    /// <summary>
    /// 获取用于更新战神列表的宝石数据
    /// </summary>
    private void ConfigFellow()
    {
        // Takes the fellow IDs from the first type-1 row at the current level and then stops. If
        // no such row exists, the list stays empty. SuitableFellowIDs calls this only while the
        // list is null, so the result reflects the level at first access.
        mSuitableFellowIDs = new List<int>();
        TreasureAttrFellowTable attrFellowTable = DataTableMgr.Instance.GetTreasureAttrFellowTable(ID);
        if (null != attrFellowTable)
        {
            List<TreasureAttrFellowTable.stAttrFellowParam> attrData;
            if (attrFellowTable.data.TryGetValue(mLevel, out attrData))
            {
                for (int i = 0; i < attrData.Count; ++i)
                {
                    TreasureAttrFellowTable.stAttrFellowParam data = attrData[i];
                    if (1 == data.AttrType)
                    {
                        List<int> fellowIDs = data.ActingOnFellow;
                        for (int j = 0; j < fellowIDs.Count; ++j)
                        {
                            mSuitableFellowIDs.Add(fellowIDs[j]);
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Filled from the fragment table on the first read and cached after that. Each read returns a
    /// new array copy. A missing table caches an empty list, so later reads also return an empty
    /// array.
    /// </summary>
    public int[] Fragment
    {
        get
        {
            if (null == mFragment)
            {
                mFragment = new List<int>();
                TreasureFragmentArrayTable table = DataTableMgr.Instance.GetTreasureFragmentArrayTable(ID);
                if (null != table)
                {
                    List<int> t = table.Fragments;
                    for (int i = 0; i < t.Count; ++i)
                    {
                        mFragment.Add(t[i]);
                    }
                }
            }

            return mFragment.ToArray();
        }
    }

	/// <summary>
	/// mWearFelloIDs is replaced with this row's fellow list before the value is applied, so
	/// SetAttr and SetAttrScale filter against the row being applied. The TYPE slot of Attribute
	/// picks one of three paths: a flat value, a buff ID, or otherwise a scale made from
	/// Attribute[1] and Attribute[2].
	/// </summary>
	private void SetAttrData(TreasureAttrFellowTable.stAttrFellowParam attrData, int star = 1)
	{
		List<int> fellowIDs;
		fellowIDs = attrData.ActingOnFellow;
        mWearFelloIDs.Clear();
	    for (int i = 0; i < fellowIDs.Count; ++i)
	    {
	        mWearFelloIDs.Add(fellowIDs[i]);
	    }

        List<int> att;
        att = attrData.Attribute;
        if (att[(int)TreasureAttrFellowTable.TYPE.TYPE] == (int)TreasureAttrFellowTable.TYPE.ATTR_VALUE)
        {
            SetAttr(att[(int)TreasureAttrFellowTable.TYPE.ATTR_KEY], att[(int)TreasureAttrFellowTable.TYPE.ATTR_VALUE_NUM],attrData.AttrType);
        }
        else if (att[(int)TreasureAttrFellowTable.TYPE.TYPE] == (int)TreasureAttrFellowTable.TYPE.ADD_BUFF_ID)
        {
            AddBuff(att[(int)TreasureAttrFellowTable.TYPE.ATTR_KEY]);
        }
        else
        {
            SetAttrScale(att[1], att[2]);
        }
	}

    /// <summary>
    /// Fight power is marked dirty before the fellow filter, so it is flagged even when the value
    /// is then skipped.
    /// </summary>
    private void SetAttr(int id, int value, int type)
    {
        if (GameMgr.Instance.LocalPlayerInfo != null)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
        }

        // If the row lists fellows, the value applies only when WearFellow is one of them. An
        // unworn gem (WearFellow 0) therefore gets no value unless 0 is listed. An empty list
        // applies the value with no filter.
        if (mWearFelloIDs != null && mWearFelloIDs.Count > 0)
        {
            bool matched = false;
            for (int i = 0; i < mWearFelloIDs.Count; i++)
            {
                if (WearFellow == mWearFelloIDs[i])
                {
                    matched = true;
                }
            }
            if (!matched)
            {
                return;
            }
        }

        // The type != 0 check keeps type-0 rows out of the main and fight slots. Such a row falls
        // through to mOtherAttrDic even when its ID matches. A repeated ID overwrites the stored
        // value rather than adding to it.
        if (mMainAttrType == id && type != 0)
        {
            mQualityMainAttr = value;
		}
        else if (id == mFightAttrType && type != 0)
        {
            mQualityFightAttr = value;
		}
		else if( mOtherAttrDic.ContainsKey( id ) )
		{
			mOtherAttrDic[id] = value;
		}
		else
		{
			mOtherAttrDic.Add(id, value);
		}

	}

    /// <summary>
    /// Works like SetAttr but stores multipliers in ten-thousandths that GetAttr applies later. It
    /// has no row-type check, so a matching ID always lands in the main or fight scale.
    /// </summary>
    private void SetAttrScale(int id, int value)
    {
        if (GameMgr.Instance.LocalPlayerInfo != null)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
        }

        if (mWearFelloIDs != null && mWearFelloIDs.Count > 0)
        {
            bool matched = false;
            for (int i = 0; i < mWearFelloIDs.Count; i++)
            {
                if (WearFellow == mWearFelloIDs[i])
                {
                    matched = true;
                }
            }
            if (!matched)
            {
                return;
            }
        }

        if (mMainAttrType == id)
        {
            mMainAttrScale = value;
        }
        else if (id == mFightAttrType)
        {
            mFightAttrScale = value;
        }
        else if (mOtherAttrScaleDic.ContainsKey(id))
        {
            mOtherAttrScaleDic[id] = value;
        }
        else
        {
            mOtherAttrScaleDic.Add(id, value);
        }
    }
	
    private void AddBuff(int buffid)
    {
        // The list is created lazily, so BuffID is null until the first buff row is applied. After
        // that, ConfigItem clears the list rather than recreating it.
        if (null == mBuffID)
        {
            mBuffID = new List<int>();
        }
        // Duplicate IDs are kept within one load; ConfigItem clears this list on each reload.
        mBuffID.Add(buffid);

    }

    public List<int> BuffID
    {
        get
        {
            return mBuffID;
        }
    }

    public int QualityMainAttr
    {
        get
        {
            return mQualityMainAttr;
        }
    }
    public int QualityFightAttr
    {
        get
        {
            return mQualityFightAttr;
        }
    }
    public int SpesialAttr
    {
        get
        {
            return mSpesialAttr;
        }
    }
   
    /// <summary>
    /// The result falls back to 1 when no limit entry matches, so it is never 0. With no limit
    /// data, a single bless point already meets the cap.
    /// </summary>
    public int MaxBlessMainAttr
    {
        get
        {
            int maxattr = 0;
            ConfigBlessMaxAttr(out maxattr, MainAttrType);
            if (maxattr == 0)
            {
                maxattr = 1;
            }
            return maxattr;
        }
    }

    public int MaxBlessFightAttr
    {
        get
        {
            int maxattr = 0;
            ConfigBlessMaxAttr(out maxattr, FightAttrType);
            if (maxattr == 0)
            {
                maxattr = 1;
            }
            return maxattr;
        }
    }

    /// <summary>
    /// True only when both bless values have reached their caps. The main value is checked first.
    /// </summary>
    public bool IsBlessAttrMax
    {
        get
        {
            if (BlessMainAttr < MaxBlessMainAttr)
            {
                return false;
            }

            if (BlessFightAttr < MaxBlessFightAttr)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// The player level is floored to a multiple of 10 and clamped to the highest key. For example,
    /// level 47 with keys up to 40 uses row 40, and level 23 uses row 20. If that exact key is
    /// missing, or no [type, value] pair has a matching first element, attr is 0. LocalPlayerInfo
    /// must be non-null.
    /// </summary>
    private void ConfigBlessMaxAttr(out int attr, int type)
    {
        TreasureAttrLimitTable table = DataTableMgr.Instance.GetTreasureAttrLimitTable(ID);
        if (null != table)
        {
            int maxAttrLevel = GetMaxAttrLimiteLevel();

            int level = GameMgr.Instance.LocalPlayerInfo.Level / 10 * 10;
            if (level > maxAttrLevel)
            {
                level = maxAttrLevel;
            }

            TreasureAttrLimitTable.stAttrLimitParam attrLimitParam;
            if (table.data.TryGetValue(level, out attrLimitParam))
            {
                List<List<int>> attrData = attrLimitParam.Attr;
                for (int i = 0; i < attrData.Count; ++i)
                {
                    List<int> data = attrData[i];
                    if (data[0] == type)
                    {
                        attr = data[1];
                        return;
                    }
                }
            }
        }

        attr = 0;
    }

    /// <summary>
    /// Scans every level key for the largest. The result is 0 for a missing or empty table.
    /// </summary>
    private int GetMaxAttrLimiteLevel()
    {
        int maxLimitLevel = 0;
        TreasureAttrLimitTable table = DataTableMgr.Instance.GetTreasureAttrLimitTable(ID);
        if (null != table)
        {
            foreach (KeyValuePair<int, TreasureAttrLimitTable.stAttrLimitParam> data in table.data)
            {
                int level = data.Key;
                if (level > maxLimitLevel) maxLimitLevel = level;
            }
        }

        return maxLimitLevel;
    }

    /// <summary>
    /// Main and fight values add quality, bless and any same-ID entry in mOtherAttrDic, then
    /// multiply by 1 + scale/10000. For example, a base of 200 with scale 2500 gives 250. Other IDs
    /// use their own value and scale entry, and unknown IDs give 0.
    /// </summary>
    public float GetAttr(int attrid)
    {
        float attr = 0;
        if( mMainAttrType == attrid )
        {
            int otherAttr = 0;
			if(!mOtherAttrDic.TryGetValue(attrid, out otherAttr)){
				otherAttr = 0;
			}
            attr = ((QualityMainAttr + BlessMainAttr + otherAttr)*(1 + mMainAttrScale/10000.0f));
        }
        else if( mFightAttrType == attrid )
        {
			int otherAttr = 0;
			if(!mOtherAttrDic.TryGetValue(attrid, out otherAttr)){
				otherAttr = 0;
			}
            attr = ((QualityFightAttr + BlessFightAttr + otherAttr)*(1 + mFightAttrScale/10000.0f));
        }
		else if( mOtherAttrDic.ContainsKey( attrid ) )
		{
            int otherAttrScale = 0;
            if (!mOtherAttrScaleDic.TryGetValue(attrid, out otherAttrScale))
            {
                otherAttrScale = 0;
            }

			attr = mOtherAttrDic[attrid]*(1 + otherAttrScale/10000.0f);
		}

        // For these attribute types the result is divided by Factor. GetAttrValue multiplies it
        // back.
        if ((int)Item.ATTR_TYPE.PHYSICS_CRITICIAL_DAMAGE_RATED_V == attrid ||
            (int)Item.ATTR_TYPE.MAGIC_CIRITICIAL_DAMAGE_RATED_V == attrid ||
            (int)Item.ATTR_TYPE.PHYSICS_CRITICIAL_RECOVER_RATED == attrid ||
            (int)Item.ATTR_TYPE.MAGIC_CRITICIAL_CURE_RATED == attrid ||
            (int)Item.ATTR_TYPE.RATED_ESCAPE_DEX == attrid ||
            (int)Item.ATTR_TYPE.RATED_RESIST_RATED_DEX == attrid ||
            (int)Item.ATTR_TYPE.RATING_MADE_PER_THOUSAND == attrid)
        {
            attr /= Factor;
        }

		return attr;
	}

	/// <summary>
	/// Multiplies by Factor for an enum range plus two explicit IDs, reversing GetAttr's division
	/// for those types. FightPower reads every attribute through here.
	/// </summary>
	public float GetAttrValue(int attrid)
	{
		float attr = GetAttr (attrid);
		if( attrid >= (int)Item.ATTR_TYPE.PHYSICS_CRITICIAL_DAMAGE_RATED_V && attrid <= (int)Item.ATTR_TYPE.RATED_ESCAPE_DEX ||
		   attrid == (int)Item.ATTR_TYPE.RATED_RESIST_RATED_DEX || attrid == (int)Item.ATTR_TYPE.RATING_MADE_PER_THOUSAND )
		{
			attr *= Factor;
		}
		return attr;
	}

    /// <summary>
    /// Builds the cached full-refund list, merged by item ID: the gem itself, each bless cost times
    /// mBlessCount, and each level-up cost for levels 1 through mLevel. For example, 10 gold per
    /// bless with 3 blesses plus level costs of 5 and 8 gold merge to 43 gold. The list is rebuilt
    /// only when mIsGetResetMaterial is false, and its old items are disposed first.
    /// </summary>
    public List<VirtualItem> GetNoLoseResetMaterial()
    {
        if (!mIsGetResetMaterial)
        {
            if (null != mNoLoseResetMaterial)
            {
                for (int i = 0; i < mNoLoseResetMaterial.Count; ++i)
                {
                    if (mNoLoseResetMaterial[i] != null)
                        mNoLoseResetMaterial[i].Dispose();
                }
                mNoLoseResetMaterial.Clear();
                mNoLoseResetMaterial = null;
            }
            mNoLoseResetMaterial = new List<VirtualItem>();

            
            Dictionary<int, ItemData> materials = new Dictionary<int,ItemData>();
            // The gem itself seeds the map, so level costs that consume copies of the same gem ID
            // add to its count.
            ItemData geme = new ItemData(mId, (int)Item.TYPE.TREASURE, 1);
            materials.Add(mId, geme);
            // Bless costs always come from bless row 1 here, whatever the gem's current level.
            TreasureBelessingTable blessData = DataTableMgr.Instance.GetTreasureBelessingTable(1);

            if (null != blessData && mBlessCount != 0)
            {
                foreach (ItemData itemData in blessData.ReqData)
                {
                    ItemData material;
                    if (materials.TryGetValue(itemData.ID, out material))
                    {
                        material.Count += itemData.Count * mBlessCount;
                    }
                    else
                    {
                        material = new ItemData(itemData.ID, itemData.Type, itemData.Count * mBlessCount);
                        materials.Add(itemData.ID, material);
                    }
                }
            }

            RoleTreasureTable roleTreasure = DataTableMgr.Instance.GetRoleTreasureTable(mId);
            if (null != roleTreasure)
            {
                for (int i = 1; i <= mLevel; ++i)
                {
                    RoleTreasureTable.stRoleTreasureParam data;
                    if (roleTreasure.data.TryGetValue(i, out data))
                    {
                        for (int j = 0; j < data.ReqData.Length; ++j)
                        {
                            ItemData itemData = data.ReqData[j];
                            ItemData material;
                            if (materials.TryGetValue(itemData.ID, out material))
                            {
                                material.Count += itemData.Count;
                            }
                            else
                            {
                                material = new ItemData(itemData.ID, itemData.Type, itemData.Count);
                                materials.Add(itemData.ID, material);
                            }
                        }
                    }
                }
            }

            foreach (ItemData itemData in materials.Values)
            {
                VirtualItem item = VirtualItem.Creator(itemData.ID, itemData.Type, itemData.Count);
                mNoLoseResetMaterial.Add(item);
            }

            materials.Clear();

            mIsGetResetMaterial = true;
        }

        return mNoLoseResetMaterial;
    }
    /// <summary>
    /// Builds the partial-refund list. The gem keeps its full count, and every other material is
    /// scaled by ReturnPercent/10000 with integer division: 43 × 5000 / 10000 = 21. GemLowCoin
    /// entries and entries that round to 0 are dropped. The list is rebuilt on every call.
    /// </summary>
    public List<VirtualItem> GetLoseResetMaterial()
    {
        int per = 0;
        TreasureRebornConsumeTable table = DataTableMgr.Instance.GetTreasureRebornConsumeTable(mLevel);
        TreasureRebornConsumeTable.stTreasureRebornConsumeParam data;
        if (null != table && table.data.TryGetValue(2, out data))
        {
            per = data.ReturnPercent;
        }

        // The full-refund list must exist first, because the partial list is derived entry by
        // entry from it.
        if (!mIsGetResetMaterial)
        {
            GetNoLoseResetMaterial();
        }

        if (null != mLoseResetMaterial)
        {
            for (int i = 0; i < mLoseResetMaterial.Count; ++i)
            {
                if (mLoseResetMaterial[i] != null)
                    mLoseResetMaterial[i].Dispose();
            }
            mLoseResetMaterial.Clear();
        }
        mLoseResetMaterial = new List<VirtualItem>();

        for (int i = 0; i < mNoLoseResetMaterial.Count; ++i)
        {
            VirtualItem item = mNoLoseResetMaterial[i];
            int cnt = item.Count;
            if (item.ID != mId)
            {
                cnt = (item.Count * per) / 10000;
            }

            if (item.ID != (int)EItemID.GemLowCoin && cnt != 0)
            {
                mLoseResetMaterial.Add(VirtualItem.Creator(item.ID, item.Type, cnt));
            }
        }

        return mLoseResetMaterial;
    }

    /// <summary>
    /// Returns a new list of bless costs for the given level. The list is empty when the table has
    /// no row for that level.
    /// </summary>
    public static List<VirtualItem> GetBlessMaterial(int level)
    {
		List<VirtualItem> bless = new List<VirtualItem>();
        TreasureBelessingTable table = DataTableMgr.Instance.GetTreasureBelessingTable(level);
        if(null != table)
		{
			foreach(ItemData itemData in table.ReqData)
			{
				VirtualItem item = VirtualItem.Creator(itemData.ID, itemData.Type, itemData.Count);
				bless.Add(item);
			}
		}
		return bless;
	}

    /// <summary>
    /// level is the current level. Costs come from the next level's row, so a gem at level 3 reads
    /// row 4. The result is null when the table or that row is missing.
    /// </summary>
    public static List<VirtualItem> GetQualityUpMaterial(int id, int level)
    {
        level += 1;
        RoleTreasureTable table = DataTableMgr.Instance.GetRoleTreasureTable(id);

        if (null == table)
            return null;

        RoleTreasureTable.stRoleTreasureParam data;
        if (table.data.TryGetValue(level, out data))
        {
            List<VirtualItem> get = new List<VirtualItem>(data.ReqData.Length);
            for (int i = 0; i < data.ReqData.Length; ++i)
            {
                ItemData itemData = data.ReqData[i];
                VirtualItem item = VirtualItem.Creator(itemData.ID, itemData.Type, itemData.Count);
                get.Add(item);
            }
            return get;
        }
        return null;
    }

    /// <summary>
    /// Stops at the first material that falls short. With showTips, a short GemLowCoin or anima
    /// stone opens a buy or find-path dialog and leaves the message empty. Any other shortfall sets
    /// a SOMETHING_NOT_ENOUGH message. Gem costs need enough usable copies and also enough gems
    /// selected in GemForConsume.
    /// </summary>
    public bool CanQualityUp(bool showTips, out string mErrorMsg)
    {
        mErrorMsg = string.Empty;
        List<VirtualItem> items = GetQualityUpMaterial(ID, Level);
        if (null == items)
            return false;

        for (int i = 0; i < items.Count; ++i)
        {
            string name = items[i].Name;
			if(items[i].Type == (int)Item.TYPE.MONEY){
				if(GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(items[i].ID) < items[i].Count){
					if(items[i].ID == (int)EItemID.GemLowCoin && showTips)
					{
						mErrorMsg = string.Empty;
						UITipsMgr.Instance.ShowBuyGoldDlg(true);
					}
					else
					{
						mErrorMsg = string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"),name);
					}
	                return false;
				}
				
			}else if(items[i].Type == (int)Item.TYPE.TREASURE){
				if(GameMgr.Instance.LocalPlayerInfo.GemMgr.GetCanUseGemCount(GemID,ID) < items[i].Count){
					mErrorMsg = string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"),name);
	                return false;
				}

                if (GemForConsume.Count < items[i].Count)
                {
                    mErrorMsg = KeywordsMgr.T("MSG_GEM_NOT_SELECT_GEM");
                    return false;
                }
			}else{
				if(GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(items[i].ID) < items[i].Count){
					if(items[i].ID == (int)Item.MATERIAL_ID.SPRITE_ANIMA_STONE_ITEM_ID && showTips)
					{
						mErrorMsg = string.Empty;
						UITipsMgr.Instance.ShowFindPathDlg(items[i].ID,items[i].Count,true);
					}
					else
					{
						mErrorMsg = string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"),name);
					}
	                return false;
				}
			}

        }

        return true;
    }

    /// <summary>
    /// Returns 1 without sending while any request on this gem is pending. Otherwise it sends GemID
    /// and the selected gem IDs and returns 0.
    /// </summary>
    public int RequastQualityUp()
    {
        if (mbRequesting) return 1;
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("treasure_up_star", new object[] { GemID, GemForConsume }, OnRequastQualityUp);
        return 0;
    }

    /// <summary>
    /// On success, the consumed gems are removed from GemData and the selection is cleared. Changed
    /// items arrive as [type, id, count], with money routed to SetBaseData. Level is set last,
    /// which reruns ConfigItem and invalidates the reset cache. The event fires whatever the
    /// condition.
    /// </summary>
    private void OnRequastQualityUp(JSONObject response)
    {
        mbRequesting = false;

        int condition = (int)response[0].n;
        if (condition == 0)
        {
            GemData gemData = GameMgr.Instance.LocalPlayerInfo.GemMgr;
            int cnt = 0;
            for (cnt = 0; cnt < GemForConsume.Count; ++cnt)
            {
                gemData.RemoveGem(mGemForConsume[cnt]);
            }

            if (null != mGemForConsume)
            {
                mGemForConsume.Clear();
            }


            JSONObject replyData = response[1];
            JSONObject changedItems = replyData[0];
            for (int i = 0; i < changedItems.Count; ++i)
            {
                if ((int)changedItems[i][0].n != (int)Item.TYPE.MONEY)
                {
                    GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem((int)changedItems[i][1].n, (int)changedItems[i][0].n, (int)changedItems[i][2].n);
                }
                else
                {
                    GameMgr.Instance.LocalPlayerInfo.SetBaseData((int)changedItems[i][1].n, (int)changedItems[i][2].n);
                }
            }

            Level = (int)replyData[1].n;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EVENT_TYPE.ONQUALITYUP_COMPLETE, condition));
    }

    /// <summary>
    /// 重生
    /// </summary>
    public int RequestReset(int type)
    {
        // Shares the pending-request guard with the other RPCs. type is passed through to the
        // server unchanged.
        if (mbRequesting) return 1;
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("treasure_reborn", new object[] { mGemID, type }, OnRequestReset);
        return 0;
    }

    private void OnRequestReset(JSONObject response)
    {
        Log.d("OnRequestReset:{0}", response.Print());
        int condition = (int)response[0].n;
        mbRequesting = false;
        if (condition == 0)
        {

            //重置信息
            BlessCount = 0;
            // mLevel is written directly, so unlike the Level setter this path does not call
            // GemMgr.ResetSorted.
            mLevel = 0;
            // Reload at level 0 before clearing the bless values; the BlessCount setter marks the
            // reset-material cache stale so it is rebuilt. ConfigItem does not touch the bless
            // fields.
            ConfigItem();
			mBlessMainAttr = 0;
			mBlessFightAttr = 0;
            JSONObject replyData = response[1];
            // replyData[0] holds returned items and money as [type, id, count]; replyData[1] holds
            // returned gems as [id, level].
            if (null != replyData && replyData.Count >= 2)
            {
                JSONObject changedItems = replyData[0];
                for (int i = 0; i < changedItems.Count; ++i)
                {
                    UIUtility.ReceiveRewardFromServer((int)changedItems[i][1].n, (int)changedItems[i][0].n, (int)changedItems[i][2].n);
                }

                //返回的宝石
                changedItems = replyData[1];
                for (int i = 0; i < changedItems.Count; ++i)
                {
                    UIUtility.ReveiveGemFromServer((int)changedItems[i][0].n, (int)changedItems[i][1].n);
                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EVENT_TYPE.ONGEMRESET_COMPLETE, condition));
    }

    /// <summary>
    /// 如果想强化一次 则分别传1
    /// </summary>
    public bool CanBless(int cnt = 1)
    {
        // GetEnableMaxBlessCnt is called with showTips true, so this check alone can open a buy or
        // find-path dialog.
        int maxcnt = GetEnableMaxBlessCnt(cnt, true);
        if (maxcnt >= cnt)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 强化材料限制 最大次数
    /// </summary>
    public int GetEnableMaxBlessCnt(int count, bool showTips)
    {
        // Returns the smallest owned-to-cost ratio over the current level's bless materials, using
        // integer division. For example, 250 gold at 100 per bless and 7 stones at 2 each give
        // min(2, 3) = 2. With no materials, the result is 999.
        List<VirtualItem> consumeItems = GetBlessMaterial(mLevel);
        int min = 999;
        for (int i = 0; i < consumeItems.Count; ++i)
        {
            int cnt = 0;
            if (consumeItems[i].Type == (int)Item.TYPE.MONEY)
            {
                cnt = GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(consumeItems[i].ID) / consumeItems[i].Count;
                if (cnt < min)
                {
                    min = cnt;
                }
            }
            else
            {
                cnt = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(consumeItems[i].ID) / consumeItems[i].Count;
                if (cnt < min)
                {
                    min = cnt;
                }
            }

            //材料是否不足
            if (cnt < count)
            {
                if (consumeItems[i].ID == (int)EItemID.GemLowCoin && showTips)
                {
                    UITipsMgr.Instance.ShowBuyGoldDlg(true);
                }
                else if (consumeItems[i].ID == (int)Item.MATERIAL_ID.GEM_BLESS_ITEM_ID && showTips)
                {
                    UITipsMgr.Instance.ShowFindPathDlg(consumeItems[i].ID, consumeItems[i].Count * count, true);
                }
                else
                {
                    mMaterialNotEnoughDes = string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"), consumeItems[i].Name);
                }
            }
        }

        return min;
    }

    /// <summary>
    /// 发送强化请求
    /// </summary>
    public int RequastBless(int cnt)
    {
        // Sends the number of blesses to perform. It returns 1 and sends nothing while another
        // request is pending.
        if (mbRequesting) return 1;
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("treasure_belessing", new object[] { GemID, cnt }, OnRequastBless);
        return 0;
    }

    /// <summary>
    /// A bless result stays pending until it is saved. NeedSave is set and the gains go into the
    /// DeltaUp fields, while the stored bless values stay unchanged until OnRequestSaveBless.
    /// BlessCount updates only when the reply has a fourth element, and its setter invalidates the
    /// reset cache.
    /// </summary>
    private void OnRequastBless(JSONObject response)
    {
        mbRequesting = false;

        int condition = (int)response[0].n;
        if (condition == 0)
        {
            NeedSave = true;

            JSONObject otherData = response[1];
            JSONObject changedItems = otherData[0];
            for (int i = 0; i < changedItems.Count; ++i)
            {
                JSONObject itemData = changedItems[i];
                if ((int)itemData[0].n != (int)Item.TYPE.MONEY)
                {
                    GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem((int)itemData[1].n, (int)itemData[0].n, (int)itemData[2].n);
                }
                else
                {
                    GameMgr.Instance.LocalPlayerInfo.SetBaseData((int)itemData[1].n, (int)itemData[2].n);
                }
            }


            DeltaUpMainAttr = (int)otherData[1].n;
            DeltaUpFightAttr = (int)otherData[2].n;
			if (otherData.Count > 3)
			{
				BlessCount = (int)otherData[3].n;
			}
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EVENT_TYPE.ONBLESS_COMPLETE, condition));
    }

	/// <summary>
	/// Asks the server to commit the pending bless result. It uses the same one-at-a-time guard as
	/// the other requests.
	/// </summary>
	public int RequestSaveBless()
	{
        if (mbRequesting) return 1;
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("treasure_belessing_success", new object[] { GemID }, OnRequestSaveBless);
        return 0;
	}

	
	/// <summary>
	/// On success, the server's committed bless values replace the stored ones. Fight power is
	/// flagged and the pending deltas are zeroed.
	/// </summary>
	private void OnRequestSaveBless(JSONObject response)
	{
        mbRequesting = false;

		int condition = (int)response[0].n;
		if(condition == 0){
			NeedSave = false;

            JSONObject data = response[1];
			mBlessMainAttr = (int)data[0].n;
			mBlessFightAttr = (int)data[1].n;

			if(GameMgr.Instance.LocalPlayerInfo != null){
				GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
			}

			DeltaUpMainAttr = 0;
			DeltaUpFightAttr = 0;
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent((int)EVENT_TYPE.ONSAVEBLESS_COMPLETE, condition));
	}

	/// <summary>
	/// Looks up the quality for any ID and level without an instance. The result is 0 when the
	/// table, its data or the row is missing.
	/// </summary>
	public static int GetGemQuality(int id, int level = 1)
	{
		RoleTreasureTable table = DataTableMgr.Instance.GetRoleTreasureTable(id);
		if (null == table)
			return 0;
		
		if (null == table.data)
			return 0;
		
		RoleTreasureTable.stRoleTreasureParam data;
		if (table.data.TryGetValue(level, out data))
		{
			return data.Quality;
		}
		
		return 0;
	}
}
