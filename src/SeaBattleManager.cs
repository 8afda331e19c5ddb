/*
 * Keeps the client's copy of the sea battle activity state sent by the server and moves a run
 * through its requests. The singleton holds one ProtoSyncShipActivityData snapshot. Each
 * successful refresh, begin, quick fight or step-update response replaces it, and most getters
 * read straight through it, so they need a successful response first. Starting an activity builds
 * SeaBattleCtrl.BattleData and opens the loading screen. The end of the sea phase writes the
 * surviving actors and lives back into the snapshot and saves it, and StartCombat then builds a
 * dungeon from the enemies still alive. A win or a loss ends with ship_activity_over and opens the
 * victory or failure page. The isRequesting flag drops new requests while an over or step-update
 * request is pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 海战入口信息管理
/// </summary>
public class SeaBattleManager
{
    #region 实例

    /// <summary>
    /// 最大可进入活动数量
    /// </summary>
    public const int MAX_ACTIVITY_COUNT = 1;
    /// <summary>
    /// Created lazily by Instance and dropped by ReleaseCurrentInstance.
    /// </summary>
    static SeaBattleManager mInstance;

    /// <summary>
    /// 当前实例
    /// </summary>
    public static SeaBattleManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SeaBattleManager();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 释放当前实例
    /// </summary>
    public static void ReleaseCurrentInstance()
    {
        // The next Instance read then builds a new manager whose shipData is null and whose
        // HasGetDataFromServer is false, so every getter that reads shipData needs RequestRefresh
        // again.
        mInstance = null;
    }

    #endregion

    #region 功能

    /// <summary>
    /// 是否已经接受服务器数据
    /// RequestRefresh接受服务器数据后设置为true
    /// </summary>
    public bool HasGetDataFromServer
    {
        // Turns true when the first refresh response arrives, whatever its Result, so true does
        // not by itself mean shipData has been filled.
        get { return hasGetDataFromServer; }
    }

    /// <summary>
    /// 已经获得的远征活动ID列表
    /// </summary>
    public int[] Activities
    {
        // Reads straight through to the server snapshot; like the other shipData getters it throws
        // NullReferenceException while shipData is still null.
        get { return shipData.activity_ids; }
    }
    /// <summary>
    /// 是否为已经完成过的活动
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool isFinished(int id)
    {
        return shipData.finish_ids.Contains(id);
    }

    /// <summary>
    /// The detail page shows and allows quick fight only for ids in this history list.
    /// </summary>
    public bool inHistroyFinishIdList(int id)
    {
        return shipData.history_finish_ids.Contains(id);
    }
    /// <summary>
    /// 是否进入海战战斗
    /// </summary>
    public bool IsLoadingToBattle { get; set; }

    /// <summary>
    /// 当前活动ID
    /// </summary>
    public int ActivityId
    {
        get { return shipData.user_ship_activity_id; }
    }

    /// <summary>
    /// 当前活动次数
    /// </summary>
    public int ActivityNum
    {
        get { return shipData.user_ship_activity_num; }
    }

    /// <summary>
    /// 海战进行阶段
    /// </summary>
    public int Step
    {
        // ContinueActivity and StartCombat branch on this value, compared against ActivityStep and
        // the SEA_ACTIVITY_STEP constants.
        get { return shipData.user_ship_activity_step; }
    }
    /// <summary>
    /// Steps are sent and received as plain ints; these continue after the pre-start constants 0 to
    /// 2.
    /// </summary>
    public enum ActivityStep
    {
        Begin = 3,
        SeaBattleEnd = 4,
        Combat = 5,
        Over = 6,
        Failed = 7
    };

    /// <summary>
    /// The steps before ActivityStep.Begin: ready, crews divided, and the previous run finished.
    /// </summary>
    public const int SEA_ACTIVITY_STEP_READY = 0;
    public const int SEA_ACTIVITY_STEP_DIVIDED = 1;
    public const int SEA_ACTIVITY_STEP_FINISHED = 2;

    /// <summary>
    /// 伙伴刷新次数
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public int GetBuyNum(int quality)
    {
        // quality is 1-based: with an array of length 3, quality 3 reads index 2, while quality 4
        // or any value below 1 returns 0.
        if (shipData.user_ship_activity_buy_num.Length >= quality &&
            quality > 0)
            return shipData.user_ship_activity_buy_num[quality - 1];
        return 0;
    }
    /// <summary>
    /// 伙伴品质的刷新价格
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public int GetRefreshPrice(int quality)
    {
        // Looks up the row for the next purchase, which is the buy count plus one: after 2 buys at
        // quality 1 the price comes from row (1, 3).
        var consume = DataTableMgr.Instance.GetShipActivityConsumeTable(
            quality, GetBuyNum(quality) + 1);
        if (consume == null || consume.ConsumeList.Length == 0)
            return 0;
        // The price is the third value of the first consume entry; a missing row or an empty list
        // gives a price of 0.
        return consume.ConsumeList[0][2];
    }

    bool hasGetDataFromServer = false;
    /// <summary>
    /// Replaced wholesale by successful responses, and also changed in place by OnSeaBattleEnd,
    /// SetAdditionData and SetLeftCombat before RequestUpdateActivityData saves it.
    /// </summary>
    ProtoSyncShipActivityData shipData = null;
    /// <summary>
    /// Shared by all request methods; RequestActivityOver and RequestUpdateActivityData set it, and
    /// their callbacks and the refresh callback clear it.
    /// </summary>
    bool isRequesting = false;

    /// <summary>
    /// 请求刷新活动
    /// </summary>
    public void RequestRefresh(int quality = -1, ResponseCallBack<ProtoGetUserShipActivity> cb = null)
    {
        // A call made while a guarded request is pending is dropped together with its callback.
        if (isRequesting)
        { return; }

        ProtocolProxy.Request<ProtoGetUserShipActivity>(
            "get_user_ship_activity", new object[] { quality },
            (response) =>
        {
            isRequesting = false;
            // Set on any response, including a failed one.
            if (!hasGetDataFromServer)
                hasGetDataFromServer = true;

            if (response.Result == 0)
            {
                shipData = response.syncData;
                // Consumed items are processed before cb runs; cb is called only when Result is 0.
                RewardProcess.ProcessReward(RewardFrom.Unknown, response.consume_items, false);
                if (cb != null)
                    cb(response);
            }
        }, true);
    }

    /// <summary>
    /// VIP等级提供的最大海上活动进入次数
    /// </summary>
    /// <returns></returns>
    public static int GetSeaBattleMaxEnterCount()
    {
        try
        {
            // Looks up the row for the player's VIP level; a missing row, or any exception (which
            // is logged), yields 0, and with a limit of 0 the entry check fails.
            var vipLevel = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
            if (vipLevel != null)
                return vipLevel.MaxEnterTimesSeaBattle;
        }
        catch (Exception ex)
        {
            Log.E("{0} {1}", ex.StackTrace, ex.Message);
        }
        return 0;
    }

    /// <summary>
    /// 获取海战立即战斗需求的最小VIP等级
    /// </summary>
    /// <returns></returns>
    public static int GetSeaBattleQuicklyFightMinVipLevel()
    {
        // Entries are ordered by key so that the loop returns the lowest key whose quick-fight
        // count is above zero; if there is none it returns 0.
        var dataDic = DataTableMgr.Instance.GetTableByName("role_vip_level");

        var result =
            (from o in dataDic
             orderby o.Key
             select o).ToDictionary(o => o.Key, p => p.Value);

        foreach (var item in result)
        {
            if (((RoleVipLevelTable)item.Value).SeaBattleMaxQuicklyFightTimes > 0)
                return item.Key;
        }

        return 0;
    }

    /// <summary>
    /// 请求开始活动
    /// </summary>
    public void RequestStartActivity(int activityid)
    {
        if (isRequesting)
        { return; }
        // On Result 0 the callback replaces shipData and then starts the sea battle.
        ProtocolProxy.Request<ProtoShipActivityBegin>("ship_activity_begin",
            new object[] { activityid }, OnProtoShipActivityBegin, true);
    }
    /// <summary>
    /// 开始活动回包
    /// </summary>
    /// <param name="response"></param>
    void OnProtoShipActivityBegin(ProtoShipActivityBegin response)
    {
        if (response.Result == 0)
        {
            shipData = response.syncData;
            // StartSeaBattle reads ActivityId from the new snapshot, so shipData must be replaced
            // before this call.
            StartSeaBattle();
        }
    }

    /// <summary>
    /// 请求立即战斗
    /// </summary>
    /// <param name="activityid"></param>
    public void RequestQuicklyFight(int activityid)
    {
        if (isRequesting)
        { return; }
        ProtocolProxy.Request<ProtoShipActivityBegin>("ship_activity_quickly_fight",
            new object[] { activityid }, OnProtoShipActivitQuicklyFight, true);
    }
    /// <summary>
    /// 立即战斗回包
    /// </summary>
    /// <param name="response"></param>
    void OnProtoShipActivitQuicklyFight(ProtoShipActivityBegin response)
    {
        if (response.Result == 0)
        {
            shipData = response.syncData;
            // Quick fight skips both battle phases; OnQuicklyFight reports a full win at once.
            OnQuicklyFight();
        }
    }

    /// <summary>
    /// 请求结束活动
    /// </summary>
    /// <param name="winlist"></param>
    /// <param name="cb"></param>
    public void RequestActivityOver(int[] winlist, ResponseCallBack<ProtoShipActivityOver> cb)
    {

        if (isRequesting)
        {
            return;
        }

        // Set before sending, so a second over or step-update call made before the reply is
        // ignored.
        isRequesting = true;

        ProtocolProxy.Request<ProtoShipActivityOver>("ship_activity_over",
            new object[] { ActivityId, winlist },
            (response) =>
            {
                isRequesting = false;
                // isRequesting is cleared on every reply, but cb runs only on Result 0.
                if (response.Result == 0 &&
                    cb != null)
                {
                    cb(response);
                }
            }, true);
    }

    /// <summary>
    /// 海战战斗结束
    /// </summary>
    /// <param name="result"></param>
    public void OnSeaBattleEnd(int result)
    {
        // A result of 0 means the sea phase ended without a decision, so the state is saved and
        // the run moves on to combat; a positive result is a win and a negative one a loss, and
        // both end the activity.
        if (result == 0)
        {
            var left = SeaBattleCtrl.Instance.LeftShip;
            var right = SeaBattleCtrl.Instance.RightShip;

            shipData.user_activity_data.leftActors = left.Fighters.ConvertAll(a => a.actor.ID).ToArray();
            // Lives are stored in parts per ten thousand and floored: Life 350 of MaxLife 1000
            // gives floor(10000*350/1000) = 3500.
            shipData.user_activity_data.leftLifes = left.Fighters.ConvertAll(a => Mathf.FloorToInt((10000f) * a.Life / a.MaxLife)).ToArray();

            // Only lives are stored for the right side; later readers match rightLifes to
            // shipTable.NPCList by index.
            shipData.user_activity_data.rightLifes = right.Fighters.ConvertAll(a => Mathf.FloorToInt((10000f) * a.Life / a.MaxLife)).ToArray();

            // The step is advanced locally before saving, so the update request sends SeaBattleEnd
            // and a later ContinueActivity goes to StartCombat.
            shipData.user_ship_activity_step = (int)ActivityStep.SeaBattleEnd;

            RequestUpdateActivityData();
        }
        else if (result > 0)
        {
            // A win reports five 1 flags, and the victory page gets the raw over response.
            RequestActivityOver(new int[] { 1, 1, 1, 1, 1 }, (response) =>
                {
                    JSONObject param = new JSONObject();
                    param.AddField("activity_over_res", response.myJson);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_VICTORY, param);
                });
        }
        else
        {
            // new int[5] is five zeros, which reports a loss.
            RequestActivityOver(new int[5], (response) =>
                {
                    JSONObject param = new JSONObject();
                    param.AddField("result", false);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_FAILED, param);
                });
        }
    }

    /// <summary>
    /// 请求修改活动步骤及存盘
    /// </summary>
    public void RequestUpdateActivityData()
    {
        if (isRequesting)
        { return; }
        isRequesting = true;
        // Sends the id, the step and the serialized activity data; on success the reply's syncData
        // replaces the local copy.
        ProtocolProxy.Request<ProtoShipActivityUpdateStepUp>(
            "ship_activity_update_step_up", new object[] { ActivityId, Step, 
        shipData.user_activity_data.ToParam() },
            OnProtoShipActivityUpdateStepUp, false);
    }
    /// <summary>
    /// 更新活动步骤及存盘
    /// </summary>
    /// <param name="response"></param>
    void OnProtoShipActivityUpdateStepUp(ProtoShipActivityUpdateStepUp response)
    {
        // Cleared before Result is checked, so a failed save still lets the next request through.
        isRequesting = false;
        if (response.Result == 0)
        {
            shipData = response.syncData;
        }
    }

    /// <summary>
    /// 战斗场景结束
    /// </summary>
    /// <param name="result"></param>
    public void OnCombatEnd(int result)
    {
        // Only 1 counts as a win here, and any other value ends the activity as a failure; both
        // pages are told this was not a quick fight.
        if (result == 1)
        {
            RequestActivityOver(new int[] { 1, 1, 1, 1, 1 }, (response) =>
            {
                JSONObject param = new JSONObject();
                param.AddField("activity_over_res", response.myJson);
                param.AddField("quickly_fight", false);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_VICTORY, param);
            });
        }
        else
        {
            RequestActivityOver(new int[5], (response) =>
            {
                JSONObject param = new JSONObject();
                param.AddField("result", false);
                param.AddField("quickly_fight", false);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_FAILED, param);
            });
        }
    }

    /// <summary>
    /// 立即战斗结束
    /// </summary>
    public void OnQuicklyFight()
    {
        // Builds the same battle data as StartSeaBattle but keeps it local. Only the captain ids
        // written into shipData outlast the method, and the run is then reported as a full win.
        var shipTable = DataTableMgr.Instance.GetShipActivityTable(ActivityId);
        if (shipTable == null)
            return;

        var corpsWarTable = DataTableMgr.Instance.GetShipCorpsWarTable(shipTable.CorpsWarId);
        if (shipTable == null)
            return;

        SeaBattleData battleData = new SeaBattleData();

        battleData.LeftActors = GameMgr.Instance.LocalPlayerInfo.TeamMembers;
        battleData.LeftTeamName = GameMgr.Instance.LocalPlayerInfo.NickName;

        battleData.RightActors = new PlayerActor[shipTable.NPCList.Length];
        battleData.RightTeamName = shipTable.EnemyTeamName;

        for (int i = 0; i < battleData.RightActors.Length; i++)
        {
            NpcBaseData npc = new NpcBaseData(shipTable.NPCList[i]);
            battleData.RightActors[i] = PlayerActor.CreatePlayerActor(npc.fellowId, npc);
        }

        battleData.LeftShipId = GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip.ID;
        battleData.LeftShipLevel = GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip.ShipLevel;

        battleData.RightShipId = (int)shipTable.ShipId;
        battleData.RightShipLevel = 1;

        battleData.DialogId = (int)shipTable.CorpsDialogId;

        // Slot 0 holds the local captain's id and slot 1 the first enemy actor's id;
        // MyTeamCaptainId and EnemyTeamCaptainId read them back.
        if (GameMgr.Instance.LocalPlayerInfo.TeamCaptain != null)
            shipData.user_activity_data.SetAdditionData(0, (int)GameMgr.Instance.LocalPlayerInfo.TeamCaptain.ID);
        if (battleData.RightActors.Length > 0 && battleData.RightActors[0] != null)
            shipData.user_activity_data.SetAdditionData(1, battleData.RightActors[0].ID);

        RequestActivityOver(new int[] { 1, 1, 1, 1, 1 }, (response) =>
            {
                JSONObject param = new JSONObject();
                param.AddField("activity_over_res", response.myJson);
                param.AddField("quickly_fight", true);
                // The victory page is told this was a quick fight.
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_VICTORY, param);
            });
    }

    /// <summary>
    /// 读表并启动海战
    /// </summary>
    void StartSeaBattle()
    {
        var shipTable = DataTableMgr.Instance.GetShipActivityTable(ActivityId);
        // A missing activity row returns without opening any screen.
        if (shipTable == null)
            return;

        var corpsWarTable = DataTableMgr.Instance.GetShipCorpsWarTable(shipTable.CorpsWarId);
        if (shipTable == null)
            return;

        // Written to the static SeaBattleCtrl.BattleData, replacing any data left from an earlier
        // battle.
        SeaBattleCtrl.BattleData = new SeaBattleData();
        SeaBattleCtrl.BattleData.LeftActors = GameMgr.Instance.LocalPlayerInfo.TeamMembers;
        SeaBattleCtrl.BattleData.LeftTeamName = GameMgr.Instance.LocalPlayerInfo.NickName;

        // One right actor per NPC id in table order, so RightActors[i] corresponds to NPCList[i].
        SeaBattleCtrl.BattleData.RightActors = new PlayerActor[shipTable.NPCList.Length];
        SeaBattleCtrl.BattleData.RightTeamName = shipTable.EnemyTeamName;

        for (int i = 0; i < SeaBattleCtrl.BattleData.RightActors.Length; i++)
        {
            NpcBaseData npc = new NpcBaseData(shipTable.NPCList[i]);
            SeaBattleCtrl.BattleData.RightActors[i] = PlayerActor.CreatePlayerActor(npc.fellowId, npc);
        }

        SeaBattleCtrl.BattleData.LeftShipId = GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip.ID;
        SeaBattleCtrl.BattleData.LeftShipLevel = GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip.ShipLevel;

        SeaBattleCtrl.BattleData.RightShipId = (int)shipTable.ShipId;
        // The enemy ship level is fixed at 1.
        SeaBattleCtrl.BattleData.RightShipLevel = 1;

        SeaBattleCtrl.BattleData.DialogId = (int)shipTable.CorpsDialogId;

        if (GameMgr.Instance.LocalPlayerInfo.TeamCaptain != null)
            shipData.user_activity_data.SetAdditionData(0, (int)GameMgr.Instance.LocalPlayerInfo.TeamCaptain.ID);
        if (SeaBattleCtrl.BattleData.RightActors.Length > 0 && SeaBattleCtrl.BattleData.RightActors[0] != null)
            shipData.user_activity_data.SetAdditionData(1, SeaBattleCtrl.BattleData.RightActors[0].ID);

        // IsLoadingToBattle is set only when a UI manager exists; the loading screen is opened
        // with the sea battle camp as its target.
        if (UIManager.Instance != null)
        {
            IsLoadingToBattle = true;
            JSONObject param = new JSONObject();
            param.AddField("to", (int)PvPTeamCampType.SeaBattleCamp);
            UIManager.Instance.OpenScreen(UIPageIDs.PAGE_ID_LOADINGSCREEN, param);
        }
    }

    /// <summary>
    /// 敌人团队名称
    /// </summary>
    public string EnemyTeamName
    {
        get
        {
            // An id of 0 means there is no current activity, so it returns an empty string without
            // reading the table.
            if (ActivityId == 0)
                return string.Empty;

            var shipTable = DataTableMgr.Instance.GetShipActivityTable(ActivityId);
            if (shipTable == null)
                return string.Empty;

            return shipTable.EnemyTeamName;
        }
    }
    /// <summary>
    /// 我方队长ID
    /// </summary>
    public int MyTeamCaptainId
    {
        // Slot 0 as written by SetAdditionData in StartSeaBattle or OnQuicklyFight.
        get { return shipData.user_activity_data.GetAdditionData(0); }
    }
    /// <summary>
    /// 敌方队长ID
    /// </summary>
    public int EnemyTeamCaptainId
    {
        get { return shipData.user_activity_data.GetAdditionData(1); }
    }

    /// <summary>
    /// 继续活动
    /// </summary>
    public void ContinueActivity()
    {
        // Resumes a saved run: at SeaBattleEnd or later it goes to StartCombat, which acts only at
        // exactly SeaBattleEnd; any earlier step rebuilds the sea battle.
        if (Step >= (int)ActivityStep.SeaBattleEnd)
            StartCombat();
        else
            StartSeaBattle();
    }

    /// <summary>
    /// 钦点之星
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    public bool CheckStar(int idx)
    {
        // Star 0 checks that addition slot 0 is at least 20, star 1 that the first enemy life is
        // at or below 0, and star 2 that every enemy life is at or below 0; any other idx returns
        // false.
        if (idx == 0)
            return shipData.user_activity_data.GetAdditionData(0) >= 20;
        else if (idx == 1)
            return shipData.user_activity_data.GetRightLife(0) <= 0;
        else if (idx == 2)
            return PocHelper.CheckAll<int>(shipData.user_activity_data.rightLifes, a => a <= 0);
        return false;
    }

    /// <summary>
    /// 获取我方角色的目标
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    public int GetLeftCombat(int idx)
    {
        return shipData.user_activity_data.GetLeftCombat(idx);
    }
    /// <summary>
    /// 设置我方角色目标
    /// </summary>
    /// <param name="idx"></param>
    /// <param name="val"></param>
    public void SetLeftCombat(int idx, int val)
    {
        shipData.user_activity_data.SetLeftCombat(idx, val);
    }
    /// <summary>
    /// 设置我方角色目标
    /// </summary>
    /// <param name="id"></param>
    /// <param name="val"></param>
    public void SetLeftCombatById(int id, int val)
    {
        // Sets the target for the first slot whose actor id matches; an unknown id changes
        // nothing.
        for (int i = 0; i < shipData.user_activity_data.leftActors.Length; i++)
        {
            if (shipData.user_activity_data.leftActors[i] == id)
            {
                shipData.user_activity_data.SetLeftCombat(i, val);
                return;
            }
        }
    }
    /// <summary>
    /// 锁定敌方的队员
    /// </summary>
    /// <param name="rightIdx"></param>
    /// <returns></returns>
    public int GetCombatFighterIdx(int rightIdx)
    {
        // Scans five fixed left slots and returns the first one whose target equals rightIdx, or
        // -1 if none does.
        for (int i = 0; i < 5; i++)
        {
            if (shipData.user_activity_data.GetLeftCombat(i) == rightIdx)
                return i;
        }
        return -1;
    }
    /// <summary>
    /// 构造当前敌人
    /// </summary>
    /// <returns></returns>
    public DungeonItem CreateCurrentDungeonItem()
    {
        //根据活动id取活动表
        var shipTable = DataTableMgr.Instance.GetShipActivityTable(shipData.user_ship_activity_id);
        if (shipTable == null)
            return null;
        //根据活动表找到战斗ID
        var corpsWarTable = DataTableMgr.Instance.GetShipCorpsWarTable(shipTable.CorpsWarId);
        if (corpsWarTable == null)
            return null;

        //用战斗ID去构造副本
        var dungeonItem = new DungeonItem(corpsWarTable.SceneId, corpsWarTable.DungeonId);
        // The item is discarded, and null returned, when its Id does not come out equal to the
        // requested dungeon id.
        if (dungeonItem.Id != corpsWarTable.DungeonId)
            return null;
        List<PlayerActor> rightActors = new List<PlayerActor>();

        // While the sea battle controller still holds a right ship, the live fighters come from
        // it. Otherwise NPC i from the table is kept only when the saved rightLifes[i] is above 0:
        // for example, {0, 4200, 0} keeps only NPCList[1], and NPCs beyond the saved array are
        // dropped.
        if (SeaBattleCtrl.Instance != null && SeaBattleCtrl.Instance.RightShip != null)
        {
            //只添加未死亡的战斗角色
            for (int i = 0; i < SeaBattleCtrl.Instance.RightShip.Fighters.Count; i++)
            {
                var fighter = SeaBattleCtrl.Instance.RightShip.Fighters[i];
                if (fighter != null && fighter.Life > 0)
                {
                    rightActors.Add(fighter.actor);
                }
            }
        }
        else
        {
            //只添加未死亡的战斗角色
            for (int i = 0; i < shipTable.NPCList.Length; i++)
            {
                if (shipData.user_activity_data.rightLifes.Length > i && shipData.user_activity_data.rightLifes[i] > 0)
                {
                    NpcBaseData npc = new NpcBaseData(shipTable.NPCList[i]);
                    rightActors.Add(PlayerActor.CreatePlayerActor(npc.fellowId, npc));
                }
            }
        }

        dungeonItem.SetRightMonsters(0, rightActors.ToArray());

        return dungeonItem;
    }
    /// <summary>
    /// 获取自己玩家从服务器发来的信息
    /// </summary>
    /// <returns></returns>
    public PlayerActor[] GetLeftActorsFromUserData()
    {
        List<PlayerActor> rets = new List<PlayerActor>();
        // Keeps left actors whose saved life is above 0 and who are still found in the fellow
        // inventory; leftLifes is indexed in step with leftActors, so both arrays must be the same
        // length.
        for (int i = 0; i < shipData.user_activity_data.leftActors.Length; i++)
        {
            if (shipData.user_activity_data.leftLifes[i] > 0)
            {
                PlayerActor playerActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(shipData.user_activity_data.leftActors[i]);

                if (playerActor != null)
                {
                    rets.Add(playerActor);
                }
            }
        }
        return rets.ToArray();
    }
    /// <summary>
    /// 主角团角色ID构成
    /// </summary>
    public int[] LeftActorIds
    {
        get
        {
            return shipData.user_activity_data.leftActors;
        }
    }
    /// <summary>
    /// 开始重场战斗
    /// </summary>
    public void StartCombat()
    {
        // Any step other than SeaBattleEnd is ignored, so combat cannot start once the activity
        // has moved past that step.
        if (shipData.user_ship_activity_step != (int)ActivityStep.SeaBattleEnd)
            return;

        BattleShareData.LoadAndStart(null, CreateCurrentDungeonItem());
    }
    /// <summary>
    /// 获取角色战斗过程中的HP百分比(万分比)
    /// </summary>
    /// <param name="side"></param>
    /// <param name="id"></param>
    /// <param name="npcid"></param>
    /// <returns></returns>
    public int GetRoleCombatLife(int side, int id, int npcid)
    {
        // Side 0 looks up the fellow id in leftActors. Any other side matches npcid against the
        // activity's NPCList and uses the same index into rightLifes. An id that is not found, or
        // a missing table, returns 0, the same as a dead role.
        if (side == 0)
        {
            for (int i = 0; i < shipData.user_activity_data.leftActors.Length; i++)
            {
                if (shipData.user_activity_data.leftActors[i] == id)
                {
                    return shipData.user_activity_data.leftLifes[i];
                }
            }
        }
        else
        {
            var shipTable = DataTableMgr.Instance.GetShipActivityTable(shipData.user_ship_activity_id);
            if (shipTable != null)
            {
                for (int i = 0; i < shipTable.NPCList.Length; i++)
                {
                    if (shipTable.NPCList[i] == npcid)
                    {
                        return shipData.user_activity_data.rightLifes[i];
                    }
                }
            }
        }
        return 0;
    }
    #endregion

    /// <summary>
    /// 根据开箱次数获取开箱价格
    /// </summary>
    /// <param name="openCount"></param>
    /// <returns></returns>
    public int GetOpenChestPrice(int openCount)
    {
        try
        {
            // Any exception from the lookup is logged, and the price then falls back to 0.
            return DataTableMgr.Instance.GetConsumeVipTable(openCount).ShipActivityReward;
        }
        catch (Exception ex)
        {
            Log.E("{0} {1}", ex.StackTrace, ex.Message);
        }
        return 0;
    }

    /// <summary>
    /// 测试接口，重置活动
    /// </summary>
    public void RequestResetShipActivity()
    {
        // Sends a notification with no payload and no reply handler; local shipData is not
        // changed, so a RequestRefresh is needed to see the reset.
        ProtocolProxy.Notify("test_init_activity", null);
    }
}
