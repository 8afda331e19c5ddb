using UnityEngine;
using Xunit;

// The start: GameMgr as the first scene holds it (with ResMgr, and UIManager), played through GameStart on the
// shipped data (Assets/StreamingAssets, Platform.BaseAssetBundlePath), as examples/Host runs it.
[Collection("PlayerLoop")]
public class StartTests
{
    [Fact]
    public void GameMgrStartsThroughGameStartOnTheShippedDataAndKeepsPlayingFrames()
    {
        var game = new GameObject("GameMgr");
        game.AddComponent<ResMgr>();
        var gameMgr = game.AddComponent<GameMgr>();
        var ui = new GameObject("UIManager");
        ui.AddComponent<UIManager>();
        try
        {
            for (int i = 0; i < 30 && gameMgr.LuaMgr == null; i++) PlayerLoop.Step();
            PlayerLoop.Run(10);

            Assert.Same(gameMgr, GameMgr.Instance);
            Assert.Equal("chinese", MLManager.language);                         // the language loaded
            Assert.Equal("确定", MLManager.GetString("MSG_LABEL_OK"));
            Assert.NotNull(ResMgr.Instance.LoadTextAsset("config", "asset_remapping.bytes"));  // LoadConfig's bundle
            GameObject loaded = null;                                            // the mapping parsed: loads go through
            ResMgr.Instance.LoadGameObjectAsset("config", "placeholder", go => loaded = go);
            PlayerLoop.Run(5);
            Assert.NotNull(loaded);
            Assert.Same(LuaScriptMgr.Instance, gameMgr.LuaMgr);                  // Lua started and FirstBind bound
            Assert.NotNull(LuaScriptMgr.Instance.GetLuaTable("UIManager"));
        }
        finally
        {
            Object.DestroyImmediate(ui);
            Object.DestroyImmediate(game);
            var root = GameObject.Find("GameUIRoot");                            // UIManager's own, for the login step's prompt
            if (root != null) Object.DestroyImmediate(root);
            if (LuaScriptMgr.Instance != null) LuaScriptMgr.Instance.Destroy();
        }
    }
}
