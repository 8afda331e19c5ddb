/*
 * Represents one expedition dungeon. Its config (scene, reward box and verification level) is read
 * from the tables when it is built, while its state, enemy team and remaining enemy health are
 * filled in by the handlers in ExpeditionData and by its own end-of-battle reply. A fight follows
 * a fixed order: RequestEnterBattle obtains a token, and RequestEndBattle sends that token back
 * with the recorded health of both sides. The end reply grants rewards, stores scaled copies of
 * the box rewards on the current battlefield, updates the current ship's endurance and refreshes
 * the following dungeons before the end-of-battle event is dispatched.
 */
using System.Collections.Generic;

public class ExpeditionDungeonItem
{
    /// <summary>
    /// RequestEnterBattle and RequestEndBattle do nothing while this is set; it is set when either
    /// call is sent and cleared by that call's handler.
    /// </summary>
    private bool mbRequesting = false;       //标识是否正在请求
    private bool mbDisposed = false;

    /// <summary>
    /// Issued by the enter-battle reply and sent back by the end-battle call.
    /// </summary>
    private string mToken;
    private int mID;
    private int mSceneID;
    private int mType;       //战场类型
    private int mBoxID;      //战场奖励宝箱ID
    /// <summary>
    /// A value of 0 means closed, since IsOpen needs a value above 0. State 1 marks the dungeon
    /// that ExpeditionSceneItem picks as current, and a win sets 2.
    /// </summary>
    private int mState;

    /// <summary>
    /// Uses the same scale as EnemyBloodRatio, averaged over five slots, with 1000000 meaning full.
    /// </summary>
    private int mRestBlood;  //剩余血量 

    private ExpeditonEnemyItem mEnemyInfo;
    private ItemData[] mBoxRewards;
    private JSONObject mEnemyJson;
    private int[] mEnemyBloodRatio;
    /// <summary>
    /// Read from the scene table; from 2 upward, the end-battle call includes the battle
    /// verification data.
    /// </summary>
    private int mCheckLevel;

    /// <summary>
    /// This flag and the record are kept from RequestEndBattle for the quick-battle reward path in
    /// OnProtoEndScene.
    /// </summary>
    private bool mIsWon;
    private JSONObject mRecordJson;

    /// <summary>
    /// Starts at full health so a dungeon without enemy data reads as untouched.
    /// </summary>
    public ExpeditionDungeonItem(int battlefieldType ,int id)
    {
        mType = battlefieldType;
        mID = id;
        mRestBlood = 1000000;
        ConfigExpeditionDungeonItem();
    }

    public int ID
    {
        get { return mID; }
    }

    public int RestBlood
    {
        get { return mRestBlood; }
        set { mRestBlood = value; }
    }

    public JSONObject EnemyJson
    {
        get { return mEnemyJson; }
        set { mEnemyJson = value; }
    }

    public int[] EnemyBloodRatio
    {
        get { return mEnemyBloodRatio; }
        set { mEnemyBloodRatio = value; }
    }

    public ExpeditonEnemyItem EnemyInfo
    {
        get { return mEnemyInfo; }
        set { mEnemyInfo = value; }
    }

    public bool IsOpen
    {
        get { return mState > 0; }
    }

    public int State
    {
        get { return mState; }
        set { mState = value; }
    }

    /// <summary>
    /// Recomputed on every read from the player's current level, so the rewards follow level
    /// changes.
    /// </summary>
    public ItemData[] BoxRewards
    {
        get
        {
            GetReward();
            return mBoxRewards;
        }
    }

    public void Dispose()
    {
        if (mbDisposed) return;

        // The reward entries belong to the config table, so only the reference is dropped.
        mBoxRewards = null;
        mbDisposed = true;
    }

    /// <summary>
    /// Two lookups in sequence: the scene-info table for this battlefield type maps the dungeon ID
    /// to its box and scene IDs, then that scene's table gives the check level. If the first lookup
    /// fails, mSceneID stays 0 and the second lookup uses 0.
    /// </summary>
    private void ConfigExpeditionDungeonItem()
    {
        YuanZhengSceneInfoTable table = DataTableMgr.Instance.GetYuanZhengSceneInfoTable(mType);
        YuanZhengSceneInfoTable.stYuanZhengSceneInfoParam sceneInfo;
        if (table != null && table.data.TryGetValue(mID, out sceneInfo))
        {
            mBoxID = sceneInfo.BoxID;
            mSceneID = sceneInfo.SceneID;
        }

        SceneTable sceneTable = DataTableMgr.Instance.GetSceneTable(mSceneID);

        stSceneItem dungeonInfo;

        if (sceneTable != null && sceneTable.Items.TryGetValue(mID, out dungeonInfo))
        {
            mCheckLevel = dungeonInfo.CheckLevel;
        }
    }

