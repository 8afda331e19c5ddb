/*
 * Models one guild building and its donation flow. The building's level decides its icon, name,
 * description and next-level cost, and all of these are read from the building's level table
 * whenever the level changes. SetInfo turns a raw contribution total into a level. Donation
 * options are built from every row of the alms table and picked by list position. Both server
 * requests share the mbRequesting flag, so only one can be pending at a time, and their results
 * are reported through EventMgr events rather than return values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
//联盟建筑实体类
public class GuildBuildingItem
{
    /// <summary>
    /// Built by RequestDonate from the chosen option's contribution and guild-coin values before
    /// the server reply arrives.
    /// </summary>
    public string DonateDes = string.Empty;
    public const int Building_MemberHall = 1;
    public const int Building_Development = 2;
    public const int Building_TrainingCamp = 3;
    public const int Building_Shop = 4;  //停用
    public const int Building_Honor = 5;  //停用
    public const int Building_Scene = 6;
    private int mID;        //建筑ID
    private int mLevel;     //建筑等级
    private string mDes;       //建筑描述
    private string mName;    //建筑名称
    private int mMaxLevel;   //建筑物的最大级数
    private string mIconName;   //建筑图标
    private int mContributionValue;   //联盟当前财富值
    /// <summary>
    /// Only updated when the level has a following row, so at the top level it keeps the cost from
    /// an earlier level.
    /// </summary>
    private int mNextNeedContribution;   //升到下一级需要的财富值
    private List<ContributeItem> mMaterials;
    private int mUnLockLevel;   //解锁等级
    private bool mbRequesting;
    private VirtualItem mDonateItem;
    /// <summary>
    /// Set after a successful status reply, and while it is true RequestContributeInfo answers from
    /// cache. It is cleared when a donation reply reports that the level is maxed.
    /// </summary>
    private bool mbHasGotContributeInfo;
    /// <summary>
    /// Raised when a donation reply reports BUILDING_LEVEL_MAX and the local level is bumped;
    /// nothing in this class clears it.
    /// </summary>
    public bool LevelChanged;
    public int NextNeedContribution
    {
        get { return mNextNeedContribution; }
    }

    //指定等级的构造
    public GuildBuildingItem(int id, int level)
    {
        mID = id;
        // Goes through the setter so table data loads; a level of 0 matches the field's default,
        // so it loads nothing.
        Level = level;
        ConfigeMaterials();
    }

    //指定贡献值的构造，可求出等级
    public GuildBuildingItem(int id, int level, int contribution)
    {
        mID = id;
        // The level argument is not used here; SetInfo derives the level from the contribution.
        ContributionValue = contribution;
        ConfigeMaterials();
    }

    //虚拟建筑物的构造(指定等级）
    public GuildBuildingItem(int id, int level, bool fakeBuild)
    {
        mID = id;
        // Loads display data and the next cost for the given level without touching mLevel, which
        // stays 0.
        ConfigeVirtualNeedContribution(id, level);
        ConfigeMaterials();
    }

    //是否在请求数据
    public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    //当前联盟的贡献值
    public int ContributionValue
    {
        get { return mContributionValue; }
        set { SetInfo(value); }
    }

    //建筑物的id值
    public int ID
    {
        get { return mID; }
    }

    //建筑物的名称
    public string Name
    {
        get { return mName; }
    }

    //建筑物描述
    public string Des
    {
        get { return mDes; }
    }

    //建筑物图标
    public string IconName
    {
        get { return mIconName; }
    }

    public int Level
    {
        get { return mLevel; }
        set
        {
            Log.d("guildcontrabuteData中之前Level为{0},当前Level为{1},id为{2}", mLevel, value, Building_MemberHall);
            // Only a real change reloads the config and syncs the guild level, so assigning the
            // same level twice does nothing.
            if (mLevel != value)
            {
                mLevel = value;
                ConfigeNeedContribution();
                if (mID == Building_MemberHall)    //如果是会员大厅那么联盟等级和会员大厅等级相同
                {
                    // Reads the player's current guild through GameMgr, so the guild level is only
                    // synced when a guild item already exists.
                    GuildItem cur = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
                    if (cur != null)
                    {
                        cur.GuildLevel = mLevel;
                    }
                }
            }
        }
    }
    //建造此级建筑消耗的物品
    public ContributeItem[] Materials
    {
        get
        {
            // Returns a new array on each read, so callers cannot change the internal list.
            return mMaterials.ToArray();
        }
    }
    private void ConfigeMaterials()
    {
        // Every building gets the same options, one for each key of the alms table in dictionary
        // order; RequestDonate indexes this list by position.
        mMaterials = new List<ContributeItem>();
        Dictionary<int, TableBase> dictionarys = DataTableMgr.Instance.GetTableByName("alliance_alms");
        foreach (KeyValuePair<int, TableBase> pair in dictionarys)
        {
            ContributeItem item = new ContributeItem(pair.Key);
            mMaterials.Add(item);
        }
    }


    private void ConfigeVirtualNeedContribution(int id, int level)
    {
        AllianceBuildLevelTable table = DataTableMgr.Instance.GetAllianceBuildLevelTable(id);
        if (table != null)
        {
            try
            {
                // A missing level key throws and is caught below, which leaves the previous icon,
                // name and description in place.
                AllianceBuildLevelTable.AllianceBuildStruct data = table.AllianceBuildData[level];
                mIconName = data.Icon;
                mName = data.Name;
                mDes = data.Description.Replace("\\n", "\n");
                if (table.AllianceBuildData.ContainsKey(level + 1))
                {
                    AllianceBuildLevelTable.AllianceBuildStruct dataNext = table.AllianceBuildData[level + 1];
                    mNextNeedContribution = dataNext.NeedCostruction;
                }
            }
            catch (Exception e)
            {
                Log.e("read config data error:{0}", e.Message);
            }
        }
    }
    private void ConfigeNeedContribution()
    {
        AllianceBuildLevelTable table = DataTableMgr.Instance.GetAllianceBuildLevelTable(mID);
        if (table != null)
        {
            try
            {
                // Same lookup as the virtual version, keyed by mLevel; only the Level setter calls
                // it.
                AllianceBuildLevelTable.AllianceBuildStruct data = table.AllianceBuildData[mLevel];
                mIconName = data.Icon;
                mName = data.Name;
                mDes = data.Description.Replace("\\n", "\n");
                if (table.AllianceBuildData.ContainsKey(mLevel + 1))
                {
                    AllianceBuildLevelTable.AllianceBuildStruct dataNext = table.AllianceBuildData[mLevel + 1];
                    mNextNeedContribution = dataNext.NeedCostruction;
                }
            }
            catch (Exception e)
            {
                Log.e("read config data error:{0}", e.Message);
            }
        }
    }

    //最大等级
    public int MaxLevel
    {
        get
        {
            AllianceBuildLevelTable table = DataTableMgr.Instance.GetAllianceBuildLevelTable(mID);
            // The row count of the level table is taken as the highest level, and IsLevelMax
            // compares mLevel against it.
            return table.AllianceBuildData.Count;
        }
    }
    public bool IsLevelMax
    {
        get
        {
            return mLevel >= MaxLevel;
        }
    }
    public string LockDes
    {
        get
        {
            return string.Format(KeywordsMgr.T("MSG_GUILD_INSTANCE_OPEN_LEVEL"), mUnLockLevel);
        }
    }
    //设置贡献值和等级
    public void SetInfo(int costruction)
    {
        mContributionValue = costruction;

        // Level 1 is the floor: a contribution below every row's requirement still gives level 1.
        int level = 1;
        AllianceBuildLevelTable table = DataTableMgr.Instance.GetAllianceBuildLevelTable(mID);
        if (table != null)
        {
            foreach (KeyValuePair<int, AllianceBuildLevelTable.AllianceBuildStruct> pair in table.AllianceBuildData)
            {
                // Keeps the highest level key whose requirement is met, whatever the enumeration
                // order. Example: with rows 1:0, 2:100 and 3:300, a contribution of 250 gives
                // level 2 and 300 gives level 3.
                if (pair.Value.NeedCostruction <= costruction && level < pair.Key)
                {
                    level = pair.Key;
                }
            }
        }
        // Goes through the setter, so a changed level reloads table data and, for the member hall,
        // the guild level.
        Level = level;
    }

    //是否已解锁
    public bool UnLocked
    {
        get
        {
            return GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.GuildLevel >= mUnLockLevel;
        }
    }

    //请求贡献
    public void RequestContributeInfo()
    {
        if (mbRequesting) { return; }
        if (mbHasGotContributeInfo)
        {
            // Cached case: the refresh event fires with OK at once and no call is made.
            EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshAllianceContribute, (int)PlayerServerErrorCode.OK));
            return;
        }
        mbRequesting = false;
        GameMgr.Instance.rpc.Call("alliance_alms_status", new object[] { ID }, OnRequestContributeInfo);
    }
    private void OnRequestContributeInfo(JSONObject response)
    {
        mbRequesting = false;
        int ret = (int)response[0].n;
        if (ret == (int)PlayerServerErrorCode.OK)
        {
            mbHasGotContributeInfo = true;
            JSONObject data = response[1];
            for (int i = 0; i < data.Count; i++)
            {
                JSONObject info = data[i];
                int seq = (int)info[0].n;
                int count = (int)info[1].n;
            }
        }
        // Fires on success and on failure, carrying the server code.
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshAllianceContribute, ret));
    }

    public int RequestDonate(int seq)
    {
        if (mbRequesting)
        {
            return 1;
        }

        // seq is a position in mMaterials, not an alms id. A position out of range fires the
        // success event with a null payload and returns 2.
        if (seq >= mMaterials.Count)
        {
            Log.e("error seq");
            EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshAllianceContributeSuccess, null));
            return 2;
        }
        // Set before the call, so a second donation is refused with 1 until OnRequestDonate clears
        // it.
        mbRequesting = true;

        string itemName = string.Empty;
        if (mMaterials[seq].Cost.Length > 0)
        {
            ItemTable table = DataTableMgr.Instance.GetItemTable(mMaterials[seq].Cost[0].ID);
            if (table != null)
            {
                itemName = table.Name;
            }
        }
        DonateDes = string.Format(KeywordsMgr.T("MSG_GUILD_DONATE_SUCCESS"), mMaterials[seq].ContributeValue, mMaterials[seq].GuildCoinGot);
        // The server receives the option's AlmId, not its list position.
        GameMgr.Instance.rpc.Call("alliance_alms", new object[] { mID, mMaterials[seq].AlmId}, OnRequestDonate);
        return 0;
    }
    private void OnRequestDonate(JSONObject response)
    {
        mbRequesting = false;
        int ret = (int)response[0].n;
        if (ret == (int)PlayerServerErrorCode.OK)
        {
            JSONObject data = response[1];
            LocalPlayerInfoData localData = GameMgr.Instance.LocalPlayerInfo;
            // Reply fields are positional: donate count, credit, gold, guild coin, honour, member
            // contribution, then the building's new contribution total.
            localData.GuildMgr.CurGuildItem.BuildingData.DonateCount = (int)data[0].n;            
            localData.Credit = (int)data[1].n;
            localData.Gold = (int)data[2].n;
            localData.AlliCoin = (int)data[3].n;
            localData.GuildMgr.CurGuildItem.CurrentMember.Honour = (int)data[4].n;
            localData.GuildMgr.CurGuildItem.CurrentMember.Contribution = (int)data[5].n;

            // Updates the building instance that the guild's BuildingData holds for this id, which
            // can be a different object from this one.
            GuildBuildingItem item = localData.GuildMgr.CurGuildItem.BuildingData.GetBuild(mID);
            if (item != null)
            {
                item.SetInfo((int)data[6].n);   //新的贡献值
            }
        }
        else if (ret == (int)PlayerServerErrorCode.BUILDING_LEVEL_MAX)
        {
            // The server says the current level is already maxed. The local level moves up one and
            // the cached info is dropped, so the next RequestContributeInfo asks the server again.
            Level += 1;
            LevelChanged = true;
            mbHasGotContributeInfo = false;
        }
        // Both events fire whatever the result code is.
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshAllianceContributeSuccess, ret));
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildData_Now, null));
    }
}
//此乃建筑捐赠物品表
public class ContributeItem
{
    private int mContributeValue;   //此物获得的贡献值
    private int mGuildCoinGot; //此物获得的联盟货币

    // 以下两个字段从表中得的
    private int mHonorNum;     //此物获得的个人荣耀值
    private ItemData[] mCost;       //捐赠此物消费的物品     
    private int mAlmId;        //捐献的ID

    /// <summary>
    /// Loads the rewards and cost for one alms id. If the table has no entry, only mAlmId is set
    /// and mCost stays null.
    /// </summary>
    public ContributeItem(int id)
    {
        mAlmId = id;
        AllianceAlmsTable contributeTable = DataTableMgr.Instance.GetAllianceAlmsTable(id);
        if (contributeTable != null)
        {
            mContributeValue = contributeTable.Construction;
            mGuildCoinGot = contributeTable.AlliCoin;
            mHonorNum = contributeTable.Honor;
            mCost = contributeTable.Cost;
        }
    }
    public int ContributeValue
    {
        get { return mContributeValue; }
        set { mContributeValue = value; }
    }
    public int GuildCoinGot
    {
        get { return mGuildCoinGot; }
        set { mGuildCoinGot = value; }
    }
    public int HonorNum
    {
        get { return mHonorNum; }
        set { mHonorNum = value; }
    }
    public ItemData[] Cost
    {
        get { return mCost; }
        set { mCost = value; }
    }
    public int AlmId
    {
        get { return mAlmId; }
        set { mAlmId = value; }
    }
}
