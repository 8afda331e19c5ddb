using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using SelreNo;
using UnityEngine;
using Xunit;

// Ids, events and constants as the program joins them (issue 26): a page opened after login hears the list its data
// class raises, a page's button opens the page registered for its id, pushed equipment lands in its slot. The game
// logs in to the game-server stand-in (stubs/GameServer) on a free loopback port, answering from the test's files.
[Collection("PlayerLoop")]
public class IdsEventsTests : IDisposable
{
    GameServerStandIn m_Server;
    GameMgr m_Game;
    VersionCheck m_Check;
    BattleConfig m_Config;
    string m_Dir = Path.Combine(Path.GetTempPath(), "IdsEventsTests" + Guid.NewGuid().ToString("N"));

    // Starts the stand-in with the given methods file (OfflineRPC's format), starts the game and logs in.
    GameMgr LogIn(string methods)
    {
        Directory.CreateDirectory(m_Dir);
        File.WriteAllText(Path.Combine(m_Dir, "methods.json"), methods);
        m_Server = new GameServerStandIn(Path.Combine(m_Dir, "methods.json"));

        GameMgr game = m_Game = StartWithTables();
        game.ConnectGateway("127.0.0.1", "127.0.0.1", m_Server.Port);
        game.Login();
        PlayUntil(() => game.Logined);
        Assert.True(game.Logined);
        return game;
    }

    // The start as the Host plays it: the first scene's VersionCheck copies the shipped table, then the game loads it.
    GameMgr StartWithTables()
    {
        m_Check = new GameObject("VersionCheck").AddComponent<VersionCheck>();
        for (int i = 0; i < 60 && !m_Check.Ready; i++) PlayerLoop.Step();
        GameMgr game = StartedGame.Start();
        if (BattleConfig.Instance == null) m_Config = new GameObject("BattleConfig").AddComponent<BattleConfig>(); // as the Host makes it
        for (int i = 0; i < 60 && !DataMgr.Instance.LoadedLocalCfg; i++) PlayerLoop.Step();
        Assert.True(DataMgr.Instance.LoadedLocalCfg);
        return game;
    }

    // Plays frames, a little apart so the replies can come in, until done or 5 s have gone.
    static void PlayUntil(Func<bool> done)
    {
        for (var clock = Stopwatch.StartNew(); !done() && clock.ElapsedMilliseconds < 5000; Thread.Sleep(10)) PlayerLoop.Step();
    }

    static object Field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    [Fact]
    public void TheShopPageOpenedAfterLoginHearsItsListAndFills()
    {
        // get_shop_status: [refresh cost count, server time, item cost count, -, free count, -, goods [shop_item id, bought]]
        LogIn("{\"remoteMethods\":[{\"name\":\"get_shop_status\",\"retCode\":0,\"responseData\":[0,0,0,0,1,0,[[1,0],[2,0]]]}],\"pushMethods\":[]}");
        var param = new JSONObject();
        param.AddField("shopType", 1);                                        // the normal shop, as its callers pass it
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_SHOP, param);
        Assert.Equal("UINewShopPage", page.GetType().Name);
        PlayUntil(() => Field(page, "mShopItems") != null);                   // the page asks for its list itself

        var items = Assert.IsType<List<ShopItem>>(Field(page, "mShopItems"));  // ShopData's EID_SHOP_LIST_INFO reached it
        Assert.Equal(new[] { 30001, 30002 }, items.ConvertAll(i => i.ID));
    }

    [Fact]
    public void TheBadgeDetailPagesUpgradeOpensTheBadgeListToPickTheBadgeToUpgrade()
    {
        m_Game = StartedGame.Start();
        var detail = (BadgeDetailUIPage)BadgeDetailUIPage.Creator();
        typeof(BadgeDetailUIPage).GetField("mCurrentItem", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(detail, new BadgeItem(0, 77, 1));
        typeof(BadgeDetailUIPage).GetMethod("OnClickUpgradeAdd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(detail, null);
        PlayerLoop.Run(10);

        var list = Assert.IsType<BadgeUIPage>(UIManager.Instance.CurrentPage);
        Assert.Equal(77, (int)Field(list, "mToUpgradeBadge"));            // the badge whose upgrade was asked for
    }

    [Fact]
    public void AWornEquipmentPieceIsCachedInItsSlotOnceThePlayersDataIsIn()
    {
        // The pushes that make the player's data ready; equipment 5001 is item 7006 (slot 6, its equip row's Pos),
        // worn by fellow 10001.
        GameMgr game = LogIn("{\"remoteMethods\":[],\"pushMethods\":[" +
            "{\"name\":\"sync_send_family_portrait\",\"responseData\":[]}," +
            "{\"name\":\"sync_send_illustrations_combination\",\"responseData\":[]}," +
            "{\"name\":\"sync_send_item_list\",\"responseData\":[]}," +
            "{\"name\":\"sync_send_treasure_list\",\"responseData\":[]}," +
            "{\"name\":\"sync_send_fellow_list\",\"responseData\":[[10001,[1,1,0,1,[],[]],[]]]}," +
            "{\"name\":\"sync_send_team_list\",\"responseData\":[[0,\"Team 1\",1,[[10001,1,[],[]],[0,0,[],[]],[0,0,[],[]],[0,0,[],[]],[0,0,[],[]]]]]}," +
            "{\"name\":\"sync_send_equip_list\",\"responseData\":[[5001,7006,10001,1,0,0]]}]}");
        PlayUntil(() => game.LocalPlayerInfo.DataReady);
        PlayerLoop.Run(2);

        var fellow = (HeroPlayerActor)game.LocalPlayerInfo.FellowInventory.GetFellow(10001);
        EquipItemNew worn = fellow.EquipmentNew[6 - 1];
        Assert.NotNull(worn);
        Assert.Equal(5001L, worn.EquipID);
        Assert.Equal(6, worn.EquipSeq);
    }

    public void Dispose()
    {
        Client.Instance.Close();
        Client.Instance.Dispose();
        if (m_Game != null) StartedGame.Stop(m_Game);
        if (m_Check != null) UnityEngine.Object.DestroyImmediate(m_Check.gameObject);
        if (m_Config != null) UnityEngine.Object.DestroyImmediate(m_Config.gameObject);
        if (m_Server != null) m_Server.Dispose();
        if (Directory.Exists(m_Dir)) Directory.Delete(m_Dir, true);
    }
}
