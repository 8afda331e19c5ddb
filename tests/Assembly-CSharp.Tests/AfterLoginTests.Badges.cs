using System.Linq;
using UnityEngine.UI;
using Xunit;

public partial class AfterLoginTests
{
    // The badge list (262) as the team page opens it from a fellow's empty badge slot (OnClickBadgeAdd, current_fellow):
    // it lists the badges the bag asks for (badge_list: the captain's and four spares), each with its text (its row's
    // buff, role_buff 60001); a spare chosen there goes to the server (fellow_badge_change [fellow, none, badge]), whose
    // answer puts it on the fellow.
    [Fact]
    public void TheBadgeListShowsTheHeldBadgesAndPutsTheOneChosenOnTheFellow()
    {
        BadgeManager.Instance.RequestBadgeList();                                // as the bag asks when it opens
        Assert.True(ServerGame.PlayUntil(() => BadgeManager.Instance.BadgeItems.Count == 5));
        var param = new JSONObject();
        param.AddField("openIndex", 1);                                          // the team's second, 10002, as the bag opens it
        UIBasePage team = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, param);
        Assert.True(ServerGame.PlayUntil(() => team.IsShow));
        team.GetComponentsInChildren<Button>().First(b => b.name == "Badge").onClick.Invoke();   // its empty badge slot
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is BadgeUIPage && UIManager.Instance.CurrentPage.IsShow));
        UIBasePage list = UIManager.Instance.CurrentPage;
        Button[] cells = list.GetComponentsInChildren<Button>().Where(b => b.name == "GrpBadge").ToArray();
        Assert.Equal(5, cells.Length);
        Text[] texts = cells.Select(c => list.FindElement<Text>(c.gameObject, "Detail")).ToArray();
        Assert.True(ServerGame.PlayUntil(() => texts.All(t => t.text == "Attack +10.0% for 10s")));   // once typed out

        cells[1].onClick.Invoke();                                               // the first spare (the captain's is listed first)
        PlayerActor fellow = m_Game.LocalPlayerInfo.FellowInventory.GetFellow(10002);
        Assert.True(ServerGame.PlayUntil(() => fellow.BadgeItem != null));
        Assert.Equal(900005, fellow.BadgeItem.InstanceId);
        lock (m_Started.Server.Heard) Assert.Contains("GameServer: fellow_badge_change [10002,0,900005]", m_Started.Server.Heard);
        Assert.False(UIManager.Instance.ShowAnimLoading);                        // no spinner left
    }
}
