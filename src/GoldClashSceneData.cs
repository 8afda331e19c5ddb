/*
 * Keeps the client-side state of the gold clash mode and wraps its server calls. The constructor
 * builds one ResourceSceneItem per gold_scene key found in a fixed list. Each Request method sends
 * an RPC whose callback reads the JSON reply, updates counts, the current scene or the rank and
 * reward lists, and dispatches a CoreEvent carrying the server result code. All callbacks clear
 * the shared mbRequesting flag, and most requests return early while it is set. Rank and reward
 * replies use extra instances of this same class as rows, filling only their public fields, and
 * entering, finishing and sweeping act on the CurrentScene that the info callback selects.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GoldClashSceneData
{
    private int mRestPlayCount = 0;
    /// <summary>
    /// Overwritten by the rest-count and buy replies, and raised by one locally after each
    /// successful end-of-dungeon or sweep reply rather than fetched again.
    /// </summary>
    private int mHavePlayCount = 0;  //已完成挑战次数
    private int mHaveBuyCount = 0;   //已经购买次数

    /// <summary>
    /// Shared in-flight flag: guarded requests return early while it is true and set it before
    /// sending, and every callback resets it whatever the result. IsRequesting exposes it for
    /// outside reads and resets.
    /// </summary>
    private bool mbRequesting = false;

    /// <summary>
    /// Turns true after the first rest-count or buy reply, even when its result code is nonzero;
    /// nothing in this class sets it back to false.
    /// </summary>
    private bool mIsGetRestCount = false;
    [NoToLua]
    public GoldClashSceneData()
    {
        // If the table row is missing, mMaxPlayCount stays 0 and RestPlayCount reads 0 minus the
        // completed count until MaxPlayCount is set.
        ChallengeGameInfoTable table = DataTableMgr.Instance.GetChallengeGameInfoTable(8);

        if (table != null)
        {
            mMaxPlayCount = table.MaxEnterTimes;
        }

        // 金币积分初始化
        int[] sceneList = { 9, 10, 11, 12, 13, 14, 15, 16 };

        // Keys outside sceneList are ignored, and matching items are appended in the order the
        // dictionary enumerates its keys; the info callback treats that list position as stage
        // order.
        Dictionary<int, TableBase> dict = DataTableMgr.Instance.GetTableByName("gold_scene");

        if (dict != null)
        {
            foreach (int key in dict.Keys)
            {
                if (Array.IndexOf(sceneList, key) >= 0)
                {
                    ResourceSceneItem item = new ResourceSceneItem(8, key);

                    mResourceSceneItem.Add(item);
                }
            }
        }
    }
    [NoToLua]
    public List<ResourceSceneItem> ResourceSceneItem
    {
        get { return mResourceSceneItem; }

        set
        {
            mResourceSceneItem = value;
        }
    }

    [NoToLua]
    public bool IsGetRestCount
    {
        get
        {
            return mIsGetRestCount;
        }
    }

    private bool mIsTimeOut = false;
    [NoToLua]
    public bool IsTimeOut
    {
        get
        {
            return mIsTimeOut;
        }
        set
        {
            mIsTimeOut = value;
        }
    }
    public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }
    private int mMaxPlayCount = 0;
    [NoToLua]
    public int MaxPlayCount
    {
        get
        {
            return mMaxPlayCount;
        }
        set
        {
            mMaxPlayCount = value;
        }
    }

    // 副本最短通关时间 毫秒计算
    int mSelfBestTime = 0;
    [NoToLua]
    public int SelfBestTime
    {
        get
        {
            return mSelfBestTime;
        }
        set
        {
            mSelfBestTime = value;
        }
    }

    // 奖励领取状态
    public int rewardCheck = 0;

    [NoToLua]
    private int HavePlayCount
    {
        get
        {
            return mHavePlayCount;
        }
        set
        {
            mHavePlayCount = value;
        }
    }

    [NoToLua]
    public int HaveBuyCount
    {
        get
        {
            return mHaveBuyCount;
        }
        set
        {
            mHaveBuyCount = value;
        }
    }

    [NoToLua]
    public int RestPlayCount
    {
        get
        {
            // Computed on each read from the table maximum and the completed count, and
            // mHaveBuyCount does not enter it: with a maximum of 5 and 3 completed plays it
            // returns 2.
            return mMaxPlayCount - mHavePlayCount;
        }
    }

    ResourceSceneItem mCurrentScene = null;
    [NoToLua]
    public ResourceSceneItem CurrentScene
    {
        get
        {
            return mCurrentScene;
        }
        set
        {
            if (mCurrentScene != value)
            {
                mCurrentScene = value;
            }
        }
    }

    float mDamageRatio = 0.0f;
    [NoToLua]
    public float DamageRatio
    {
        get
        {
            return mDamageRatio;
        }
        set
        {
            mDamageRatio = value;
        }
    }

    int mTimeCost = 0;
    [NoToLua]
    public int TimeCost
    {
        get
        {
            // Both accessors clamp to 30000: setting 45000 stores 30000, while negative values
            // pass through unchanged. The end-of-dungeon request sends the already clamped field.
            if (mTimeCost > 30000)
            {
                return 30000;
            }

            return mTimeCost;
        }
        set
        {
            if (value > 30000)
            {
                mTimeCost = 30000;
            }
            else
            {
                mTimeCost = value;
            }
        }
    }



    public void Dispose()
    {

    }

    // 请求获取金币结算剩余(服)挑战次数信息
    public void RequestGetGoldClashRestCount()
    {
        // While a guarded request is in flight the call is dropped silently, and the caller hears
        // nothing until the pending callback fires.
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;
        //获取金币结算剩余次数
        GameMgr.Instance.rpc.DesCall("global_gold_scene_get_today_times", new object[] { },
                                            new SelreNo.SelreNoCallback(OnRequestGetGoldClashRestCount));
    }
    /// <summary>
    /// Reply layout: response[0] is the result code and response[1] holds [completed count, bought
    /// count]. On a nonzero code the counts keep their previous values, but the flag and the event
    /// still fire with that code.
    /// </summary>
    private void OnRequestGetGoldClashRestCount(JSONObject response)
    {
        Log.d("OnRequestGetGoldClashRestCount:" + response);

        mbRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {
            JSONObject replyData = response[1];

            mHavePlayCount = replyData[0].i;
            mHaveBuyCount = replyData[1].i;

        }

        mIsGetRestCount = true;

        Log.d("已完成次数：" + mHavePlayCount + "已购买次数" + mHaveBuyCount);

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GOLDCLASH_GET_FINISH_COUNT, result));
    }

    [NoToLua]
    // 向服务器发请求金币结算购买玩家永久增加挑战次数 (已购次数+1,而不是次数值+1)
    public int RequestGetGoldClashBuyCount(int count)
    {
        if (mbRequesting)
        {
            return 1;
        }

        mbRequesting = true;

        Log.d("购买次数" + count);

        // 请求购买剩余次数
        GameMgr.Instance.rpc.DesCall("global_gold_scene_buy_times", new object[] { count },
                                            new SelreNo.SelreNoCallback(OnRequestGetGoldClashBuyCount));
        return 0;
    }
    /// <summary>
    /// On success response[1] holds [completed count, bought count, reward items]. The items go to
    /// RewardProcess.ProcessReward with false as the last argument, whereas the achievement reward
    /// callback passes true.
    /// </summary>
    private void OnRequestGetGoldClashBuyCount(JSONObject response)
    {
        Log.d("OnRequestGetGoldClashBuyCount:" + response);
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == 0)
        {
            JSONObject replyData = response[1];
            // 购买次数信息
            mHavePlayCount = replyData[0].i;
            mHaveBuyCount = replyData[1].i;

            // 购买储存奖励信息
            ProtoItemInfo[] result_items = ProtoItemInfo.ParseArray(replyData[2]);
            RewardProcess.ProcessReward(RewardFrom.Unknown, result_items, false);
        }

        mIsGetRestCount = true;

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GOLDCLASH_BUYCOUNT, result));
    }

    [NoToLua]
    // 向服务器发请求获取排名
    public void RequestGetGoldClashRank(int SceneID)
    {
        if (mbRequesting)
        {
        }

        Log.d("2222页面ID为：" + SceneID);

        GameMgr.Instance.rpc.DesCall("global_gold_scene_get_rank_data", new object[] { SceneID },
                                            new SelreNo.SelreNoCallback(OnRequestGetGoldClashRank));
    }

    // 服务器ID
    public int serverId;

    // 角色ID
    public int characterId;

    // 头像Icon
    public int iconId;

    // 最快时间  单位：毫秒
    public int costTime;

    // 角色名
    public string name;

    public int bestTime;

    // 宠物数量
    public int FellowLength;

    // 头像ID
    public int head_icon_id;

    // 战力
    public int fight;

    // 等级
    public int level;

    // 联盟
    public string alliance_name;

    // 通关难度
    public int chapter_id;

    // 宠物ID
    public int[] fellow_id = new int[5];

    // 宠物等级
    public int[] fellow_lv = new int[5];

    // 宠物星级
    public int[] fellow_star = new int[5];

    // 宠物品阶
    public int[] fellow_quality = new int[5];

    // 排名
    public int rank_num = 0;

    public List<GoldClashSceneData> items = new List<GoldClashSceneData>();

    // 战斗信息
    public List<GoldClashSceneData> Rankitems = new List<GoldClashSceneData>();

    // 奖励领取序列
    public List<GoldClashSceneData> RewardList = new List<GoldClashSceneData>();

    // 排行榜信息
    public List<GoldClashSceneData> RankList = new List<GoldClashSceneData>();

    // 宠物详细列表
    public List<GoldClashSceneData> RankDetail = new List<GoldClashSceneData>();

    /// <summary>
    /// On success response[1] is [rank entries, own rank, reward states, own best time in ms]. Both
    /// lists are cleared and refilled only when the code is 0, so a failed reply leaves the
    /// previous lists and rank in place.
    /// </summary>
    private void OnRequestGetGoldClashRank(JSONObject response)
    {
        Log.d("OnRequestGetGoldClashRank:" + response);

        mbRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {

            // 清空战力信息
            Rankitems.Clear();
            // 清空个人领奖信息
            RewardList.Clear();

            JSONObject replyData = response[1];

            // 战斗信息 replyData[0]
            JSONObject rank_item = replyData[0];

            // 排名
            rank_num = replyData[1].i;

            // 奖励领取序列
            JSONObject states_info = replyData[2];

            // 自己的副本通关时间
            mSelfBestTime = replyData[3].i;

            Log.d("最快时间最快时间最快时间最快时间：" + mSelfBestTime);

            // 战斗信息数组
            if (rank_item != null)
            {

                for (int index = 0; index < rank_item.Count; index++)
                {

                    // Each row is a full GoldClashSceneData, so its constructor also runs, reading
                    // the challenge table and building its own scene items.
                    GoldClashSceneData sceen = new GoldClashSceneData();

                    // Indexes the flat fields 0 to 4 in order. After costTime it rests at 5, the
                    // nested profile array laid out as [head icon, fight, level, alliance,
                    // fellows, chapter].
                    int resultPoz = 0;

                    // 服务器ID
                    sceen.serverId = (int)rank_item[index][resultPoz++].n;

                    // 角色ID
                    sceen.characterId = (int)rank_item[index][resultPoz++].n;

                    // 头像Icon
                    sceen.iconId = (int)rank_item[index][resultPoz++].n;

                    // 角色名
                    sceen.name = rank_item[index][resultPoz++].str;

                    // 最快时间  单位：毫秒
                    sceen.costTime = (int)rank_item[index][resultPoz++].n;

                    // 个人信息（头像，战力，等级，联盟，宠物）

                    // 头像ID
                    sceen.head_icon_id = (int)rank_item[index][resultPoz][0].n;

                    // 战力
                    sceen.fight = (int)rank_item[index][resultPoz][1].n;

                    // 等级
                    sceen.level = (int)rank_item[index][resultPoz][2].n;

                    // 联盟
                    sceen.alliance_name = rank_item[index][resultPoz][3].str;

                    // 宠物数量
                    sceen.FellowLength = rank_item[index][resultPoz][4].Count;

                    // Each fellow entry [id, level, star, quality] fills slot a of the four fellow
                    // arrays, which have five slots; slots past the count stay 0.
                    int FellowLength = rank_item[index][resultPoz][4].Count;

                    Log.d("length:::::::" + FellowLength);

                    for (int a = 0; a < FellowLength; a++)
                    {
                        // 宠物ID
                        sceen.fellow_id[a] = (int)rank_item[index][resultPoz][4][a][0].n;

                        // 宠物等级
                        sceen.fellow_lv[a] = (int)rank_item[index][resultPoz][4][a][1].n;

                        // 宠物星级
                        sceen.fellow_star[a] = (int)rank_item[index][resultPoz][4][a][2].n;

                        // 宠物品阶
                        sceen.fellow_quality[a] = (int)rank_item[index][resultPoz][4][a][3].n;

                    }

                    // 通关难度
                    sceen.chapter_id = (int)rank_item[index][resultPoz][5].n;

                    Rankitems.Add(sceen);
                }
            }

            // 奖励领取附带排序信息
            if (states_info != null)
            {

                // Each reward state becomes its own row holding only rewardCheck, so a RewardList
                // index matches the state's position in the reply.
                for (int index = 0; index < states_info.Count; index++)
                {

                    GoldClashSceneData scenex = new GoldClashSceneData();

                    scenex.rewardCheck = (int)states_info[index].n;

                    RewardList.Add(scenex);
                }
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GOLDCLASH_RANK, result));
    }


    [NoToLua]
    // 向服务器发请求获取领取奖励
    public void RequestGetGoldClashReward(int SceneID, int pos)
    {

        Log.d("奖励页面ID为：" + SceneID + "   pos数值为" + pos);

        GameMgr.Instance.rpc.DesCall("global_gold_scene_receive_achivement_reward", new object[] {
            SceneID, pos },
                                            new SelreNo.SelreNoCallback(OnRequestGetGoldClashReward));
    }

    /// <summary>
    /// On success response[1] is [reward states, reward items]. RewardList is cleared, the items
    /// are processed, and the list is rebuilt from the states; a nonzero code leaves the list
    /// untouched.
    /// </summary>
    private void OnRequestGetGoldClashReward(JSONObject response)
    {
        Log.d("OnRequestGetGoldClashReward:" + response);

        mbRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {

            RewardList.Clear();
            JSONObject replyData = response[1];

            // 奖励领取序列
            JSONObject states_info = replyData[0];

            // 领取奖励
            ProtoItemInfo[] result_items = ProtoItemInfo.ParseArray(replyData[1]);
            RewardProcess.ProcessReward(RewardFrom.Unknown, result_items, true);

            // 奖励领取附带排序信息
            if (states_info != null)
            {
                for (int index = 0; index < states_info.Count; index++)
                {
                    GoldClashSceneData scenex = new GoldClashSceneData();
                    scenex.rewardCheck = (int)states_info[index].n;
                    Log.d(scenex.rewardCheck + "dasjidisadjasi    " + index);
                    RewardList.Add(scenex);
                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GOLDCLASH_REWARD, result));
    }

    // 请求获取金币结算信息
    [NoToLua]
    public void RequestGetGoldClashInfo()
    {
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;

        GameMgr.Instance.rpc.DesCall("global_gold_scene_get_info", new object[] { },
                                            new SelreNo.SelreNoCallback(OnRequestGetGoldClashInfo));
    }
    private List<ResourceSceneItem> mResourceSceneItem = new List<ResourceSceneItem>();
    /// <summary>
    /// response[1] lists the scene IDs the player has passed. Each match is flagged IsPass, which
    /// is never cleared here, and MaxIndex tracks the highest passed list position.
    /// </summary>
    private void OnRequestGetGoldClashInfo(JSONObject response)
    {

        Log.d("OnRequestGetGoldClashInfo:" + response);

        mbRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {

            // 获取应打副本信息

            JSONObject replyData = response[1];

            int MaxIndex = -1;

            // Example: for items with IDs 9, 10 and 11 and a reply of [9, 10], MaxIndex becomes 1.
            // Item 2 (ID 11) then becomes current if CheckUnLockCondition allows it, otherwise
            // item 1 (ID 10).
            for (int i = 0; i < replyData.Count; i++)
            {

                for (int j = 0; j < mResourceSceneItem.Count; j++)
                {

                    if (mResourceSceneItem[j].SceneID == (int)replyData[i].n)
                    {

                        mResourceSceneItem[j].IsPass = true;

                        if (j > MaxIndex && MaxIndex < mResourceSceneItem.Count - 1)
                            MaxIndex = j;
                    }
                }
            }

            if (MaxIndex < mResourceSceneItem.Count - 1)
            {

                // The player moves on to the next stage only if it is unlocked. Otherwise the
                // highest passed stage stays current, or the first when none is passed.
                if (mResourceSceneItem[MaxIndex + 1].CheckUnLockCondition())
                {

                    mCurrentScene = mResourceSceneItem[MaxIndex + 1];
                }
                else
                {

                    mCurrentScene = mResourceSceneItem[Math.Max(MaxIndex, 0)];
                }
            }
            else
            {
                // Reached when the last item is passed, or when the list is empty (MaxIndex -1
                // equals Count - 1); in the empty case CurrentScene keeps its earlier value.
                if (mResourceSceneItem.Count > 0)
                {
                    mCurrentScene = mResourceSceneItem[mResourceSceneItem.Count - 1];
                }
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GOLDCLASH_GET_INFO, result));
    }

    /// <summary>
    /// Reads mCurrentScene.SceneID directly, so CurrentScene must be set, normally by the info
    /// callback, before this is called.
    /// </summary>
    public void RequestGoldClashEnterBattle()
    {
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;

        Log.d("战斗申请页面的ID为" + mCurrentScene.SceneID + string.Empty);

        GameMgr.Instance.rpc.DesCall("global_gold_scene_fight", new object[] { mCurrentScene.SceneID },
                                            new SelreNo.SelreNoCallback(OnRequestGoldClashEnterBattle));
    }

    private void OnRequestGoldClashEnterBattle(JSONObject response)
    {
        Log.d("OnRequestGoldClashEnterBattle:" + response);

        mbRequesting = false;

        int result = (int)response[0].n;

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_START_DUNGEON, result));
    }

    /// <summary>
    /// A loss sends nothing and at once dispatches EID_BATTLE_END_DUNGEON with 0, leaving
    /// StartedBattle untouched. A win clears StartedBattle and sends the scene ID, the damage ratio
    /// rounded up (42.1 becomes 43) and the clamped time cost.
    /// </summary>
    public void RequestGoldClashEndDungeon(int won)  // won 1是胜利, 0是失败
    {
        if (mbRequesting)
        {
            return;
        }

        if (won != 1)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, 0));
            return;
        }

        GameMgr.Instance.LocalPlayerInfo.SceneMgr.StartedBattle = false;

        mbRequesting = true;

        ProtocolProxy.Request<PrototGoldClashEndDungeon>("global_gold_scene_fight_over", new object[] { mCurrentScene.SceneID, (int)Math.Ceiling(mDamageRatio), mTimeCost }, OnPrototGoldClashEndDungeon, false);
    }

    /// <summary>
    /// On success the completed count rises by one locally instead of being fetched again, the
    /// battle result is recorded as three stars, and the item rewards are processed.
    /// </summary>
    private void OnPrototGoldClashEndDungeon(PrototGoldClashEndDungeon response)
    {
        Log.d("OnPrototGoldClashEndDungeon:" + response);

        mbRequesting = false;

        if (response.Result == 0)
        {
            Log.d("剩余次数：" + mHavePlayCount);
            mHavePlayCount += 1;
            Log.d("剩余次数：" + mHavePlayCount);
            LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
            SceneItem scene = player.SceneMgr.CurSceneItem;

            // Runs before player.Gold is replaced below, so UpdateResult receives the pre-reward
            // gold together with extraItems.
            player.BattleResult.UpdateResult(scene.CurrentDungeon, (int)BattleResult.BattleResult_Star_3, player.Level, player.CurrentExp, player.Gold, response.items, new ProtoFellowInfo[] { }, 0, response.extraItems);

            RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.items, false);

            if (response.extraItems.Length > 0)
            {
                // extraItems[0].item_num is taken as the player's new gold total, not as an
                // increment.
                player.Gold = response.extraItems[0].item_num;
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));
    }

    [NoToLua]
    public void RequestGoldClashSweep()
    {
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;

        ProtocolProxy.Request<PrototGoldClashEndDungeon>("global_gold_scene_quickly_fight", new object[] { mCurrentScene.SceneID }, OnProtoGoldClashSweep, false);
    }

    private void OnProtoGoldClashSweep(PrototGoldClashEndDungeon response)
    {
        mbRequesting = false;

        if (response.Result == 0)
        {
            mHavePlayCount += 1;
            LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
            // The gold gain shown is the new total minus the current player.Gold, so it must be
            // computed before Gold is overwritten further down: 1200 before and 1500 after shows
            // 300.
            SceneItem scene = player.SceneMgr.CurSceneItem;

            // 这里只处理扫荡收益。金币，经验，掉落
            scene.CurrentDungeon.Gold = response.extraItems.Length > 0 ? response.extraItems[0].item_num - player.Gold : 0;
            scene.CurrentDungeon.Exp = 0;

            // Each sweep clears the drop list and adds one list of display items built from the
            // reply.
            scene.CurrentDungeon.mResultDropList.Clear();

            if (response.items.Length > 0)
            {
                List<VirtualItem> dropList = new List<VirtualItem>();
                ProtoItemInfo[] itemList = RewardProcess.GetDiffRewardsForShow(response.items, null, RewardFrom.Unknown);
                PocHelper.DoForAll<ProtoItemInfo>(itemList, a => dropList.Add(VirtualItem.Creator(a)));

                scene.CurrentDungeon.mResultDropList.Add(dropList);

                RewardProcess.ProcessReward(RewardFrom.SweepDungeon, response.items, false);
            }

            if (response.extraItems.Length > 0)
            {
                player.Gold = response.extraItems[0].item_num;
            }
        }

        // Both events fire on every reply, the sweep result first, each carrying the same result
        // code.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SWEEP_RESULT, response.Result));
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));
    }
}
