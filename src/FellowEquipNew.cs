/*
 * Keeps one fellow's six equipment slots and derives from them a cached table of 23 attribute
 * values. Filling a slot through the indexer runs three steps in order. SetMasterLevel counts
 * pieces per group and finds a master level from the slot levels. SetGroupAtt collects flat and
 * percentage bonuses from the group result tables. RefreshAttr then sums, per attribute, the slot
 * values, the master bonus, the flat group bonus and the flat exclusive bonus. Equip and EquipAll
 * only fill slots, so the cache changes only after those steps run. Percentage bonuses are not in
 * the cache; they come from GetGroupAttScale and GetExclusiveAttScale.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class FellowEquipNew
{
    /// <summary>
    /// Slot count. SetMasterLevel and RefreshAttr loop to this bound and index mCurEquipItem
    /// directly, so the array must keep this length.
    /// </summary>
    private const int EQUIPMENT_MAX = 6;
    private EquipItemNew[] mCurEquipItem;
    private PlayerActor mCurFellow;
    
    /// <summary>
    /// Number of leading entries in EquipDataNew.EquipMasterNeedLevel that the slot levels reach;
    /// RefreshAttr looks up the master bonus with it.
    /// </summary>
    private int mMasterLevel;
    private int mBeforeMasterLevel;
    private bool mGroupNumChange;
    private bool mbDisposed = false;

    /// <summary>
    /// Piece count per group ID, rebuilt by SetMasterLevel; the key list beside it keeps the groups
    /// in the order their first piece appears by slot, and SetGroupAtt walks that list.
    /// </summary>
    private Dictionary<int, int> mGroupNum = new Dictionary<int, int>();
    private List<int> mGroupNumKeyList = new List<int>();
    /// <summary>
    /// Snapshot of the previous key list, taken at the start of SetMasterLevel so the new group set
    /// can be compared against it.
    /// </summary>
    private List<int> mOldGroupNumKeyList = new List<int>();
    /// <summary>
    /// Summed group bonuses keyed by attribute type: flat amounts here, and in mGroupAddScale
    /// amounts that the getters divide by 10000.
    /// </summary>
    private Dictionary<int, float> mGroupAddValue = new Dictionary<int, float>();
    private Dictionary<int, float> mGroupAddScale = new Dictionary<int, float>();
    /// <summary>
    /// Cached totals indexed by attribute ID minus one, so IDs 1 to 23 map to slots 0 to 22.
    /// </summary>
    private float[] mFellowEquipAttrs = new float[23];
    /// <summary>
    /// Per-slot level scratch for SetMasterLevel; an empty slot keeps 0.
    /// </summary>
    private int[] mTempEquipsLevel = new int[6];

    public FellowEquipNew(PlayerActor fellow)
    {
        mCurEquipItem = new EquipItemNew[EQUIPMENT_MAX];
        mCurFellow = fellow;
    }

    #region Property
    /// <summary>
    /// Each getter reads the cache at the attribute ID minus one, the same 1-based mapping GetAttr
    /// uses, and reflects the last RefreshAttr.
    /// </summary>
    public float Power { get { return mFellowEquipAttrs[(int)AttribType.AT_POWER - 1]; } }
    public float Agility { get { return mFellowEquipAttrs[(int)AttribType.AT_AGILITY - 1]; } }
    public float Intelligence { get { return mFellowEquipAttrs[(int)AttribType.AT_INTELLIGENCE - 1]; } }
    public float Physique { get { return mFellowEquipAttrs[(int)AttribType.AT_PHYSIQUE - 1]; } }
    public float Perception { get { return mFellowEquipAttrs[(int)AttribType.AT_PERCEPTION - 1]; } }

    public float Life { get { return mFellowEquipAttrs[(int)AttribType.AT_MAXHP - 1]; } }
    public float Attack { get { return mFellowEquipAttrs[(int)AttribType.AT_PHYATK - 1]; } }
    public float Defense { get { return mFellowEquipAttrs[(int)AttribType.AT_PHYDEF - 1]; } }
    public float MagicAttack { get { return mFellowEquipAttrs[(int)AttribType.AT_MAGATK - 1]; } }
    public float MagicDefense { get { return mFellowEquipAttrs[(int)AttribType.AT_MAGDEF - 1]; } }

    public float Crit { get { return mFellowEquipAttrs[(int)AttribType.AT_PHY_CRIRATE - 1]; } }
    public float CritResistance { get { return mFellowEquipAttrs[(int)AttribType.AT_PHY_CRIRESIST - 1]; } }
    public float ArmorPenetration { get { return mFellowEquipAttrs[(int)AttribType.AT_PHY_REDUCE_DEF - 1]; } }
    public float MagicCrit { get { return mFellowEquipAttrs[(int)AttribType.AT_MAG_CRIRATE - 1]; } }
    public float Lifesteal { get { return mFellowEquipAttrs[(int)AttribType.AT_LIFESTEAL - 1]; } }
    public float Accuracy { get { return mFellowEquipAttrs[(int)AttribType.AT_PHY_HIT - 1]; } }
    public float Dodge { get { return mFellowEquipAttrs[(int)AttribType.AT_PHY_DODGE - 1]; } }
    public float Counter { get { return mFellowEquipAttrs[(int)AttribType.AT_COUNTER - 1]; } }
    public float Heal { get { return mFellowEquipAttrs[(int)AttribType.AT_HEAL_INCR - 1]; } }

    public float ManaRegeneration { get { return mFellowEquipAttrs[(int)AttribType.AT_MPADD - 1]; } }
    public float RageRegeneration { get { return mFellowEquipAttrs[(int)AttribType.AT_RPADD - 1]; } }
    public float SkillLvUp { get { return mFellowEquipAttrs[(int)AttribType.AT_SKILLLVUP - 1]; } }
    public float MagicPenetration { get { return mFellowEquipAttrs[(int)AttribType.AT_MAG_REDUCE_DEF - 1]; } }
    
    #endregion

    public int Count
    {
        // Returns the slot array length (six, or 0 after Dispose), not the number of filled slots.
        get { return mCurEquipItem == null ? 0 : mCurEquipItem.Length; }
    }

    public Dictionary<int, int> GroupNum
    {
        // The live dictionary, cleared and refilled on each SetMasterLevel call.
        get { return mGroupNum; }
    }

    public EquipItemNew[] CurEquipItem
    {
        // The live array; writing into it directly skips the master, group and attribute refresh
        // that the indexer setter performs.
        get { return mCurEquipItem; }
    }

    public int CurrentMasterLevel
    {
        get { return mMasterLevel; }
        // Refreshes the cache with the bonus for the new master level without recomputing the
        // level from the slots; the next SetMasterLevel overwrites it.
        set { mMasterLevel = value; RefreshAttr(); }
    }

    public int BeforeMasterLevel
    {
        get { return mBeforeMasterLevel; }
        set { mBeforeMasterLevel = value; }
    }

    public void Dispose()
    {
        // The flag makes repeated calls harmless. After the first call the slot array and
        // dictionaries are null, so no other member should be used.
        if( mbDisposed )
        {
            return;
        }

        if( mCurEquipItem != null )
        {
            for( int i = 0; i < mCurEquipItem.Length; i++ )
            {
                if( mCurEquipItem[i] != null )
                {
                    mCurEquipItem[i].Dispose();
                    mCurEquipItem[i] = null;
                }
            }
            mCurEquipItem = null;
        }

        mCurFellow = null;

        if( mGroupNum != null )
        {
            mGroupNum.Clear();
            mGroupNum = null;
        }

        if( mGroupNumKeyList != null )
        {
            mGroupNumKeyList.Clear();
            mGroupNumKeyList = null;
        }

        if (mOldGroupNumKeyList != null)
        {
            mOldGroupNumKeyList.Clear();
            mOldGroupNumKeyList = null;
        }

        if( mGroupAddValue != null )
        {
            mGroupAddValue.Clear();
            mGroupAddValue = null;
        }

        if (mGroupAddScale != null )
        {
            mGroupAddScale.Clear();
            mGroupAddScale = null;
        }

        mTempEquipsLevel = null;

        mbDisposed = true;
    }

    /// <summary>
    /// 重置缓存数据
    /// </summary>
    private void ResetTempEquipsLevel()
    {
        for (int i = 0; i < EQUIPMENT_MAX; i ++)
        {
            mTempEquipsLevel[i] = 0;
        }
    }

    /// <summary>
    /// Returns the first slot whose EquipID equals equipId, or null when none matches.
    /// </summary>
    public EquipItemNew GetItem(int equipId)
    {
        for (int i = 0; i < mCurEquipItem.Length; i++)
        {
            if(mCurEquipItem[i] != null && mCurEquipItem[i].EquipID == equipId)
            {
                return mCurEquipItem[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 设置穿戴装备的精通等级
    /// </summary>
    public void SetMasterLevel()
    {
        // Reset the scratch levels and keep the previous group keys before rebuilding the counts,
        // so that the comparison below sees the old set.
        mGroupNumChange = false;
        ResetTempEquipsLevel();
        mOldGroupNumKeyList.Clear();
        mOldGroupNumKeyList.AddRange(mGroupNumKeyList);

        mGroupNum.Clear();
        mGroupNumKeyList.Clear();

        for (int i = 0; i < EQUIPMENT_MAX; i++)
        {
            if (mCurEquipItem[i] == null)
            {
                continue;
            }

            // Only filled slots record a level and count toward their group; empty slots stay 0 in
            // the scratch array.
            mTempEquipsLevel[i] = mCurEquipItem[i].EquipLevel;

            int groupId = mCurEquipItem[i].GroupID;
            if (!mGroupNum.ContainsKey(groupId))
            {
                mGroupNum.Add(groupId, 1);
                mGroupNumKeyList.Add(groupId);
            }
            else
            {
                mGroupNum[groupId] = mGroupNum[groupId] + 1;
            }
        }

        // True when the number of distinct groups differs; with equal counts, any current key
        // absent from the old list also sets it.
        mGroupNumChange = mOldGroupNumKeyList.Count == mGroupNumKeyList.Count ? false : true;
        if (!mGroupNumChange)
        {
            for (int i = 0; i < mOldGroupNumKeyList.Count; i++)
            {
                if (!mOldGroupNumKeyList.Contains(mGroupNumKeyList[i]))
                {
                    mGroupNumChange = true;
                    break;
                }
            }
        }
        

        // The value PocMath.Min returns for the six scratch levels, an empty slot contributing its
        // 0.
        int minLevel = PocMath.Min(mTempEquipsLevel);

        mMasterLevel = 0;
        // Counts thresholds from the start until one exceeds minLevel. For example, with
        // thresholds 10, 20, 30 and minLevel 25, the loop counts two and stops at 30, giving
        // master level 2.
        for (int i = 0; i < EquipDataNew.EquipMasterNeedLevel.Count; i++)
        {
            if (minLevel < EquipDataNew.EquipMasterNeedLevel[i])
            {
                break;
            }

            mMasterLevel++;
        }
    }

    public void SetGroupAtt()
    {
        // This refresh runs before the group tables below are rebuilt, so it uses the previous
        // group bonuses; the indexer setter's later RefreshAttr is what folds in the new ones.
        RefreshAttr();

        mGroupAddValue.Clear();
        mGroupAddScale.Clear();

        for (int i = 0; i < mGroupNumKeyList.Count; i++)
        {
            int groupId = mGroupNumKeyList[i];
            // Groups with no result table add nothing.
            EquipGroupResultTable resultTable = DataTableMgr.Instance.GetEquipGroupResultTable(groupId);
            if (resultTable == null)
            {
                continue;
            }

            foreach (var numResultPair in resultTable.data)
            {
                int groupNumNeed = numResultPair.Key;
                // Every tier whose required piece count is at or below the current count applies,
                // so tiers stack. With 3 pieces and tiers at 2 and 4, only the tier at 2 is added.
                if (groupNumNeed > mGroupNum[groupId])
                {
                    continue;
                }

                List<EquipGroupResultTable.stEquipGroupResultParam> resultList = numResultPair.Value;
                for (int j = 0; j < resultList.Count; j++)
                {
                    var paramList = resultList[j].EquipGroupOnResult;
                    int fellowCampId = resultList[j].FellowCampID;
                    int fellowId = resultList[j].FellowID;
                    // A FellowID of 0 applies to any fellow; otherwise it must equal this fellow's
                    // ID. A FellowCampID of 0 likewise matches any camp.
                    if (fellowId != mCurFellow.ID && fellowId != 0)
                    {
                        continue;
                    }
                    else
                    {
                        if (fellowCampId != 0 && mCurFellow.FellowCampID != fellowCampId)
                        {
                            continue;
                        }
                    }

                    // Each result entry reads as attribute type, add type, then amount.
                    int attType = paramList[0];

                    int AddType = paramList[1];
                    int AddValue = paramList[2];

                    // Add type 0 goes to the flat sums; any other add type goes to the scaled
                    // sums.
                    if (AddType == 0)
                    {
                        if (!mGroupAddValue.ContainsKey(attType))
                        {
                            mGroupAddValue.Add(attType, AddValue);
                        }
                        else
                        {
                            mGroupAddValue[attType] += AddValue;
                        }
                    }
                    else
                    {
                        if (!mGroupAddScale.ContainsKey(attType))
                        {
                            mGroupAddScale.Add(attType, AddValue);
                        }
                        else
                        {
                            mGroupAddScale[attType] += AddValue;
                        }
                    }
                }
            }            
        }
    }

    ///<summary>
    ///获取与指定类型相关的装备属性百分比之和
    ///</summary>
    public float GetExclusiveAttScale( int type )
    {
        // Sums ExclusiveAddScale entries for this type, counting only equipment whose
        // ExclusiveFellowID is this fellow, in units of 1/10000. For example, 500 and 300 give
        // 0.08.
        float scale = 0f;
        int value = 0;
        for( int i = 0; i < mCurEquipItem.Length; ++i )
        {
            EquipItemNew curEquip = mCurEquipItem[i];

            if( curEquip == null ) continue;
         
            if( curEquip.ExclusiveAddScale.TryGetValue(type, out value) && 
                mCurFellow.ID == curEquip.ExclusiveFellowID)
            {
                scale += value / 10000.0f;
            }
        }
        return scale;
    }

    ///<summary>
    ///获取装备对指定属性的等级加成之和
    ///</summary>
    public float GetExclusiveAttValue( int type )
    {
        // Sums the flat ExclusiveAddValue entries for this type from equipment whose
        // ExclusiveFellowID is this fellow; RefreshAttr adds the result into the cache.
        float value = 0f;
        float valueScale = 0f;
        for( int i = 0; i < mCurEquipItem.Length; ++i )
        {
            EquipItemNew curEquip = mCurEquipItem[i];
            if( curEquip == null ) continue;
            if( curEquip.ExclusiveAddValue.TryGetValue( type, out valueScale ) && curEquip.ExclusiveFellowID == mCurFellow.ID )
            {
                value += curEquip.ExclusiveAddValue[type];
            }
        }
        return value;
    }

    public float GetGroupAttScale(int type)
    {
        // A missing type is inserted with 0, so reading also grows the dictionary. The result is
        // in units of 1/10000; 1500 gives 0.15.
        if (!mGroupAddScale.ContainsKey(type))
        {
            mGroupAddScale.Add(type, 0);
        }

        return mGroupAddScale[type] / 10000.0f;
    }

    public float GetGroupAttValue(int type)
    {
        if (!mGroupAddValue.ContainsKey(type))
        {
            mGroupAddValue.Add(type, 0);
        }

        // The listed rate-style attributes are divided by 800, so a stored 400 yields 0.5; all
        // other types return the raw flat sum.
        float HIT_RATE_COEF = 800;
        if ( type == (int)AttribType.AT_PHY_HIT || 
             type == (int)AttribType.AT_PHY_CRIRATE ||
             type == (int)AttribType.AT_MAG_CRIRATE ||
             type == (int)AttribType.AT_PHY_DODGE ||
             type == (int)AttribType.AT_PHY_CRIRESIST ||
             type == (int)AttribType.AT_COUNTER ||
             type == (int)AttribType.AT_HEAL_INCR)
        {
            return mGroupAddValue[type] / HIT_RATE_COEF;
        }
        else
        {
            return mGroupAddValue[type];
        }
    }

    public EquipItemNew this[int index]
    {
        // An index at or past the array length logs and returns null instead of throwing.
        get { if (index < mCurEquipItem.Length) return mCurEquipItem[index] ; 
              Log.oe("超出引用装备下标！Index: "+index);
              return null;
        }
        set
        {
            // Setting a slot recounts groups and the master level, rebuilds the group bonuses,
            // then refreshes the cache.
            mCurEquipItem[index] = value;
            SetMasterLevel();
            SetGroupAtt();
            RefreshAttr();
        }
    }

    /// <summary>
    /// 装备战力
    /// </summary>
    public int CombatPower
    {
        get
        {
            // Adds each filled slot's EquipFight and truncates to int, so 120.7 and 80.6 give 201.
            // Any exception is logged and yields 0.
            try
            {
                float combat = 0.0f;

                for( int i = 0; i < mCurEquipItem.Length; ++i )
                {
                    if( mCurEquipItem[i] != null )
                    {
                        combat += mCurEquipItem[i].EquipFight;
                    }
                }

                return (int)combat;
            }
            catch (Exception e)
            {
                Log.e("[EquipDataNew::CombatPower] %s",e.Message);
                return 0;
            }
        }
    }

    public void GetEquipInfo(int[] level)
    {
       
    }

    /// <summary>
    /// 更改装备，用装备id更改
    /// </summary>
    /// <param name="equipID"></param>
    /// <param name="level"></param>
    public void EquipAll(int[] equipID, int[] level)
    {
        // Slot i receives equipID[i] and level[i], so equipID must not be longer than six entries
        // and level must be at least as long as equipID.
        for (int i = 0; i < equipID.Length; i++)
        {
            Equip(i, equipID[i], level[i]);
        }
    }

    #region  fellow equip action

    public void Equip(int seq,int equipID, int level)
    {
        // An ID of 0 leaves the slot as it is; it does not empty it.
        if (equipID == 0)
        {
            return;
        }

        // A new item is made only when the slot is empty or holds a different ID; the same ID at a
        // new level keeps the existing item and its level.
        if (mCurEquipItem[seq] == null || mCurEquipItem[seq].ID != equipID)
        {
            mCurEquipItem[seq] = new EquipItemNew(mCurFellow.ID, equipID, level, seq);
        }
    }


    #endregion

    private int GetEquipMasterAtt(int masterLevel, int attKey)
    { 
        Dictionary<int, int> masterAttr = new Dictionary<int,int>();
        // Yields 0 when there is no master table for the level or it lacks the attribute key.
        if (EquipDataNew.GetEquipMasterAtt(masterLevel, out masterAttr))
        {
            int att = 0;
            if (masterAttr.TryGetValue(attKey, out att))
            {
                return att;
            }
        }

        return 0;
    }

    public bool IsActivatedGroup(int groupId, out int num)
    {
        bool activated = false;

        // A group counts as activated at two or more pieces; an unknown group gives num 0 and
        // false.
        if (mGroupNum.TryGetValue(groupId, out num))
        {
            if (num >= 2)
            {
                activated = true;
            }
        }
        return activated;
    }

    public float GetAttr(int attrId)
    {
        // Attribute IDs are 1-based; anything outside 1 to 23 returns 0.
        if (attrId < 1 || attrId > mFellowEquipAttrs.Length)
        {
            return 0;
        }

        return mFellowEquipAttrs[attrId - 1];
    }

    public void RefreshAttr(bool ignore = false )
    {
        // Totals are rebuilt from the current slots, master level and group and exclusive flat
        // sums. Calling GetGroupAttValue here fills mGroupAddValue with a 0 entry for every ID
        // from 1 to 23.
        for (int attkey = 1; attkey <= mFellowEquipAttrs.Length; attkey++)
        {
            float att = 0;
            float equipAtt = 0;

            for (int indx = 0; indx < EQUIPMENT_MAX; ++indx)
            {
                if (null != mCurEquipItem[indx] )
                {
                    equipAtt += mCurEquipItem[indx].GetCurAttrVal(attkey);
                }
            }
            
            //精通加成
            float masterAtt = GetEquipMasterAtt(mMasterLevel, attkey);
            //装备组加成
            float groupAtt = GetGroupAttValue(attkey);

            float exclusiveAttr = GetExclusiveAttValue(attkey);
            att = equipAtt + masterAtt + groupAtt + exclusiveAttr; 

            mFellowEquipAttrs[attkey - 1] = att; 
        }

        // Passing ignore as true skips marking the local player's fight power dirty.
        if (!ignore && GameMgr.Instance.LocalPlayerInfo != null)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
        }
    }
}
