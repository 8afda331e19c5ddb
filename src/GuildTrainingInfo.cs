/*
 * Keeps the client-side state of one guild training slot, in which a player fellow trains against
 * an NPC fellow. The constructor fills restraint maps from the fellow_overcome_fellow table and
 * trainer lists from the fellow_training table. Parse loads server JSON by training state, and
 * assigning NPCFellow runs SetTrainingInfoByNPC, which picks the restraint type for the NPC's camp
 * and loads time, tips limit, refresh cost and drop display for the guild building level. The
 * three Request methods share the mbRequesting flag; each callback clears it and then dispatches
 * EID_REFRESH_TRAINING_CAMP. Restraint is decided by comparing MyFellow's camp with the type the
 * NPC chose, so the NPC must be set first.
 */
using System.Collections.Generic;
using UnityEngine;
public class GuildTrainingInfo
{
    /// <summary>
    /// Single in-flight guard shared by every Request method; while it is set they return 1 without
    /// sending, and each response handler clears it before anything else.
    /// </summary>
    private bool mbRequesting;

    private int mTrainingId;
    /// <summary>
    /// Once true, a state-1 Parse returns before rebuilding the item lists; OnRequestStartTraining
    /// also sets it, so lists built there are kept.
    /// </summary>
    private bool mGetState = false;
    int mTrainingState;
    long mTrainingStartTime;
    bool mIsRestraint;
    PlayerActor mMyFellow;
    PlayerActor mNPCFellow;
    /// <summary>
    /// Items already collected during training. mGetItemIDList holds their IDs so that Parse can
    /// merge a new drop into an existing entry instead of adding a second one.
    /// </summary>
    private List<TrainingItem> mHaveGetItemList;
    /// <summary>
    /// Items the training still has to drop, each with its remaining count; drops drawn in Parse
    /// shrink them through RemoveItemFromNoGetList.
    /// </summary>
    private List<VirtualItem> mNoGetItemList;
    private List<int> mGetItemIDList;
    private bool mIsMidEnter;
    private VirtualItem mRefreshCost;
    private long mTrainingTotalTime;

    private List<TrainingItem> mDropShowList;
    private int mTipsLimit = 0;
    /// <summary>
    /// Row id of fellow_overcome_fellow chosen for the current NPC's camp; a fellow whose
    /// FellowCampID equals it counts as restraint.
    /// </summary>
    private int mRestraintType;
    private string mRestraintDes;
    private bool mIsShowEffect = false;
    /// <summary>
    /// Sum of the counts of pending items, used as the whole amount the training can drop.
    /// </summary>
    private int totalNum;
    /// <summary>
    /// Maps an overcome camp ID to the fellow_overcome_fellow row id; when several rows share a
    /// camp, the first one read is kept.
    /// </summary>
    private Dictionary<int, int> mRestraintDic = new Dictionary<int, int>();
    private Dictionary<int, string> mRestraintDesDic = new Dictionary<int, string>();
    /// <summary>
    /// Maps a fellow_training key to NPC ids that no earlier key already listed; keys with no new
    /// NPC are left out.
    /// </summary>
    Dictionary<int, List<int>> mTrainerIDs = new Dictionary<int, List<int>>();
    public GuildTrainingInfo()
    {
        // Only the row ids are taken from this dictionary; each row is fetched again as a typed
        // table, and rows that come back null are skipped.
        Dictionary<int, TableBase> FOFDic = DataTableMgr.Instance.GetTableByName("fellow_overcome_fellow");
        if (FOFDic != null)
        {
            foreach (KeyValuePair<int, TableBase> element in FOFDic)
            {
                int id = element.Key;
                FellowOvercomeFellowTable table = DataTableMgr.Instance.GetFellowOvercomeFellowTable(id);
                if (table != null)
                {
                    int restraint = table.FellowCampIDOvercomed;
                    string des = table.Description;
                    if (!mRestraintDic.ContainsKey(restraint))
                        mRestraintDic.Add(restraint, id);
                    if (!mRestraintDesDic.ContainsKey(id))
                        mRestraintDesDic.Add(id, des);
                }
            }
        }
        // Trainer lists come only from table data, so they are ready before any Parse call.
        ConfigTrainerList();

    }
    /// <summary>
    /// 动画显示控制
    /// </summary>
    public bool IsShowEffect
    {
        get
        {
            // Read from PlayerPrefs on every get under a key that includes the training id; a
            // missing key reads as false and any nonzero stored value as true.
            if (PlayerPrefs.HasKey("GtiInfo" + mTrainingId))
                mIsShowEffect = (PlayerPrefs.GetInt("GtiInfo" + mTrainingId) == 0) ? false : true;
            else
                mIsShowEffect = false;
            return mIsShowEffect;
        }
        set
        {
            mIsShowEffect = value;
            // Stored as 1 or 0; if set before Parse has filled mTrainingId, the key uses id 0.
            PlayerPrefs.SetInt("GtiInfo" + mTrainingId, mIsShowEffect ? 1 : 0);
        }
    }
    public int TrainingId
    {
        get { return mTrainingId; }
    }
    public bool IsMidEnter
    {
        get
        {
            return mIsMidEnter;
        }

    }
    public int TipsLimit
    {
        get
        {
            return mTipsLimit;
        }

    }
    public VirtualItem RefreshCost
    {
        get
        {
            // Until SetTrainingInfoByNPC sets a cost from the table, the cost falls back to a
            // diamond item created on first read.
            if (mRefreshCost == null)
                mRefreshCost = VirtualItem.Creator((int)EItemID.DIAMOND);
            return mRefreshCost;
        }

    }
    public bool IsGetState
    {
        get
        {
            return mGetState;
        }
    }

