/*
 * Holds the client state for the experience resource stages and drives their server calls. The
 * constructor builds one ResourceSceneItem per configured stage ID from the experience_scene table
 * and reads the daily entry limit. The info request then marks passed stages and picks
 * mCurrentScene, which the fight, end and sweep requests send as the stage ID. A single
 * mbRequesting flag is shared by every request, so only one call is in flight at a time, and each
 * callback clears it before it handles the reply. Results reach the UI as CoreEvents dispatched
 * from each callback, carrying the server's result code.
 */
using System;
using System.Collections.Generic;

public class ExpResourceSceneData
{
    /// <summary>
    /// Shared busy flag for every request method. It is set before each server call and cleared
    /// first thing in each callback; while it is true, any new request returns without sending
    /// anything.
    /// </summary>
    bool mbRequesting;
    /// <summary>
    /// Becomes true after the first rest-count reply, even a failed one, so callers can tell the
    /// count has been fetched at least once.
    /// </summary>
    bool mIsGetRestCount = false;

    /// <summary>
    /// Daily entry limit read from the challenge table; it stays 0 when that table row is absent.
    /// </summary>
    int mMaxPlayCount;
    /// <summary>
    /// Entries left today. It is set from the server's used count and decremented locally after
    /// each successful end or sweep.
    /// </summary>
    int mRestPlayCount;

    /// <summary>
    /// Stages in the order the table keys are enumerated; OnRequestGetExpResourceInfo treats a list
    /// index as stage order.
    /// </summary>
    List<ResourceSceneItem> mResourceSceneItem = new List<ResourceSceneItem>();

    /// <summary>
    /// Stage whose ID is sent with the fight, end and sweep requests; null until an info reply
    /// selects one.
    /// </summary>
    ResourceSceneItem mCurrentScene;

    /// <summary>
    /// Rounded up before it is sent at the end of a won battle.
    /// </summary>
    float mDamageRatio;

    bool mIsTimeOut = false;

    //------------------------------------------------------------------------
    public bool IsGetRestCount
    { get { return mIsGetRestCount; } }

    [NoToLua]
    public List<ResourceSceneItem> ResourceSceneItem
    {
        get { return mResourceSceneItem; }
        set { mResourceSceneItem = value; }
    }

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
    //------------------------------------------------------------------------

    public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    [NoToLua]
    public int MaxPlayCount
    {
        get { return mMaxPlayCount; }
        set { mMaxPlayCount = value; }
    }

    [NoToLua]
    public int RestPlayCount
    {
        get { return mRestPlayCount; }
        set { mRestPlayCount = value; }
    }

    [NoToLua]
    public ResourceSceneItem CurrentScene
    {
        get { return mCurrentScene; }
        set
        {
            if (mCurrentScene != value)
            {
                mCurrentScene = value;
            }
        }
    }

    [NoToLua]
    public float DamageRatio
    {
        get { return mDamageRatio; }
        set { mDamageRatio = value; }
    }
    //------------------------------------------------------------------------

    public ExpResourceSceneData()
    {
        // A missing row leaves the entry limit at 0.
        ChallengeGameInfoTable table = DataTableMgr.Instance.GetChallengeGameInfoTable((int)RES_TYPE.RES_EXPRIENCE);
        if (table != null)
        {
            mMaxPlayCount = table.MaxEnterTimes;
        }

        // Only these stage IDs become items; any other key in the table is ignored.
        int[] sceneIDs = new[] { 1, 2, 3, 4, 5, 6, 7, 8 };
        Dictionary<int, TableBase> exprienceTables = DataTableMgr.Instance.GetTableByName("experience_scene");
        if (exprienceTables != null)
        {
            foreach (int id in exprienceTables.Keys)
            {
                // Array.IndexOf returns -1 for IDs outside the list, so a key of 9, for example,
                // is skipped.
                if (Array.IndexOf(sceneIDs, id) >= 0)
                {
                    ResourceSceneItem tmpItem = new ResourceSceneItem((int)RES_TYPE.RES_EXPRIENCE, id);
                    mResourceSceneItem.Add(tmpItem);
                }
            }
        }
    }

    public void Dispose()
    {

    }

