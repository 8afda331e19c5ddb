using UnityEngine;

// The game started on the Host's first scene (FirstScene), as examples/Host starts it: GameStart plays until Lua is
// up (GameMgr.LuaMgr), then a few frames more. Stop takes the first scene down again and closes Lua.
static class StartedGame
{
    public static GameMgr Start()
    {
        GameMgr gameMgr = FirstScene.Create();
        for (int i = 0; i < 30 && gameMgr.LuaMgr == null; i++) PlayerLoop.Step();
        PlayerLoop.Run(5);
        return gameMgr;
    }

    public static void Stop(GameMgr gameMgr)
    {
        foreach (var name in new[] { "GameUIRoot", "MusicMgr" }) Object.DestroyImmediate(GameObject.Find(name));
        Object.DestroyImmediate(gameMgr.gameObject);
        if (LuaScriptMgr.Instance != null) LuaScriptMgr.Instance.Destroy();
    }
}
