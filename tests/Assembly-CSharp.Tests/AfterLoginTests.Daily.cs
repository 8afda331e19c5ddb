using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public partial class AfterLoginTests
{
    // The gold dungeon (240), opened from the daily activity page's gold button as the week activity pages open 172: the
    // stages it lists are gold_scene 1-8 (the gold_scene_get_info reply names none passed), and its go starts the chosen
    // stage's battle with gold_scene_fight, its gold_scene fight_scene_id in the gold dungeon's scene 30002. Won, it is
    // settled with gold_scene_fight_over (the stage and the damage done, in percent), whose reply gives the gold's new
    // total: the result page (239) shows the damage and the gold won, and 240 opened again shows one run fewer.
    [Fact]
    public void TheGoldDungeonsGoFightsItsStageAndItsEndShowsTheGoldWonAndTakesARun()
    {
        UIBasePage page = null;
        Func<string> stage = () => page.FindElement<Text>("NewDunResUIPage/ImgFrame/GrpLeft/List/Item0/Unlock/Level").text;
        Func<string> runs = () => page.FindElement<Text>("NewDunResUIPage/ImgFrame/GrpRight/Times/Amount").text;
        Action open = () =>
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DAILY_ACTIVITY, new JSONObject());
            Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIDailyActivityPage daily && daily.IsShow));
            Assert.True(ServerGame.PlayUntil(() => m_Game.LocalPlayerInfo.SceneMgr.GoldResourceScene.IsGetRestCount));   // its gold runs shown, as the player sees them
            UIManager.Instance.CurrentPage.FindElement<Button>("DailyActivityUIPage/MaskContent/GrpActivity/GrpActivityCoin/GrpFunction/ButtonGo").onClick.Invoke();
            Assert.True(ServerGame.PlayUntil(() => (page = UIManager.Instance.CurrentPage as UIResourceDungeonPage) != null && page.IsShow));
            ServerGame.PlayUntil(() => stage() != "" && !UIManager.Instance.ShowAnimLoading);   // once gold_scene_get_info is in
        };
        open();
        Assert.Equal("Gold Cove", stage());
        Assert.Equal("3/3", runs());

        page.FindElement<Button>("NewDunResUIPage/ImgFrame/GrpRight/BtnGo").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(ServerGame.Fighting, 20000));
        Assert.Equal(3000201, BattleShareData.StartBattleInfo.dungeonItem.Id);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIResourceDungeonVictoryPage, 30000));
        UIBasePage result = UIManager.Instance.CurrentPage;
        Assert.True(ServerGame.PlayUntil(() => result.IsOpened));
        Button close = result.FindElement<Button>("DunResEndUIPage/ImgBackground");
        Assert.True(ServerGame.PlayUntil(() => close.enabled));                          // its rewards shown
        Assert.EndsWith("100.00%", result.FindElement<Text>("DunResEndUIPage/ImgFrame/Right/Hurt").text);
        Assert.Equal("4.0K", result.FindElement<Text>("DunResEndUIPage/ImgFrame/Right/Reward/Item0/LblAmount").text);   // 9000 - 5000
        Assert.Equal(9000, m_Game.LocalPlayerInfo.Gold);
        lock (m_Started.Server.Heard)
        {
            Assert.Contains("GameServer: gold_scene_fight [1]", m_Started.Server.Heard);
            Assert.Contains("GameServer: gold_scene_fight_over [1,100]", m_Started.Server.Heard);
        }

        close.onClick.Invoke();                                                        // back to the city
        Assert.True(ServerGame.PlayUntil(ServerGame.BackFromTheLoadingScreen));
        open();
        Assert.Equal("2/3", runs());
    }

    // The world explore (260), opened as the week activity pages' GetDailyPlaying opens it once the day's count is in: its
    // map is the server's 19 points (explore_get_map_info), the ship at the start point; started and a point next to it
    // tapped, the ship sails there and the move is answered (explore_on_move), after which the ship stands on that point.
    // The explore is made anew after one dropped (GameMgr.QuitGame's Dispose), as a game started again in the same run has it.
    [Fact]
    public void TheWorldExploresShipSailsToAPointTappedAndTheMoveIsAnswered()
    {
        WorldExploreData.Instance.Dispose();
        WorldExploreData explore = WorldExploreData.Instance;
        explore.RequestWorldExploreCount(false);
        Assert.True(ServerGame.PlayUntil(() => explore.GetExploreCount));
        UIManager.Instance.OpenPage(260, null);
        UIBasePage page = null;
        Assert.True(ServerGame.PlayUntil(() => (page = UIManager.Instance.CurrentPage as UIWorldExplore) != null && explore.CurrentPoint == WorldExploreData.start_point));
        Transform points = page.FindElementGo("ExploreUIPage/GrpPoint").transform;
        for (int i = 0; i < WorldExploreData.EXPLORE_POINT_COUNT; i++) points.Find(i.ToString()).position = new Vector3(i, 0, 0);   // apart, as the art places them

        page.FindElement<Button>("ExploreUIPage/Start/ImgFrame/BtnGo").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => explore.HasStart));
        points.Find("2").GetComponent<Button>().onClick.Invoke();                 // next to the start point (1, 3): (1, 4)
        Assert.True(ServerGame.PlayUntil(() => explore.CurrentPoint == 2));
        PlayerLoop.Run(2);
        Assert.Equal(new Vector3(2, 0, 0), page.FindElementGo("ExploreUIPage/MyShip").transform.position);
        Assert.False(UIManager.Instance.ShowAnimLoading);
        lock (m_Started.Server.Heard) Assert.Contains("GameServer: explore_on_move [[1,4],[0]]", m_Started.Server.Heard);
    }

    // A map whose ship stands on none of its points lets it move to the start point alone (CanMove); that first move,
    // answered, puts the ship on the start point, there being no point it leaves.
    [Fact]
    public void TheWorldExploresFirstMoveFromNoPointPutsTheShipOnTheStartPoint()
    {
        WorldExploreData.Instance.Dispose();
        WorldExploreData explore = WorldExploreData.Instance;
        explore.RequestWorldExploreMap();
        Assert.True(ServerGame.PlayUntil(() => explore.WorldExploreInfo != null));
        explore.WorldExploreInfo.current_pos = new int[] { 0, 0 };                  // the map as answered, the ship on no point
        explore.OnRequestWorldExploreMap(explore.WorldExploreInfo);
        Assert.Equal(-1, explore.CurrentPoint);
        Assert.True(explore.CanMove(WorldExploreData.start_point));

        explore.RequestWorldExploreMove(WorldExploreData.start_point);
        Assert.True(ServerGame.PlayUntil(() => explore.CurrentPoint == WorldExploreData.start_point));
        Assert.Equal(new int[] { 1, 3 }, explore.WorldExploreInfo.current_pos);
    }

    // The enemies of a world explore fight (WorldExploreData builds a fight point's team through
    // NpcBaseData.CreateWorldExploreNpcData) roll their level from their explore_fight_group row's MinLevel to its
    // MaxLevel, both in.
    [Fact]
    public void TheWorldExploresEnemiesRollUpToTheirGroupsMaxLevel()
    {
        var row = new System.Collections.Generic.Dictionary<object, object>();
        foreach (var key in new[] { "GroupId", "SceneId", "Attack", "MagicAttack", "PhysicsDefense", "MagicDefense", "Life", "Buff1", "Buff2",
            "NpcQuality", "NpcStar" }) row[key] = 1;
        row["MinLevel"] = 4; row["MaxLevel"] = 5;
        DataTableMgr.Instance.ConvertJsonData2Table("explore_fight_group", new System.Collections.Generic.Dictionary<object, object> { { 1, row } }, false);
        int top = 0;
        for (int i = 0; i < 64; i++) top = Math.Max(top, NpcBaseData.CreateWorldExploreNpcData(1, 1).level);
        Assert.Equal(5, top);
    }
}
