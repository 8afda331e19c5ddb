/*
 * Keeps the client-side state for a weekly resource-scene mode: the ResourceSceneItem list, play
 * and purchase counts, rank rows and reward flags, all exchanged with the server through DesCall
 * or ProtocolProxy requests. Each Request method sends a call, and its private callback reads the
 * reply, whose element 0 is an error code and element 1 the body. The callback updates fields,
 * then dispatches a CoreEvent carrying that code so listeners can refresh. The mbRequesting flag
 * keeps most requests to one at a time: it is set before sending and cleared first in every
 * callback. Instances of the same class also serve as the records for rank rows and reward
 * entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

// 副本挑战场景相关数据
public class MagicClashSceneData
{
    /// <summary>
    /// These event IDs are dispatched after each server reply; listeners get the reply's error code
    /// or Result as the event argument.
    /// </summary>
    private const int EVENT_MAGICCLASH_TIMES = GameEventIDs.EID_MAGICCLASH_GET_FINISH_COUNT;
    private const int EVENT_MAGICCLASH_UPDATE = GameEventIDs.EID_MAGICCLASH_GET_INFO;
    private const int EVENT_MAGICCLASH_BUY = GameEventIDs.EID_MAGICCLASH_BUYCOUNT;
    private const int EVENT_MAGICCLASH_RANK = GameEventIDs.EID_MAGICCLASH_RANK;
    private const int EVENT_MAGICCLASH_REWARD = GameEventIDs.EID_MAGICCLASH_REWARD;
    private const int EVENT_SCENE_ENTER_BATTLE = GameEventIDs.EID_BATTLE_START_DUNGEON;
    private const int EVENT_SCENE_END_DUNGEON = GameEventIDs.EID_BATTLE_END_DUNGEON;
    private const int EVENT_SCENE_END_BATTLE_SWEEP = GameEventIDs.EID_SWEEP_RESULT;

    /// <summary>
    /// serverId, characterId, iconId, costTime and name are written only on the row objects that
    /// OnRequestGetMagicClashRank creates.
    /// </summary>
    public int serverId;
    public int characterId;
    public int iconId;
    public int costTime;
    public string name;
    public int bestTime;
    private int mSelfBestTime;
    public int rank_num;

    public int FellowLength;
    public int head_icon_id;
    public int fight;
    public int level;
    public string alliance_name;
    public int chapter_id;
    /// <summary>
    /// Each array has five fixed slots. OnRequestGetMagicClashRank fills the first FellowLength
    /// entries from a row's fellow list, and the slots past that keep 0.
    /// </summary>
    public int[] fellow_id = new int[5];
    public int[] fellow_lv = new int[5];
    public int[] fellow_star = new int[5];
    public int[] fellow_quality = new int[5];
    /// <summary>
    /// Holds one 0/1 flag per slot, written by OnRequestGetMagicClashInfo from the second part of
    /// the info reply. Slots past the reply's length keep their earlier values.
    /// </summary>
    public int[] sweepDetail = new int[8];
    /// <summary>
    /// Set on reward-entry instances, each from one element of the server's reward array.
    /// </summary>
    public int rewardCheck;
   
    
    public List<MagicClashSceneData> items = new List<MagicClashSceneData>();
    public List<MagicClashSceneData> Rankitems = new List<MagicClashSceneData>();
    public List<MagicClashSceneData> RewardList = new List<MagicClashSceneData>();
    public List<MagicClashSceneData> RankList = new List<MagicClashSceneData>();
    public List<MagicClashSceneData> RankDetail = new List<MagicClashSceneData>();

    /// <summary>
    /// Set before a guarded call is sent and cleared at the start of each callback. A second
    /// guarded call made before the reply is ignored, or, for the buy request, refused with an
    /// error code.
    /// </summary>
    private bool mbRequesting = false;              // 是否正在向服务端请求数据

    /// <summary>
    /// Becomes true after a rest-count or buy reply arrives, whatever its error code.
    /// </summary>
    bool mIsGetRestCount = false;

    int mMaxPlayCount = 0;          // 周历助战玩法，最大游戏次数 
    int mRestPlayCount = 0;         // 周历助战玩法，剩余游戏次数
    int mHavePlayCount = 0;         // 周历助战玩法已经完成的次数
    int mHaveBuyCount = 0;   //已购买次数
    List<ResourceSceneItem> mResourceSceneItem = new List<ResourceSceneItem>();

    ResourceSceneItem mCurrentScene;
    float mDamageRatio = 0.0f;
    [NoToLua]
    public List<ResourceSceneItem> ResourceSceneItem
    {
        get { return mResourceSceneItem; }
        set { mResourceSceneItem = value; }
    }

    [NoToLua]
    public bool IsGetRestCount { get { return mIsGetRestCount; } }

    bool mIsTimeOut = false;
    [NoToLua]
    public bool IsTimeOut { get { return mIsTimeOut; } set { mIsTimeOut = value; } }

    public bool IsRequesting { get { return mbRequesting; } set { mbRequesting = value; } }
    [NoToLua]
    public int MaxPlayCount { get { return mMaxPlayCount; } set { mMaxPlayCount = value; } }
    [NoToLua]
    public int SelfBestTime { get { return mSelfBestTime; } set { mSelfBestTime = value; } }
    [NoToLua]
    private int HavePlayCount { get { return mHavePlayCount; } set { mHavePlayCount = value; } }
    [NoToLua]
    public int HaveBuyCount { get { return mHaveBuyCount; } set { mHaveBuyCount = value; } }
    /// <summary>
    /// Worked out on each read, not stored: for example, MaxPlayCount 3 with 1 completed play gives
    /// 2. mHaveBuyCount does not enter the sum.
    /// </summary>
    [NoToLua]
    public int RestPlayCount { get { return mMaxPlayCount - mHavePlayCount; } }

    #region 当前选择进入的副本

    [NoToLua]
    public ResourceSceneItem CurrentScene
    {
        get
        {
            return mCurrentScene;
        }
        set
        {
            // Assigns only when the reference differs; nothing else happens either way.
            if (mCurrentScene != value)
            {
                mCurrentScene = value;
            }
        }
    }

    [NoToLua]
    public float DamageRatio { get { return mDamageRatio; } set { mDamageRatio = value; } }

    int mTimeCost = 0;
    [NoToLua]
    public int TimeCost
    {
        get
        {
            if (mTimeCost > 30000)
                return 30000;
            else
                return mTimeCost;
        }
        set
        {
            // The setter caps stored values at 30000 and the getter applies the same cap. Setting
            // 45000 stores and returns 30000, while lower values, negatives included, pass through
            // unchanged.
            if (value > 30000)
                mTimeCost = 30000;
            else
                mTimeCost = value;
        }
    }

    [NoToLua]
    public MagicClashSceneData()
    {
        // Takes the maximum play count from row 10 of the challenge game info table; if that row
        // is missing, MaxPlayCount stays 0.
        ChallengeGameInfoTable table = DataTableMgr.Instance.GetChallengeGameInfoTable(10);
        if (table != null)
        {
            this.mMaxPlayCount = table.MaxEnterTimes;
        }

        // Works out the weekday from local time, counting hours 0 to 4 as the previous day. Sunday
        // 03:00 gives DayOfWeek 0, minus 1 is -1, and (-1+7)%7 = 6, which is Saturday. Monday
        // 04:00 gives 0, which becomes 7. Sunday noon also gives 0 and becomes 7.
        int day;
        day = (int)TimeSync.LocalDateTime.DayOfWeek;
        if (TimeSync.LocalDateTime.Hour < 5)
        {
            day--;
        }
        day = (day + 7) % 7;
        if (day == 0)
        {
            day = 7;     // (1-7)Monday ~ Sunday (与配表一致）
        }

        int day_tmp = day;
        // Only keys 1 to 8 of the global_res_scene table get an entry, added in the order the
        // table's keys enumerate.
        int[] stageKeys = { 1, 2, 3, 4, 5, 6, 7, 8 };
        Dictionary<int, TableBase> resSceneTable = DataTableMgr.Instance.GetTableByName("global_res_scene");
        if (resSceneTable != null)
        {
            foreach (int sceneId in resSceneTable.Keys)
            {
                if (System.Array.IndexOf(stageKeys, sceneId) >= 0)
                {
                    ResourceSceneItem sceneItem = new ResourceSceneItem(10, sceneId, day);
                    mResourceSceneItem.Add(sceneItem);
                }
                
            }
        }
    }

   

    public void Dispose()
    {
        
    }

    #endregion

    #region 是否请求剩余助战次数

    /// <summary>
    /// Fetches today's completed and bought counts; does nothing while another guarded request is
    /// pending.
    /// </summary>
    public void RequestGetMagicClashRestCount()
    {
        if (mbRequesting)
            return;

        mbRequesting = true;

        GameMgr.Instance.rpc.DesCall("global_res_scene_get_today_times", new object[] { }, OnRequestGetMagicClashRestCount);
    }
    #endregion
    private void OnRequestGetMagicClashRestCount(JSONObject response)
    {
        Log.d("OnRequestGetMagicClashRestCount:" + response);
        mbRequesting = false;

        // On success, element 1 holds [completed count, bought count]. On an error, both counts
        // keep their old values, but the flag is still set and the event still fires with the
        // code.
        int errorCode = (int)response[0].n;

        if (errorCode == 0)
        {
            JSONObject responseBody = response[1];
            mHavePlayCount = responseBody[0].i;

            mHaveBuyCount = responseBody[1].i;
        }
        
        mIsGetRestCount = true;
        Log.d("已完成次数：" + mHavePlayCount + "已购买次数" + mHaveBuyCount);
        EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_MAGICCLASH_TIMES, errorCode));

    }

    #region 是否请求购买次数

    [NoToLua]
    public int RequestGetMagicClashBuyCount(int count)
    {
        if (mbRequesting)
        {
            return (int)ProtoErrorCode.DESSERVICE_IS_ENTERING;
        }
        mbRequesting = true;
        Log.d("购买次数" + count);
        GameMgr.Instance.rpc.DesCall("global_res_scene_buy_times", new object[] { count }, OnRequestGetMagicClashBuyCount);
        return (int)ProtoErrorCode.DESSERVICE_SUCCEED;
    }
    #endregion
    private void OnRequestGetMagicClashBuyCount(JSONObject response)
    {
        Log.d("OnRequestGetMagicClashBuyCount:" + response);
        mbRequesting = false;

        int errorCode = (int)response[0].n;

        // On success the body holds [completed count, bought count, items]. The parsed items go to
        // RewardProcess with its third argument false, whereas the reward claim passes true.
        if (errorCode == 0)
        {
            JSONObject responseBody = response[1];
            mHavePlayCount = responseBody[0].i;
            mHaveBuyCount = responseBody[1].i;
            ProtoItemInfo[] items = ProtoItemInfo.ParseArray(responseBody[2]);
            RewardProcess.ProcessReward(RewardFrom.Unknown,items , false);

        }

        mIsGetRestCount = true;

        EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_MAGICCLASH_BUY, errorCode));
    }

    #region 请求排行榜信息
    [NoToLua]
    public void RequestGetMagicClashRank(int SceneID)
    {
        Log.d("2222页面ID为：" + SceneID);
        GameMgr.Instance.rpc.DesCall("global_res_scene_get_rank_data", new object[] { SceneID }, OnRequestGetMagicClashRank);
    }
    #endregion
    private void OnRequestGetMagicClashRank(JSONObject response)
    {
        Log.d("OnRequestGetMagicClashRank:" + response);
        mbRequesting = false;
        int errorCode = (int)response[0].n;

        // Rankitems and RewardList are cleared only on success, so a failed reply leaves the
        // previous rows in place. The body layout is [rank rows, rank_num, reward flags, own best
        // time].
        if (errorCode == 0)
        {
            Rankitems.Clear();
            RewardList.Clear();
            JSONObject responseBody = response[1];
            JSONObject rankInfo = responseBody[0];
            rank_num = responseBody[1].i;
            JSONObject rewardInfo = responseBody[2];
            this.mSelfBestTime = responseBody[3].i;
            Log.d("最快时间最快时间最快时间最快时间：" + this.mSelfBestTime);
            if (rankInfo != null)
            {
                for (int i = 0; i < rankInfo.Count; i++)
                {
                    // Each row is a new MagicClashSceneData, so its constructor also runs the
                    // table reads and builds a scene list of its own.
                    MagicClashSceneData item = new MagicClashSceneData();
                    // The first five row fields are read in order through index++, which leaves
                    // index at 5 for the nested profile array: [head icon, fight, level, alliance
                    // name, fellows, chapter id]. Each fellow is [id, level, star, quality].
                    int index = 0;
                    item.serverId = (int)rankInfo[i][index++].n;
                    item.characterId = (int)rankInfo[i][index++].n;
                    item.iconId = (int)rankInfo[i][index++].n;
                    item.name = rankInfo[i][index++].str;
                    item.costTime = (int)rankInfo[i][index++].n;

                    item.head_icon_id = (int)rankInfo[i][index][0].n;
                    item.fight = (int)rankInfo[i][index][1].n;
                    item.level = (int)rankInfo[i][index][2].n;
                    item.alliance_name = rankInfo[i][index][3].str;

                    item.FellowLength = rankInfo[i][index][4].Count;
                    int length = rankInfo[i][index][4].Count;
                    Log.d("length:::::::" + length);
                    for (int j = 0; j < length; j++)
                    {
                        item.fellow_id[j] = (int)rankInfo[i][index][4][j][0].n;
                        item.fellow_lv[j] = (int)rankInfo[i][index][4][j][1].n;
                        item.fellow_star[j] = (int)rankInfo[i][index][4][j][2].n;
                        item.fellow_quality[j] = (int)rankInfo[i][index][4][j][3].n;
                    }
                    item.chapter_id = (int)rankInfo[i][index][5].n;
                    Rankitems.Add(item);
                }
            }
           if (rewardInfo != null)
            {
                for (int k = 0; k < rewardInfo.Count;k++ )
                {
                    MagicClashSceneData item = new MagicClashSceneData();
                    // Each element of the reward array becomes one entry holding that number in
                    // rewardCheck, in server order.
                    item.rewardCheck = (int)rewardInfo[k].n;
                    RewardList.Add(item);
                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_MAGICCLASH_RANK, errorCode));
    }
    #region 请求领取奖励信息
    [NoToLua]
    public void RequestGetMagicClashReward(int SceneID,int pos)
    {
        Log.d("奖励页面ID为：" + SceneID + "   pos数值为" + pos);

        GameMgr.Instance.rpc.DesCall("global_res_scene_receive_achivement_reward", new object[] { SceneID, pos }, OnRequestGetMagicClashReward);
    }
    #endregion
    private void OnRequestGetMagicClashReward(JSONObject response)
    {
        Log.d("OnRequestGetMagicClashReward:" + response);
        mbRequesting = false;
        int errorCode = (int)response[0].n;

        if (errorCode == 0)
        {
            // On success, RewardList is replaced by the flags in body[0], and the items in body[1]
            // are granted. The list is cleared first, so it stays empty if body[0] is null.
            RewardList.Clear();
            JSONObject responseBody = response[1];
           JSONObject getReward = responseBody[0];
           ProtoItemInfo[] items = ProtoItemInfo.ParseArray(responseBody[1]);
           RewardProcess.ProcessReward(RewardFrom.Unknown, items, true);
            if (getReward != null)
            {
                for (int i = 0; i < getReward.Count; i++)
                {
                    MagicClashSceneData item = new MagicClashSceneData();
                    item.rewardCheck = (int)getReward[i].n;
                    Log.d(item.rewardCheck + "dasjidisadjasi    " + i);
                    RewardList.Add(item);
                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_MAGICCLASH_REWARD, errorCode));
    }
    #region 请求每个副本的进度信息

    [NoToLua]
    public void RequestGetMagicClashInfo()
    {
        if (mbRequesting)
            return;

        mbRequesting = true;

        GameMgr.Instance.rpc.DesCall("global_res_scene_get_info", new object[] { }, OnRequestGetMagicClashInfo);
    }
    #endregion
    private void OnRequestGetMagicClashInfo(JSONObject response)
    {
        Log.d("OnRequestGetMagicClashInfo:" + response);
        mbRequesting = false;
        int errorCode = (int)response[0].n;

        if (errorCode == 0)
        {

            JSONObject responseBody = response[1];

            JSONObject itemList = responseBody[0];
            // Rebuilds the scene list from every key of global_res_scene, without the 1-to-8
            // filter the constructor applies, using the same weekday rule. Any earlier IsPass
            // flags are dropped.
            mResourceSceneItem.Clear();
            int day;
            day = (int)TimeSync.LocalDateTime.DayOfWeek;
            if (TimeSync.LocalDateTime.Hour < 5)
            {
                day--;
            }
            day = (day + 7) % 7;
            if (day == 0)
            {
                day = 7;     // (1-7)Monday ~ Sunday (与配表一致）
            }

            int day_tmp = day;
            Dictionary<int, TableBase> resSceneTable = DataTableMgr.Instance.GetTableByName("global_res_scene");
            if (resSceneTable != null)
            {
                foreach (int sceneId in resSceneTable.Keys)
                {
                    ResourceSceneItem sceneItem = new ResourceSceneItem(10, sceneId, day);
                    mResourceSceneItem.Add(sceneItem);
                }
                
            }
            // index ends at the highest list position whose SceneID appears in the server's passed
            // list, or -1 if there is none. Every match is marked IsPass.
            int index = -1;
            for (int i = 0; i < itemList.Count; i++)
            {
                
                for (int j = 0; j < mResourceSceneItem.Count; j++)
                {
                    
                    if (mResourceSceneItem[j].SceneID == (int)itemList[i].n)
                    {
                        mResourceSceneItem[j].IsPass = true;
                        if (j > index && index < mResourceSceneItem.Count - 1)
                        {
                            index = j;
                        }
                    }
                }
            }
            // Chooses the current scene. With 8 entries and passes at positions 0 to 2, index is
            // 2: entry 3 is chosen if its unlock check succeeds, otherwise entry 2. With no
            // passes, index is -1, entry 0 is checked, and Math.Max keeps the fallback at entry 0.
            // When the last entry is passed, it is chosen.
            if (index < mResourceSceneItem.Count - 1)
            {

                    if (mResourceSceneItem[index + 1].CheckUnLockCondition())
                    {
                        // 解锁了
                        mCurrentScene = mResourceSceneItem[index + 1];


                    }
                    else
                    {
                        mCurrentScene = mResourceSceneItem[Math.Max(index, 0)];

                    }
            }
            else
            {
                if (mResourceSceneItem.Count > 0)
                {
                    mCurrentScene = mResourceSceneItem[mResourceSceneItem.Count - 1];
                }
            }
            {
                // The second body element has one value per position; sweepDetail gets 1 only
                // where that value is exactly 1, and 0 otherwise.
                JSONObject sweepInfo = responseBody[1];
                for (int i = 0; i < sweepInfo.Count; i++)
                {
                    if ((int)sweepInfo[i].n == 1)
                    {
                        sweepDetail[i] = 1;
                    }
                    else
                    {
                        sweepDetail[i] = 0;
                    }
                }
            }
        }
         EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_MAGICCLASH_UPDATE, errorCode));
    }
    #region 请求进入副本挑战
    /// <summary>
    /// Starts a fight in CurrentScene, which must already be set; OnRequestGetMagicClashInfo sets
    /// it.
    /// </summary>
    public void RequestMagicClashEnterBattle()
    {
        if (mbRequesting)
            return;

        mbRequesting = true;
        Log.d("战斗申请页面的ID为" + mCurrentScene.SceneID + "" );

        GameMgr.Instance.rpc.DesCall("global_res_scene_fight", new object[] { mCurrentScene.SceneID }, OnRequestMagicClashEnterBattle);
        

    }
    #endregion
    private void OnRequestMagicClashEnterBattle(JSONObject response)
    {
        Log.d("OnRequestMagicClashEnterBattle:" + response);
        mbRequesting = false;

        // Only the error code is read from this reply.
        int errorCode = (int)response[0].n;

        EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_SCENE_ENTER_BATTLE, errorCode));
    }

    // 请求结束副本挑战
    public void RequestMagicClashEndDungeon(int won)
    {
        if (mbRequesting)
            return;
        // Any value other than won == 1 sends nothing to the server and at once reports
        // END_DUNGEON with code 0. Play counts and StartedBattle stay as they are.
        if (won != 1)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_SCENE_END_DUNGEON, 0));
            return;
        }
        GameMgr.Instance.LocalPlayerInfo.SceneMgr.StartedBattle = false;
        mbRequesting = true;
        // Sends the scene ID, the damage ratio rounded up (72.3 becomes 73), the capped time cost
        // and the last battle's verify parameter. DamageRatio and TimeCost must be set before this
        // call.
        ProtocolProxy.Request<PrototMagicClashEndDungeon>("global_res_scene_fight_over", new object[] { mCurrentScene.SceneID, (int)Math.Ceiling(mDamageRatio), mTimeCost , LogicBattleRecorder.LastBattleVerifyParam}, OnPrototMagicClashEndDungeon, false);
    }

    private void OnPrototMagicClashEndDungeon(PrototMagicClashEndDungeon response)
    {
        Log.d("OnPrototMagicClashEndDungeon:" + response);

        mbRequesting = false;

        // A successful settlement counts one play locally and writes the result into the current
        // scene's CurrentDungeon through BattleResult.UpdateResult, along with the player's level,
        // exp and gold. It then grants the normal and extra items separately.
        if (response.Result == 0)
        {

            Log.d("剩余次数：" + mHavePlayCount);
            mHavePlayCount++;
            Log.d("剩余次数：" + mHavePlayCount);

            LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
            SceneItem curSceneItem = playerInfo.SceneMgr.CurSceneItem;

            playerInfo.BattleResult.UpdateResult(curSceneItem.CurrentDungeon, 3, playerInfo.Level, playerInfo.CurrentExp, playerInfo.Gold,response.items,  new ProtoFellowInfo[]{}, 0, response.extraItems, null);

            RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.items, false);
            RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.extraItems, false); 
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_SCENE_END_DUNGEON, response.Result));

    }

    /// <summary>
    /// 扫荡挑战
    /// </summary>
    [NoToLua]
    public void RequestMagicClashSweep()
    {
        // Quick-clears CurrentScene, using the same reply type as the fight settlement and the
        // same busy guard.
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;
        ProtocolProxy.Request<PrototMagicClashEndDungeon>("global_res_scene_quickly_fight", new object[] { mCurrentScene.SceneID }, OnProtoMagicClashSweep, false);
    }

    private void OnProtoMagicClashSweep(PrototMagicClashEndDungeon response)
    {
        mbRequesting = false;

        // On success, one play is counted and the current dungeon's gold, exp and drop list are
        // reset, so they hold only this sweep's rewards.
        if (response.Result == 0)
        {
            mHavePlayCount++;

            LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
            SceneItem curSceneItem = playerInfo.SceneMgr.CurSceneItem;

            curSceneItem.CurrentDungeon.Gold = 0;
            curSceneItem.CurrentDungeon.Exp = 0;
            curSceneItem.CurrentDungeon.mResultDropList.Clear();

            // One drop list is built from the full item array, and the array is granted once.
            if (response.items.Length > 0)
            {
                List<VirtualItem> dropList = new List<VirtualItem>();
                ProtoItemInfo[] itemInfos = RewardProcess.GetDiffRewardsForShow(response.items, null, RewardFrom.Unknown, 0);

                PocHelper.DoForAll(itemInfos, delegate(ProtoItemInfo item)
                {
                    dropList.Add(VirtualItem.Creator(item));
                });
                curSceneItem.CurrentDungeon.mResultDropList.Add(dropList);

                RewardProcess.ProcessReward(RewardFrom.SweepDungeon, response.items, false);          
            }

            // Extra items are merged before they are shown in mExDropList, but RewardProcess
            // grants the unmerged array.
            List<VirtualItem> expList = curSceneItem.CurrentDungeon.mExDropList;
            expList.Clear();

            ProtoItemInfo[] tmpExItemInfos = RewardProcess.GetDiffRewardsForShow(RewardProcess.MergeReward(response.extraItems), null, RewardFrom.Unknown, 0);
            PocHelper.DoForAll(tmpExItemInfos, delegate(ProtoItemInfo item)
            {
                expList.Add(VirtualItem.Creator(item));
            });

            RewardProcess.ProcessReward(RewardFrom.SweepDungeon, response.extraItems, false);          
        }

        // Both events fire whether or not the sweep succeeded: the sweep result first, then
        // END_DUNGEON with the same code.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_SCENE_END_BATTLE_SWEEP, response.Result));
        EventMgr.Instance.DispatchEvent(new CoreEvent(EVENT_SCENE_END_DUNGEON, response.Result));
    }
}
