/*
 * Drives the client side of a dungeon battle. StartChooseDungeon checks the current scene's
 * dungeon and asks the server to start it; on success it hands the returned token and start info
 * to BattleShareData. When a battle ends, OnBattleEnd sends the score and starting team to one of
 * two server calls. ProcessDungeonResult then copies the server's numbers into the local player,
 * scene and dungeon state. It dispatches an event with the result code after every reply it
 * handles, whether or not the reply succeeded.
 */
using System;

public static class BattleProxy
{
    /// <summary>
    /// 开始当前的副本
    /// </summary>
    public static bool StartChooseDungeon()
    {
        // Returns true once the request is sent, not when the battle starts; the battle actually
        // starts later, in the reply callback.
        try {
            SceneItem sceneItem = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem;
            DungeonItem dungeonItem = sceneItem.CurrentDungeon;

            #region 各种限制的检查
            if (!CheckQualification(dungeonItem)) {
                return false;
            }
            #endregion

            // 弹出nowloading
            int loadingAnim = UIManager.Instance.PopupAnimLoading();
            BattleShareData.LastVerifyServerTeamData = null; // setup battle请求上次缓存的验证数据

            // Arguments go in this order: dungeon type, screen id, dungeon id, stamina cost, then
            // the actor ids of the active team.
            GameMgr.Instance.rpc.DesCall("start_scene",
                new object[] {
                    dungeonItem.Type, dungeonItem.ScreenId, dungeonItem.Id, dungeonItem.Stamina,
                    PocHelper.ConvertArray<TeamMember, int>(GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab.TeamActors, a => a.ActorId)
                },
                (JSONObject res) => {
                    UIManager.Instance.CleanAnimLoading(loadingAnim);
                    try {
                        // A first value of 0 marks success; any other code only closes the loading
                        // popup, and nothing starts.
                        if (res[0].n == 0) {
                            // The reply's token goes back with the settlement (LogicBattle.Token), as
                            // DungeonItem's own start takes it.
                            dungeonItem.Token = res[1][0][0].str;
                            BattleShareData.LoadAndStart(new LogicBattleStartInfo(sceneItem, dungeonItem, false));
                        }
                    }
                    catch(Exception e) {
                        Log.E("process start_scene error! {0}, {1} ", e.StackTrace, e.Message);
                    }
                }
            );
            return true;
        }
        catch (Exception ex) {
            Log.E("start current dungeon failed! {0}, {1}", ex.StackTrace, ex.Message);
            return false;
        }
    }

    public static void OnBattleEnd(LogicBattle battle)
    {
        // Offline battles send nothing to the server, so no result is processed and no event
        // fires.
        if (battle.IsOfflineBattle) {
            return;
        }
        if (battle.DungeonType == DungeonType.Challenge) {
            // Challenge dungeons report through end_challenge_scene and every other type through
            // balance_scene. Both get the same arguments: a score above 0 doubles as the win flag,
            // followed by the token from the start reply and the ids of the left side's starting
            // fighters.
            ProtocolProxy.Request<ProtoEndDungeon>("end_challenge_scene",
                new object[] {
                    battle.DungeonType, battle.SceneId, battle.DungeonId, battle.BattleScore, battle.BattleScore > 0,
                    battle.Token, battle.LeftStartFighters.ConvertAll(a => a.actor.ID).ToArray()
                },
                delegate(ProtoEndDungeon response) {
                    ProcessDungeonResult(battle, response);
                }, true);
        }
        else {
            ProtocolProxy.Request<ProtoEndDungeon>("balance_scene",
                new object[] {
                    battle.DungeonType, battle.SceneId, battle.DungeonId, battle.BattleScore, battle.BattleScore > 0,
                    battle.Token, battle.LeftStartFighters.ConvertAll(a => a.actor.ID).ToArray()
                },
                delegate(ProtoEndDungeon response) {
                    ProcessDungeonResult(battle, response);
                }, true);
        }

        
    }

