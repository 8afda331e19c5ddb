using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

// The game started as `Host.exe --server` starts it: VersionCheck's copy of the tables, the first scene (StartedGame)
// until its tables are loaded, BattleConfig beside it and the scenes "Battle" and "SeaBattle" watched, then the login
// to the game-server stand-in (its shipped data, or the files given) played until ready holds and the city's main screen
// stands (it opens once the player's data is ready, and UIManager opens no page while it opens) or 5 s have gone.
// Dispose leaves a battle entered and takes it all down.
sealed class ServerGame : IDisposable
{
    public readonly GameServerStandIn Server;
    public readonly GameMgr Game;
    public readonly LocalPlayerInfoData Player;
    readonly GameObject m_Check, m_Config;

    public ServerGame(Func<LocalPlayerInfoData, bool> ready, params string[] files)
    {
        Server = new GameServerStandIn(files);
        try
        {
            m_Check = new GameObject("VersionCheck");
            VersionCheck check = m_Check.AddComponent<VersionCheck>();
            for (int i = 0; i < 60 && !check.Ready; i++) PlayerLoop.Step();
            Game = StartedGame.Start();
            for (int i = 0; i < 60 && !DataMgr.Instance.LoadedLocalCfg; i++) PlayerLoop.Step();
            if (BattleConfig.Instance == null) m_Config = new GameObject("BattleConfig", typeof(BattleConfig));   // as the Host makes it
            BattleScene.Watch();
            SeaBattleScene.Watch();
            Player = Game.LocalPlayerInfo;
            // kept as --server keeps it (with the server type the Lua boot set): a relogin logs in to it again
            Program.KeepServer("127.0.0.1", Server.Port.ToString());
            Game.ConnectGateway("127.0.0.1", "127.0.0.1", Server.Port);
            Game.Login();
            PlayUntil(() => ready(Player) && UIManager.Instance.CurrentScreen != null);   // the login lands under the city's main screen
        }
        catch
        {
            Dispose();                                                         // xunit calls no Dispose when a constructor throws
            throw;
        }
    }

    // Plays frames, a little apart so the replies can come in, until done or the time has gone; whether done.
    public static bool PlayUntil(Func<bool> done, int ms = 5000)
    {
        for (var clock = Stopwatch.StartNew(); !done() && clock.ElapsedMilliseconds < ms; Thread.Sleep(5)) PlayerLoop.Step();
        return done();
    }

    // Whether the battle's field is fighting.
    public static bool Fighting()
    {
        return BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null && BattleSystemNew.Instance.Battle.CurrentBattleField != null
            && BattleSystemNew.Instance.Battle.CurrentBattleField.CurrentState == LogicBattleFieldStateType.Fighting;
    }

    // Whether the way back has ended: the loading screen (603) has given way to the screen opened in its place.
    public static bool BackFromTheLoadingScreen()
    {
        return UIManager.Instance.OpeningScreen == null && UIManager.Instance.CurrentScreen is UIBaseScreen screen && !(screen is UILoadingScreen);
    }

    public void Dispose()
    {
        typeof(GameMgr).Assembly.GetType("ChatDataMgr").GetMethod("Dispose").Invoke(null, null);   // the chat the login started (internal), before the client, as QuitGame does
        SelreNo.Client.Instance.Close();
        SelreNo.Client.Instance.Dispose();
        BattleShareData.ShutdownBattle();                                      // a battle entered is left
        TaskMgr.Instance.Dispose();                                            // the tasks go with the player, as QuitGame drops them
        BadgeManager.Instance.Dispose();                                       // and the badges
        foreach (var name in new[] { "BattleSystem", "BattleSceneLoader", "SeaBattleSceneLoader" }) Object.DestroyImmediate(GameObject.Find(name));
        if (Game != null) StartedGame.Stop(Game);
        Object.DestroyImmediate(m_Check);
        Object.DestroyImmediate(m_Config);
        UnityEngine.SceneManagement.SceneManager.LoadScene("loading");         // and its scene, as the way back leaves it: the next start's
        PlayerLoop.Step();                                                     // watch would start the battle still held in "Battle"
        Server.Dispose();
    }
}
