/*
 * Models the slots in which a main fellow hosts an adjutant fellow, and the master bonuses tied to
 * those slots. Each AdjutantCabinItem reads its current and next level from a config table through
 * ConfigData, both when it is built and whenever Level changes. It works out the bonus the seated
 * adjutant grants, moves adjutants between cabins while keeping FellowState and Cabin links in
 * step, and sends level-up requests to the server. AdjutantMaster reads its own table the same
 * way, and its static helpers combine the first N masters into display lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// 主将厢房（对应协将位置）
public class AdjutantCabinItem
{
    // 配置表ID
    private int mCabinID;

    // 主将
    private PlayerActor mMainFellow;

    // 协将
    private PlayerActor mAdjutantFellow;

    // 描述
    private string mDes;

    // 图标的名称
    private string mFrameName;

    // 等级标签名称
    private string mLevelName;

    // 资质
    private int mLevel;

    // 当前攻击的加成
    private AttributeStruct mCurrentAttribute;

    // 下级的攻击加成
    private AttributeStruct mNextAttribute;

    // 下级需要的将领等级
    private int mNextNeedLevel;

    // 品质
    private int mQuailty;

    // 是否是进化
    private bool mIsEvolution;

    // 升级所需的材料
    private List<ItemData> mNeedMaterial;

    // 升级所需的金钱
    private ItemData mNeedMoney;

    // 最大等级
    private int mMaxLevel;

    // 是否请求中
    private bool mbRequesting;

    // 相关请求返回的临时武将
    private PlayerActor mRemoteAdjutantFellow;

    // 是否已释放
    private bool mbDisposed;

    // 构造函数
    public AdjutantCabinItem(PlayerActor mainFellow, int cabinID, int level)
    {
        // These fields must be set before ConfigData runs, because it looks up the table by
        // mCabinID and the row by mLevel.
        mMainFellow = mainFellow;
        mCabinID = cabinID;
        mLevel = level;

        //实例化需要的数据
        this.ConfigData();
    }

    public PlayerActor MainFellow
    {
        get
        {
            return mMainFellow;
        }
        set
        {
            mMainFellow = value;
        }
    }

    public int MaxLevel
    {
        get
        {
            return mMaxLevel;
        }
    }

    public int CabinID
    {
        get
        {
            return mCabinID;
        }
    }

    public AttributeStruct CurrentAttribute
    {
        get
        {
            return mCurrentAttribute;
        }

        set
        {
            mCurrentAttribute = value;
        }
    }

    public AttributeStruct NextAttribute
    {
        get
        {
            return mNextAttribute;
        }

        set
        {
            mNextAttribute = value;
        }
    }

    public int Level
    {
        get
        {
            return mLevel;
        }
        set
        {
            // The table is reloaded only on a real change, so assigning the same level does no
            // work. A change also makes the owning main fellow recompute its train master level.
            if (mLevel != value)
            {
                mLevel = value;

                //实例化需要的数据
                this.ConfigData();

                if (mMainFellow != null)
                {
                    mMainFellow.AdjutantData.SetTrainMasterLevel();
                }
            }
        }
    }

    public int Quailty
    {
        get
        {
            return mQuailty;
        }
    }

    public bool IsEvolution
    {
        get
        {
            return mIsEvolution;
        }
    }

    public string Name
    {
        get
        {
            return mDes;
        }
    }

    public string FrameName
    {
        get
        {
            return mFrameName;
        }
    }

    public string LevelName
    {
        get
        {
            return mLevelName;
        }
    }

    public int NextNeedLevel
    {
        get
        {
            return mNextNeedLevel;
        }
    }

    public ItemData NeedMoney
    {
        get
        {
            return mNeedMoney;
        }
    }

    public List<ItemData> NeedMaterial
    {
        get
        {
            return mNeedMaterial;
        }
    }

    public int AdjutantFellowID
    {
        get
        {
            // Returns 0 when the cabin is empty, so callers can compare IDs without checking for
            // null.
            return mAdjutantFellow != null ? mAdjutantFellow.ID : 0;
        }
    }

    public PlayerActor AdjutantFellow
    {
        get
        {
            return mAdjutantFellow;
        }
        set
        {
            mAdjutantFellow = value;

            // Assigning null only empties the slot. It leaves the old adjutant's Cabin and
            // FellowState untouched, so callers that unseat someone must reset those themselves,
            // as SwitchAdjutant does.
            if (mAdjutantFellow == null)
            {
                return;
            }

            mAdjutantFellow.Cabin = this;

            mAdjutantFellow.FellowState = 1;
        }
    }

    private void ConfigData()
    {
        AdjutantCabinTable table = DataTableMgr.Instance.GetAdjutantCabinTable(mCabinID);

        if (table != null)
        {
            // The maximum level is the number of rows in this cabin's table.
            mMaxLevel = table.data.Count;
            AdjutantCabinTable.stAdjutantCabinParam curParam;
            // Only the first Attr entry is used, and only when it holds at least three numbers,
            // read in the order type, model, value. Otherwise the previous attribute values stay
            // in place.
            if (table.data.TryGetValue(mLevel, out curParam))
            {
                mDes = curParam.Name;

                mQuailty = curParam.Quality;

                mFrameName = curParam.FrameName;

                mLevelName = curParam.LevelName;

                List<List<int>> attributeLst = curParam.Attr;
                if (attributeLst.Count > 0)
                {
                    List<int> attribute = attributeLst[0];
                    if (attribute.Count > 2)
                    {
                        mCurrentAttribute.AttributeType = attribute[0];
                        mCurrentAttribute.AttributeModel = attribute[1];
                        mCurrentAttribute.AttributeValue = attribute[2];
                    }
                }
            }

            AdjutantCabinTable.stAdjutantCabinParam nextParam;
            // The next-level row supplies the upgrade cost, the required fellow level and the
            // preview attribute. When no such row exists (the top level), these fields keep
            // whatever they held before.
            if (table.data.TryGetValue(mLevel + 1, out nextParam))
            {
                List<ItemData> items = new List<ItemData>();
                // The cost list is copied, so removing the money entry below does not alter the
                // table's own LvUpCost list.
                items.AddRange(nextParam.LvUpCost);

                for (int i = 0; i < items.Count; i++)
                {
                    ItemData item = items[i];
                    // Only the first money item is split off into mNeedMoney. The loop breaks
                    // right after Remove, so changing the list while walking it does no harm. All
                    // other items become the material list.
                    if (item.Type == (int)PilotType.PT_MONEY)// 银币
                    {
                        mNeedMoney = item;
                        items.Remove(item);
                        break;
                    }
                }

                mNeedMaterial = items;

                mNextNeedLevel = nextParam.OpenLevel;

                // Counts as an evolution when the next row's quality differs from the current one.
                // For example, quality 2 now and 3 next gives true.
                mIsEvolution = mQuailty != nextParam.Quality;

                List<List<int>> attributeLst = nextParam.Attr;
                if (attributeLst.Count > 0)
                {
                    List<int> attribute = attributeLst[0];
                    if (attribute.Count > 2)
                    {
                        mNextAttribute.AttributeType = attribute[0];
                        mNextAttribute.AttributeModel = attribute[1];
                        mNextAttribute.AttributeValue = attribute[2];
                    }
                }
            }
        }
    }

    // 设置临时武将;(请求升级返回后用)
    public void SetRemoteAdjutantFellow(PlayerActor actor)
    {
        mRemoteAdjutantFellow = actor;
    }

    // 释放方法
    public void Dispose()
    {
        // Calling Dispose a second time does nothing. It clears only the cost data and the request
        // flag, not the fellow links.
        if (mbDisposed)
        {
            return;
        }

        if (mNeedMaterial != null)
        {
            for (int i = 0; i < mNeedMaterial.Count; ++i)
            {
                mNeedMaterial[i] = null;
            }

            mNeedMaterial = null;
        }

        mNeedMoney = null;

        mbRequesting = false;

        mbDisposed = true;
    }

    // 获得增加的属性值
    public float GetAddAttribute(int attrType)
    {
        float add = 0.0f;
        if (AdjutantFellow != null)
        {
            // Adds a bonus only when a fellow is seated and the cabin's attribute type matches. In
            // model 1 the value is a ratio in units of 1/10000 of the adjutant's own attribute.
            // For example, own 2000 and value 1500 gives 2000*1500/10000 = 300. Any other model
            // adds the value flat.
            if (CurrentAttribute.AttributeType == attrType)
            {
                if (CurrentAttribute.AttributeModel == 1)
                {
                    add = AdjutantFellow.GetOwnAttr(attrType) * CurrentAttribute.AttributeValue;
                    add = add / 10000.0f;
                }
                else
                {
                    add = CurrentAttribute.AttributeValue;
                }
            }
        }

        return add;
    }

    //获得当前增加属性的描述
    public string GetAddAttributeDes()
    {
        string strAdd = string.Empty;
        strAdd += EquipAttributeDate.GetAttrName(CurrentAttribute.AttributeType);

        if (CurrentAttribute.AttributeModel == 1)
        {
            // Uses the same model-1 formula as GetAddAttribute, cut down to an int. For example,
            // own 333 and value 1500 gives 49.95, shown as +49. This overload reads the seated
            // adjutant, so it expects one to be present.
            strAdd += "+" + (int)(AdjutantFellow.GetOwnAttr(CurrentAttribute.AttributeType) * CurrentAttribute.AttributeValue / 10000.0f);
        }
        else
        {
            strAdd += "+" + CurrentAttribute.AttributeValue;
        }

        return strAdd;
    }
    /// <summary>
    /// Works like the overload above, but scales from the given actor instead of the seated
    /// adjutant, and puts a space before the plus sign.
    /// </summary>
    public string GetAddAttributeDes(PlayerActor actor)
    {
        string strAdd = string.Empty;
        strAdd += EquipAttributeDate.GetAttrName(CurrentAttribute.AttributeType);

        if (CurrentAttribute.AttributeModel == 1)
        {
            strAdd += " +" + (int)(actor.GetOwnAttr(CurrentAttribute.AttributeType) * CurrentAttribute.AttributeValue / 10000.0f);
        }
        else
        {
            strAdd += " +" + CurrentAttribute.AttributeValue;
        }

        return strAdd;
    }

    /// <summary>
    /// Gives the numeric form of GetAddAttributeDes(actor): in model 1 the truncated scaled value,
    /// otherwise the flat value.
    /// </summary>
    public int GetAddAttributeCount(PlayerActor actor)
    {
        int value = 0;
        if (CurrentAttribute.AttributeModel == 1)
        {
            value = (int)(actor.GetOwnAttr(CurrentAttribute.AttributeType) * CurrentAttribute.AttributeValue / 10000.0f);
        }
        else
        {
            value = CurrentAttribute.AttributeValue;
        }

        return value;
    }


    // 切换协将信息
    public void SwitchAdjutant(int newFellowID)
    {
        // Looks up the newly picked fellow in the local player's inventory. An ID that is not
        // found there leads to the unseat branch below.
        PlayerActor newAdjutantActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(newFellowID);
        if (newAdjutantActor != null)
        {
            // A fellow who is itself a main fellow cannot be seated, so the call returns before
            // any master level is recomputed.
            if (newAdjutantActor.FellowState == (int)FellowState.FS_MAIN)
            {
                return;
            }

            if (newAdjutantActor.FellowState == (int)FellowState.FS_FREE)
            {
                if (AdjutantFellow != null)
                {
                    AdjutantFellow.FellowState = (int)FellowState.FS_FREE;
                }
            }
            else//在厢房中则交换
            {
                //得到新武将原来的厢房
                AdjutantCabinItem originalCabin = newAdjutantActor.Cabin;
                // Swap case: the current adjutant moves into the cabin the new fellow leaves. If
                // this cabin is empty, the setter stores null and the other cabin is left empty.
                // That cabin's main fellow then recomputes both master levels.
                if (originalCabin != null)
                {
                    originalCabin.AdjutantFellow = AdjutantFellow;
                    originalCabin.MainFellow.AdjutantData.SetStarMasterLevel();
                    originalCabin.MainFellow.AdjutantData.SetTrainMasterLevel();
                }

                // Sets the moved adjutant's state and Cabin again after the setter call above. If
                // there was no original cabin, its Cabin becomes null.
                if (AdjutantFellow != null)
                {
                    AdjutantFellow.FellowState = (int)FellowState.FS_ADJUTANT;
                    AdjutantFellow.Cabin = originalCabin;
                }
            }

            // The new fellow is marked as an adjutant before it is assigned, and its Cabin is
            // pointed at this cabin.
            newAdjutantActor.FellowState = (int)FellowState.FS_ADJUTANT;
            AdjutantFellow = newAdjutantActor;
            AdjutantFellow.Cabin = this;
        }
        else// 卸下时,才为null
        {
            // This unseat path needs a current adjutant. It frees that fellow and clears both
            // sides of the link.
            AdjutantFellow.FellowState = (int)FellowState.FS_FREE;
            AdjutantFellow.Cabin = null;
            AdjutantFellow = null;
        }

        // Both master levels of this cabin's main fellow are recomputed after every path that
        // changes a seat.
        MainFellow.AdjutantData.SetTrainMasterLevel();
        MainFellow.AdjutantData.SetStarMasterLevel();
    }

    // 请求升级
    public int RequestLevelUp(int team_id, int index, int position)
    {
        // Returns 1 if a request is already pending and 0 once a new request is sent. The result
        // arrives later in OnRequestLevelUp.
        if (mbRequesting)
        {
            return 1;
        }
        mbRequesting = true;

        ProtocolProxy.Request<ProtoAdjutantLevelUp>("edit_fellow_adjutant_cabin_level", new object[] { team_id, index, position }, OnRequestLevelUp, false);

        return 0;
    }

    // 请求升级的回调函数
    private void OnRequestLevelUp(ProtoAdjutantLevelUp response)
    {
        // 重置请求状态
        mbRequesting = false;

        // A result of 0 means success. It marks fight power for recompute, and it sets Level,
        // which reloads the config and updates the train master level, before rewards are
        // processed. The event is sent whatever the result, carrying the result code.
        int result = response.Result;
        if (result == 0)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;

            Level = response.level;
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items, false);
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.UpdateAdjutant, result));
    }
}

// 协将大师技能
public class AdjutantMaster
{
    /// <summary>
    /// Picks the AdjutantCabinMasterTable; mLevel is the row key within it.
    /// </summary>
    private int mMasterType;


    // 描述
    private string mName;

    // 资质
    private int mLevel;

    // 总的培养属性条件
    private int mConditionNum;

    //是否激活
    private bool mIsActivate;

    // 当前攻击的加成
    private AttributeStruct mCurrentAttribute;

    // 下级的攻击加成
    private AttributeStruct mNextAttribute;

    // 是否已释放
    private bool mbDisposed;

    // 构造函数
    public AdjutantMaster(int masterType, int level)
    {
        mMasterType = masterType;
        mLevel = level;

        //实例化需要的数据
        this.ConfigData();
    }

    public int ConditionNum
    {
        get
        {
            return this.mConditionNum;
        }
        set
        {
            mConditionNum = value;
        }
    }

    public string Name
    {
        get
        {
            return mName;
        }
    }

    /// <summary>
    /// Never computed here. It is only stored for callers to set and read.
    /// </summary>
    public bool IsActivate
    {
        get
        {
            return mIsActivate;
        }
        set
        {
            mIsActivate = value;
        }
    }

    public int Level
    {
        get
        {
            return mLevel;
        }
        set
        {
            // Reloads table data only when the level actually changes. Unlike the cabin, it does
            // not notify any owner.
            if (mLevel != value)
            {
                mLevel = value;

                //实例化需要的数据
                this.ConfigData();
            }
        }
    }


    public AttributeStruct CurrentAttribute
    {
        get
        {
            return mCurrentAttribute;
        }
        set
        {
            mCurrentAttribute = value;
        }
    }

    public AttributeStruct NextAttribute
    {
        get
        {
            return mNextAttribute;
        }
        set
        {
            mNextAttribute = value;
        }
    }

    private void ConfigData()
    {
        AdjutantCabinMasterTable table = DataTableMgr.Instance.GetAdjutantCabinMasterTable(mMasterType);

        if (table != null)
        {
            AdjutantCabinMasterTable.stAdjutantCabinMasterParam curParam;
            // Same layout as the cabin table: only the first Attr entry is used, read as type,
            // model, value, and only if it has at least three numbers.
            if (table.data.TryGetValue(mLevel, out curParam))
            {
                mName = curParam.Name;

                mConditionNum = curParam.Conditions;

                List<List<int>> attributeLst = curParam.Attr;
                if (attributeLst.Count > 0)
                {
                    List<int> attribute = attributeLst[0];
                    if (attribute.Count > 2)
                    {
                        mCurrentAttribute.AttributeType = attribute[0];
                        mCurrentAttribute.AttributeModel = attribute[1];
                        mCurrentAttribute.AttributeValue = attribute[2];
                    }
                }
            }

            AdjutantCabinMasterTable.stAdjutantCabinMasterParam nextParam;
            // When no next row exists, NextAttribute keeps its previous values.
            if (table.data.TryGetValue(mLevel + 1, out nextParam))
            {
                List<List<int>> attributeLst = nextParam.Attr;
                if (attributeLst.Count > 0)
                {
                    List<int> attribute = attributeLst[0];
                    if (attribute.Count > 2 && attribute.Count > 2)
                    {
                        mNextAttribute.AttributeType = attribute[0];
                        mNextAttribute.AttributeModel = attribute[1];
                        mNextAttribute.AttributeValue = attribute[2];
                    }
                }
            }
        }
    }

    // 释放方法
    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

        mbDisposed = true;
    }

    //获得当前增加属性的描述
    public string GetAddAttributeDes()
    {
        string strAdd = string.Empty;
        strAdd += EquipAttributeDate.GetAttrName(CurrentAttribute.AttributeType);

        if (CurrentAttribute.AttributeModel == 1)
        {
            // Model-1 values are in hundredths of a percent and are cut by integer division. For
            // example, 1550 shows as " +15%" and 1599 also shows as " +15%".
            strAdd += " +" + (CurrentAttribute.AttributeValue / 100) + "%";
        }
        else
        {
            strAdd += " +" + CurrentAttribute.AttributeValue;
        }

        return strAdd;
    }

    //获得当前属性的名字
    public string GetAttributeName()
    {
        string name = EquipAttributeDate.GetAttrName(this.CurrentAttribute.AttributeType);
        return name;
    }

    //获得当前增加属性的描述
    public string GetAttributeCount()
    {
        string count = string.Empty;

        // Same text as GetAddAttributeDes but without the attribute name.
        if (CurrentAttribute.AttributeModel == 1)
        {
            count += " +" + (CurrentAttribute.AttributeValue / 100) + "%";
        }
        else
        {
            count += " +" + CurrentAttribute.AttributeValue;
        }

        return count;
    }

    public int GetAttriButeNum()
    {
        int count = 0;

        // Returns the whole percent in model 1 (1550 gives 15), otherwise the flat value.
        if (CurrentAttribute.AttributeModel == 1)
        {
            count = CurrentAttribute.AttributeValue / 100;
        }
        else
        {
            count = CurrentAttribute.AttributeValue;
        }

        return count;
    }


    public static List<string> GetAttributeNameList(int level, AdjutantMaster[] masterList)
    {
        List<string> list = new List<string>();
        string name = string.Empty;
        // When level is within 0..masterList.Length, returns the distinct attribute names of the
        // first level masters in the order they first appear. Otherwise it returns an empty list.
        if (level >= 0 && level <= masterList.Length)
        {
            for (int i = 0; i < level; i++)
            {
                name = masterList[i].GetAttributeName();
                if (!list.Contains(name))
                {
                    list.Add(name);
                }
            }
        }

        return list;
    }

    public static List<string> GetAttributeCountList(int level, AdjutantMaster[] masterList)
    {
        List<string> list = new List<string>();

        // Totals the first level masters' values per model and type pair. Each key is a new value
        // holding only model and type, with its value field left at default, so entries whose keys
        // compare equal are added together. For example, two model-1 masters of the same type at
        // 1500 and 2500 add 15 and 25, giving " +40%".
        Dictionary<AttributeStruct, int> dict = new Dictionary<AttributeStruct, int>();

        AttributeStruct attributeStruct = new AttributeStruct();

        for (int i = 0; i < level; i++)
        {
            int model = masterList[i].CurrentAttribute.AttributeModel;
            int type = masterList[i].CurrentAttribute.AttributeType;

            attributeStruct = new AttributeStruct();
            attributeStruct.AttributeModel = model;
            attributeStruct.AttributeType = type;
            if (!dict.ContainsKey(attributeStruct))
            {
                dict.Add(attributeStruct, masterList[i].GetAttriButeNum());
            }
            else
            {
                dict[attributeStruct] += masterList[i].GetAttriButeNum();
            }
        }

        foreach (var item in dict)
        {
            // Model 1 totals are shown with a percent sign, and every other model is shown as a
            // flat number.
            if (item.Key.AttributeModel == 1)
            {
                list.Add(" +" + item.Value + "%");
            }
            else
            {
                list.Add(" +" + item.Value);
            }
        }

        return list;
    }


}