    public Dictionary<int, int> RestraintDic
    {
        get
        {
            return mRestraintDic;
        }
    }

    public Dictionary<int, string> RestraintDesDic
    {
        get
        {
            return mRestraintDesDic;
        }
    }
    public int TrainingState
    {
        get { return mTrainingState; }
        set { mTrainingState = value; }
    }

    public long TrainingStartTime
    {
        get { return mTrainingStartTime; }
        set { mTrainingStartTime = value; }
    }

    public bool IsRestraint
    {
        get { return mIsRestraint; }
        set { mIsRestraint = value; }
    }

    public PlayerActor MyFellow
    {
        get { return mMyFellow; }
        set
        {

            mMyFellow = value;
            // Reads FellowCampID from the new value, so a fellow must be given; restraint is
            // worked out against the type chosen by the current NPC.
            if (mMyFellow.FellowCampID == mRestraintType)
            {
                mIsRestraint = true;
            }
            else
            {
                mIsRestraint = false;
            }
        }

    }

    public string RestraintDes
    {
        get { return mRestraintDes; }
    }

    public PlayerActor NPCFellow
    {
        get { return mNPCFellow; }
        set
        {
            mNPCFellow = value;
            // Each NPC assignment reloads restraint, timing and drop display, so these follow the
            // newest NPC.
            SetTrainingInfoByNPC();
        }
    }

    public List<TrainingItem> HaveGetItemList
    {
        get
        {
            // Creating this list also replaces mGetItemIDList with an empty list, so the two start
            // out together.
            if (mHaveGetItemList == null)
            {
                mHaveGetItemList = new List<TrainingItem>();
                mGetItemIDList = new List<int>();
            }
            return mHaveGetItemList;
        }
        set { mHaveGetItemList = value; }
    }

    public List<VirtualItem> NoGetItemList
    {
        get
        {
            if (mNoGetItemList == null)
            {
                mNoGetItemList = new List<VirtualItem>();
            }
            return mNoGetItemList;
        }
        set { mNoGetItemList = value; }
    }

    public int NoGetItemCount
    {
        get
        {
            int count = 0;
            // Adds up the remaining counts, e.g. pending entries of 3 and 4 give 7.
            for (int i = 0; i < NoGetItemList.Count; i++)
            {
                count += NoGetItemList[i].Count;
            }
            return count;
        }
    }

