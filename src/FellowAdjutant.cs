/*
 * Manages the adjutant cabins of one hero and the two master bonus tracks that depend on them. The
 * constructor runs ConfigData, which creates one cabin item per adjutant_cabin row and one master
 * entry per level of the training and star master tables, and writes those counts into the shared
 * EnumInfo.PlayerActorAdjutantInfo limits. SetTrainMasterLevel and SetStarMasterLevel take the
 * lowest cabin level or adjutant star across all cabins and activate each master entry whose
 * condition that minimum meets. The attribute getters then add the cabin bonuses to the active
 * master bonuses. RequestEditCabin allows one server call at a time, and its callback swaps the
 * adjutant, recomputes star master activation and dispatches an event. Per-level cumulative
 * attribute totals are built lazily into static caches that all instances share.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 英雄副官管理类
/// </summary>
public class FellowAdjutant {
    /// <summary>
    /// 培训室
    /// </summary>
    public const int MASTER_TYPE_TRAIN = 1;
    /// <summary>
    /// 升星室
    /// </summary>
    public const int MASTER_TYPE_STAR = 2;
    /// <summary>
    /// 属性类型：数值属性
    /// </summary>
    public const int ATTRIBUTE_TYPE_VALUE = 0;
    /// <summary>
    /// 属性类型：百分比属性
    /// </summary>
    public const int ATTRIBUTE_TYPE_PROPORTION = 1;
    /// <summary>
    /// 当前副官间
    /// </summary>
    private AdjutantCabinItem[] mCurAdjutantCabinItems;
    /// <summary>
    /// 当前英雄
    /// </summary>
    private PlayerActor mCurFellow;
    /// <summary>
    /// 显示探知室等级（当前培训室的最低等级）
    /// </summary>
    private int mCurrentTrainMasterLevel = 0;
    /// <summary>
    /// 显示升星室等级（当前升星室的最低等级）
    /// </summary>
    private int mCurrentStarMasterLevel = 0;
    /// <summary>
    /// 前一次的探知室等级
    /// </summary>
    private int mBeforeTrainMasterLevel = 0;
    /// <summary>
    /// 前一次的升星室等级
    /// </summary>
    private int mBeforeStarMasterLevel = 0;
    /// <summary>
    /// 临时存放副官室等级
    /// </summary>
    private int[] mTempCabinLevel;
    /// <summary>
    /// 临时存放副官星级
    /// </summary>
    private int[] mTempAdjutantStar;
    /// <summary>
    /// 网络请求
    /// </summary>
    private bool mbRequesting = false;
    /// <summary>
    /// 探知室属性列表
    /// </summary>
    private AdjutantMaster[] mTrainMasterList = new AdjutantMaster[0];
    /// <summary>
    /// 升星室属性列表
    /// </summary>
    private AdjutantMaster[] mStarMasterList = new AdjutantMaster[0];
    /// <summary>
    /// 探知室总属性
    /// </summary>
    private static Dictionary<int, Dictionary<int, AttributeStruct>> mTrainMasterAtt;
    /// <summary>
    /// 升星室总属性
    /// </summary>
    private static Dictionary<int, Dictionary<int, AttributeStruct>> mStarMasterAtt;

    /// <summary>
    /// Set by Dispose so that a second call returns at once.
    /// </summary>
    private bool mbDisposed = false;
    // 存储管理界面-队伍位置
    int mTeamMemberIndex;
    /// <summary>
    /// Cabin slot index saved by RequestEditCabin. OnRequestEditCabin uses it to pick the cabin
    /// item that receives the new adjutant, so it must be a valid index into CurAdjutantCabinItems.
    /// </summary>
    int mPosition;
    /// <summary>
    /// Saved with the request. The callback switches the cabin to this ID and reports it in the
    /// dispatched event.
    /// </summary>
    int mNewFellowID;
    /// <summary>
    /// Saved only so the callback can report it back alongside the new ID in the event parameters.
    /// </summary>
    int mOldFellowID;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="fellow">英雄</param>
    public FellowAdjutant(PlayerActor fellow)
    {
        // mCurFellow must be set before ConfigData, which hands it to every cabin item. The temp
        // arrays are sized afterwards because ConfigData may overwrite MaxCabinItemCount with the
        // table's row count.
        mCurFellow = fellow;
        ConfigData();
        mTempCabinLevel = new int[EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount];
        mTempAdjutantStar = new int[EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount];
    }
    /// <summary>
    /// 当前副官间
    /// </summary>
    public AdjutantCabinItem[] CurAdjutantCabinItems
    {
        get
        {
            return mCurAdjutantCabinItems;
        }
        set
        {
            mCurAdjutantCabinItems = value;
        }
    }
    /// <summary>
    /// 临时存放副官室等级
    /// </summary>
    public int[] MTempCabinLevel
    {
        get
        {
            // Returns the live array that SetTrainMasterLevel fills, not a copy.
            return mTempCabinLevel;
        }
    }
    /// <summary>
    /// 临时存放副官星级
    /// </summary>
    public int[] MTempAdjutantStar
    {
        get
        {
            return mTempAdjutantStar;
        }
    }
    /// <summary>
    /// 培训室属性列表
    /// </summary>
    public AdjutantMaster[] TrainMasterList
    {
        get
        {
            return mTrainMasterList;
        }
    }
    /// <summary>
    /// 升星室属性列表
    /// </summary>
    public AdjutantMaster[] StarMasterList
    {
        get
        {
            return mStarMasterList;
        }
    }
    /// <summary>
    /// 当前培训室等级
    /// </summary>
    public int CurrentTrainMasterLevel
    {
        get
        {
            return mCurrentTrainMasterLevel;
        }
    }
    /// <summary>
    /// 当前升星室等级
    /// </summary>
    public int CurrentStarMasterLevel
    {
        get
        {
            return mCurrentStarMasterLevel;
        }
    }
    /// <summary>
    /// 前一次的探知室等级
    /// </summary>
    public int BeforeTrainMasterLevel
    {
        get
        {
            return mBeforeTrainMasterLevel;
        }
        set
        {
            mBeforeTrainMasterLevel = value;
        }
    }
    /// <summary>
    /// 前一次的升星室等级
    /// </summary>
    public int BeforeStarMasterLevel
    {
        get
        {
            return mBeforeStarMasterLevel;
        }
        set
        {
            mBeforeStarMasterLevel = value;
        }
    }
    /// <summary>
    /// 培训室所有等级属性表
    /// </summary>
    public static Dictionary<int, Dictionary<int, AttributeStruct>> TrainMasterAtt
    {
        get
        {
            // Built on first read and shared by every instance. If the table is missing, null is
            // returned and nothing is cached, so the next read tries again.
            if (mTrainMasterAtt == null)
            {
                AdjutantCabinMasterTable table = DataTableMgr.Instance.GetAdjutantCabinMasterTable(MASTER_TYPE_TRAIN);
                if (table == null)
                {
                    return null;
                }
                mTrainMasterAtt = new Dictionary<int, Dictionary<int, AttributeStruct>>();
                foreach (KeyValuePair<int, AdjutantCabinMasterTable.stAdjutantCabinMasterParam> pair in table.data)
                {
                    int masterLevel = pair.Key;
                    AdjutantCabinMasterTable.stAdjutantCabinMasterParam param = pair.Value;
                    List<List<int>> attList = param.Attr;
                    if (attList == null || attList.Count == 0)
                    {
                        // A level with no attribute rows gets no key, so GetTrainMasterAtt returns
                        // false for it, and the next level starts without a predecessor to copy.
                        continue;
                    }
                    Dictionary<int, AttributeStruct> attDic = null;
                    Dictionary<int, AttributeStruct> tempAttDic = null;
                    // Each level starts from a copy of the previous level's totals, which makes
                    // the entries cumulative. For example, level 1 giving type 3 +100 and level 2
                    // giving type 3 +50 leaves level 2 at 150. This depends on table.data
                    // enumerating levels in ascending order.
                    if (mTrainMasterAtt.TryGetValue(masterLevel - 1, out tempAttDic))
                    {
                        attDic = new Dictionary<int, AttributeStruct>(tempAttDic);
                    }
                    else
                    {
                        attDic = new Dictionary<int, AttributeStruct>();
                    }
                    for (int i = 0; i < attList.Count; i++)
                    {
                        List<int> attInfo = attList[i];
                        int attType = attInfo[0];
                        AttributeStruct att = new AttributeStruct();
                        att.AttributeType = attInfo[0];
                        att.AttributeModel = attInfo[1];
                        att.AttributeValue = attInfo[2];
                        if (!attDic.ContainsKey(attType))
                        {
                            attDic.Add(attType, att);
                        }
                        else
                        {
                            // A new AttributeStruct replaces the entry instead of the stored one
                            // being edited, so nothing held by the previous level's dictionary
                            // changes. The model field is taken from the newest row.
                            att.AttributeValue += attDic[attType].AttributeValue;
                            attDic[attType] = att;
                        }
                    }
                    mTrainMasterAtt.Add(masterLevel, attDic);
                }
            }
            return mTrainMasterAtt;
        }
    }
    /// <summary>
    /// 升星室所有等级属性表
    /// </summary>
    public static Dictionary<int, Dictionary<int, AttributeStruct>> StarMasterAtt
    {
        get
        {
            // Same lazy, cumulative, cached build as TrainMasterAtt, but read from the star master
            // table.
            if (mStarMasterAtt == null)
            {
                AdjutantCabinMasterTable table = DataTableMgr.Instance.GetAdjutantCabinMasterTable(MASTER_TYPE_STAR);
                if (table == null)
                {
                    return null;
                }
                mStarMasterAtt = new Dictionary<int, Dictionary<int, AttributeStruct>>();
                foreach (KeyValuePair<int, AdjutantCabinMasterTable.stAdjutantCabinMasterParam> pair in table.data)
                {
                    int masterLevel = pair.Key;
                    AdjutantCabinMasterTable.stAdjutantCabinMasterParam param = pair.Value;
                    List<List<int>> attList = param.Attr;
                    if (attList == null || attList.Count == 0)
                    {
                        continue;
                    }
                    Dictionary<int, AttributeStruct> attDic = null;
                    Dictionary<int, AttributeStruct> tempAttDic = null;
                    if (mStarMasterAtt.TryGetValue(masterLevel - 1, out tempAttDic))
                    {
                        attDic = new Dictionary<int, AttributeStruct>(tempAttDic);
                    }
                    else
                    {
                        attDic = new Dictionary<int, AttributeStruct>();
                    }
                    for (int i = 0; i < attList.Count; i++)
                    {
                        List<int> attInfo = attList[i];
                        int attType = attInfo[0];
                        AttributeStruct att = new AttributeStruct();
                        att.AttributeType = attInfo[0];
                        att.AttributeModel = attInfo[1];
                        att.AttributeValue = attInfo[2];
                        if (!attDic.ContainsKey(attType))
                        {
                            attDic.Add(attType, att);
                        }
                        else
                        {
                            att.AttributeValue += attDic[attType].AttributeValue;
                            attDic[attType] = att;
                        }
                    }
                    mStarMasterAtt.Add(masterLevel, attDic);
                }
            }
            return mStarMasterAtt;
        }
    }
    /// <summary>
    /// 数据配置
    /// </summary>
    private void ConfigData()
    {
        //配置副官间数据
        Dictionary<int, TableBase> tableDic = DataTableMgr.Instance.GetTableByName("adjutant_cabin");
        // The cabin row count becomes the shared MaxCabinItemCount, which sizes the arrays of this
        // and any later instance. Slots follow the table's key enumeration order, so slot index
        // and cabin ID can differ.
        if (tableDic != null)
        {
            EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount = tableDic.Count;
            mCurAdjutantCabinItems = new AdjutantCabinItem[EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount];

            int index = 0;
            foreach (int cabinId in tableDic.Keys)
            {
                mCurAdjutantCabinItems[index] = new AdjutantCabinItem(mCurFellow, cabinId, 1);
                index++;
            }
        }
        else
        {
            // Without the table, the array keeps the existing MaxCabinItemCount length but holds
            // only nulls. SetTrainMasterLevel, SetStarMasterLevel and GetAttributeAddValue treat
            // those as empty cabins.
            mCurAdjutantCabinItems = new AdjutantCabinItem[EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount];
        }
        //配置属性列表
        //培训室
        AdjutantCabinMasterTable table = DataTableMgr.Instance.GetAdjutantCabinMasterTable(MASTER_TYPE_TRAIN);
        if (table != null)
        {
            // Master entries are numbered 1 to Count by position, not by the table's keys, so the
            // table's levels are expected to run from 1 without gaps. Without a table, the list
            // stays the empty array from its initializer and the level stays 0.
            EnumInfo.PlayerActorAdjutantInfo.MaxTrainMasterLevel = table.data.Count;
            mTrainMasterList = new AdjutantMaster[table.data.Count];
            for (int i = 0; i < table.data.Count; i++)
            {
                int level = i + 1;
                AdjutantMaster adjutantMaster = new AdjutantMaster(MASTER_TYPE_TRAIN, level);
                mTrainMasterList[i] = adjutantMaster;
            }
        }
        //升星室
        table = DataTableMgr.Instance.GetAdjutantCabinMasterTable(MASTER_TYPE_STAR);
        if (table != null)
        {
            EnumInfo.PlayerActorAdjutantInfo.MaxStarMasterLevel = table.data.Count;
            mStarMasterList = new AdjutantMaster[table.data.Count];
            for (int i = 0; i < table.data.Count; i++)
            {
                int level = i + 1;
                AdjutantMaster adjutantMaster = new AdjutantMaster(MASTER_TYPE_STAR, level);
                mStarMasterList[i] = adjutantMaster;
            }
        }
    }

    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }
        // Only references are dropped. The master lists and the static attribute caches stay in
        // place.
        if(null!= mCurAdjutantCabinItems)
        {
            for(int i = 0; i < mCurAdjutantCabinItems.Length; ++i)
            {
                mCurAdjutantCabinItems[i] = null;
            }
            mCurAdjutantCabinItems = null;
        }
        mTempCabinLevel = null;
        mTempAdjutantStar = null;
        mCurFellow = null;
        mbRequesting = false;
        mbDisposed = true;
    }
    /// <summary>
    /// 网络请求
    /// </summary>
    public bool Requesting
    {
        // RequestEditCabin also sets this flag and OnRequestEditCabin clears it. The setter lets
        // outside code reset it.
        set
        {
            mbRequesting = value;
        }
        get
        {
            return mbRequesting;
        }    
    }
    /// <summary>
    /// 设置培训室等级
    /// </summary>
    public void SetTrainMasterLevel()
    {
        // An empty slot counts as level 0, so a single missing cabin holds the minimum at 0.
        for (int i = 0; i < EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount; i++)
        {
            if (mCurAdjutantCabinItems[i] != null)
            {
                mTempCabinLevel[i] = mCurAdjutantCabinItems[i].Level;
            }
            else
            {
                mTempCabinLevel[i] = 0;
            }
        }
        // Every master whose ConditionNum is at most the lowest cabin level is activated, and the
        // level equals the number activated. For example, cabin levels 3, 5 and 4 give a minimum
        // of 3; with conditions 1, 3 and 5, two entries activate and the level becomes 2.
        int minLevel = PocMath.Min(mTempCabinLevel);
        // The old value is kept before recomputing, so BeforeTrainMasterLevel and
        // CurrentTrainMasterLevel can be compared to detect a change.
        mBeforeTrainMasterLevel = mCurrentTrainMasterLevel;
        mCurrentTrainMasterLevel = 0;
        for (int loop = 0; loop < mTrainMasterList.Length; loop++)
        {
            if (minLevel >= mTrainMasterList[loop].ConditionNum)
            {
                mTrainMasterList[loop].IsActivate = true;
                mCurrentTrainMasterLevel += 1;
            }
            else
            {
                mTrainMasterList[loop].IsActivate = false;
            }
        }
    }
    /// <summary>
    /// 设置升星室等级
    /// </summary>
    public void SetStarMasterLevel()
    {
        for (int i = 0; i < EnumInfo.PlayerActorAdjutantInfo.MaxCabinItemCount; i++)
        {
            // A cabin without an adjutant counts as star 0, so no star master entry with a
            // positive ConditionNum activates until every cabin holds an adjutant.
            if (mCurAdjutantCabinItems[i] != null && mCurAdjutantCabinItems[i].AdjutantFellow != null)
            {
                mTempAdjutantStar[i] = mCurAdjutantCabinItems[i].AdjutantFellow.Star;
            }
            else
            {
                mTempAdjutantStar[i] = 0;
            }
        }
        // Same counting as the training track. For example, stars 4, 2 and 6 give a minimum of 2,
        // which activates each entry whose condition is 2 or less.
        int minStar = PocMath.Min(mTempAdjutantStar);
        mBeforeStarMasterLevel = mCurrentStarMasterLevel;
        mCurrentStarMasterLevel = 0;
        for (int loop = 0; loop < mStarMasterList.Length; loop++)
        {
            if (minStar >= mStarMasterList[loop].ConditionNum)
            {
                mStarMasterList[loop].IsActivate = true;
                mCurrentStarMasterLevel += 1;
            }
            else
            {
                mStarMasterList[loop].IsActivate = false;
            }
        }        
    }
    /// <summary>
    /// 获取培训室等级属性
    /// </summary>
    /// <param name="masterLevel">培训室等级</param>
    /// <param name="outRet">返回数据</param>
    /// <returns></returns>
    [NoToLua]
    public static bool GetTrainMasterAtt(int masterLevel, out Dictionary<int, AttributeStruct> outRet)
    {
        // Reading TrainMasterAtt forces the lazy build. A level absent from the cache returns
        // false, with outRet set to null.
        return TrainMasterAtt.TryGetValue(masterLevel, out outRet);
    }
    /// <summary>
    /// 获取升星室等级属性
    /// </summary>
    /// <param name="masterLevel">升星室等级</param>
    /// <param name="outRet">返回数据</param>
    /// <returns></returns>
    [NoToLua]
    public static bool GetStarMasterAtt(int masterLevel, out Dictionary<int, AttributeStruct> outRet)
    {
        // Same lookup as GetTrainMasterAtt, against the star master cache.
        return StarMasterAtt.TryGetValue(masterLevel, out outRet);
    }
    /// <summary>
    /// 通过ID获得副官间数据
    /// </summary>
    /// <param name="id">副官间ID</param>
    /// <returns></returns>
    public AdjutantCabinItem GetCabinByID(int id)
    {
        // Linear search through the slots in table order. Returns null when no cabin has the ID.
        for (int loop = 0; loop < mCurAdjutantCabinItems.Length; ++loop)
        {
            if (mCurAdjutantCabinItems[loop].CabinID == id)
            {
                return mCurAdjutantCabinItems[loop];
            }
        }
        return null;
    }
    /// <summary>
    /// 获取属性值
    /// </summary>
    /// <param name="attrType">属性类型</param>
    /// <returns></returns>
    public float GetAttributeAddValue(int attrType)
    {
        // Sums three sources: each cabin's own bonus for the type, plus the flat value of every
        // active training and star master entry whose single current attribute matches the type.
        // Proportional master entries are ignored here.
        float value = 0;
        for (int loop = 0; loop < mCurAdjutantCabinItems.Length; loop++)
        {
            AdjutantCabinItem cabinItem = mCurAdjutantCabinItems[loop];
            if (cabinItem != null)
            {
                //加载副官间属性
                value += cabinItem.GetAddAttribute(attrType);

            }
        }
        //加载培训室属性
        for (int loop = 0; loop < mTrainMasterList.Length; loop++)
        {
            AdjutantMaster adjutantMaster = mTrainMasterList[loop];
            if(adjutantMaster != null && adjutantMaster.IsActivate)
            {
                if (adjutantMaster.CurrentAttribute.AttributeType == attrType
                    && adjutantMaster.CurrentAttribute.AttributeModel == ATTRIBUTE_TYPE_VALUE)
                {
                    value += adjutantMaster.CurrentAttribute.AttributeValue;
                }
            }
        }
        //加载升星室属性
        for (int loop = 0; loop < mStarMasterList.Length; loop++)
        {
            AdjutantMaster adjutantMaster = mStarMasterList[loop];
            if (adjutantMaster != null && adjutantMaster.IsActivate)
            {
                if (adjutantMaster.CurrentAttribute.AttributeType == attrType
                    && adjutantMaster.CurrentAttribute.AttributeModel == ATTRIBUTE_TYPE_VALUE)
                {
                    value += adjutantMaster.CurrentAttribute.AttributeValue;
                }
            }
        }
        // The 800 divisor applies to the whole sum, cabin bonuses included, for the seven listed
        // types. A total of 2400 returns 3.
        if (attrType == EnumAttribute.MAX_PHY_ATT || attrType == EnumAttribute.MAX_MAGIC_ATT || attrType == EnumAttribute.MAX_MAGIC_DEF || attrType == EnumAttribute.MAX_PHY_DEF || attrType == EnumAttribute.SPEED || attrType == EnumAttribute.HP_RE || attrType == EnumAttribute.MP_RE)
        {
            value /= 800f;
        }
        return value;
    }
    /// <summary>
    /// 获取属性百分比
    /// </summary>
    /// <param name="attrType">属性类型</param>
    /// <returns></returns>
    public float GetAttributeAddProportion(int attrType)
    {
        // Only active master entries with the proportional model count, and cabins add nothing.
        // The integer sum is divided by 10000, so 250 plus 250 gives 0.05.
        int value = 0;
        //加载培训室属性
        for (int loop = 0; loop < mTrainMasterList.Length; loop++)
        {
            AdjutantMaster adjutantMaster = mTrainMasterList[loop];
            if (adjutantMaster != null && adjutantMaster.IsActivate)
            {
                if (adjutantMaster.CurrentAttribute.AttributeType == attrType
                    && adjutantMaster.CurrentAttribute.AttributeModel == ATTRIBUTE_TYPE_PROPORTION)
                {
                    value += adjutantMaster.CurrentAttribute.AttributeValue;
                }
            }
        }
        //加载升星室属性
        for (int loop = 0; loop < mStarMasterList.Length; loop++)
        {
            AdjutantMaster adjutantMaster = mStarMasterList[loop];
            if (adjutantMaster != null && adjutantMaster.IsActivate)
            {
                if (adjutantMaster.CurrentAttribute.AttributeType == attrType
                    && adjutantMaster.CurrentAttribute.AttributeModel == ATTRIBUTE_TYPE_PROPORTION)
                {
                    value += adjutantMaster.CurrentAttribute.AttributeValue;
                }
            }
        }
        return value / 10000.0f;
    }
    /// <summary>
    /// 请求编辑副官间
    /// </summary>
    /// <param name="team_id">编队编号</param>
    /// <param name="index">编队中成员的位置位置,0-2，没有0位置的英雄</param>
    /// <param name="position">副官间位置</param>
    /// <param name="fellow_id">英雄ID</param>
    /// <param name="pre_fellow_id">老英雄ID</param>
    public int RequestEditCabin(int team_id,int index, int position, int fellow_id, int pre_fellow_id)
    {
        // Returns 1 without sending while a request is pending, and 0 once the call is sent. Only
        // one request may be in flight because the position and IDs are kept in single fields for
        // the callback.
        if (mbRequesting)
        {
            return 1;
        }
        mbRequesting = true;
        mTeamMemberIndex = index;
        mPosition = position;
        mNewFellowID = fellow_id;
        mOldFellowID = pre_fellow_id;
        Log.d("team_id:" + team_id + " index:" + index + " position:" + position
            + " fellow_id:" + fellow_id + " pre_fellow_id:" + pre_fellow_id, new object[0]);
        // team_id and index go only to the server. The callback acts on the saved fields, not on
        // the response contents beyond the result code.
        GameMgr.Instance.rpc.DesCall("edit_fellow_adjutant_cabin", new object[]
        {
            team_id, index, position, fellow_id, pre_fellow_id
        }, OnRequestEditCabin);

        return 0;
    }
    /// <summary>
    /// 编辑副官间返回
    /// </summary>
    /// <param name="response">服务器返回</param>
    private void OnRequestEditCabin(JSONObject response)
    {
        // The pending flag is cleared first, so a new request can follow even when the server
        // reports an error.
        mbRequesting = false;
        int ret = (int)response[0].n;
        // Local state changes only when the first response element equals ErrorOK and mCurFellow
        // is still set, which Dispose prevents by nulling it. After the switch, SetStarMasterLevel
        // runs because the swapped adjutant can change the minimum star.
        if (ret == (int)EnumInfo.ErrorCode.ErrorOK && mCurFellow != null)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
            AdjutantCabinItem cabinItem = CurAdjutantCabinItems[mPosition];
            if (cabinItem != null)
            {
                cabinItem.SwitchAdjutant(mNewFellowID);
            }
            SetStarMasterLevel();
        }
        // The event fires for every response, success or not, and carries the result code with
        // both fellow IDs.
        object[] eventParams = new object[] { ret, mNewFellowID, mOldFellowID};
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.OnTeamEditFellowAdjutantCabin, eventParams));

    }
}
