/*
 * Holds the client-side state for a cross-server freight mode: ports and difficulties loaded from
 * data tables, the player's own freight ships, the ship now sailing, enemy ships on the sea,
 * battle reports and score rankings. Each public Request method sends one named RPC and returns at
 * once. Its On handler parses the positional JSON or proto reply into the fields, then dispatches
 * an event carrying the result code, which is how UI code learns the data changed. One busy flag
 * is shared by all requests and cleared by every handler. CurrentShip and CurrentDifficulty must
 * be set before sailing or reward requests, EnemyShip before enemy profit, ship detail or battle
 * requests, and RequestEnterBattle must succeed before RequestEndBattle so the battle token
 * exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CrossServiceResourceData
{
    /// <summary>
    /// Starts at 3 but is overwritten with the row count of the port table when an instance is
    /// built and that table is found; it is static, so every instance and reader sees the last
    /// loaded value.
    /// </summary>
    public static int RESOURCE_SCENE_COUNT = 3;
    public static int RESOURCE_SHIP_CAN_BE_ROBBED_NUM = 5;
    /// <summary>
    /// Stays 0 until row 1 of the common freight table is found during construction, which then
    /// also sets RESOURCE_ROB_ACCELERATE_MINUTE.
    /// </summary>
    public static int RESOURCE_ROB_FREE_TIME;
    public static int RESOURCE_ROB_SCALE = 2000;
    public static int RESOURCE_ROB_ACCELERATE_MINUTE = 30;

    /// <summary>
    /// Set to true by RequestEnterBattle, RequestEndBattle, RequestGetReward,
    /// RequestGetSailingRankList and RequestGetTopScoreRankInfo, and cleared by every response
    /// handler; while it is true, each public Request method returns early without sending.
    /// </summary>
    private bool mbRequesting = false;
    /// <summary>
    /// Makes Dispose run its cleanup once; later calls return immediately.
    /// </summary>
    private bool mbDisposed = false;

    /// <summary>
    /// One entry per port table row, in the table's key enumeration order; stays null when that
    /// table is missing, which GetPortItem checks for while OnRequestGetMyFreightInfo expects it
    /// built.
    /// </summary>
    private ResourcePortItem[] mPorts;
    /// <summary>
    /// The player's own ships, filled by AddResourceShip without duplicate IDs and searched by ID
    /// when the server reports which ship is sailing.
    /// </summary>
    private List<ResourceShipItem> mResourceShipList;
    /// <summary>
    /// Emptied and rebuilt on each successful sea-info response.
    /// </summary>
    private List<ResourceShipItem> mEnemyShipList;
    private List<ResourceBattlefieldReportItem> mReportList;
    /// <summary>
    /// Accumulates pages of the sailing rank list; apart from Dispose, only
    /// RequestGetSailingRankList with isClear empties it.
    /// </summary>
    private List<ResourceEnemyItem> mRankInfoList = new List<ResourceEnemyItem>();

    /// <summary>
    /// Set by callers or restored from the info response; CurrentPort, GetCurrentProfit,
    /// RequestGoSailing and the reward handler read it.
    /// </summary>
    private ResourceDifficultyItem mCurrentDifficulty;
    private ResourceShipItem mCurrentShip;
    /// <summary>
    /// The enemy ship being viewed or attacked; enemy profit, ship detail and battle requests read
    /// its ID and EnemyInfo.
    /// </summary>
    private ResourceShipItem mEnemyShip;
    private bool mIsSailing;
    private int mHighestScore;
    private int mCurrentSelfRank;
    private int mCurrentScore;
    private int mBuyRobNumber = 0;
    /// <summary>
    /// Remaining rob count as reported by the info, enter-battle and buy responses; exposed as
    /// RestRobNumber.
    /// </summary>
    private int mRestBobNumber;
    private int mAccelerateNumber;
    /// <summary>
    /// Battle token from a successful enter-battle response, sent back unchanged by
    /// RequestEndBattle.
    /// </summary>
    private string mToken;
    private bool mIsRevenge;
    /// <summary>
    /// Read from item 1900101 of scene 19001 during construction and stays 0 if that row is absent;
    /// RequestEndBattle sends the battle verify parameter only when it is 2 or more.
    /// </summary>
    private int mCheckLevel;
    /// <summary>
    /// Tells OnRequestGetShipInfo whether the reply describes the current ship or the enemy ship;
    /// RequestGetShipInfo sets it just before the call.
    /// </summary>
    private bool mIsSeeMe;
    /// <summary>
    /// IDs of ships already sent sailing; rebuilt from the info response and appended to after a
    /// successful sail.
    /// </summary>
    private List<int> mUseShipIDs;
    private ResourceEnemyItem mSailingTopRankInfo;

    private string mFreightGetRewardStr;

    private bool mIsDouble;
    /// <summary>
    /// mIsSkipBattle caches a per-character PlayerPrefs value and mIsGetSkipState records whether
    /// it has been loaded or written yet, so the stored value is read from PlayerPrefs at most
    /// once.
    /// </summary>
    private bool mIsSkipBattle = false;
    private bool mIsGetSkipState = false;
    /// <summary>
    /// Saved by RequestEndBattle so the end-battle handler can pass the outcome and battle record
    /// on to quick-battle reward processing.
    /// </summary>
    private bool mIsWon;
    private JSONObject mRecordJson;

    /// <summary>
    /// Creates the lists before loading table data, so they exist even when a table lookup returns
    /// null.
    /// </summary>
    public CrossServiceResourceData()
    {
        mResourceShipList = new List<ResourceShipItem>();
        mEnemyShipList = new List<ResourceShipItem>();
        mReportList = new List<ResourceBattlefieldReportItem>();
        mUseShipIDs = new List<int>();

        ConfigCrossServiceResourceData();
    }

    public ResourcePortItem[] Ports
    {
        get { return mPorts; }
    }

    public List<ResourceBattlefieldReportItem> ReportList
    {
        get { return mReportList; }
    }

    public List<int> UseShipIDs
    {
        get { return mUseShipIDs; }
    }

    public string FreightGetRewardStr
    {
        get { return mFreightGetRewardStr; }
        set { mFreightGetRewardStr = value; }
    }

    public bool IsDouble
    {
        get { return mIsDouble; }
        set { mIsDouble = value; }
    }

    public bool IsSkipBattle
    {
        // Writes to PlayerPrefs when the value was never loaded or when it changes; writing also
        // marks the cache as loaded, so a later get does not reread PlayerPrefs. The key includes
        // the local character ID, giving each character its own setting stored as 1 or 0.
        set
        {
            if(!mIsGetSkipState || mIsSkipBattle != value)
            {
                mIsSkipBattle = value;
                PlayerPrefs.SetInt("skipFreightBattle" + GameMgr.Instance.LocalPlayerInfo.Cid, mIsSkipBattle == true ? 1 : 0);
                mIsGetSkipState = true;
            }
        }
        get
        {
            // On first read the stored flag is loaded, with a missing key counting as 0, that is
            // false.
            if(mIsGetSkipState == false)
            {
                mIsSkipBattle = PlayerPrefs.GetInt("skipFreightBattle" + GameMgr.Instance.LocalPlayerInfo.Cid,0) == 1 ? true : false;
                mIsGetSkipState = true;
            }
            return mIsSkipBattle;
        }
    }

    public List<ResourceShipItem> ResourceShipList
    {
        get { return mResourceShipList; }
    }

    public List<ResourceShipItem> EnemyShipList
    {
        get { return mEnemyShipList; }
    }

    public List<ResourceEnemyItem> RankInfoList
    {
        get { return mRankInfoList; }
    }

    public ResourceEnemyItem SailingTopRankInfo
    {
        get { return mSailingTopRankInfo; }
    }

    public bool IsRevenge
    {
        set { mIsRevenge = value; }
        get { return mIsRevenge; }
    }

    public bool IsSeeMe
    {
        set { mIsSeeMe = value; }
        get { return mIsSeeMe; }
    }

    public ResourceDifficultyItem CurrentDifficulty
    {
        get { return mCurrentDifficulty; }
        set { mCurrentDifficulty = value; }
    }

    public ResourceShipItem CurrentShip
    {
        get { return mCurrentShip; }
        // Assigning a ship whose EnemyInfo has ServerID 0 fills that info from the local player,
        // so the player's own ship carries owner data the way an enemy ship does. The ship's
        // EnemyInfo must not be null; assigning null only clears the field.
        set 
        {
            mCurrentShip = value;
            if (mCurrentShip != null && mCurrentShip.EnemyInfo.ServerID == 0)
            {
                SetCurrentShipEnemyInfo();
            }
        }
    }

    public ResourceShipItem EnemyShip
    {
        get { return mEnemyShip; }
        set { mEnemyShip = value; }
    }

    public int AccelerateNumber
    {
        get { return mAccelerateNumber; }
        set { mAccelerateNumber = value; }
    }

    public int HighestScore
    {
        get { return mHighestScore; }
    }

    public int CurrentSelfRank
    {
        get { return mCurrentSelfRank; }
    }

    public int CurrentScore
    {
        get { return mCurrentScore; }
    }

    public int BuyRobNumber
    {
        get { return mBuyRobNumber;}
    }

    public int RestRobNumber
    {
        get { return mRestBobNumber; }
    }

    public bool IsSailing
    {
        get { return mIsSailing; }
        set { mIsSailing = value;}
    }

    public ResourcePortItem CurrentPort
    {
        // Derived on every read from the difficulty's PortID; null when no difficulty is chosen or
        // no port has that ID.
        get
        {
            if (mCurrentDifficulty == null)
            {
                return null;
            }
            return GetPortItem(mCurrentDifficulty.PortID);
        }
    }

    /// <summary>
    /// Disposes and nulls every port, ship, report and rank entry, then empties the lists; the port
    /// array keeps its length with null slots. UseShipIDs returns null after this.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

        if (mPorts != null)
        {
            for (int i = 0; i < mPorts.Length; i++)
            {
                if (mPorts[i] != null)
                {
                    mPorts[i].Dispose();
                    mPorts[i] = null;
                }
            }
        }

        if (mResourceShipList != null)
        {
            for (int i = 0; i < mResourceShipList.Count; i++)
            {
                if (mResourceShipList[i] != null)
                {
                    mResourceShipList[i].Dispose();
                    mResourceShipList[i] = null;
                }
            }
            mResourceShipList.Clear();
        }

        if (mEnemyShipList != null)
        {
            for (int i = 0; i < mEnemyShipList.Count; i++)
            {
                if (mEnemyShipList[i] != null)
                {
                    mEnemyShipList[i].Dispose();
                    mEnemyShipList[i] = null;
                }
            }
            mEnemyShipList.Clear();
        }

        if (mReportList != null)
        {
            for (int i = 0; i < mReportList.Count; i++)
            {
                if (mReportList[i] != null)
                {
                    mReportList[i].Dispose();
                    mReportList[i] = null;
                }
            }
            mReportList.Clear();
        }

        if (mRankInfoList != null)
        {
            for (int i = 0; i < mRankInfoList.Count; i++)
            {
                if (mRankInfoList[i] != null)
                {
                    mRankInfoList[i].Dispose();
                    mRankInfoList[i] = null;
                }
            }
            mRankInfoList.Clear();
        }

        if (mUseShipIDs != null)
        {
            mUseShipIDs.Clear();
        }
        mUseShipIDs = null;

        mbDisposed = true;
    }

    /// <summary>
    /// Wraps a ShipItem in a new ResourceShipItem unless one with the same ID is already present; a
    /// duplicate is ignored rather than updated.
    /// </summary>
    public void AddResourceShip(ShipItem ship)
    {
        ResourceShipItem tmpShip = null;
        for (int i = 0; i < mResourceShipList.Count; i++)
        {
            tmpShip = mResourceShipList[i];
            if (tmpShip.ID == ship.ID)
            {
                return;
            }
        }
        tmpShip = new ResourceShipItem(ship);
        mResourceShipList.Add(tmpShip);
    }

    /// <summary>
    /// Exchange sort in place: for each position i, every later item that ranks higher is swapped
    /// into i. Order is descending by Grade, then ascending by ID when grades compare equal.
    /// Example: (grade 2, ID 7), (grade 3, ID 9), (grade 2, ID 4) ends as (3, 9), (2, 4), (2, 7).
    /// </summary>
    public void SortResourceShipLit()
    {
        for (int i = 0; i < mResourceShipList.Count - 1; i++)
        {
            for (int j = i + 1;j < mResourceShipList.Count; j++)
            {
                // Position i is reread on each inner pass because an earlier swap may have
                // replaced it.
                ResourceShipItem mShip = mResourceShipList[i];
                ResourceShipItem jShip = mResourceShipList[j];
                ResourceShipItem tmp = null;
                if (mShip.Grade.CompareTo(jShip.Grade) < 0)
                {
                    tmp = mShip;
                    mResourceShipList[i] = jShip;
                    mResourceShipList[j] = tmp;
                }
                else if (mShip.Grade.CompareTo(jShip.Grade) == 0)
                {
                    if (mShip.ID > jShip.ID)
                    {
                        tmp = mShip;
                        mResourceShipList[i] = jShip;
                        mResourceShipList[j] = tmp;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Linear search by ID; returns null when the ship was never added with AddResourceShip.
    /// </summary>
    public ResourceShipItem GetResourceShip(int shipItemID)
    {
        for (int i = 0; i < mResourceShipList.Count; i++)
        {
            ResourceShipItem item = mResourceShipList[i];
            if (item.ID == shipItemID)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Runs once from the constructor. Each lookup is guarded, so a missing table leaves the
    /// matching defaults in place.
    /// </summary>
    private void ConfigCrossServiceResourceData()
    {
        Dictionary<int, TableBase> resourcePorts = DataTableMgr.Instance.GetTableByName("freightPortInfo");
        if (resourcePorts != null)
        {
            RESOURCE_SCENE_COUNT = resourcePorts.Count;
            mPorts = new ResourcePortItem[RESOURCE_SCENE_COUNT];

            int index = 0;
            // Port order follows the dictionary's key enumeration; GetPortItem and the info
            // handler search by PortID, not by index.
            foreach (int i in resourcePorts.Keys)
            {
                mPorts[index] = new ResourcePortItem(i);
                index++;
            }
        }

        FreightCommonInfoTable commonTable = DataTableMgr.Instance.GetFreightCommonInfoTable(1);
        if (commonTable != null)
        {
            RESOURCE_ROB_FREE_TIME = commonTable.FreeFightTimes;
            RESOURCE_ROB_ACCELERATE_MINUTE = commonTable.Minutes;
        }

        SceneTable resourceScene = DataTableMgr.Instance.GetSceneTable(19001);
        if (resourceScene != null)
        {
            stSceneItem pve1;
            if (resourceScene.Items.TryGetValue(1900101, out pve1))
            {
                mCheckLevel = pve1.CheckLevel;
            }
        }
    }

    public ResourcePortItem GetPortItem(int id)
    {
        // Linear search by PortID; returns null when no port matches or the port table was not
        // loaded.
        for (int i = 0; mPorts != null && i < mPorts.Length; i++)
        {
            if (mPorts[i].PortID == id)
            {
                return mPorts[i];
            }
        }
        return null;
    }

    //获取我的奖励
    public ItemData[] GetCurrentProfit()
    {
        // Without both a difficulty and a ship there is nothing to price, so an empty array is
        // returned rather than null.
        if (mCurrentDifficulty == null || mCurrentShip == null)
            return new ItemData[0];

        // The ship's current star attribute boosts one reward item. RewardPlusValue is in
        // ten-thousandths: a base count of 200 with a value of 1500 becomes floor(200 * 1.15) =
        // 230. Items with other IDs keep their base count, and new ItemData objects are built so
        // the difficulty's base rewards are not altered.
        ResourceShipStarAttributeStruct tStarAttribute = mCurrentShip.GetCurrentStarAttribute();
        int tRewardPlusID = tStarAttribute.RewardPlusID;
        int tRewardPlusValue = tStarAttribute.RewardPlusValue;

        ItemData[] tReward = new ItemData[mCurrentDifficulty.BaseReward.Length];
        for (int i = 0; i < tReward.Length; i++)
        {
            ItemData baseReward = mCurrentDifficulty.BaseReward[i];
            tReward[i] = new ItemData(baseReward.ID, baseReward.Type, baseReward.Count);
            if (tReward[i].ID == tRewardPlusID)
            {
                tReward[i].Count = (int)Mathf.Floor(tReward[i].Count * (1 + tRewardPlusValue / 10000f));
            }
        }
        return tReward;
    }

    //获取敌人军需船奖励
    public ItemData[] GetEnemyCurrentProfit()
    {
        // Requires EnemyShip to be set. The result holds at most two items: the first reward of
        // the enemy's port difficulty and a score item.
        ResourceShipStarAttributeStruct tStarAttribute = mEnemyShip.GetCurrentStarAttribute();
        int tRewardPlusID = tStarAttribute.RewardPlusID;
        int tRewardPlusValue = tStarAttribute.RewardPlusValue;

        List<ItemData> tReward = new List<ItemData>();

        // ScoreRate comes from the ship table entry for the enemy ship's star and stays 0 when
        // that entry is missing.
        int tScoreRate = 0;
        FreightShipInfoTable tFreightShipTable = DataTableMgr.Instance.GetFreightShipInfoTable(mEnemyShip.ID);
        FreightShipInfoTable.stFreightShipInfoParam tFreightShipParam;
        if (tFreightShipTable != null && tFreightShipTable.data.TryGetValue(mEnemyShip.Star, out tFreightShipParam))
        {
            tScoreRate = tFreightShipParam.ScoreRate;
        }

        ItemData tScoreReward = new ItemData((int)EItemID.CrossServiceResouceScore);

        FreightPortInfoTable tFreightPortTable = DataTableMgr.Instance.GetFreightPortInfoTable(mEnemyShip.PortID);
        FreightPortInfoTable.stFreightPortInfoParam tFreightPortParam;
        if (tFreightPortTable != null && tFreightPortTable.data.TryGetValue(mEnemyShip.DiffID, out tFreightPortParam))
        {
            // Score is BaseScores times 1 + ScoreRate; BaseScores 100 with ScoreRate 2 gives 300.
            tScoreReward.Count = tFreightPortParam.BaseScores * (1 + tScoreRate);

            // When the port row for the enemy's difficulty is missing, the list stays empty and an
            // empty array is returned.
            tReward = new List<ItemData>() { tFreightPortParam.Rewards[0], tScoreReward };
        }

        ItemData[] tRewards = new ItemData[tReward.Count];
        for (int i = 0; i < tRewards.Length; i++)
        {
            tRewards[i] = new ItemData(tReward[i].ID, tReward[i].Type, tReward[i].Count);
            // Same star bonus rule as GetCurrentProfit, applied to whichever of the two items has
            // the bonus ID.
            if(tRewards[i].ID == tRewardPlusID)
            {
                tRewards[i].Count = (int)Mathf.Floor(tRewards[i].Count * (1 + tRewardPlusValue / 10000f));
            }
        }

        return tRewards;
    }

    private void SetCurrentShipEnemyInfo()
    {
        // Copies the local player's identity into the current ship's EnemyInfo. Rank and Score are
        // taken from mCurrentSelfRank and mCurrentScore as they stand now, so they reflect the
        // last rank and info responses. CurServerId must parse as an int.
        if (mCurrentShip != null && mCurrentShip.EnemyInfo.ServerID == 0)
        {
            LocalPlayerInfoData localPlayerInfoData = GameMgr.Instance.LocalPlayerInfo;
            mCurrentShip.EnemyInfo.Cid = localPlayerInfoData.Cid;
            mCurrentShip.EnemyInfo.Name = localPlayerInfoData.NickName;
            mCurrentShip.EnemyInfo.Level = localPlayerInfoData.Level;
            mCurrentShip.EnemyInfo.VipLevel = localPlayerInfoData.VIPLv;
            mCurrentShip.EnemyInfo.GuildName = localPlayerInfoData.GuildName;
            mCurrentShip.EnemyInfo.ServerID = int.Parse(localPlayerInfoData.CurServerId);
            mCurrentShip.EnemyInfo.HeadID = localPlayerInfoData.LeadIconID;
            mCurrentShip.EnemyInfo.Rank = mCurrentSelfRank;
            mCurrentShip.EnemyInfo.Combat = localPlayerInfoData.FightPower;
            mCurrentShip.EnemyInfo.Score = mCurrentScore;
        }
    }

    /// <summary>
    /// Fetches the freight overview; returns RE_FAIL while busy, otherwise RE_SUCCESS as soon as
    /// the call is queued.
    /// </summary>
    public int RequestGetMyFreightInfo()
    {
        if(mbRequesting)
        {
            return (int)eResCode.RE_FAIL;
        }
        GameMgr.Instance.rpc.DesCall("freight_getCommonInfo", new object[0], OnRequestGetMyFreightInfo);
        return (int)eResCode.RE_SUCCESS;
    }

    private void OnRequestGetMyFreightInfo(JSONObject response)
    {
        Log.d("OnRequestGetMyFreightInfo:{0}", response.Print(false));

        mbRequesting = false;

        // Replies are positional JSON: element 0 is the result code, element 1 the data array.
        int code = (int)response[0].n;

        if (code == (int)eResCode.RE_SUCCESS)
        {
            JSONObject data = response[1];
            // Data layout: 0 highest score, 1 remaining robs, 2 speed-up count, 3 used ship IDs, 4
            // sailing info, 5 bought robs, 6 current score, 7 per-port sailing counts.
            mHighestScore = data[0].i;
            mRestBobNumber = data[1].i;
            mAccelerateNumber = data[2].i;

            JSONObject usedShipList = data[3];
            mUseShipIDs.Clear();
            for (int i = 0; i < usedShipList.Count; i++)
            {
                mUseShipIDs.Add(usedShipList[i].i);
            }

            JSONObject sailingInfo = data[4];
            // Reset before parsing, so a reply without a valid sailing entry reads as not sailing.
            mIsSailing = false;
            // Sailing info needs four entries (port, difficulty, ship item ID, end time); shorter
            // arrays are ignored, as is a ship item ID of 0 or less.
            if (sailingInfo.Count > 3)
            {
                int portID = sailingInfo[0].i;
                int difficultyID = sailingInfo[1].i;
                int itemID = sailingInfo[2].i;
                if (itemID > 0)
                {
                    // Goes through the CurrentShip setter so owner info is filled in; the ship
                    // must already be in mResourceShipList, or this becomes null and the end time
                    // and star are not applied.
                    CurrentShip = GetResourceShip(itemID);
                    for (int i = 0; i < mPorts.Length; i++)
                    {
                        ResourcePortItem port = mPorts[i];
                        if (port.PortID == portID)
                        {
                            for (int j = 0; j < port.DifficultList.Count; j++)
                            {
                                ResourceDifficultyItem difficult = port.DifficultList[j];
                                if (difficult.DifficultyID == difficultyID)
                                {
                                    // The break leaves only the difficulty loop; the port loop
                                    // keeps going, but port IDs come from table keys, so no other
                                    // port matches.
                                    mCurrentDifficulty = difficult;
                                    break;
                                }
                            }
                        }
                    }
                    if (mCurrentShip != null)
                    {
                        mCurrentShip.EndSailingTime = sailingInfo[3].n;

                        ShipItem resoureceShip = GameMgr.Instance.LocalPlayerInfo.Ship.GetShipItemByItemID(itemID);
                        // Star follows the level of the matching ship in the player's ship data,
                        // falling back to 1 when there is no such ship.
                        mCurrentShip.Star = resoureceShip == null ? 1 : resoureceShip.ShipLevel;
                        // Sailing means the server clock has not yet reached the end time.
                        mIsSailing = TimeSync.ServerTimeSeconds < mCurrentShip.EndSailingTime;
                    }
                }
            }

            mBuyRobNumber = data[5].i;
            mCurrentScore = data[6].i;

            JSONObject otherPortSailingInfo = data[7];
            for (int i = 0; i < otherPortSailingInfo.Count; i++)
            {
                JSONObject info = otherPortSailingInfo[i];
                // Each entry is (port ID, sailing count); shorter entries and unknown ports are
                // skipped.
                if (info.Count > 1)
                {
                    ResourcePortItem port = GetPortItem(info[0].i);
                    if (port != null)
                    {
                        port.SailingNum = info[1].i;
                    }
                }
            }
        }

        // Dispatched on failure too, with the code, so listeners can stop waiting either way.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_INFO, code));
    }

    public void RequestEnterBattle()
    {
        if (mbRequesting)
        {
            return ;
        }
        mbRequesting = true;
        // Requires EnemyShip to be set. The active team's actor IDs are sent slot by slot, with 0
        // for empty slots, so the array matches the team's slot count.
        TeamMember[] teamMembers = GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab.TeamActors;
        int[] fellows = new int[teamMembers.Length];
        for(int index=0;index < fellows.Length;index++)
        {
            if(teamMembers[index] != null)
            {
                fellows[index] = teamMembers[index].ActorId;
            }
            else
            {
                fellows[index] = 0;
            }
        }
        // The scene and item IDs match those read in ConfigCrossServiceResourceData; the last
        // argument is 1 for a revenge fight and 0 otherwise.
        GameMgr.Instance.rpc.DesCall("freight_start_fight", new object[]{19, 19001, 1900101, fellows, mEnemyShip.EnemyInfo.ServerID, mEnemyShip.EnemyInfo.Cid,
            mEnemyShip.ID, mIsRevenge == true ? 1 : 0}, OnRequestEnterBattle);
    }

    private void OnRequestEnterBattle(JSONObject response)
    {
        Log.d("OnRequestEnterBattle:" + response, new object[0]);

        mbRequesting = false;

        int code = (int)response[0].n;

        if (code == (int)eResCode.RE_SUCCESS)
        {
            JSONObject data = response[1];
            // The token must be stored before RequestEndBattle, which sends it back.
            mToken = data[0].str;
            mRestBobNumber = data[1].i;
        }
        else
        {
            // Failure codes are shown to the user here, unlike the other handlers, which only pass
            // the code on in their event.
            UIManager.Instance.DealServerErrorMessage(code);
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)enumCrossServiceResourceEvent.EVENT_ENTER_BATTLE_RESPONSE, code));
    }

    public void RequestEndBattle(int won, JSONObject recordJson)
    {
        if (mbRequesting)
        {
            return ;
        }
        mbRequesting = true;
        // Any won value above 0 counts as a win.
        mIsWon = won > 0;
        mRecordJson = recordJson;
        ProtocolProxy.Request<ProtoRobEndDungeon>("freight_end_fight", new object[]{19, 19001, 1900101, won, mToken,
            mCheckLevel < 2 ? null : LogicBattleRecorder.LastBattleVerifyParam}, OnProtoEndScene, false);
    }

    private void OnProtoEndScene(ProtoRobEndDungeon response)
    {
        Log.d("OnProtoEndScene:", new object[0]);

        mbRequesting = false;

        if (response.Result == (int)eResCode.RE_SUCCESS)
        {
            LocalPlayerInfoData localPlayerInfoData = GameMgr.Instance.LocalPlayerInfo;
            mIsDouble = response.isDouble;
            // BattleResult is updated only when a dungeon is current in the scene manager; rewards
            // are processed either way.
            DungeonItem currentDungeon = localPlayerInfoData.SceneMgr.CurSceneItem.CurrentDungeon;
            if (currentDungeon != null)
            {
                localPlayerInfoData.BattleResult.UpdateResult(
                    currentDungeon,
                    3,
                    localPlayerInfoData.Level,
                    localPlayerInfoData.CurrentExp,
                    localPlayerInfoData.Gold,
                    response.items,
                    new ProtoFellowInfo[0],
                    0,
                    null, 
                    null);
            }
            // Reads the field, not the IsSkipBattle property, so the stored preference applies
            // only after the property was read or set in this session.
            if (mIsSkipBattle)
            {
                RewardProcess.ProcessQuickBattleReward(RewardFrom.EndDungeon, response.items, mIsWon, mRecordJson);
            }
            else
            {
                RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.items, false);
            }

            // Score comes from the server, and the highest score only rises locally.
            mCurrentScore = response.score;
            if (mCurrentScore > mHighestScore)
            {
                mHighestScore = mCurrentScore;
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)enumCrossServiceResourceEvent.EVENT_END_BATTLE_RESPONSE, response.Result));
    }

    public int RequestGetSeaInfo()
    {
        if(mbRequesting)
        {
            return (int)eResCode.RE_FAIL;
        }
        // Also sent from OnRequestGoSailing after a successful sail.
        GameMgr.Instance.rpc.DesCall("freight_sea_info", new object[0], OnRequestGetSeaInfo);
        return (int)eResCode.RE_SUCCESS;
    }

    private void OnRequestGetSeaInfo(JSONObject response)
    {
        Log.d("OnRequestGetSeaInfo:{0}", response.Print(false));
        mbRequesting = false;

        int code = (int)response[0].n;
        if (code == (int)eResCode.RE_SUCCESS)
        {
            JSONObject data = response[1];

            // Data layout: 2 successful robs against the current ship, 3 total robs against it, 4
            // other ships, 5 character ID of the highest scorer.
            long highestScoreCid = data[5].n;

            if (mCurrentShip != null)
            {
                mCurrentShip.BeRobbedSuccessNum = data[2].i;
                mCurrentShip.BeRobbedNum = data[3].i;
                mCurrentShip.IsHighestScoreShip = GameMgr.Instance.LocalPlayerInfo.Cid == highestScoreCid;
            }

            JSONObject otherShips = data[4];
            mEnemyShipList.Clear();
            for (int i = 0; i < otherShips.Count; i++)
            {
                JSONObject otherShip = otherShips[i];
                // Each other-ship entry: 0 server ID, 1 character ID, 2 name, 3 ship item ID used
                // to build the item, 5 end time, 6 port, 7 difficulty; entry 4 is not read here. A
                // ship is marked highest-score by comparing its owner's character ID with data[5].
                ResourceShipItem otherShipInfo = new ResourceShipItem(otherShip[3].i);
                otherShipInfo.EnemyInfo.ServerID = otherShip[0].i;
                otherShipInfo.EnemyInfo.Cid = otherShip[1].n;
                otherShipInfo.EnemyInfo.Name = otherShip[2].str;
                otherShipInfo.EndSailingTime = otherShip[5].n;
                otherShipInfo.PortID = otherShip[6].i;
                otherShipInfo.DiffID = otherShip[7].i;
                otherShipInfo.IsHighestScoreShip = otherShip[1].n == highestScoreCid;
                mEnemyShipList.Add(otherShipInfo);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)enumCrossServiceResourceEvent.EVENT_GET_ENEMY_SHIP_LIST, code));
    }

    public int RequestGoSailing()
    {
        if(mbRequesting)
        {
            return (int)eResCode.RE_FAIL;
        }
        // Requires CurrentDifficulty and CurrentShip to be set; returns 0 once queued.
        GameMgr.Instance.rpc.DesCall("freight_sailing", new object[] { mCurrentDifficulty.PortID, mCurrentDifficulty.DifficultyID, mCurrentShip.ID }, OnRequestGoSailing);
        return 0;
    }

    private void OnRequestGoSailing(JSONObject response)
    {
        Log.d("OnRequestGoSailing:{0}", response.Print(false));

        mbRequesting = false;
        int code = (int)response[0].n;

        if (code == (int)eResCode.RE_SUCCESS)
        {
            // On success the ship is recorded as used, stamina and end time come from the reply,
            // and the sea info is fetched, so listeners get the sea-info event rather than a
            // sailing event.
            mUseShipIDs.Add(mCurrentShip.ID);
            mIsSailing = true;
            GameMgr.Instance.LocalPlayerInfo.CurrentStamina = response[1][0].i;
            mCurrentShip.EndSailingTime = response[1][1].n;
            RequestGetSeaInfo();
        }
        else
        {
            // Only failure dispatches a sailing-specific event.
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)ResourceEvents.EVENT_ON_SAILING_FAIL_RESPONSE, code));
        }
    }

    public int RequestGetShipInfo(bool isMe)
    {
        if ( mbRequesting)
        {
            return (int)eResCode.RE_FAIL;
        }
        // isMe true asks about the current ship using the local server and character ID; false
        // asks about EnemyShip using its owner's IDs. The choice is kept for the handler.
        mIsSeeMe = isMe;
        if (isMe)
        {
            GameMgr.Instance.rpc.DesCall("freight_get_target_ship_details", new object[] { int.Parse(GameMgr.Instance.LocalPlayerInfo.CurServerId), 
            GameMgr.Instance.LocalPlayerInfo.Cid, mCurrentShip.ID }, OnRequestGetShipInfo);
        }
        else
        {
            GameMgr.Instance.rpc.DesCall("freight_get_target_ship_details", new object[] { mEnemyShip.EnemyInfo.ServerID,
            mEnemyShip.EnemyInfo.Cid, mEnemyShip.ID }, OnRequestGetShipInfo);
        }
        return (int)eResCode.RE_SUCCESS;
    }

    private void OnRequestGetShipInfo(JSONObject response)
    {
        Log.d("OnRequestGetShipInfo:{0}", response.Print(false));
        mbRequesting = false;
        int code = (int)response[0].n;
        if (code == (int)eResCode.RE_SUCCESS)
        {
            JSONObject data = response[1];

            // Data layout: 0 star, 1 owner name, 2 end time, 3 times robbed, 4 successful robs, 5
            // combat, 6 team data, 7 head ID, 8 guild, 9 level, 10 port, 11 difficulty. An empty
            // array leaves the ship unchanged.
            if (data.Count > 0)
            {
                if (mIsSeeMe)
                {
                    mCurrentShip.Star = data[0].i;
                    mCurrentShip.EnemyInfo.Name = data[1].str;
                    mCurrentShip.EndSailingTime = data[2].n;
                    mCurrentShip.BeRobbedNum = data[3].i;
                    mCurrentShip.BeRobbedSuccessNum = data[4].i;
                    mCurrentShip.EnemyInfo.Combat = data[5].i;
                    int captainID;
                    int combatPower;
                    // ParseTeamData gives one actor per slot, null for empty slots, plus the
                    // captain ID and team power.
                    PlayerActor[] teamFellows = BattleShareData.ParseTeamData(data[6], out captainID, out combatPower);
                    FightTeamPrefab fightTeam = new FightTeamPrefab();
                    for (int index = 0; index < teamFellows.Length; index++)
                    {
                        PlayerActor pa = teamFellows[index];
                        if(pa != null)
                        {
                            fightTeam.TeamActors[index] = new TeamMember(pa.ID);
                            // A captain ID of 0 or less marks no captain.
                            fightTeam.TeamActors[index].IsCaptain = captainID > 0 && pa.ID == captainID;
                            pa.IsCaptain = captainID > 0 && pa.ID == captainID;
                        }
                        else
                        {
                            fightTeam.TeamActors[index] = new TeamMember(0);
                        }
                        fightTeam.TeamActors[index].Actor = pa;
                    }
                    fightTeam.IsOtherPlayer = true;
                    fightTeam.CombatPower = combatPower;
                    mCurrentShip.TeamData = fightTeam;
                    // TeamFellows is copied into only if it has room for every parsed slot;
                    // otherwise the ship's old fellows stay as they were.
                    if (mCurrentShip.TeamFellows.Length >= teamFellows.Length)
                    {
                        for (int index = 0; index < teamFellows.Length; index++)
                        {
                            mCurrentShip.TeamFellows[index] = teamFellows[index];
                        }
                    }
                    mCurrentShip.TeamCaptain = captainID;
                    mCurrentShip.EnemyInfo.HeadID = data[7].i;
                    mCurrentShip.EnemyInfo.GuildName = data[8].str;
                    mCurrentShip.EnemyInfo.Level = data[9].i;
                    mCurrentShip.PortID = data[10].i;
                    mCurrentShip.DiffID = data[11].i;
                }
                else
                {
                    // Same layout and team building as the branch above, applied to EnemyShip.
                    mEnemyShip.Star = data[0].i;
                    mEnemyShip.EnemyInfo.Name = data[1].str;
                    mEnemyShip.EndSailingTime = data[2].n;
                    mEnemyShip.BeRobbedNum = data[3].i;
                    mEnemyShip.BeRobbedSuccessNum = data[4].i;
                    mEnemyShip.EnemyInfo.Combat = data[5].i;
                    int captainID;
                    int combatPower;
                    PlayerActor[] teamFellows = BattleShareData.ParseTeamData(data[6], out captainID, out combatPower);
                    FightTeamPrefab fightTeam = new FightTeamPrefab();
                    for (int index = 0; index < teamFellows.Length; index++)
                    {
                        PlayerActor pa = teamFellows[index];
                        if(pa != null)
                        {
                            fightTeam.TeamActors[index] = new TeamMember(pa.ID);
                            fightTeam.TeamActors[index].IsCaptain = captainID > 0 && pa.ID == captainID;
                            pa.IsCaptain = captainID > 0 && pa.ID == captainID;
                        }
                        else
                        {
                            fightTeam.TeamActors[index] = new TeamMember(0);
                        }
                        fightTeam.TeamActors[index].Actor = pa;
                    }
                    fightTeam.IsOtherPlayer = true;
                    fightTeam.CombatPower = combatPower;
                    mEnemyShip.TeamData = fightTeam;
                    if (mEnemyShip.TeamFellows.Length >= teamFellows.Length)
                    {
                        for (int index = 0; index < teamFellows.Length; index++)
                        {
                            mEnemyShip.TeamFellows[index] = teamFellows[index];
                        }
                    }
                    mEnemyShip.TeamCaptain = captainID;
                    mEnemyShip.EnemyInfo.HeadID = data[7].i;
                    mEnemyShip.EnemyInfo.GuildName = data[8].str;
                    mEnemyShip.EnemyInfo.Level = data[9].i;
                    mEnemyShip.PortID = data[10].i;
                    mEnemyShip.DiffID = data[11].i;
                }
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_SHIP_INFO, code));
    }

    public int RequestSpeedUp()
    {
        if (mbRequesting)
        {
            // Returns 1 while busy and RE_SUCCESS once queued.
            return 1;
        }
        GameMgr.Instance.rpc.DesCall("freight_speedUp", new object[0], OnRequestSpeedUp);

        return (int)eResCode.RE_SUCCESS;
    }

    private void OnRequestSpeedUp(JSONObject response)
    {
        Log.d("OnRequestSpeedUp:{0}", response.Print(false));
        mbRequesting = false;
        int code = (int)response[0].n;
        if (code == (int)eResCode.RE_SUCCESS)
        {
            JSONObject data = response[1];
            // Data layout: 0 new end time, 1 speed-up count, 2 reward items.
            mCurrentShip.EndSailingTime = data[0].n;
            mAccelerateNumber = data[1].i;
            ProtoItemInfo[] rewards = ProtoItemInfo.ParseArray(data[2]);
            RewardProcess.ProcessReward(RewardFrom.Unknown, rewards, false);

            // Sailing ends when the new end time is at or before the server clock; otherwise
            // mIsSailing is left as it was.
            if (TimeSync.ServerTimeSeconds >= mCurrentShip.EndSailingTime)
            {
                mIsSailing = false;
            }
        }
        // Uses the same event ID as the sea-info reply, so enemy ship list listeners also run
        // after a speed-up.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)enumCrossServiceResourceEvent.EVENT_GET_ENEMY_SHIP_LIST, code));
    }

    public int RequestGetReportInfo()
    {
        if (mbRequesting)
        {
            return (int)eResCode.RE_FAIL;
        }
        GameMgr.Instance.rpc.DesCall("freight_fight_reports", new object[0], OnRequestGetReportInfo);

        return (int)eResCode.RE_SUCCESS;
    }

    private void OnRequestGetReportInfo(JSONObject response)
    {
        Log.d("OnRequestGetReportInfo:{0}", response.Print(false));

        mbRequesting = false;

        int code = (int)response[0].n;
        
        if (code == (int)eResCode.RE_SUCCESS)
        {
            JSONObject data = response[1];
            mReportList.Clear();
            for (int i = 0; i < data.Count; i++)
            {
                JSONObject report = data[i];
                ResourceBattlefieldReportItem info = new ResourceBattlefieldReportItem();
                // A value of 0 in report[1] is read as a win; report[0] is not read.
                info.IsWon = report[1].i == 0;
                // Report layout: 2 time, 3 robbed ship item ID, 4 server ID, 5 character ID, 6
                // name, 7 team data, 8 combat.
                info.Time = report[2].n;
                info.BeRobbedShipItemID = report[3].i;
                info.ShipInfo = new ResourceShipItem(501);//报告页面显示未知船id
                info.ShipInfo.EnemyInfo.ServerID = report[4].i;
                info.ShipInfo.EnemyInfo.Cid = report[5].n;
                info.ShipInfo.EnemyInfo.Name = report[6].str;
                JSONObject fellowsInfo = report[7];

                int captainID;
                int combatPower;
                PlayerActor[] teamFellows = BattleShareData.ParseTeamData(fellowsInfo, out captainID, out combatPower);
                FightTeamPrefab fightTeam = new FightTeamPrefab();
                // Team parsing and captain marking follow the same rules as in
                // OnRequestGetShipInfo.
                for (int index = 0; index < teamFellows.Length; index++)
                {
                    PlayerActor pa = teamFellows[index];
                    if(pa != null)
                    {
                        fightTeam.TeamActors[index] = new TeamMember(pa.ID);
                        fightTeam.TeamActors[index].IsCaptain = captainID > 0 && pa.ID == captainID;
                        pa.IsCaptain = captainID > 0 && pa.ID == captainID;
                    }
                    else
                    {
                        fightTeam.TeamActors[index] = new TeamMember(0);
                    }
                    fightTeam.TeamActors[index].Actor = pa;
                }
                fightTeam.IsOtherPlayer = true;
                fightTeam.CombatPower = combatPower;
                info.ShipInfo.TeamData = fightTeam;
                if (info.ShipInfo.TeamFellows.Length >= teamFellows.Length)
                {
                    for (int index = 0; index < teamFellows.Length; index++)
                    {
                        info.ShipInfo.TeamFellows[index] = teamFellows[index];
                    }
                }
                info.ShipInfo.TeamCaptain = captainID;
                info.ShipInfo.EnemyInfo.Combat = report[8].i;
                mReportList.Add(info);
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_REPORT_LIST, code));
    }

    public int RequestGetReward()
    {
        if (mbRequesting)
        {
            // Returns 1 while busy and 0 once queued.
            return 1;
        }
        mbRequesting = true;
		ProtocolProxy.Request<ProtoGetFreightReward>("freight_get_last_rewards", new object[0], OnRequestGetReward, false);
        return 0;
    }

    private void OnRequestGetReward(ProtoGetFreightReward response)
    {
        mbRequesting = false;
        if(response.Result == (int)eResCode.RE_SUCCESS)
        {
            // Requires CurrentDifficulty to be set; the message uses its name and its port's name,
            // and is left unchanged when the port is not found.
            ResourcePortItem resourcePortItem = GetPortItem(mCurrentDifficulty.PortID);
            if (resourcePortItem != null)
            {
                mFreightGetRewardStr = string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_GET_REWARD"), resourcePortItem.PortName, mCurrentDifficulty.Name);
            }
        	// The third argument is true here, unlike the other ProcessReward calls in this class.
        	RewardProcess.ProcessReward(RewardFrom.Unknown, response.items, true);
            mCurrentScore = response.score;
            if (mCurrentScore > mHighestScore)
            {
                mHighestScore = mCurrentScore;
            }
            mIsDouble = response.isDouble;
            // Clears the field directly, bypassing the CurrentShip setter; this handler does not
            // change mIsSailing.
            mCurrentShip = null;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)enumCrossServiceResourceEvent.EVENT_GET_SAILING_REWARD_RESPONSE, response.Result));
    }

    public int RequestGetSailingRankList(int startIndex, int getCount, bool isClear)
    {
        if (mbRequesting)
        {
            return (int)eResCode.RE_FAIL;
        }
        mbRequesting = true;
        // Pages are appended by the handler, so pass isClear true for the first page and false for
        // later ones to build one list from startIndex and getCount.
        if (isClear)
        {
            mRankInfoList.Clear();
        }
        GameMgr.Instance.rpc.DesCall("freight_get_rank_list", new object[] { startIndex, getCount }, OnRequestGetSailingRankListInfo);
        return (int)eResCode.RE_SUCCESS;
    }

    public void OnRequestGetSailingRankListInfo(JSONObject response)
    {
        mbRequesting = false;

        int code = (int)response[0].n;
        if (code == (int)eResCode.RE_SUCCESS)
        {
            // response[1] holds the rank entries at 0 and the player's own rank at 1; the own rank
            // is later copied into the ship owner info by SetCurrentShipEnemyInfo.
            mCurrentSelfRank = (int)response[1][1].n;

            JSONObject infos = response[1][0];
            for (int i = 0; i < infos.Count; i++)
            {
                ResourceEnemyItem item = new ResourceEnemyItem(infos[i]);
                mRankInfoList.Add(item);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)enumCrossServiceResourceEvent.EVENT_GET_SAILING_RANK_RESPONSE, code));
    }

    public int RequestGetTopScoreRankInfo()
    {
        if (mbRequesting)
        {
            return (int)eResCode.RE_FAIL;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("freight_history_max_score_info", new object[0], OnGetTopScoreRankInfo);
        return (int)eResCode.RE_SUCCESS;
    }

    public void OnGetTopScoreRankInfo(JSONObject response)
    {
        mbRequesting = false;

        int code = (int)response[0].n;
        if(code == (int)eResCode.RE_SUCCESS)
        {
            // An empty reply keeps the previous top-rank info, which starts as null.
            if (response[1].Count > 0)
            {
                ResourceEnemyItem rankInfo = new ResourceEnemyItem(response[1]);
                mSailingTopRankInfo = rankInfo;
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)(int)enumCrossServiceResourceEvent.EVENT_GET_TOP_SCORE_INFO_RESPONSE, code));
    }

    /// <summary>
    /// Remembers the amount requested, because the reply gives the remaining count but not how many
    /// were bought. Example: BuyRobNumber 2 and a purchase of 3 gives 5 after success.
    /// </summary>
    private int mBuyNum = 0;

    public int RequestBuyRobNum(int buyNum)
    {
        if (mbRequesting)
        {
            return (int)eResCode.RE_FAIL;
        }
        mBuyNum = buyNum;
        GameMgr.Instance.rpc.DesCall("freight_buy_speedUp_times", new object[] { buyNum }, OnRequestBuyRobNum);
        return (int)eResCode.RE_SUCCESS;
    }

    private void OnRequestBuyRobNum(JSONObject response)
    {
        mbRequesting = false;

        int code = (int)response[0].n;
        if (code == (int)eResCode.RE_SUCCESS)
        {
            JSONObject data = response[1];
            // Data layout: 0 remaining robs, 1 items granted.
            mRestBobNumber = data[0].i;
            mBuyRobNumber += mBuyNum;
            ProtoItemInfo[] rewards = ProtoItemInfo.ParseArray(data[1]);
            RewardProcess.ProcessReward(RewardFrom.Unknown, rewards, false);
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)enumCrossServiceResourceEvent.EVENT_BUY_ROB_NUM_RESPONSE, code));
    }
}
