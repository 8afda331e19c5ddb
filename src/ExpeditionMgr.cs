/*
 * Holds expedition ship and enemy data. ExpeditionShipItem copies a ShipItem's fields and loads
 * per-star buff descriptions and a camp from the expedition ship table. It sends activate and
 * repair requests guarded by a per-instance pending flag; the callbacks update ExpeditionMgr and
 * dispatch OnRequestExpeditionInfo with the server code. ExpeditonEnemyItem unpacks one enemy
 * player from a positional JSON array.
 */
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;

public class ExpeditionShipItem
{
    private int mID;
    private string mName;
    private int mStar;
    private int mCamp;
    private int mEndurance;
    private bool mIsActive;
    private Dictionary<int, string> mStarAttributeDes;
    private bool mbDisposed;
    private bool mbRequesting;
    private string mImgName;
    private string mGrade;
    public int ID
    {
        get { return mID; }
    }
    public int Camp
    {
        get { return mCamp; }
    }
    public int Star
    {
        get
        {
            return mStar;
        }
        set
        {
            mStar = value;
        }
    }
    public int Endurance
    {
        get
        {
            return mEndurance;
        }
        set
        {
            // Negative values are stored as 0, so setting -50 leaves 0 and IsDead becomes true.
            mEndurance = Mathf.Max(0, value);
        }
    }
    public bool IsDead
    {
        get
        {
            return mEndurance <= 0;
        }
    }
    public bool IsActive
    {
        get
        {
            return mIsActive;
        }
        set
        {
            mIsActive = value;
        }
    }
    public string Name
    {
        get { return mName; }
    }
    public string ImgName
    {
        get { return mImgName; }
    }
    public string Grade
    {
        get { return mGrade; }
    }
    public ExpeditionShipItem(ShipItem ship)
    {
        mID = ship.ID;
        mName = ship.Name;
        mStar = ship.ShipLevel;
        // Pads the ID to four digits, so ID 7 gives "ship-0007".
        mImgName = "ship-" + ship.ID.ToString("D4");
        mGrade = ship.Grade;
        // The same value is restored by a successful repair.
        mEndurance = 1000000;
        ConfigExpeditionShipItem();
    }
    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }
        mbDisposed = true;
    }
    private void ConfigExpeditionShipItem()
    {
        mStarAttributeDes = new Dictionary<int, string>();
        YuanZhengShipInfoTable excelTable = DataTableMgr.Instance.GetYuanZhengShipInfoTable(mID);
        if (excelTable != null)
        {
            Dictionary<int, YuanZhengShipInfoTable.stYuanZhengShipInfoParam> columns = excelTable.data;
            foreach (KeyValuePair<int, YuanZhengShipInfoTable.stYuanZhengShipInfoParam> pair in columns)
            {
                int star = pair.Key;
                YuanZhengShipInfoTable.stYuanZhengShipInfoParam attributes = pair.Value;
                mStarAttributeDes.Add(star, attributes.BuffDescription);
                // Overwritten on each row, so the camp ends up as the SceneType of the last row
                // enumerated.
                mCamp = attributes.SceneType;
            }
        }
    }
    public string GetShipStarAddDes(int star)
    {
        string result = string.Empty;
        // TryGetValue sets result to null on a miss, so an unknown star returns null, not the
        // empty string.
        mStarAttributeDes.TryGetValue(star, out result);
        return result;
    }
    public int RequestActivateShip()
    {
        // Returns 1 when a request is pending, 2 when the player does not own the ship, and
        // NoError once the request is sent.
        if (mbRequesting)
        {
            return 1;
        }

        // 船上阵
        ShipItem ship = GameMgr.Instance.LocalPlayerInfo.Ship.GetShipItemByItemID(mID);
        if (ship == null)
        {
            return 2;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_yuanzheng_ship_activate", new object[] { ship.ShipID }, OnRequestActivateShip);
        return ErrorCodeTable.NoError;
    }
    private void OnRequestActivateShip(JSONObject response)
    {
        mbRequesting = false;
        int code = (int)response[0].n;
        if (code == ErrorCodeTable.NoError)
        {
            List<ExpeditionShipItem> shipList = GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.ShipList;
            for (int i = 0; i < shipList.Count; i++)
            {
                // Marks this ship active and every other listed ship inactive, then makes it
                // CurrentShip.
                shipList[i].IsActive = shipList[i].ID == mID;
                if (shipList[i].IsActive)
                {
                    GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.CurrentShip = shipList[i];
                }
            }
        }

        // Dispatched for any code, including failures.
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(CoreEvents.OnRequestExpeditionInfo, code));
    }
    /// <summary>
    /// 修船
    /// </summary>
    public int RequestRepairShip()
    {
        if (mbRequesting)
        {
            return 1;
        }

        ShipItem ship = GameMgr.Instance.LocalPlayerInfo.Ship.GetShipItemByItemID(mID);
        if (ship == null)
        {
            return 2;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_yuanzheng_ship_relive", new object[] { ship.ShipID }, OnRequestRepairShip);

        return ErrorCodeTable.NoError;
    }
    private void OnRequestRepairShip(JSONObject response)
    {
        mbRequesting = false;
        int code = (int)response[0].n;
        if (code == ErrorCodeTable.NoError)
        {
            // Written directly, bypassing the Endurance setter.
            mEndurance = 1000000;
            GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.RepairNumber += 1;
        }

        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(CoreEvents.OnRequestExpeditionInfo, code));
    }
}

