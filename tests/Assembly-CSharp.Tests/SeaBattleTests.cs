using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static ServerGame;
using Object = UnityEngine.Object;

// The sea battle as the player reaches it: the game started as the Host starts it (VersionCheck, the first scene,
// BattleConfig, the scenes "Battle" and "SeaBattle" of BattleScene and SeaBattleScene) and logged in to the
// game-server stand-in (stubs/GameServer) answering from the shipped methods file; the activity list, its first
// activity's detail page and that page's start, the loading screen, Lua's WorldMap:Open loading the scene
// "SeaBattle" and SeaBattleCtrl's fight, its result page and the way back.
[Collection("PlayerLoop")]
public class SeaBattleTests : IDisposable
{
    ServerGame m_Started;
    GameMgr m_Game;
    Scene m_Scene = SceneManager.GetActiveScene();

    static void Click(UIBasePage page, string path)
    {
        UIUtility.GetComponentByPath<Button>(page.PageBody.transform, path).onClick.Invoke();
    }

    // Sails out to the sea battle: the start, the login, the activity list (get_user_ship_activity) as the daily
    // activity page asks for it, its first activity's detail page and that page's start (ship_activity_begin), until
    // the sea battle's screen shows.
    SeaBattleCtrl SailOut()
    {
        m_Started = new ServerGame(player => player.Ship.ActiveShip != null);   // the pushes after login: heroes, ship, team
        m_Game = m_Started.Game;

        bool listed = false;
        SeaBattleManager.Instance.RequestRefresh(-1, r => listed = true);
        PlayUntil(() => listed);
        var param = new JSONObject();                                       // as the list's ShowTaskDetail opens it
        param.AddField("overlap", true);
        param.AddField("activityId", SeaBattleManager.Instance.Activities[0]);
        var detail = Assert.IsType<UISeaBattleActivityDetailPage>(UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY_DETAIL, param));
        PlayerLoop.Run(10);
        Click(detail, "MissonDetailUIPage/GrpDetail/BtnChange");
        PlayUntil(() => SeaBattleCtrl.Instance != null && SeaBattleCtrl.Instance.UIScreen != null && SeaBattleCtrl.Instance.UIScreen.IsShow);

