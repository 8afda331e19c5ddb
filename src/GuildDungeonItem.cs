/*
 * Client-side state for a guild dungeon: the dungeon ID, per-stage info, chests and damage
 * rankings, filled from server replies. Each Request method sends one RPC and shares the single
 * mbRequesting flag with the others, so only one of scene info, stage rank, global rank or chest
 * claim can be pending. A call made while busy does nothing. Callbacks clear the flag, update
 * state on success and then dispatch an event carrying the result code. DungeonID and Chests have
 * to be set before scene info is requested or a chest is claimed, since stage keys and chest IDs
 * come from them.
 */
using System.Collections.Generic;

public class GuildDungeonItem
{
    private long[] dungeonIDs;
    private long dungeonID;
    private int state;
    private int restNumbers;
    private int count;
    private TimeSync startTime;
    private int diff;
    private int maxPeopleNumber;
    private int maxEnterTimes;

    private List<BoxData> mChests = new List<BoxData>();

    private List<GuildDungeonInfo> mGuildDungeonInfo;

    /// <summary>
    /// Shared by every request in this class; while it is true, further requests are dropped
    /// without an event.
    /// </summary>
    private bool mbRequesting = false;

    /// <summary>
    /// 1-based position of the first stage whose Schedule is nonzero, set from the scene info
    /// reply.
    /// </summary>
    private int mBattleIndex;

    private List<int> mBoxIndex;

    private List<HarmRankItem> mHarmRank;

    /// <summary>
    /// Position in mChests of the chest being claimed, kept so the reply can mark that chest.
    /// </summary>
    private int boxIndex;

    public GuildDungeonItem()
    {
        dungeonIDs = new long[3];
        mGuildDungeonInfo = new List<GuildDungeonInfo>();
        mBoxIndex = new List<int>();
        mChests = new List<BoxData>();
        mHarmRank = new List<HarmRankItem>();
    }

    /// <summary>
    /// Holds whichever ranking arrived last, stage or global, because both rank callbacks replace
    /// this same list.
    /// </summary>
    public List<HarmRankItem> HarmRank
    {
        get 
        {
            if (mHarmRank == null)
            {
                return new List<HarmRankItem>();
            }
            return mHarmRank; 
        }
        set { mHarmRank = value; }
    }

    public List<int> BoxIndex
    {
        get { return mBoxIndex; }
        set { mBoxIndex = value; }
    }

    public List<BoxData> Chests
    {
        get { return mChests; }
        set { mChests = value; }
    }

    public int BattleIndex
    {
        get { return mBattleIndex; }
        set { mBattleIndex = value; }
    }

    /// <summary>
    /// If the stored list is null, a fresh empty list is returned but not kept.
    /// </summary>
    public List<GuildDungeonInfo> GuildDungeonInfo
    {
        get 
        {
            if (mGuildDungeonInfo == null)
            {
                return new List<global::GuildDungeonInfo>();
            }
            return mGuildDungeonInfo;
        }
        set { mGuildDungeonInfo = value; }
    }

    public long[] DungeonIDs
    {
        get { return dungeonIDs; }
        set { dungeonIDs = value; }
    }

    public long DungeonID
    {
        get { return dungeonID; }
        set { dungeonID = value; }
    }

    public int State
    {
        get { return state; }
        set { state = value; }
    }

    public int RestNumbers
    {
        get { return restNumbers; }
        set { restNumbers = value; }
    }

    public int Count
    {
        get { return count; }
        set { count = value; }
    }

    public TimeSync StartTime
    {
        get { return startTime; }
        set { startTime = value; }
    }

    public int Diff
    {
        get { return diff; }
        set { diff = value; }
    }

    public int MaxPeopleNumber
    {
        get { return maxPeopleNumber; }
        set { maxPeopleNumber = value; }
    }

    public int MaxEnterTimes
    {
        get { return maxEnterTimes; }
        set { maxEnterTimes = value; }
    }