public class ExpeditonEnemyItem
{
    private long mCid;
    private string mName;
    private int mLevel;
    private int mVipLevel;
    private string mGuildName;
    private int mServerID;
    private int mHeadID;
    private int mRank;
    private bool mbDisposed;
    private FightTeamPrefab mTeamData;
    /// <summary>
    /// Fixed at five slots and created empty with the item.
    /// </summary>
    private PlayerActor[] mTeamFellows = new PlayerActor[5];

    /// <summary>
    /// 角色cid
    /// </summary>
    public long Cid
    {
        get { return mCid; }
    }
    public int Rank
    {
        get { return mRank; }
    }
    /// <summary>
    /// 角色姓名
    /// </summary>
    public string Name
    {
        get { return mName; }
    }
    /// <summary>
    /// 角色等级
    /// </summary>
    public int Level
    {
        get { return mLevel; }
    }
    /// <summary>
    /// 角色Vip等级
    /// </summary>
    public int VipLevel
    {
        get { return mVipLevel; }
    }
    /// <summary>
    /// 所属工会名称
    /// </summary>
    public string GuildName
    {
        get { return mGuildName; }
    }
    /// <summary>
    /// 角色头像id
    /// </summary>
    public int HeadID
    {
        get { return mHeadID; }
    }
    /// <summary>
    /// 占领队伍信息
    /// </summary>
    public FightTeamPrefab TeamData
    {
        get
        {
            return mTeamData;
        }

        set
        {
            mTeamData = value;
        }
    }
    public PlayerActor[] TeamFellows
    {
        get { return mTeamFellows; }
    }
    /// <summary>
    /// 区服ID
    /// </summary>
    public int ServerID
    {
        get { return mServerID; }
    }

    public ExpeditonEnemyItem(JSONObject response)
    {
        // Fields are read by position from the JSON array. Index 3 is not read, and the name is
        // passed through MLManager.TranslateRandName.
        mServerID = (int)response[0].i;
        mCid = (long)response[1].n;     // 用户cid
        mName = (string)response[2].str;     // 用户name
        mName = MLManager.TranslateRandName(mName);   // 随机名翻译
        mGuildName = (string)response[4].str;     // 工会名称

        mLevel = (int)response[5].i;    // 等级

        mVipLevel = (int)response[6].i; // Vip等级

        mHeadID = (int)response[7].i; // 头像id
    }
}