    /// <summary>
    /// Takes the first row for this battlefield type whose inclusive level range contains the
    /// player level: at level 35, with rows [1,30] and [31,50], the second row wins. Rows with
    /// fewer than two range values are skipped. With no match, an earlier result is kept, or an
    /// empty array is set so the getter never returns null.
    /// </summary>
    private void GetReward()
    {
        int playerLevel = GameMgr.Instance.LocalPlayerInfo.Level;
        YuanZhengSceneRewardBoxTable table = DataTableMgr.Instance.GetYuanZhengSceneRewardBoxTable(mBoxID);
		List<YuanZhengSceneRewardBoxTable.stYuanZhengSceneRewardBoxParam> valueList;
		if (table != null && table.data.TryGetValue(mType,out valueList))
		{
			for (int i = 0; i < valueList.Count; i++)
			{
				YuanZhengSceneRewardBoxTable.stYuanZhengSceneRewardBoxParam item = valueList[i];

	            if (item.LevelRange.Count > 1)
	            {
	                int minLevel = item.LevelRange[0];
	                int maxLevel = item.LevelRange[1];

	                if (playerLevel >= minLevel && playerLevel <= maxLevel)
	                {
	                    mBoxRewards = item.DailyRewards;
	                    return;
	                }
				}
            }
		}
        if (mBoxRewards == null)
        {
            mBoxRewards = new ItemData[0];
        }
    }

    //请求进入战斗
    public void RequestEnterBattle()
    {
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;
        // Slots of the active team without a member are sent as 0, so the array keeps the team's
        // length.
        TeamMember[] teamActors = GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab.TeamActors;
        int[] actorIDs = new int[teamActors.Length];
        for (int i = 0; i < actorIDs.Length; i++)
        {
            if(teamActors[i] != null)
            {
                actorIDs[i] = teamActors[i].ActorId;
            }
            else
            {
                actorIDs[i] = 0;
            }
        }
        // 18 和 39 城区副本 参数一样，服务器上对应该方法不论哪种副本都可以
        GameMgr.Instance.rpc.DesCall("enter_scene_yuanzheng", new object[] { 18, mSceneID, mID, actorIDs }, OnRequestEnterBattle);
    }