    public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    public void RequestAllianceSceneInfo(int sceneId)
    {
        // Returns silently while any request is pending, so the caller gets no event for this
        // call.
        if (mbRequesting == true)
        {
            return;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_scene_info", new object[] { sceneId }, OnRequestAllianceSceneInfo);
    }

    private void OnRequestAllianceSceneInfo(JSONObject response)
    {
        mbRequesting = false;
        int battleIndex = 0;
        // Reply layout: [result, [object of stages keyed by stage code, list of claimed chest
        // IDs]].
        int result = (int)response[0].n;

        if (result == 0)
        {
            JSONObject data = response[1];

            mGuildDungeonInfo = new List<GuildDungeonInfo>();

            for (int i = 0; i < data[0].Count; i++)
            {
                List<long> dungeonIds = new List<long>();
                List<int> dungeonds = new List<int>();

                // Stage keys are the dungeon ID followed by the 1-based stage number padded to two
                // digits, e.g. dungeon 3005, stage 1 gives "300501".
                JSONObject dungeonInfo = data[0].GetField(dungeonID+ string.Empty + (i + 1).ToString("D2"));
                GuildDungeonInfo info = new GuildDungeonInfo();
                // The same joined text is parsed as a number, e.g. 300501, and used as the stage's
                // key in the dungeon's scene table; int.Parse throws if it exceeds int range.
                long id = int.Parse(dungeonID + string.Empty + (i + 1).ToString("D2"));

                SceneTable sceneTable = DataTableMgr.Instance.GetSceneTable((int)dungeonID);

                stSceneItem sceneItem;
                // Without a scene row, Name stays null and NeedEnergy stays 0.
                if (sceneTable != null && sceneTable.Items.TryGetValue((int)id, out sceneItem))
                {
                    info.Name = sceneItem.Name;
                    info.NeedEnergy = sceneItem.Energy;
                }

                info.Schedule = (int)dungeonInfo[0].n;
                // Only the first stage with a nonzero Schedule gets State 1 and sets BattleIndex;
                // stages with Schedule 0 get 2 and later nonzero ones get 0. E.g. schedules [0,
                // 40, 100] give states 2, 1, 0 and BattleIndex 2.
                if (info.Schedule!=0&&battleIndex==0)
                {
                    battleIndex = i + 1;
                    mBattleIndex = i+1;
                    info.State = 1;
                }
                else if (info.Schedule == 0)
                {
                    info.State = 2;
                }
                else
                {
                    info.State = 0;
                }

                JSONObject npc = dungeonInfo[1];

                // Enemy data is a list of groups, each a list of entries; all groups are flattened
                // in order into the two parallel lists.
                for (int j = 0; j < npc.Count; j++)
                {
                    JSONObject da = npc[j];
                    for (int z = 0; z < da.Count; z++)
                    {
                        // Each enemy entry holds an NPC ID and a remaining share in
                        // ten-thousandths; an NPC ID listed again keeps one EmeryInfo entry, the
                        // later one's.
                        dungeonIds.Add(da[z][0].n);
                        dungeonds.Add((int)da[z][1].n);

                    }

                    // Each group overwrites BossID, so it ends as the NPC ID of the last entry in
                    // the last group.
                    info.BossID = da[da.Count - 1][0].n;
                }
                info.TotalBlood = 0;
                info.EmeryInfo = new Dictionary<long, long>();

                for (int x = 0; x < dungeonIds.Count; x++)
                {
                    
                    NpcTable te = DataTableMgr.Instance.GetNpcTable((int)dungeonIds[x]);

                    // NPC IDs with no NPC table row are left out of the HP figures and of the
                    // enemy list.
                    if (te != null)
                    {
                        int fellowId = te.NpcId;
                        NpcBaseData npcData = new NpcBaseData((int)dungeonIds[x]);

                        PlayerActor actor = PlayerActor.CreatePlayerActor(npcData.fellowId, npcData);
                        // Full HP is Life raised by currentLife in ten-thousandths, and remaining
                        // HP is that times the share; e.g. Life 1000, currentLife 5000, share 2500
                        // gives 1000 * 1.5 * 0.25 = 375, truncated by the cast.
                        long currentHp = (long)(actor.Life * (1f + actor.NpcData.currentLife / 10000f) * dungeonds[x] / 10000f);
                        info.EmeryInfo[dungeonIds[x]] = currentHp;
                        // TotalBlood adds full HP for every listed entry, so a repeated NPC ID is
                        // counted each time here.
                        info.TotalBlood += (long)(actor.Life * (1f + actor.NpcData.currentLife / 10000f));
                    }
                }

                info.EmeryList = new List<PlayerActor>();
                // A second pass creates separate actors for display, one per listed entry, repeats
                // included.
                for (int y = 0; y < dungeonIds.Count; y++)
                {
                    NpcTable table = DataTableMgr.Instance.GetNpcTable((int)dungeonIds[y]);
                    if (table != null)
                    {
                        NpcBaseData npcData = new NpcBaseData((int)dungeonIds[y]);
                        PlayerActor actor = PlayerActor.CreatePlayerActor(npcData.fellowId, npcData);
                        info.EmeryList.Add(actor);
                    }
                }
                mGuildDungeonInfo.Add(info);
            }
            // If no stage has progress (every stage passed), BattleIndex keeps its earlier value and
            // the current stage's info is left as it was.
            if (battleIndex != 0)
            {
                // BattleIndex is 1-based, hence the -1 to pick that stage's entry.
                GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentGuildDungeonInfo = mGuildDungeonInfo[mBattleIndex-1];
            }
            List<int> indexNumbers = new List<int>();

            // response[1][1] lists chest IDs already claimed; chests with a matching ID get State
            // 2, the same value a successful claim sets.
            for (int i = 0; i < response[1][1].Count; i++)
            {
                indexNumbers.Add(int.Parse(response[1][1][i].n.ToString()));
            }
            

            for (int i = 0; i < indexNumbers.Count; i++)
            {
                for (int g = 0; g < mChests.Count; g++)
                {
                    if (indexNumbers[i] == mChests[g].ID)
                    {
                        mChests[g].State = 2;
                    }
                }
            }
        }

        // Raised whatever the result, so listeners have to check the code before reading the stage
        // list.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GET_GUILD_DUNGEON_INFO, result));
    }

    public void RequestAllianceDungeonRank(int sceneId, int dungeonId)
    {
        if (mbRequesting == true)
        {
            return;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_dungeon_rank", new object[] { sceneId, dungeonId }, OnRequestAllianceDungeonRank);
    }

    private void OnRequestAllianceDungeonRank(JSONObject response)
    {
        mbRequesting = false;
        Log.d("OnRequestAllianceDungeonRank:"+response.Print(false));

        int result = (int)response[0].n;

        if (result == 0)
        {
            // Each row is [rank, user ID, damage, nickname, level, icon ID, frame ID]; a success
            // replaces the whole list.
            JSONObject data = response[1];

            mHarmRank = new List<HarmRankItem>();
            for (int i = 0; i < data.Count; i++)
            {
                HarmRankItem item = new HarmRankItem();
                item.Rank = (int)data[i][0].n;
                item.UserID = data[i][1].n;
                item.Harm = data[i][2].n;
                item.Nick = data[i][3].ToString();
                item.Level = (int)data[i][4].n;
                item.IconId = (int)data[i][5].n;
                item.FramId = (int)data[i][6].n;
                mHarmRank.Add(item);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GET_GUILD_DUNGEON_RANK_TOP, result));
    }

    public void RequestAllianceGlobalRank(int sceneId)
    {
        if (mbRequesting == true)
        {
            return;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_global_rank", new object[] { sceneId }, OnRequestAllianceGlobalRank);
    }

    private void OnRequestAllianceGlobalRank(JSONObject response)
    {
        mbRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {
            JSONObject data = response[1];

            // Same row layout as the stage rank and the same shared list, but a different event is
            // dispatched.
            mHarmRank = new List<HarmRankItem>();
            for (int i = 0; i < data.Count; i++)
            {
                HarmRankItem item = new HarmRankItem();
                item.Rank = (int)data[i][0].n;
                item.UserID = data[i][1].n;
                item.Harm = data[i][2].n;
                item.Nick = data[i][3].ToString();
                item.Level = (int)data[i][4].n;
                item.IconId = (int)data[i][5].n;
                item.FramId = (int)data[i][6].n;
                mHarmRank.Add(item);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GET_GUILD_DUNGEON_RANK, result));
    }

    public void RequestAllianceReceiveChest(int sceneId,int index)
    {
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;
        boxIndex = index;
        // index has to be a valid position in Chests; the server receives the chest's ID, not the
        // position.
        int id = mChests[index].ID;
        GameMgr.Instance.rpc.DesCall("alliance_received_chest", new object[] { sceneId, id }, OnRequestAllianceReceiveChest);
        
    }

    private void OnRequestAllianceReceiveChest(JSONObject response)
    {
        mbRequesting = false;
       

        int result = (int)response[0].n;

        if (result == 0)
        {
           

            JSONObject item = response[1];


            // Each reward entry is laid out as item type, item ID and count, in that order.
            for (int i = 0; i < item.Count; i++)
            {
                int itemType = (int)item[i][0].n;
                int itemId = (int)item[i][1].n;
                int count = (int)item[i][2].n;

                VirtualItem data = VirtualItem.Creator(itemId, itemType, count);

                UIUtility.ReceiveReward(data);
            }

            // Uses the position saved at request time, so Chests must not be reordered or replaced
            // before the reply arrives.
            mChests[boxIndex].State = 2;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_GET_BOX, result));
    
    }
}

/// <summary>
/// One stage as built from the scene info reply: name and energy cost from the scene table,
/// progress and derived State, the boss NPC ID and enemy HP figures.
/// </summary>
public class GuildDungeonInfo
{
    private int mState;
    private int mSchedule;
    private long mBossID;
    private long mTotalBlood;
    private int mNeedEnergy;
    private string mName;

    private List<PlayerActor> mEmeryList;
    /// <summary>
    /// Maps NPC ID to remaining HP; its getter creates and keeps an empty map on a null read, while
    /// EmeryList returns a throwaway list instead.
    /// </summary>
    private Dictionary<long, long> mEmeryInfo;

    public GuildDungeonInfo()
    {
        mEmeryList = new List<PlayerActor>();
    }

    public Dictionary<long, long> EmeryInfo
    {
        get 
        {
            if (mEmeryInfo == null)
            {
                mEmeryInfo = new Dictionary<long, long>();
            }
            return mEmeryInfo;
        }
        set { mEmeryInfo = value; }
    }

    public List<PlayerActor> EmeryList
    {
        get
        {
            if (mEmeryList == null)
            {
                return new List<PlayerActor>();
            }
            return mEmeryList;
        }
        set { mEmeryList = value; }
    }

    public string Name
    {
        get 
        {
            return mName;
        }
        set { mName = value; }
    }

    public int NeedEnergy
    {
        get { return mNeedEnergy; }
        set { mNeedEnergy = value; }
    }

    public long TotalBlood
    {
        get { return mTotalBlood; }
        set { mTotalBlood = value; }
    }

    public int State
    {
        get { return mState; }
        set { mState = value; }
    }

    public int Schedule
    {
        get { return mSchedule; }
        set { mSchedule = value; }
    }

    public long BossID
    {
        get { return mBossID; }
        set { mBossID = value; }
    }
}
