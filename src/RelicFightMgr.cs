/*
 * Runs a timed alliance battle on the client as one lazily created shared instance. It turns
 * war_setting rows (weekday, hhmm begin time, ready and battle minutes) into seconds counted from
 * Monday 00:00, and uses them to pick the current and next stage, the first allowed start time and
 * countdowns. A join request stores a battlefield snapshot (players, buildings, alliance points).
 * Server pushes registered in RegisterRemoteMethods then patch that snapshot in place and dispatch
 * events for the UI. Guarded requests share one mRequesting flag, and RequestLeave drops the
 * snapshot. A capped chat cache and a face-code table loaded in the constructor also live here.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public class RelicFightMgr
{
	private RelicFightMgr()
	{
        RelicMapId = 0;
        RelicFightInfo = null;

        KillData = new Queue<ProtoSyncNewAllianceWarContinuousKill_continuous_kill_info>();
        MyKillData = new Queue<MyInfoDataForKillOrDead>();


        mCacheGuildChatList = new List<stChatContentItem>();
        TextAsset banChat = ResMgr.Instance.LoadTextAsset("config", "ban_word_chat.bytes");
        // Only the chatface.bytes asset is parsed below; its chatfacemapping object supplies the
        // key-to-name pairs that ReplaceChatFace turns into quad tags.
        banChat = ResMgr.Instance.LoadTextAsset("config", "chatface.bytes");
        if (banChat != null)
        {
            JSONObject jsonObject = new JSONObject(banChat.text, -2, false, false);
            if (jsonObject.HasField("chatfacemapping"))
            {
                // mChatFaceDict is created by its field initializer, which runs before this
                // constructor body, so it is already non-null here.
                mChatFaceDict.Clear();
                JSONObject chatFacemappingIns = jsonObject.GetField("chatfacemapping");
                List<string> keysObj = chatFacemappingIns.keys;
                for (int i = 0; i < keysObj.Count; i++)
                {
                    string key = keysObj[i];
                    string value = chatFacemappingIns.GetField(key).str;
                    mChatFaceDict.Add(key, value);
                }
            }
        }

        // Incoming cross-city chat events are appended to mCacheGuildChatList by OnChatDateCome;
        // the listener is added once because the constructor only runs when Instance first creates
        // the object.
        EventMgr.Instance.AddEventListener(CrossCityEvent.CROSSCITY_CHAT, OnChatDateCome);
	}
    public static int GetTimeOfDayFromString(string str)
    {
        // Reads the string as an hhmm integer and returns seconds since midnight, e.g. "2030"
        // gives 20*3600 + 30*60 = 73800. Unparsable text returns 0, which reads as midnight;
        // minutes are not range checked.
        int hhmm = 0;
        if (int.TryParse(str, out hhmm))
        {
            return (hhmm / HourInHhmm) * OneHourSeconds + (hhmm % HourInHhmm) * MinuteSeconds;
        }
        return 0;
    }
    public static DateTime GetWeekStart(DateTime dt)
    {
        // DayOfWeek counts Sunday as 0, so it is moved to 7 to make Monday day 1. Example:
        // Wednesday 15:00 is day 3, so AddDays(-2) reaches Monday 15:00 and subtracting the time
        // of day leaves Monday 00:00.
        int dayOfweek = (int)dt.DayOfWeek;
        if (dayOfweek==0)
        {
            dayOfweek = 7;
        }
        return dt.AddDays(-dayOfweek + 1).Subtract(dt.TimeOfDay);
    }
    /// <summary>
    /// 返回这一周秒数的值，以周一为第一天
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static int GetWeekTimeSeconds(DateTime dt)
    {
        // Sunday is remapped to 7 so the count runs from Monday 00:00 (0) to Sunday 23:59:59
        // (604799). Example: Tuesday 01:00:30 gives 1*86400 + 3630 = 90030.
        int dayOfweek = (int)dt.DayOfWeek;
        if (dayOfweek==0)
        {
            dayOfweek = 7;
        }
        return (int)((dayOfweek - 1) * 24 * OneHourSeconds + dt.TimeOfDay.Ticks / TimeSpan.TicksPerSecond);
    }
    public static int GetWeekTimeSeconds(int weekday, int hour = 0, int minute = 0, int second = 0)
    {
        // Weekday is 1 for Monday through 7 for Sunday and nothing is range checked. For example,
        // (3, 10, 15, 0) gives 2*86400 + 36000 + 900 = 209700, and (7, 24, 0, 0) gives 604800, one
        // second past the last second of the week.
        return (weekday - 1) * OneHourSeconds * 24 + hour * OneHourSeconds + minute * MinuteSeconds + second;
    }
    public static int GetWeekTimeSeconds(int weekday, string strDayTime)
    {
        // int.Parse throws on non-numeric text, unlike GetTimeOfDayFromString, which returns 0.
        // "2030" splits into hour 20 and minute 30.
        int dayTimeValue = int.Parse(strDayTime);
        return GetWeekTimeSeconds(weekday, dayTimeValue / HourInHhmm, dayTimeValue % HourInHhmm, 0);
    }

    public string FinalOneHour
    {
        get
        {
            // No countdown text once the week's last battle has ended, or while
            // RecalculateNextStage has not yet set NextStageInfo.
            if (IsWarEnd() || NextStageInfo == null)
            {
                return string.Empty;
            }

            // Seconds from now until the next stage begins, both counted within the same week.
            // When the next stage falls in the following week, a week is added.
            int SurplusSeconds = GetWeekTimeSeconds(NextStageInfo.day, NextStageInfo.begin_time) - GetWeekTimeSeconds(LateLocalTime);
            if (SurplusSeconds < 0)
                SurplusSeconds += 7 * 24 * OneHourSeconds;
            string _Minutes = string.Empty;
            string _Seconds = string.Empty;
            // A countdown is produced only between stages; while a ready or battle window is
            // active the text stays empty.
            if (CurrentStageInfo == null)
            {
                if (SurplusSeconds <= OneHourSeconds)
                {
                    // Minutes and seconds are zero-padded to two digits, e.g. 605 seconds becomes
                    // "10:05".
                    if (SurplusSeconds / MinuteSeconds <= 9)
                    {
                        _Minutes = "0" + SurplusSeconds / MinuteSeconds;
                    }
                    else{
                        _Minutes = (SurplusSeconds / MinuteSeconds)+ string.Empty;
                    }

                    if (SurplusSeconds % MinuteSeconds <= 9)
                    {
                        _Seconds = "0" + SurplusSeconds % MinuteSeconds;
                    }
                    else
                    {
                        _Seconds = (SurplusSeconds % MinuteSeconds)+ string.Empty;
                    }
                    return _Minutes + ":" + _Seconds;
                }
                else if (SurplusSeconds > OneHourSeconds && SurplusSeconds <= 86400)
                {
                    
                    // This form is not padded: 3725 seconds gives "1:2:5". More than 86400 seconds
                    // yields an empty string.
                    return SurplusSeconds / OneHourSeconds + ":" + SurplusSeconds % OneHourSeconds / MinuteSeconds + ":" + SurplusSeconds % MinuteSeconds;
                }
                return string.Empty;
            }
            return string.Empty;
        }
    }


	/// <summary>
	/// Created on first access to Instance; creation runs the constructor, which loads the chat
	/// face configuration.
	/// </summary>
	static RelicFightMgr mInstance;
	static public RelicFightMgr Instance
	{
		get {
			if( mInstance == null )
				mInstance = new RelicFightMgr();
			return mInstance;
		}
	}

    public bool IsShowReadyBegin;
    /// <summary>
    /// Overwritten by can_start_week_num from the map info push, which sets it before calling
    /// InitRelicFightStartTime, the method that reads it.
    /// </summary>
    public int CanStartWeekNum = 3;

    public DateTime RelicFightStartTime {
        get;
        private set;
    }
    public void InitRelicFightStartTime(long serverOpenTime)
    {
        
        // The base is the Monday of the server's opening week; adding 14 days lands on the Monday
        // two weeks later.
        DateTime dt = TimeSync.ToLocalTime(DateTimeUtil.fromUTP(serverOpenTime));
        dt = GetWeekStart(dt);
        dt = dt.AddDays(14);
        // Below 2 the start is taken from the current week instead: 1 gives next Monday, 0 gives
        // the Monday after that, and each lower value adds another week.
        if (CanStartWeekNum < 2)
        {
            dt = LateLocalTime;
            dt = GetWeekStart(dt);
            dt = dt.AddDays((2 - CanStartWeekNum) * 7);
        }
        // The earliest stage offset in the week is added to the chosen Monday. With no rows the
        // offset stays int.MaxValue seconds, about 68 years, so the battle never counts as
        // started.
        int minWeekTimeSeconds = int.MaxValue;

        Dictionary<int, TableBase> Ls2=DataTableMgr.Instance.GetTableByName("war_setting");
        foreach (var item in Ls2.Values)
        {
            WarSettingTable settingInfo = item as WarSettingTable;

            int weekTimeSeconds = GetWeekTimeSeconds(settingInfo.day, settingInfo.begin_time);
            if (weekTimeSeconds < minWeekTimeSeconds)
            {
                minWeekTimeSeconds = weekTimeSeconds;
            }
        }
        // Example: rows at day 5 "1200" and day 6 "2000" give a minimum of 4*86400 + 43200 =
        // 388800, so the start becomes Friday 12:00 of the chosen week.
        dt = dt.AddSeconds(minWeekTimeSeconds);
        RelicFightStartTime = dt;
        RecalculateCurrentStage();
        RecalculateNextStage();
    }
    public bool IsRelicFightStart
    {
        get
        {
            DateTime localDateTime = LateLocalTime;
            // TimeSpan.Days truncates toward zero, so any moment less than a full day before
            // RelicFightStartTime also yields 0 and counts as started; e.g. 23 hours early gives
            // Days == 0.
            return localDateTime.Subtract(RelicFightStartTime).Days >= 0;
        }
    }
	public void OpenRlicsStartPage()
	{
        // RecalculateCurrentStage returns true only while now falls inside a stage's
        // ready-plus-battle window, so this page opens only during such a window. Because ||
        // short-circuits, RecalculateNextStage runs only when a stage is active.
        if (!RecalculateCurrentStage() || !RecalculateNextStage()) {
			string str = KeywordsMgr.T ("MSG_RELIC_BATTLE_NOT_OPEN_IN_SEVER");
			UIManager.Instance.MessagePopUp(str);
			return;
		}
		if (!IsRelicFightStart)
		{
			string str = KeywordsMgr.T("MSG_RELIC_BATTLE_NOT_OPEN_IN_SEVER");
			UIManager.Instance.MessagePopUp(str);
			return;
		}
		// A guild id of 0 means the local player belongs to no guild, and the battle is
		// alliance-only.
		if (GameMgr.Instance.LocalPlayerInfo.GuildID == 0)
		{
			string str = KeywordsMgr.T("MSG_RELIC_BATTLE_NOT_JOIN_GUILD");
			UIManager.Instance.MessagePopUp(str);
			return;
		}

		UISwitchTable tableUiswitch = DataTableMgr.Instance.GetUISwitchTable(SwitchKeys.F_DEVILS_DELTA);
		// A status of 0 on this UI switch row blocks entry with a fixed maintenance message before
		// any request is sent.
		if (tableUiswitch.Status == 0)
		{		
			UIManager.Instance.MessageDialog("Devil's Delta in maintenance");
            return;
		}

        // Sends the guarded top-two and match-info requests; the match-info response opens the
        // information page.
        RequestBattleInformatin();

    }
    /// <summary>
    /// SyncBattleInfo adds an entry each time a surviving fighter's streak reaches three or more.
    /// </summary>
    public Queue<ProtoSyncNewAllianceWarContinuousKill_continuous_kill_info> KillData { get; private set; }
    /// <summary>
    /// SyncBattleInfo adds a killer/victim record for the first battle in each push that involves
    /// the local player.
    /// </summary>
    public Queue<MyInfoDataForKillOrDead> MyKillData { get; private set; }
	public bool IsHaveEnemyOnPos(int pos)
	{
		if(RelicFightInfo == null)
		{
			Debug.LogError ("战场信息是空");
			return false;
		}

		if(RelicFightInfo.player_info == null ||RelicFightInfo.player_info.Length < 1)
		{
			Debug.LogError ("战场人物数组是空");
			return false;
		}

		for (int i = 0; i < RelicFightInfo.player_info.Length; i++) {
			// An enemy counts here only if it belongs to another guild and is stationary (pos_end
			// <= 0) at pos_start == pos. Players in transit are ignored, and hp is not checked, so
			// dead enemies still count.
			if( RelicFightInfo.player_info[i].pos_start == pos && RelicFightInfo.player_info[i].pos_end <= 0 && RelicFightInfo.player_info [i].alliance_id != GameMgr.Instance.LocalPlayerInfo.GuildID) 
			{	
				return true;
			}				
		}

		return false;
	}

    public int RelicMapId { get; private set; }
    private WarBaseTable mMapBaseInfo;
    public WarBaseTable MapBaseInfo
    {
        get
        {
            // Only a negative id disables the lookup; the initial id 0 is still passed to the
            // table.
            if (RelicMapId < 0)
                return null;
            // The cached row is reloaded whenever the map id changes, so a new map_id from the
            // server takes effect on the next read.
            if (mMapBaseInfo == null || mMapBaseInfo.id != RelicMapId)
                mMapBaseInfo = DataTableMgr.Instance.GetRelicBaseTable(RelicMapId);
            return mMapBaseInfo;
        }
    }
    private WarMapTable mMapTable;
    public WarMapTable MapTable
    {
        get
        {
            if (RelicMapId < 0)
                return null;
            if (mMapTable == null || mMapTable.id != RelicMapId)
                mMapTable = DataTableMgr.Instance.GetRelicMapTable(RelicMapId);
            return mMapTable;
        }
    }
    public WarSettingTable CurrentStageInfo
    {
        get;
        private set;
    }
    //当前阶段到下阶段的开始时间
    public WarSettingTable CurrentSatgeInfoToNextSatgeInfo
    {
        // Set only by LastCurrentStage, which must run for this to hold a value.
        get;
        private set;
    }
    public DateTime CurrentEndTime
    {
        get
        {
            // With no active stage the end is the next local midnight.
            if (CurrentStageInfo == null)
            {
                DateTime currentLocal = LateLocalTime;
                DateTime currentLocalStart = currentLocal.Subtract(currentLocal.TimeOfDay);
                return currentLocalStart.AddHours(24);
            }
            else
            {
                DateTime currentLocal = LateLocalTime;
                DateTime currentLocalStart = currentLocal.Subtract(currentLocal.TimeOfDay);
                // Uses today's midnight plus begin, ready and battle time. Example: begin "2000",
                // ready 10, battle 30 gives 20:00 + 40 minutes = 20:40 today.
                return currentLocalStart.AddSeconds(GetTimeOfDayFromString(CurrentStageInfo.begin_time) + CurrentStageInfo.battle_time * MinuteSeconds + CurrentStageInfo.ready_time * MinuteSeconds);
            }
            
        }
    }
    public DateTime ReadyTime
    {
        get
        {
            if (CurrentStageInfo == null)
            {
                DateTime currentLocal = LateLocalTime;
                DateTime currentLocalStart = currentLocal.Subtract(currentLocal.TimeOfDay);
                return currentLocalStart.AddHours(24);
            }
            else
            {
                DateTime currentLocal = LateLocalTime;
                DateTime currentLocalStart = currentLocal.Subtract(currentLocal.TimeOfDay);
                // This is the end of the ready phase: begin "2000" with ready 10 gives 20:10
                // today; with no stage it is the next midnight.
                return currentLocalStart.AddSeconds(GetTimeOfDayFromString(CurrentStageInfo.begin_time) + CurrentStageInfo.ready_time * MinuteSeconds);
            }
        }
    }
    /// <summary>
    /// 服务器不断进入下一场战斗，所以服务器在某时间戳时是战斗阶段，
    /// 由于客户端刷新率不定，变成下个阶段是常态，这里进行一定的补正，保证客户端相对服务器时间顺滑过渡
    /// </summary>
    public DateTime LateLocalTime
    {
        get
        {
            // Every schedule check in this class reads "now" from here, so any offset applied at
            // this point shifts all of them together.
            return TimeSync.LocalDateTime.AddSeconds(0);
        }
    }

    //下场战斗开始时间
    public DateTime NextStartTime
    {
        get
        {
            DateTime now = LateLocalTime;
            // Before the first allowed week, the countdown targets RelicFightStartTime rather than
            // a weekly slot.
            if (now.Ticks < RelicFightStartTime.Ticks)
                return RelicFightStartTime;

            DateTime weekStart = GetWeekStart(now);

            // NextStageInfo must already be set by RecalculateNextStage, otherwise this throws.
            // Times in the following week are covered, because a start that is not after now is
            // moved seven days ahead.
            DateTime nextStart = weekStart.AddSeconds(GetWeekTimeSeconds(NextStageInfo.day, NextStageInfo.begin_time));
            if (nextStart.Ticks <= now.Ticks)
                nextStart = nextStart.AddDays(7);
            return nextStart;
        }
    }
    public WarSettingTable NextStageInfo
    {
        get;
        private set;
    }

    /// <summary>
    /// 战场信息
    /// </summary>
    public ProtoNewAllianceWarJoin RelicFightInfo { get; private set; }

    /// <summary>
    /// 玩家自己的信息
    /// </summary>
    public ProtoNewAllianceWarJoin_player_info MyPlayerInfo { get; private set; }
    /// <summary>
    /// 玩家自己的敌人信息
    /// </summary>
    public ProtoNewAllianceWarJoin_player_info myEnemyInfo { get; set; }
    public int MyHoldPos
    {
        get
        {
            // Needs MyPlayerInfo, which is set only after a join response that contains the local
            // player's cid.
            return GetPlayerHoldPos(MyPlayerInfo);
        }
    }

    /// <summary>
    /// 玩家自己的复活时间
    /// </summary>
    public float MyPlayerReliveTime { get; private set; }
    /// <summary>
    /// Stored on the Time.unscaledTime clock, not wall-clock time. The join response and
    /// SyncBattleInfo set it.
    /// </summary>
    public float MyPlayerBattleResetTime { get; private set; }
	/// <summary>
	/// 战场的排名数据
	/// </summary>
	public ProtoNewAllianceWarGetRank RankData { get; private set; }
    /// <summary>
    /// 对战表数据
    /// </summary>
    public ProtoNewAllianceWarGetMatchInfo BattleInformationData { get; private set; }

    /// <summary>
    /// 对战胜利机率数据
    /// </summary>
    public ProtoSyncNewAllianceWarGetTopTwo_top_two BattleTopTwo { get; private set; }

    /// <summary>
    /// 战场我的公会排名战况描述
    /// </summary>
    public ProtoSyncNewAllianceWarGetTopTwo_my_rank BattleRankMyGuiled { get; private set; }

    /// <summary>
    /// 战场战报数据
    /// </summary>
    public ProtoNewAllianceWarGetBattleReport BattleReportData { get; private set; }
    

#region Query
	public ProtoBuildInfo GetBuildInfo(int pos)
	{
		// Buildings are matched by build_id against pos, so building ids and map positions share
		// one numbering. Null is returned before joining or when no building matches.
		if(RelicFightInfo == null)
		{
			return null;
		}
		
		for(int i = 0; i < RelicFightInfo.build_info.Length; ++i)
		{
			if(RelicFightInfo.build_info[i].build_id == pos)
			{
				return RelicFightInfo.build_info[i];
			}
		}
		
		return null;
	}
	
	public int GetPlayerHoldPos(ProtoNewAllianceWarJoin_player_info playerInfo)
	{
        // A player holds a position only when not travelling. Start 4 with end 0 gives 4, start 4
        // with end 7 gives 0 (in transit), and start 4 with end 4 gives 4.
        if (playerInfo.pos_end > 0 && playerInfo.pos_end != playerInfo.pos_start)
            return 0;
        return playerInfo.pos_start;
    }
	public bool IsPlayerDead(ProtoNewAllianceWarJoin_player_info playerInfo)
	{
		// A player is dead only when every hp entry is exactly 0. The -1 written on join and
		// relive counts as alive, and an empty hp array counts as dead.
		for(int i = 0; i < playerInfo.hp.Length; ++i)
		{
			if(playerInfo.hp[i] != 0)
			{
				return false;
			}
		}
		return true;
	}
	public int GetStartPos(int alliance_id)
	{
        // Any alliance other than the left one is treated as the right side. Both RelicFightInfo
        // and MapTable must be available.
        int allianceSide = alliance_id == RelicFightInfo.base_info.left_alliance_info.alliance_id ? 0 : 1;
        foreach (WarMapBuildInfo info in MapTable.map_builds)
        {
            // Left players are born at the map building whose born_point is -1, right players at
            // the one with 1. The first match wins, and 0 is returned when neither exists.
            if (allianceSide == 0 && info.born_point == -1)
                return info.pos;
            if (allianceSide == 1 && info.born_point == 1)
                return info.pos;
        }
        return 0;
	}
    /// <summary>
    /// 己方移动加速百分比
    /// </summary>
	public int LeftMoveSpeedUp { get; private set; }
    /// <summary>
    /// 敌方移动加速百分比
    /// </summary>
    public int RightMoveSpeedUp { get; private set; }
    /// <summary>
    /// Used both to pick map buildings by build_type and as the key for the building attribute
    /// table in RecalculateSpeedUp.
    /// </summary>
    const int speed_up_type = 3;
#endregion

    public void RegisterRemoteMethods()
    {
        // Every handler after this one returns early while RelicFightInfo is null. Each of those
        // parses the JSON, patches the snapshot through a Sync method, and dispatches the result
        // as event data.
        GameMgr.Instance.rpc.AddRemoteMethod("new_alliance_war_get_map_info", (data) =>
        {
            //胜利机率同步 就在战场开始的自调用
            BattleInformationRefesh();

            Log.D("receive server notify:new_alliance_war_get_map_info:{0}", data);
            Log.D("current time:{0}", LateLocalTime.ToString());
            var infoNotify = ProtoSyncNewAllianceWarGetMapInfo.CreateFromJson(data);
            RelicMapId = infoNotify.map_id;
            // Set before InitRelicFightStartTime because that method reads CanStartWeekNum to
            // choose the start week.
            CanStartWeekNum = infoNotify.can_start_week_num;
            // InitRelicFightStartTime already recalculates both stages, so the stage fields are
            // current before the events below are sent.
            InitRelicFightStartTime(infoNotify.firsit_init_time);
            RecalculateCurrentStage();
            RecalculateNextStage();
            Debug.LogError("我激活了");
            Debug.LogError(NextStageInfo.remaining + " 当前遗迹战进度");
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_MAP, null));
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.RelicFightSatatuSignNotation, null));

        });

        GameMgr.Instance.rpc.AddRemoteMethod("sync_new_alliance_war_someone_move", (data) =>
        {
            Log.D("receive server notify:sync_new_alliance_war_someone_move:{0}", data);
            if (RelicFightInfo == null)
                return;
            Debug.LogWarning("收到移动消息");
            var moveInfoNotify = ProtoSyncNewAllianceWarSomeoneMove.CreateFromJson(data);
            // Null is returned, and sent as event data, when no snapshot player has the moving
            // cid.
            ProtoNewAllianceWarJoin_player_info player = SyncPlayerMoveInfo(moveInfoNotify);
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.Relic_Notify_PlayerMove, player));
        });

        GameMgr.Instance.rpc.AddRemoteMethod("sync_new_alliance_war_player_join", (data) =>
        {
            Log.D("receive server notify:sync_new_alliance_war_player_join:{0}", data);
            if (RelicFightInfo == null)
                return;
            var newPlayerInfoNotify = ProtoSyncNewAllianceWarNewPlayerJoin.CreateFromJson(data);
            // The new player is appended at their side's birth point with hp marked alive.
            ProtoNewAllianceWarJoin_player_info newPlayerInfo = SyncNewPlayerInfo(newPlayerInfoNotify);
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_FIGHT_NEW_PLAYER, newPlayerInfo));
        });

        GameMgr.Instance.rpc.AddRemoteMethod("sync_new_alliance_war_build_status", (data) =>
        {
            Log.D("receive server notify:sync_new_alliance_war_build_status:{0}", data);
            if (RelicFightInfo == null)
                return;
            var buildStatusNotify = ProtoSyncNewAllianceWarBuildStatus.CreateFromJson(data);
            // Building ownership changes may alter the speed-up totals, which SyncBuildStatus
            // recomputes before this event fires.
            ProtoSyncNewAllianceWarBuildStatus buildStatusInfo = SyncBuildStatus(buildStatusNotify);
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_FIGHT_BUILD_STATUS, buildStatusInfo));
        });

        GameMgr.Instance.rpc.AddRemoteMethod("sync_new_alliance_war_point", (data) =>
        {
            Log.D("receive server notify:sync_new_alliance_war_point:{0}", data);
            if (RelicFightInfo == null)
                return;
            var pointNotify = ProtoSyncNewAllianceWarPoint.CreateFromJson(data);
            ProtoSyncNewAllianceWarPoint pointInfo = SyncPoint(pointNotify);
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_FIGHT_POINT, pointInfo));
        });

        GameMgr.Instance.rpc.AddRemoteMethod("sync_new_alliance_war_battle_info", (data) =>
        {
            Log.D("receive server notify:sync_new_alliance_war_battle_info:{0}", data);
            if (RelicFightInfo == null)
                return;
            ProtoSyncNewAllianceWarBattleInfo battle_info_list = ProtoSyncNewAllianceWarBattleInfo.CreateFromJson(data);
            // Hp, kill streaks, relive timers and the kill queues are all updated before the UI
            // receives this event.
            ProtoSyncNewAllianceWarBattleInfo battleInfosInfo = SyncBattleInfo(battle_info_list);
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.Relic_Notify_BattleInfos, battleInfosInfo));
        });

        GameMgr.Instance.rpc.AddRemoteMethod("sync_new_alliance_war_result_info", (data) =>
        {
            Log.D("receive server notify:sync_new_alliance_war_result_info:{0}", data);
            if (RelicFightInfo == null)
                return;
            ProtoSyncNewAllianceWarResultInfo resultInfo = ProtoSyncNewAllianceWarResultInfo.CreateFromJson(data);
            // Kept in LastResultInfo; the snapshot itself is not changed.
            ProtoSyncNewAllianceWarResultInfo resultInfoInfo = SyncRelicResult(resultInfo);
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.Relic_Notify_BattleResult, resultInfoInfo));
        });

        GameMgr.Instance.rpc.AddRemoteMethod("sync_new_alliance_war_mvp", (data) =>
        {
            Log.D("receive server notify:sync_new_alliance_war_mvp:{0}", data);
            if (RelicFightInfo == null)
                return;
            var mvpInfoNotify = ProtoSyncNewAllianceWarMvp.CreateFromJson(data);
            ProtoSyncNewAllianceWarMvp mvpInfo = SyncMvp(mvpInfoNotify);
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_FIGHT_MVP, mvpInfo));
        });
    }
	public void RequestMap()
	{
		// Only the map id is updated here. The start time is not recomputed, so stages are judged
		// against the RelicFightStartTime already held.
		ProtocolProxy.Request<ProtoSyncNewAllianceWarGetMapInfo>("new_alliance_war_get_map_info", null, (response) =>
		{
			if(response.Result == 0)
			{
				RelicMapId = response.map_id;
                RecalculateCurrentStage();
                RecalculateNextStage();
				EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_MAP, null));
			}
		});
	}
	
	/// <summary>
	/// Shared by RequestJoin, RequestRank, RequestReport and RequestBattleInformatin to drop calls
	/// while one is pending. It is cleared only inside response callbacks, including those of the
	/// unguarded refresh methods.
	/// </summary>
	bool mRequesting;
	/// <summary>
	/// Holds the Time.time of the last move notify, for the one-second throttle in RequestMove.
	/// </summary>
	float mLastRequestMoveTime;
	/// <summary>
	/// Two steps: match info first, then the actual join. The join is skipped when any match
	/// already marks the local guild with win == 1.
	/// </summary>
	public void RequestJoin()
	{
		if(mRequesting)
			return;
		mRequesting = true;
		ProtocolProxy.Request<ProtoNewAllianceWarGetMatchInfo>("new_alliance_war_get_match_info", null, (data) =>
		{
			// The flag is cleared before the join request is sent, so guarded requests are
			// accepted again during the join round trip.
			mRequesting = false;
			if(data.Result != 0)
			{
				return;
			}
			
			BattleInformationData = data;


            for (int n = 0; n < BattleInformationData.match_info_list.Length; n++)
            {
                if ((Instance.BattleInformationData.match_info_list[n].left_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID
                    && Instance.BattleInformationData.match_info_list[n].left_alliance_info.win == 1)
                || (Instance.BattleInformationData.match_info_list[n].right_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID
                && Instance.BattleInformationData.match_info_list[n].right_alliance_info.win == 1))
                {
                    UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_RELIC_BATTLE_HAS_END"));
                    return;
                }
            }



                ProtocolProxy.Request<ProtoNewAllianceWarJoin>("new_alliance_war_join", null, (response) =>
            {
                mRequesting = false;
				if(response.Result != 0)
				{
                    UIManager.Instance.DealServerErrorMessage(response.Result);
                    return;
				}
				
				RelicFightInfo = response;
                // Both caches hold data tied to the previous snapshot's build_info, so they must
                // be rebuilt from the new arrays.
                mBuildTypes = null;
				mSpeedUpList = null;
				RecalculateSpeedUp();
				for(int i = 0; i < RelicFightInfo.player_info.Length; ++i)
				{
					ProtoNewAllianceWarJoin_player_info info = RelicFightInfo.player_info[i];
					if(info.cid == GameMgr.Instance.LocalPlayerInfo.Cid)
					{
						// MyPlayerInfo refers to the entry inside player_info, so in-place updates
						// from the Sync methods are visible through it, and DelayRelive can
						// compare it by reference.
						MyPlayerInfo = info;
						break;
					}
				}
				if(MyPlayerInfo != null)
				{
					DateTime reBornTime = DateTimeUtil.fromUTP(MyPlayerInfo.reborn_time);
					// Whole seconds until the server's reborn time. A positive value, e.g. 15,
					// sets the reset time to Time.unscaledTime + 15; a past time leaves it
					// unchanged.
					int diffSeconds = (int)(reBornTime.Subtract(LateLocalTime).Ticks/TimeSpan.TicksPerSecond);
					if(diffSeconds > 0)
					{
						MyPlayerBattleResetTime = Time.unscaledTime + diffSeconds;
					}
				}

				EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_FIGHT_JOIN, null));
			});

		});
	}
	
	public void RequestLeave()
	{
		// Fire-and-forget: the local snapshot is dropped at once without waiting for the server.
		ProtocolProxy.Notify("new_alliance_war_leave", null);
		Clear();
	}

	public void RequestRank()
	{
		if(mRequesting)
			return;
		mRequesting = true;
		// Stores the rank response and forwards it as event data.
		ProtocolProxy.Request<ProtoNewAllianceWarGetRank>("new_alliance_war_get_rank", null, (response) =>
		{
			mRequesting = false;
			if(response.Result != 0)
			{
				return;
			}
					
			RankData = response;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_FIGHT_RANK, response));
		});
	}
	/// <summary>
	///  战场信息刷新
	/// </summary>
	public void BattleInformationRefesh()
	{   ///战场所属公会的排名战况
        // Unlike RequestBattleInformatin this neither checks nor sets mRequesting, yet both
        // callbacks clear it. The results are only stored; no event or page follows.
        ProtocolProxy.Request<ProtoSyncNewAllianceWarGetTopTwo>("new_alliance_war_get_top_two", null, (response) =>
        {
            mRequesting = false;
            if (response.Result != 0)
            {
                return;
            }

            BattleTopTwo = response.top_two;
            BattleRankMyGuiled = response.my_rank;
        });

        ///战场胜率数据
		ProtocolProxy.Request<ProtoNewAllianceWarGetMatchInfo>("new_alliance_war_get_match_info", null, (response) =>
		{
			mRequesting = false;
			if(response.Result != 0)
			{
				return;
			}
			
			BattleInformationData = response;
		});
	}


    public void RequestBattleInformationToButton()
    {     ///战场所属公会的排名战况
        // Same pair of requests as BattleInformationRefesh, but the match-info response also opens
        // the information page as an overlap page.
        ProtocolProxy.Request<ProtoSyncNewAllianceWarGetTopTwo>("new_alliance_war_get_top_two", null, (response) => {
            mRequesting = false;
            if (response.Result != 0)
            {
                return;
            }

            BattleTopTwo = response.top_two;
            BattleRankMyGuiled = response.my_rank;
          
        });

        ///战场胜率数据
        ProtocolProxy.Request<ProtoNewAllianceWarGetMatchInfo>("new_alliance_war_get_match_info", null, (response) => {
            mRequesting = false;
            if (response.Result != 0)
            {
                return;
            }
            
            BattleInformationData = response;
            if (BattleInformationData == null)
            {
                Debug.LogError("我是NUll");
            }
            else {
                Debug.LogError("我不是");
            }
            UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_RELIC_INFORMATION, null);
        });
    }

    public void RequestBattleInformatin()
    {
        // Whichever of the two responses arrives first clears the flag. Only the match-info
        // response opens the page, and a failed match-info response leaves it closed.
        if (mRequesting) return;
        mRequesting = true;
        ///战场所属公会的排名战况
        ProtocolProxy.Request<ProtoSyncNewAllianceWarGetTopTwo>("new_alliance_war_get_top_two", null, (response) => {
            mRequesting = false;
            if (response.Result != 0)
            {
                return;
            }

            BattleTopTwo = response.top_two;
            BattleRankMyGuiled = response.my_rank;
        });
        ///战场胜率数据
        ProtocolProxy.Request<ProtoNewAllianceWarGetMatchInfo>("new_alliance_war_get_match_info", null, (response) => {
            mRequesting = false;
            if (response.Result != 0)
            {
                return;
            }
            
            BattleInformationData = response;
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RELIC_INFORMATION, null);
        });

    }

    


	public void RequestReport()
	{
		if(mRequesting)
			return;
		mRequesting = true;
		// Stores the report response and forwards it as event data.
		ProtocolProxy.Request<ProtoNewAllianceWarGetBattleReport>("new_alliance_war_get_battle_report", null, (response) =>
		{
			mRequesting = false;
			if(response.Result != 0)
			{
				return;
			}
			
			BattleReportData = response;
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_FIGHT_REPORT, response));
		});
	}

	public void RequestMove(int pos)
	{
		// Uses scaled Time.time; calls within one second of the last sent move are dropped, not
		// queued. Example: last sent at 10.2, a call at 11.0 is ignored, one at 11.3 is sent.
		if(Time.time > mLastRequestMoveTime+1)
		{
			ProtocolProxy.Notify("new_alliance_war_move", pos);
			mLastRequestMoveTime = Time.time;
			Debug.LogWarning("发送了位置请求,位置为"+pos);
		}
	}
    
    #region Handle Notify
    private ProtoSyncNewAllianceWarPoint SyncPoint(ProtoSyncNewAllianceWarPoint point)
    {
        // Points are replaced outright with the server's totals, not accumulated.
        RelicFightInfo.base_info.left_alliance_info.point = point.left_point;
        RelicFightInfo.base_info.right_alliance_info.point = point.right_point;
        return point;
    }

    private ProtoNewAllianceWarJoin_player_info SyncPlayerMoveInfo(ProtoSyncNewAllianceWarSomeoneMove moveInfo)
	{
        // Only the first player with the matching cid is updated, in place; the same object is
        // returned for the move event.
        for (int i = 0; i < RelicFightInfo.player_info.Length; ++i)
        {
            ProtoNewAllianceWarJoin_player_info player = RelicFightInfo.player_info[i];
            if (player.cid == moveInfo.cid)
            {
                Debug.LogWarning(string.Format("{0}移动，初始位置{1}，终点位置{2}", player.cid, moveInfo.pos_start, moveInfo.pos_end));
                player.pos_start = moveInfo.pos_start;
                player.pos_end = moveInfo.pos_end;
                player.last_move_time = moveInfo.last_move_time;
                return player;
            }
        }
        return null;
	}
	private ProtoSyncNewAllianceWarBuildStatus SyncBuildStatus(ProtoSyncNewAllianceWarBuildStatus status)
	{
        foreach (ProtoBuildInfo info in status.build_status_list)
        {
            for (int i = 0; i < RelicFightInfo.build_info.Length; ++i)
            {
                ProtoBuildInfo build = RelicFightInfo.build_info[i];
                if (build.build_id == info.build_id)
                {
                    build.alliance_id = info.alliance_id;
                    // The flag event fires only on a transition into the occupied state from any
                    // other status. alliance_id is updated first, so listeners already see the new
                    // owner.
                    if (   build.status != info.status
                        && (int)info.status == (int)BuildStatus.BUILD_OCCUPYED)
                    {
                        int BuildId = build.build_id;
                        EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.RelicClickBuildingNotityCampFlag, (object)BuildId));
                        build.status = info.status;
                    }
                    else
                    {
                        build.status = info.status;
                    }
                    build.hold_point = info.hold_point;
                    build.occupy_alliance_id = info.occupy_alliance_id;
                }
            }
        }
        // Speed-up buildings live in build_info by reference, so recomputing after the status
        // updates reflects new ownership.
        RecalculateSpeedUp();
        return status;
	}
	private ProtoNewAllianceWarJoin_player_info SyncNewPlayerInfo(ProtoSyncNewAllianceWarNewPlayerJoin newPlayerInfo)
	{
		// Arrays cannot grow, so a copy one slot larger replaces player_info and the new player
		// goes into the last slot. Existing entries keep their identity, so MyPlayerInfo stays
		// valid.
		ProtoNewAllianceWarJoin_player_info[] old = RelicFightInfo.player_info;
        // No existing entry is checked for the same cid, so a repeated join notice adds a second
        // entry; cid lookups elsewhere stop at the first.
        RelicFightInfo.player_info = new ProtoNewAllianceWarJoin_player_info[old.Length + 1];
		old.CopyTo(RelicFightInfo.player_info, 0);
		
		//Fill Info
        ProtoNewAllianceWarJoin_player_info info = new ProtoNewAllianceWarJoin_player_info();
        info.cid = newPlayerInfo.cid;
        info.serverid = newPlayerInfo.serverid;
        info.nick_name = newPlayerInfo.nick_name;
        info.alliance_id = newPlayerInfo.alliance_id;
        info.vip_level = newPlayerInfo.vip_level;
        info.head_id = 0;
        info.pos_start = GetStartPos(info.alliance_id);
        info.pos_end = 0;
        info.last_move_time = 0;
        // A single -1 entry marks the player as alive for IsPlayerDead until real hp arrives in a
        // battle push.
        info.hp = new int[] { -1 };
        info.kill_num = 0;
        info.reborn_time = 0;
        info.ship_id=newPlayerInfo.ship_id;
        RelicFightInfo.player_info[RelicFightInfo.player_info.Length - 1] = info;
        return info;
	}
	private ProtoSyncNewAllianceWarBattleInfo SyncBattleInfo(ProtoSyncNewAllianceWarBattleInfo battleInfos)
	{

        // For each player, only the first battle entry naming them, on either side, is applied,
        // because of the break statements below.
        for (int i = 0; i < RelicFightInfo.player_info.Length; ++i)
        {
            ProtoNewAllianceWarJoin_player_info info = RelicFightInfo.player_info[i];
            for (int j = 0; j < battleInfos.battle_info_list.Length; ++j)
            {
                ProtoSyncNewAllianceWarBattleInfo_battle_info_list battle_info = battleInfos.battle_info_list[j];
                // MyPlayerInfo is dereferenced for every pair, so this handler relies on the
                // joined snapshot containing the local player. The reset timer is restarted only
                // while the local player is stationary.
                if (battle_info.left_cid == MyPlayerInfo.cid)
                {
                    if (MyPlayerInfo.pos_end <= 0)
                    {
                        MyPlayerBattleResetTime = Time.unscaledTime + MapBaseInfo.battle_reset_time;
                    }
                }
                if (info.cid == battle_info.left_cid)
                {
                    info.hp = battle_info.left_hp;
                    // A dead fighter is revived by the coroutine 20 seconds later.
                    if (IsPlayerDead(info))
                    {
                        DelayRelive(info, 20);
                        //死亡重新计算连杀数
                        info.kill_num = 0;
                    }
                    else
                    {
                        // A surviving fighter's streak grows by one per battle. It is queued at 3
                        // and again at every later win (4, 5 and so on) until death resets it.
                        info.kill_num += 1;
                        if (info.kill_num >= 3)
                        {
                            ProtoSyncNewAllianceWarContinuousKill_continuous_kill_info ka = new ProtoSyncNewAllianceWarContinuousKill_continuous_kill_info();
                            ka.nick_name = info.nick_name;
                            ka.kill_num = info.kill_num;
                            KillData.Enqueue(ka);
                        }
                    }
                    break;
                }
                else if (info.cid == battle_info.right_cid)
                {
                    // Same handling as the left side, using the right-hand hp array.
                    info.hp = battle_info.right_hp;
                    if (IsPlayerDead(info))
                    {
                        DelayRelive(info, 20);
                        //死亡重新计算连杀数
                        info.kill_num = 0;
                    }
                    else
                    {
                        info.kill_num += 1;
                        if (info.kill_num >= 3)
                        {
                            ProtoSyncNewAllianceWarContinuousKill_continuous_kill_info ka = new ProtoSyncNewAllianceWarContinuousKill_continuous_kill_info();
                            ka.nick_name = info.nick_name;
                            ka.kill_num = info.kill_num;
                            KillData.Enqueue(ka);
                        }
                    }
                    break;
                }
                else
                {
                    continue;
                }
            }

        }

			//击杀和被击杀特效对比
			for (int i = 0; i < battleInfos.battle_info_list.Length; ++i) 
			{
				ProtoSyncNewAllianceWarBattleInfo_battle_info_list battle_info = battleInfos.battle_info_list[i];
				// Only battles involving the local player produce a kill or death record, and the
				// break below limits this to the first such battle in the push.
				if(battle_info.right_cid == MyPlayerInfo.cid||battle_info.left_cid == MyPlayerInfo.cid)
				{
					ProtoNewAllianceWarJoin_player_info rightInfo = null;
					ProtoNewAllianceWarJoin_player_info leftInfo =null;
					// Resolves both participants by cid. The nested scans are O(n²) but give the
					// same rightInfo and leftInfo for either order.
					for (int j = 0; j < RelicFightInfo.player_info.Length; ++j) {
						if(RelicFightInfo.player_info [j].cid == battle_info.right_cid) 
						{
						Debug.LogError ("我参与了战斗");
						rightInfo=RelicFightInfo.player_info [j];
							for (int k = 0; k < RelicFightInfo.player_info.Length; ++k) 
							{
							if(RelicFightInfo.player_info [k].cid == battle_info.left_cid) 
								leftInfo=RelicFightInfo.player_info [k];
							}
						}
						else if( RelicFightInfo.player_info[j].cid == battle_info.left_cid)
						{
							leftInfo=RelicFightInfo.player_info [j];
							for (int k = 0; k < RelicFightInfo.player_info.Length; ++k)
                        	{
								if(RelicFightInfo.player_info [k].cid == battle_info.right_cid)
	                                 rightInfo=RelicFightInfo.player_info [k];
	                        }	               
                    	}

					if(leftInfo!=null && rightInfo!=null)
					{
						// When the left side (leftInfo) died, the right side is the killer. Both
						// names plus the dead player's kill count, which was just reset to 0
						// above, are queued.
						if(IsPlayerDead(leftInfo))
							{
								// The record is (killer name, victim name, victim streak). When
								// neither side died, nothing is queued.
								MyInfoDataForKillOrDead data=new MyInfoDataForKillOrDead(rightInfo.nick_name,leftInfo.nick_name,leftInfo.kill_num);
								MyKillData.Enqueue(data);

							}
						else if(IsPlayerDead(rightInfo))
							{
								MyInfoDataForKillOrDead data=new MyInfoDataForKillOrDead(leftInfo.nick_name,rightInfo.nick_name,rightInfo.kill_num);
								MyKillData.Enqueue(data); 
							}
						Debug.LogError(MyKillData.Count);
						break;
					}
				}

			}
		}

        return battleInfos;
	}

    /// <summary>
    /// 返回战斗是否全程开启！！
    /// </summary>
    /// <returns></returns>
    public bool IsWarBattleAllTime()
    {
        // True from the begin of the row with id 1 to the latest ready-plus-battle end of any row,
        // both ends inclusive, in week seconds. Without an id 1 row the window starts at Monday
        // 00:00.
        DateTime currentLocalDateTime = LateLocalTime;
        //返回这一周秒数的值，以周一为第一天
        int currentSeconds = GetWeekTimeSeconds(currentLocalDateTime);
        Dictionary<int, TableBase> warSettings = DataTableMgr.Instance.GetTableByName("war_setting");
        int begin = 0;
        int end = 0;
        foreach (var item in warSettings.Values)
        {
            var settingInfo = item as WarSettingTable;
            if (item.id == 1)
            {
                begin =
                    GetWeekTimeSeconds(settingInfo.day, settingInfo.begin_time);
            }
            //星期开始的时间
            int beginSeconds = GetWeekTimeSeconds(settingInfo.day, settingInfo.begin_time);
            int tmpSeconds = 0;
           

            // Example: day 6 "2000" with ready 10 and battle 30 gives 5*86400 + 72000 + 2400 =
            // 506400.
            tmpSeconds = beginSeconds + settingInfo.ready_time * MinuteSeconds + settingInfo.battle_time * MinuteSeconds;
            if (tmpSeconds > end)
            {
                end = tmpSeconds;
            }
            
        }
        if (currentSeconds >= begin && currentSeconds <= end)
        {
            return true;
        }
        else
        {
            return false;
        }

    }
    /// <summary>
    /// 是否处于准备阶段
    /// </summary>
    /// <returns></returns>
    public bool IsReadyTime()
    {
        DateTime currentLocalDateTime = LateLocalTime;
        //返回这一周秒数的值，以周一为第一天
        int currentSeconds = GetWeekTimeSeconds(currentLocalDateTime);
        Dictionary<int, TableBase> warSettings = DataTableMgr.Instance.GetTableByName("war_setting");
        foreach (var item in warSettings.Values)
        {
            var settingInfo = item as WarSettingTable;
            //星期开始的时间
            int beginSeconds = GetWeekTimeSeconds(settingInfo.day, settingInfo.begin_time);
            int tmpSeconds = 0;
            // Example: begin day 5 "2000" is 417600, so ready 10 covers 417600 up to 418200,
            // exclusive at the end.
            tmpSeconds = beginSeconds+ settingInfo.ready_time * MinuteSeconds;//第一阶段的准备阶段
            if (currentSeconds >= beginSeconds && currentSeconds < tmpSeconds)
            {
                return true;
            }
        
        }
        return false;
    }
    /// <summary>
    /// 资格赛战争是否结束
    /// </summary>
    /// <returns></returns>
    public bool IsWarEnd()
    {
        DateTime currentLocalDateTime = LateLocalTime;
        //返回这一周秒数的值，以周一为第一天
        int currentSeconds = GetWeekTimeSeconds(currentLocalDateTime);
        Dictionary<int, TableBase> Ls = DataTableMgr.Instance.GetTableByName("war_setting");
        for (int i = 0; i < Ls.Count; i++)
        {
            // Only the last index does any work. The row is fetched by key Count, so keys are
            // expected to run from 1 to Count, and the highest key is treated as the week's last
            // battle.
            if (i == Ls.Count - 1)
            {
                var settingInfo = Ls[i + 1] as WarSettingTable;
                int beginSeconds = GetWeekTimeSeconds(settingInfo.day, settingInfo.begin_time);
                int tmpSeconds = 0;
                tmpSeconds = beginSeconds + settingInfo.battle_time * MinuteSeconds + settingInfo.ready_time * MinuteSeconds;//最后一场战斗结束时间

                // True from that battle's end through Sunday 24:00 (604800). Example: day 6 "2100"
                // with ready 10 and battle 30 ends at 432000 + 75600 + 2400 = 510000.
                if (currentSeconds >= tmpSeconds && currentSeconds <=
                    GetWeekTimeSeconds(7, 24, 0, 0))
                {
                    return true;
                }
            }

        }
        return false;
    }
    /// <summary>
    /// 获取最后的准备阶段或者战斗阶段
    /// </summary>
    /// <returns></returns>
    public WarSettingTable LastCurrentStage() {
        // Requires NextStageInfo. Each pass tests the row kept from the previous pass (the first
        // row on the first pass): if now lies from its begin up to NextStageInfo's begin, the
        // current row is kept next. At the first failed test, the kept row is stored and returned.
        DateTime currentLocalDateTime = LateLocalTime;
        //返回这一周秒数的值，以周一为第一天
        int currentSeconds = GetWeekTimeSeconds(currentLocalDateTime);
        WarSettingTable _currentStage = null;
        Dictionary<int, TableBase> warSettings = DataTableMgr.Instance.GetTableByName("war_setting");
        foreach (var item in warSettings.Values)
        {
            var settingInfo = item as WarSettingTable;
            if (_currentStage == null)
            {
                _currentStage = settingInfo;
            }
            // Example with rows A, B and C: the test passes for A on the first two passes and
            // fails for B on the third, so B is returned. If every test passes, the loop ends and
            // null is returned without updating the property.
            if (GetWeekTimeSeconds(currentLocalDateTime) >= GetWeekTimeSeconds(_currentStage.day, _currentStage.begin_time)
                && GetWeekTimeSeconds(currentLocalDateTime) < GetWeekTimeSeconds(NextStageInfo.day, NextStageInfo.begin_time))
            {
                _currentStage = settingInfo;
            }
            else {
                CurrentSatgeInfoToNextSatgeInfo = _currentStage;
                return CurrentSatgeInfoToNextSatgeInfo;
            }

        }
        return null;
    }
        /// <summary>
        /// 根据当前时间重新计算 战场活动是否进入和当前所处阶段
        /// </summary>
        public bool RecalculateCurrentStage()
    {
        // Cleared first, so every false return leaves no current stage.
        CurrentStageInfo = null;
        DateTime currentLocalDateTime = LateLocalTime;
        // Nothing counts as current before the first allowed start time.
        if (currentLocalDateTime.Ticks < RelicFightStartTime.Ticks)
            return false;
        //返回这一周秒数的值，以周一为第一天
        int currentSeconds = GetWeekTimeSeconds(currentLocalDateTime);
        Dictionary<int, TableBase> warSettings = DataTableMgr.Instance.GetTableByName("war_setting");
        if (warSettings != null)
        {
            foreach (var item in warSettings.Values)
            {
                var settingInfo = item as WarSettingTable;
                if (settingInfo == null)
                {
                    // A row that is not a WarSettingTable aborts the search and reports no stage.
                    return false;
                }
                //星期开始的时间
                int beginSeconds = GetWeekTimeSeconds(settingInfo.day, settingInfo.begin_time);
                int tmpSeconds = 0;
                tmpSeconds = beginSeconds + settingInfo.battle_time * MinuteSeconds +
                             settingInfo.ready_time*MinuteSeconds;
                // The window runs from begin up to begin + battle + ready, exclusive at the end,
                // and the first matching row wins. Example: day 5 "2000", ready 10, battle 30
                // covers 417600 up to 420000, so Friday 20:15 (418500) matches.
                if ( currentSeconds>= beginSeconds && currentSeconds < tmpSeconds) {
                    CurrentStageInfo = settingInfo;
                    return true;
                }
            }

        }
        else {
            Log.E("RelicFightMgr脚本计算战斗状态{0}表格读取错误", "war_setting");
            return false;
        }
        return false;        
    }

    /// <summary>
    /// 是否是活动时期，战场柱子开始
    /// </summary>
    public bool IsBattleCloseAnCount() {
        DateTime currentLocalDateTime = LateLocalTime;

        // Requires NextStageInfo. True while no stage is active and now is at or before the next
        // stage's begin in the same week. When the next stage wraps into the following week, the
        // comparison gives false.
        if (CurrentStageInfo == null && GetWeekTimeSeconds(currentLocalDateTime) <= GetWeekTimeSeconds(NextStageInfo.day, NextStageInfo.begin_time))
        {
            return true;
        }
        else {
            return false;
        }
     }
    /// <summary>
    /// 计算下一场结算出战的最近的计时表下一项为
    /// </summary>
    /// <returns></returns>
    public bool RecalculateNextStage()
    {
        // Picks the row whose next start is soonest. A begin at or before now is pushed a week
        // ahead, and a strict < keeps the earlier row on ties. An empty table leaves NextStageInfo
        // null and still returns true.
        DateTime currentLocalDateTime = LateLocalTime;
        //返回这一周秒数的值，以周一为第一天
        int currentSeconds = GetWeekTimeSeconds(currentLocalDateTime);
        WarSettingTable lastSetting = null;
        Dictionary<int, TableBase> warSettings =
            DataTableMgr.Instance.GetTableByName("war_setting");
        if (warSettings != null)
        {
            foreach (var item in warSettings.Values)
            {
                var settingInfo = item as WarSettingTable;
                if (settingInfo == null)
                {
                    return false;
                }
                if (lastSetting == null)
                {
                    lastSetting = settingInfo;
                    continue;
                }
                int beginSeconds = GetWeekTimeSeconds(settingInfo.day, settingInfo.begin_time);
                if (beginSeconds <= currentSeconds)//下一周
                {
                    beginSeconds += 7 * 24 * OneHourSeconds;
                }
                int lastBeginSeconds = GetWeekTimeSeconds(lastSetting.day, lastSetting.begin_time);
                if (lastBeginSeconds <= currentSeconds)//某一时间点已经胜利过，找下一个保证下一个距离比之前的近
                {
                    lastBeginSeconds += 7 * 24 * OneHourSeconds;
                }
                // Example: at Friday 20:15 (418500), a Friday "2000" row becomes 417600 + 604800 =
                // 1022400 while a Saturday "2000" row stays 504000, so the Saturday row wins.
                if (beginSeconds < lastBeginSeconds)
                {
                    lastSetting = settingInfo;
                }
            }
            NextStageInfo = lastSetting;
        }
        else
        {
            Log.E("RelicFightMgr脚本计算战斗状态{0}表格读取错误", "war_setting");
            return false;
        }
        return true;
    }


    private void DelayRelive(ProtoNewAllianceWarJoin_player_info playerInfo, float delayTime)
	{
        // MyPlayerInfo is compared by reference, so only the snapshot's own entry for the local
        // player sets the unscaled relive time.
        if (playerInfo == MyPlayerInfo)
        {
            MyPlayerReliveTime = Time.unscaledTime + delayTime;
        }
        // The coroutine is started on GameMgr because this class has no MonoBehaviour of its own
        // to run it on.
        GameMgr.Instance.StartCoroutine(DoDelayRelive(playerInfo, delayTime));

    }
	private IEnumerator DoDelayRelive(ProtoNewAllianceWarJoin_player_info playerInfo, float delayTime)
	{
		// WaitForSeconds uses scaled time, while MyPlayerReliveTime uses unscaled time.
		yield return new WaitForSeconds(delayTime);
		
		//Relive
		for(int i = 0; i < playerInfo.hp.Length; ++i)
		{
			// Writing -1 marks the player alive for IsPlayerDead, matching the value used for new
			// players.
			playerInfo.hp[i] = -1;
		}
		Log.D("relic player {0} relive", playerInfo.nick_name);
        // The revived player goes back to their side's birth point, stationary.
        playerInfo.pos_start = GetStartPos(playerInfo.alliance_id);
        playerInfo.pos_end = 0;
		EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.Relic_Notify_PlayerRelived, playerInfo));
        //冒血字符
		string param = playerInfo.cid +"_"+playerInfo.serverid;
		EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.RelicFightHardStatusCoroutine, (object)param));
	}


    
	private ProtoSyncNewAllianceWarResultInfo SyncRelicResult(ProtoSyncNewAllianceWarResultInfo resultInfo)
	{
        LastResultInfo = resultInfo;
        return resultInfo;
	}

    public ProtoSyncNewAllianceWarResultInfo LastResultInfo { get; private set; }

    private ProtoSyncNewAllianceWarMvp SyncMvp(ProtoSyncNewAllianceWarMvp mvpInfo)
	{
		// Only the MVP cid is stored on the snapshot; the push itself is passed on as event data.
		RelicFightInfo.base_info.mvp_cid = mvpInfo.mvp_cid;
		return mvpInfo;
	}
    #endregion Handle Notify
    

	/// <summary>
	/// Built once per snapshot and holding references to build_info entries. Status changes from
	/// SyncBuildStatus are therefore seen without a rebuild; RequestJoin and Clear reset it to
	/// null.
	/// </summary>
	List<ProtoBuildInfo> mSpeedUpList;
	int mSpeedUpValue;
	void RecalculateSpeedUp()
	{
		if(mSpeedUpList == null)
		{
			mSpeedUpList = new List<ProtoBuildInfo>();
            for (int i = 0; i < RelicFightInfo.build_info.Length; ++i)
            {
                for (int j = 0; j < MapTable.map_builds.Count; ++j)
                {
                    if (MapTable.map_builds[j].pos == RelicFightInfo.build_info[i].build_id
                        && MapTable.map_builds[j].build_type == speed_up_type)
                    {
                        mSpeedUpList.Add(RelicFightInfo.build_info[i]);
                        break;
                    }
                }
            }
            // Every speed-up building adds this same percentage, read once per snapshot.
            mSpeedUpValue = DataTableMgr.Instance.GetRelicBuildTable(speed_up_type).build_attr_number;
		}
		// Totals are rebuilt from zero on every call, so repeated calls do not accumulate.
		LeftMoveSpeedUp = 0;
		RightMoveSpeedUp = 0;
		for(int k = 0; k < mSpeedUpList.Count; ++k)
		{
			if(mSpeedUpList[k].status == (int)BuildStatus.BUILD_OCCUPYED)
			{
				// An occupied building owned by the left alliance adds to the left total, and any
				// other owner adds to the right. Example: a value of 10 with two left-owned and
				// one other-owned building gives 20 and 10.
				if(mSpeedUpList[k].alliance_id == RelicFightInfo.base_info.left_alliance_info.alliance_id)
				{
					LeftMoveSpeedUp += mSpeedUpValue;
				}
				else
				{
					RightMoveSpeedUp += mSpeedUpValue;
				}
			}
		}
	}
    
    /// <summary>
    /// Parallel to build_info by index. A building with no map entry keeps type 0.
    /// </summary>
    int[] mBuildTypes;
	
	public int GetHoldPoint(int pos)
	{
		if(mBuildTypes == null)
        {
            mBuildTypes = new int[RelicFightInfo.build_info.Length];
            for(int i=0; i<RelicFightInfo.build_info.Length; ++i)
            {
                for (int j = 0; j < MapTable.map_builds.Count; ++j)
                {
                    if (MapTable.map_builds[j].pos == RelicFightInfo.build_info[i].build_id)
                    {
                        mBuildTypes[i] = MapTable.map_builds[j].build_type;
                        break;
                    }
                }
            }
		}
		
		int arrIndex = -1;
		for(int i = 0; i < RelicFightInfo.build_info.Length; ++i)//找建筑
		{
			if(RelicFightInfo.build_info[i].build_id == pos)
			{
				arrIndex = i; break;
			}
		}
		// An unknown building, or one that is not occupied, earns no points.
		if(arrIndex < 0)
			return 0;
		if(RelicFightInfo.build_info[arrIndex].status != (int)BuildStatus.BUILD_OCCUPYED)
			return 0;
		
		int allianceId = RelicFightInfo.build_info[arrIndex].alliance_id;
		int holdType = mBuildTypes[arrIndex];
		int holdCount = 0;
		for(int i = 0; i < RelicFightInfo.player_info.Length; ++i)
		{
			// Counts living, stationary players of the owning alliance standing on pos. Example:
			// three owners stand there and one is dead, so the count is 2, and GetRelicHoldPoint
			// receives the building's type and 2.
			if(GetPlayerHoldPos(RelicFightInfo.player_info[i]) == pos 
			   && !IsPlayerDead(RelicFightInfo.player_info[i])
			   && RelicFightInfo.player_info[i].alliance_id == allianceId)
			{
				holdCount += 1;
			}
		}
	
		return DataTableMgr.Instance.GetRelicHoldPoint(holdType, holdCount);
	}
	
	void Clear()
	{
		// Only battlefield data is dropped. The map id, schedule, kill queues, match info and last
		// result stay as they were.
		RelicFightInfo = null;
        mBuildTypes = null;
        mSpeedUpList = null;
        MyPlayerInfo = null;
        RankData = null;
        BattleReportData = null;
    }


    #region Chat
    public List<stChatContentItem> mCacheGuildChatList;
    Dictionary<string, string> mChatFaceDict = new Dictionary<string, string>();

    /// <summary>
    /// Only AddNewGuildChat keeps the cache at this size; OnChatDateCome appends without a limit.
    /// </summary>
    public const int mMaxGuildChatNum = 100;
    /// <summary>
    /// SendChat accepts only the World, Guild and Private values.
    /// </summary>
    public enum eChatType
    {
        Chat_World = 1,
        Chat_Guild = 2,
        Chat_Private = 3,
        Chat_RelicBattle = 4,
        Chat_Max = 5,
    }

    public string ReplaceChatFace(string content)
    {
        // Keys are searched for only while the content still contains a '/'; the scan stops as
        // soon as none remains.
        int result = content.IndexOf('/');
        if (result >= 0)
        {
            foreach (var kvPair in mChatFaceDict)
            {
                string key = kvPair.Key;
                if (content.Contains(key))
                {
                    // Each key found is replaced everywhere by a quad tag named after its value.
                    // Dictionary order decides which replacement runs first when one key contains
                    // another.
                    string replace = string.Format("<quad name={0} size=40 width=1 />", kvPair.Value);
                    content = content.Replace(key, replace);
                }
                result = content.IndexOf('/');
                if (result < 0)
                    break;
            }
        }
        return content;
    }
    //接收到的所有信息   
    public struct stChatContentItem
    {
        /// <summary>
        /// The parameter order is id, title, sender, which differs from the field order, so callers
        /// pass the title before the sender name.
        /// </summary>
        public stChatContentItem(int id, int title, string s, string content, int vipLv, DateTime time = default(DateTime))
        {
            playerId = id;
            sender = s;
            this.title = title;
            this.vipLv = vipLv;
            this.content = content;
            recieveTime = time;
        }
        public int playerId;
        public string sender;
        public int title;
        public string content;
        public int vipLv;
        public DateTime recieveTime;
    }
    private void AddNewGuildChat(int playerId, string sender, int sendertitle, string content, int vipLv, bool history)
    {
        // Below the cap a new item is added. At the cap the oldest item is removed, reused with
        // the new values and appended, so the list stays in arrival order.
        if (mCacheGuildChatList.Count < mMaxGuildChatNum)
        {
            // The cached item always stores vipLv 0; the real level only travels in the event
            // below.
            stChatContentItem ChatContentItem = new stChatContentItem(playerId, sendertitle, sender, content, 0, TimeSync.LocalDateTime);
            mCacheGuildChatList.Add(ChatContentItem);
        }
        else
        {
            // stChatContentItem is a struct, so this is a copy; it only reaches the list through
            // the Add after it.
            stChatContentItem ChatContentItem = mCacheGuildChatList[0];
            mCacheGuildChatList.RemoveAt(0);
            ChatContentItem.sender = sender;
            ChatContentItem.content = content;
            ChatContentItem.playerId = playerId;
            ChatContentItem.title = sendertitle;
            ChatContentItem.vipLv = 0;
            ChatContentItem.recieveTime = TimeSync.LocalDateTime;
            mCacheGuildChatList.Add(ChatContentItem);
        }
        // The dictionary grows past its initial capacity of 2 to hold all six entries.
        Dictionary<string, string> paramDic = new Dictionary<string, string>(2);
        paramDic.Add("sender", sender);
        paramDic.Add("content", content);
        paramDic.Add("title", sendertitle.ToString());
        paramDic.Add("playerId", playerId.ToString());
        paramDic.Add("history", history.ToString());
        paramDic.Add("vipLv", vipLv.ToString());
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.RELICFIGHT_CHAT, paramDic));
    }

    private void OnChatDateCome(CoreEvent evt)
    {
        // Expects a string dictionary with the keys title, sender, content, playerId and vipLv;
        // int.Parse throws on a missing or non-numeric value.
        Dictionary<string, string> infoDateCome = evt.Data as Dictionary<string, string>;
    
        int sendertitle = int.Parse(infoDateCome["title"]);
        string sender = infoDateCome["sender"];
        string content = infoDateCome["content"];
        int playerId = int.Parse(infoDateCome["playerId"]);
        int vipLv = int.Parse(infoDateCome["vipLv"]);
        // The receive time is left at default(DateTime), unlike items added through
        // AddNewGuildChat.
        stChatContentItem s = new stChatContentItem(playerId, sendertitle, sender, content, vipLv, default(DateTime));
        mCacheGuildChatList.Add(s);
        Debug.LogError(mCacheGuildChatList.Count + "缓存数组的长度");

    }


    /// <summary>
    /// 发送信息公会或者玩家
    /// </summary>
    /// <param name="chatType">频道类型</param>
    /// <param name="content">发送内容</param>
    /// <param name="isContainSensitiveWord">是否包括屏蔽字</param>
    /// <returns>发送是否成功</returns>
    public bool SendChat(eChatType chatType, string content, bool isContainSensitiveWord = false)
    {
        // Chat_RelicBattle and Chat_Max are outside the accepted range and are rejected.
        if (chatType < eChatType.Chat_World || chatType > eChatType.Chat_Private)
        {
            return false;
        }
        if (String.IsNullOrEmpty(content))
        {
            return false;
        }
        // When isContainSensitiveWord is true nothing is sent, but true is still returned.
        if (!isContainSensitiveWord)
            GameMgr.Instance.rpc.Call("gs_chat", new object[] { (int)chatType, content, 0 });
        return true;
    }
    #endregion Chat

    public JSONObject mLastChampionInfo;
    public JSONObject LastChampionInfo
    {
        get { return mLastChampionInfo; }
        set { mLastChampionInfo = value; }
    }

    public enum BuildStatus
    {
        /// <summary>
        /// Snapshot building status fields are compared against these values as ints; only
        /// BUILD_OCCUPYED earns points, speed-up and the flag event.
        /// </summary>
        BUILD_NONE = 0,
        BUILD_OCCUPYING = 1,
        BUILD_OCCUPYED = 2,
    }



    /// <summary>
    /// Splits an hhmm integer into hours and minutes, e.g. 2030 / 100 = 20 and 2030 % 100 = 30.
    /// </summary>
    private const int HourInHhmm = 100;
    private const int OneHourSeconds = 3600;
    private const int MinuteSeconds = 60;
}
