using System;
using UnityEngine;
using Xunit;

// The game started as examples/Host starts it (VersionCheck's copy of the tables first, then the first scene), once
// for the Lua side's tests: its start runs Assets/Lua/Main.lua.
public class LuaSideGame : IDisposable
{
    readonly GameObject m_Check;
    readonly GameMgr m_Game;

    public LuaSideGame()
    {
        m_Check = new GameObject("VersionCheck");
        VersionCheck check = m_Check.AddComponent<VersionCheck>();
        for (int i = 0; i < 60 && !check.Ready; i++) PlayerLoop.Step();
        m_Game = StartedGame.Start();
    }

    public void Dispose()
    {
        StartedGame.Stop(m_Game);
        UnityEngine.Object.DestroyImmediate(m_Check);
    }
}

// The game's Lua side (issue 14): the start runs Main(), and the C# that reads Lua gets working answers.
[Collection("PlayerLoop")]
public class LuaSideTests : IClassFixture<LuaSideGame>
{
    [Fact]
    public void TheStartRunsMainWhichLoadsTheModulesAndBindsTheRest()
    {
        LuaScriptMgr lua = GameMgr.Instance.LuaMgr;
        Assert.NotNull(lua.GetLuaFunction("LuaOnReLogin"));          // Main.lua ran
        Assert.NotNull(lua.GetLuaTable("BattleStartEndMgr"));       // Main() loaded the modules
        Assert.NotNull(lua.GetLuaTable("ServerData"));              // and GameMgr:BindLua() bound the rest
        Assert.True(GameMgr.Instance.IsInMainCity);                  // the start is in the city
    }

    [Fact]
    public void APageOpensAndClosesThroughUIManagerReadingMainCity()
    {
        // The start registers the pages (UIProtocol.RegisterUIPages); UIPlayerLevelUp's id was pointed at
        // UIPageIDs.PAGE_ID_PLAYER_LEVEL_UP.
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PLAYER_LEVEL_UP);
        var page = Assert.IsType<UIPlayerLevelUp>(UIManager.Instance.CurrentPage);
        Assert.Equal(UIPageIDs.PAGE_ID_PLAYER_LEVEL_UP, UIManager.Instance.CurrentOpenPageId);
        PlayerLoop.Run(10);
        Assert.True(page.IsShow);
        page.Close();
        Assert.Null(UIManager.Instance.CurrentPage);
    }

    [Fact]
    public void AnActivityTabLightsItsRedPointFromActivityData()
    {
        RedPointMgr.Dispose();
        // As the activities' network handlers keep it: activity type 3, sub-type 2 has something to take.
        GameMgr.Instance.LuaMgr.DoString("ActivityData.GetInstance().tabRedPoints[3] = { [2] = true }");
        try
        {
            Assert.True(RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_ACTIVITY_TYPE_TAB, 0x0203));
            Assert.False(RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_ACTIVITY_TYPE_TAB, 0x0103));
            Assert.True(RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_ACTIVITY_TOP));
        }
        finally
        {
            GameMgr.Instance.LuaMgr.DoString("ActivityData.CleanData(ActivityData.GetInstance())");
            RedPointMgr.Dispose();
        }
    }

    [Fact]
    public void AChargePriceInFenIsConvertedToYuan()
    {
        Assert.Equal(6, GameMgr.Instance.ConvertChargePrice(600));
        Assert.Equal(30, GameMgr.Instance.ConvertChargePrice(3050));
    }

    [Fact]
    public void TheResidentPagesComeFromCacheResource()
    {
        CacheResPoolMgr.Instance.InitCfg();                          // reads common/CacheResource
        Assert.True(CacheResPoolMgr.Instance.IsResidentPage(UIPageIDs.PAGE_ID_POPUPGET));
        Assert.False(CacheResPoolMgr.Instance.IsResidentPage(UIPageIDs.PAGE_ID_MAINSCREEN));
        Assert.True(CacheResPoolMgr.Instance.IsResidentPage(UIPageIDs.PAGE_ID_DalmCardPopupGetPage));
    }

    [Fact]
    public void TheBattleStartReachesBattleProxy()
    {
        LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
        SceneItem scene = new SceneItem();
        scene.CurrentDungeon = new DungeonItem(1000101);
        player.SceneMgr.CurSceneItem = scene;
        player.CurrentStamina = 10;
        player.FightTeamData.SyncTeamInfo(new JSONObject("[[0,\"t\",1,[[0,0,[],[]],[0,0,[],[]],[0,0,[],[]],[0,0,[],[]],[0,0,[],[]]]]]"));  // five empty slots
        UIManager.Instance.CleanAllAnimLoading();
        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        var client = GameMgr.Instance.rpc;                                   // no server: the call waits in the client's queue
        var queued = (System.Collections.Generic.List<object[]>)typeof(SelreNo.Client).GetField("m_arrLastMissRequest", flags).GetValue(client);
        var status = typeof(SelreNo.Client).GetField("m_eStatus", flags);
        object before = status.GetValue(client);
        status.SetValue(client, SelreNo.GeminiClientStatus.CONNECTING);

        player.BattleStartEndMgr.StartBattle();

        // BattleProxy.StartChooseDungeon checked the dungeon and asks the server for it under the loading spinner.
        Assert.True(UIManager.Instance.ShowAnimLoading);
        Assert.Equal("start_scene", queued[queued.Count - 1][0]);
        Assert.Equal(1000101, ((object[])queued[queued.Count - 1][1])[2]);
        queued.Clear();
        status.SetValue(client, before);
        UIManager.Instance.CleanAllAnimLoading();
    }
}
