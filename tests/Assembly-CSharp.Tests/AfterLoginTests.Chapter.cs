using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The chapter's dungeon page (204) as the week activity pages open it (issue 64).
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
}