    private static void ProcessDungeonResult(LogicBattle battle, ProtoEndDungeon response)
    {
        // On failure only the event at the end is dispatched; no local state changes.
        if (response.Result == ErrorCode.Success) {

            LocalPlayerInfoData localInfo = GameMgr.Instance.LocalPlayerInfo;
            SceneItem sceneItem = battle.StartInfo.sceneItem;
            DungeonItem dungeonItem = battle.StartInfo.dungeonItem;
            int star = battle.BattleScore;

            localInfo.BattleResult.UpdateResult(
                dungeonItem, star, response.lv, response.exp,
                response.golds, response.items, response.fellows, response.ship_coin,
                null, null);

            // These fields take the server's values as they stand, not sums with the local values.
            localInfo.CurrentExp = response.exp;
            localInfo.Gold = response.golds;
            localInfo.Level = response.lv;
            localInfo.CurrentStamina = response.stamina;
            localInfo.StaminaTimeClock.LastTimeSeconds = response.stamina_time + 1;
            localInfo.ShipFame = response.ship_coin;

            RewardProcess.ProcessReward(RewardFrom.EndDungeon, response.items, false);
            RewardProcess.ProcessFellows(response.fellows);

            if (star > 0) {
                // Read before the increment, so it is true only on the first winning run.
                bool flag_firstpass = dungeonItem.HasPassed < 1;
                dungeonItem.HasPassed++;
                switch (dungeonItem.Type) {
                case DungeonType.Arena:
                case DungeonType.RouteFind:
                case DungeonType.Pvp:
                case DungeonType.Elite:
                case DungeonType.MoneyTemple:
                case DungeonType.TreasureSearch:
                    // cnt is subtracted from RushMax; for example, RushMax 2 and cnt 1 leave
                    // Rushed at 1.
                    dungeonItem.Rushed = dungeonItem.RushMax - response.cnt;
                    break;
                case DungeonType.Challenge:
                    localInfo.SceneMgr.ChallengeMgr.RestChallengeTime = response.cnt;
                    break;
                }

                // Only an improvement counts: going from 1 star to 3 adds 2 to the scene's total,
                // while a lower score changes nothing.
                if (star > dungeonItem.Star) {
                    if (sceneItem != null) {
                        sceneItem.Star += star - dungeonItem.Star;
                    }
                    dungeonItem.Star = star;
                }

                // The next scene (same type, id + 1) is requested only when three things hold:
                // this first pass leaves the current scene passed, the scene is the current one,
                // and the next scene is not already known locally.
                if (flag_firstpass && sceneItem.HasPassed && sceneItem == localInfo.SceneMgr.CurSceneItem) {
                    if (localInfo.SceneMgr.GetSceneItem(sceneItem.Type, sceneItem.Id + 1) == null) {
                        localInfo.SceneMgr.RequestOpenNewScene(sceneItem.Type, (sceneItem.Id + 1));
                        if (dungeonItem.Type == DungeonType.Challenge) {
                            localInfo.SceneMgr.ResetDictGotSceneFlags(sceneItem.Type);
                        }
                    }
                }

                if (dungeonItem.Type == DungeonType.Normal || dungeonItem.Type == DungeonType.Arena)
                {
                    // The turn advances only if this dungeon belongs to the current turn, so
                    // replaying an older dungeon does not move it.
                    if (dungeonItem.Turn == localInfo.SceneMgr.CurrentTurn) {
                        localInfo.SceneMgr.CurrentTurn += 1;
                    }
                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.ChallengeDungeonGot, response.Result));
    }

    #region private
    /// <summary>
    /// 检查开始战斗的各种限制
    /// </summary>
    private static bool CheckQualification(DungeonItem dungeonItem)
    {
        // A null dungeon is rejected without showing any message.
        if (dungeonItem == null) {
            return false;
        }
        LocalPlayerInfoData localInfo = GameMgr.Instance.LocalPlayerInfo;
        // 体力值是否足够
        if (localInfo.CurrentStamina < dungeonItem.Stamina) {
            UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BUY_STAMINA);
            return false;
        }
        // 次数是否满足
        if (dungeonItem.Type == DungeonType.Arena && dungeonItem.Rushed >= dungeonItem.RushMax) { // 竞技场次数每天两次
            UIManager.Instance.MessagePopUp(KeywordsMgr.T ("MSG_ENTER_MAX_CNT")); // "达到最大次数"
            return false;
        }
        return true;
    }

#endregion
}
