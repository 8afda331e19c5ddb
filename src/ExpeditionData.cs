/*
 * Keeps the client-side state of the expedition mode: the battlefields built from the scene config
 * table, the player's expedition ships, the repair and reset counters, and the chosen battlefield
 * and ship. Request methods send a remote call and return at once. The matching handler later
 * parses the JSON reply into the scene, dungeon and ship items, then dispatches a game event
 * carrying the result code, whether or not it was zero. Ships must be registered with
 * AddExpeditonShip before a ship-info reply arrives, because the handlers look them up by ID and
 * update them in place. Remaining repairs and resets are the current VIP allowance minus these
 * counters.
 */
using System;
using System.Collections.Generic;



public class ExpeditionData
{
    /// <summary>
    /// Starts at 4 but is overwritten with the row count of the scene config table whenever an
    /// instance is built from a loaded table; being static, the last instance built sets it for
    /// all.
    /// </summary>
    public static int EXPEDITION_SCENE_COUNT = 4;
    /// <summary>
    /// Each Request method returns 1 without sending while this is set, and each response handler
    /// clears it.
    /// </summary>
    private bool mbRequesting = false;       //标识是否正在请求
    private bool mbDisposed = false;
    /// <summary>
    /// Holds one entry per row of the scene config table, in the table's key enumeration order; it
    /// stays null when the table is missing.
    /// </summary>
    private ExpeditionSceneItem[] mBattlefield;
    private List<ExpeditionShipItem> mExpeditionShipList;
    private int mBuyRepairNumber;         //购买次数
    private int mRepairNumber;            //使用次数
    private int mBattlefieldResetNumber;  //战场重置次数
    private ExpeditionSceneItem mCurrentBattleField;
    private ExpeditionShipItem mCurrentShip;

    private Dictionary<int, int> mIncreasedDamageDic;
    
    private bool mIsSkipBattle;
    /// <summary>
    /// Set once IsSkipBattle has been read from or written to PlayerPrefs, so later reads use the
    /// cached value.
    /// </summary>
    private bool mIsGetSkipState = false;
    /// <summary>
    /// Compared against each scene ID in a reset reply; the matching scene's ResetNum is bumped by
    /// one.
    /// </summary>
    private int mTempSceneID;
    /// <summary>
    /// Loads the battlefields from the config table straight away, so Battlefields and the reset
    /// counters can be used as soon as the object exists.
    /// </summary>
    public ExpeditionData()
    {
        mExpeditionShipList = new List<ExpeditionShipItem>();
        mIncreasedDamageDic = new Dictionary<int, int>();
        ConfigExpeditionData();
    }

    public int BuyRepairNumber
    {
        get { return mBuyRepairNumber; }
        set { mBuyRepairNumber = value; }
    }

    public int RepairNumber
    {
        get { return mRepairNumber; }
        set { mRepairNumber = value; }
    }

    /// <summary>
    /// Free repairs from the current VIP row plus bought ones, minus used ones: 3 free + 2 bought -
    /// 4 used gives 1.
    /// </summary>
    public int RestRepairNumber
    {
        get { return GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem.ExpeditionFreeShipRepairTimes + mBuyRepairNumber - mRepairNumber; }
    }

    /// <summary>
    /// Counts resets over all battlefields, not per scene. Null slots are skipped and a missing
    /// array gives 0. With scenes reset 1, 0, 2 and 0 times it returns 3, the value also used for
    /// the reset cost and the box reward percentage.
    /// </summary>
    public int BattlefieldResetNumber
    {
        get
        {
            int resetNumber = 0;
            for (int i = 0; mBattlefield != null && i < mBattlefield.Length; i++)
            {
                if (mBattlefield[i] != null)
                {
                    resetNumber += mBattlefield[i].ResetNum;
                }
            }
            return resetNumber;
        }
    }

    /// <summary>
    /// The VIP reset allowance minus the total above: an allowance of 5 with 3 resets used leaves
    /// 2.
    /// </summary>
    public int RestBattlefieldResetNumber
    {
        get { return GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem.ExpeditionResetTimes - BattlefieldResetNumber; }
    }

    public ExpeditionSceneItem[] Battlefields
    {
        get { return mBattlefield; }
    }

