using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The relic war after a login, as the player reaches it.
public partial class AfterLoginTests
{
    // The relic war from the GM page's relic button (998, TestRelicFight), once the player has made a guild:
    // the war's map is answered (new_alliance_war_get_map_info, heard as EID_RELIC_MAP) and its join
    // (new_alliance_war_join: the player's guild against Sea Wolves), and 387 opens with its map: the two sides'
    // names and the cup's points (war_base), war_map 1's two buildings at relic_map_pos's places and both sides' ships.
    // The map is drawn by FillRelicMap, standing on it as its art holds it.
    [Fact]
    public void TheGmPagesRelicButtonOpensTheRelicWarOnItsMap()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UICreateGuildPage create && create.IsShow));
        CreateGuild(UIManager.Instance.CurrentPage, "Gulls");
        UIBasePage gm = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_GM);
        Button relic = null;                                                   // its layout button, known by its label
        Assert.True(ServerGame.PlayUntil(() => (relic = gm.PageBody.GetComponentsInChildren<Button>(true)
            .FirstOrDefault(b => b.GetComponentsInChildren<Text>(true).Any(t => t.text == "测试遗迹战"))) != null));
        int maps = 0;
        CoreEvent.EventCallback heard = evt => maps++;
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_MAP, heard);
        UIRelicFightPage page = null;
        try
        {
            relic.onClick.Invoke();
            Assert.True(ServerGame.PlayUntil(() => (page = UIManager.Instance.CurrentPage as UIRelicFightPage) != null && page.IsShow));
        }
        finally
        {
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_MAP, heard);
        }
        Assert.Equal(1, maps);
        Assert.Equal("Gulls", page.FindElement<Text>("UIRelicBattle/Up/AllianceLeft/Name/LblName").text);
        Assert.Equal("Sea Wolves", page.FindElement<Text>("UIRelicBattle/Up/AllianceRight/Name/LblName").text);
        Assert.Equal("1000", page.FindElement<Text>("UIRelicBattle/Up/Cup/LblMaxPoint").text);

        Transform map = page.FindElementGo("UIRelicBattle/Center/Map").AddComponent<FillRelicMap>().transform;
        PlayerLoop.Run(2);
        Assert.Equal(new Vector3(-1, 0, 0), map.Find("Builds/Build1").position);
        Assert.Equal(new Vector3(1, 0, 0), map.Find("Builds/Build2").position);
        Assert.Equal(new[] { "Player_101_100", "Player_102_100" }, map.GetComponentsInChildren<FillRelicPlayer>().Select(p => p.name).OrderBy(n => n));
        Assert.False(UIManager.Instance.ShowAnimLoading);
    }

    // The relic war's page (392): the participants' update, which its details button waits for, opens the details page (393)
    // over it.
    [Fact]
    public void TheRelicWarPageOpensItsDetailsPageOnTheParticipantsUpdate()
    {
        UIBasePage war = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_RELIC_START);
        Assert.True(ServerGame.PlayUntil(() => war.IsShow));
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UPDATE_ALLIANCE_WAR_PARTICIPANT, null));
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIRelicsInformationPage shown && shown.IsShow));
    }
}