    public List<int> GetItemIDList
    {
        get
        {
            if (mGetItemIDList == null)
            {
                mGetItemIDList = new List<int>();
            }
            return mGetItemIDList;
        }
        set { mGetItemIDList = value; }
    }
    public long TrainingTotalTime
    {
        get { return mTrainingTotalTime; }
        set { mTrainingTotalTime = value; }
    }
    public List<TrainingItem> DropShowList
    {
        get
        {
            if (mDropShowList == null)
            {
                mDropShowList = new List<TrainingItem>();
            }
            return mDropShowList;
        }
        set { mDropShowList = value; }
    }

    public int RestraintType
    {
        get { return mRestraintType; }
        set { mRestraintType = value; }
    }

    public Dictionary<int, List<int>> TrainerIDs
    {
        get
        {
            return mTrainerIDs;
        }
    }
    public void Parse(JSONObject json)
    {
        // Layout is [state, training id, payload]; the shape of the payload depends on the state.
        mTrainingState = (int)json[0].n;
        mTrainingId = (int)json[1].n;
        JSONObject currentJson = json[2];

        if (mTrainingState == -1)//等待中
        {
            int npcID = 0;
            // An empty payload leaves npcID at 0, which takes the path that asks the server for an
            // NPC.
            if (currentJson.Count > 0)
                npcID = (int)currentJson[0].n;
            if (npcID != 0)
            {
                NPCFellow = PlayerActor.CreateNpcPlayerActor(npcID, 1);
            }
            else
            {
                // Returns before anything else is parsed; OnRequestGetTrainingNPC sets NPCFellow
                // later.
                RequestGetTrainingNPC();
                return;
            }
        }
        else if (mTrainingState == 0)//请求未收获
        {
            // This state's payload is [npcID], and unlike state -1 its first element is read
            // without a count check.
            int npcID = (int)currentJson[0].n;
            if (npcID != 0)
            {
                NPCFellow = PlayerActor.CreateNpcPlayerActor(npcID, 1);
            }
            else
            {
                RequestGetTrainingNPC();
                return;
            }
        }
        else if (mTrainingState == 1)//训练中
        {
            // Payload is [start time, total time, npcID, fellow occ, pending items, collected
            // items]; the NPC is set first so mRestraintType matches it when restraint is checked.
            mIsMidEnter = true;
            mTrainingStartTime = currentJson[0].n;
            mTrainingTotalTime = currentJson[1].n;
            int npcID = (int)currentJson[2].n;
            if (npcID != 0)
            {
                NPCFellow = PlayerActor.CreateNpcPlayerActor(npcID, 1);
            }
            int fellowOcc = (int)currentJson[3].n;
            // Assigned to the field directly, and restraint is then worked out against the
            // current NPC's restraint type.
            mMyFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(fellowOcc);
            // With npcID 0 the setter does not run and the previous restraint type is used.
            mIsRestraint = mMyFellow != null && mMyFellow.FellowCampID == mRestraintType;

            if (mGetState == true)
                return;
            else
                mGetState = true;
            JSONObject NoGetitemArray = currentJson[4];
            totalNum = 0;
            mNoGetItemList = new List<VirtualItem>();
            // Each entry is [type, id, count]; entries with two or fewer elements are skipped.
            for (int i = 0; i < NoGetitemArray.Count; i++)
            {
                JSONObject itemJson = NoGetitemArray[i];
                if (itemJson.Count > 2)
                {
                    VirtualItem pending = VirtualItem.Creator((int)itemJson[1].n, (int)itemJson[0].n, (int)itemJson[2].n);
                    mNoGetItemList.Add(pending);
                    totalNum += pending.Count;
                }
            }

            JSONObject GetitemArry = currentJson[5];
            int GetCount = 0;
            mHaveGetItemList = new List<TrainingItem>();
            mGetItemIDList = new List<int>();

            for (int i = 0; i < GetitemArry.Count; i++)
            {
                JSONObject itemJson = GetitemArry[i];
                if (itemJson.Count > 2)
                {
                    TrainingItem item = new TrainingItem((int)itemJson[1].n);
                    item.Count = (int)itemJson[2].n;
                    item.IsMustDrop = false;
                    // A repeated ID in the server list is dropped and its count is not added to
                    // GetCount.
                    if (mGetItemIDList.Contains(item.ID) == false)
                    {
                        mHaveGetItemList.Add(item);
                        GetCount += item.Count;
                        mGetItemIDList.Add(item.ID);
                        VirtualItem v = VirtualItem.Creator((int)itemJson[1].n, (int)itemJson[0].n, (int)itemJson[2].n);
                    }
                }
            }
            // Integer math, multiply before divide: with totalNum 10, 300 of 600 seconds gone and
            // GetCount 2, 10*300/600 - 2 = 3 items are still due to be shown.
            int canDropCount = totalNum * (int)(TimeSync.ServerTimeSeconds - TrainingStartTime) / (int)TrainingTotalTime - GetCount;
            while (canDropCount > 0 && NoGetItemList.Count > 0)
            {
                // Picks a random pending entry and a count from 1 to that entry's count, capped at
                // what is still due; the integer Random.Range excludes its upper bound, so the +1
                // includes the full count.
                int index = Random.Range(0, NoGetItemList.Count);
                VirtualItem drop = VirtualItem.Creator(NoGetItemList[index].ID);
                drop.Count = Mathf.Min(Random.Range(1, NoGetItemList[index].Count + 1), canDropCount);
                // A new ID gets its own collected entry; a known ID adds its count to the first
                // matching entry.
                if (GetItemIDList.Contains(drop.ID) == false)
                {
                    TrainingItem item = new TrainingItem(drop.ID);
                    item.Count = drop.Count;
                    item.IsMustDrop = false;
                    HaveGetItemList.Add(item);
                    mGetItemIDList.Add(item.ID);
                }
                else
                {
                    bool ok = false;
                    for (int i = 0; !ok && i < HaveGetItemList.Count; i++)
                    {
                        if (HaveGetItemList[i].ID == drop.ID)
                        {
                            HaveGetItemList[i].Count += drop.Count;
                            ok = true;
                        }
                    }
                }

                // Each pass takes at least one from canDropCount and from the pending list, so the
                // loop ends when either runs out.
                canDropCount -= drop.Count;
                RemoveItemFromNoGetList(drop);

            }
        }

        else if (mTrainingState == 2)//完成
        {

            // Payload is [collected items, npcID, fellow occ]; pending items are emptied and
            // mGetItemIDList is left as it was.
            mIsMidEnter = true;
            JSONObject GetitemArry = currentJson[0];
            mNoGetItemList = new List<VirtualItem>();
            mHaveGetItemList = new List<TrainingItem>();
            for (int i = 0; i < GetitemArry.Count; i++)
            {
                JSONObject itemJson = GetitemArry[i];
                if (itemJson.Count > 2)
                {
                    TrainingItem item = new TrainingItem((int)itemJson[1].n);
                    item.Count = (int)itemJson[2].n;
                    item.IsMustDrop = false;
                    // Entries here are not merged by ID, unlike the state-1 path.
                    mHaveGetItemList.Add(item);
                }
            }

            int npcID = (int)currentJson[1].n;
            if (npcID != 0)
            {
                NPCFellow = PlayerActor.CreateNpcPlayerActor(npcID, 1);
            }
            int fellowOcc = (int)currentJson[2].n;
            mMyFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(fellowOcc);
            mIsRestraint = mMyFellow != null && mMyFellow.FellowCampID == mRestraintType;
        }
    }