    public List<ExpeditionShipItem> ShipList
    {
        get { return mExpeditionShipList; }
    }

    /// <summary>
    /// Lazily picks the first battlefield in array order whose IsOpen is true for today and caches
    /// it. If none is open it returns null and searches again on the next read. A cached value is
    /// not rechecked when the day changes; only the setter replaces it.
    /// </summary>
    public ExpeditionSceneItem CurrentBattleField
    {
        get
        {
            if (mCurrentBattleField == null && mBattlefield != null)
            {
                for (int i = 0; i < mBattlefield.Length; i++)
                {
                    if (mBattlefield[i].IsOpen)
                    {
                        mCurrentBattleField = mBattlefield[i];
                        break;
                    }
                }
            }
            return mCurrentBattleField;
        }
        set { mCurrentBattleField = value; }
    }

    public ExpeditionShipItem CurrentShip
    {
        get { return mCurrentShip; }
        set { mCurrentShip = value; }
    }
    public Dictionary<int, int> IncreasedDamageDic
    {
        get { return mIncreasedDamageDic; }
    }

    /// <summary>
    /// Stored per character by appending Cid to the PlayerPrefs key, so characters on one device
    /// keep separate settings; a missing key reads as 0, meaning off.
    /// </summary>
    public bool IsSkipBattle
    {
        get
        {
            if (!mIsGetSkipState)
            {
                mIsSkipBattle = UnityEngine.PlayerPrefs.GetInt("skipExpeditionBattle" + GameMgr.Instance.LocalPlayerInfo.Cid , 0) == 1;
                mIsGetSkipState = true;
            }
            return mIsSkipBattle;
        }
        // Writes to PlayerPrefs only when the flag was never loaded or actually changes, so
        // setting the same value again costs nothing.
        set
        {
            if (!mIsGetSkipState || mIsSkipBattle != value)
            {
                mIsSkipBattle = value;
                UnityEngine.PlayerPrefs.SetInt("skipExpeditionBattle" + GameMgr.Instance.LocalPlayerInfo.Cid, mIsSkipBattle ? 1 : 0);
                mIsGetSkipState = true;
            }
        }
    }

    //回收空间
    public void Dispose()
    {
        // A second call returns at once. Each scene and ship item is disposed and its slot set to
        // null, so the array and the list keep their lengths.
        if (mbDisposed) return;

        // Battlefield
        if (mBattlefield != null)
        {
            for (int i = 0; i < mBattlefield.Length; i++)
            {
                if (mBattlefield[i] != null)
                {
                    mBattlefield[i].Dispose();
                    mBattlefield[i] = null;
                }
            }
        }

        // ShipList
        for (int i = 0; i < mExpeditionShipList.Count; i++)
        {
            if (mExpeditionShipList[i] != null)
            {
                mExpeditionShipList[i].Dispose();
                mExpeditionShipList[i] = null;
            }
        }

        mbDisposed = true;
    }

    /// <summary>
    /// Wraps the ship only when no expedition ship with the same ID is registered, so repeated
    /// calls for one ship keep a single entry.
    /// </summary>
    public void AddExpeditonShip(ShipItem ship)
    {
        ExpeditionShipItem expeditonShip = null;
        for (int i = 0; i < mExpeditionShipList.Count; i++)
        {
            expeditonShip = mExpeditionShipList[i];
            if (expeditonShip.ID == ship.ID)
            {
                return;
            }
        }
        expeditonShip = new ExpeditionShipItem(ship);
        mExpeditionShipList.Add(expeditonShip);
    }

