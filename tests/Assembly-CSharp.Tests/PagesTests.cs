using System.Collections.Generic;
using Action = System.Action;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Pages through UIManager as the program joins it: the start on the Host's first scene (FirstScene),
// pages built on blank placeholder art (no prefab ships), opened by id, filled from their open parameters,
// shown, closed; a screen; a red point copied from the scene's PointUIPage.
[Collection("PlayerLoop")]
public class PagesTests
{
    static void WithStartedGame(Action body)
    {
        var gameMgr = StartedGame.Start();
        try
        {
            body();
        }
        finally
        {
            StartedGame.Stop(gameMgr);
            PlayerLoop.Run(2);                                               // a scene load a page asked for ends here
        }
    }

    static T Open<T>(int id, JSONObject param) where T : UIBasePage
    {
        var page = Assert.IsType<T>(UIManager.Instance.OpenPageWithRet(id, param));
        PlayerLoop.Run(10);
        return page;
    }

    [Fact]
    public void APageOpenedByIdFillsFromItsParametersShowsAndClosingItShowsThePageBelow()
    {
        WithStartedGame(() =>
        {
            var below = Open<UIBuyItemPage>(UIPageIDs.PAGE_ID_BUY_ITEM, null);
            Assert.True(below.IsShow);

            var param = new JSONObject();
            param.AddField("message", "hello captain");
            var dialog = Open<UIDialogOkPage>(UIPageIDs.PAGE_ID_DIALOG_OK, param);
            Assert.True(dialog.IsShow);
            Assert.Same(dialog, UIManager.Instance.CurrentPage);
            Assert.Equal(UIPageIDs.PAGE_ID_DIALOG_OK, UIManager.Instance.CurrentOpenPageId);
            Assert.Equal("hello captain", dialog.FindElement<Text>("PopupOnlyOK/GrpFrame/LblContent").text);
            Assert.False(below.IsShow);                                      // covered by the dialog

            dialog.Close();                                                  // as its OK button does
            PlayerLoop.Run(10);
            Assert.Same(below, UIManager.Instance.CurrentPage);
            Assert.True(below.IsShow);
        });
    }

    // Pages that fill from the shipped system table, opened by id after a login as the Host plays it (the badge and book
    // pages, the relic war's rewards, the dalma card's): each shows within 30 frames.
    [Fact]
    public void ThePagesOnTheShippedTablesShowAfterALogin()
    {
        using (new ServerGame(player => player.DataReady))
        {
            foreach (int id in new[] { 266, 394, 1002, 89766 })
            {
                UIBasePage page = UIManager.Instance.OpenPageWithRet(id);
                PlayerLoop.Run(30);
                Assert.True(page != null && page.IsShow, "page " + id);
                page.Close();
                PlayerLoop.Run(10);
            }
        }
    }

    // The badge book (266) with a second enchant group: a group chosen on the enchant tab, the badge tab then lists its
    // groups and shows the first one's badges, and the first group's cell is the one marked.
    [Fact]
    public void TheBadgeBookMarksTheFirstGroupOnTheTabItSwitchesTo()
    {
        using (new ServerGame(player => player.DataReady))
        {
            var enchants = DataTableMgr.Instance.GetTableByName("enchants");
            enchants.Add(60102, EnchantTable.Converter(new Dictionary<object, object> { { 60102, new Dictionary<object, object> {
                { "EnchantType", 2 }, { "BuffID", 0 }, { "EnchantDescribe", "Gale Glyph" }, { "NeedBadgeStar", 1 },
                { "ConsumeItem", new List<object>() }, { "PrefixName", "Gale" } } } })[60102]);
            try
            {
                var page = Open<BadgePicUIPage>(UIPageIDs.PAGE_ID_BADGE_PIC, null);
                Toggle badges = page.FindElement<Toggle>("BadgePicUIPage/ImgFrame/GrpTap/Tab0");
                Toggle enchantTab = page.FindElement<Toggle>("BadgePicUIPage/ImgFrame/GrpTap/Tab1");
                Transform left = page.FindElementGo("BadgePicUIPage/ImgFrame/ListLeft/List").transform;
                badges.isOn = false;                                             // as the tabs' group switches them
                enchantTab.isOn = true;
                PlayerLoop.Run(1);
                left.GetComponentsInChildren<Toggle>()[1].isOn = true;           // the second enchant group
                enchantTab.isOn = false;
                badges.isOn = true;
                PlayerLoop.Run(1);
                Assert.True(left.GetComponentsInChildren<Toggle>()[0].isOn);
            }
            finally
            {
                enchants.Remove(60102);
            }
        }
    }

    [Fact]
    public void AScreenReplacesThePages()
    {
        WithStartedGame(() =>
        {
            var page = Open<UIBuyItemPage>(UIPageIDs.PAGE_ID_BUY_ITEM, null);
            Assert.True(page.IsShow);

            var screen = UIManager.Instance.OpenScreen(UIPageIDs.PAGE_ID_STORY_LOADING_SCREEN, null);
            PlayerLoop.Run(3);
            Assert.Same(screen, UIManager.Instance.CurrentScreen);
            Assert.True(screen.IsShow);
            Assert.Null(UIManager.Instance.CurrentPage);
            Assert.True(page.IsDisposed);
        });
    }

    [Fact]
    public void ARedPointCopiedFromPointUIPageTurnsOnWithItsCondition()
    {
        WithStartedGame(() =>
        {
            RedPointMgr.Dispose();
            var tab = new GameObject("TabChat", typeof(RectTransform));
            tab.transform.SetParent(UIManager.Instance.UIRoot.transform, false);

            RedPointMgr.Instance.AddRedPoint(tab, ERedPointIDs.EID_CHAT_TOP);
            var point = tab.transform.Find("redpoint");
            Assert.NotNull(point.Find("Image"));                             // a copy of GameUIRoot/PointUIPage
            Assert.False(point.gameObject.activeSelf);

            RedPointMgr.Instance.SetResStateRef(ERedPointIDs.EID_TAB_CHAT, (int)EidTab.TabType.CHAT, 1);
            RedPointMgr.Instance.ReSetRedPointStatus(ERedPointIDs.EID_CHAT_TOP);
            RedPointMgr.Instance.AddRedPoint(tab, ERedPointIDs.EID_CHAT_TOP);
            Assert.Same(point, tab.transform.Find("redpoint"));
            Assert.True(point.gameObject.activeInHierarchy);
            RedPointMgr.Dispose();
        });
    }
}
