using UnityEngine.UI;
using Xunit;

public partial class AfterLoginTests
{
    // A piece taken off on the equipment page (125, opened as the equipment list's OnBtnEquipItemUp opens it, for the
    // captain's piece 1), its unload button: edit_fellow_equip is answered [0], the page closes, the captain's slot is
    // empty, and the equipment list (129) lists the piece with the two spares, no spinner left.
    [Fact]
    public void APieceTakenOffLeavesTheFellowAndShowsOnTheListAsSpare()
    {
        var param = new JSONObject();
        param.AddField("overlp", true);
        param.AddField("equipID", 1L);
        param.AddField("openType", 1);
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PID_EQUIP_INFO, param);
        Assert.True(ServerGame.PlayUntil(() => page.IsShow));
        page.FindElement<Button>("TeamEquipmentUIPage/GrpFrame/BtnUnload").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => !page.IsShow));
        Assert.Null(m_Game.LocalPlayerInfo.FellowInventory.GetFellow(10001).EquipmentNew[0]);

        UIBasePage list = UIManager.Instance.OpenPageWithRet(UIPageIDs.PID_EQUIP_LIST);
        Assert.True(ServerGame.PlayUntil(() => list.IsShow));
        list.NotifyAnimEnd();                                                    // its in-animation's end (the clip's event, art)
        Assert.Equal("3/400", list.FindElement<Text>("ResolveUIPart/GrpEquipment/EquipAmount/Amount").text);   // 1, 19 and 20
        Assert.False(UIManager.Instance.ShowAnimLoading);
    }

    // The crystal combine page (285, opened on the pushed Flame Shards, item 302, six held) with the Flame Shard chosen and
    // another camp's tab shown: its combine (equip_compound_crystal [302, 1], compound_crystal 302: three shards) leaves
    // three, so the shard stays chosen and the right part shows 3/3.
    [Fact]
    public void ACrystalCombinedFromAnotherCampsTabShowsWhatIsLeft()
    {
        var param = new JSONObject();
        param.AddField("crystalID", 302);
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_EQUIP_CRYSTAL_COMBINE, param);
        Assert.True(ServerGame.PlayUntil(() => page.IsShow));
        Text left = page.FindElement<Text>("CrystalCombineUIPage/ImgFrame/GrpRight/Item0/GrpCrystal/LblNumberLevel");
        Assert.Equal("6/3", left.text);
        page.FindElement<Toggle>("CrystalCombineUIPage/ImgFrame/GrpLeft/GrpBtn/Btn2").isOn = true;
        page.FindElement<Button>("CrystalCombineUIPage/ImgFrame/GrpRight/BtnCombineOne").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => m_Game.LocalPlayerInfo.GetItemCount(302) == 3 && !UIManager.Instance.ShowAnimLoading));
        Assert.Equal("3/3", left.text);
    }
}
