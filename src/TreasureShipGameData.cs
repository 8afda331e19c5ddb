/*
 * Holds client state for the treasure ship dice game as a lazily created singleton: the latest
 * game info, two unlock-condition lists built from the common info table, and free-dice timing.
 * Each Request method sends one server call unless another is pending, using a single shared
 * isRequesting flag. Each callback clears the flag, stores the reply in gameInfo and dispatches
 * refresh events. Raw JSON replies are merged through setInfo, while ProtocolProxy replies arrive
 * as a whole ProtoGameInfo that replaces the current one. A condition list passes when it is empty
 * or when any one of its conditions holds, and its description joins the conditions with an "or"
 * keyword.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;


public class TreasureShipGameData
{
    /// <summary>
    /// This is the backing field for gameInfo. It stays null until the gameInfo getter first
    /// creates it or a reply assigns it.
    /// </summary>
    public ProtoGameInfo GameInfo;

    /// <summary>
    /// One flag guards every request type, so a pending dice roll also blocks an info refresh, a
    /// purchase or a reset until its callback runs.
    /// </summary>
    bool isRequesting = false;
    /// <summary>
    /// For both opponent indexes, 0 means "not recorded", and the getters then fall back to the
    /// current opponent index.
    /// </summary>
    int oldOppoIndex = 0;
    int speakOppoIndex = 0;
    List<ConditionParam> CallCaptainConditions = new List<ConditionParam>();
    List<ConditionParam> PlayTenTimesConditions;
    private static TreasureShipGameData instance;
    /// <summary>
    /// Instance runs this on first access. The common info table's fields are read without a null
    /// check, so the table must be available by then.
    /// </summary>
    public TreasureShipGameData()
    {
        var table = DataTableMgr.Instance.GetTreasureShipGameCommonInfoTable();
        var conditions = table.CallCaptainConditions;
        if (conditions != null)
        {
            if (CallCaptainConditions == null)
                CallCaptainConditions = new List<ConditionParam>(conditions.Count);
            else
                CallCaptainConditions.Clear();
            for (int i = 0; i < conditions.Count; i++)
            {
                var srcCondition = conditions[i];
                ConditionParam param = new ConditionParam();
                // param0 is the condition type and param1 its argument list. For any type other
                // than DUNGEON_STAR, param1 must hold at least one value, or indexing throws.
                // DUNGEON_STAR takes up to two values: for example, [3, 7] gives argument 3 and
                // exArgument 7, and an empty list leaves both at their defaults.
                param.type = srcCondition.param0;
                if (param.type != (int)ConditionEnum.DUNGEON_STAR)
                {
                    param.argument = srcCondition.param1[0];
                }
                else
                {
                    if (srcCondition.param1.Count >= 2)
                    {
                        param.argument = srcCondition.param1[0];
                        param.exArgument = srcCondition.param1[1];
                    }
                    else if (srcCondition.param1.Count >= 1)
                    {
                        param.argument = srcCondition.param1[0];
                    }
                }
                CallCaptainConditions.Add(param);
            }
        }

        // This list is always created here, so the check and description methods can read Count
        // even when the table gives no conditions.
        PlayTenTimesConditions = new List<ConditionParam>();
        conditions = table.PlayTenTimesConditions;
        if (conditions != null)
        {
            if (PlayTenTimesConditions == null)
                PlayTenTimesConditions = new List<ConditionParam>(conditions.Count);
            else
                PlayTenTimesConditions.Clear();
            // The conversion uses the same rules as the call-captain list above.
            for (int i = 0; i < conditions.Count; i++)
            {
                var srcCondition = conditions[i];
                ConditionParam param = new ConditionParam();
                param.type = srcCondition.param0;
                if (param.type != (int)ConditionEnum.DUNGEON_STAR)
                {
                    param.argument = srcCondition.param1[0];
                }
                else
                {
                    if (srcCondition.param1.Count >= 2)
                    {
                        param.argument = srcCondition.param1[0];
                        param.exArgument = srcCondition.param1[1];
                    }
                    else if (srcCondition.param1.Count >= 1)
                    {
                        param.argument = srcCondition.param1[0];
                    }
                }
                PlayTenTimesConditions.Add(param);
            }
        }
    }
    // Singleton BEGIN

    public UITreasureShipGame UITreasureShipGame
    {
        get;
        set;
    }

    /// <summary>
    /// The getter never returns null: if GameInfo is null, it creates an empty ProtoGameInfo with
    /// zeroed fields first.
    /// </summary>
    public ProtoGameInfo gameInfo
    {
        get
        {
            if (GameInfo == null)
            {
                GameInfo = new ProtoGameInfo();
            }
            return GameInfo;
        }
        set
        {
            GameInfo = value;
        }
    }

    /// <summary>
    /// The first read builds the object, which loads both condition lists; later reads return the
    /// same object until Dispose clears it.
    /// </summary>
    public static TreasureShipGameData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TreasureShipGameData();
            }
            
            return instance;
        }
    }

    /// <summary>
    /// Lets callers test whether the singleton exists without creating it, which reading Instance
    /// would do.
    /// </summary>
    public static bool IsValid()
    {
        return (instance != null);
    }

    /// <summary>
    /// Clears and nulls both condition lists and drops the static instance, so the next Instance
    /// read builds a fresh object. The check and description methods would throw on this object
    /// afterwards, because their lists are null.
    /// </summary>
    public void Dispose()
    {
        if (instance != null)
        {
            if (CallCaptainConditions != null)
            {
                CallCaptainConditions.Clear();
                CallCaptainConditions = null;
            }
            if (PlayTenTimesConditions != null)
            {
                PlayTenTimesConditions.Clear();
                PlayTenTimesConditions = null;
            }
            instance = null;
        }
    }
    // Singleton END

    public void setOldOppoIndex(int index = 0)
    {
        // With no argument, this records the current opponent index. For example, if the current
        // index is 3, setOldOppoIndex() stores 3 and setOldOppoIndex(5) stores 5.
        oldOppoIndex = (index == 0) ? gameInfo.currentOppoIndex : index;
    }

    public int getOldOppoIndex()
    {
        // Because 0 means "unset", a stored 0 cannot be told apart and the current index is
        // returned instead.
        return (oldOppoIndex != 0) ? oldOppoIndex : gameInfo.currentOppoIndex;
    }

    public void setSpeakOppoIndex()
    {
        // Records the current opponent index so getSpeakOppoIndex can still return it after
        // gameInfo changes.
        speakOppoIndex = gameInfo.currentOppoIndex;
    }

    public int getSpeakOppoIndex()
    {
        return (speakOppoIndex != 0) ? speakOppoIndex : gameInfo.currentOppoIndex;
    }

    public void RequestTreasureShipGameInfo()
    {
        // If any request is pending, the call is dropped silently and no callback runs for it.
        if (isRequesting)
            return;
        isRequesting = true;

        // Sends no arguments; the reply comes back as a JSON array to the callback below.
        GameMgr.Instance.rpc.Call("gs_get_dice_game_info", null, OnRequestTreasureShipGameInfo);
    }

    void OnRequestTreasureShipGameInfo(JSONObject json)
    {
        // The flag is cleared before parsing, so an exception below still lets later requests go
        // out.
        isRequesting = false;

        try
        {
            // Element 0 of the reply is the status, where 0 means success. Element 1 is the
            // positional info array that setInfo reads.
            int fState = (int)json[0].n;
            if (fState == 0)
            {
                JSONObject data = json[1];
                gameInfo.setInfo(data);
                // The info-refresh event goes first, then the opponent-talk event with data 0. The
                // call-captain reply sends the same talk event with data 1.
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_INFO_REFRESH, 0));
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_GAME_OPP_TALK, 0));
            }
            else
            {
                Log.E("OnRequestTreasureShipGameInfo result: {0}", fState.ToString());
                // On a non-zero status, the error is logged and handed to the UI manager, and
                // gameInfo is left unchanged.
                UIManager.Instance.DealServerErrorMessage(fState);
            }
        }
        catch (Exception e)
        {
            // Any failure while reading the reply is logged, and no refresh event is sent.
            Log.E("{0}, {1}", e.StackTrace, e.Message);
        }
    }

    public void RequestTreasureShipGameGetDailyDice()
    {
        if (isRequesting)
            return;
        isRequesting = true;

        // Follows the same flow as the info request, except that success also raises the
        // refresh-by-get-dice event.
        GameMgr.Instance.rpc.Call("gs_get_daily_dice_num", null, OnRequestTreasureShipGameGetDailyDice);
    }

    public void OnRequestTreasureShipGameGetDailyDice(JSONObject json)
    {
        isRequesting = false;

        try
        {
            int fState = (int)json[0].n;
            if (fState == 0)
            {
                JSONObject data = json[1];
                gameInfo.setInfo(data);
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_INFO_REFRESH, 0));
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_REFRESH_BYGETDICE, 0));
            }
            else
            {
                Log.E("OnRequestTreasureShipGameInfo result: {0}", fState.ToString());
                UIManager.Instance.DealServerErrorMessage(fState);
            }
        }
        catch (Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
        }
    }

    public void RequestTreasureShipGameBuyDice()
    {
        if (isRequesting)
            return;
        isRequesting = true;

        GameMgr.Instance.rpc.Call("gs_buy_dice_num", null, OnRequestTreasureShipGameBuyDice);
    }

    public void OnRequestTreasureShipGameBuyDice(JSONObject json)
    {
        isRequesting = false;

        // Unlike the other JSON callbacks, this one has no try block, so a malformed reply throws
        // out of the callback after the flag is already cleared.
        int fState = (int)json[0].n;
        if (fState == 0)
        {
            // On success, reply[1][0] is the new credit total and reply[1][1] is the info array.
            // The credit is set before the info is merged and before both events are sent.
            GameMgr.Instance.LocalPlayerInfo.Credit = (int)json[1][0].n;
            gameInfo.setInfo(json[1][1]);
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.UI_TREASURE_SHIP_REFRESH_CASH, 0/*dummy*/));
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_INFO_REFRESH, 0));
        }
    }

    public void RequestTreasureShipGameDoDice(int times)
    {
        if (isRequesting)
            return;

        isRequesting = true;
        // The roll count is the only argument. ProtocolProxy builds the ProtoGameInfo reply
        // through ParseFromJSON before this class's callback runs.
        ProtocolProxy.Request<ProtoGameInfo>("gs_dice", new object[] { times }, OnRequestTreasureShipGameDoDice);
    }

    public void OnRequestTreasureShipGameDoDice(ProtoGameInfo response)
    {
        isRequesting = false;
        // On a zero result, the reward items are processed first. The whole response then replaces
        // the singleton's gameInfo, so any field the reply omitted is back to its constructor
        // default.
        if (response.Result == 0)
        {
            RewardProcess.ProcessReward(RewardFrom.TreasureShipGame, response.items, false);
            instance.gameInfo = response;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_INFO_REFRESH, 0));
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_REFRESH_BYDOCE, 0));
        }
    }

    /// <summary>
    /// This is the same as RequestTreasureShipGameDoDice except for the server call name; both
    /// callbacks raise the same pair of events.
    /// </summary>
    public void RequestTreasureShipGameDoDiceWithBoss(int times)
    {
        if (isRequesting)
            return;

        isRequesting = true;
        ProtocolProxy.Request<ProtoGameInfo>("gs_dice_with_boss", new object[] { times }, OnRequestTreasureShipGameDoDiceWithBoss);
    }

    public void OnRequestTreasureShipGameDoDiceWithBoss(ProtoGameInfo response)
    {
        isRequesting = false;
        if (response.Result == 0)
        {
            RewardProcess.ProcessReward(RewardFrom.TreasureShipGame, response.items, false);
            instance.gameInfo = response;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_INFO_REFRESH, 0));
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_REFRESH_BYDOCE, 0));
        }
    }

    public void RequestTreasureShipGameGetMinimumRewards()
    {
        if (isRequesting)
            return;
        isRequesting = true;

        // Sends an empty argument array. The callback processes rewards without the extra false
        // argument the dice callbacks pass, and raises only the info-refresh event.
        ProtocolProxy.Request<ProtoGameInfo>("gs_get_dice_minimum_rewards", new object[0], OnRequestTreasureShipGameGetMinimumRewards);
    }

    public void OnRequestTreasureShipGameGetMinimumRewards(ProtoGameInfo response)
    {
        isRequesting = false;
        if (response.Result == 0)
        {
            RewardProcess.ProcessReward(RewardFrom.TreasureShipGame, response.items);
            instance.gameInfo = response;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_INFO_REFRESH, 0));
        }
    }

    //call captain
    public void RequestTreasureShipGameCallCaptain()
    {
        if (isRequesting)
            return;
        isRequesting = true;

        // Success merges the new info and raises the opponent-talk event with data 1.
        GameMgr.Instance.rpc.Call("gs_dice_call_captain", null, OnRequestTreasureShipGameCallCaptain);
    }

    public void OnRequestTreasureShipGameCallCaptain(JSONObject json)
    {
        isRequesting = false;

        try
        {
            int fState = (int)json[0].n;
            if (fState == 0)
            {
                JSONObject data = json[1];
                gameInfo.setInfo(data);
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_INFO_REFRESH, 0));
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventEnum.MSG_TREASURE_SHIP_GAME_OPP_TALK, 1));
            }
            else
            {
                Log.E("OnRequestTreasureShipGameInfo result: {0}", fState.ToString());
                UIManager.Instance.DealServerErrorMessage(fState);
            }
        }
        catch (Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
        }
    }

    //reset
    public void RequestReset()
    {
        if (isRequesting)
            return;
        isRequesting = true;

        // A successful reset changes nothing locally; gameInfo keeps its old values until a later
        // request refreshes it.
        GameMgr.Instance.rpc.Call("gs_reset_dice_game", new object[0], OnRequestReset);
    }

    public void OnRequestReset(JSONObject json)
    {
        isRequesting = false;

        try
        {
            int fState = (int)json[0].n;
            if (fState == 0)
            {
            }
            else
            {
                Log.E("OnRequestTreasureShipGameInfo result: {0}", fState.ToString());
                UIManager.Instance.DealServerErrorMessage(fState);
            }
        }
        catch (Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
        }
    }

    /// <summary>
    /// An empty list passes, and otherwise any single condition that holds is enough. For example,
    /// with "level 30" or "VIP 5", a level-20 player at VIP 6 passes.
    /// </summary>
    public bool CheckCallCaptainConditions()
    {
        if (CallCaptainConditions.Count == 0) return true;
        for (int i = 0; i < CallCaptainConditions.Count; ++i)
        {
            if (CheckCondition(CallCaptainConditions[i]))
                return true;
        }
        return false;
    }

    public bool CheckPlayTenTimesConditions()
    {
        if (PlayTenTimesConditions.Count == 0) return true;
        for (int i = 0; i < PlayTenTimesConditions.Count; ++i)
        {
            if (CheckCondition(PlayTenTimesConditions[i]))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Types 1, 2, 6 and 7 compare the player's level, star total, tower FlageCount or VIP level
    /// against argument. Types 12 and 13 test for a passed scene or dungeon. Types 3, 4, 5, 8, 9
    /// and any unlisted type always yield false.
    /// </summary>
    private bool CheckCondition(ConditionParam param)
    {
        LocalPlayerInfoData localPlayerData = GameMgr.Instance.LocalPlayerInfo;
        bool has_conditon = false;

        switch (param.type)
        {
            case 1:
                has_conditon = localPlayerData.Level >= param.argument;
                break;
            case 2:
                has_conditon = localPlayerData.SceneMgr.GetStar() >= param.argument;
                break;
            case 3:
            case 4:
            case 5:
                break;
            case 6:
                has_conditon = localPlayerData.TowerMgr.FlageCount >= param.argument;
                break;
            case 7:
                has_conditon = localPlayerData.VIPLv >= param.argument;
                break;
            case 8:
            case 9:
                break;
            case 12:
                // The map id is the argument divided by 10000, and the scene is looked up by the
                // full argument. For example, 120305 looks up map 12, scene 120305.
                int mapId = param.argument / 10000;
                if (localPlayerData.SceneMgr.GetSceneItem(mapId, param.argument) == null)
                {
                    has_conditon = false;
                }
                else
                {
                    has_conditon = localPlayerData.SceneMgr.GetSceneItem(mapId, param.argument).HasPassed;
                }
                break;
            case 13:
                // Type 13 looks up argument as a scene of the common scene type and exArgument as
                // a dungeon inside it. It holds only when both exist and the dungeon's HasPassed
                // is 1.
                SceneItem sitem = localPlayerData.SceneMgr.GetSceneItem(SceneData.SCENE_TYPE_COMMON, param.argument);
                if (sitem != null)
                {
                    DungeonItem dItem = sitem.GetDungeonItem(param.exArgument);
                    if (dItem != null && dItem.HasPassed == 1)
                    {
                        has_conditon = true;
                    }
                }
                break;
        }
        return has_conditon;
    }

    /// <summary>
    /// Builds the display text for one condition, using the same type numbers as CheckCondition.
    /// Type 1 with argument 30 gives "LV30", and type 7 with 5 gives "VIP5". Types with no case
    /// produce an empty string.
    /// </summary>
    private string GetDes(ConditionParam param)
    {
        string fDes = string.Empty;
        switch (param.type)
        {
            case 1:
                fDes = "LV" + param.argument;
                break;
            case 2:
                // The star text shows the required star count from the argument.
                fDes = param.argument + KeywordsMgr.T("NOTICE_STAR");
                break;
            case 3:
            case 4:
            case 5:
                break;
            case 6:
                fDes = param.argument + KeywordsMgr.T("");
                break;
            case 7:
                fDes =  "VIP" + param.argument;
                break;
            case 8:
            case 9:
                break;
            case 12:
                // Only the last two digits of the argument choose the number word. For example,
                // 120305 % 100 is 5, so MSG_NUMBER_5 is formatted into the pass-scene text. An
                // argument ending in 00 leaves the text empty.
                int mdId = param.argument % 100;
                if (mdId > 0)
                {
                    fDes = string.Format(KeywordsMgr.T("MSG_WORLDMAP_PASS_SCENE"), KeywordsMgr.T("MSG_NUMBER_" + mdId));
                }
                break;
            case 13:
                // A temporary dungeon item is built from the scene and dungeon ids only so that
                // its name can be read.
                DungeonItem dItem = new DungeonItem(param.argument, param.exArgument, true);
                fDes = KeywordsMgr.T("NOTICE_PASS") + dItem.Name;
                dItem = null;
                break;
        }
        return fDes;
    }

    /// <summary>
    /// Joins the texts with the "or" keyword and always appends the lock keyword. For example,
    /// "LV30" and "VIP5" become "LV30" + OR + "VIP5" + LOCK, and an empty list returns just the
    /// lock keyword.
    /// </summary>
    public string GetCallCaptainConditionsDes()
    {
        string rslt = string.Empty;
        for (int i = 0; i < CallCaptainConditions.Count; ++i)
        {
            if (i != 0)
                rslt += KeywordsMgr.T("MSG_RESOURCE_OR");
            rslt += GetDes(CallCaptainConditions[i]);
        }
        rslt += KeywordsMgr.T("NOTICE_LOCK");
        return rslt;
    }

    public string GetPlayTenTimesConditionsDes()
    {
        string rslt = string.Empty;
        for (int i = 0; i < PlayTenTimesConditions.Count; ++i)
        {
            if (i != 0)
                rslt += KeywordsMgr.T("MSG_RESOURCE_OR");
            rslt += GetDes(PlayTenTimesConditions[i]);
        }
        rslt += KeywordsMgr.T("NOTICE_LOCK");
        return rslt;
    }

    /// <summary>
    /// Remaining calls are the VIP row's maximum minus today's calls, floored at 0. With a maximum
    /// of 3 and 1 used, the result is 2; with 5 used, it is 0. A missing VIP row gives 0.
    /// </summary>
    public int GetCallCaptainRemainTimes()
    {
        var vip = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
        if (vip == null)
        {
            return 0;
        }
		int remainTimes = Mathf.Max(vip.TreasureShipGameCallCaptainMaxTimes - gameInfo.todayCallCaptainTimes, 0);
		return remainTimes;
    }

    /// <summary>
    /// Returns the index of the first element greater than Key, or Count when none is. For [10, 20,
    /// 30]: key 5 gives 0, key 15 gives 1, and key 30 gives 3. An empty list gives 1, not 0.
    /// </summary>
    public int RangeIndex(List<long> SrcList, long Key)
    {
        bool Check = false;
        int index = 0;
        for (int i=0; i < SrcList.Count; i++)
        {
            index = i;
            if (SrcList[i] > Key)
            {
                Check = true;
                break;
            }
        }
        if (!Check)
            index += 1;
        return index;
    }

    /// <summary>
    /// These public fields hold GetFreeDiceInfo's results. Some branches leave TakeTime and NextDay
    /// untouched, so those fields can keep values from an earlier call.
    /// </summary>
    public long RemainingSeconds;
    public bool NextDay;
    public DateTime TakeTime;
    public int RemainingTimes;
    public int MaxTimes;
    public void GetFreeDiceInfo()
    {
        // The last free-dice take is converted from a Unix timestamp to local time so it can be
        // compared with today's slot times.
        DateTime nowDt      = TimeSync.LocalDateTime;
        DateTime LastDt     = TimeSync.ToLocalTime(DateTimeUtil.fromUTP(gameInfo.freeDiceTimeStamp));
        var table = DataTableMgr.Instance.GetTreasureShipGameCommonInfoTable();
        List<int> FreeDiceTimeList = table.FreeDiceTimeList;
        List<DateTime> TimeList = new List<DateTime>();
        int hour, min;
        for (int i = 0; i < FreeDiceTimeList.Count; i++)
        {
            // Each table entry is minutes after midnight, so 90 becomes a slot at 01:30 on today's
            // date.
            hour = FreeDiceTimeList[i] / 60;
            min = FreeDiceTimeList[i] % 60;
            DateTime dt = new DateTime(nowDt.Year, nowDt.Month, nowDt.Day, hour, min, 0, DateTimeKind.Utc);
            TimeList.Add(dt);
        }
        TimeList.Sort();
        int TotalCount = TimeList.Count;
        MaxTimes = TotalCount;
        // Both values are indexes of the latest slot strictly before the given moment, or -1 when
        // no slot today is earlier.
        int lastDiceTimeIndex = TimeList.FindLastIndex((DateTime a) => { return a < LastDt; });
        int NowDiceTimeIndex = TimeList.FindLastIndex((DateTime a) => { return a < nowDt; });
        // The slot list must not be empty, because this branch reads TimeList[0]. Before the first
        // slot, no dice are available and the wait runs until that slot.
        if (NowDiceTimeIndex < 0)  // before the first time of today
        {
            TakeTime = TimeList[0];
            RemainingSeconds = (long)TakeTime.Subtract(nowDt).TotalSeconds;
            RemainingTimes = 0;
        }
        else
        {
            // A slot has passed since the last take. For example, with slots 08:00, 12:00 and
            // 18:00, a current time of 13:00 gives now-index 1. A last take at 09:00 gives
            // last-index 0, so RemainingTimes is 3 - 1 = 2 with no wait.
            if (lastDiceTimeIndex < NowDiceTimeIndex)
            {
                RemainingSeconds = 0;
                RemainingTimes = TotalCount - NowDiceTimeIndex;
            }
            else
            {
                // The current slot was already used, so the wait runs to the next one. For
                // example, at 13:00 after a take at 12:30, the next slot is 18:00 and the wait is
                // 18000 seconds.
                if (NowDiceTimeIndex < TotalCount -1)  //next time
                {
                    TakeTime = TimeList[NowDiceTimeIndex + 1];
                    NextDay = false;
                    RemainingSeconds = (long)TakeTime.Subtract(nowDt).TotalSeconds;
                }
                else  // first time of next day
                {
                    // After the day's last slot has been used, the next chance is the first slot
                    // of the following day.
                    TakeTime = TimeList[0].AddDays(1);
                    RemainingSeconds = (long)TakeTime.Subtract(nowDt).TotalSeconds;
                    NextDay = true;
                }
                RemainingSeconds += 5; //5s is Buffer;
                RemainingTimes = 0;
            }
        }
    }

    /// <summary>
    /// Carries one game state snapshot, filled either field by field from an info array or
    /// wholesale by ParseFromJSON from a full dice reply.
    /// </summary>
    public class ProtoGameInfo : ProtoBase
    {
        public int currentDiceCount;
        public int lastRefreshTimestamp;
        public int currentOppoIndex;
        public int minimumPercent;
        public int buyDiceTimes;
        public long freeDiceTimeStamp;
        public int totalDiceTimes;
        public int todayCallCaptainTimes;
        public int GetDiceNumber;
        public BitArray winResult;
        public ProtoItemInfo[] items;
        public ProtoItemInfo[] itemEveryTime;
        public List<int> oppoEveryTime;

        public ProtoGameInfo()
        {
            currentDiceCount = 0;
            lastRefreshTimestamp = 0;
            currentOppoIndex = 0;
            minimumPercent = 0;
            buyDiceTimes = 0;
            freeDiceTimeStamp = 0;
            totalDiceTimes = 0;
            winResult = null;
            items = null;
            itemEveryTime = null;
            GetDiceNumber = 0;
        }
        /// <summary>
        /// Reads a positional array. Index 0 is the dice count, 1 the refresh timestamp, 2 the
        /// opponent index, 3 the minimum percent, 4 the buy count, 5 the free-dice timestamp and 6
        /// the total dice. Index 7 is skipped, and index 8 is today's call-captain count.
        /// </summary>
        public void setInfo(JSONObject json)
        {
            int index = 0;
            currentDiceCount = (int)json[index++].n;
            VirtualItem budget = VirtualItem.Creator((int)eCurrencyType.Item, (int)eCurrencyType.CURRENCY_GEM, currentDiceCount);            
            // GetDiceNumber is the change in dice count, computed before the inventory is
            // overwritten. For example, holding 4 with a new count of 7 gives 3. Swapping these
            // two lines would always give 0.
            GetDiceNumber = currentDiceCount - GameMgr.Instance.LocalPlayerInfo.GetItemCount((int)eCurrencyType.Item, (int)eCurrencyType.CURRENCY_GEM);
            GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(budget);

            lastRefreshTimestamp = (int)json[index++].n;
            currentOppoIndex = (int)json[index++].n;
            minimumPercent = (int)json[index++].n;
            buyDiceTimes = (int)json[index++].n;
            freeDiceTimeStamp = json[index++].n;
            totalDiceTimes = (int)json[index++].n;
            ++index;
            todayCallCaptainTimes = (int)json[index++].n;
        }

        void setItem(JSONObject json)
        {
            items = ProtoItemInfo.ParseArray(json);
        }

        void setWinResult(JSONObject json)
        {
            // Each entry maps to one bit: 1 becomes true and any other value becomes false.
            winResult = new BitArray(json.Count);
            for (int i = 0; i < json.Count; ++i)
            {
                winResult.Set(i, (int)json[i].n == 1 ? true : false);
            }
        }

        void setItemEveryTime(JSONObject json)
        {
            itemEveryTime = ProtoItemInfo.ParseArray(json);
        }

        void setOppoEveryTime(JSONObject json)
        {
            // An empty array sets oppoEveryTime to null rather than to an empty list.
            if (json.Count > 0)
            {
                oppoEveryTime = new List<int>(json.Count);
                for (int i = 0; i < json.Count; ++i)
                {
                    oppoEveryTime.Add((int)json[i].n);
                }
            }
            else
            {
                oppoEveryTime = null;
            }
        }

        /// <summary>
        /// Element 0 is the status. On success, element 1 holds up to six parts applied in order,
        /// and a shorter array leaves the later fields at their constructor defaults. A non-zero
        /// status is only logged and still returns true; only an exception returns false.
        /// </summary>
        public override bool ParseFromJSON(JSONObject json)
        {
            try
            {
                int fState = (int)json[0].n;
                if (fState == 0)
                {
                    JSONObject arr = json[1];
                    if (arr.Count > 0)
                        setInfo(arr[0]);
                    if (arr.Count > 1)
                        setItem(arr[1]);
                    if (arr.Count > 2)
                        setWinResult(arr[2]);
                    if (arr.Count > 3)
                        setItemEveryTime(arr[3]);
                    if (arr.Count > 4)
                        setOppoEveryTime(arr[4]);
                    // A sixth part, when present, overwrites the player's credit directly.
                    if (arr.Count > 5)
                        GameMgr.Instance.LocalPlayerInfo.Credit = (int)arr[5].n;
                }
                else
                {
                    Log.d("response error: result id {0}", fState);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.E("protocol parse from json error : {0}, {1}",e.StackTrace, e.Message);
                return false;
            }
        }
    }
}