    /// <summary>
    /// Asks the server how many entries were used today; the request is dropped silently while
    /// another one is pending.
    /// </summary>
    public void RequestGetExpResourceRestCount()
    {
        if (mbRequesting == true)
        {
            return;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("experience_scene_get_today_times", new object[] { }, OnRequestGetExpResourceRestCount);
    }

    void OnRequestGetExpResourceRestCount(JSONObject response)
    {
        Log.d("OnRequestGetExpResourceRestCount:" + response);
        mbRequesting = false;

        // response[0] is the result code. On 0, response[1][0] holds today's used count.
        int result = (int)response[0].n;
        if (result == 0)
        {
            // Example: a limit of 3 with 1 used gives 2 remaining. On a nonzero result the
            // previous count is kept.
            mRestPlayCount = mMaxPlayCount - (int)response[1][0].n;
        }

        // Set on success and on failure, and before the event, so listeners already see the flag
        // as true.
        mIsGetRestCount = true;

        // The result code travels with the event so listeners can tell success from failure.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RESOURCE_EXP_GET_FINISH_COUNT, result));
    }

    [NoToLua]
    public void RequestGetExpResourceInfo()
    {
        if (mbRequesting == true)
        {
            return;
        }

        mbRequesting = true;
        // The reply lists the IDs of stages already passed; the callback turns it into IsPass
        // flags and a current stage.
        GameMgr.Instance.rpc.DesCall("experience_scene_get_info", new object[] { }, OnRequestGetExpResourceInfo);
    }

    void OnRequestGetExpResourceInfo(JSONObject response)
    {
        Log.d("OnRequestGetExpResourceInfo:" + response);
        mbRequesting = false;

        int result = (int)response[0].n;
        if (result == 0)
        {
            // li holds the passed stage IDs, in whatever order the server sends them.
            JSONObject li = response[1];

            // -1 means nothing has passed yet. Then index 0 is tested for unlock. If it fails,
            // the first stage is kept as the current one.
            int maxUnlockIndex = -1;
            // For each passed ID the matching item is flagged, and the highest matching list index
            // is kept. Flags are only ever set here, so a repeated reply keeps earlier passes.
            for (int i = 0; i < li.Count; i++)
            {
                for (int j = 0; j < mResourceSceneItem.Count; j++)
                {
                    if (mResourceSceneItem[j].SceneID == (int)li[i].n)
                    {
                        mResourceSceneItem[j].IsPass = true;

                        // Example with eight items for IDs 1 to 8 in order: passed IDs [3, 1] give
                        // index 2 first, then index 0 is lower and ignored, so maxUnlockIndex ends
                        // at 2.
                        if (j > maxUnlockIndex && maxUnlockIndex < mResourceSceneItem.Count - 1)
                        {
                            maxUnlockIndex = j;
                        }
                    }
                }
            }

            // When a later stage exists, it becomes current if its unlock conditions hold;
            // otherwise the highest passed stage stays current. In the example, index 3 (ID 4) is
            // tested and, if it is locked, index 2 (ID 3) is chosen.
            if (maxUnlockIndex < mResourceSceneItem.Count - 1)
            {
                if (mResourceSceneItem[maxUnlockIndex + 1].CheckUnLockCondition())
                {
                    mCurrentScene = mResourceSceneItem[maxUnlockIndex + 1];
                }
                else
                {
                    // Math.Max lifts -1 to 0. With nothing passed and the first stage locked, the
                    // first stage is still current.
                    mCurrentScene = mResourceSceneItem[Math.Max(maxUnlockIndex, 0)];
                }
            }
            else if (mResourceSceneItem.Count > 0)
            {
                // When every stage is passed, the last one is current. With an empty list neither
                // branch runs, and mCurrentScene keeps its old value.
                mCurrentScene = mResourceSceneItem[mResourceSceneItem.Count - 1];
            }
        }

        // Dispatched on failure too; on a nonzero result the flags and the current stage are left
        // as they were.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RESOURCE_EXP_GET_INFO, result));
    }

    public void RequestExpResourceEnterBattle()
    {
        if (mbRequesting == true)
        {
            return;
        }

        mbRequesting = true;
        // Sends the current stage's ID, so an info reply must have set mCurrentScene before this
        // is called.
        GameMgr.Instance.rpc.DesCall("experience_scene_fight", new object[] { mCurrentScene.SceneID }, OnRequestExpResourceEnterBattle);
    }

    void OnRequestExpResourceEnterBattle(JSONObject response)
    {
        Log.d("OnRequestExpResourceEnterBattle:" + response);
        mbRequesting = false;

        // Only the result code is read and no local state changes; the start event carries the
        // code to the battle flow.
        int result = (int)response[0].n;
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_START_DUNGEON, result));
    }

    public void RequestExpResourceEndDungeon(int won)
    {
        if (mbRequesting == true)
        {
            return;
        }

        // A battle that was not won never reaches the server. The end event fires with 0, no entry
        // is consumed, and StartedBattle is left unchanged.
        if (won != 1)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, 0));
            return;
        }

        // Cleared before the request, so the battle counts as finished locally while the reply is
        // still pending.
        GameMgr.Instance.LocalPlayerInfo.SceneMgr.StartedBattle = false;
        mbRequesting = true;
        // The damage ratio is rounded up, so 12.3 is sent as 13.
        ProtocolProxy.Request<PrototExpResourceEndDungeon>(
            "experience_scene_fight_over",
            new object[] { mCurrentScene.SceneID, (int)Math.Ceiling(mDamageRatio) },
            OnProtoExpResourceEndDungeon,
            false
            );
    }

    void OnProtoExpResourceEndDungeon(PrototExpResourceEndDungeon response)
    {
        mbRequesting = false;

        if (response.Result == 0)
        {
            // Only a successful end consumes a local entry; the count is not fetched again from
            // the server.
            mRestPlayCount--;

            LocalPlayerInfoData playInfoData = GameMgr.Instance.LocalPlayerInfo;
            // The result is written into the dungeon the scene manager marks as current, which is
            // the dungeon the result page reads.
            SceneItem item = playInfoData.SceneMgr.CurSceneItem;

            // Level, exp and gold are passed as they stand on the local player, with an empty
            // fellow array and 0 for this mode.
            playInfoData.BattleResult.UpdateResult(
                item.CurrentDungeon,
                (int)RES_FUNC_TYPE.RES_FUNC_EXP,
                playInfoData.Level,
                playInfoData.CurrentExp,
                playInfoData.Gold,
                response.items,
                new ProtoFellowInfo[0],
                0,
                response.extraItems,
                null);

            // Shown by the result page (239) from the result above, as the gold dungeon's end does; a popup opened
            // here would refuse that page's open.
            RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.items, false);
            // Extra items go through the same call separately, after the main items.
            RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.extraItems, false);
        }

        // Fires whatever the result is, so the battle flow always gets an end event.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));

    }


    // for fight
    [NoToLua]
    public void RequestExpResourceSweep()
    {
        if (mbRequesting == true)
        {
            return;
        }

        mbRequesting = true;
        // Sweep uses the same reply type as the end request; no fight is started on the client.
        ProtocolProxy.Request<PrototExpResourceEndDungeon>(
            "experience_scene_quickly_fight", new object[] { mCurrentScene.SceneID }, OnProtoExpResourceSweep,
            false);
    }

    void OnProtoExpResourceSweep(PrototExpResourceEndDungeon response)
    {
        mbRequesting = false;

        if (response.Result == 0)
        {
            // Each successful sweep consumes one entry locally, the same as a won battle.
            mRestPlayCount--;

            LocalPlayerInfoData playInfoData = GameMgr.Instance.LocalPlayerInfo;
            SceneItem item = playInfoData.SceneMgr.CurSceneItem;

            // The current dungeon's gold, exp and drop lists are reset, so the result display
            // shows only this sweep's rewards and none from an earlier battle.
            item.CurrentDungeon.Gold = 0;
            item.CurrentDungeon.Exp = 0;
            item.CurrentDungeon.mResultDropList.Clear();

            // Runs once when response.items has entries. It adds one drop list built from the
            // whole array and calls ProcessReward with the whole array.
            if (response.items.Length > 0)
            {
                List<VirtualItem> dropList = new List<VirtualItem>();

                // 可能还会包含升级所得物品
                ProtoItemInfo[] rewards;
                // The display list comes from the diffed rewards, while ProcessReward below
                // receives the raw items.
                rewards = RewardProcess.GetDiffRewardsForShow(response.items);

                PocHelper.DoForAll<ProtoItemInfo>(rewards, (itemInfo) =>
                {
                    dropList.Add(VirtualItem.Creator(itemInfo));
                }
                );

                item.CurrentDungeon.mResultDropList.Add(dropList);
                RewardProcess.ProcessReward(RewardFrom.SweepDungeon, response.items);
            }

            // The dungeon's extra-drop list is reused in place: it is cleared, then refilled from
            // the extra items after they are merged and diffed.
            List<VirtualItem> expList = item.CurrentDungeon.mExDropList;

            expList.Clear();
            ProtoItemInfo[] drops =
            RewardProcess.GetDiffRewardsForShow(RewardProcess.MergeReward(response.extraItems));

            PocHelper.DoForAll<ProtoItemInfo>(drops, (itemInfo) =>
            {
                expList.Add(VirtualItem.Creator(itemInfo));
            }
            );

            // The raw extra items go to ProcessReward after the display list is built from them.
            RewardProcess.ProcessReward(RewardFrom.SweepDungeon, response.extraItems);
        }

        // The sweep result fires before the battle end event, so the sweep data is in place when
        // the end listeners run.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SWEEP_RESULT, response.Result));
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));
    }

}

