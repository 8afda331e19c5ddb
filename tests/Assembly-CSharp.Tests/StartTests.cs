using UnityEngine;
using Xunit;

// The start, as examples/Host runs it: VersionCheck's copy of the tables, then the first scene (GameMgr with ResMgr,
// UIManager's GameUIRoot) played through GameStart on the shipped data (Assets/StreamingAssets,
// Platform.BaseAssetBundlePath), whose Lua boot runs Assets/Lua/Main.lua.
[Collection("PlayerLoop")]
public class StartTests
{
    [Fact]
    public void GameMgrStartsThroughGameStartOnTheShippedDataRunsLuaMainAndKeepsPlayingFrames()
    {
        var check = new GameObject("VersionCheck").AddComponent<VersionCheck>();
        for (int i = 0; i < 60 && !check.Ready; i++) PlayerLoop.Step();
        GameMgr gameMgr = StartedGame.Start();
        try
        {
            PlayerLoop.Run(10);

            Assert.Same(gameMgr, GameMgr.Instance);
            Assert.Equal("chinese", MLManager.language);                         // the language loaded
            Assert.Equal("确定", MLManager.GetString("MSG_LABEL_OK"));
            Assert.NotNull(ResMgr.Instance.LoadTextAsset("config", "asset_remapping.bytes"));  // LoadConfig's bundle
            GameObject loaded = null;                                            // the mapping parsed: loads go through
            ResMgr.Instance.LoadGameObjectAsset("config", "placeholder", go => loaded = go);
            PlayerLoop.Run(5);
            Assert.NotNull(loaded);
            LuaScriptMgr lua = gameMgr.LuaMgr;
            Assert.Same(LuaScriptMgr.Instance, lua);                             // Lua started and FirstBind bound
            Assert.NotNull(lua.GetLuaTable("UIManager"));
            Assert.NotNull(lua.GetLuaFunction("LuaOnReLogin"));                  // Main.lua ran
            Assert.NotNull(lua.GetLuaTable("BattleStartEndMgr"));               // Main() loaded the modules
            Assert.NotNull(lua.GetLuaTable("ServerData"));                      // and GameMgr:BindLua() bound the rest
            Assert.True(gameMgr.IsInMainCity);                                   // the start is in the city
        }
        finally
        {
            StartedGame.Stop(gameMgr);
            Object.DestroyImmediate(check.gameObject);
        }
    }
}
