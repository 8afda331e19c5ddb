using UnityEngine;
using UnityEngine.UI;
using Xunit;

public partial class AfterLoginTests
{
    // The team page (205, opened with no parameters as the guild list and the adventure open it): its third slot
    // (function 118) picked, its change button opens the fellow list (214), which lists the fourth fellow the login
    // pushed (10004, in no team); picked there, the change is answered (edit_team_fellow) and the fellow stands in that
    // slot of the team and is the fellow the page shows, with no spinner left.
    [Fact]
    public void TheTeamPageChangesAFellowForTheFourthTheLoginPushed()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, null);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UITeamChoosePage shown && shown.IsShow));
        UIBasePage page = UIManager.Instance.CurrentPage;
        string grid = "DungeonTeamUIPage/GrpBottom/GridContent/";
        page.FindElement<Button>(grid + "BtnFellow2").onClick.Invoke();           // the Pirate, 10003
        page.FindElement<Button>("DungeonTeamUIPage/GrpBottom/BtnChange").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIFellowChangePage shown && shown.IsShow));
        UIBasePage list = UIManager.Instance.CurrentPage;
        Transform cells = list.FindElementGo("FellowChangeUIPage/ImgFrame/Mask/List").transform;
        Assert.Equal(1, cells.childCount);                                       // the one fellow in no team
        Assert.Equal("actor10004", cells.GetChild(0).GetChild(0).name);

        cells.GetChild(0).GetChild(0).GetComponent<Button>().onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage == page));
        Assert.Equal(10004, m_Game.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab.TeamActors[2].ActorId);
        Assert.Contains(">Quartermaster", page.FindElement<Text>("DungeonTeamMidUIPage/GrpMiddle/GrpInfo/GrpName/Text").text);   // the fellow shown
        Assert.False(UIManager.Instance.ShowAnimLoading);
        lock (m_Started.Server.Heard) Assert.Contains("GameServer: edit_team_fellow [0,10004,10003]", m_Started.Server.Heard);
    }

    // The fellow list (214) disposed as the manager disposes its pages (a screen opened, the game's quit), not closed by its
    // own close button: its combat power thread ends.
    [Fact]
    public void TheFellowListDisposedByTheManagerEndsItsCombatPowerThread()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, null);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UITeamChoosePage shown && shown.IsShow));
        UIBasePage page = UIManager.Instance.CurrentPage;
        page.FindElement<Button>("DungeonTeamUIPage/GrpBottom/GridContent/BtnFellow2").onClick.Invoke();
        page.FindElement<Button>("DungeonTeamUIPage/GrpBottom/BtnChange").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIFellowChangePage shown && shown.IsShow));
        UIBasePage list = UIManager.Instance.CurrentPage;
        var thread = (System.Threading.Thread)typeof(UIFellowChangePage).GetField("mCalculateCombatPowerThread",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(list);
        Assert.True(thread.IsAlive);

        list.Dispose();
        Assert.True(ServerGame.PlayUntil(() => !thread.IsAlive));
    }

    // The presets as the preset page keeps them (PresetTeamPage's add, a row's delete): two added, the first deleted, and
    // one more added gets a name of its own.
    [Fact]
    public void APresetAddedAfterOneIsDeletedGetsANameOfItsOwn()
    {
        BattleTeamData teams = m_Game.LocalPlayerInfo.TeamMgr;
        string first = teams.CreatePrefabTeam(null);
        string second = teams.CreatePrefabTeam(null);
        teams.RemovePrefabTeam(first);
        string third = teams.CreatePrefabTeam(null);
        Assert.NotEqual(second, third);
        Assert.Contains(second, teams.PrefabTeamNames);
        Assert.Contains(third, teams.PrefabTeamNames);
    }

    // A preset edited as a preset row's adjust opens it (211 with edit_prefab), with no dungeon entered since the login:
    // the page shows and lists the fellows.
    [Fact]
    public void APresetOpenedForEditingBeforeAnyDungeonListsTheFellows()
    {
        BattleTeamData teams = m_Game.LocalPlayerInfo.TeamMgr;
        string name = teams.CreatePrefabTeam(null);
        JSONObject para = new JSONObject();
        para.AddField("edit_prefab", name);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM_PVP, para);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is DungeonStartPagePVP shown && shown.IsShow));
        UIBasePage page = UIManager.Instance.CurrentPage;
        string heroes = "DungeonStartPagePVP/GrpHeroList/GrpAutoArray/ScrollRectContent/HeroContent/";
        string level = m_Game.LocalPlayerInfo.FellowInventory.GetFellow(10002).Level.ToString();
        Assert.Equal(level, page.FindElement<Text>(heroes + "Hero10002/ImgLevelBg/LblNumberLevel").text);
    }

    // A preset picked for a battle on the team page (211 on the chapter's first dungeon; its preset tab, then a row's choose,
    // event 541) and a fellow taken off the battle's team there: the preset keeps its team.
    [Fact]
    public void APresetPickedForABattleKeepsItsTeamWhenTheBattlesTeamChanges()
    {
        BattleTeamData teams = m_Game.LocalPlayerInfo.TeamMgr;
        string name = teams.CreatePrefabTeam(null);
        teams.SetPrefabTeam(name, new[] { 10001, 10002, 0, 0, 0 }, 0);
        m_Game.LocalPlayerInfo.SceneMgr.CurSceneItem = new SceneItem { Type = SceneData.SCENE_TYPE_COMMON, CurrentDungeon = new DungeonItem(1000101) };
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM_PVP, null);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is DungeonStartPagePVP shown && shown.IsShow));
        UIBasePage page = UIManager.Instance.CurrentPage;
        page.FindElement<Button>("DungeonStartPagePVP/GrpTap/BtnTyplePreset").onClick.Invoke();
        EventMgr.Instance.DispatchEvent(new CoreEvent(CEvent.PrefabTeamSelected, name));
        page.FindElement<Button>("DungeonStartPagePVP/GrpHeroListBattle/ImgHero4/Hero0").onClick.Invoke();   // one taken off
        Assert.Equal(new[] { 10001, 10002, 0, 0, 0 }, teams.GetPrefabTeamData(name));
    }
}
