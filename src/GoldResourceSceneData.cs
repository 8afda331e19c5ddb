/*
 * Keeps the client-side state of the gold resource mode and wraps its server calls in the same
 * request, callback and event pattern. A shared mbRequesting flag is checked by every request and
 * cleared by every callback. The constructor builds scene items for a fixed key list, the info
 * callback marks passed scenes and picks CurrentScene, and the fight and sweep calls act on that
 * scene. Remaining plays are stored rather than computed: the rest-count reply sets them to the
 * maximum minus the server's played count, and each successful fight or sweep lowers them by one
 * locally.
 */
using System;
using System.Collections.Generic;

public class GoldResourceSceneData
{
    private int mMaxPlayCount = 0;
    /// <summary>
    /// Set by the rest-count reply, lowered by one after each successful fight or sweep, and
    /// writable through RestPlayCount.
    /// </summary>
    private int mRestPlayCount = 0;
    private bool mbRequesting = false;

    /// <summary>
    /// Turns true after the first rest-count reply, even on a nonzero code, and is never reset
    /// here.
    /// </summary>
    private bool mIsGetRestCount = false;
    [NoToLua]
    public GoldResourceSceneData()
    {
        // A missing table row leaves the maximum at 0, so the rest-count reply would compute 0
        // minus the played count.
        ChallengeGameInfoTable table = DataTableMgr.Instance.GetChallengeGameInfoTable(2);

        if (table != null)
        {
            mMaxPlayCount = table.MaxEnterTimes;
        }

        // 金币积分初始化
        int[] sceneList = { 1, 2, 3, 4, 5, 6, 7, 8 };

        // Only keys also in sceneList become items, appended in dictionary enumeration order,
        // which the info callback uses as stage order.
        Dictionary<int, TableBase> dict = DataTableMgr.Instance.GetTableByName("gold_scene");

        if (dict != null)
        {
            foreach (int key in dict.Keys)
            {
                if (Array.IndexOf(sceneList, key) >= 0)
                {
                    ResourceSceneItem item = new ResourceSceneItem(2, key);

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
    [NoToLua]
    public int RestPlayCount
    {
        get
        {
            return mRestPlayCount;
        }
        set
        {
            mRestPlayCount = value;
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

    public void Dispose()
    {

    }

    /// <summary>
    /// Dropped silently while another request is in flight; the result arrives as
    /// EID_RESOURCE_GOLD_GET_FINISH_COUNT.
    /// </summary>
    public void RequestGetGoldResourceRestCount()
    {
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;

        GameMgr.Instance.rpc.DesCall("gold_scene_get_today_times", new object[] { },
                                            new SelreNo.SelreNoCallback(OnRequestGetGoldResourceRestCount));
    }


    private void OnRequestGetGoldResourceRestCount(JSONObject response)
    {
        Log.d("OnRequestGetGoldResourceRestCount:" + response);

        mbRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {
            // response[1][0] is the played count: with a maximum of 3 and 1 played, 2 remain. A
            // nonzero code keeps the previous value.
            mRestPlayCount = mMaxPlayCount - (int)response[1][0].n;
        }

        mIsGetRestCount = true;

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RESOURCE_GOLD_GET_FINISH_COUNT, result));
    }

    [NoToLua]
    public void RequestGetGoldResourceInfo()
    {
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;

        GameMgr.Instance.rpc.DesCall("gold_scene_get_info", new object[] { },
                                            new SelreNo.SelreNoCallback(OnRequestGetGoldResourceInfo));
    }

    List<ResourceSceneItem> mResourceSceneItem = new List<ResourceSceneItem>();
    /// <summary>
    /// response[1] lists passed scene IDs. Matching items get IsPass and MaxIndex records the
    /// highest passed position, so passes at positions 0 and 1 make position 2 the candidate.
    /// </summary>
    private void OnRequestGetGoldResourceInfo(JSONObject response)
    {
        Log.d("OnRequestGetGoldResourceInfo:" + response);

        mbRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {

            JSONObject obj = response[1];

            // 最大索引
            int MaxIndex = -1;

            for (int i = 0; i < obj.Count; i++)
            {

                for (int j = 0; j < mResourceSceneItem.Count; j++)
                {

                    if (mResourceSceneItem[j].SceneID == (int)obj[i].n)
                    {

                        mResourceSceneItem[j].IsPass = true;

                        if (j > MaxIndex && MaxIndex < mResourceSceneItem.Count - 1)
                            MaxIndex = j;
                    }
                }
            }

            // If the next stage is locked, the highest passed stage stays current. With nothing
            // passed, index 0 is tried first and is current either way.
            if (MaxIndex < mResourceSceneItem.Count - 1)
            {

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
                // Covers both the last item being passed and an empty list; with no items
                // CurrentScene keeps its earlier value.
                if (mResourceSceneItem.Count > 0)
                {
                    mCurrentScene = mResourceSceneItem[mResourceSceneItem.Count - 1];
                }
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RESOURCE_GOLD_GET_INFO, result));
    }

    /// <summary>
    /// Requires CurrentScene to be set, since its SceneID is read directly.
    /// </summary>
    public void RequestGoldResourceEnterBattle()
    {
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;

        GameMgr.Instance.rpc.DesCall("gold_scene_fight", new object[] { mCurrentScene.SceneID },
                                            new SelreNo.SelreNoCallback(OnRequestGoldResourceEnterBattle));
    }

    private void OnRequestGoldResourceEnterBattle(JSONObject response)
    {
        Log.d("OnRequestGoldResourceEnterBattle:" + response);

        mbRequesting = false;

        int result = (int)response[0].n;

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_START_DUNGEON, result));
    }

    /// <summary>
    /// A loss dispatches EID_BATTLE_END_DUNGEON with 0 without sending a request. A win clears
    /// StartedBattle and sends the scene ID and the damage ratio rounded up, with no time cost.
    /// </summary>
    public void RequestGoldResourceEndDungeon(int won)  // won 1是胜利, 0是失败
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

        ProtocolProxy.Request<PrototGoldResourceEndDungeon>("gold_scene_fight_over", new object[] { mCurrentScene.SceneID, (int)Math.Ceiling(mDamageRatio) }, OnProtoGoldResourceEndDungeon, false);
    }

    private void OnProtoGoldResourceEndDungeon(PrototGoldResourceEndDungeon response)
    {
        mbRequesting = false;

        if (response.Result == 0)
        {
            // Remaining plays drop locally instead of being fetched again, and the battle is
            // recorded as three stars.
            mRestPlayCount -= 1;
            LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
            SceneItem scene = player.SceneMgr.CurSceneItem;

            // Called before player.Gold is replaced, so it receives the pre-reward gold alongside
            // extraItems.
            player.BattleResult.UpdateResult(scene.CurrentDungeon, (int)BattleResult.BattleResult_Star_3, player.Level, player.CurrentExp, player.Gold, response.items, new ProtoFellowInfo[] { }, 0, response.extraItems);

            RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.items, false);

            if (response.extraItems.Length > 0)
            {
                player.Gold = response.extraItems[0].item_num;
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));
    }

    [NoToLua]
    public void RequestGoldResourceSweep()
    {
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;

        ProtocolProxy.Request<PrototGoldResourceEndDungeon>("gold_scene_quickly_fight", new object[] { mCurrentScene.SceneID }, OnProtoGoldResourceSweep, false);
    }

    private void OnProtoGoldResourceSweep(PrototGoldResourceEndDungeon response)
    {
        mbRequesting = false;

        if (response.Result == 0)
        {
            mRestPlayCount -= 1;
            LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
            // The gold gain shown is the new total in extraItems minus player.Gold, computed
            // before Gold is overwritten: 800 before and 1000 after shows 200.
            SceneItem scene = player.SceneMgr.CurSceneItem;

            // 这里只处理扫荡收益。金币，经验，掉落
            scene.CurrentDungeon.Gold = response.extraItems.Length > 0 ? response.extraItems[0].item_num - player.Gold : 0;
            scene.CurrentDungeon.Exp = 0;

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

        // Both events fire for every reply, the sweep result first, each with the same code.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SWEEP_RESULT, response.Result));
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));
    }
}