    //处理进入战斗
    private void OnRequestEnterBattle(JSONObject response)
    {
        Log.d("OnRequestEnterBattle:" + response, new object[] { });
        mbRequesting = false;

        int result = (int)response[0].n;
        if (result == 0)
        {
            JSONObject tokenInfo = response[1];
            // The token is kept for RequestEndBattle; on a failed reply the previous token stays.
            mToken = tokenInfo[0].str;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_START_DUNGEON, result));
    }

    public void RequestEndBattle(int won, JSONObject recordJson)
    {
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;
        // Only a won value of exactly 1 advances the state, while any positive value counts as won
        // for the reward path.
        if (won == 1)
        {
            mState = 2;
        }
        mIsWon = won > 0;
        mRecordJson = recordJson;

        // The own side's health is sent as the average of the recorded per-member values:
        // [1000000, 500000, 0] gives 1500000 / 3 = 500000. Without a recording, 0 is sent.
        int LastLeftBlood = 0;
        int LastLeftBloodAt;
        if (LogicBattleRecorder.LastBattleLeftLifeMillionPercents != null)
        {
            for (LastLeftBloodAt = 0; LastLeftBloodAt < LogicBattleRecorder.LastBattleLeftLifeMillionPercents.Length; LastLeftBloodAt++)
            {
                LastLeftBlood += LogicBattleRecorder.LastBattleLeftLifeMillionPercents[LastLeftBloodAt];
            }
            LastLeftBlood /= LogicBattleRecorder.LastBattleLeftLifeMillionPercents.Length;
        }

        int[] RightLifeArray = null;
        // Without a recording, the enemy side is sent as five zeros.
        if (LogicBattleRecorder.LastBattleRightLifeMillionPercents == null)
        {
            RightLifeArray = new int[5];
        }
        else {
            RightLifeArray = LogicBattleRecorder.LastBattleRightLifeMillionPercents;
        }

        // Argument 18 is the same value used on entry. The verification data is attached only for
        // a check level of 2 or more, otherwise null is sent.
        ProtocolProxy.Request<ProtoExpeditionEndDungeon>("end_scene_yuanzheng", new object[] { 18, mSceneID, mID, won, LastLeftBlood, RightLifeArray, mToken, ((mCheckLevel < 2) ? null : LogicBattleRecorder.LastBattleVerifyParam) }, new ResponseCallBack<ProtoExpeditionEndDungeon>(OnProtoEndScene), false);
    }

    private void OnProtoEndScene(ProtoExpeditionEndDungeon response)
    {
        mbRequesting = false;

        // A failed reply skips every update but still dispatches the end event.
        if (response.Result == 0)
        {
            LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
            localPlayerInfo.ExpeditionScore = response.score;
            localPlayerInfo.BattleResult.UpdateResult(localPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon, 3, localPlayerInfo.Level, localPlayerInfo.CurrentExp, localPlayerInfo.Gold, response.items, new ProtoFellowInfo[0], 0, null, null);

            // The skip-battle setting chooses the quick-battle reward path, which also receives
            // the win flag and the record; otherwise the normal end-of-dungeon path is used.
            if (GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.IsSkipBattle)
            {
                RewardProcess.ProcessQuickBattleReward(RewardFrom.ExpeditionQuick, response.items, mIsWon, mRecordJson);
            }
            else
            {
                RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.items, false);
            }

            if (response.boxItems.Length > 0)
            {
                // 10000 stands for 100 percent; the reset table, keyed by the total reset count
                // across battlefields, supplies the actual percentage when it exists.
                int boxRatio = 10000;
                YuanZhengResetInfoTable resetTable = DataTableMgr.Instance.GetYuanZhengResetInfoTable(localPlayerInfo.ExpeditionMgr.BattlefieldResetNumber);
                if(resetTable != null)
                {
                    boxRatio = resetTable.RewardsPercent;
                }

                ItemData[] boxRewards = new ItemData[BoxRewards.Length];
                for (int i = 0; i < BoxRewards.Length; i++)
                {
                    ItemData rewardItem = new ItemData(BoxRewards[i].ID);
                    // Integer maths truncates: a count of 3 at 5000 gives 3 * 5000 / 10000 = 1.
                    // These scaled copies are stored on the current battlefield, while the items
                    // actually granted are response.boxItems.
                    rewardItem.Count = BoxRewards[i].Count * boxRatio / 10000;
                    boxRewards[i] = rewardItem;
                }
                localPlayerInfo.ExpeditionMgr.CurrentBattleField.BoxItem = boxRewards;
                RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.boxItems, false);
            }
            else
            {
                // With no box, this clears any box left on the battlefield by an earlier fight.
                localPlayerInfo.ExpeditionMgr.CurrentBattleField.BoxItem = null;
            }

            localPlayerInfo.ExpeditionMgr.CurrentShip.Endurance = response.endurance;

            // Following dungeons are updated in place, so their scenes and dungeons must already
            // exist. A dungeon without enemy data keeps its previous health here.
            JSONObject sceneInfo = response.nextDungeonInfo;
            List<string> sceneIDList = sceneInfo.keys;
            for (int i = 0; i < sceneIDList.Count; i++)
            {
                string key = sceneIDList[i];
                int sceneID = int.Parse(key);
                ExpeditionSceneItem sceneItem = localPlayerInfo.ExpeditionMgr.GetSceneItem(sceneID);

                JSONObject dungeonInfo = sceneInfo[key];
                List<string> dungeonIDList = dungeonInfo.keys;

                for (int j = 0; j < dungeonIDList.Count; j++)
                {
                    string dungeonKey = dungeonIDList[j];
                    int dungeonID = int.Parse(dungeonKey);
                    ExpeditionDungeonItem dungeonItem = sceneItem.GetDungeonItem(dungeonID);

                    JSONObject dungeonDetail = dungeonInfo[dungeonKey];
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
                            if (bloodRatio == -1)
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
                }
            }

            int totalBlood2 = 0;
            // This overwrites the local enemy health with the health recorded at the end of the
            // fight, when it was recorded. It assumes the array is no longer than EnemyBloodRatio.
            if (LogicBattleRecorder.LastBattleRightLifeMillionPercents != null)
            {
                for (int i = 0; i < LogicBattleRecorder.LastBattleRightLifeMillionPercents.Length; i++)
                {
                    int realBloodPercent = LogicBattleRecorder.LastBattleRightLifeMillionPercents[i];
                    if (realBloodPercent == -1)
                    {
                        realBloodPercent = 1000000;
                    }

                    EnemyBloodRatio[i] = realBloodPercent;
                    totalBlood2 += realBloodPercent;
                }

                // Example: a recording of [1000000, -1, 250000, 0, 0] becomes [1000000, 1000000,
                // 250000, 0, 0], and RestBlood is 2250000 / 5 = 450000. This runs after the loop
                // above, so the recorded values win for this dungeon.
                RestBlood = totalBlood2 / 5;
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END_DUNGEON, response.Result));
    }
}
