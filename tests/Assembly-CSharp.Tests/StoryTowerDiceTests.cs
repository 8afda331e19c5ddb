using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Tower climbing and the dice games (the story dialogue plays in BattleTests' first dungeon) on the shipped rows
// and the stand-in's shipped replies, each in the game started as `Host.exe --server` starts it (ServerGame, on the
// stand-in's default methods file config.bin/offlinemethod.bytes and its player) until its pushes (the heroes, the team) are in.
[Collection("PlayerLoop")]
public class StoryTowerDiceTests
{
    // EnterTower, called from Lua, on the shipped tower (type 1, scene 60001): one level a dungeon of the scene, ids 1001-1003 in order,
    // linked each to the next, the last marked the top, each with its dungeon's enemies; the tower's first dungeon is
    // the current one, whose start goes to the server.
    [Fact]
    public void EnteringTheShippedTowerGivesItsLevelsInOrder()
    {
        using (var game = new ServerGame(player => player.FightTeamData.CurrentActiveTeamPrefab != null))
        {
            GameMgr.Instance.LuaMgr.DoString("GameMgr.Instance.LocalPlayerInfo.TowerMgr:EnterTower(60001)");   // as the Lua side enters it

            TowerData tower = game.Player.TowerMgr.CurrentTowerData;
            Assert.Equal(3, tower.LevelCount);
            Assert.Equal(new[] { 1001, 1002, 1003 }, Array.ConvertAll(tower.TowerItems, l => l.LevelID));
            Assert.Equal(new[] { 0, 1, 2 }, Array.ConvertAll(tower.TowerItems, l => l.LvIndex));
            Assert.Same(tower[1], tower[0].NextLv);
            Assert.Same(tower[1], tower[2].PrevLv);
            Assert.Equal(3, tower[2].LvType);
            Assert.Equal(new[] { 1, 2, 2 }, Array.ConvertAll(tower.TowerItems, l => l.Enemies.Length));   // scene_monster of 6000101-6000103
            Assert.Same(tower[0], tower.CurrentTowerLevel);
            Assert.Equal(6000101, game.Player.SceneMgr.CurSceneItem.CurrentDungeon.Id);

            // The battle fights the level's enemies (a tower scene takes them only from SetEnemy) to its end, which is
            // settled with the server (balance_scene).
            ServerGame.PlayUntil(ServerGame.Fighting, 20000);
            List<Fighter> fighters = BattleSystemNew.Instance.Battle.FighterMgr.AllFighters;
            Assert.Equal(Array.ConvertAll(tower[0].Enemies, e => e.NPCID), fighters.FindAll(f => f.TeamSide == 1).ConvertAll(f => f.Actor.NPCID));
            ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIBattleVictoryPage && UIManager.Instance.CurrentPage.IsOpened, 30000);
            lock (game.Server.Heard) Assert.Contains("GameServer: balance_scene [6,60001,6000101,3,true,\"battle-token\",[10001,10002,10003]]", game.Server.Heard);
        }
    }

    // DiceGameManager against the stand-in: one throw, whose reply carries the game's info after it, the rewards and the
    // dice result.
    [Fact]
    public void ADiceThrowComesBackToDiceGameManager()
    {
        using (new ServerGame(player => player.FightTeamData.CurrentActiveTeamPrefab != null))
        {
            ProtoGsDice thrown = null;
            DiceGameManager.Instance.RequestDice(1, r => thrown = r);
            ServerGame.PlayUntil(() => thrown != null);
            Assert.Equal(new[] { 1 }, thrown.diceResults);
            Assert.Equal(4, thrown.diceGameInfo.currentDiceNum);
            Assert.Equal(2, thrown.diceGameInfo.current_pos);
            Assert.Equal(30001, Assert.Single(thrown.items).item_id);
        }
    }

    // The treasure-ship page (362) builds on the dice rows, fills the game from the stand-in's info reply, and closes
    // through its back button, parking its top menu under the first scene's TopMenuRoot.
    [Fact]
    public void TheTreasureShipPageOpensOnTheStandInsInfoAndClosesThroughItsBackButton()
    {
        using (new ServerGame(player => player.FightTeamData.CurrentActiveTeamPrefab != null))
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME, new JSONObject());
            var page = Assert.IsType<UITreasureShipGame>(UIManager.Instance.CurrentPage);
            ServerGame.PlayUntil(() => page.IsShow && TreasureShipGameData.Instance.gameInfo.currentOppoIndex != 0);
            Assert.True(page.IsShow);
            Assert.Equal(5, TreasureShipGameData.Instance.gameInfo.currentDiceCount);
            Assert.Equal(1, TreasureShipGameData.Instance.gameInfo.currentOppoIndex);

            page.FindElement<Button>("DiceUIPage/TopMenu/BtnBack").onClick.Invoke();
            ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage == null);
            Assert.Null(UIManager.Instance.CurrentPage);
            Assert.False(page.IsShow);
        }
    }
}
