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

// The game's Lua side: the C# that reads Lua gets working answers (the start's run of Main() is StartTests').
[Collection("PlayerLoop")]
public class LuaSideTests : IClassFixture<LuaSideGame>
{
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
    public void TheResidentPagesComeFromCacheResource()
    {
        CacheResPoolMgr.Instance.InitCfg();                          // reads common/CacheResource
        Assert.True(CacheResPoolMgr.Instance.IsResidentPage(UIPageIDs.PAGE_ID_POPUPGET));
        Assert.False(CacheResPoolMgr.Instance.IsResidentPage(UIPageIDs.PAGE_ID_MAINSCREEN));
        Assert.True(CacheResPoolMgr.Instance.IsResidentPage(UIPageIDs.PAGE_ID_DalmCardPopupGetPage));
    }

    // A Lua page name that LuaPageIDs does not hold resolves to 0, so OpenLuaPage opens nothing.
    [Fact]
    public void ALuaPageNameLuaPageIDsLacksOpensNoPage()
    {
        Assert.Null(UIManager.Instance.OpenLuaPage("PID_NO_SUCH_PAGE", null));
    }
}