    /// <summary>
    /// For each fellow_training row, every pool entry's first element names an NPC pool, and that
    /// pool's FellowData keys are the NPC ids.
    /// </summary>
    void ConfigTrainerList()
    {
        mTrainerIDs.Clear();
        List<int> outTrainers = new List<int>();
        Dictionary<int, TableBase> trainingNPC = DataTableMgr.Instance.GetTableByName("fellow_training");
        foreach (KeyValuePair<int, TableBase> element in trainingNPC)
        {
            FellowTrainingTable table = (FellowTrainingTable)element.Value;
            if (table != null)
            {
                List<int> inTrainers = new List<int>();

                List<List<int>> TrainingNPCPoolArray = table.TrainingNPCPool;
                for (int i = 0; i < TrainingNPCPoolArray.Count; i++)
                {
                    if (TrainingNPCPoolArray[i].Count > 0)
                    {
                        int TrainingNPCPool = TrainingNPCPoolArray[i][0];
                        FellowTrainingNpcPoolTable poolTable = DataTableMgr.Instance.GetFellowTrainingNpcPoolTable(TrainingNPCPool);
                        if (poolTable != null)
                        {
                            Dictionary<int, int> data = poolTable.FellowData;
                            foreach (int key in data.Keys)
                            {
                                // outTrainers spans all rows, so each NPC id goes only to the
                                // first row read that holds it.
                                if (outTrainers.Contains(key) == false)
                                {
                                    outTrainers.Add(key);
                                    inTrainers.Add(key);
                                }
                            }
                        }
                    }
                }
                if (inTrainers.Count > 0)
                    mTrainerIDs.Add(element.Key, inTrainers);
            }
        }
    }

