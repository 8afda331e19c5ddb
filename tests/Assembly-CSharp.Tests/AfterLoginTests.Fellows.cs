using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public partial class AfterLoginTests
{
    // The fellow page (110) as the player reaches it: the fellow list (107, opened as UIGuildListBattlePage opens it) and
    // the captain's portrait tapped (OnClickPlayerUp; blank art's cells have no listener). Once its later part has loaded
    // it shows the exp potions the login pushed (items 200-203, five each); its quality tab shows the next quality's cost
    // (fellow_quality_level: 1000 gold, two of the five Rank Stones) and its button raises the captain's quality
    // (grow_fellow [10001, 2]): quality 2, the gold and stones the reply leaves, the quality-up page, the next cost; its
    // star tab's button stars the captain up (up_fellow_star): star 2, the gold the reply gives, the star-up page showing
    // two stars, no spinner left.
    [Fact]
    public void TheFellowPagesQualityUpAndStarUpRaiseWhatItShows()
    {
        UIBasePage page = OpenTheCaptain();
        string right = "NewFellowDetailUIPage/FellowAttrLaterLoad/GrpRight/";
        Assert.Equal("5", page.FindElement<Text>(right + "CultivatePart/GrpUp/GrpPotion/ScrollRectContent/GridContent/Potion3/LblAmount").text);
        Assert.True(UIManager.Instance.FindPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL));
        var fellow = (HeroPlayerActor)m_Game.LocalPlayerInfo.FellowInventory.GetFellow(10001);

        string quality = right + "CultivatePart/GrpDown/NoMax/";
        Assert.True(page.FindElementGo(quality + "BtnGo").activeInHierarchy);
        Assert.Equal("<color=#ffffff>1000</color>", page.FindElement<Text>(quality + "GrpCost/LblNum").text);
        Assert.Equal("5/2", page.FindElement<Text>(quality + "GrpPotion/ScrollRectContent/GridContent/GrpPotionKind0/LblAmount").text);
        page.FindElement<Button>(quality + "BtnGo").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => page.PageBody.transform.Cast<Transform>().Any(t => t.name == "QualityUpUIPage")));
        Assert.Equal(2, fellow.Quality);
        Assert.Equal(4000, m_Game.LocalPlayerInfo.Gold);
        Assert.Equal(3, m_Game.LocalPlayerInfo.Inventory.GetItemQuantity(12));
        Assert.Equal("<color=#ffffff>2000</color>", page.FindElement<Text>(quality + "GrpCost/LblNum").text);

        page.FindElement<Toggle>(right + "TabAll/Tab1").isOn = true;
        page.FindElement<Button>(right + "StarUpPart/ImgFrame/GrpPiece/BtnGo").onClick.Invoke();
        Transform shown = null;                                                // the star-up page, once its effect has played
        Assert.True(ServerGame.PlayUntil(() => (shown = page.PageBody.transform.Cast<Transform>().FirstOrDefault(t => t.name == "StarUpUIPage")) != null));
        Assert.Equal(2, fellow.Star);
        Assert.Equal(2, Enumerable.Range(0, 6).Count(i => page.FindElementGo(shown.gameObject, "GrpStar/Item" + i + "/Star").activeSelf));
        Assert.Equal(4980, m_Game.LocalPlayerInfo.Gold);
        Assert.False(UIManager.Instance.ShowAnimLoading);
    }

    // A fellow's ship bonuses (ShipAdd) filled with the player's unlocked ships (the pushed Sloop), as ShipData fills
    // them: dropping them, as a fellow's Dispose does, leaves the player's ship whole.
    [Fact]
    public void DroppingAFellowsShipBonusesLeavesThePlayersShipsWhole()
    {
        var bonuses = new ShipForFellow(m_Game.LocalPlayerInfo.FellowInventory.GetFellow(10001));
        bonuses.SetAtt();
        ShipItem sloop = Assert.Single(bonuses.UnlockShips);
        bonuses.Dispose();
        Assert.False(sloop.IsDisposed);
        Assert.Same(sloop, Assert.Single(m_Game.LocalPlayerInfo.Ship.AllShips, s => s.IsUnLock));
    }

    // Exp past the fellows' level cap marks the captain in the fellow inventory's exp overflow list, which every hero
    // shares: a hero made apart and dropped (the fellow info page's, of a fellow not owned) leaves the mark.
    [Fact]
    public void DroppingAHeroLeavesTheCaptainsExpOverflowMark()
    {
        m_Game.LocalPlayerInfo.FellowInventory.GetFellow(10001).LevelUp(int.MaxValue);
        PlayerActor.CreatePlayerActor(10002).Dispose();
        Assert.Equal(10001, Assert.Single(m_Game.LocalPlayerInfo.FellowInventory.ExpOverflowFellowIDs));
    }

    // The fellow page (110) of the captain, once its later part has loaded.
    UIBasePage OpenTheCaptain()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW, null);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIFellowListPage list && list.IsShow));
        UIBasePage list107 = UIManager.Instance.CurrentPage;
        GameObject captain = list107.FindElementGo("NewFellowUIPage/GrpChangeFrame/ScrollRectContent/VerticalContent/UnlockGridContent/actor10001");
        Handler(list107, "OnClickPlayerUp", list107.FindElement<Button>(captain, "GrpPortrait"));
        UIBasePage page = null;
        Assert.True(ServerGame.PlayUntil(() => (page = UIManager.Instance.CurrentPage as UIFellowAttrPage) != null && page.IsShow
            && page.FindElementGo("NewFellowDetailUIPage").transform.Cast<Transform>().Any(t => t.name == "FellowAttrLaterLoad")));
        return page;
    }

    // The material path page (126) as the quality part's Rank Stone slot opens it: with the captain's quality
    // raised once, three stones are left of the four the next needs, and the slot opens 126 on the stone. It lists the
    // stone's ways (item 12's Location: item_path 1-5), the open ones first once the day's counts are in: the General
    // Store, then Gold Cove, Gold Clash and Storm Rift with their runs (challenge_game_info), and Harbour Raid locked (its
    // dungeon not passed). The General Store tapped opens the shop page (109) on its goods in 126's place.
    [Fact]
    public void TheRankStonesSlotOpensItsWaysAndTheShopWayOpensTheShop()
    {
        UIBasePage page = OpenTheCaptain();
        string quality = "NewFellowDetailUIPage/FellowAttrLaterLoad/GrpRight/CultivatePart/GrpDown/NoMax/";
        string slot = quality + "GrpPotion/ScrollRectContent/GridContent/GrpPotionKind0";
        page.FindElement<Button>(quality + "BtnGo").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => page.FindElement<Text>(slot + "/LblAmount").text == "<color=#f43e35>3</color>/4"));
        page.FindElement<Button>(slot).onClick.Invoke();
        UIBasePage way = null;
        Assert.True(ServerGame.PlayUntil(() => (way = UIManager.Instance.CurrentPage as UIItemPathFindPage) != null && way.IsShow));
        Transform list = way.FindElementGo("WayFind/ImgFrame/Image/Mask/List").transform;
        Func<Transform[]> cells = () => list.Cast<Transform>().Where(t => t.name.StartsWith("Path")).OrderBy(t => t.name).ToArray();
        Assert.True(ServerGame.PlayUntil(() => cells().Length == 5));
        Assert.Equal(new[] { "General Store", "Gold Cove", "Gold Clash", "Storm Rift", "Harbour Raid" }, cells().Select(c => way.FindElement<Text>(c.gameObject, "Mission").text));
        Assert.Equal(new[] { "", "(3/3)", "(3/3)", "(3/3)" }, cells().Take(4).Select(c => way.FindElement<Text>(c.gameObject, "GrpUnlock/Times").text));
        Assert.True(way.FindElementGo(cells()[4].gameObject, "GrpLock").activeSelf);

        cells()[0].GetComponent<Button>().onClick.Invoke();
        UIBasePage shop = null;
        Assert.True(ServerGame.PlayUntil(() => (shop = UIManager.Instance.CurrentPage) != null && shop.PageID == UIPageIDs.PAGE_ID_SHOP && shop.IsShow));
        Assert.True(ServerGame.PlayUntil(() => shop.FindElementGo("ShopUIPage/ContentPanel/ScrollRectContent/GridItemContent").transform.childCount == 2));
        Assert.False(UIManager.Instance.FindPage(UIPageIDs.PID_METERIAL_PATH_FIND));
    }

    // The book page (89766) lists fellow 10005 among those missing; once it is the player's (as add_fellow's reply adds
    // it) while a fellow's info (138, opened from an owned fellow's cell) covers the book, the book shown again lists it
    // among those owned and no longer among those missing.
    [Fact]
    public void AFellowGotWhileTheBookIsCoveredIsListedAsOwnedWhenItShowsAgain()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BOOK);
        UIBasePage book = null;
        Assert.True(ServerGame.PlayUntil(() => (book = UIManager.Instance.CurrentPage as UIBookPage) != null && book.IsShow));
        Transform grid = book.FindElementGo("BookUIPage/GrpChangeFrame/FellowScrollRectContent/Mask/List").transform;
        Func<string[]> shown = () => grid.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
        Assert.Contains("actorN10005", shown());

        m_Game.LocalPlayerInfo.FellowInventory.AddFellow(10005);
        grid.Find("actor10001/Item").GetComponent<Button>().onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage.PageID == UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO && UIManager.Instance.CurrentPage.IsShow));
        UIManager.Instance.CurrentPage.Close();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage == book && book.IsShow));
        Assert.Contains("actor10005", shown());
        Assert.DoesNotContain("actorN10005", shown());
    }
}
