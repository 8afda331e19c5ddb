using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The chapter's dungeon page (204) as the week activity pages open it.
public partial class AfterLoginTests
{
    const string ChapterInfo = "DungeonChooseUIPage/GrpChapterDetail/GrpEnemyInfo/";

    // 204 opened as UISevenDaysActivityPage opens it, once the common scene list is asked (the week pages ask it again
    // after clearing its flag): scene 10001, scene type 1.
    UIDungeonChoosePage OpenTheChapter()
    {
        SceneData scenes = m_Game.LocalPlayerInfo.SceneMgr;
        scenes.ResetDictGotSceneFlags(SceneData.SCENE_TYPE_COMMON);
        scenes.RequestSceneList(SceneData.SCENE_TYPE_COMMON);
        ServerGame.PlayUntil(() => scenes.IsGotSceneList(SceneData.SCENE_TYPE_COMMON));
        var param = new JSONObject();
        param.AddField("sceneId", 10001);
        param.AddField("sceneType", SceneData.SCENE_TYPE_COMMON);
        var page = Assert.IsType<UIDungeonChoosePage>(UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_DUNGEON_SCENE, param));
        ServerGame.PlayUntil(() => page.IsShow);
        return page;
    }

    // The chapter's fight: 204's Show asks the guide (GUIDE_CHECK) and its fight button waits for the answer; the Lua guide
    // answers that none shows now, so the fight starts the chapter's first dungeon (start_scene) and its battle is won to
    // the result page (201).
    [Fact]
    public void TheChaptersFightStartsItsDungeonOnceTheGuideHasAnswered()
    {
        UIDungeonChoosePage page = OpenTheChapter();
        page.FindElement<Button>(ChapterInfo + "BtnBattleBegainAnime/BtnBattleBegain").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIBattleVictoryPage, 40000));
        lock (m_Started.Server.Heard) Assert.Contains("GameServer: start_scene [1,10001,1000101,6,[10001,10002,10003,0,0]]", m_Started.Server.Heard);
    }

    // An arena dungeon (scene type 9) started as the chapter's is (BattleProxy.StartChooseDungeon): with one of its two
    // runs of the day used, its start goes to the server (start_scene); with both used it is refused.
    [Fact]
    public void AnArenaDungeonStartsWhileItHasRunsLeftAndIsRefusedWithNone()
    {
        var arena = new DungeonItem(9000101) { Type = DungeonType.Arena, ScreenId = SceneData.SCENE_ID_ARENA, RushMax = 2, Rushed = 2 };
        m_Game.LocalPlayerInfo.SceneMgr.CurSceneItem = new SceneItem { Type = SceneData.SCENE_TYPE_ARENA, CurrentDungeon = arena };
        Assert.False(BattleProxy.StartChooseDungeon());
        arena.Rushed = 1;
        Assert.True(BattleProxy.StartChooseDungeon());
        Assert.True(ServerGame.PlayUntil(() => { lock (m_Started.Server.Heard) return m_Started.Server.Heard.Exists(line => line.StartsWith("GameServer: start_scene [9,90001,9000101,")); }));
    }

    // The sweep: the first dungeon won at three stars, the scene list asked again says it passed with them, and 204 opened
    // again sweeps it ten times (its scene type, 1, is DungeonType.NORMAL): 206 shows each run's reward (sweep
    // [1,10001,1000101,10]: a Skill Note a run) with no spinner left.
    [Fact]
    public void ADungeonWonAtThreeStarsIsSweptTenTimesAndTheSweepPageShowsEachRunsReward()
    {
        UIDungeonChoosePage page = OpenTheChapter();
        page.FindElement<Button>(ChapterInfo + "BtnBattleBegainAnime/BtnBattleBegain").onClick.Invoke();
        ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIBattleVictoryPage, 40000);
        UIBasePage victory = UIManager.Instance.CurrentPage;
        ServerGame.PlayUntil(() => victory.IsOpened);
        victory.FindElementGo("BattleEndVictoryPage").GetComponent<Button>().onClick.Invoke();   // back to the city
        ServerGame.PlayUntil(ServerGame.BackFromTheLoadingScreen);

        page = OpenTheChapter();
        SceneItem chapter = m_Game.LocalPlayerInfo.SceneMgr.CurSceneItem;
        Assert.Equal(3, chapter.DungeonItems[0].Star);                                         // from the list asked again
        page.FindElement<Button>("DungeonChooseUIPage/GrpChapterDetail/Mask/List/dungeon0").onClick.Invoke();   // its row
        page.FindElement<Button>(ChapterInfo + "GrpSweep/BtnSweepFive/BtnSweepFiveYes").onClick.Invoke();
        var sweep = Assert.IsType<UISweepPage>(UIManager.Instance.CurrentPage);
        ServerGame.PlayUntil(() => sweep.IsShow);
        const string run = "SweepRewardsSPage/ImgFrame/Mask/List/Item9/GrpItem/ImgRewardBG/";     // the last run's row
        Text gold = sweep.FindElement<Text>(run + "GrpCurrency/LblGoldNum");
        Assert.True(ServerGame.PlayUntil(() => gold.text == "+100"));                          // the dungeon's gold a run
        Assert.True(sweep.FindElementGo(run + "Mask/List/Item9_nomal_0").activeSelf);           // and its drop
        Assert.Equal(10, chapter.DungeonItems[0].mResultDropList.Count);
        Assert.All(chapter.DungeonItems[0].mResultDropList, drops => Assert.Equal(30001, Assert.Single(drops).ID));
        Assert.Equal(10, m_Game.LocalPlayerInfo.Inventory.GetItemQuantity(30001));
        Assert.False(UIManager.Instance.ShowAnimLoading);
        lock (m_Started.Server.Heard) Assert.Contains("GameServer: sweep [1,10001,1000101,10]", m_Started.Server.Heard);
    }
}
