using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Ids, events and constants as the program joins them: a page's button opens the page registered for its
// id, pushed equipment lands in its slot. The game
// logs in to the game-server stand-in (stubs/GameServer) on a free loopback port, answering from the test's files.
[Collection("PlayerLoop")]
public class IdsEventsTests : IDisposable
{
    ServerGame m_Started;
    GameMgr m_Game;
    string m_Dir = Path.Combine(Path.GetTempPath(), "IdsEventsTests" + Guid.NewGuid().ToString("N"));

    // Starts the game as `Host.exe --server` does (ServerGame), the stand-in answering from the given methods file
    // (OfflineRPC's format), and logs in.
    GameMgr LogIn(string methods)
    {
        Directory.CreateDirectory(m_Dir);
        File.WriteAllText(Path.Combine(m_Dir, "methods.json"), methods);
        m_Started = new ServerGame(player => GameMgr.Instance.Logined, Path.Combine(m_Dir, "methods.json"));
        Assert.True(DataMgr.Instance.LoadedLocalCfg);
        Assert.True(m_Started.Game.Logined);
        return m_Started.Game;
    }

    static object Field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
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
        ServerGame.PlayUntil(() => game.LocalPlayerInfo.DataReady);
        PlayerLoop.Run(2);

        var fellow = (HeroPlayerActor)game.LocalPlayerInfo.FellowInventory.GetFellow(10001);
        EquipItemNew worn = fellow.EquipmentNew[6 - 1];
        Assert.NotNull(worn);
        Assert.Equal(5001L, worn.EquipID);
        Assert.Equal(6, worn.EquipSeq);
    }

    [Fact]
    public void AScriptListenerThatRemovesItselfOnItsEventLeavesTheNextListenerItsCall()
    {
        // A script's one-time listener (EventMgr.AddListener) drops itself by its handle while the event is dispatched.
        const int type = 990001;
        var heard = new System.Collections.Generic.List<string>();
        int once = 0;
        once = EventMgr.Instance.AddListener(type, null, (self, e) => { heard.Add("once"); EventMgr.Instance.RemoveListener(type, once); });
        EventMgr.Instance.AddListener(type, null, (self, e) => heard.Add("next"));
        try
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(type, 0));
            EventMgr.Instance.DispatchEvent(new CoreEvent(type, 0));
            Assert.Equal(new[] { "once", "next", "next" }, heard);
        }
        finally
        {
            EventMgr.Instance.RemoveAllListenerByType(type);
        }
    }

    // The bag (106) of a player whose login pushed no items, equipment or gems asks for its items (item_list) and lists the
    // one the answer brings (three Stamina Rations) in its first tab, which it opened on.
    [Fact]
    public void TheBagListsTheItemsItsItemListRequestBrings()
    {
        var player = new JSONObject(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "player.json")));
        foreach (JSONObject push in player["pushMethods"].list.FindAll(p => p["name"].str.EndsWith("item_list") || p["name"].str.EndsWith("equip_list") || p["name"].str.EndsWith("treasure_list")))
            push.SetField("responseData", new JSONObject(JSONObject.Type.ARRAY));
        Directory.CreateDirectory(m_Dir);
        File.WriteAllText(Path.Combine(m_Dir, "player.json"), player.ToString());
        File.WriteAllText(Path.Combine(m_Dir, "methods.json"), "{\"remoteMethods\":[{\"name\":\"item_list\",\"retCode\":0,\"responseData\":[[10,248,3]]}]}");
        m_Started = new ServerGame(p => p.DataReady, Path.Combine(m_Dir, "methods.json"), Path.Combine(m_Dir, "player.json"));

        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_INVENTORY);
        Assert.True(ServerGame.PlayUntil(() => page.IsShow && Array.Exists(page.PageBody.GetComponentsInChildren<DoubleClickItemPointerEvent>(),
            c => c.mItem != null && c.mItem.ID == 248)));
    }

    public void Dispose()
    {
        if (m_Started != null) m_Started.Dispose();
        if (m_Game != null) StartedGame.Stop(m_Game);
        if (Directory.Exists(m_Dir)) Directory.Delete(m_Dir, true);
    }
}