    /// <summary>
    /// In-place exchange sort: for each position i, every later ship j is compared with the ship
    /// currently at i and swapped in when it ranks higher. Active ships come first, then higher
    /// Grade, then lower ID. Example: inactive grade 5 ID 1, active grade 2 ID 7 and active grade 2
    /// ID 3 end as active ID 3, active ID 7, inactive ID 1.
    /// </summary>
    public void SortExpeditonShipLit()
    {
        for (int i = 0; i < mExpeditionShipList.Count - 1; i++)
        {
            for (int j = i + 1; j < mExpeditionShipList.Count; j++)
            {
                ExpeditionShipItem leftItem = mExpeditionShipList[i];
                ExpeditionShipItem rightItem = mExpeditionShipList[j];
                ExpeditionShipItem tempItem = null;

                // An active ship on the right always moves ahead of an inactive one on the left;
                // the reverse case falls through without a swap.
                if (!leftItem.IsActive && rightItem.IsActive)
                {
                    tempItem = leftItem;
                    mExpeditionShipList[i] = rightItem;
                    mExpeditionShipList[j] = tempItem;
                }
                else if ((!leftItem.IsActive && !rightItem.IsActive) || (leftItem.IsActive && rightItem.IsActive))
                {
                    // When both ships have the same activity, a higher Grade moves forward, and
                    // equal grades fall back to ascending ID.
                    if (leftItem.Grade.CompareTo(rightItem.Grade) < 0)
                    {
                        tempItem = leftItem;
                        mExpeditionShipList[i] = rightItem;
                        mExpeditionShipList[j] = tempItem;
                    }
                    else if (leftItem.Grade.CompareTo(rightItem.Grade) == 0 && leftItem.ID > rightItem.ID)
                    {
                        tempItem = leftItem;
                        mExpeditionShipList[i] = rightItem;
                        mExpeditionShipList[j] = tempItem;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Linear search by ID; returns null when the ship was never added.
    /// </summary>
    public ExpeditionShipItem GetExpeditonShip(int shipItemID)
    {
        for (int i = 0; i < mExpeditionShipList.Count; i++)
        {
            ExpeditionShipItem shipItem = mExpeditionShipList[i];
            if (shipItem.ID == shipItemID)
            {
                return shipItem;
            }
        }
        return null;
    }

    /// <summary>
    /// Each table key becomes a scene item whose Index records its slot. When the table is missing,
    /// mBattlefield stays null and EXPEDITION_SCENE_COUNT keeps its previous value.
    /// </summary>
    private void ConfigExpeditionData()
    {   
        Dictionary<int , TableBase> table = DataTableMgr.Instance.GetTableByName("YuanzhengSceneInfo");
        if(table != null)
        {
            EXPEDITION_SCENE_COUNT = table.Count;
            mBattlefield = new ExpeditionSceneItem[EXPEDITION_SCENE_COUNT];
            int index = 0;
            foreach(int key in table.Keys)
            {
                mBattlefield[index] = new ExpeditionSceneItem(key);
                mBattlefield[index].Index = index;
                index++;
            }
        }
    }

    /// <summary>
    /// Matches on the SceneID each item read from its own config, not on the table key it was built
    /// with. Returns null when nothing matches or the array was never built.
    /// </summary>
    public ExpeditionSceneItem GetSceneItem(int sceneID)
    {
        for (int i = 0; mBattlefield != null && i < mBattlefield.Length; i++)
        {
            if (mBattlefield[i].SceneID == sceneID)
            {
                return mBattlefield[i];
            }
        }
        return null;
    }

    //通过战场获取战场信息
    public int RequestGetSceneInfo(int sceneID)
    {
        // Returns 1 when a request is marked in flight and nothing is sent; otherwise it sends the
        // call, returns 0 and leaves the reply to OnRequestGetSceneInfo.
        if (mbRequesting)
        {
            return 1;
        }
        GameMgr.Instance.rpc.DesCall("get_scene_yuanzheng", new object[] { sceneID }, OnRequestGetSceneInfo);
        return 0;
    }

    //处理通过战场获取战场信息
    private void OnRequestGetSceneInfo(JSONObject response)
    {
        Log.d("OnRequestBuySpecial:{0}", response.Print());
        mbRequesting = false;

        // Element 0 of every reply is the result code. Only 0 leads to parsing, but the event at
        // the end is dispatched either way.
        int result = (int)response[0].n;
        if (result == 0)
        {
            // Reply shape: element 1 maps scene ID to a map of dungeon ID to a detail array.
            // Detail 0 is the dungeon state, detail 2 the scene's reset count and detail 3 the
            // enemy data.
            JSONObject sceneInfo = response[1];
            List<string> sceneIDList = sceneInfo.keys;
            for (int i = 0; i < sceneIDList.Count; i++)
            {
                string key = sceneIDList[i];
                int sceneID = int.Parse(key);
                ExpeditionSceneItem sceneItem = GetSceneItem(sceneID);

                JSONObject dungeonInfo = sceneInfo[key];
                List<string> dungeonIDList = dungeonInfo.keys;
                // The scene's dungeon array is replaced with freshly built items, so any token or
                // state held by the previous items is dropped.
                sceneItem.DungeonItems = new ExpeditionDungeonItem[dungeonIDList.Count];

                for (int j = 0; j < dungeonIDList.Count; j++)
                {
                    string dungeonKey = dungeonIDList[j];
                    int dungeonID = int.Parse(dungeonKey);
                    ExpeditionDungeonItem dungeonItem = new ExpeditionDungeonItem(sceneItem.TypeID, dungeonID);

                    JSONObject dungeonDetail = dungeonInfo[dungeonKey];
                    dungeonItem.State = dungeonDetail[0].i;
                    // Every dungeon carries the scene's reset count, so the value from the last
                    // dungeon key is the one kept.
                    sceneItem.ResetNum = dungeonDetail[2].i;
                    // Enemy data is used only when it has more than two elements: 0 is the team
                    // JSON, 1 the per-member health ratios and 2 the enemy info.
                    if (dungeonDetail[3].Count > 2)
                    {
	                    dungeonItem.EnemyJson = dungeonDetail[3][0];
	                    
	                    JSONObject ratios = dungeonDetail[3][1];
	                    int totalBlood = 0;
	                    dungeonItem.EnemyBloodRatio = new int[ratios.Count];
                        for(int l = 0; l < ratios.Count; l++)
                        {
                            int bloodRatio = ratios[l].i;
                            // A ratio of -1 is treated as a full 1000000, the same value a dungeon
                            // starts with.
                            if(bloodRatio == -1)
                            {
                                bloodRatio = 1000000;
                            }
                            dungeonItem.EnemyBloodRatio[l] = bloodRatio;
                            totalBlood += bloodRatio;
                        }
                        JSONObject enemyJson = dungeonDetail[3][2];
                        dungeonItem.EnemyInfo = new ExpeditonEnemyItem(enemyJson);
                        // Averages over a fixed five slots: ratios of 500000 and -1 with three
                        // zeros give (500000 + 1000000) / 5 = 300000. With fewer than five ratios,
                        // the missing slots count as zero.
                        dungeonItem.RestBlood = totalBlood / 5;

                        JSONObject teamJson = dungeonDetail[3][0];
                        int captainID;
                        int combatValue;
                        PlayerActor[] actors = BattleShareData.ParseTeamData(teamJson, out captainID, out combatValue);
                        FightTeamPrefab teamPrefab = new FightTeamPrefab();
                        for (int k = 0; k < actors.Length; k++)
                        {
                            PlayerActor actor = actors[k];
                            if (actor != null)
                            {
                                teamPrefab.TeamActors[k] = new TeamMember(actor.ID);
                                // A member is marked captain only when the reply gives a positive
                                // captain ID; otherwise no member is captain.
                                teamPrefab.TeamActors[k].IsCaptain = captainID > 0 && actor.ID == captainID;
                                actor.IsCaptain = captainID > 0 && actor.ID == captainID;
                            }
                            else
                            {
                                // Empty slots still get a member with ID 0, so every parsed slot
                                // has a member object.
                                teamPrefab.TeamActors[k] = new TeamMember(0);
                            }
                            teamPrefab.TeamActors[k].Actor = actor;
                        }
                        teamPrefab.IsOtherPlayer = true;
                        teamPrefab.CombatPower = combatValue;
                        dungeonItem.EnemyInfo.TeamData = teamPrefab;

                        // Actors are copied into TeamFellows only when it can hold them all;
                        // otherwise it is left as the enemy info built it.
                        if (dungeonItem.EnemyInfo.TeamFellows.Length >= actors.Length)
                        {
                            for (int k = 0; k < actors.Length; k++)
                            {
                                dungeonItem.EnemyInfo.TeamFellows[k] = actors[k];
                            }
                        }
                    }
                    else
                    {
                        // Without enemy data the dungeon is shown at full health.
                        dungeonItem.RestBlood = 1000000;
                    }

                    sceneItem.DungeonItems[j] = dungeonItem;
                }
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EXPEDITION_GET_SCENE_INFO, result));
    }

    //请求获得战船信息
    public int RequestGetShipInfo()
    {
        if (mbRequesting)
        {
            return 1;
        }
        GameMgr.Instance.rpc.DesCall("get_yuanzheng_ship_info", new object[] { 0 }, OnRequestGetShipInfo);
        return 0;
    }

    private void OnRequestGetShipInfo(JSONObject response)
    {
        mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0)
        {
            // Element 1 holds repairs used at index 0, repairs bought at index 2 and, at index 4,
            // a ship map keyed by ship ID whose entries are [active flag, endurance].
            JSONObject shipInfo = response[1];
            mRepairNumber = shipInfo[0].i;
            mBuyRepairNumber = shipInfo[2].i;
            JSONObject shipList = shipInfo[4];
            List<string> shipIDList = shipList.keys;
            ShipData shipData = GameMgr.Instance.LocalPlayerInfo.Ship;
            for (int i = 0; i < shipIDList.Count; i++)
            {
                string key = shipIDList[i];
                int shipID = int.Parse(key);
                // The key is resolved through the player's ship data first, and keys with no owned
                // ship are skipped. The found ship's ID is then used to find its expedition entry.
                ShipItem shipItem = shipData.GetShipItemByShipID(shipID);
                if (shipItem != null)
                {
                    JSONObject shipDetail = shipList[key];

                    ExpeditionShipItem expeditonShip = GetExpeditonShip(shipItem.ID);
                    expeditonShip.IsActive = shipDetail[0].i == 1;
                    // An active ship is written to the player's expedition manager, which need not
                    // be this instance. If several ships are active, the last one in key order
                    // ends up current.
                    if (expeditonShip.IsActive)
                    {
                        GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.CurrentShip = expeditonShip;
                    }
                    expeditonShip.Endurance = shipDetail[1].i;
                }
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EXPEDITION_SHIP_INFO_REFRESH, result));
    }

    //请求购买战船修理次数
    public int RequestBuyShipRepairNum(int buyNum)
    {
        if (mbRequesting)
        {
            return 1;
        }
        GameMgr.Instance.rpc.DesCall("get_yuanzheng_ship_buy", new object[] { buyNum }, OnRequestBuyShipRepairNum);
        return 0;
    }

    //处理请求购买战船修理次数
    private void OnRequestBuyShipRepairNum(JSONObject response)
    {
        mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0)
        {
            // Here the ship info sits one level deeper, at element 0 of element 1, with the same
            // layout as in OnRequestGetShipInfo; element 1 of element 1 carries the reward items.
            JSONObject shipInfo = response[1][0];
            mRepairNumber = shipInfo[0].i;
            mBuyRepairNumber = shipInfo[2].i;

            JSONObject shipList = shipInfo[4];
            List<string> shipIDList = shipList.keys;
            ShipData shipData = GameMgr.Instance.LocalPlayerInfo.Ship;
            for (int i = 0; i < shipIDList.Count; i++)
            {
                string key = shipIDList[i];
                int shipID = int.Parse(key);
                ShipItem shipItem = shipData.GetShipItemByShipID(shipID);
                if (shipItem != null)
                {
                    JSONObject shipDetail = shipList[key];

                    ExpeditionShipItem expeditonShip = GetExpeditonShip(shipItem.ID);
                    expeditonShip.IsActive = shipDetail[0].i == 1;
                    if (expeditonShip.IsActive)
                    {
                        GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.CurrentShip = expeditonShip;
                    }
                    expeditonShip.Endurance = shipDetail[1].i;
                }
            }

            ProtoItemInfo[] items = ProtoItemInfo.ParseArray(response[1][1]);
            RewardProcess.ProcessReward(RewardFrom.Unknown, items , false);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.EXPEDITION_BUY_SHIP_REPAIR, result));
    }
    //请求重置战场
    public int RequestResetScene(int sceneID)
    {
        if (mbRequesting)
        {
            return 1;
        }
        GameMgr.Instance.rpc.DesCall("scene_yuanzheng_reset", new object[] { sceneID }, OnRequestResetScene);
        return 0;
    }
    //处理重置战场
    private void OnRequestResetScene(JSONObject response)
    {
        mbRequesting = false;

        int result = (int)response[0].n;
        if (result == 0)
        {
            // The first entry of element 1 maps scene ID to that scene's dungeon map. Dungeons are
            // updated in place through GetDungeonItem, so the scene must already have been filled
            // by a scene-info reply.
            JSONObject dungeonInfo = response[1][0];
            List<string> dungeonIDList = dungeonInfo.keys;
            for (int j = 0; j < dungeonIDList.Count; j++)
            {
                string dungeonKey = dungeonIDList[j];
                int sceneID = int.Parse(dungeonKey);
                ExpeditionSceneItem sceneItem = GetSceneItem(sceneID);

                if (mTempSceneID == sceneID && sceneItem != null)
                {
                    // The loop below then sets ResetNum from each dungeon's detail 2, so whenever
                    // the scene lists dungeons, the server's count is what remains.
                    sceneItem.ResetNum += 1;
                }

                JSONObject allDungeonInfo = dungeonInfo[dungeonKey];
                List<string> allDungeonIDList = allDungeonInfo.keys;

                for (int i = 0; i < allDungeonIDList.Count; i++)
                {
                    string key = allDungeonIDList[i];
                    int dungeonID = int.Parse(key);

                    ExpeditionDungeonItem dungeonItem = sceneItem.GetDungeonItem(dungeonID);

                    JSONObject dungeonDetail = allDungeonInfo[key];
                    dungeonItem.State = dungeonDetail[0].i;
                    sceneItem.ResetNum = dungeonDetail[2].i;
                    if (dungeonDetail[3].Count > 2)
                    {
                        dungeonItem.EnemyJson = dungeonDetail[3][0];

                        JSONObject ratios = dungeonDetail[3][1];
                        int totalBlood = 0;
                        dungeonItem.EnemyBloodRatio = new int[ratios.Count];
                        for (int l = 0; l < ratios.Count; l++)
                        {
                            int bloodRatio = ratios[l].i;
                            if(bloodRatio == -1)
                            {
                                bloodRatio = 1000000;
                            }
                            dungeonItem.EnemyBloodRatio[l] = bloodRatio;
                            totalBlood += bloodRatio;
                        }
                        JSONObject enemyJson = dungeonDetail[3][2];
                        dungeonItem.EnemyInfo = new ExpeditonEnemyItem(enemyJson);
                        dungeonItem.RestBlood = totalBlood / 5;

                        JSONObject teamJson = dungeonDetail[3][0];
                        int captainID;
                        int combatValue;
                        PlayerActor[] actors = BattleShareData.ParseTeamData(teamJson, out captainID, out combatValue);
                        FightTeamPrefab teamPrefab = new FightTeamPrefab();
                        for (int k = 0; k < actors.Length; k++)
                        {
                            PlayerActor actor = actors[k];
                            if (actor != null)
                            {
                                teamPrefab.TeamActors[k] = new TeamMember(actor.ID);
                                teamPrefab.TeamActors[k].IsCaptain = captainID > 0 && actor.ID == captainID;
                                actor.IsCaptain = captainID > 0 && actor.ID == captainID;
                            }
                            else
                            {
                                teamPrefab.TeamActors[k] = new TeamMember(0);
                            }
                            teamPrefab.TeamActors[k].Actor = actor;
                        }
                        teamPrefab.IsOtherPlayer = true;
                        teamPrefab.CombatPower = combatValue;
                        dungeonItem.EnemyInfo.TeamData = teamPrefab;

                        if (dungeonItem.EnemyInfo.TeamFellows.Length >= actors.Length)
                        {
                            for (int k = 0; k < actors.Length; k++)
                            {
                                dungeonItem.EnemyInfo.TeamFellows[k] = actors[k];
                            }
                        }
                    }
                    else
                    {
                        dungeonItem.RestBlood = 1000000;
                    }
                }
            }

            // The reward items for the reset are at element 1 of element 1.
            ProtoItemInfo[] items = ProtoItemInfo.ParseArray(response[1][1]);
            RewardProcess.ProcessReward(RewardFrom.Unknown, items , false);
        }
        // The scene-info event is reused, so views listening for it also refresh after a reset.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_EXPEDITION_GET_SCENE_INFO, result));
    }
}
