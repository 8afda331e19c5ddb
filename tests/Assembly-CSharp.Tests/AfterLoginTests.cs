using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SelreNo;
using UnityEngine;
using Xunit;

// The game after a login to the game-server stand-in (stubs/GameServer on a free port, with the data it ships: the
// methods file the client ships and player.json), started as the Host starts it: the player's state it pushes, and
// pages that read it or ask it.
[Collection("PlayerLoop")]
public class AfterLoginTests : IDisposable
{
    readonly GameServerStandIn m_Server;
    readonly GameObject m_Check;
    readonly GameObject m_Config;
    readonly GameMgr m_Game;

    public AfterLoginTests()
    {
        m_Server = new GameServerStandIn();
        try
        {
            m_Check = new GameObject("VersionCheck");                          // the Host's start: the tables first
            VersionCheck check = m_Check.AddComponent<VersionCheck>();
            for (int i = 0; i < 60 && !check.Ready; i++) PlayerLoop.Step();
            m_Game = StartedGame.Start();
            m_Config = new GameObject("BattleConfig", typeof(BattleConfig));  // beside the first scene, as the Host makes it
            m_Game.ConnectGateway("127.0.0.1", "127.0.0.1", m_Server.Port);
            m_Game.Login();
            PlayUntil(() => m_Game.LocalPlayerInfo.DataReady);
            Assert.True(m_Game.LocalPlayerInfo.DataReady);
        }
        catch
        {
            m_Server.Dispose();                                                // xunit calls no Dispose when this throws
            throw;
        }
    }

    public void Dispose()
    {
        Client.Instance.Close();
        Client.Instance.Dispose();
        StartedGame.Stop(m_Game);
        UnityEngine.Object.DestroyImmediate(m_Check);
        UnityEngine.Object.DestroyImmediate(m_Config);
        m_Server.Dispose();
    }

    // Plays frames, a little apart so the replies can come in, until done or 5 s have gone.
    static void PlayUntil(Func<bool> done)
    {
        for (var clock = Stopwatch.StartNew(); !done() && clock.ElapsedMilliseconds < 5000; Thread.Sleep(10)) PlayerLoop.Step();
    }

    [Fact]
    public void TheCaptainsCombatPowerIsItsAttributesWeightedByTheShippedFormula()
    {
        var captain = (HeroPlayerActor)m_Game.LocalPlayerInfo.FellowInventory.GetFellow(10001);   // in the pushed team
        float weighted = 0;
        foreach (int attr in new[] { PlayerActor.Attr_Attack, PlayerActor.Attr_MagicAttack, PlayerActor.Attr_Defense, PlayerActor.Attr_MagicDefense })
        {
            weighted += captain.GetAttr(attr) * (int)m_Game.LocalPlayerInfo.Equip.FightFormula[attr] / 10000f;
        }
        Assert.True(weighted > 0);
        Assert.Equal((int)weighted, captain.CombatPower);
    }

    [Fact]
    public void TheFellowListOpensUnderItsTopMenuAndShows()
    {
        var page = Assert.IsType<UIFellowListPage>(UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_FELLOW));
        PlayerLoop.Run(30);
        Assert.True(page.IsShow);
        UITopMenu menu = Assert.Single(page.PageBody.GetComponentsInChildren<UITopMenu>());   // on the page's art
        Assert.NotNull(menu.transform.Find("TopMenu"));                                     // holding the shared top menu
    }

    [Fact]
    public void TheMailListComesFromTheServer()
    {
        MailData mails = m_Game.LocalPlayerInfo.Mail;
        mails.RequestMailList();                                               // as the mail page asks (UIMailPage.FillContent)
        PlayUntil(() => mails.HasGotMailList);
        MailItem mail = Assert.Single(mails.MAilList);
        Assert.Equal("Welcome aboard", mail.Title);
        Assert.Equal("Harbour master", mail.SenderName);
    }

    [Fact]
    public void AWorldChatSentComesBackToTheChatPagesEventFromThePlayer()
    {
        System.Collections.Generic.Dictionary<string, string> got = null;
        CoreEvent.EventCallback listener = e => got = (System.Collections.Generic.Dictionary<string, string>)e.Data;
        EventMgr.Instance.AddEventListener((int)EventID.Public_World_Chat, listener);
        try
        {
            // ChatDataMgr (internal) as the chat page sends: SendChat(Chat_World, text, no sensitive word)
            Type chat = typeof(GameMgr).Assembly.GetType("ChatDataMgr");
            chat.GetMethod("Dispose").Invoke(null, null);                      // made anew for this login, as its Init registers sync_chat
            object mgr = chat.GetProperty("Instance").GetValue(null);
            chat.GetMethod("SendChat").Invoke(mgr, new object[] { Enum.ToObject(chat.GetNestedType("eChatType"), 1), "ahoy", false });
            PlayUntil(() => got != null);
            Assert.Equal("ahoy", got["content"]);
            Assert.Equal("Captain", got["sender"]);
            Assert.Equal("10000001", got["playerId"]);
        }
        finally
        {
            EventMgr.Instance.RemoveEventListener((int)EventID.Public_World_Chat, listener);
        }
    }

    [Fact]
    public void AShopBuyPutsTheGoodsInTheInventoryAndTakesTheirPrice()
    {
        var param = new JSONObject();
        param.AddField("shopType", (int)ShopType.Normal);
        Assert.NotNull(UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_SHOP, param));
        ShopData shop = m_Game.LocalPlayerInfo.Shop;
        PlayUntil(() => shop.GetShopItems((int)ShopType.Normal) != null);
        Assert.Equal(0, m_Game.LocalPlayerInfo.Inventory.GetItemQuantity(30001));

        shop.SellItem((int)ShopType.Normal, 0, 1);                             // the first goods: 5 Skill Notes for 500 gold
        PlayUntil(() => m_Game.LocalPlayerInfo.Inventory.GetItemQuantity(30001) > 0);
        Assert.Equal(5, m_Game.LocalPlayerInfo.Inventory.GetItemQuantity(30001));
        Assert.Equal(4500, m_Game.LocalPlayerInfo.Gold);
    }
}