    /// <summary>
    /// Reads mNPCFellow's camp, so it runs only with an NPC set; the NPCFellow setter is its caller
    /// in this class.
    /// </summary>
    public void SetTrainingInfoByNPC()
    {

        // When the NPC's camp has no entry, the previous restraint type and description are kept.
        if (mRestraintDic.ContainsKey(mNPCFellow.FellowCampID))
        {
            mRestraintType = mRestraintDic[mNPCFellow.FellowCampID];

            if (mRestraintDesDic.ContainsKey(mRestraintType))
            {
                mRestraintDes = mRestraintDesDic[mRestraintType];
            }

        }


        // Restraint is recomputed only when a player fellow is already chosen; otherwise the
        // MyFellow setter does it later.
        if (mMyFellow != null)
        {
            if (mMyFellow.FellowCampID == mRestraintType)
            {
                mIsRestraint = true;
            }
            else
            {
                mIsRestraint = false;
            }
        }

        // Table level is the level of building 3 of the current guild, and 1 when there is no
        // guild or no such building.
        int curLevel = 1;
        GuildItem gItem = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        if (gItem != null)
        {
            GuildBuildingItem gbi = gItem.BuildingData.GetBuild(3);
            if (gbi != null)
                curLevel = gbi.Level;
        }
        FellowTrainingTable table = DataTableMgr.Instance.GetFellowTrainingTable(curLevel);
        if (table != null)
        {
            // While training (state 1) the server's total time is kept instead of the table value.
            if (mTrainingState != 1)
                mTrainingTotalTime = table.TrainingTimeCost;
            mTipsLimit = table.TipsLimit;
            ItemData refreshData = table.RefreshNPCCost;
            if (refreshData != null)
            {
                mRefreshCost = VirtualItem.Creator(refreshData.ID, refreshData.Type, refreshData.Count);
            }
            // Display order is the NPC entry first, then certain drops marked IsMustDrop, then
            // random drops not marked.
            mDropShowList = new List<TrainingItem>();
            if (NPCFellow != null)
            {
                // The NPC is listed under its fellow ID plus 10000.
                TrainingItem npc = new TrainingItem(NPCFellow.ID + 10000);
                npc.IsMustDrop = true;
                mDropShowList.Add(npc);
            }

            ItemData[] mustArray = table.DropForCertain;
            for (int i = 0; mustArray != null && i < mustArray.Length; i++)
            {
                ItemData data = mustArray[i];
                TrainingItem item = new TrainingItem(data.ID);
                item.IsMustDrop = true;
                mDropShowList.Add(item);
            }

            List<int> showArray = table.RandomDropDisplay;
            for (int i = 0; showArray != null && i < showArray.Count; i++)
            {
                TrainingItem item = new TrainingItem(showArray[i]);
                item.IsMustDrop = false;
                mDropShowList.Add(item);
            }

        }
    }


