using System.Threading;
using SplashServers;
using UnityEngine;
using UnityEngine.UI;

// The game started on the Host's first scene (FirstScene), as examples/Host starts it: GameStart plays until Lua is
// up (GameMgr.LuaMgr), then a few frames more. With no game server kept, the Lua boot opens the server list page:
// a gateway stand-in of its own (stubs/SplashServers, on a free port, first in LORLERENDataMgr's list) answers it,
// and the start plays until the page shows, then closes it as a player would who chooses none. Stop takes the first scene and the gateway down again and closes Lua.
static class StartedGame
{
    static GatewayServer s_Gateway;

    public static GameMgr Start()
    {
        s_Gateway = new GatewayServer(SplashServers.Program.DataDir, 0, string.Empty);
        s_Gateway.Start();
        LORLERENDataMgr.Instance.InsertCfg(new stLORLERENCfg("127.0.0.1", "127.0.0.1", s_Gateway.Port), 0);
        foreach (var check in Object.FindObjectsOfType<VersionCheck>()) check.UnRegisterEvent();   // its check has ended, as the Host's
        GameMgr gameMgr = FirstScene.Create();
        for (int i = 0; i < 30 && gameMgr.LuaMgr == null; i++) PlayerLoop.Step();
        for (int i = 0; i < 400 && !gameMgr.IsOffline && !(UIManager.Instance.CurrentPage is UIServerList && UIManager.Instance.CurrentPage.IsShow); i++)
        {
            PlayerLoop.Step();
            Thread.Sleep(10);
        }
        var list = UIManager.Instance.CurrentPage as UIServerList;
        if (list != null) list.FindElement<Button>("ServerListUIPage/ImgFrame/BtnClose").onClick.Invoke();   // no server chosen
        PlayerLoop.Run(5);
        return gameMgr;
    }

    public static void Stop(GameMgr gameMgr)
    {
        // A closed page stays in UIManager's pool with its listeners; the server list's would answer the next start's lists,
        // a shop page the next start's shop list.
        if (UIManager.Instance.CurrentScreen != null) UIManager.Instance.CurrentScreen.Close(null);   // its listeners go on close (a battle's screen)
        foreach (var page in Object.FindObjectsOfType<UIBasePage>()) page.Dispose();
        UIMessage.Instance.Dispose();   // as the game's quit: its popups hang under the UIManager that goes here
        foreach (var name in new[] { "GameUIRoot", "MusicMgr" }) Object.DestroyImmediate(GameObject.Find(name));
        Object.DestroyImmediate(gameMgr.gameObject);
        if (LuaScriptMgr.Instance != null)
        {
            KeywordsMgr.Instance.Dispose();   // as the game's quit (GameMgr.QuitGame): its Lua table goes before the Lua state
            EffectUtility.Dispose();          // and EffectUtility's (its sounds)
            EventMgr.Instance.Dispose();      // so do the Lua listeners it holds (the guide's)
            LuaScriptMgr.Instance.Destroy();
        }
        if (s_Gateway != null) s_Gateway.Stop();
        s_Gateway = null;
        PlayerPrefs.DeleteAll();   // a login keeps its server (LocalPlayerInfo.Save, CurServer the recommended one): the next start is a fresh one
    }
}
