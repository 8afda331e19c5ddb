using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public partial class AfterLoginTests
{
    // The rank page (241), opened as the third week's rank task opens it: its might tab lists the player first
    // (rank_of_char_might_history) under the player's own rank; the row tapped asks for the player's digest
    // (get_digest_of_some_user) and opens the detail (242) on the player, with no spinner left.
    [Fact]
    public void TheRankPageListsThePlayerAndItsRowOpensTheDetail()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RANK);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIRankPage rank && rank.IsShow));
        UIBasePage page = UIManager.Instance.CurrentPage;
        string tab = "RankUIPage/ImgFrame/GrpFightRank/";
        Assert.True(ServerGame.PlayUntil(() => page.FindElement<Text>(tab + "RankFirst/GrpRank/Name").text == "Captain"));
        Assert.Equal("1", page.FindElement<Text>(tab + "Rank").text);

        page.FindElement<Button>(tab + "RankFirst").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIFightRankDetailPage detail && detail.IsShow
            && detail.FindElement<Text>("FightRankUIPage/GrpFrame/GrpUp/Name").text == "Captain"));
        Assert.False(UIManager.Instance.ShowAnimLoading);
    }

    // The freight's battle report (279), from the freight's page (277), which the daily activity page's freight button
    // opens once freight_getCommonInfo is in: it lists the raid the server reports (freight_fight_reports: lost to the
    // First Mate). Its revenge goes through the Lua battle start to freight_start_fight, fights the raider's team on the
    // freight's dungeon 1900101 and is settled with freight_end_fight, whose answer opens the result page (201).
    [Fact]
    public void TheFreightReportListsTheRaidAndItsRevengeIsFoughtAndSettled()
    {
        ResMgr.Instance.StartCoroutine(ResMgr.Instance.LoadCommonAsset("ui/comm/herolib"));   // the port icons' art, as the game holds it
        Assert.True(ServerGame.PlayUntil(() => ResMgr.Instance.LoadSprite("ui/comm/herolib", "port_tortuga") != null));   // 277 sizes each icon by it
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DAILY_ACTIVITY, new JSONObject());
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIDailyActivityPage daily && daily.IsShow));
        UIManager.Instance.CurrentPage.FindElement<Button>("DailyActivityUIPage/CrossServiceMaskContent/GrpActivity/GrpCrossServiceResource/GrpFunction/ButtonGo").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UICrossServiceResourceDifficultyPage ports && ports.IsShow));
        UIManager.Instance.CurrentPage.FindElement<Button>("CrossServiceResourceDifficultyUIPage/Bottom/BtnReport").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UICrossServiceResourceBattlefieldReportPage reports && reports.IsShow));
        Transform list = UIManager.Instance.CurrentPage.FindElementGo("CrossServiceResourceBattlefieldReportUIPage/ImgFrame/Mask/List").transform;
        Func<Text> raider = () => list.GetComponentsInChildren<Text>().FirstOrDefault(t => t.name == "Name" && t.text != "");
        Assert.True(ServerGame.PlayUntil(() => raider() != null && !UIManager.Instance.ShowAnimLoading));
        Assert.StartsWith("First Mate", raider().text);

        raider().transform.parent.Find("BtnGo").GetComponent<Button>().onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIBattleVictoryPage, 30000));
        lock (m_Started.Server.Heard)
        {
            Assert.Contains("GameServer: freight_start_fight [19,19001,1900101,[10001,10002,10003,0,0],100,10000002,501,1]", m_Started.Server.Heard);
            Assert.Contains("GameServer: freight_end_fight [19,19001,1900101,1,\"freight-token\",null]", m_Started.Server.Heard);
        }
    }

    // The freight's sea page (280) opened at the port, as the freight world opens it once a difficulty is chosen on 277
    // (its BtnGo): no ship is at sea, so the page fills the port part and the freight world shows its port, not its sea.
    // A ship chosen already (as freight_getCommonInfo leaves a voyage ended and not yet collected) shows in its info.
    [Fact]
    public void TheFreightSeaPageOpenedAtThePortShowsThePortWorld()
    {
        ResMgr.Instance.StartCoroutine(ResMgr.Instance.LoadCommonAsset("ui/comm/herolib"));   // as above
        Assert.True(ServerGame.PlayUntil(() => ResMgr.Instance.LoadSprite("ui/comm/herolib", "port_tortuga") != null));
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DAILY_ACTIVITY, new JSONObject());
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIDailyActivityPage daily && daily.IsShow));
        UIManager.Instance.CurrentPage.FindElement<Button>("DailyActivityUIPage/CrossServiceMaskContent/GrpActivity/GrpCrossServiceResource/GrpFunction/ButtonGo").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UICrossServiceResourceDifficultyPage ports && ports.IsShow));
        Func<Button> go = () => UIManager.Instance.CurrentPage.GetComponentsInChildren<Button>().FirstOrDefault(b => b.name == "BtnGo" && b.transform.parent.name == "TaskItem0");
        Assert.True(ServerGame.PlayUntil(() => go() != null));                     // the open port's first difficulty
        go().onClick.Invoke();
        var world = new GameObject("FreightWorld");                                // the freight world's scene
        var port = new GameObject("Port");
        var sea = new GameObject("Sea");
        port.transform.SetParent(world.transform, false);
        sea.transform.SetParent(world.transform, false);
        port.SetActive(false);                                                     // as the sea's view left it
        try
        {
            var param = new JSONObject();
            param.AddField("isAtPort", true);
            CrossServiceResourceData freight = m_Game.LocalPlayerInfo.CrossServiceResourceMgr;
            freight.CurrentShip = freight.ResourceShipList[0];
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SEA, param);
            Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UICrossServiceResourceSeaPage page && page.IsShow));
            Assert.True(port.activeSelf);
            Assert.False(sea.activeSelf);
            Assert.Equal(freight.CurrentShip.Name, UIManager.Instance.CurrentPage.FindElement<Text>("CrossServiceResourceUISeaPage/GrpPort/BG/GrpShipInfo/Name").text);
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(world);
        }
    }
}
