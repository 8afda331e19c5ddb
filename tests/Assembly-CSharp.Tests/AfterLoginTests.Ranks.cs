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
}