        Assert.Equal("SeaBattle", SceneManager.GetActiveScene().name);
        Assert.False(SeaBattleManager.Instance.IsLoadingToBattle);
        Assert.Same(SeaBattleCtrl.Instance.UIScreen, UIManager.Instance.CurrentScreen);
        return SeaBattleCtrl.Instance;
    }

    // The guns and hit points the ship's battle model holds in its art (blank here): a gun under <side>_guns and a
    // hit point under <side>_hurts, as SeaBattleShipCtrl.OnShipAssetLoaded finds them.
    static void GiveGunsAndHitPoints(SeaBattleShipCtrl ship, string side)
    {
        foreach (Transform model in ship.transform)
            if (model.name.Contains("_battle"))
            {
                model.Find(side + "_guns/gun1");
                model.Find(side + "_hurts/hurt1");
            }
    }

    [Fact]
    public void TheActivitysStartRunsTheSeaBattleThroughItsBoardingToItsResultPageAndBackToTheCity()
    {
        SeaBattleCtrl sea = SailOut();
        Assert.Equal(m_Game.LocalPlayerInfo.TeamMembers.Length, sea.LeftShip.FighterCount);
        Assert.Equal(2, sea.RightShip.FighterCount);                        // the activity's NPCs
        Assert.Equal("Pirates", sea.RightShip.TeamName);
        GiveGunsAndHitPoints(sea.LeftShip, "right");                         // each on the side facing the other ship
        GiveGunsAndHitPoints(sea.RightShip, "left");

        // The fight (the player taps the first bomb as its guide asks) until its time is up, then the boarding: the
        // land battle on the corps war's dungeon, whose end reports the result (ship_activity_over). Each shot lands on
        // the other ship: the player's one shot (the guide's bomb) on the pirates', theirs (fired by themselves) on the player's.
        int dungeonType = 0, playerLoss = 0, piratesLoss = 0;
        int playerShot = Mathf.FloorToInt(sea.LeftShip.Attack * sea.Config.attackParam);
        PlayUntil(() =>
        {
            if (SeaBattleCtrl.Instance != null && SeaBattleCtrl.Instance.IsPaused)
                Click(SeaBattleCtrl.Instance.UIScreen, "UISeaBattleScreen/Battle/Down/GrpGo/BtnGo");
            if (sea != null)
            {
                playerLoss = sea.LeftShip.MaxLife - sea.LeftShip.Life;
                piratesLoss = sea.RightShip.MaxLife - sea.RightShip.Life;
            }
            if (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null) dungeonType = BattleSystemNew.Instance.Battle.DungeonType;
            return UIManager.Instance.FindPage(UIPageIDs.PAGE_ID_SEA_BATTLE_VICTORY) || UIManager.Instance.FindPage(UIPageIDs.PAGE_ID_SEA_BATTLE_FAILED);
        }, 60000);

        Assert.Equal(playerShot, piratesLoss);
        Assert.True(playerLoss > 0);
        Assert.Equal(SceneData.SCENE_TYPE_SEA_BATTLE_COMBAT, dungeonType);
        UIBasePage end = UIManager.Instance.CurrentPage;                    // the shipped data wins the boarding: 304
        Assert.Equal(UIPageIDs.PAGE_ID_SEA_BATTLE_VICTORY, end.PageID);

        // Its background's tap (taken once its rewards have shown) goes back through
        // TranscriptTool.ReturnToMainCityOrWorldMap: the loading screen (603) leaves the scene "Battle" and ends in
        // Lua's WorldMap:Open, in the city the login landed in.
        PlayUntil(() =>
        {
            if (end.IsShow) Click(end, "SeaBattleVictory/ImgBackground");
            return UIManager.Instance.OpeningScreen != null;
        }, 100);
        Assert.IsType<UILoadingScreen>(UIManager.Instance.OpeningScreen);
        PlayUntil(BackFromTheLoadingScreen);
        Assert.Null(BattleSystemNew.Instance);
        Assert.True((bool)((LuaInterface.LuaTable)LuaScriptMgr.Instance.GetLuaTable("WorldMap")["Instance"])["isOpen"]);
        Assert.True(m_Game.IsInMainCity);                                   // WorldMap: back in the city
        Assert.Equal(UIPageIDs.PAGE_ID_MAINSCREEN, UIManager.Instance.CurrentScreen.PageID);   // under its main screen
    }

    [Fact]
    public void QuittingTheSeaBattleFromItsPauseLeavesTheSeaThroughTheLoadingScreen()
    {
        SeaBattleCtrl sea = SailOut();
        Click(sea.UIScreen, "UISeaBattleScreen/Battle/Up/BtnPause");
        PlayerLoop.Run(10);
        var pause = Assert.IsType<UIBattlePausePage>(UIManager.Instance.CurrentPage);
        Assert.True(sea.IsPaused);

        Click(pause, "BattlePauseUIPage/ImgBG/BtnQuit");                    // SeaBattleCtrl.QuitToMaincity: screen 603
        Assert.IsType<UILoadingScreen>(UIManager.Instance.OpeningScreen);
        PlayUntil(() => SceneManager.GetActiveScene().name != "SeaBattle");

        Assert.Equal("loading", SceneManager.GetActiveScene().name);
        Assert.True(SeaBattleCtrl.Instance == null);                        // gone with its scene
    }

    public void Dispose()
    {
        if (m_Started != null) m_Started.Dispose();
        if (SceneManager.GetActiveScene() != m_Scene)                       // the objects of the scene the test left off in
            foreach (var go in SceneManager.GetActiveScene().GetRootGameObjects()) Object.DestroyImmediate(go);
    }
}