/// <summary>
/// One resource stage. It holds display data read from a scene table and the unlock and sweep
/// conditions parsed from it, which the check methods test against the local player.
/// </summary>
public class ResourceSceneItem
{
    int mSceneID;

    /// <summary>
    /// When true, CheckUnLockCondition returns true without testing any condition.
    /// </summary>
    bool mIsUnlock;
    bool mIsPass;

    /// <summary>
    /// Also holds MaxExperience for experience stages.
    /// </summary>
    int mMaxGold;

    int mFightDungeonID;

    int mRecommendMight;

    string mDescription;

    ItemData[] mItems;

    //------
    List<ItemData> mRewards1;
    List<ItemData> mRewards2;
    List<ItemData> mRewards3;
    List<ItemData> mRewards4;
    List<ItemData> mRewards5;

    int mTimeNode1;
    int mTimeNode2;
    int mTimeNode3;
    int mTimeNode4;
    int mTimeNode5;
    //------


    List<ConditionParam> mUnLockCondition;
    /// <summary>
    /// Sweep conditions are any-of: a single met condition allows a sweep.
    /// </summary>
    List<ConditionParam> mSweepCondition;

    /// <summary>
    /// Text of the last unlock condition tested, filled in by CheckUnLockCondition.
    /// </summary>
    string mUnLockConditionDes;
    string mSweepConditionDes;

