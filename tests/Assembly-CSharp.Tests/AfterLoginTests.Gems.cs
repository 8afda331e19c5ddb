using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The gems and the snatch after a login.
public partial class AfterLoginTests
{
    // The gem list (216, opened as the bag opens it) lists the two Sea Pearls the login pushed (sync_send_treasure_list,
    // item 80001's rows) and a gem tapped there shows on its info page (218); the fragment page (219, opened as the gem
    // change list opens it once the six fragments treasure_fragment_info gives are held) opens the snatch (222) from a
    // fragment, which lists the opponents snatch_match_oppo gives, and its search (snatch_treasure_enter_scene) opens the
    // search's result (224), with no spinner left.
    [Fact]
    public void TheGemListShowsThePushedGemsAndTheSnatchListsItsOpponents()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEMLIST, null);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIGemListPage p && p.IsShow && m_Game.LocalPlayerInfo.GemMgr.FragmentGem.Length > 0));
        UIBasePage list = UIManager.Instance.CurrentPage;
        PlayerLoop.Step();
        list.Show();                                                             // the art's MaskUI has its rect (its Start) before the page fills
        Transform cells = list.FindElementGo("TreasureListUIPage/AnimeMidRect/ScrollRectContent/VerticalContent/UnlockGridContent").transform;
        Func<string, string> name = cell => list.FindElement<Text>(cells.Find(cell).gameObject, "ImgBG/LblName").text;
        Assert.Contains("Sea Pearl+1", name("treasure0"));                       // the best first: level 1, then level 0
        Assert.Contains("Sea Pearl<", name("treasure1"));
        cells.Find("treasure0").GetComponent<Button>().onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIGemInfoPage p && p.IsShow));
        Text attack = UIManager.Instance.CurrentPage.FindElement<Text>("TeamTreasureUIPage/ImgFrame/ImgDetailBG/Mask/List/Attribute/GrpAttribute/Item0/LblProperty");
        Assert.True(ServerGame.PlayUntil(() => attack.text == "150"));         // its main attribute at level 1 (typed out)

        var param = new JSONObject();
        param.AddField("id", 80001);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SNATCH_FRAGMENT, param);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UISnatchFragmentPage p && p.IsShow));
        UIManager.Instance.CurrentPage.FindElement<Button>("GetTreasureUIPage/ImgEquipment/ImgNoHave0").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UISnatchPage p && p.IsShow));
        UIBasePage snatch = UIManager.Instance.CurrentPage;
        string grid = "RobTreasureUIPage/AnimeMidRect/GrpMid/GridContent";
        Assert.True(ServerGame.PlayUntil(() => snatch.FindElementGo(grid).activeSelf));
        Assert.Equal("Bosun Grey", snatch.FindElement<Text>(grid + "/GrpFellow0/LblName").text);
        Assert.Equal("Salt Jack", snatch.FindElement<Text>(grid + "/GrpFellow1/LblName").text);
        Assert.False(snatch.FindElementGo(grid + "/GrpFellow2").activeSelf);

        snatch.FindElement<Button>("RobTreasureUIPage/AnimeMidRect/GrpUp/BtnOne").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UISearchRewardPage p && p.IsShow));
        Assert.Equal(24, m_Game.LocalPlayerInfo.Energy);                        // the search's stamina (scene 40001's dungeon 1: 6)
        Assert.False(UIManager.Instance.ShowAnimLoading);
    }

    // The gem reset page (UIResetGemPage) lists what a reset gives back as it asks it (GetNoLoseResetMaterial): the pushed
    // level-1 Sea Pearl gives itself and level 1's 500 gold; reset (treasure_reborn), it is level 0 and gives only itself.
    [Fact]
    public void AResetGemGivesBackOnlyItselfWhenResetAgain()
    {
        GemItem gem = null;
        Assert.True(ServerGame.PlayUntil(() => (gem = m_Game.LocalPlayerInfo.GemMgr.GetGem(1)) != null));
        Assert.Equal(2, gem.GetNoLoseResetMaterial().Count);
        Assert.Equal(0, gem.RequestReset(1));
        Assert.True(ServerGame.PlayUntil(() => gem.Level == 0));
        Assert.Equal(new[] { 80001 }, gem.GetNoLoseResetMaterial().Select(item => item.ID));
    }
}