    /// <summary>
    /// Subtracts the count from the first entry with the same ID and removes that entry when it
    /// reaches zero or below; an unknown ID changes nothing.
    /// </summary>
    public void RemoveItemFromNoGetList(VirtualItem item)
    {
        bool ok = false;
        for (int i = 0; !ok && mNoGetItemList != null && i < mNoGetItemList.Count; i++)
        {
            if (item.ID == mNoGetItemList[i].ID)
            {
                mNoGetItemList[i].Count -= item.Count;
                if (mNoGetItemList[i].Count <= 0)
                {
                    mNoGetItemList.Remove(mNoGetItemList[i]);
                }
                ok = true;
            }
        }
    }

    /// <summary>
    /// Returns 1 while another request is in flight and 0 once the call is sent.
    /// </summary>
    public int RequestGetTrainingNPC()
    {
        if (mbRequesting)
            return 1;
        mbRequesting = true;
        GameMgr.Instance.rpc.Call("fellow_training_get_or_refresh_one_npc", new object[] { mTrainingId }, OnRequestGetTrainingNPC);
        return 0;
    }

    void OnRequestGetTrainingNPC(JSONObject response)
    {
        mbRequesting = false;
        // Response is [error code, [rewards, npcID]]; on a nonzero code only the guard and the
        // refresh event are handled.
        int errorCode = (int)response[0].n;
        if (errorCode == 0)
        {
            JSONObject jo = response[1];

            // Each reward entry is [type, id, count] and is granted through
            // UIUtility.ReceiveReward.
            for (int i = 0; i < jo[0].Count; i++)
            {
                JSONObject json = jo[0][i];
                if (json.Count > 2)
                {
                    VirtualItem reward = VirtualItem.Creator((int)json[1].n, (int)json[0].n, (int)json[2].n);
                    UIUtility.ReceiveReward(reward);
                }
            }

            int npcID = (int)jo[1].n;
            if (npcID != 0)
            {
                NPCFellow = PlayerActor.CreateNpcPlayerActor(npcID, 1);
            }
        }
        // Sent whether the call succeeded or not, with code 3 for this request.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_REFRESH_TRAINING_CAMP, 3));
    }

    public int RequestStartTraining()
    {
        if (mbRequesting)
            return 1;
        mbRequesting = true;
        // Sends mMyFellow.ID, so MyFellow has to be set before the call.
        GameMgr.Instance.rpc.Call("fellow_training_start", new object[] { mMyFellow.ID, mTrainingId }, OnRequestStartTraining);
        return 0;
    }
    void OnRequestStartTraining(JSONObject response)
    {
        // Response data is [start time, total time, rewards, optional pending items]; on success
        // collected lists are reset and mIsMidEnter is cleared.
        mbRequesting = false;
        int errorCode = (int)response[0].n;
        if (errorCode == 0)
        {
            mIsMidEnter = false;
            // Setting this makes a later state-1 Parse return before rebuilding lists, which keeps
            // the pending list built here.
            mGetState = true;
            mHaveGetItemList = new List<TrainingItem>();
            mGetItemIDList = new List<int>();
            JSONObject jo = response[1];
            this.mTrainingState = 1;
            this.mTrainingStartTime = jo[0].n;
            this.mTrainingTotalTime = jo[1].n;
            for (int i = 0; i < jo[2].Count; i++)
            {
                JSONObject json = jo[2][i];
                if (json.Count > 2)
                {
                    VirtualItem reward = VirtualItem.Creator((int)json[1].n, (int)json[0].n, (int)json[2].n);
                    UIUtility.ReceiveReward(reward);
                }
            }
            // Pending items are read only when a fourth element is present; their counts are added
            // to totalNum.
            if (jo.Count >= 4)
            {
                JSONObject json = jo[3];
                mNoGetItemList = new List<VirtualItem>();
                for (int i = 0; i < json.Count; i++)
                {
                    JSONObject itemJson = json[i];
                    if (itemJson.Count > 2)
                    {
                        VirtualItem pending = VirtualItem.Creator((int)itemJson[1].n, (int)itemJson[0].n, (int)itemJson[2].n);
                        this.mNoGetItemList.Add(pending);
                        totalNum += pending.Count;
                    }
                }
            }
        }
        // Sent whether the call succeeded or not, with code 5.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_REFRESH_TRAINING_CAMP, 5));
    }

