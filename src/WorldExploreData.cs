/*
 * Client-side state for the world-explore map: a lazily created singleton sends map, daily-count,
 * move and quick-go requests to the server, caches the replies and pushes results to the explore,
 * open-chest and daily-activity pages. Static lookups build point grid positions and event records
 * from data tables, and a fixed link table says which point can be reached from which. A map reply
 * is reordered so each point entry sits at its point number, and then battle dungeons are built
 * for enemy points. A move reply updates the current point locally and compares the new currency
 * and item totals with the player's data to work out the awards shown. One flag per request kind
 * drops repeat calls until the reply arrives.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 世界探索模块数据，协议传输和本地数据缓存
/// </summary>
public class WorldExploreData
{
    /// <summary>
    /// Size of every per-point array; map replies with any other count are rejected, and the
    /// fallback position table and the link table each hold this many entries.
    /// </summary>
    public const int EXPLORE_POINT_COUNT = 19;
    /// <summary>
    /// Returned by EventIDByName when no name matches and by GetEventType while no map is loaded.
    /// </summary>
    public const int EXPLORE_EVENT_NONE = 0;
    /// <summary>
    /// 每天最多可探索次数
    /// </summary>
    public const int MAX_EXPLORE_COUNT_ONE_DAY = 1;
    
    /// <summary>
    /// Names matched against the event_name column of the explore_event table; EventIDByName turns
    /// them into ids each time they are used.
    /// </summary>
    public const string EVENT_NAME_BOX_WOODEN	= "event_type_box_wooden";
    public const string EVENT_NAME_BOX_SILVER	= "event_type_box_silver";
    public const string EVENT_NAME_BOX_GOLDEN	= "event_type_box_gold";
    public const string EVENT_NAME_ENEMY_NORMAL	= "event_type_enemy_normal";
    public const string EVENT_NAME_ENEMY_HERO	= "event_type_enemy_hero";
    public const string EVENT_NAME_ENEMY_BOSS	= "event_type_enemy_boss";
    public const string EVENT_NAME_MYSTERY		= "event_type_mystery";
    public const string EVENT_NAME_NONE			= "event_type_none";

    /// <summary>
    /// Scene and dungeon pairs chosen by enemy kind in InitBattleDungeonItems; a built dungeon is
    /// kept only if its Id equals the dungeon id asked for.
    /// </summary>
    public const int BATTLE_NORMAL_SCENE			= 70001;
    public const int BATTLE_NORMAL_DUNGEON			= 7000101;

    public const int BATTLE_HERO_SCENE				= 70002;
    public const int BATTLE_HERO_DUNGEON			= 7000201;

    public const int BATTLE_BOSS_SCENE				= 70003;
    public const int BATTLE_BOSS_DUNGEON			= 7000301;

    /// <summary>
    /// Zero-based point indexes into the per-point arrays; start_point is the only legal first
    /// move, and reaching end_point, which has no outgoing links, counts one finished run.
    /// </summary>
    public const int start_point = 1;
    public const int end_point = 17;

    /// <summary>
    /// Built on first Instance access and set back to null by Dispose.
    /// </summary>
    protected static WorldExploreData instance = null;
    /// <summary>
    /// isRequesting guards quick-go only; the other three guard their own request kind and are also
    /// cleared by OnConnectionLost.
    /// </summary>
    protected bool isRequesting = false;
    protected bool isRequestingCount = false;
    protected bool isRequestingMapInfo = false;
    protected bool isRequestingMove = false;
    /// <summary>
    /// Target point saved so the move reply can apply it, because the reply does not say which
    /// point was requested.
    /// </summary>
    protected int requestingMovePoint = 0;
    /// <summary>
    /// Stays -1 until the first count reply; incremented locally when a run ends or a quick-go
    /// succeeds.
    /// </summary>
    public int todayExploredCount = -1;
    protected bool mGetExploreCount = false;// 此时数据仍旧为空至少说明获取过数据
    protected bool hasStart = false;

    /// <summary>
    /// Indexed by point; a slot stays null for non-enemy points and for points whose dungeon could
    /// not be built.
    /// </summary>
    protected DungeonItem[] battleDungeonItems = new DungeonItem[EXPLORE_POINT_COUNT];

    /// <summary>
    /// Private, so the only way to get an object is through Instance; every new object subscribes
    /// to the connection event.
    /// </summary>
    WorldExploreData()
    {
        WorldExploreInfo = null;
        UIExplore = null;
        CurrentPoint = -1;
        DelayShowItemAwards = null;

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnConnectionLost);
    }

    protected static int[][] pointPositionMap = null;
    /// <summary>
    /// Built on first access from the explore_points table, storing each row's Pos at index id - 1,
    /// so ids must run from 1 to the row count. If anything throws (missing table, id out of range,
    /// failed cast), the partly filled array is replaced by the built-in 19 positions. Each entry
    /// is [x, y]; in the fallback, point 0 is at [1,2].
    /// </summary>
    public static int[][] PointPositionMap
    {
        get
        {
            if (pointPositionMap == null)
            {
                try
                {
                    var pointTables = DataTableMgr.Instance.GetTableByName("explore_points");
                    pointPositionMap = new int[pointTables.Count][];
                    foreach (var pair in pointTables)
                    {
                        ExplorePointTable table = pair.Value as ExplorePointTable;
                        pointPositionMap[table.id - 1] = table.Pos;
                    }
                }
                catch //default
                {
                    pointPositionMap = new int[][]
                    {
                        new int[]{1,2}, new int[]{1,3}, new int[]{1,4}, new int[]{2,1}, new int[]{2,2}, new int[]{2,5},
                        new int[]{3,2}, new int[]{3,4}, new int[]{4,1}, new int[]{4,3}, new int[]{4,5}, new int[]{5,2},
                        new int[]{5,4}, new int[]{6,1}, new int[]{6,4}, new int[]{6,5}, new int[]{7,2}, new int[]{7,3},
                        new int[]{7,4}
                    };
                }
            }

            return pointPositionMap;
        }
    }

    /// <summary>
    /// Row `from` lists the points one move away from `from`; links are one-way, so point 0 leads
    /// to 3 and 4, while 3 leads back only to 4 and 6.
    /// </summary>
    public static int[][] explorePointConnectInfo = new int[][]
    {
        new int[]{3,4}, new int[]{0,2,4}, new int[]{5}, new int[]{4,6}, new int[]{3,6}, new int[]{7}, new int[]{8,9}, new int[]{9,10}, new int[]{11}, 
        new int[]{11,12}, new int[]{12}, new int[]{13}, new int[]{14,15}, new int[]{16}, new int[]{15,17,18}, new int[]{14,18}, new int[]{17}, new int[0], new int[]{17}
    };

    /// <summary>
    /// Linear search of the row for `from`, which must be 0 to 18 or the index throws;
    /// CanMoveFromTo(2, 5) is true, CanMoveFromTo(5, 2) is false.
    /// </summary>
    public static bool CanMoveFromTo(int from, int to)
    {
        for (int i = 0; i < explorePointConnectInfo[from].Length; i++)
        {
            if (explorePointConnectInfo[from][i] == to)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// One explore_event row; a struct, so GetEvent hands back a copy, and an unknown id gives the
    /// default with event_id 0 and null arrays.
    /// </summary>
    public struct ExploreEvent
    {
        public int event_id;
        public string event_name;
        public int[] args;
        public int[] display_items;

        public void Dispose()
        {
            args = null;
            display_items = null;
            event_name = null;
        }
    }

    /// <summary>
    /// Filled on first access in the table's enumeration order; a missing table caches an empty
    /// array. The result stays cached until Dispose resets the field.
    /// </summary>
    public static ExploreEvent[] ExploreEvents
    {
        get
        {
            if (exploreEvents == null)
            {
                var eventTables = DataTableMgr.Instance.GetTableByName("explore_event");
                if (eventTables != null)
                {
                    exploreEvents = new ExploreEvent[eventTables.Count];
                    var index = 0;
                    foreach (var pair in eventTables)
                    {
                        ExploreEventTable table = pair.Value as ExploreEventTable;
                        exploreEvents[index].event_id = table.id;
                        exploreEvents[index].event_name = table.EventName;
                        exploreEvents[index].args = table.Args;
                        exploreEvents[index].display_items = table.Display;

                        ++index;
                    }
                }
                else
                {
                    exploreEvents = new ExploreEvent[0];
                }
            }
            return exploreEvents;
        }
    }

    protected static ExploreEvent[] exploreEvents = null;

    /// <summary>
    /// Returns the first row with this id; callers that index args on the default value would
    /// throw.
    /// </summary>
    public static ExploreEvent GetEvent(int event_id)
    {
        if (ExploreEvents != null)
        {
            for (var j = 0; j < ExploreEvents.Length; ++j)
            {
                if (ExploreEvents[j].event_id == event_id)
                {
                    return ExploreEvents[j];
                }
            }
        }

        return new ExploreEvent();
    }

    /// <summary>
    /// Gives string.Empty for an unknown id; EVENT_NAME_NONE comes only from GetEventName when no
    /// map is loaded.
    /// </summary>
    public static string EventNameByID(int event_id)
    {
        if (ExploreEvents != null)
        {
            for (var j = 0; j < ExploreEvents.Length; ++j)
            {
                if (ExploreEvents[j].event_id == event_id)
                {
                    return ExploreEvents[j].event_name;
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// First row whose name compares equal; EXPLORE_EVENT_NONE if none does.
    /// </summary>
    public static int EventIDByName(string event_name)
    {
        if (ExploreEvents != null)
        {
            for (var j = 0; j < ExploreEvents.Length; ++j)
            {
                if (string.Compare(ExploreEvents[j].event_name, event_name) == 0)
                {
                    return ExploreEvents[j].event_id;
                }
            }
        }

        return EXPLORE_EVENT_NONE;
    }

    /// <summary>
    /// Returns args[0] of the first row with this id that has a non-empty args array, skipping
    /// matching rows without args; 0 when none qualifies.
    /// </summary>
    public static int BattleSceneIDByEvent(int event_id)
    {
        if (ExploreEvents != null)
        {
            for (var j = 0; j < ExploreEvents.Length; ++j)
            {
                if (ExploreEvents[j].event_id == event_id)
                {
                    if (ExploreEvents[j].args != null && ExploreEvents[j].args.Length > 0)
                    {
                        return ExploreEvents[j].args[0];
                    }
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Looks up the VIP consume row keyed by the open count; any failure, such as a missing row, is
    /// logged and gives a price of 0.
    /// </summary>
    public static int GetOpenChestPrice(int openCount)
    {
        try
        {
            ConsumeVipTable tableVip = DataTableMgr.Instance.GetConsumeVipTable(openCount);
            return tableVip.ExploreOpenBox;
        }
        catch (Exception er)
        {
            Log.E("{0} {1}", er.StackTrace, er.Message);
            return 0;
        }
    }

    /// <summary>
    /// Reads ExploreOpenBoxCnt from the VIP row for the local player's current VIP level; failures
    /// are logged and give 0.
    /// </summary>
    public static int GetMaxOpenCount(int vipLevel)
    {
        try
        {
            RoleVipLevelTable roleVipTable = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
            return roleVipTable.ExploreOpenBoxCnt;
        }
        catch (Exception er)
        {
            Log.E("{0} {1}", er.StackTrace, er.Message);
            return 0;
        }
    }

    /// <summary>
    /// Daily entry limit from the local player's VIP row; a null row or an exception gives 0.
    /// </summary>
    public static int GetWorldExploreMaxEnterCount()
    {
        try
        {
            RoleVipLevelTable roleVipTable = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
            if (roleVipTable == null)
            {
                return 0;
            }
            return roleVipTable.MaxEnterTimesExplore;
        }
        catch (Exception er)
        {
            Log.E("{0} {1}", er.StackTrace, er.Message);
            return 0;
        }
    }

    /// <summary>
    /// After Dispose the next access builds a fresh object, which registers the connection listener
    /// again.
    /// </summary>
    public static WorldExploreData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new WorldExploreData();
            }
            return instance;
        }
    }

    /// <summary>
    /// Reports whether the singleton exists without creating it.
    /// </summary>
    public static bool IsActive()
    {
        return instance != null;
    }

    protected bool mbDisposed = false;
    /// <summary>
    /// This also clears the static caches, which their getters build again; the link table stays.
    /// </summary>
    public void Dispose()
    {
        // A second call returns at once; the static caches reset below rebuild from the tables
        // when their getters run next.
        if (mbDisposed)
        {
            return;
        }

        if (battleDungeonItems != null)
        {
            for (var j = 0; j < battleDungeonItems.Length; ++j)
            {
                if (battleDungeonItems[j] != null)
                {
                    battleDungeonItems[j].Dispose();
                    battleDungeonItems[j] = null;
                }
            }

            battleDungeonItems = null;
        }
        
        // Each cached event's arrays are released, then the cache is reset so ExploreEvents
        // reloads the table on next access.
        if (exploreEvents != null)
        {
            for (var j = 0; j < exploreEvents.Length; ++j)
            {
                exploreEvents[j].Dispose();
            }

            exploreEvents = null;
        }

        // Awards that were held back because the explore page was closed are dropped here.
        if (DelayShowItemAwards != null)
        {
            for (var i = 0; i < DelayShowItemAwards.Count; ++i)
            {
                DelayShowItemAwards[i].Dispose();
            }
            DelayShowItemAwards.Clear();
            DelayShowItemAwards = null;
        }

        pointPositionMap = null;

        // Clears the singleton, so Instance creates a new one next time.
        instance = null;

        mbDisposed = true;
    }

    /// <summary>
    /// Ignores the event's contents; every connection event reopens the count, map and move
    /// requests so they can be sent again.
    /// </summary>
    void OnConnectionLost(CoreEvent ev)
    {
        isRequestingCount = false;
        isRequestingMapInfo = false;
        isRequestingMove = false;
    }

    /// <summary>
    /// Null until a map reply passes CheckAndResortPointInfos; it is also cleared when a map
    /// request starts and when a reply is rejected, and the point getters return defaults while it
    /// is null.
    /// </summary>
    public ProtoWorldExplore WorldExploreInfo { get; private set; }
    /// <summary>
    /// -1 means no point entered yet; otherwise it indexes point_infos.
    /// </summary>
    public int CurrentPoint { get; private set; }

    public bool GetExploreCount
    {
        get
        {
            return mGetExploreCount;
        }
    }

    public UIWorldExplore UIExplore { get; set; }
    public UIWorldExploreOpenChestPage UIOpenChest { get; set; }
    public UIDailyActivityPage UIDailyActivity { get; set; }

    /// <summary>
    /// Set by the caller before a battle; SetExploreBattleResult resets it to 0, and count requests
    /// are skipped while it is not 0.
    /// </summary>
    public int CurrentBattlePoint { get; set; }

	public bool HasStart
	{
		get
		{
			return hasStart;
		}
		set
		{
			hasStart = value;
		}
	}

	/// <summary>
	/// Null when the battle point holds no enemy dungeon.
	/// </summary>
	public DungeonItem CurrentDungeonItem
	{
		get
		{
			return battleDungeonItems[CurrentBattlePoint];
		}
	}

    /// <summary>
    /// Skipped while a count request is in flight or CurrentBattlePoint is not 0.
    /// </summary>
    public void RequestWorldExploreCount(bool force = false)
    {
        if (isRequestingCount)
        {
            return;
        }

        if (CurrentBattlePoint != 0)
        {
            return;
        }

        isRequestingCount = true;
        GameMgr.Instance.rpc.Call("explore_get_explore_count", null, OnRequestWorldExploreCount);
    }

    /// <summary>
    /// Reply layout: json[0] is the result code and json[1][0] the count. On an error code or a
    /// parse failure, the count is set to the VIP maximum, the same value it would have if every
    /// allowed entry had been used.
    /// </summary>
    void OnRequestWorldExploreCount(JSONObject json)
    {
        isRequestingCount = false;

        // Set before parsing, so it turns true even when the reply fails.
        mGetExploreCount = true;
        try
        {
            int result = (int)json[0].n;
            if (result == ErrorCodes.OK)
            {
                todayExploredCount = (int)json[1][0].n;
            }
            else
            {
                Log.E("OnRequestWorldExploreCount result: {0}", result.ToString());
                todayExploredCount = GetWorldExploreMaxEnterCount();
            }
        }
        catch (Exception er)
        {
            Log.E("{0}, {1}", er.StackTrace, er.Message);
            todayExploredCount = GetWorldExploreMaxEnterCount();
        }

        if (UIDailyActivity != null && UIDailyActivity.IsOpened)
        {
            UIDailyActivity.UpdateExploreCount(todayExploredCount);
        }
    }

    /// <summary>
    /// Clearing the cached map first makes the point getters return defaults until the reply
    /// arrives.
    /// </summary>
    public void RequestWorldExploreMap(bool force = false)
    {
        if (isRequestingMapInfo)
        {
            return;
        }

        WorldExploreInfo = null;
        isRequestingMapInfo = true;
        ProtocolProxy.Request<ProtoWorldExplore>("explore_get_map_info", null, OnRequestWorldExploreMap, true);
    }

    /// <summary>
    /// Also clears the move flag. On success the reply is stored and reordered; if reordering
    /// fails, WorldExploreInfo ends up null and neither dungeons nor UI are updated. Both error
    /// branches need UIExplore to be set.
    /// </summary>
    public void OnRequestWorldExploreMap(ProtoWorldExplore response)
    {
        isRequestingMapInfo = false;
        isRequestingMove = false;
        if ((int)response.Result == ErrorCodes.OK)
        {
            WorldExploreInfo = response;
            if (CheckAndResortPointInfos())
            {
                // current_pos is [x, y]; a position missing from PointPositionMap gives -1.
                CurrentPoint = GetPointByPosition(WorldExploreInfo.current_pos[0], WorldExploreInfo.current_pos[1]);

                InitBattleDungeonItems();
                UpdateExploreUI();
            }
        }
        else if (response.Result == 668)
        {
            UIExplore.OnRequestWorldExploreMapErrorAsNoCount();
        }
        else
        {
            UIExplore.OnRequestWorldExploreMapError();
        }
    }

    /// <summary>
    /// Needs a loaded map and a valid index; it does not check CanMove. It sends the target's
    /// position and args, and the default args are a one-element array holding 0.
    /// </summary>
    public void RequestWorldExploreMove(int to, int[] args = null)
    {
        if (isRequestingMove)
        {
            return;
        }

        isRequestingMove = true;
        requestingMovePoint = to;
        int[] pos = WorldExploreInfo.point_infos[to].pos;
        ProtocolProxy.Request<ProtoWorldExploreMove>("explore_on_move", new object[] { pos, args == null ? new int[1] : args }, OnRequestWorldExploreMove, true);
    }

    /// <summary>
    /// The server returns new totals, not gains, so awards are found by comparing the reply with
    /// the player's data before it is overwritten.
    /// </summary>
    public void OnRequestWorldExploreMove(ProtoWorldExploreMove response)
    {
        isRequestingMove = false;

        if ((int)response.Result == ErrorCodes.OK)
        {
            // The point being left is marked passed locally, not from the server reply, so
            // HasPassBy blocks going back immediately. The first move to the start point leaves none.
            if (CurrentPoint >= 0)
            {
                WorldExploreInfo.point_infos[CurrentPoint].status = (int)ExplorePointStatus.EXPLORE_MAP_POINT_STATUS_PASS_BY;
            }
            // Adopts the target's position as the current position.
            WorldExploreInfo.current_pos = WorldExploreInfo.point_infos[requestingMovePoint].pos;
            CurrentPoint = requestingMovePoint;

            // Delta is the new total minus the old one: Gold 1000 and reply golds 1200 gives a
            // gold award of 200. Any nonzero delta, negative included, goes into the list.
            LocalPlayerInfoData playerData = GameMgr.Instance.LocalPlayerInfo;
            int currencyID = (int)Constant.PlayerCurrencyType.PLAYER_CURRENCY_CREDITS;
            int deltaCredits = response.credits - playerData.Credit;
            playerData.SetBaseData(currencyID, response.credits);
            currencyID = (int)Constant.PlayerCurrencyType.PLAYER_CURRENCY_GOLD;
            int deltaGold = response.golds - playerData.Gold;
            playerData.SetBaseData(currencyID, response.golds);

            List<ProtoItemInfo> items = new List<ProtoItemInfo>();
            if (deltaGold != 0)
            {
                ProtoItemInfo itemInfo = new ProtoItemInfo();
                itemInfo.item_id = (int)EItemID.GOLD;
                itemInfo.item_type = (int)EItemType.BASE;
                itemInfo.item_num = deltaGold;
                items.Add(itemInfo);
            }

            //update item and return getLog
            for (var i = 0; i < response.items.Length; ++i)
            {
                if (response.items[i].item_id == (int)EItemID.GOLD)
                {
                    continue;
                }

                ProtoItemInfo item = response.items[i];
                VirtualItem found = playerData.Inventory.GetItem(response.items[i].item_id);
                if (found != null)
                {
                    item.item_num = item.item_num - found.Count;
                }
                items.Add(item);

                playerData.Inventory.SetItem(response.items[i].item_id, response.items[i].item_type, response.items[i].item_num);
            }

            if (CurrentPoint == end_point)
            {
                ++todayExploredCount;
            }

            // With the explore page open, awards go to the open-chest page if it is open,
            // otherwise to the explore page.
            if (UIExplore != null && UIExplore.IsOpened)
            {
                UpdateExploreUI();
                if (UIOpenChest != null && UIOpenChest.IsOpened)
                {
                    UIOpenChest.OnChestOpened(items);
                }
                else
                {
                    if (UIExplore != null && UIExplore.IsOpened)
                    {
                        UIExplore.ShowCurrentAward(items);
                    }
                    else
                    {
                        if (items.Count > 0)
                        {
                            List<VirtualItem> virtualItems = items.ConvertAll((ProtoItemInfo a) => VirtualItem.Creator(a.item_id, a.item_type, a.item_num));
                            UIManager.Instance.MessagePopupGet(virtualItems);
                            virtualItems.Clear();
                            virtualItems = null;
                        }
                    }
                }
            }
            else
            {
                // With the explore page closed, a non-empty award list is stored, replacing any
                // list stored earlier.
                if (items.Count > 0)
                {
                    DelayShowItemAwards = items;
                }
            }
        }
        else
        {
            // On failure, CurrentPoint and point statuses stay unchanged; only the chest page is
            // closed and the map is redrawn.
            if (UIOpenChest != null)
            {
                if (UIOpenChest.IsOpened)
                {
                    UIOpenChest.Close();
                }
            }
            UpdateExploreUI();
        }
    }

    public void RequestWorldExploreQuickGo()
    {
        if (isRequesting)
        {
            return;
        }

        isRequesting = true;
        // Its flag is cleared only by the reply.
        GameMgr.Instance.rpc.DesCall("one_button_exploration", new object[0], OnRequestWorldExploreQuickGo);
    }

    /// <summary>
    /// response[1] holds two item arrays, processed with the last ProcessReward flag false and true
    /// respectively. Success also counts one run and needs UIExplore to be set.
    /// </summary>
    public void OnRequestWorldExploreQuickGo(JSONObject response)
    {
        isRequesting = false;
        Log.e("OnRequestWorldExploreQuickGo" + response);
        int result = (int)response[0].n;
        if (result == ErrorCodes.OK)
        {
            JSONObject costsJson = response[1];
            ProtoItemInfo[] rewards = ProtoItemInfo.ParseArray(costsJson[0]);
            RewardProcess.ProcessReward(RewardFrom.Unknown, rewards, false);
            ProtoItemInfo[] frees = ProtoItemInfo.ParseArray(costsJson[1]);
            RewardProcess.ProcessReward(RewardFrom.Unknown, frees, true);
            ++todayExploredCount;
            UIExplore.DealWithQuickGo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    /// <summary>
    /// Server entries arrive in any order; each is placed at the point index its position maps to,
    /// so point_infos[i] lines up with the link table and PointPositionMap. With the fallback
    /// table, an entry at [1,3] lands at index 1. A wrong count or an unknown position logs, clears
    /// WorldExploreInfo and returns false.
    /// </summary>
    bool CheckAndResortPointInfos()
    {
        if (WorldExploreInfo == null)
        {
            return false;
        }

        if (WorldExploreInfo.point_infos.Length != EXPLORE_POINT_COUNT)
        {
            Log.E("unexpected explore point count!");
            WorldExploreInfo = null;
            return false;
        }

        ExplorePointInfo[] sortInfos = new ExplorePointInfo[EXPLORE_POINT_COUNT];
        for (var i = 0; i < EXPLORE_POINT_COUNT; ++i)
        {
            int index = GetPointByPosition(WorldExploreInfo.point_infos[i].pos[0], WorldExploreInfo.point_infos[i].pos[1]);
            if (index < 0 || index >= EXPLORE_POINT_COUNT)
            {
                Log.E("unexpected explore point position!");
                WorldExploreInfo = null;
                return false;
            }
            else
            {
                sortInfos[index] = WorldExploreInfo.point_infos[i];
            }
        }

        WorldExploreInfo.point_infos = sortInfos;
        return true;
    }

    /// <summary>
    /// Before the first move only start_point is allowed; after that the target must not be passed
    /// and must be linked from the current point. From point 0, points 3 and 4 qualify and point 1
    /// does not.
    /// </summary>
    public bool CanMove(int to)
    {
        if (CurrentPoint < 0)
        {
            return to == start_point;
        }

        if (HasPassBy(to))
        {
            return false;
        }

        return WorldExploreData.CanMoveFromTo(CurrentPoint, to);
    }

    /// <summary>
    /// Linear search of PointPositionMap; -1 when no entry has this [x, y].
    /// </summary>
    public int GetPointByPosition(int x, int y)
    {
        for (var i = 0; i < PointPositionMap.Length; ++i)
        {
            if (PointPositionMap[i][0] == x && PointPositionMap[i][1] == y)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// start_point counts as passed whenever the current point is anywhere else, before its status
    /// is ever updated, so it can't be re-entered. CanMove handles CurrentPoint -1 before calling
    /// this.
    /// </summary>
    public bool HasPassBy(int point)
    {
        if (WorldExploreInfo == null)
        {
            return false;
        }

        if (CurrentPoint != start_point && point == start_point)
        {
            return true;
        }

        return WorldExploreInfo.point_infos[point].status == (int)ExplorePointStatus.EXPLORE_MAP_POINT_STATUS_PASS_BY;
    }

    /// <summary>
    /// Defaults to NEW while no map is loaded.
    /// </summary>
    public ExplorePointStatus GetStatus(int point)
    {
        if (WorldExploreInfo == null)
        {
            return ExplorePointStatus.EXPLORE_MAP_POINT_STATUS_NEW;
        }
        return (ExplorePointStatus)WorldExploreInfo.point_infos[point].status;
    }

    /// <summary>
    /// Any visible value above 0 counts as visible.
    /// </summary>
    public bool GetVisible(int point)
    {
        if (WorldExploreInfo == null)
        {
            return false;
        }
        return WorldExploreInfo.point_infos[point].visible > 0;
    }

    public int GetEventType(int point)
    {
        if (WorldExploreInfo == null)
        {
            return EXPLORE_EVENT_NONE;
        }
        return WorldExploreInfo.point_infos[point].event_id;
    }

    public string GetEventName(int point)
    { 
        if (WorldExploreInfo == null)
        {
            return EVENT_NAME_NONE;
        }
        return WorldExploreData.EventNameByID(WorldExploreInfo.point_infos[point].event_id);
    }

    public JSONObject GetExtraArgs(int point)
    {
        if (WorldExploreInfo == null)
        {
            return null;
        }
        return WorldExploreInfo.point_infos[point].extra_args;
    }

    /// <summary>
    /// Null for points without an enemy dungeon.
    /// </summary>
    public DungeonItem GetDungeon(int point)
    {
		return battleDungeonItems[point];
    }

    /// <summary>
    /// If the explore page is not open, it is recorded as the page to show after the battle. A win
    /// moves into the point; a loss against a normal enemy still moves, with args {1}; any other
    /// loss only redraws.
    /// </summary>
    public void SetExploreBattleResult(int result)
    {
        if (UIExplore == null || !UIExplore.IsOpened)
        {
            GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = UIPageIDs.PAGE_ID_WORLD_EXPLORE;
        }

        if (result > 0)
        {
            RequestWorldExploreMove(CurrentBattlePoint);
        }
        else
        {
            if (GetEventName(CurrentBattlePoint).CompareTo(EVENT_NAME_ENEMY_NORMAL) == 0)
            {
                RequestWorldExploreMove(CurrentBattlePoint, new int[] { 1 });
            }
            else
            {
                UpdateExploreUI();
            }
        }
        // Safe to reset here because the move request has already copied the point into
        // requestingMovePoint.
        CurrentBattlePoint = 0;
    }

    /// <summary>
    /// For each point, an event id equal to the normal, hero or boss enemy id picks that kind's
    /// scene and dungeon; for example, the hero id gives 70002 and 7000201. Other points keep a
    /// null slot, and an exception on one point is logged and leaves only that slot null.
    /// </summary>
    public void InitBattleDungeonItems()
    {
        for (var i = 0; i < EXPLORE_POINT_COUNT; ++i)
        {
			battleDungeonItems[i] = null;
            int _eventID = WorldExploreInfo.point_infos[i].event_id;
            int scene = _eventID == WorldExploreData.EventIDByName(WorldExploreData.EVENT_NAME_ENEMY_NORMAL) ? WorldExploreData.BATTLE_NORMAL_SCENE
                : _eventID == WorldExploreData.EventIDByName(WorldExploreData.EVENT_NAME_ENEMY_HERO) ? WorldExploreData.BATTLE_HERO_SCENE 
                : _eventID == WorldExploreData.EventIDByName(WorldExploreData.EVENT_NAME_ENEMY_BOSS) ? WorldExploreData.BATTLE_BOSS_SCENE
                : 0;
            if (scene == 0)
            {
                continue;
            }
			int dungeonID = _eventID == WorldExploreData.EventIDByName(WorldExploreData.EVENT_NAME_ENEMY_NORMAL) ? WorldExploreData.BATTLE_NORMAL_DUNGEON
				: _eventID == WorldExploreData.EventIDByName(WorldExploreData.EVENT_NAME_ENEMY_HERO) ? WorldExploreData.BATTLE_HERO_DUNGEON 
					: _eventID == WorldExploreData.EventIDByName(WorldExploreData.EVENT_NAME_ENEMY_BOSS) ? WorldExploreData.BATTLE_BOSS_DUNGEON
						: 0;
            try
            {
                DungeonItem dungeon = new DungeonItem(scene, dungeonID);
                if (dungeonID == dungeon.Id)
                {
                    JSONObject fightInfo = WorldExploreInfo.point_infos[i].extra_args;
					// If extra_args[1] is a non-empty list, each element builds one enemy
					// directly.
					if (fightInfo.Count > 1 && fightInfo[1] != null && fightInfo[1].Count > 0)
					{
						PlayerActor[] team = new PlayerActor[fightInfo[1].Count];
						for (var j=0; j<team.Length; ++j)
						{
							team[j] = PlayerActor.CreatePlayerActor(fightInfo[1][j]);
						}
						dungeon.SetRightMonsters(0, team);
					}
					else
					{
						// Otherwise extra_args[0] is split by integer division: 123456 gives ms
						// 12, curGrid 1234 and missionID (56)/10 = 5. These pick the team table
						// row, and every member's npc data is built from the same ms and curGrid.
						int ms = (int)fightInfo[0].n / 10000;
						int curGrid = (int)fightInfo[0].n / 100;
						int missionID = (int)(fightInfo[0].n % 100) / 10;
						ExploreFightInfoTable fightInfo_T = DataTableMgr.Instance.GetExploreFightInfoTable(curGrid, missionID);
						PlayerActor[] team = new PlayerActor[fightInfo_T.TeamInfo.Length];
						for (var j = 0; j < team.Length; ++j)
						{
							int fellowID = fightInfo_T.TeamInfo[j];
							NpcBaseData npc = NpcBaseData.CreateWorldExploreNpcData(ms, curGrid);
							npc.npcId = fellowID;
							npc.fellowId = fellowID;
							team[j] = PlayerActor.CreatePlayerActor(fightInfo_T.TeamInfo[j], npc);
						}
						dungeon.SetRightMonstersWithCaptain(0, team, fightInfo_T.CaptainId);
					}
					battleDungeonItems[i] = dungeon;
                }
                else
                {
                    dungeon.Dispose();
                    dungeon = null;
                }
            }
            catch (Exception er)
            {
                Log.E("{0}, {1}", er.StackTrace, er.Message);
            }
        }
    }

    public List<ProtoItemInfo> DelayShowItemAwards { get; set; }

    /// <summary>
    /// Chest points return args[0] of their event row; other points return 0. Any failure, such as
    /// no map, a bad index or missing args, is logged and gives 0.
    /// </summary>
    public int GetPointFreeOpenChestCount(int point)
    {
        try
        {
            int eventType = WorldExploreInfo.point_infos[point].event_id;
            if ((EventIDByName(EVENT_NAME_BOX_WOODEN) == eventType) || (EventIDByName(EVENT_NAME_BOX_SILVER) == eventType) || (EventIDByName(EVENT_NAME_BOX_GOLDEN) == eventType))
            {
                WorldExploreData.ExploreEvent _ev = WorldExploreData.GetEvent(eventType);
                return _ev.args[0];
            }
            else
            {
                return 0;
            }
        }
        catch (Exception er)
        {
            Log.E("{0}, {1}", er.StackTrace, er.Message);
            return 0;
        }      
    }

	/// <summary>
	/// Finds the team member whose NPCID matches the dungeon's captain; a missing dungeon or any
	/// other exception gives null.
	/// </summary>
	public PlayerActor GetCaptain(int point)
	{
		try
		{
			DungeonItem _dungeon = battleDungeonItems[point];
			int guid = _dungeon.RightMonsterCaptain(0);
			PlayerActor[] _team = _dungeon.GetRightMonsters(7)[0];
			for (var i = 0; i < _team.Length; ++i)
			{
				if (_team[i].NPCID == guid)
				{
					return _team[i];
				}
			}
			return null;
		}
		catch
		{
			return null;
		}
	}

    /// <summary>
    /// Does nothing while the explore page is closed. HasStart turns true once CurrentPoint is
    /// anything other than start_point, -1 included, and is never cleared here.
    /// </summary>
    public void UpdateExploreUI()
    {
        if (UIExplore != null && UIExplore.IsOpened)
        {
            if (!HasStart && CurrentPoint != start_point)
            {
                HasStart = true;
            }

            UIExplore.UpdateWorldExploreData();
        }
    }
}