    //------------------------------------------------------------------------
    public ResourceSceneItem(int type, int sceneID, int weekday)
    {
        mSceneID = sceneID;
        // Defaults to the easy level when no weekday list matches.
        int level = (int)MAGIC_CLASH_LEVEL.MCL_EASY;
        // Only the magic clash type reads a table here. Any other type leaves everything except
        // the scene ID at its default, with the condition lists null.
        if (type == (int)RES_FUNC_TYPE.RES_FUNC_MAGIC_CLASH)
        {
            MagicClashSceneTable table = DataTableMgr.Instance.GetMagicClashSceneTable(sceneID);

            if (table != null)
            {
                // Scans every level's weekday list, and the last level whose list contains the
                // weekday wins. Weekday 3 listed under levels 0 and 2, for example, selects level
                // 2.
                for (int i = 0; i < (int)LayoutMagicClashSceneLevel.MAX_MAGIC_CLASH_LEVEL; i++)
                {
                    List<int> tmpWeekDayList = table.GetWeekdayByIndex(i);
                    for (int j = 0; j < tmpWeekDayList.Count; j++)
                    {
                        if (tmpWeekDayList[j] == weekday)
                        {
                            level = i;
                        }
                    }
                }
            }
            if (table != null)
            {
                // Every display and reward field is read at the chosen level's index.
                mFightDungeonID = table.GetFightSceneIDByIndex(level);
                mRecommendMight = table.GetMightByIndex(level);
                mDescription = table.GetDescriptionByIndex(level);
                mItems = table.GetRewardByIndex(level);

                mUnLockCondition = new List<ConditionParam>();
                List<FunctionOpenTable.stUnlockCondition> unlockConditions = table.GetSceneUnlockConditionsByIndex(level);
                if (unlockConditions != null)
                {
                    if (mUnLockCondition == null)
                    {
                        mUnLockCondition = new List<ConditionParam>(unlockConditions.Count);
                    }
                    else
                    {
                        mUnLockCondition.Clear();
                    }

                    for (int i = 0; i < unlockConditions.Count; i++)
                    {
                        FunctionOpenTable.stUnlockCondition rawCondition = unlockConditions[i];
                        ConditionParam condItem = new ConditionParam();

                        // param0 is the condition type; non-prison types use the first param1
                        // entry as their argument.
                        condItem.type = rawCondition.param0;
                        // Prison conditions take two values, the prison scene and the dungeon
                        // inside it, which CheckCondition looks up. With only one value, just the
                        // scene is set and exArgument keeps its default.
                        if (condItem.type != (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PRISON)
                        {
                            condItem.argument = rawCondition.param1[0];
                        }
                        else
                        {
                            if (rawCondition.param1.Count >= 2)
                            {
                                condItem.argument = rawCondition.param1[0];
                                condItem.exArgument = rawCondition.param1[1];
                            }
                            else if (rawCondition.param1.Count >= 1)
                            {
                                condItem.argument = rawCondition.param1[0];
                            }
                        }

                        mUnLockCondition.Add(condItem);
                    }
                }

                mSweepCondition = new List<ConditionParam>();
                // Sweep conditions are parsed the same way as unlock conditions, from the
                // quick-fight list of the same level.
                List<FunctionOpenTable.stUnlockCondition> sweepConditions = table.GetSceneQuicklyFightUnlockConditionsByIndex(level);
                if (sweepConditions != null)
                {
                    if (mSweepCondition == null)
                    {
                        mSweepCondition = new List<ConditionParam>(sweepConditions.Count);
                    }
                    else
                    {
                        mSweepCondition.Clear();
                    }

                    for (int i = 0; i < sweepConditions.Count; i++)
                    {
                        FunctionOpenTable.stUnlockCondition rawCondition = sweepConditions[i];
                        ConditionParam condItem = new ConditionParam();

                        condItem.type = rawCondition.param0;
                        if (condItem.type != (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PRISON)
                        {
                            condItem.argument = rawCondition.param1[0];
                        }
                        else
                        {
                            if (rawCondition.param1.Count >= 2)
                            {
                                condItem.argument = rawCondition.param1[0];
                                condItem.exArgument = rawCondition.param1[1];
                            }
                            else if (rawCondition.param1.Count >= 1)
                            {
                                condItem.argument = rawCondition.param1[0];
                            }
                        }

                        mSweepCondition.Add(condItem);
                    }
                }
            }
        }
    }

    public ResourceSceneItem(int type, int sceneID)
    {
        mSceneID = sceneID;
        // Gold and tower types read the gold scene table and the experience type reads the
        // experience table. Any other type, or an absent row, leaves the condition lists null.
        if (type == (int)RES_FUNC_TYPE.RES_FUNC_GOLD)
        {
            GoldSceneTable table = DataTableMgr.Instance.GetGoldSceneTable(sceneID);
            if (table != null)
            {
                mMaxGold = table.MaxGold;
                mFightDungeonID = table.FightSceneID;
                mRecommendMight = table.Might;
                mDescription = table.Description;
                mItems = table.Items;

                mUnLockCondition = new List<ConditionParam>();
                List<FunctionOpenTable.stUnlockCondition> unlockConditions = table.SceneUnlockConditions;
                if (unlockConditions != null)
                {
                    if (mUnLockCondition == null)
                    {
                        mUnLockCondition = new List<ConditionParam>(unlockConditions.Count);
                    }
                    else
                    {
                        mUnLockCondition.Clear();
                    }

                    for (int i = 0; i < unlockConditions.Count; i++)
                    {
                        FunctionOpenTable.stUnlockCondition rawCondition = unlockConditions[i];
                        ConditionParam condItem = new ConditionParam();

                        condItem.type = rawCondition.param0;
                        if (condItem.type != (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PRISON)
                        {
                            condItem.argument = rawCondition.param1[0];
                        }
                        else
                        {
                            if (rawCondition.param1.Count >= 2)
                            {
                                condItem.argument = rawCondition.param1[0];
                                condItem.exArgument = rawCondition.param1[1];
                            }
                            else if (rawCondition.param1.Count >= 1)
                            {
                                condItem.argument = rawCondition.param1[0];
                            }
                        }

                        mUnLockCondition.Add(condItem);
                    }

                    
                }

                mSweepCondition = new List<ConditionParam>();
                List<FunctionOpenTable.stUnlockCondition> sweepConditions = table.SceneQuicklyFightUnlockConditions;
                if (sweepConditions != null)
                {
                    if (mSweepCondition == null)
                    {
                        mSweepCondition = new List<ConditionParam>(sweepConditions.Count);
                    }
                    else
                    {
                        mSweepCondition.Clear();
                    }

                    for (int i = 0; i < sweepConditions.Count; i++)
                    {
                        FunctionOpenTable.stUnlockCondition rawCondition = sweepConditions[i];
                        ConditionParam condItem = new ConditionParam();

                        condItem.type = rawCondition.param0;
                        if (condItem.type != (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PRISON)
                        {
                            condItem.argument = rawCondition.param1[0];
                        }
                        else
                        {
                            if (rawCondition.param1.Count >= 2)
                            {
                                condItem.argument = rawCondition.param1[0];
                                condItem.exArgument = rawCondition.param1[1];
                            }
                            else if (rawCondition.param1.Count >= 1)
                            {
                                condItem.argument = rawCondition.param1[0];
                            }
                        }

                        mSweepCondition.Add(condItem);
                    }
                }
            }
        }
        else if (type == (int)RES_FUNC_TYPE.RES_FUNC_EXP)
        {
            ExperienceSceneTable table = DataTableMgr.Instance.GetExperienceSceneTable(sceneID);
            if (table != null)
            {
                // The experience cap is stored in the gold field, so MaxGold returns it for
                // experience stages.
                mMaxGold = table.MaxExperience;
                mFightDungeonID = table.FightSceneID;
                mRecommendMight = table.Might;
                mDescription = table.Description;
                mItems = table.Items;

                mUnLockCondition = new List<ConditionParam>();
                List<FunctionOpenTable.stUnlockCondition> unlockConditions = table.SceneUnlockConditions;
                if (unlockConditions != null)
                {
                    if (mUnLockCondition == null)
                    {
                        mUnLockCondition = new List<ConditionParam>(unlockConditions.Count);
                    }
                    else
                    {
                        mUnLockCondition.Clear();
                    }

                    for (int i = 0; i < unlockConditions.Count; i++)
                    {
                        FunctionOpenTable.stUnlockCondition rawCondition = unlockConditions[i];
                        ConditionParam condItem = new ConditionParam();

                        condItem.type = rawCondition.param0;
                        if (condItem.type != (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PRISON)
                        {
                            condItem.argument = rawCondition.param1[0];
                        }
                        else
                        {
                            if (rawCondition.param1.Count >= 2)
                            {
                                condItem.argument = rawCondition.param1[0];
                                condItem.exArgument = rawCondition.param1[1];
                            }
                            else if (rawCondition.param1.Count >= 1)
                            {
                                condItem.argument = rawCondition.param1[0];
                            }
                        }

                        mUnLockCondition.Add(condItem);
                    }

                    
                }

                mSweepCondition = new List<ConditionParam>();
                List<FunctionOpenTable.stUnlockCondition> sweepConditions = table.SceneQuicklyFightUnlockConditions;
                if (sweepConditions != null)
                {
                    if (mSweepCondition == null)
                    {
                        mSweepCondition = new List<ConditionParam>(sweepConditions.Count);
                    }
                    else
                    {
                        mSweepCondition.Clear();
                    }

                    for (int i = 0; i < sweepConditions.Count; i++)
                    {
                        FunctionOpenTable.stUnlockCondition rawCondition = sweepConditions[i];
                        ConditionParam condItem = new ConditionParam();

                        condItem.type = rawCondition.param0;
                        if (condItem.type != (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PRISON)
                        {
                            condItem.argument = rawCondition.param1[0];
                        }
                        else
                        {
                            if (rawCondition.param1.Count >= 2)
                            {
                                condItem.argument = rawCondition.param1[0];
                                condItem.exArgument = rawCondition.param1[1];
                            }
                            else if (rawCondition.param1.Count >= 1)
                            {
                                condItem.argument = rawCondition.param1[0];
                            }
                        }

                        mSweepCondition.Add(condItem);
                    }
                }
            }
        }
        else if (type == (int)RES_FUNC_TYPE.RES_FUNC_TOWER)
        {
            // Reads the gold scene table by the same ID, as the gold branch does.
            GoldSceneTable table = DataTableMgr.Instance.GetGoldSceneTable(sceneID);
            if (table != null)
            {
                mMaxGold = table.MaxGold;
                mFightDungeonID = table.FightSceneID;
                mRecommendMight = table.Might;
                mDescription = table.Description;
                mItems = table.Items;

                mUnLockCondition = new List<ConditionParam>();
                List<FunctionOpenTable.stUnlockCondition> unlockConditions = table.SceneUnlockConditions;
                if (unlockConditions != null)
                {
                    if (mUnLockCondition == null)
                    {
                        mUnLockCondition = new List<ConditionParam>(unlockConditions.Count);
                    }
                    else
                    {
                        mUnLockCondition.Clear();
                    }

                    for (int i = 0; i < unlockConditions.Count; i++)
                    {
                        FunctionOpenTable.stUnlockCondition rawCondition = unlockConditions[i];
                        ConditionParam condItem = new ConditionParam();

                        condItem.type = rawCondition.param0;
                        if (condItem.type != (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PRISON)
                        {
                            condItem.argument = rawCondition.param1[0];
                        }
                        else
                        {
                            if (rawCondition.param1.Count >= 2)
                            {
                                condItem.argument = rawCondition.param1[0];
                                condItem.exArgument = rawCondition.param1[1];
                            }
                            else if (rawCondition.param1.Count >= 1)
                            {
                                condItem.argument = rawCondition.param1[0];
                            }
                        }

                        mUnLockCondition.Add(condItem);
                    }

                }

                mSweepCondition = new List<ConditionParam>();
                List<FunctionOpenTable.stUnlockCondition> sweepConditions = table.SceneQuicklyFightUnlockConditions;
                if (sweepConditions != null)
                {
                    if (mSweepCondition == null)
                    {
                        mSweepCondition = new List<ConditionParam>(sweepConditions.Count);
                    }
                    else
                    {
                        mSweepCondition.Clear();
                    }

                    for (int i = 0; i < sweepConditions.Count; i++)
                    {
                        FunctionOpenTable.stUnlockCondition rawCondition = sweepConditions[i];
                        ConditionParam condItem = new ConditionParam();

                        condItem.type = rawCondition.param0;
                        if (condItem.type != (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PRISON)
                        {
                            condItem.argument = rawCondition.param1[0];
                        }
                        else
                        {
                            if (rawCondition.param1.Count >= 2)
                            {
                                condItem.argument = rawCondition.param1[0];
                                condItem.exArgument = rawCondition.param1[1];
                            }
                            else if (rawCondition.param1.Count >= 1)
                            {
                                condItem.argument = rawCondition.param1[0];
                            }
                        }

                        mSweepCondition.Add(condItem);
                    }
                }
            }
        }
    }
    //------------------------------------------------------------------------
    public int SceneID
    { get { return mSceneID; } }

    public bool IsUnlock
    { get { return mIsUnlock; } }
    public bool IsPass
    {
        get { return mIsPass; }
        set { mIsPass = value; }
    }

    public int MaxGold
    { get { return mMaxGold; } }
    public int FightDungeonID
    { get { return mFightDungeonID; } }
    public int RecommendMight
    { get { return mRecommendMight; } }
    public string UnLockConditionDes
    { get { return mUnLockConditionDes; } }
    public string Description
    { get { return mDescription; } }
    public ItemData[] ShowItems
    {
        get { return mItems; }
        set { mItems = value; }
    }
    //------------------------------------------------------------------------

    public bool CheckSweepCondition()
    {
        // With no sweep conditions, sweeping is allowed; otherwise any single met condition is
        // enough.
        if (mSweepCondition.Count == 0)
        {
            return true;
        }
        for (int i = 0; i < mSweepCondition.Count; i++)
        {
            if (CheckCondition(mSweepCondition[i]))
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckUnLockCondition()
    {
        if (mIsUnlock)
        {
            return true;
        }

        // Cleared first, then overwritten before each test. After a false return it describes the
        // first condition that failed; after a true return it describes the last one, or stays
        // empty when there are none.
        mUnLockConditionDes = string.Empty;
        for (int i = 0; i < mUnLockCondition.Count; i++)
        {
            // The condition text is wrapped in the NOTICE_TEAM keyword format.
            mUnLockConditionDes = string.Format(KeywordsMgr.T("NOTICE_TEAM"), GetDes(mUnLockCondition[i]));
            // Unlock conditions are all-of, so the first failed one returns false.
            if (CheckCondition(mUnLockCondition[i]) == false)
            {
                return false;
            }
        }

        return true;
    }

    bool CheckCondition(ConditionParam param)
    {
        LocalPlayerInfoData localPlayer = GameMgr.Instance.LocalPlayerInfo;
        // Starts false, so types with no case or an empty case, such as RPG, always test as unmet.
        bool isUnlock = false;

        switch (param.type)
        {
            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_LV:
            isUnlock = localPlayer.Level >= param.argument;
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_STAR:
            isUnlock = localPlayer.SceneMgr.GetStar() >= param.argument;
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_RPG:
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_SKILLDRAW:
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_MIKU:
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_BLOODCASTLE:
            isUnlock = localPlayer.TowerMgr.FlageCount >= param.argument;
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_VIP:
            isUnlock = localPlayer.VIPLv >= param.argument;
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PVP1001:
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PVP1002:
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_SCENE:   // 剧情章节条件
            // The scene type is taken from the ten-thousands part of the ID: 10203 gives type 1.
            int type = param.argument / 10000;
            if (localPlayer.SceneMgr.GetSceneItem(type, param.argument) == null)
            {
                isUnlock = false;
            }
            else
            {
                isUnlock = localPlayer.SceneMgr.GetSceneItem(type, param.argument).HasPassed;
            }
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PRISON:   // 地牢关卡条件
            // argument is the prison scene ID and exArgument the dungeon in it; if either is not
            // found, the condition stays unmet.
            SceneItem scene = localPlayer.SceneMgr.GetSceneItem((int)SCENE_TYPE.ST_PRISON, param.argument);
            if (scene != null)
            {
                DungeonItem dungeon = scene.GetDungeonItem(param.exArgument);
                if (dungeon != null)
                {
                    // HasPassed is an int here, and only the value 1 counts as passed.
                    if (dungeon.HasPassed == 1)
                    {
                        isUnlock = true;
                    }
                }
            }
            break;
        }

        return isUnlock;
    }

    string GetDes(ConditionParam param)
    {
        string conString = string.Empty;
        LocalPlayerInfoData localPlayer = GameMgr.Instance.LocalPlayerInfo;

        // Chinese numeral words for 1 to 20, used to name a story chapter.
        string[] sceneNumString = new[] { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "十二", "十三", "十四", "十五", "十六", "十七", "十八", "十九", "二十" };

        switch (param.type)
        {
            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_LV:
            conString = "LV" + param.argument;
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_STAR:
            conString = param.argument + KeywordsMgr.T("NOTICE_STAR");
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_RPG:
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_SKILLDRAW:
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_MIKU:
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_BLOODCASTLE:
            conString = localPlayer.TowerMgr.FlageCount + KeywordsMgr.T("");
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_VIP:
            conString = "VIP" + param.argument;
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PVP1001:
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PVP1002:
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_SCENE:   // 剧情章节条件
            // The last two digits pick the chapter: 10203 gives 3 and so the third word. A value
            // of 0 or anything above 20 leaves the text empty.
            int sceneId = param.argument % 100;
            if (sceneId > 0 && sceneId <= sceneNumString.Length)
            {
                conString = string.Format(KeywordsMgr.T("MSG_WORLDMAP_PASS_SCENE"), sceneNumString[sceneId - 1]);
            }
            break;

            case (int)ITEM_UNLOCK_TYPE.IUT_LEVELLIMIT_PRISON:   // 地牢关卡条件
            // A DungeonItem is built from the prison scene and dungeon IDs only to read its name.
            DungeonItem dungeon = new DungeonItem(param.argument, param.exArgument, true);
            conString = KeywordsMgr.T("NOTICE_PASS") + dungeon.Name;
            dungeon = null;
            break;
        }

        return conString;
    }

    public string GetSweepDes()
    {
        // Rebuilt on each call. The descriptions are joined by the MSG_RESOURCE_OR text, matching
        // the any-of rule in CheckSweepCondition, and NOTICE_LOCK is appended; with no conditions,
        // only NOTICE_LOCK remains.
        mSweepConditionDes = string.Empty;
        for (int i = 0; i < mSweepCondition.Count; i++)
        {
            if (i != 0)
            {
                mSweepConditionDes += KeywordsMgr.T("MSG_RESOURCE_OR");
            }
            mSweepConditionDes += GetDes(mSweepCondition[i]);
        }
        mSweepConditionDes += KeywordsMgr.T("NOTICE_LOCK");

        return mSweepConditionDes;
    }
    //------------------------------------------------------------------------
}