    public int RequestGetTrainingReward()
    {
        if (mbRequesting)
            return 1;
        mbRequesting = true;
        // RewardProcess.ENABLE_REWARD_PROCESSOR picks the response path; both handlers reset state
        // to 0, clear mMyFellow on success and send refresh code 4.
        if (RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            ProtocolProxy.Request<ProtoSimpleGetItem>("fellow_training_get_reward", new object[] { mTrainingId }, OnFellowTrainingGetReward);
        }
        else
        {
            GameMgr.Instance.rpc.DesCall("fellow_training_get_reward", new object[] { mTrainingId }, OnRequestGetTrainingReward);
        }
        return 0;
    }

    void OnFellowTrainingGetReward(ProtoSimpleGetItem response)
    {
        mbRequesting = false;
        if (response.Result == 0)
        {
            this.mTrainingState = 0;
            this.mMyFellow = null;
            // Granting and showing the items is handed to RewardProcess in this path.
            RewardProcess.ProcessReward(RewardFrom.GuildTraining, response.items);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_REFRESH_TRAINING_CAMP, 4));
    }

    void OnRequestGetTrainingReward(JSONObject response)
    {
        mbRequesting = false;
        int errorCode = (int)response[0].n;
        if (errorCode == 0)
        {
            // Response data is [items, equipment, gems]; everything collected is gathered into one
            // list for a popup.
            JSONObject jo = response[1];

            this.mTrainingState = 0;
            this.mMyFellow = null;

            JSONObject itemArr = jo[0];
            List<VirtualItem> list = new List<VirtualItem>();
            for (int i = 0, length = itemArr.Count; i < length; ++i)
            {
                int type = (int)itemArr[i][0].n;
                int id = (int)itemArr[i][1].n;
                int count = (int)itemArr[i][2].n;

                VirtualItem reward = VirtualItem.Creator(id, type, count);
                VirtualItem shown = VirtualItem.Creator(id);
                // The shown count is computed before ReceiveReward runs: a count of 5 with 3
                // already held shows 2.
                shown.Count = count - GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(id);
                list.Add(shown);
                UIUtility.ReceiveReward(reward);
            }

            JSONObject json = jo[1];
            if (json != null)
            {
                for (int i = 0; i < json.Count; ++i)
                {
                    // Each equipment entry is [unique id, item id]; it is added to the equipment
                    // store and shown with a count of 1.
                    EquipItemNew ei = new EquipItemNew((int)json[i][1].n, (long)(int)json[i][0].n, 1);
                    ei.Count = 1;
                    GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem((long)json[i][0].n, (int)json[i][1].n);
                    list.Add(ei);
                }
            }

            JSONObject gemList = jo[2];
            if (gemList != null)
            {
                for (int i = 0; i < gemList.Count; ++i)
                {
                    // Each gem entry is [unique id, gem id]; it is added to the gem store with a
                    // count of 1.
                    GemItem item = new GemItem((int)gemList[i][1].n, 0, (long)gemList[i][0].n);
                    item.Count = 1;
                    GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(item, false);
                    list.Add(item);
                }
            }

            // The get-reward open event is sent before the popup is shown with the gathered list.
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GETREWARD_OPEN, 0));
            UIManager.Instance.MessagePopupGet(list);
            list.Clear();
            list = null;

        }

        // Sent whether the call succeeded or not, with code 4.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_REFRESH_TRAINING_CAMP, 4));
    }
}
