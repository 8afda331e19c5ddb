/*
 * Holds the client-side state of the adventure transcript mode and exchanges it with the server
 * over RPC: opened scenes with their dungeon progress, sweep timers and rewards, treasure boxes,
 * and rank data. Request methods check and set the shared mbRequesting flag, then send a named
 * call. Their handlers clear the flag, parse the JSON or proto reply into the dictionaries below
 * and dispatch a CoreEvent carrying the result code. A scene list reply chains scene opening, the
 * sweep list and box status requests. The scene dictionary it fills is what the progress, sweep
 * and box queries read, and several sweep calculations read totals cached by
 * GetCurrentSweepRemainTime or GetCurrentSweepTotalTime, so those must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TheWorldOfAdventureData
{
    /// <summary>
    /// Single busy flag shared by every request in the class. Request methods refuse to send while
    /// it is true and set it before sending; their handlers or timeout listeners clear it. Handlers
    /// that chain another request clear it again right before the call so the guard lets it
    /// through, which means more than one call can be outstanding at once.
    /// </summary>
    private bool mbRequesting = false;
    /// <summary>
    /// Transcript type sent as the first argument of most calls. It is also used to drop scenes of
    /// other types from the scene list and passed as the extra value of several CoreEvents.
    /// </summary>
    private const int mSceneType = (int)EnumInfo.TranscriptType.TheWorldOfAdventure;
    /// <summary>
    /// Id passed to open_new_scene. OnRequestOpenNewScene builds its AdventureSceneItem from this
    /// id, not from the reply, so it has to stay unchanged while that call is pending.
    /// </summary>
    private int mRequestSceneId;
    /// <summary>
    /// True from a successful start_scene reply until RequestEndDungeon runs; RequestStartDungeon
    /// refuses to send while it is set.
    /// </summary>
    private bool mStartedBattle;

    //扫荡相关
    private int mSweepRemainTime;
    /// <summary>
    /// Sum of IntervalSecond over all swept scenes. Only the all-scenes paths of
    /// GetCurrentSweepRemainTime and GetCurrentSweepTotalTime write it, and the sweep progress,
    /// reward and cost calculations read it. It keeps its previous value when those methods return
    /// early.
    /// </summary>
    private int mSweepTotalTime;
    /// <summary>
    /// LastSweepTime of the sweeping entry found by GetCurrentSweepRemainTime, in server seconds;
    /// GetCurrentAdventureSweepScene measures elapsed sweep time from it.
    /// </summary>
    private long mSweepStartTime;
    private int mSweepRemainCount;

    /// <summary>
    /// Mirrors the integer status the server sends in each AdventureSweepInfo.CurrentSweepStatus;
    /// methods cast between the two when comparing.
    /// </summary>
    public enum SweepStatus
    {
        Error = -1,
        NotSweep = 0,                  //未扫荡 
        Sweeping = 1,                  //扫荡中
        GotReward = 2,                 //已领取扫荡奖励
        FinishSweep = 3,               //扫荡完成
    }

    private int mCurrentScore = 0;
    /// <summary>
    /// Rank of the local player from the latest rank reply; -1 until one arrives.
    /// </summary>
    private int mCurrentSelfRank = -1;
    private AdventureDungeonItem mCurrentSelectedDungeon = null;
    private AdventureSceneItem mCurrentSelectedScene = null;
    /// <summary>
    /// Stays null until OnGetTopScoreRankInfo succeeds.
    /// </summary>
    private AdventurePlayerRankInfo mSailingTopRankInfo = null;

    public AdventurePlayerRankInfo SailingTopRankInfo
    {
        get { return mSailingTopRankInfo; }
    }

    /// <summary>
    /// The public setter lets outside code set or clear the shared busy flag, which blocks or
    /// unlocks every request method of this class at once.
    /// </summary>
    public bool BRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    public bool StartedBattle
    {
        get { return mStartedBattle; }
        set { mStartedBattle = value; }
    }

    public AdventureSceneItem CurrentSelectedScene
    {
        get { return mCurrentSelectedScene; }
        // Null is ignored, so the selection can't be reset to null. A non-null scene is also
        // pushed to SceneMgr.CurSceneItem, keeping the scene manager in step with this selection.
        set
        {
            if (value != null)
            {
                mCurrentSelectedScene = value;
                GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem = mCurrentSelectedScene.SceneItem;
            }
        }
    }

    public AdventureDungeonItem CurrentSelectedDungeon
    {
        get { return mCurrentSelectedDungeon; }
        // Writes the dungeon into SceneMgr.CurSceneItem.CurrentDungeon, so a current scene item
        // must already exist there; CurrentSelectedScene sets it. Null values are ignored.
        set
        {
            if (value != null)
            {
                mCurrentSelectedDungeon = value;
                GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon = mCurrentSelectedDungeon.DungeonItem;
            }
        }
    }

    #region 扫荡相关

    //扫荡数据结构
    private Dictionary<int, AdventureSweepInfo> mCurrentAdventureSweepInfoDic = new Dictionary<int, AdventureSweepInfo>();  //(scene, sceneinfo)
    /// <summary>
    /// For each swept scene id, holds the dungeon list of a freshly built AdventureSceneItem; it is
    /// rebuilt together with mCurrentAdventureSweepInfoDic. The sweep timing methods walk its keys
    /// in enumeration order and treat that as the order in which scenes are swept.
    /// </summary>
    private Dictionary<int, List<AdventureDungeonItem>> mCurrentAdventureSweepDataDic = new Dictionary<int, List<AdventureDungeonItem>>();

    //扫荡最终获得的奖励
    private Dictionary<int, List<VirtualItem>> mAdventureSweepFinalReward = new Dictionary<int, List<VirtualItem>>();
    #endregion

    //副本结算奖励
    private Dictionary<int, List<VirtualItem>> mCurrentDungeonReward = new Dictionary<int, List<VirtualItem>>();

    #region  宝箱相关
    //宝箱数据结构
    private Dictionary<int, List<AdventureRandomBoxInfo>> mGetAdventureRandomBoxInfoDic = new Dictionary<int, List<AdventureRandomBoxInfo>>();
    //开宝箱奖励列表
    private List<VirtualItem> mRandomBoxRewardList = new List<VirtualItem>();
    #endregion

    //排行榜相关
    private List<AdventurePlayerRankInfo> mAdventureRankInfoList = new List<AdventurePlayerRankInfo>();
    private AdventurePlayerRankInfo mCurrentPlayerRankInfo = new AdventurePlayerRankInfo();

    //副本关卡数据
    private Dictionary<int, AdventureSceneItem> mSceneItemDic = new Dictionary<int, AdventureSceneItem>();
    /// <summary>
    /// Only guards Dispose against running twice; nothing else reads it.
    /// </summary>
    private bool mbDisposed = false;
    /// <summary>
    /// Set after the first successful scene list reply. From then on RequestSceneList skips
    /// refetching while the last scene still has dungeons left.
    /// </summary>
    public bool hasGetSceneList = false;
    /// <summary>
    /// Battle token from the start_scene reply, returned to the server with balance_scene.
    /// </summary>
    private string mToken = string.Empty;
    /// <summary>
    /// Outcome passed to RequestEndDungeon. Only the value 1 makes OnRequestEndDungeon mark the
    /// dungeon passed and unlock the next one.
    /// </summary>
    private int mWon = 0;
    /// <summary>
    /// Scene and dungeon of the random box being opened, rewarded or topped up. The handlers look
    /// the box up with these, since they read no ids from their replies.
    /// </summary>
    private int mOpenBoxSceneId = -1;
    private int mOpenBoxDungeonId = -1;

    //领取宝箱相关
    private int mGetBoxSceneId = -1;
    /// <summary>
    /// Target of the box reward requests. The whole-scene reward handler reads only mGetBoxSceneId;
    /// the single-dungeon handler reads both to mark that dungeon's box taken.
    /// </summary>
    private int mGetBoxDungeonId = -1;

    public TheWorldOfAdventureData()
    {
    }

    /// <summary>
    /// Returns the live list. Both the sailing and the adventure rank replies clear and refill it,
    /// so it holds whichever of those arrived last.
    /// </summary>
    public List<AdventurePlayerRankInfo> AdventureRankInfoList
    {
        get { return mAdventureRankInfoList; }
    }

    //获取我的排名
    public int CurrentSelfRank
    {
        get { return mCurrentSelfRank; }
    }

    //获取当前积分数量
    public int CurrentScore
    {
        get { return mCurrentScore; }
    }

    /// <summary>
    /// Releases nothing; it only records that it ran, so a second call returns at once.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }
        mbDisposed = true;
    }

    #region 跳转场景关卡信息

    /// <summary>
    /// 获取民间见闻副本列表
    /// </summary>
    /// <returns></returns>
    [NoToLua]
    public List<AdventureSceneItem> GetAdventureSceneItemList()
    {
        // Copies the scene values out of mSceneItemDic and sorts them with AdventureSceneItem's
        // own comparison. Callers get a new list each time, and the progress queries below rely on
        // this sorted order.
        List<AdventureSceneItem> list = new List<AdventureSceneItem>();
        if (mSceneItemDic != null)
        {
            foreach (KeyValuePair<int, AdventureSceneItem> tmpEntry in mSceneItemDic)
            {
                list.Add(tmpEntry.Value);
            }
        }
        list.Sort();
        return list;
    }

    /// <summary>
    /// 根据奖励类型获取副本奖励物品列表
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    [NoToLua]
    public List<VirtualItem> GetRewardByRewardType(EnumInfo.DungeonRewardType type)
    {
        // TryGetValue overwrites the local with null when the type is absent. The freshly made
        // list is then discarded, and callers receive null for a reward type that has no entry.
        List<VirtualItem> list = new List<VirtualItem>();
        mCurrentDungeonReward.TryGetValue((int)type, out list);
        return list;
    }

    /// <summary>
    /// 获取民间见闻副本列表
    /// </summary>
    /// <returns></returns>
    [NoToLua]
    public int RequestSceneList()
    {
        // Returns 1 while busy, 2 when a list was already fetched and no refresh is needed, and 0
        // once get_scene_info is sent.
        if (mbRequesting)
        {
            return 1;
        }

        if (hasGetSceneList)
        {
            List<AdventureSceneItem> tmpList = GetAdventureSceneItemList();
            // A refetch is needed only when the cached list is empty or its last sorted scene
            // reports all dungeons passed, because only then may a further scene need opening;
            // otherwise the cached data is kept.
            if (tmpList.Count > 0 && !tmpList[tmpList.Count - 1].IsAllDungeonPassed(EnumInfo.DungeonOpenStatus.Passed))
            {
                return 2;
            }
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_scene_info", new object[] { mSceneType }, new SelreNo.SelreNoCallback(OnRequestSceneList));

        return 0;
    }

    /// <summary>
    /// 响应获取副本关卡信息的结果
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestSceneList(JSONObject response)
    {
        // Handles get_scene_info. The success payload is an object keyed by scene id string. Each
        // value is keyed by dungeon id string and holds an array of status, enter count, sweep
        // count and last enter time. Scenes are rebuilt from scratch and only the opened ones are
        // kept.
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            hasGetSceneList = true;
            // An empty map means nothing is opened yet, so the first scene is requested and the
            // event fired. The sweep list and box status requests further down are not sent on
            // this path.
            if (response[1].Count == 0)
            {
                RequestOpenFirstScene();
                Log.d("The Scene OnReqest is enpty!");
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqSceneInfo, result, mSceneType));
                return;
            }

            JSONObject dataRoot = response[1];
            if (dataRoot == null)
            {
                Log.d("The World Of Adventure OnReqest is enpty!");
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqSceneInfo, result, mSceneType));
                return;
            }

            if (mSceneItemDic == null)
            {
                mSceneItemDic = new Dictionary<int, AdventureSceneItem>();
            }
            else
            {
                mSceneItemDic.Clear();
            }

            List<AdventureSceneItem> list = new List<AdventureSceneItem>();
            for (int tmpIndexOne = 0; tmpIndexOne < dataRoot.Count; tmpIndexOne++)
            {
                string sceneIdStr = dataRoot.keys[tmpIndexOne];
                JSONObject adventureDungeonJson = dataRoot.list[tmpIndexOne];
                AdventureSceneItem adventureSceneItem = new AdventureSceneItem(int.Parse(sceneIdStr));
                
                // The constructor resolves the scene's config; scenes of another transcript type
                // are skipped.
                if(adventureSceneItem.SceneItem.Type != mSceneType)
                {
                    continue;
                }

                for (int tmpIndexTwo = 0; tmpIndexTwo < adventureDungeonJson.Count; tmpIndexTwo++)
                {
                    // Dungeon ids the scene does not know return null and are ignored.
                    AdventureDungeonItem dungeonItem = adventureSceneItem.GetAdventureDungeonItem(int.Parse(adventureDungeonJson.keys[tmpIndexTwo]));
                    if (dungeonItem == null)
                    {
                        continue;
                    }
                    JSONObject dataJson = adventureDungeonJson.list[tmpIndexTwo];
                    dungeonItem.DungeonStatus = (int)dataJson[0].n;
                    dungeonItem.EnterNum = (int)dataJson[1].n;
                    dungeonItem.SweepNum = (int)dataJson[2].n;
                    dungeonItem.LastEnterTime = (int)dataJson[3].n;
                }
                list.Add(adventureSceneItem);
            }

            // Sorting first lets the loop below stop at the first scene whose dungeons all report
            // NotOpen, so only the opened prefix is kept. Example: sorted scenes A, B, C, D with C
            // not opened give A and B; D is dropped even if it has progress.
            list.Sort();

            List<AdventureSceneItem> finalList = new List<AdventureSceneItem>();
            foreach (AdventureSceneItem tmpAdventureSceneItem in list)
            {
                if(tmpAdventureSceneItem.IsAllDungeonPassed(EnumInfo.DungeonOpenStatus.NotOpen))
                {
                    break;
                }
                mSceneItemDic.Add(tmpAdventureSceneItem.SceneItem.Id, tmpAdventureSceneItem);
                finalList.Add(tmpAdventureSceneItem);
            }

            // 最后一个副本通关，开启下一个副本			
            if (finalList.Count == 0)
            {
                // No opened scene survived the filter, so the first scene is requested.
                // RequestOpenNewScene sets the busy flag, and it is cleared at once so the
                // requests below can still be sent.
                RequestOpenFirstScene();
                mbRequesting = false;
            }
            else if (finalList.Count > 0 && finalList[finalList.Count - 1].IsAllDungeonPassed(EnumInfo.DungeonOpenStatus.Passed))
            {
                // When the last kept scene is fully passed, the next scene of this type is asked
                // to open; RequestOpenNewScene itself skips ids already present.
                SceneItem tmpSceneItem = TranscriptTool.Instance.GetNextSceneItem((int)EnumInfo.TranscriptType.TheWorldOfAdventure, finalList[finalList.Count - 1].SceneItem.Id);
                if (tmpSceneItem != null)
                {
                    RequestOpenNewScene(tmpSceneItem.Id);
                    mbRequesting = false;
                }
            }

            // Cleared before each chained call because the previous request set it. The sweep list
            // and box status requests are then sent without waiting for earlier replies.
            mbRequesting = false;
            RequestGetAdventureSweepList();

            mbRequesting = false;
            RequestGetAdventureBoxInfo();
        }

        //fire event
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqSceneInfo, result, mSceneType));
    }

    /// <summary>
    /// 请求开启第一个可玩关卡
    /// </summary>
    [NoToLua]
    private void RequestOpenFirstScene()
    {
        // Passes -1 as the current scene id to get the scene to open when none is held; nothing is
        // sent if TranscriptTool returns null.
        SceneItem tmpSceneItem = TranscriptTool.Instance.GetNextSceneItem((int)EnumInfo.TranscriptType.TheWorldOfAdventure, -1);
        if (tmpSceneItem != null)
        {
            RequestOpenNewScene(tmpSceneItem.Id);
        }
    }

    /// <summary>
    /// 请求开启新关卡
    /// </summary>
    /// <param name="id"></param>
    [NoToLua]
    private void RequestOpenNewScene(int id)
    {
        Log.d("type:{0},id:{1}", mSceneType, id);

        // Skips while busy or when the scene is already in mSceneItemDic, so a scene is opened at
        // most once per load of the dictionary.
        if (mbRequesting)
        {
            return;
        }
        if (mSceneItemDic.ContainsKey(id))
        {
            return;
        }

        mRequestSceneId = id;
        mbRequesting = true;

        GameMgr.Instance.rpc.DesCall("open_new_scene", new object[] { mSceneType, id }, new SelreNo.SelreNoCallback(OnRequestOpenNewScene));
    }

    /// <summary>
    /// 响应开启新关卡消息
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestOpenNewScene(JSONObject response)
    {
        // Handles open_new_scene. Reply entries are keyed by dungeon id string and use the same
        // four-value arrays as the scene list. Each is matched to a dungeon of a scene item
        // freshly built from mRequestSceneId; dungeons missing from the reply keep their
        // constructor values.
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            JSONObject dataRoot = response[1];
            AdventureSceneItem tmpSceneItem = new AdventureSceneItem(mRequestSceneId);
            for (int tmpIndexOne = 0; tmpIndexOne < dataRoot.Count; tmpIndexOne++)
            {
                foreach (var tmpItem in tmpSceneItem.AdventureDungeonItems)
                {
                    if (int.Parse(dataRoot.keys[tmpIndexOne]) == tmpItem.DungeonItem.Id)
                    {
                        tmpItem.DungeonStatus = (int)dataRoot.list[tmpIndexOne][0].n;
                        tmpItem.EnterNum = (int)dataRoot.list[tmpIndexOne][1].n;
                        tmpItem.SweepNum = (int)dataRoot.list[tmpIndexOne][2].n;
                        tmpItem.LastEnterTime = (int)dataRoot.list[tmpIndexOne][3].n;
                        break;
                    }
                }
            }
            // Replaces an existing entry or adds a new one, so repeated replies for the same id
            // don't throw.
            if (mSceneItemDic.ContainsKey(mRequestSceneId))
            {
                mSceneItemDic[mRequestSceneId] = tmpSceneItem;
            }
            else
            {
                mSceneItemDic.Add(mRequestSceneId, tmpSceneItem);
            }

            // Box states are then requested; the busy flag is cleared first so that request is not
            // refused.
            mbRequesting = false;
            RequestGetAdventureBoxInfo();
        }
        //fire event
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqOpenNewScene, result, mSceneType));
    }
    #endregion

    #region 副本相关请求

    //请求副本
    public void RequestStartDungeon()
    {
        // Sends start_scene for the selected dungeon. Nothing is sent while busy, with no dungeon
        // selected, or while a battle is already marked started on the player's
        // TheWorldOfAdventureData.
        if (mbRequesting ||
             mCurrentSelectedDungeon == null)
        {
            return;
        }

        // 是否在小怪战斗中
        if (GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData.StartedBattle)
        {
            return;
        }

        mbRequesting = true;
        // The timeout listener clears the busy flag if the server stays silent. Both it and the
        // reply handler remove it, so it fires for at most one request.
        EventMgr.Instance.AddEventListener((int)CoreEvent.NetType.NetLongTimeNotResponse, OnNetStateOfStartDungeon);
        // Cleared so verify data from an earlier battle can't be reused; OnRequestStartDungeon
        // stores new data only when the reply carries some.
        BattleShareData.LastVerifyServerTeamData = null;

        // Arguments are the transcript type, the scene id (ScreenId), the dungeon id, a fixed 0
        // and the current team.
        GameMgr.Instance.rpc.DesCall(
            "start_scene",
            new object[]
            {
                (int)EnumInfo.TranscriptType.TheWorldOfAdventure,
                mCurrentSelectedDungeon.DungeonItem.ScreenId,
                mCurrentSelectedDungeon.DungeonItem.Id,
                0,
                TranscriptTool.Instance.GetCurrentTeam()
            },
            new SelreNo.SelreNoCallback(OnRequestStartDungeon));
    }

    /// <summary>
    /// Timeout path for start_scene: it drops the listener and unlocks requests without touching
    /// the battle state.
    /// </summary>
    [NoToLua]
    private void OnNetStateOfStartDungeon(CoreEvent evt)
    {
        EventMgr.Instance.RemoveEventListener((int)CoreEvent.NetType.NetLongTimeNotResponse, OnNetStateOfStartDungeon);
        mbRequesting = false;
    }

    //副本返回
    [NoToLua]
    private void OnRequestStartDungeon(JSONObject response)
    {
        // On success the reply's element [1] holds the battle token at [0][0] and, optionally,
        // team verify data at [1]. The started flag is set through the instance held by
        // LocalPlayerInfo.
        EventMgr.Instance.RemoveEventListener((int)CoreEvent.NetType.NetLongTimeNotResponse, OnNetStateOfStartDungeon);
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            JSONObject roundJson = response[1];

            mToken = roundJson[0][0].str;

            if (roundJson.Count > 1 && roundJson[1].Count > 0)
            {
                BattleShareData.LastVerifyServerTeamData = roundJson[1];
            }

            GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData.StartedBattle = true;
        }

        //fire event
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqStartDungeon, result));
    }

    // 开始副本后的结算（正常通关）
    public void RequestEndDungeon(int won)
    {
        // Sends balance_scene for the selected dungeon with the outcome. The started flag is
        // cleared before the ENABLE_REWARD_PROCESSOR check, so the battle state resets even when
        // no settlement is sent.
        if (mbRequesting || mCurrentSelectedDungeon == null)
        {
            return;
        }
        GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData.StartedBattle = false;

        mWon = won;

        // Verify data is uploaded only for a win with a CheckLevel of 2 or more. Example: won 1
        // with CheckLevel 2 sends LastBattleVerifyParam; won 0, or CheckLevel 1, sends null. With
        // no dungeon item the level stays 0.
        int verify = 0;

        if (mCurrentSelectedDungeon != null
            && mCurrentSelectedDungeon.DungeonItem != null)
        {
            verify = mCurrentSelectedDungeon.DungeonItem.CheckLevel;
        }

        // When the reward processor is disabled, no settlement request is sent, so nothing is left
        // pending: mbRequesting and the timeout listener are set only for a request.
        if (RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            mbRequesting = true;
            EventMgr.Instance.AddEventListener((int)CoreEvent.NetType.NetLongTimeNotResponse, OnNetStateOfEndDungeon);
            // The request carries the type, scene id, dungeon id, a fixed 0, the outcome, the
            // start token and the current team; the reply arrives as ProtoAdventureEndBattle.
            ProtocolProxy.Request<ProtoAdventureEndBattle>(
                "balance_scene",
                new object[]
                {
                    mSceneType,
                    mCurrentSelectedDungeon.DungeonItem.ScreenId,
                    mCurrentSelectedDungeon.DungeonItem.Id,
                    0,
                    won,
                    mToken,
                    TranscriptTool.Instance.GetCurrentTeam(),
                    won > 0 && verify >= 2 ? LogicBattleRecorder.LastBattleVerifyParam : null // 是否上传校验数据
                },
                new ResponseCallBack<ProtoAdventureEndBattle>(OnRequestEndDungeon), false);
        }
    }

    /// <summary>
    /// Timeout path for balance_scene; it only removes itself and clears the busy flag.
    /// </summary>
    [NoToLua]
    private void OnNetStateOfEndDungeon(CoreEvent evt)
    {
        EventMgr.Instance.RemoveEventListener((int)CoreEvent.NetType.NetLongTimeNotResponse, OnNetStateOfEndDungeon);
        mbRequesting = false;
    }

    //副本返回
    [NoToLua]
    private void OnRequestEndDungeon(ProtoAdventureEndBattle response)
    {
        // Handles balance_scene. On success it copies exp, level, gold and stamina from the reply,
        // replaces the stored battle rewards and, on a win, advances progress. ReqEndDungeon fires
        // whatever the result.
        mbRequesting = false;
        EventMgr.Instance.RemoveEventListener((int)CoreEvent.NetType.NetLongTimeNotResponse, OnNetStateOfEndDungeon);

        if (response.Result == 0)
        {
            LocalPlayerInfoData playerData = GameMgr.Instance.LocalPlayerInfo;
            InventoryData inventoryData = playerData.Inventory;
            playerData.CurrentExp = response.playerInfo.Exp;
            playerData.Level = response.playerInfo.Level;
            playerData.Gold = response.playerInfo.Golds;
            playerData.CurrentStamina = response.playerInfo.Stamina;
            playerData.StaminaTimeClock.LastTimeSeconds = (response.playerInfo.StaminaTime + 1);

            // Cleared first so GetRewardByRewardType returns only this settlement's lists and
            // nothing from an earlier battle, sweep or box.
            mCurrentDungeonReward.Clear();
                                  
            // Dungeon drops go through RewardProcess, and the returned list is merged by
            // UnRepetitionReward before being stored under DungeonDrop.
            List<VirtualItem> list = RewardProcess.AddRewardVirtualItemListReturnDifferent(response.dungeonDrops);
            mCurrentDungeonReward.Add((int)EnumInfo.DungeonRewardType.DungeonDrop, UnRepetitionReward(list));

            //随机宝箱
            List<VirtualItem> listBoxs = RewardProcess.TransformProtoItemInfoArrayToVirtualItemList(response.randomBoxs);
            mCurrentDungeonReward.Add((int)EnumInfo.DungeonRewardType.RandomBoxDrop, UnRepetitionReward(listBoxs));

            // The status literal 2 is the value the progress queries below test for a finished
            // dungeon.
            if (mWon == 1)
            {
                mCurrentSelectedDungeon.DungeonStatus = 2;
                // 最后一个副本通关，开启下一个副本
                if (mCurrentSelectedDungeon != null &&
                    TranscriptTool.Instance.IsLastDungeon(mCurrentSelectedDungeon.DungeonItem))
                {
                    // After the last dungeon of a scene, the next scene is opened if it isn't
                    // known yet. Box states are then refreshed by OnRequestOpenNewScene rather
                    // than here.
                    SceneItem tmpSceneItem = TranscriptTool.Instance.GetNextSceneItem((int)EnumInfo.TranscriptType.TheWorldOfAdventure, mCurrentSelectedDungeon.DungeonItem.ScreenId);
                    if (tmpSceneItem != null && !mSceneItemDic.ContainsKey(tmpSceneItem.Id))
                    {
                        RequestOpenNewScene(tmpSceneItem.Id);
                    }
                }
                else
                {
                    // Otherwise the next dungeon in the same scene is set to status 1 and box
                    // states are refreshed. That dungeon must already be loaded in mSceneItemDic,
                    // since the lookup result is used without a check.
                    DungeonItem tmpDungeonItem = TranscriptTool.Instance.GetNextDungeonItem(mCurrentSelectedDungeon.DungeonItem.ScreenId, mCurrentSelectedDungeon.DungeonItem.Id);
                    if (tmpDungeonItem != null)
                    {
                        AdventureDungeonItem tmpAdventureDungeonItem = GetAdventureDungeonItemById(tmpDungeonItem.Id);
                        tmpAdventureDungeonItem.DungeonStatus = 1;
                    }
                    mbRequesting = false;
                    RequestGetAdventureBoxInfo();
                }
            }
        }

        //fire event
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqEndDungeon, response.Result));
    }

    /// <summary>
    /// Applies a JSON reward list to the player and returns what was gained. Each entry is type,
    /// id, count, while VirtualItem.Creator takes id, type, count. A missing or JSON-null list
    /// returns null.
    /// </summary>
    [NoToLua]
    private List<VirtualItem> GetRewardVirtualItemList(JSONObject json)
    {
        if (json == null || json.IsNull)
        {
            return null;
        }

        List<VirtualItem> list = new List<VirtualItem>();
        for (int i = 0; i < json.Count; i++)
        {
            VirtualItem item = VirtualItem.Creator((int)json[i][1].n, (int)json[i][0].n, (int)json[i][2].n);
            LocalPlayerInfoData playerData = GameMgr.Instance.LocalPlayerInfo;
            InventoryData inventoryData = playerData.Inventory;
            // The gain is computed before the item is applied, so it compares against the previous
            // holding. Example: holding 3 with an entry of 5 lists a gain of 2; an entry of 3
            // lists nothing.
            VirtualItem itemDiffe = VirtualItem.Creator(item.ID, item.Type, item.Count - playerData.GetItemCount(item.ID, item.Type));

            // Base data and fellows have their own stores; everything else is written to the
            // inventory with SetItem.
            if (item.Type == (int)EnumInfo.ItemType.BaseData)
            {
                playerData.SetBaseData(item.ID, item.Count);
            }
            else if (item.Type == (int)EnumInfo.ItemType.Fellow)
            {
                PlayerActor fellow = PlayerActor.CreatePlayerActor(item.ID);
                GameMgr.Instance.LocalPlayerInfo.FellowInventory.AddFellow(fellow);
            }
            else
            {
                inventoryData.SetItem(item);
            }
            if (itemDiffe != null && itemDiffe.Count > 0)
            {
                list.Add(itemDiffe);
            }
        }
        return list;
    }

    #endregion

    #region AdventureSceneItem相关
    /// <summary>
    /// 根据关卡Id来获取对应的AdventureSceneItem
    /// </summary>
    /// <param name="sceneId"></param>
    /// <returns></returns>
    [NoToLua]
    public AdventureSceneItem GetAdventureSceneItemById(int sceneId)
    {
        // Returns null for scene ids that are not loaded.
        if (!mSceneItemDic.ContainsKey(sceneId))
        {
            return null;
        }
        return mSceneItemDic[sceneId];
    }

    /// <summary>
    /// 根据副本Id来获取对应的AdventureDungeonItem
    /// </summary>
    /// <param name="dungeonId"></param>
    /// <returns></returns>
    [NoToLua]
    public AdventureDungeonItem GetAdventureDungeonItemById(int dungeonId)
    {
        // Scans every loaded scene and returns the first dungeon with this id, or null.
        foreach (var tmpValue in mSceneItemDic.Values)
        {
            foreach (AdventureDungeonItem tmpItem in tmpValue.AdventureDungeonItems)
            {
                if (tmpItem.DungeonItem.Id == dungeonId)
                {
                    return tmpItem;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 根据副本Id判断副本是否已经通关
    /// </summary>
    /// <param name="dungeonId"></param>
    /// <param name="sceneId"></param>
    /// <returns></returns>
    [NoToLua]
    public bool IsAdventurePassedByDungeonId(int dungeonId, int sceneId)
    {
        // Looks only inside the given scene. Returns false when the scene or dungeon isn't loaded;
        // otherwise returns whether its status equals DungeonOpenStatus.Passed.
        AdventureDungeonItem adventureDungeonItem = null;
        foreach (AdventureSceneItem tmpAdventureSceneItem in mSceneItemDic.Values)
        {
            if (tmpAdventureSceneItem.SceneItem.Id == sceneId)
            {
                foreach (AdventureDungeonItem tmpAdventureDungeonItem in tmpAdventureSceneItem.AdventureDungeonItems)
                {
                    if (tmpAdventureDungeonItem.DungeonItem.Id == dungeonId)
                    {
                        adventureDungeonItem = tmpAdventureDungeonItem;
                        break;
                    }
                }
                // Stops after the matching scene even when the dungeon wasn't found in it.
                break;
            }
        }
        if (adventureDungeonItem == null)
        {
            return false;
        }
        if (adventureDungeonItem.DungeonStatus == (int)EnumInfo.DungeonOpenStatus.Passed)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取当前可以挑战的副本
    /// </summary>
    /// <returns></returns>
    [NoToLua]
    public AdventureDungeonItem GetCurrentCanEnterDungeonItem()
    {
        // Walks scenes in sorted order and returns the first dungeon whose status isn't 2. Returns
        // null when every loaded dungeon has status 2 or nothing is loaded.
        List<AdventureSceneItem> list = GetAdventureSceneItemList();
        if (list == null)
        {
            return null;
        }

        foreach (var sceneItem in list)
        {
            foreach (var dungeonItem in sceneItem.AdventureDungeonItems)
            {
                if (dungeonItem.DungeonStatus != 2)
                {
                    return dungeonItem;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 获取当前已通关的副本
    /// </summary>
    /// <returns></returns>
    [NoToLua]
    public AdventureDungeonItem GetCurrentProgressDungeonItem()
    {
        // Returns the last dungeon with status 2 before the first one that isn't. Example: scenes
        // A [2,2] and B [2,1,0] give B's first dungeon, and B [1,0] gives A's last. If the very
        // first dungeon isn't 2 the result is null; if all are 2 it is the last scene's last
        // dungeon.
        List<AdventureSceneItem> list = GetAdventureSceneItemList();
        if (list == null)
        {
            return null;
        }

        AdventureSceneItem adventureSceneItem = null;
        foreach (var sceneItem in list)
        {
            for (int i = 0; i < sceneItem.AdventureDungeonItems.Count; i++)
            {
                if (sceneItem.AdventureDungeonItems[i].DungeonStatus != 2)
                {
                    if (i == 0)
                    {
                        if (adventureSceneItem == null)
                        {
                            return null;
                        }

                        return adventureSceneItem.AdventureDungeonItems[adventureSceneItem.AdventureDungeonItems.Count - 1];
                    }

                    return sceneItem.AdventureDungeonItems[i - 1];
                }
            }

            adventureSceneItem = sceneItem;
        }

        if (adventureSceneItem == null)
        {
            return null;
        }
        return adventureSceneItem.AdventureDungeonItems[adventureSceneItem.AdventureDungeonItems.Count - 1];
    }

    /// <summary>
    /// 获取当前可开启的场景
    /// </summary>
    /// <returns></returns>
    [NoToLua]
    public AdventureSceneItem GetCurrentCanEnterSceneItem()
    {
        // Returns the scene holding the first dungeon whose status isn't 2; null when all are 2 or
        // nothing is loaded.
        List<AdventureSceneItem> list = GetAdventureSceneItemList();
        if (list == null)
        {
            return null;
        }

        foreach (var sceneItem in list)
        {
            foreach (var dungeonItem in sceneItem.AdventureDungeonItems)
            {
                if (dungeonItem.DungeonStatus != 2)
                {
                    return sceneItem;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 获取当前通过的场景
    /// </summary>
    /// <returns></returns>
    public AdventureSceneItem GetCurrentProgressSceneItem()
    {
        // Returns the scene of the last dungeon with status 2, using the same walk as
        // GetCurrentProgressDungeonItem. Example: A [2,2] with B [2,1] gives B, A [2,2] with B
        // [1,0] gives A, and A [1] gives null.
        List<AdventureSceneItem> list = GetAdventureSceneItemList();
        if (list == null)
        {
            return null;
        }

        AdventureSceneItem preAdventureSceneItem = null;
        foreach (var sceneItem in list)
        {
            for (int i = 0; i < sceneItem.AdventureDungeonItems.Count; i++)
            {
                if (sceneItem.AdventureDungeonItems[i].DungeonStatus != 2)
                {
                    if (i == 0)
                    {
                        if (preAdventureSceneItem == null)
                        {
                            return null;
                        }

                        return preAdventureSceneItem;
                    }

                    return sceneItem;
                }
            }

            preAdventureSceneItem = sceneItem;
        }

        return preAdventureSceneItem;
    }

    #endregion

    #region 扫荡相关
    #region 扫荡信息页面
    /// <summary>
    /// 请求扫荡列表
    /// </summary>
    [NoToLua]
    private void RequestGetAdventureSweepList()
    {
        // Sends get_adventure_sweep_list unless busy; it is called after the scene list and after
        // a sweep reward.
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_adventure_sweep_list", new object[0], new SelreNo.SelreNoCallback(OnRequestGetAdventureSweepList));
    }

    /// <summary>
    /// 响应请求扫荡列表消息
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestGetAdventureSweepList(JSONObject response)
    {
        // Handles the sweep list. Both sweep dictionaries are cleared first, so scenes absent from
        // the reply drop out. The payload is keyed by scene id string. Each value holds the last
        // sweep time, status, [free count, credit count], sweep type, free reward count and,
        // optionally, a per-dungeon reward map.
        mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0)
        {
            JSONObject dataRoot = response[1];

            if (mCurrentAdventureSweepInfoDic != null)
            {
                mCurrentAdventureSweepInfoDic.Clear();
            }
            if (mCurrentAdventureSweepDataDic != null)
            {
                mCurrentAdventureSweepDataDic.Clear();
            }

            if (!dataRoot.IsNull && dataRoot.Count > 0)
            {
                for (int i = 0; i < dataRoot.keys.Count; i++)
                {
                    AdventureSweepInfo info = new AdventureSweepInfo();
                    info.SceneId = Int32.Parse(dataRoot.keys[i]);
                    
                    JSONObject infoData = dataRoot.list[i];

                    info.LastSweepTime = infoData[0].n;
                    info.CurrentSweepStatus = (int)infoData[1].n;
                    info.CurrentFreeSweepCount = (int)infoData[2][0].n;
                    info.CurrentCreditsSweepCount = (int)infoData[2][1].n;
                    // The total count adds both kinds: a free count of 2 and a credit count of 1
                    // give 3.
                    info.CurrentSweepCount = info.CurrentFreeSweepCount + info.CurrentCreditsSweepCount;
                    info.SweepType = (int)infoData[3].n;
                    info.SweepFreeRewardCount = (int)infoData[4].n;

                    // The reward map is present only when the array has more than five elements.
                    // It is keyed by dungeon id string and lists items as type, id, count.
                    if (infoData.Count > 5)
                    {
                        JSONObject rewardInfo = infoData[5];
                        if (rewardInfo != null && rewardInfo.Count > 0)
                        {
                            for (int m = 0; m < rewardInfo.keys.Count; m++)
                            {
                                int dungeonId = Int32.Parse(rewardInfo.keys[m]);
                                List<VirtualItem> rewardList = new List<VirtualItem>();
                                for (int n = 0; n < rewardInfo.list[m].Count; n++)
                                {
                                    ItemData itemData = new ItemData();
                                    itemData.Type = rewardInfo.list[m][n][0].i;
                                    itemData.ID = rewardInfo.list[m][n][1].i;
                                    itemData.Count = rewardInfo.list[m][n][2].i;

                                    rewardList.Add(VirtualItem.Creator(itemData.ID, itemData.Type, itemData.Count));
                                }
                                // Dictionary.Add throws if the same dungeon id appears twice in
                                // one scene's map.
                                info.SweepRewardDic.Add(dungeonId, rewardList);
                            }
                            Debug.Log("#######已在扫荡中有关卡奖励列表");
                        }
                    }
                    mCurrentAdventureSweepInfoDic.Add(info.SceneId, info);

                    // A fresh AdventureSceneItem is built only for its dungeon list. These objects
                    // are separate from those in mSceneItemDic, and GetSweepDungeonTotalCount
                    // counts them.
                    mCurrentAdventureSweepDataDic.Add(info.SceneId, new AdventureSceneItem(info.SceneId).AdventureDungeonItems);
                }
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqAdventureSweepList, result));
    }

    /// <summary>
    /// Returns the live sweep info dictionary, not a copy.
    /// </summary>
    public Dictionary<int, AdventureSweepInfo> TestGet()
    {
        return mCurrentAdventureSweepInfoDic;
    }

    /// <summary>
    /// 获取当前扫荡的场景进度 
    /// </summary>
    /// <returns></returns>
    public AdventureSceneItem GetCurrentAdventureSweepScene()
    {
        // Finds the scene being swept now. Elapsed time is server time minus mSweepStartTime,
        // clamped at 0. Scene intervals are added in key order: the first scene whose running
        // total passes the elapsed time is current, and the last scene is returned once time runs
        // past the end. Example: intervals 600 and 300 with 700 s elapsed give the second scene.
        // Null when nothing is swept.
        int tmpRemainTime = 0;
       AdventureSceneSweepTable sweepTable = new AdventureSceneSweepTable(); ;
        if (mCurrentAdventureSweepInfoDic != null && mCurrentAdventureSweepInfoDic.Count > 0)
        {
            tmpRemainTime = (int)(TimeSync.ServerTimeSeconds - mSweepStartTime);
            if (tmpRemainTime < 0)
            {
                tmpRemainTime = 0;
            }
        }

        int accTime = 0;
        int index = 0;
        foreach (int i in mCurrentAdventureSweepDataDic.Keys)
        {
            sweepTable = DataTableMgr.Instance.GetAdventureSceneSweepTable(i);
            int time = sweepTable.IntervalSecond;
            accTime += time;
            if (accTime > tmpRemainTime)
            {
                // Every swept scene must also be loaded in mSceneItemDic, since the indexer throws
                // for a missing key.
                return mSceneItemDic[i];
            }
            else if(accTime <= tmpRemainTime && index == mCurrentAdventureSweepDataDic.Count - 1)
            {
                return mSceneItemDic[i];
            }
            index++;
        }
        return null;
    }

    /// <summary>
    /// 获取当前扫荡的副本进度
    /// </summary>
    /// <param name="currSceneItem">副本关卡</param>
    /// <param name="currDungeonItem">副本子项</param>
    /// <param name="currentSceneIndex">进度Index</param>
    /// <param name="currentSceneSweepPercent">进度百分数</param>
    /// <param name="remainTime">剩余时间</param>
    /// <returns></returns>
    public bool GetCurrentAdventureSweepDungeon(out AdventureSceneItem currSceneItem,
                                                                                   out AdventureDungeonItem currDungeonItem, out int currentSceneIndex,
                                                                                   out float currentSceneSweepPercent, float remainTime)
    {
        float tmpRemainTime = 0.0f;
	    AdventureSceneSweepTable sweepTable = new AdventureSceneSweepTable();

        // Elapsed time is mSweepTotalTime minus the caller's remaining time, so
        // GetCurrentSweepRemainTime should run first. Zero elapsed time is treated as one second.
        tmpRemainTime = mSweepTotalTime - remainTime != 0 ? mSweepTotalTime - remainTime : 1;

        int accTime = 0;
        int index = 0;
        int tmpIndex = 0;

	    float tmpSceneTime = 0;
	    double tmpIntervalTime = 0;
        foreach (int i in mCurrentAdventureSweepDataDic.Keys)
        {
            sweepTable = DataTableMgr.Instance.GetAdventureSceneSweepTable(i);
            int time = sweepTable.IntervalSecond;
            accTime += time;
            if(accTime > tmpRemainTime)
            {
                currSceneItem = mSceneItemDic[i];
                // Time spent in this scene is split evenly across its dungeons. Example: intervals
                // 600 and 300, the second scene with 3 dungeons, and 750 s elapsed. That is 150 s
                // into the scene at 100 s per dungeon, so index ceil(1.5) = 2 picks the second
                // dungeon, with percent (2-1)/3 ≈ 0.33 and scene index 1.
                tmpSceneTime = tmpRemainTime - (accTime - time);
                tmpIntervalTime = (double)time / (double)mSceneItemDic[i].AdventureDungeonItems.Count;
                tmpIndex = (int)Math.Ceiling(tmpSceneTime / tmpIntervalTime);
                // Zero time into a scene rounds to 0, so the index is raised to the first dungeon.
                if (tmpIndex < 1)
                {
                    tmpIndex = 1;
                }
                currDungeonItem = mSceneItemDic[i].AdventureDungeonItems[tmpIndex - 1];
                currentSceneSweepPercent = (float)(tmpIndex - 1) / mSceneItemDic[i].AdventureDungeonItems.Count;
                currentSceneIndex = index;
                return true;
            }
            index++;
        }
            
        // Elapsed time at or past the total leaves no current dungeon, so every out value is set
        // to null or -1 and false is returned.
        currSceneItem = null;
        currDungeonItem = null;
        currentSceneSweepPercent = -1;
        currentSceneIndex = -1;
        return false;
    }

    /// <summary>
    /// 请求进行场景扫荡
    /// </summary>
    /// <param name="sceneId">场景Id</param>
    /// <returns></returns>
    [NoToLua]
    public int RequestStartAdventureSceneSweep(int sceneId = -1, int count = 1)
    {
        // Returns 1 while busy and 2 when IsCanSweep refuses. Returns 0 once
        // start_adventure_scene_sweep is sent with the scene id (default -1) and the count.
        if (mbRequesting)
        {
            return 1;
        }
        if (!IsCanSweep(sceneId))
        {
            return 2;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("start_adventure_scene_sweep", new object[] { (int)EnumInfo.TranscriptType.TheWorldOfAdventure, sceneId, count }, new SelreNo.SelreNoCallback(OnRequestStartAdventureSceneSweep));

        return 0;
    }

    /// <summary>
    /// 响应扫荡列表消息
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestStartAdventureSceneSweep(JSONObject response)
    {
        // Handles the sweep start, with the same payload layout as the sweep list. Both
        // dictionaries are cleared first. When the reply carries no data, the method returns
        // before dispatching ReqStartAdventureSweep.
        mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0)
        {
            if (mCurrentAdventureSweepInfoDic != null)
            {
                mCurrentAdventureSweepInfoDic.Clear();
            }
            if (mCurrentAdventureSweepDataDic != null)
            {
                mCurrentAdventureSweepDataDic.Clear();
            }

            JSONObject dataRoot = response[1];
            if (dataRoot == null || dataRoot.Count == 0)
            {
                return;
            }

            for (int i = 0; i < dataRoot.keys.Count; i++)
            {
                AdventureSweepInfo info = new AdventureSweepInfo();
                info.SceneId = Int32.Parse(dataRoot.keys[i]);

                JSONObject infoData = dataRoot.list[i];

                info.LastSweepTime = infoData[0].n;
                info.CurrentSweepStatus = (int)infoData[1].n;
                info.CurrentFreeSweepCount = (int)infoData[2][0].n;
                info.CurrentCreditsSweepCount = (int)infoData[2][1].n;
                info.CurrentSweepCount = info.CurrentFreeSweepCount + info.CurrentCreditsSweepCount;
                info.SweepType = (int)infoData[3].n;
                info.SweepFreeRewardCount = (int)infoData[4].n;

                if (infoData.Count > 5)
                {
                    JSONObject rewardInfo = infoData[5];
                    if (rewardInfo != null && rewardInfo.Count > 0)
                    {
                        for (int m = 0; m < rewardInfo.keys.Count; m++)
                        {
                            int dungeonId = Int32.Parse(rewardInfo.keys[m]);
                            List<VirtualItem> rewardList = new List<VirtualItem>();
                            for (int n = 0; n < rewardInfo.list[m].Count; n++)
                            {
                                ItemData itemData = new ItemData();
                                itemData.Type = rewardInfo.list[m][n][0].i;
                                itemData.ID = rewardInfo.list[m][n][1].i;
                                itemData.Count = rewardInfo.list[m][n][2].i;

                                rewardList.Add(VirtualItem.Creator(itemData.ID, itemData.Type, itemData.Count));
                            }
                            info.SweepRewardDic.Add(dungeonId, rewardList);
                        }
                        Debug.Log("#######已在扫荡中有关卡奖励列表");
                    }
                }
                mCurrentAdventureSweepInfoDic.Add(info.SceneId, info);

                mCurrentAdventureSweepDataDic.Add(info.SceneId, new AdventureSceneItem(info.SceneId).AdventureDungeonItems);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqStartAdventureSweep, result));
    }

    /// <summary>
    /// 获取该区域扫荡的副本量
    /// </summary>
    /// <returns></returns>
    public int GetSweepDungeonTotalCount()
    {
        // Adds up the dungeon counts of all swept scenes: scenes of 3 and 4 dungeons give 7, and
        // no sweep gives 0.
        int count = 0;
        if (mCurrentAdventureSweepDataDic != null && mCurrentAdventureSweepDataDic.Count > 0)
        {
            foreach (var infos in mCurrentAdventureSweepDataDic.Values)
            {
                count += infos.Count;
            }
        }
        return count;
    }

    /// <summary>
    /// 获取扫荡副本物品
    /// </summary>
    /// <param name="sceneId">场景Id</param>
    /// <param name="dungeonId">副本Id</param>
    /// <returns></returns>
    public List<VirtualItem> GetCurrentSweepDungeonItemList(int sceneId, int dungeonId)
    {
        // Returns the stored reward list itself for one dungeon of one swept scene, or null when
        // the scene is unknown.
        AdventureSweepInfo info;
        if (mCurrentAdventureSweepInfoDic != null &&
            mCurrentAdventureSweepInfoDic.ContainsKey(sceneId))
        {
            if (mCurrentAdventureSweepInfoDic.TryGetValue(sceneId, out info))
            {
                // This returns null when the scene is known but the dungeon has no reward entry.
                List<VirtualItem> rewards;
                if (info.SweepRewardDic.TryGetValue(dungeonId, out rewards))
                {
                    return rewards;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 请求购买扫荡次数
    /// </summary>
    /// <param name="sceneId"></param>
    [NoToLua]
    public int RequestBuyAdventureSceneSweep(int sceneId = -1)
    {
        // Returns 1 while busy, 2 when credits are short, and 0 once buy_adventure_scene_sweep is
        // sent.
        if (mbRequesting)
        {
            return 1;
        }

        // Both counts come from the all-scenes paths whatever sceneId is: the first sweep entry's
        // SweepFreeRewardCount and the VIP table's AdventureSweepFreeRewardNum.
        int freeCount = GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData.GetCurrentFreeSweepCount();
        int rewardFreeCount = GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData.GetSceneSweepFreeRewardCount();

        // While the VIP allowance exceeds that count, no credits are checked; otherwise Credit
        // must cover the remaining cost. Example: an allowance of 3 with a count of 1 skips the
        // check, while an allowance of 1 with a count of 1 requires credits.
        if (rewardFreeCount > freeCount)
        {
        }
        else
        {
            LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
            int remainCost = GetCurrentSweepRemainCost(sceneId);
            if (playerInfo.Credit < remainCost)
            {
                return 2;
            }
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("buy_adventure_scene_sweep", new object[] { (int)EnumInfo.TranscriptType.TheWorldOfAdventure, sceneId }, new SelreNo.SelreNoCallback(OnRequestBuyAdventureSceneSweep));
        return 0;
    }

    /// <summary>
    /// 响应大世界探险购买免费扫荡次数消息
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestBuyAdventureSceneSweep(JSONObject response)
    {
        // Handles the purchase. response[1][0] holds sweep data in the sweep list layout, and
        // response[1][1] lists type, id, value entries, of which only base data is applied. Empty
        // sweep data returns before clearing anything and before the event is dispatched.
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            /********************扫荡数据**********************/
            JSONObject dataRoot = response[1][0];
            if (dataRoot == null || dataRoot.Count == 0)
            {
                return;
            }

            if (mCurrentAdventureSweepInfoDic != null)
            {
                mCurrentAdventureSweepInfoDic.Clear();
            }

            if (mCurrentAdventureSweepDataDic != null)
            {
                mCurrentAdventureSweepDataDic.Clear();
            }
            for (int i = 0; i < dataRoot.keys.Count; i++)
            {
                AdventureSweepInfo info = new AdventureSweepInfo();
                info.SceneId = Int32.Parse(dataRoot.keys[i]);

                JSONObject infoData = dataRoot.list[i];

                info.LastSweepTime = infoData[0].n;
                info.CurrentSweepStatus = (int)infoData[1].n;
                info.CurrentFreeSweepCount = (int)infoData[2][0].n;
                info.CurrentCreditsSweepCount = (int)infoData[2][1].n;
                info.CurrentSweepCount = info.CurrentFreeSweepCount + info.CurrentCreditsSweepCount;
                info.SweepType = (int)infoData[3].n;
                info.SweepFreeRewardCount = (int)infoData[4].n;

                if (infoData.Count > 5)
                {
                    JSONObject rewardInfo = infoData[5];
                    if (rewardInfo != null && rewardInfo.Count > 0)
                    {
                        for (int m = 0; m < rewardInfo.keys.Count; m++)
                        {
                            int dungeonId = Int32.Parse(rewardInfo.keys[m]);
                            List<VirtualItem> rewardList = new List<VirtualItem>();
                            for (int n = 0; n < rewardInfo.list[m].Count; n++)
                            {
                                ItemData itemData = new ItemData();
                                itemData.Type = rewardInfo.list[m][n][0].i;
                                itemData.ID = rewardInfo.list[m][n][1].i;
                                itemData.Count = rewardInfo.list[m][n][2].i;

                                rewardList.Add(VirtualItem.Creator(itemData.ID, itemData.Type, itemData.Count));
                            }
                            info.SweepRewardDic.Add(dungeonId, rewardList);
                        }
                        Debug.Log("#######已在扫荡中有关卡奖励列表");
                    }
                }
                mCurrentAdventureSweepInfoDic.Add(info.SceneId, info);

                mCurrentAdventureSweepDataDic.Add(info.SceneId, new AdventureSceneItem(info.SceneId).AdventureDungeonItems);
            }

            /********************玩家数据**********************/
            JSONObject playerData = response[1][1];
            LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
            for (int j = 0; playerData != null && j < playerData.Count; j++)
            {
                if ((int)playerData[j][0].n == (int)EnumInfo.ItemType.BaseData)
                {
                    playerInfo.SetBaseData((int)playerData[j][1].n, (int)playerData[j][2].n);
                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqBuyAdventureSweep, result));
    }

    /// <summary>
    /// 获取当前扫荡剩余时间
    /// </summary>
    /// <param name="sceneId"></param>
    /// <returns></returns>
    [NoToLua]
    public int GetCurrentSweepRemainTime(int sceneId = -1)
    {
        // With sceneId -1, only the first sweep entry decides. It returns 0 if that entry isn't
        // sweeping or is a free sweep. Otherwise elapsed time is server time minus its
        // LastSweepTime, which is also cached as mSweepStartTime. The total is the sum of
        // IntervalSecond over every swept scene, cached in mSweepTotalTime, and the result is
        // total minus elapsed, never below 0. Example: 600 + 300 with 400 s elapsed leaves 500.
        AdventureSceneSweepTable sweepTable = null;
        if (sceneId == -1)
        {
            if (mCurrentAdventureSweepInfoDic.Count == 0)
            {
                return 0;
            }
            int currentSweepTime = 0;
            foreach (int resultSceneId in mCurrentAdventureSweepInfoDic.Keys)
            {
                if(mCurrentAdventureSweepInfoDic[resultSceneId].CurrentSweepStatus == (int)TheWorldOfAdventureData.SweepStatus.Sweeping)
                {
                    if (mCurrentAdventureSweepInfoDic[resultSceneId].SweepType == (int)EnumInfo.SweepType.Free)
                    {
                        return 0;
                    }
                    long tmpCurrentServerTime = (long)TimeSync.ServerTimeSeconds;
                    currentSweepTime = (int)(tmpCurrentServerTime - mCurrentAdventureSweepInfoDic[resultSceneId].LastSweepTime);
                    mSweepStartTime = mCurrentAdventureSweepInfoDic[resultSceneId].LastSweepTime;
                    if (currentSweepTime < 0)
                    {
                        currentSweepTime = 0;
                    }
                    break;
                }
                else
                {
                    return 0;
                }
            }

            int remainTime = 0;
            foreach (int resultSceneId in mCurrentAdventureSweepInfoDic.Keys)
            {
                sweepTable = DataTableMgr.Instance.GetAdventureSceneSweepTable(resultSceneId);
                int intervalTime = sweepTable.IntervalSecond;
                remainTime += intervalTime;
            }
            mSweepTotalTime = remainTime;
            return remainTime - currentSweepTime <= 0 ? 0 : remainTime - currentSweepTime;
        }
        else
        {
            // For one scene the same rules apply to that scene alone; the cached total and start
            // time are left untouched.
            if (!mCurrentAdventureSweepInfoDic.ContainsKey(sceneId) ||
                mCurrentAdventureSweepInfoDic[sceneId] == null)
            {
                return 0;
            }

            if(mCurrentAdventureSweepInfoDic[sceneId].CurrentSweepStatus != (int)TheWorldOfAdventureData.SweepStatus.Sweeping)
            {
                return 0;
            }

            if(mCurrentAdventureSweepInfoDic[sceneId].SweepType == (int)EnumInfo.SweepType.Free)
            {
                return 0;
            }

            sweepTable = DataTableMgr.Instance.GetAdventureSceneSweepTable(sceneId);
            int tmpRemainTime = sweepTable.IntervalSecond;
            int tmpCurrentTime = (int)(TimeSync.ServerTimeSeconds - mCurrentAdventureSweepInfoDic[sceneId].LastSweepTime);
            if (tmpCurrentTime < 0)
            {
                tmpCurrentTime = 0;
            }
            return tmpRemainTime - tmpCurrentTime <= 0 ? 0 : tmpRemainTime - tmpCurrentTime;
        }
    }

    /// <summary>
    /// 获取当前扫荡的总时间
    /// </summary>
    /// <returns></returns>
    [NoToLua]
    public int GetCurrentSweepTotalTime(int sceneId = -1)
    {
        // Sums IntervalSecond over all swept scenes for -1 and caches it in mSweepTotalTime, or
        // returns one scene's interval. Returns 0 for an unknown scene or an empty sweep.
        AdventureSceneSweepTable sweepTable = null;
        if (sceneId == -1)
        {
            if (mCurrentAdventureSweepInfoDic.Count == 0)
            {
                return 0;
            }
            int remainTime = 0;
            foreach (int resultSceneId in mCurrentAdventureSweepInfoDic.Keys)
            {
                sweepTable = DataTableMgr.Instance.GetAdventureSceneSweepTable(resultSceneId);
                int intervalTime = sweepTable.IntervalSecond;
                remainTime += intervalTime;
            }
            mSweepTotalTime = remainTime;
            return remainTime;
        }
        else
        {
            if (!mCurrentAdventureSweepInfoDic.ContainsKey(sceneId) ||
                mCurrentAdventureSweepInfoDic[sceneId] == null)
            {
                return 0;
            }

            sweepTable = DataTableMgr.Instance.GetAdventureSceneSweepTable(sceneId);
            return sweepTable.IntervalSecond;
        }
    }

    /// <summary>
    /// 获取当前场景扫荡总次数
    /// </summary>
    /// <param name="sceneId"></param>
    /// <returns></returns>
    [NoToLua]
    public int GetCurrentSweepCount(int sceneId = -1)
    {
        // For -1 returns the first sweep entry's total count; for a scene, its own count; 0 when
        // unknown.
        if (sceneId == -1)
        {
            if (mCurrentAdventureSweepInfoDic.Count == 0)
            {
                return 0;
            }

            foreach (AdventureSweepInfo sweepInfo in mCurrentAdventureSweepInfoDic.Values)
            {
                return sweepInfo.CurrentSweepCount;
            }
            return 0;
        }
        else
        {
            if (!mCurrentAdventureSweepInfoDic.ContainsKey(sceneId) ||
                mCurrentAdventureSweepInfoDic[sceneId] == null)
            {
                return 0;
            }

            return mCurrentAdventureSweepInfoDic[sceneId].CurrentSweepCount;
        }
    }

    /// <summary>
    /// 获取该场景可使用的免费扫荡次数 
    /// </summary>
    /// <param name="sceneId"></param>
    /// <returns></returns>
    [NoToLua]
    public int GetCurrentFreeSweepCount(int sceneId = -1)
    {
        // Returns SweepFreeRewardCount, from the first sweep entry for -1 or from the given scene;
        // 0 when unknown.
        if (sceneId == -1)
        {
            if (mCurrentAdventureSweepInfoDic.Count == 0)
            {
                return 0;
            }

            foreach (AdventureSweepInfo sweepInfo in mCurrentAdventureSweepInfoDic.Values)
            {
                return sweepInfo.SweepFreeRewardCount;
            }
            return 0;
        }
        else
        {
            if (!mCurrentAdventureSweepInfoDic.ContainsKey(sceneId) ||
                mCurrentAdventureSweepInfoDic[sceneId] == null)
            {
                return 0;
            }

            return mCurrentAdventureSweepInfoDic[sceneId].SweepFreeRewardCount;
        }
    }

    /// <summary>
    /// 获取当前扫荡剩余消耗
    /// </summary>
    /// <param name="sceneId"></param>
    /// <returns></returns>
    [NoToLua]
    public int GetCurrentSweepRemainCost(int sceneId = -1)
    {
        // Charges the unfinished share of the total credit cost in whole minutes, rounded up.
        // Example: 125 s left is 3 minutes, a 900 s total is 15 minutes, and a total cost of 30
        // gives ceil(3/15 × 30) = 6. The denominator is the cached mSweepTotalTime even when
        // sceneId is given. Returns 0 when no time is left.
        int remainTime = GetCurrentSweepRemainTime(sceneId);
        int totalCost = GetCurrentSweepTotalCost(sceneId);

        int tmpRemainMinute = Mathf.CeilToInt(remainTime / 60.0f);
        int tmpTotalMinute = Mathf.CeilToInt(mSweepTotalTime / 60.0f);

        int tmpRemainCost = Mathf.CeilToInt((tmpRemainMinute / (float)tmpTotalMinute) * totalCost);

        if (remainTime <= 0)
        {
            return 0;
        }

        return tmpRemainCost;
    }

    /// <summary>
    /// 获取扫荡的总消耗
    /// </summary>
    /// <param name="sceneId"></param>
    /// <returns></returns>
    [NoToLua]
    public int GetCurrentSweepTotalCost(int sceneId = -1)
    {
        // Adds CreditsValue over all swept scenes for -1, or takes one scene's value; 0 when that
        // scene isn't being swept or nothing is.
        AdventureSceneSweepTable sweepTable = null;
        int cost = 0;
        if (sceneId == -1)
        {
            if (mCurrentAdventureSweepInfoDic.Count > 0)
            {
                foreach (int resultSceneId in mCurrentAdventureSweepInfoDic.Keys)
                {
                    sweepTable = DataTableMgr.Instance.GetAdventureSceneSweepTable(resultSceneId);
                    cost += sweepTable.CreditsValue;
                }
            }
        }
        else
        {
            if (!mCurrentAdventureSweepInfoDic.ContainsKey(sceneId) ||
                mCurrentAdventureSweepInfoDic[sceneId] == null)
            {
                return 0;
            }
            sweepTable = DataTableMgr.Instance.GetAdventureSceneSweepTable(sceneId);
            cost += sweepTable.CreditsValue;
        }

        return cost;
    }



    /// <summary>
    /// 获取当前扫荡物品列表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, VirtualItem> GetCurrentSweepRewardDic()
    {
        // Totals the rewards already earned by a running sweep, merged by item ID; null once no
        // time is left. Scenes whose interval has fully elapsed contribute all their dungeon
        // rewards, and in the current scene only the entries before the current dungeon count. The
        // call to GetCurrentSweepRemainTime also refreshes mSweepTotalTime.
        Dictionary<int, VirtualItem> dic = new Dictionary<int, VirtualItem>();
        Dictionary<int, List<VirtualItem>> tmpDic = new Dictionary<int, List<VirtualItem>>();
        AdventureSceneItem tmpSceneItem;
        AdventureDungeonItem tmpDungeonItem;
        float tmpSceneSweepPercent;
        int tmpIndex;
        int remainTime = GetCurrentSweepRemainTime();
        if (remainTime > 0)
        {
            float tmpRemainTime = 0.0f;
            AdventureSceneSweepTable sweepTable = new AdventureSceneSweepTable();
           
            tmpRemainTime = mSweepTotalTime - remainTime != 0 ? mSweepTotalTime - remainTime : 1;

            int accTime = 0;
            int tmpIndex2 = 0;
            int tmpCount = 0;

            float tmpSceneTime = 0;
            double tmpIntervalTime = 0;
            foreach (int i in mCurrentAdventureSweepDataDic.Keys)
            {
                sweepTable = DataTableMgr.Instance.GetAdventureSceneSweepTable(i);
                int time = sweepTable.IntervalSecond;
                accTime += time;
                // Example: with the current dungeon at index 3, the first two reward lists of this
                // scene are added, in SweepRewardDic enumeration order, and the loop then stops.
                if (accTime > tmpRemainTime)
                {
                    tmpSceneItem = mSceneItemDic[i];
                    tmpSceneTime = tmpRemainTime - (accTime - time);
                    tmpIntervalTime = (double)time / (double)mSceneItemDic[i].AdventureDungeonItems.Count;
                    tmpIndex = (int)Math.Ceiling(tmpSceneTime / tmpIntervalTime);
                    if (tmpIndex < 1)
                    {
                        tmpIndex = 1;
                    }
                    tmpDungeonItem = mSceneItemDic[i].AdventureDungeonItems[tmpIndex - 1];
                    tmpSceneSweepPercent = (float)tmpIndex / mSceneItemDic[i].AdventureDungeonItems.Count;
                    tmpIndex2 = tmpCount;
                    tmpDic = mCurrentAdventureSweepInfoDic[i].SweepRewardDic;
                    int icount = 0;
                    foreach (List<VirtualItem> items in tmpDic.Values)
                    {
                        if (icount < tmpIndex - 1)
                        {
                            foreach (VirtualItem item in items)
                            {
                                // Items are merged by ID alone into copies, so the stored reward
                                // objects keep their counts.
                                if (!dic.ContainsKey(item.ID))
                                {
                                    dic.Add(item.ID, VirtualItem.Creator(item.ID, item.Type, item.Count));
                                }
                                else
                                {
                                    dic[item.ID].Count += item.Count;
                                }
                            }
                        }
                        else
                        {
                            break;
                        }
                        icount++;
                    }
                    break;
                }
                // A scene passed entirely adds every dungeon's rewards.
                tmpDic = mCurrentAdventureSweepInfoDic[i].SweepRewardDic;
                foreach (List<VirtualItem> items in tmpDic.Values)
                {
                    foreach (VirtualItem item in items)
                    {
                        if (!dic.ContainsKey(item.ID))
                        {
                            dic.Add(item.ID, VirtualItem.Creator(item.ID, item.Type, item.Count));
                        }
                        else
                        {
                            dic[item.ID].Count += item.Count;
                        }
                    }
                }
                tmpCount++;
            }
            return dic;
        }

        return null;
    }

    /// <summary>
    /// Checks entries in enumeration order and reports the first one in Sweeping, FinishSweep or
    /// GotReward. Other values are skipped, and NotSweep is returned when none match.
    /// </summary>
    public SweepStatus GetSweepStatus()
    {
        if (mCurrentAdventureSweepInfoDic != null && mCurrentAdventureSweepInfoDic.Count > 0)
        {
            foreach (KeyValuePair<int, AdventureSweepInfo> tmpPair in mCurrentAdventureSweepInfoDic)
            {
                if (tmpPair.Value.CurrentSweepStatus == (int)SweepStatus.Sweeping)
                {
                    return SweepStatus.Sweeping;
                }
                else if (tmpPair.Value.CurrentSweepStatus == (int)SweepStatus.FinishSweep)
                {
                    return SweepStatus.FinishSweep;
                }
                else if (tmpPair.Value.CurrentSweepStatus == (int)SweepStatus.GotReward)
                {
                    return SweepStatus.GotReward;
                }
            }
        }

        return SweepStatus.NotSweep;
    }
    #endregion

    /// <summary>
    /// 获取可以领取扫荡奖励
    /// </summary>
    /// <param name="sceneId"></param>
    /// <returns></returns>
    [NoToLua]
    public bool IsCanGetReward(int sceneId = -1)
    {
        // Remaining time is computed before the count check, so for -1 it also refreshes the
        // cached sweep totals. The literal 1 is the Sweeping status, and a reward is ready when a
        // sweeping entry has no time left; for -1 that is the time of the whole sweep.
        int remainTime = GetCurrentSweepRemainTime(sceneId);
        if (mCurrentAdventureSweepInfoDic.Count == 0)
        {
            return false;
        }

        if (sceneId == -1)
        {
            foreach (AdventureSweepInfo info in mCurrentAdventureSweepInfoDic.Values)
            {
                if (info.CurrentSweepStatus == 1 &&
                    remainTime <= 0)
                {
                    return true;
                }
            }
        }
        else
        {
            if (mCurrentAdventureSweepInfoDic.ContainsKey(sceneId) &&
                mCurrentAdventureSweepInfoDic[sceneId] != null)
            {
                if (mCurrentAdventureSweepInfoDic[sceneId].CurrentSweepStatus == 1 &&
                   remainTime <= 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when any box of the scene, or of one of its dungeons, is in the Opened state. -1 checks
    /// every loaded scene, and an unloaded scene gives false.
    /// </summary>
    public bool IsCanOpenSceneBox( int sceneId = -1)
    {
        if (mSceneItemDic == null || mSceneItemDic.Count == 0)
        {
            return false;
        }
        if (sceneId == -1)
        {
            foreach (AdventureSceneItem item in mSceneItemDic.Values)
            {
                if (item.BoxDataList != null && item.BoxDataList.Count > 0)
                {
                    foreach (BoxData box in item.BoxDataList)
                    {
                        if (box.State == (int)EnumInfo.DungeonBoxStatus.Opened)
                        {
                            return true;
                        }
                    }
                }
                if (item.AdventureDungeonItems != null && item.AdventureDungeonItems.Count > 0)
                {
                    foreach (AdventureDungeonItem a in item.AdventureDungeonItems)
                    {
                        if (a.BoxData != null && a.BoxData.State == (int)EnumInfo.DungeonBoxStatus.Opened)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        else
        {
            if (mSceneItemDic.ContainsKey(sceneId))
            {
                if (mSceneItemDic[sceneId].BoxDataList != null && mSceneItemDic[sceneId].BoxDataList.Count > 0)
                {
                    foreach (BoxData box in mSceneItemDic[sceneId].BoxDataList)
                    {
                        if (box.State == (int)EnumInfo.DungeonBoxStatus.Opened)
                        {
                            return true;
                        }
                    }
                }
                if (mSceneItemDic[sceneId].AdventureDungeonItems != null && mSceneItemDic[sceneId].AdventureDungeonItems.Count > 0)
                {
                    foreach (AdventureDungeonItem a in mSceneItemDic[sceneId].AdventureDungeonItems)
                    {
                        if (a.BoxData != null && a.BoxData.State == (int)EnumInfo.DungeonBoxStatus.Opened)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 获取当前场景是否可以扫荡
    /// </summary>
    /// <param name="sceneId"></param>
    /// <returns></returns>
    [NoToLua]
    public bool IsCanSweep(int sceneId = -1)
    {
        // A sweep may start when the allowance from GetSceneSweepInitCount exceeds the sweeps used
        // and no time remains on a running sweep. Example: an allowance of 3 with 2 used and
        // nothing left to run gives true; with 3 used it gives false.
        int src = GetSceneSweepInitCount(sceneId);
        int sweepCount = GetCurrentSweepCount(sceneId);
        int remainTime = GetCurrentSweepRemainTime(sceneId);

        if (src > sweepCount && remainTime <= 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 请求本次扫荡结算
    /// </summary>
    [NoToLua]
    public int RequestGetSweepReward(int sceneId = -1, int dungeonId = -1, int count = 1)
    {
        // Returns 1 while busy and 2 when no reward is ready or the reward processor is disabled.
        // Returns 0 once sweep is sent.
        if (mbRequesting)
        {
            return 1;
        }
        if (!IsCanGetReward(sceneId))
        {
            return 2;
        }

        if (!RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            return 2;
        }

        mbRequesting = true;

        ProtocolProxy.Request<ProtoAdventureSweepReward>(
            "sweep",
            new object[] { mSceneType, sceneId, dungeonId, count },
            new ResponseCallBack<ProtoAdventureSweepReward>(OnRequestGetSweepReward), false);
        return 0;
    }

    /// <summary>
    /// 获取该场景扫荡初始最大量
    /// </summary>
    /// <param name="sceneId"></param>
    /// <returns></returns>
    [NoToLua]
    public int GetSceneSweepInitCount(int sceneId = -1)
    {
        // Starts from the RushMax of the first dungeon of the chosen scene, which for -1 is the
        // first in enumeration. The VIP row's AdventureSweepFreeNum replaces it whenever a row
        // exists for the player's VIP level.
        int count = 0;
        if (mSceneItemDic == null)
        {
            return count;
        }
        AdventureSceneItem finalSceneItem = null;
        foreach (AdventureSceneItem item in mSceneItemDic.Values)
        {
            if (sceneId == -1)
            {
                finalSceneItem = item;
                break;
            }
            else
            {
                if (item.SceneItem.Id == sceneId)
                {
                    finalSceneItem = item;
                    break;
                }
            }
        }
        if (finalSceneItem != null)
        {
            if (finalSceneItem.SceneItem.DungeonItems.Length > 0)
            {
                count = finalSceneItem.SceneItem.DungeonItems[0].RushMax;
            }
        }
        ; RoleVipLevelTable roleVipTable = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
        if (roleVipTable != null)
        {
            count = roleVipTable.AdventureSweepFreeNum;
        }

        return count;
    }

    /// <summary>
    /// sceneId isn't read; the value comes from the VIP table and is 0 without a row.
    /// </summary>
    public int GetSceneSweepFreeRewardCount(int sceneId = -1)
    {
        int count = 0;
        RoleVipLevelTable roleVipTable = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
        if (roleVipTable != null)
        {
            count = roleVipTable.AdventureSweepFreeRewardNum;
        }
        return count;
    }

    /// <summary>
    /// 响应
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestGetSweepReward(ProtoAdventureSweepReward response)
    {
        // Handles the sweep reward. It updates player stats and stores the merged drops under
        // SweepSceneDrop only when there are any. It then builds the per-scene summary from the
        // sweep info still held, and asks for the treasure list and a fresh sweep list.
        mbRequesting = false;

        if (response.Result == 0)
        {
            /********************玩家数据**********************/
            LocalPlayerInfoData playerData = GameMgr.Instance.LocalPlayerInfo;
            InventoryData inventoryData = playerData.Inventory;
            playerData.CurrentExp = response.playerInfo.Exp;
            playerData.Level = response.playerInfo.Level;
            playerData.Gold = response.playerInfo.Golds;
            playerData.CurrentStamina = response.playerInfo.Stamina;
            playerData.StaminaTimeClock.LastTimeSeconds = (response.playerInfo.StaminaTime + 1);

            List<VirtualItem> rewardList = RewardProcess.AddRewardVirtualItemListReturnDifferent(response.sweepDropReward);
            mCurrentDungeonReward.Clear();

            if (rewardList != null && rewardList.Count > 0)
            {
                mCurrentDungeonReward.Add((int)EnumInfo.DungeonRewardType.SweepSceneDrop, UnRepetitionReward(rewardList));
            }
            
            SetSweepRewardDic();

            // RequestGetAdventureTreasureList sets the busy flag, so it is cleared again for the
            // sweep list request; both replies are then pending together.
            RequestGetAdventureTreasureList();

            mbRequesting = false;
            //请求扫荡信息
            RequestGetAdventureSweepList();
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqAdventureSweepReward, response.Result));
    }

    /// <summary>
    /// Builds mAdventureSweepFinalReward: for each swept scene with rewards, all its dungeon lists
    /// are merged by item ID into one list. Example: 2 of item 5 and 3 of item 5 give one entry of
    /// 5. The first item object seen is stored and its Count increased, so that entry in
    /// SweepRewardDic changes as well.
    /// </summary>
    private void SetSweepRewardDic()
    {
        if (mAdventureSweepFinalReward != null)
        {
            mAdventureSweepFinalReward.Clear();
        }
        if (mCurrentAdventureSweepInfoDic != null)
        {
            foreach (AdventureSweepInfo info in mCurrentAdventureSweepInfoDic.Values)
            {
                if (info.SweepRewardDic != null && info.SweepRewardDic.Count > 0)
                {
                    List<VirtualItem> rewardList = new List<VirtualItem>();
                    Dictionary<int, VirtualItem> tmpDic = new Dictionary<int, VirtualItem>();
                    foreach (KeyValuePair<int, List<VirtualItem>> pair in info.SweepRewardDic)
                    {
                        if (pair.Value != null && pair.Value.Count > 0)
                        {
                            foreach (VirtualItem item in pair.Value)
                            {
                                if (tmpDic.ContainsKey(item.ID))
                                {
                                    tmpDic[item.ID].Count += item.Count;
                                }
                                else
                                {
                                    tmpDic.Add(item.ID, item);
                                }
                            }
                        }
                    }
                    foreach (VirtualItem item in tmpDic.Values)
                    {
                        rewardList.Add(item);
                    }
                    mAdventureSweepFinalReward.Add(info.SceneId, rewardList);
                }
            }
        }
    }

    /// <summary>
    /// 获取扫荡奖励
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, List<VirtualItem>> GetAdventureSweepFinalRewardDic()
    {
        // Returns the live summary, or null when it is empty.
        if (mAdventureSweepFinalReward != null && mAdventureSweepFinalReward.Count > 0)
        {
            return mAdventureSweepFinalReward;
        }
        return null;
    }

    /// <summary>
    /// 扫荡结算 (废弃）
    /// </summary>
    private void TransformJsonToRewardAndRandomBox(JSONObject json)
    {
        // Parses a per-scene reward map into the inventory and SweepSceneDrop; the stored rewards
        // are cleared even when the JSON is null. Scenes are processed in SceneItem sort order.
        // Each entry is a dungeon id plus reward data whose first element lists items as type, id,
        // count. Gains are measured against GetItemQuantity before SetItem.
        List<VirtualItem> list = new List<VirtualItem>();
        mCurrentDungeonReward.Clear();

        List<SceneItem> sceneItems = new List<SceneItem>();

        if (json == null || json.IsNull)
        {
            return;
        }

        for (int i = 0; i < json.Count; i++)
        {
            int id = Int32.Parse(json.keys[i]);
            sceneItems.Add(new SceneItem(id));
        }
        sceneItems.Sort();

        LocalPlayerInfoData playerData = GameMgr.Instance.LocalPlayerInfo;

        foreach (SceneItem item in sceneItems)
        {
            for (int i = 0; i < json.Count; i++)
            {
                if (item.Id == Int32.Parse(json.keys[i]))
                {
                    foreach (DungeonItem dungeonItem in item.DungeonItems)
                    {
                        for (int m = 0; m < json.list[i].Count; m++)
                        {
                            if (dungeonItem.Id == (int)json.list[i][m][0].n)
                            {
                                JSONObject rewardDataJson = json.list[i][m][1];

                                JSONObject itemRewardJson = rewardDataJson[0];

                                for (int j = 0; j < itemRewardJson.Count; j++)
                                {
                                    VirtualItem vItem = VirtualItem.Creator((int)itemRewardJson[j][1].n, (int)itemRewardJson[j][0].n, (int)itemRewardJson[j][2].n);
                                    if (vItem == null)
                                    {
                                        continue;
                                    }

                                    VirtualItem itemDiffe = VirtualItem.Creator(vItem.ID, vItem.Type, vItem.Count - playerData.Inventory.GetItemQuantity(vItem.ID));
                                    playerData.Inventory.SetItem(vItem);
                                    list.Add(itemDiffe);
                                }
                            }
                        }
                    }
                }
            }
        }

        if (list != null && list.Count > 0)
        {
            mCurrentDungeonReward.Add((int)EnumInfo.DungeonRewardType.SweepSceneDrop, UnRepetitionReward(list));
        }
    }

    /// <summary>
    /// 去除重复奖励
    /// </summary>
    /// <returns></returns>
    [NoToLua]
    public List<VirtualItem> UnRepetitionReward(List<VirtualItem> rewardList)
    {
        // Merges stackable items by ID into the first occurrence, while Fellow, EquipTypeOne and
        // Talisman entries stay separate. Example: gold 10, gold 5, fellow 7, fellow 7 give gold
        // 15, fellow 7, fellow 7. The merged entry is the input object itself, so its Count
        // changes in the caller's list too. A null list returns an empty one.
        List<VirtualItem> finalList = new List<VirtualItem>();
        if (rewardList == null)
        {
            return finalList;
        }

        Dictionary<int, VirtualItem> tmpDic = new Dictionary<int, VirtualItem>();

        bool hasMatch = false;
        foreach (VirtualItem newItem in rewardList)
        {
            hasMatch = false;
            foreach (VirtualItem finalItem in finalList)
            {
                if (newItem.ID == finalItem.ID)
                {
                    hasMatch = true;
                }
            }
            if (hasMatch)
            {
                if (newItem.Type != (int)EnumInfo.ItemType.Fellow && 
                    newItem.Type != (int)EnumInfo.ItemType.EquipTypeOne &&
                    newItem.Type != (int)EnumInfo.ItemType.Talisman)
                {
                    foreach (VirtualItem finalItem in finalList)
                    {
                        if (newItem.ID == finalItem.ID)
                        {
                            finalItem.Count += newItem.Count;
                        }
                    }
                }
                else
                {
                    finalList.Add(newItem);
                }
            }
            else
            {
                finalList.Add(newItem);
            }
        }

        return finalList;
    }

    /// <summary>
    /// 请求获取宝箱信息
    /// </summary>
    [NoToLua]
    public void RequestGetAdventureTreasureList()
    {
        // Sends get_adventure_treasure_list unless busy.
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_adventure_treasure_list", new object[0], new SelreNo.SelreNoCallback(OnRequestGetAdventureTreasureList));
    }

    /// <summary>
    /// 响应获取宝箱信息结果
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestGetAdventureTreasureList(JSONObject response)
    {
        // Handles the treasure list. response[1] is an array of scene ids with their dungeon
        // lists. Each dungeon holds its id and a list of rounds, each with turn, status,
        // probability, bought count, update time and items as type, id, count. The dictionary is
        // rebuilt, and a duplicate scene id would throw on Add.
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            mGetAdventureRandomBoxInfoDic.Clear();
            JSONObject root = response[1];
            for (int i = 0; i < root.Count; i++)
            {
                int sceneId = (int)root[i][0].n;
                List<AdventureRandomBoxInfo> boxInfoList = new List<AdventureRandomBoxInfo>();
                JSONObject boxLists = root[i][1];
                for (int j = 0; j < boxLists.Count; j++)
                {
                    int dungeonId = (int)boxLists[j][0].n;
                    JSONObject infos = boxLists[j][1];
                    for (int m = 0; m < infos.Count; m++)
                    {
                        AdventureRandomBoxInfo info = new AdventureRandomBoxInfo();
                        info.SceneId = sceneId;
                        info.DungeonId = dungeonId;
                        info.Turn = (int)infos[m][0].n;
                        info.BoxStatus = (int)infos[m][1].n;
                        info.GetBoxProbability = (int)infos[m][2].n;
                        info.BuyScoopCount = (int)infos[m][3].n;
                        info.UpdateTime = (int)infos[m][4].n;
                        JSONObject itemInfo = infos[m][5];
                        info.BoxItemList = new List<VirtualItem>();
                        for (int n = 0; n < itemInfo.Count; n++)
                        {
                            info.BoxItemList.Add(VirtualItem.Creator((int)itemInfo[n][1].n, (int)itemInfo[n][0].n, (int)itemInfo[n][2].n));
                        }
                        boxInfoList.Add(info);
                    }
                }
                mGetAdventureRandomBoxInfoDic.Add(sceneId, boxInfoList);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqAdventureTreasureList, result));
    }

    /// <summary>
    /// 请求打开宝箱
    /// </summary>
    [NoToLua]
    public void RequestOpenAdventureTreasureBox(int sceneId, int dungeonId)
    {
        // Remembers the target ids for the reply handler, then sends open_adventure_treasure_box.
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;
        mOpenBoxSceneId = sceneId;
        mOpenBoxDungeonId = dungeonId;
        GameMgr.Instance.rpc.DesCall("open_adventure_treasure_box", new object[] { (int)EnumInfo.TranscriptType.TheWorldOfAdventure, sceneId, dungeonId }, new SelreNo.SelreNoCallback(OnRequestOpenAdventureTreasureBox));
    }

    /// <summary>
    /// 响应打开宝箱结果
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestOpenAdventureTreasureBox(JSONObject response)
    {
        // On success the matching box info is marked Opened locally, without re-reading the list.
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            AdventureRandomBoxInfo info = GetAdventureRandomBoxInfoById(mOpenBoxSceneId, mOpenBoxDungeonId);
            if (info != null)
            {
                info.BoxStatus = (int)EnumInfo.RandomBoxStatus.Opened;
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqOpenAdventureRandomBoxList, result));
    }

    /// <summary>
    /// 根据场景ID和副本ID获取宝箱信息
    /// </summary>
    /// <param name="sceneId"></param>
    /// <param name="dungeonId"></param>
    [NoToLua]
    public AdventureRandomBoxInfo GetAdventureRandomBoxInfoById(int sceneId, int dungeonId)
    {
        // Returns the first info whose scene and dungeon match. A dungeon with several rounds has
        // several entries, and only the first is found.
        if (mGetAdventureRandomBoxInfoDic.ContainsKey(sceneId))
        {
            foreach (AdventureRandomBoxInfo info in mGetAdventureRandomBoxInfoDic[sceneId])
            {
                if (info.SceneId == sceneId && info.DungeonId == dungeonId)
                {
                    return info;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 请求是否领取宝箱奖励
    /// </summary>
    /// <param name="sceneId"></param>
    /// <param name="dungeonId"></param>
    /// <param name="boxIndexs"></param>
    [NoToLua]
    public void RequestGetAdventureTreasureReward(int sceneId, int dungeonId, int[] boxIndexs)
    {
        // Only a box in the Opened state can be rewarded; otherwise the call returns without
        // sending or firing an event.
        if (mbRequesting)
        {
            return;
        }

        AdventureRandomBoxInfo info = GetAdventureRandomBoxInfoById(sceneId, dungeonId);
        if (info == null || info.BoxStatus != (int)EnumInfo.RandomBoxStatus.Opened)
        {
            return;
        }

        mbRequesting = true;
        mOpenBoxSceneId = sceneId;
        mOpenBoxDungeonId = dungeonId;
        GameMgr.Instance.rpc.DesCall("get_adventure_treasure_reward", new object[] { (int)EnumInfo.TranscriptType.TheWorldOfAdventure, sceneId, dungeonId, boxIndexs, 0 }, new SelreNo.SelreNoCallback(OnRequestGetAdventureTreasureReward));
    }

    /// <summary>
    /// 响应是否领取宝箱奖励结果
    /// </summary>
    /// <param name="response"></param>
    /// <returns></returns>
    [NoToLua]
    private void OnRequestGetAdventureTreasureReward(JSONObject response)
    {
        // On success marks the box GetReward and replaces mRandomBoxRewardList with the reply
        // items, read as type, id, count.
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            AdventureRandomBoxInfo info = GetAdventureRandomBoxInfoById(mOpenBoxSceneId, mOpenBoxDungeonId);
            if (info != null)
            {
                info.BoxStatus = (int)EnumInfo.RandomBoxStatus.GetReward;
            }
            mRandomBoxRewardList.Clear();
            JSONObject box = response[1];
            for (int i = 0; i < box.Count; i++)
            {
                mRandomBoxRewardList.Add(VirtualItem.Creator((int)box[i][1].n, (int)box[i][0].n, (int)box[i][2].n));
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqTakeAdventureTreasureReward, result));
    }

    /// <summary>
    /// 请求购买宝箱次数
    /// </summary>
    /// <param name="sceneId"></param>
    /// <param name="dungeonId"></param>
    [NoToLua]
    public void RequestBuyBoxScoop(int sceneId, int dungeonId)
    {
        // Same precondition as the reward request; this call carries only the scene and dungeon
        // ids.
        if (mbRequesting)
        {
            return;
        }

        AdventureRandomBoxInfo info = GetAdventureRandomBoxInfoById(sceneId, dungeonId);
        if (info == null || info.BoxStatus != (int)EnumInfo.RandomBoxStatus.Opened)
        {
            return;
        }

        mbRequesting = true;
        mOpenBoxSceneId = sceneId;
        mOpenBoxDungeonId = dungeonId;
        GameMgr.Instance.rpc.DesCall("buy_big_treasure_num", new object[] { sceneId, dungeonId }, new SelreNo.SelreNoCallback(OnRequestBuyBoxScoop));
    }

    /// <summary>
    /// 响应购买宝箱次数结果
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestBuyBoxScoop(JSONObject response)
    {
        // On success, response[1][0] is the new bought count and response[1][1] lists type, id,
        // value entries, of which base data is applied.
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            AdventureRandomBoxInfo info = GetAdventureRandomBoxInfoById(mOpenBoxSceneId, mOpenBoxDungeonId);
            if (info != null)
            {
                info.BuyScoopCount = (int)response[1][0].n;
            }

            LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
            JSONObject playerData = response[1][1];

            for (int j = 0; j < playerData.Count; j++)
            {
                if ((int)playerData[j][0].n == (int)EnumInfo.ItemType.BaseData)
                {
                    playerInfo.SetBaseData((int)playerData[j][1].n, (int)playerData[j][2].n);
                }
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqBuyBoxScoop, result));
    }

    #endregion

    #region 排行榜相关

    /// <summary>
    /// Returns 1 while busy and 0 once get_yuanzheng_rank_list is sent for the given range.
    /// </summary>
    public int RequestGetSailingRankList(int startIndex = 0, int getCount = 50)
    {
        if (mbRequesting)
        {
            return 1;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_yuanzheng_rank_list", new object[] { startIndex, getCount }, new SelreNo.SelreNoCallback(OnRequestGetSailingRankListInfo));
        return 0;
    }

    /// <summary>
    /// response[1] holds the rank list and the player's own rank and score. Each entry has user id,
    /// score, server id, name, level, VIP level, alliance id and name, and head icon.
    /// </summary>
    public void OnRequestGetSailingRankListInfo(JSONObject response)
    {
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            mCurrentSelfRank = (int)response[1][1].n;
            mCurrentScore = (int)response[1][2].n;
            JSONObject rankInfoJson = response[1][0];
            mAdventureRankInfoList.Clear();
            for (int i = 0; i < rankInfoJson.Count; i++)
            {
                AdventurePlayerRankInfo item = new AdventurePlayerRankInfo();
                item.UserId = (int)rankInfoJson[i][0].n;
                item.Score = (int)rankInfoJson[i][1].n;
                item.ServerId = (int)rankInfoJson[i][2].n;
                item.NickName = rankInfoJson[i][3].str;
                item.Level = (int)rankInfoJson[i][4].n;
                item.VipLevel = (int)rankInfoJson[i][5].n;
                item.AllianceId = (int)rankInfoJson[i][6].n;
                item.AllianceName = rankInfoJson[i][7].str;
                item.HeadIcon = (int)rankInfoJson[i][8].n;
                item.TransformSceneInfo();
                mAdventureRankInfoList.Add(item);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqSailingRankList, result));
    }

    public int RequestGetTopScoreRankInfo()
    {
        if (mbRequesting)
        {
            return 1;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_yuanzheng_his_user_rank", new object[] { 0 }, new SelreNo.SelreNoCallback(OnGetTopScoreRankInfo));
        return 0;
    }

    /// <summary>
    /// The reply is one flat entry in the sailing rank layout. With 8 or fewer elements, an empty
    /// info is still transformed and stored.
    /// </summary>
    public void OnGetTopScoreRankInfo(JSONObject response)
    {
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            AdventurePlayerRankInfo item = new AdventurePlayerRankInfo();
            if (response[1].Count > 8)
            {
                item.UserId = (int)response[1][0].n;
                item.Score = (int)response[1][1].n;
                item.ServerId = (int)response[1][2].n;
                item.NickName = response[1][3].str;
                item.Level = (int)response[1][4].n;
                item.VipLevel = (int)response[1][5].n;
                item.AllianceId = (int)response[1][6].n;
                item.AllianceName = response[1][7].str;
                item.HeadIcon = (int)response[1][8].n;
            }
            item.TransformSceneInfo();
            mSailingTopRankInfo = item;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqSailingTopData, result));
    }

    /// <summary>
    /// 请求获取排行榜信息
    /// </summary>
    /// <param name="startIndex">起始位置，仅服务器发</param>
    /// <param name="getCount">请求条数</param>
    [NoToLua]
    public int RequestGetAdventureRankList(int startIndex = 0, int getCount = 50)
    {
        // Returns 1 while busy and 0 once get_adventure_rank_list is sent.
        if (mbRequesting)
        {
            return 1;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_adventure_rank_list", new object[] { startIndex, getCount }, new SelreNo.SelreNoCallback(OnRequestGetAdventureRankList));
        return 0;
    }

    /// <summary>
    /// 响应获取排行榜信息结果
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestGetAdventureRankList(JSONObject response)
    {
        // response[1] holds the list and the player's own rank. Entries carry user id, scene,
        // dungeon, turn, update time, name and head icon. Score is not touched, and the shared
        // list replaces any sailing ranks.
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            mCurrentSelfRank = (int)response[1][1].n;

            JSONObject rankInfoJson = response[1][0];

            mAdventureRankInfoList.Clear();
            for (int i = 0; i < rankInfoJson.Count; i++)
            {
                AdventurePlayerRankInfo item = new AdventurePlayerRankInfo();

                item.UserId = (int)rankInfoJson[i][0].n;
                item.SceneId = (int)rankInfoJson[i][1].n;
                item.DungeonId = (int)rankInfoJson[i][2].n;
                item.Turn = (int)rankInfoJson[i][3].n;
                item.UpdateTime = (int)rankInfoJson[i][4].n;
                item.NickName = rankInfoJson[i][5].str;
                item.HeadIcon = (int)rankInfoJson[i][6].n;
                item.TransformSceneInfo();
                mAdventureRankInfoList.Add(item);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqAdventureRankList, result));

    }
    #endregion

    #region

    /// <summary>
    /// 请求获取宝箱状态
    /// </summary>
    /// <param name="sceneId"></param>
    [NoToLua]
    private void RequestGetAdventureBoxInfo(int sceneId = -1)
    {
        // Sends get_scene_treasure_status unless busy; -1 is passed when no scene is given.
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_scene_treasure_status", new object[] { sceneId }, new SelreNo.SelreNoCallback(OnRequestGetAdventureBoxInfo));
    }

    /// <summary>
    /// 响应获取宝箱状态结果
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestGetAdventureBoxInfo(JSONObject response)
    {
        // Handles box states. response[1][0] maps scene id to box id to state and rebuilds each
        // loaded scene's BoxDataList. response[1][1] maps scene id to dungeon id to box id to
        // state and sets each dungeon's single BoxData. Scenes that are not loaded are skipped.
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            JSONObject jsonRootOne = response[1][0];
            BoxData boxData;
            if (jsonRootOne != null)
            {
                for (int i = 0; i < jsonRootOne.keys.Count; i++)
                {
                    if (mSceneItemDic == null)
                    {
                        break;
                    }

                    if (!mSceneItemDic.ContainsKey(Int32.Parse(jsonRootOne.keys[i])))
                    {
                        continue;
                    }
                    mSceneItemDic[Int32.Parse(jsonRootOne.keys[i])].BoxDataList.Clear();
                    JSONObject jsonInfo = jsonRootOne.list[i];
                    for (int j = 0; j < jsonInfo.keys.Count; j++)
                    {
                        boxData = new BoxData(Int32.Parse(jsonInfo.keys[j]));
                        if (boxData != null)
                        {
                            boxData.State = (int)jsonInfo.list[j][0].n;
                            mSceneItemDic[Int32.Parse(jsonRootOne.keys[i])].BoxDataList.Add(boxData);
                        }
                    }
                }
            }
            jsonRootOne = response[1][1];
            AdventureDungeonItem dungeonItem = null;
            if (jsonRootOne != null)
            {
                for (int i = 0; i < jsonRootOne.keys.Count; i++)
                {
                    if (mSceneItemDic == null)
                    {
                        break;
                    }

                    if (!mSceneItemDic.ContainsKey(Int32.Parse(jsonRootOne.keys[i])))
                    {
                        continue;
                    }

                    JSONObject jsonInfo = jsonRootOne.list[i];
                    for (int j = 0; j < jsonInfo.keys.Count; j++)
                    {
                        dungeonItem = mSceneItemDic[Int32.Parse(jsonRootOne.keys[i])].GetAdventureDungeonItem(Int32.Parse(jsonInfo.keys[j]));
                        if (dungeonItem == null)
                        {
                            continue;
                        }
                        JSONObject info = jsonInfo.list[j];
                        // A dungeon keeps only one box, so when several are listed the last one
                        // wins, and a box whose ID reads 0 clears it.
                        for (int m = 0; m < info.keys.Count; m++)
                        {
                            boxData = new BoxData(Int32.Parse(info.keys[m]));
                            if (boxData != null && boxData.ID != 0)
                            {
                                boxData.State = (int)info.list[m][0].n;
                                dungeonItem.BoxData = boxData;
                            }
                            else
                            {
                                dungeonItem.BoxData = null;
                            }

                            
                        }
                    }
                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqAdventureBoxInfo, result));
    }

    /// <summary>
    /// 请求所有宝箱
    /// </summary>
    [NoToLua]
    public int RequestGetAdventureBoxReward(int sceneId)
    {
        // Returns 1 while busy, 2 when the reward processor is off, and 0 once
        // adventure_scene_reward is sent.
        if (mbRequesting)
        {
            return 1;
        }

        if (!RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            return 2;
        }

        mGetBoxSceneId = sceneId;
        mbRequesting = true;

        ProtocolProxy.Request<ProtoAdventureBoxReward>(
            "adventure_scene_reward",
            new object[] { sceneId },
            new ResponseCallBack<ProtoAdventureBoxReward>(OnRequestGetAdventureBoxReward), false);

        return 0;
    }

    /// <summary>
    /// 响应获取整个场景宝箱奖励结果
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestGetAdventureBoxReward(ProtoAdventureBoxReward response)
    {
        // On success the gained items replace the SceneBoxDrop entry, leaving other reward types
        // in place. Every scene-level box of the remembered scene is marked Got; dungeon boxes are
        // left alone.
        mbRequesting = false;

        if (response.Result == 0)
        {
            List<VirtualItem> dest = RewardProcess.AddRewardVirtualItemListReturnDifferent(response.boxRewards);
            if (mCurrentDungeonReward == null)
            {
                mCurrentDungeonReward = new Dictionary<int, List<VirtualItem>>();
            }
            if (!mCurrentDungeonReward.ContainsKey((int)EnumInfo.DungeonRewardType.SceneBoxDrop))
            {
                mCurrentDungeonReward.Add((int)EnumInfo.DungeonRewardType.SceneBoxDrop, new List<VirtualItem>());
            }
            mCurrentDungeonReward[(int)EnumInfo.DungeonRewardType.SceneBoxDrop] = dest;

            if (mSceneItemDic.ContainsKey(mGetBoxSceneId))
            {
                AdventureSceneItem sceneItem = mSceneItemDic[mGetBoxSceneId];
                if (sceneItem.BoxDataList.Count > 0)
                {
                    foreach (BoxData boxData in sceneItem.BoxDataList)
                    {
                        boxData.State = (int)EnumInfo.DungeonBoxStatus.Got;
                    }
                }
            }
            
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqAdventureBoxReward, response.Result));
    }

    /// <summary>
    /// 获取单个副本宝箱
    /// </summary>
    [NoToLua]
    public int RequestGetAdventureBoxReward(int sceneId, int dungeonId)
    {
        // Same return codes as the scene version; it remembers both ids and sends
        // adventure_scene_dungeon_reward.
        if (mbRequesting)
        {
            return 1;
        }
        if (!RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            return 2;
        }

        mbRequesting = true;
        mGetBoxSceneId = sceneId;
        mGetBoxDungeonId = dungeonId;

        ProtocolProxy.Request<ProtoAdventureBoxReward>(
            "adventure_scene_dungeon_reward",
            new object[] { sceneId, dungeonId },
            new ResponseCallBack<ProtoAdventureBoxReward>(OnRequestGetAdventureDungeonBoxReward), false);

        return 0;
        
    }

    /// <summary>
    /// 响应获取副本宝箱奖励结果
    /// </summary>
    /// <param name="response"></param>
    [NoToLua]
    private void OnRequestGetAdventureDungeonBoxReward(ProtoAdventureBoxReward response)
    {
        // On success the gained items replace SceneBoxDrop, and only the remembered dungeon's box
        // is marked Got.
        mbRequesting = false;
        if (response.Result == 0)
        {
            List<VirtualItem> dest = RewardProcess.AddRewardVirtualItemListReturnDifferent(response.boxRewards);
            if (mCurrentDungeonReward == null)
            {
                mCurrentDungeonReward = new Dictionary<int, List<VirtualItem>>();
            }
            if (!mCurrentDungeonReward.ContainsKey((int)EnumInfo.DungeonRewardType.SceneBoxDrop))
            {
                mCurrentDungeonReward.Add((int)EnumInfo.DungeonRewardType.SceneBoxDrop, new List<VirtualItem>());
            }
            mCurrentDungeonReward[(int)EnumInfo.DungeonRewardType.SceneBoxDrop] = dest;

            if (mSceneItemDic.ContainsKey(mGetBoxSceneId))
            {
                AdventureSceneItem sceneItem = mSceneItemDic[mGetBoxSceneId];
                AdventureDungeonItem dungeon = mSceneItemDic[mGetBoxSceneId].GetAdventureDungeonItem(mGetBoxDungeonId);
                if (dungeon != null && dungeon.BoxData != null)
                {
                    dungeon.BoxData.State = (int)EnumInfo.DungeonBoxStatus.Got;

                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.NetType.ReqAdventureDungeonBoxReward, response.Result));
    }

    /// <summary>
    /// Finds the NPC to show as captain for a dungeon, using the special table of the dungeon's
    /// scene. Returns null when the dungeon, the table row or the NPC config is missing. The actor
    /// is built from the NPC's fellowId and base data.
    /// </summary>
    public PlayerActor GetShowCaptainModel(DungeonItem dungeon)
    {
        PlayerActor captain = null;
        if (dungeon != null)
        {
            AdventureSceneSpecialTable specaiTable = DataTableMgr.Instance.GetAdventureSceneSpecialTable(dungeon.ScreenId);
            if (specaiTable != null)
            {
                if (specaiTable.Items.ContainsKey(dungeon.Id))
                {
                    int id = specaiTable.Items[dungeon.Id].ShowCaptainID;
                    NpcTable tmpNpcTable = DataTableMgr.Instance.GetNpcTable(id);
                    if (tmpNpcTable != null)
                    {
                        NpcBaseData data = new NpcBaseData(id);
                        captain = PlayerActor.CreatePlayerActor(data.fellowId, data);
                    }
                }
            }
        }
        return captain;
    }
    #endregion
}
