// The start: does Unity's part for the game's start class GameMgr, as the first scene does (no scene file):
// it creates the objects the start reaches by name and cannot create itself, then plays the engine stand-in's
// player loop, one frame per frame time, until Application.Quit or for the frames ("300") or seconds ("10s")
// given on the command line. The game's own log (Log, Debug.Log) goes to the console.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
    static int Main(string[] args)
    {
        // "--systable": remakes the shipped system table from its rows (examples/Host/SysTable.cs).
        if (args.Length > 0 && args[0] == "--systable") return SysTable.Make(args.Length > 1 ? args[1] : "build/systable");
        // --splash: the splash scene's version check, server list and update first, against the stand-ins of
        // stubs/SplashServers (SplashScene.cs); the scene below is then the "init" scene it loads when the check ends.
        bool splash = args.Length > 0 && args[0] == "--splash";
        if (splash) args = args.Skip(1).ToArray();
        bool dungeon = args.Contains("--dungeon");
        args = args.Where(a => a != "--dungeon").ToArray();

        // --server HOST:PORT (the game-server stand-in, stubs/GameServer) is kept through ServerData before the start,
        // as picking a server from the list keeps it; the Lua boot logs in to the kept server.
        int at = Array.IndexOf(args, "--server");
        if (at >= 0 && at + 1 < args.Length)
        {
            string[] server = args[at + 1].Split(':');
            ServerData.NetType = Constants.SERVER_TYPE;  // kept with the server, as the Lua boot sets it before a choice
            KeepServer(server[0], server[1]);
            args = Array.FindAll(args, a => a != "--server" && a != args[at + 1]);
        }
        int frames = int.MaxValue;
        double seconds = double.MaxValue;
        if (args.Length > 0 && !(args[0].EndsWith("s") ? double.TryParse(args[0].TrimEnd('s'), out seconds) : int.TryParse(args[0], out frames)))
        {
            Console.Error.WriteLine("usage: Host.exe [--splash] [--server HOST:PORT [--dungeon]] [frames | seconds followed by s]");
            return 2;
        }
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; Application.Quit(); };

        // The first scene (FirstScene.cs): GameMgr with ResMgr, GameUIRoot with UIManager and its children, MusicMgr.
        Action firstScene = () => FirstScene.Create();
        if (splash) SplashScene.Create(firstScene);
        else
        {
            // The first scene's VersionCheck: its Start copies the shipped system table to Patch/sysconfig, which the
            // start's BindLua (Lua Main) then loads; the game's objects follow once it is ready, as after the check.
            var check = new GameObject("VersionCheck").AddComponent<VersionCheck>();
            for (int i = 0; i < 300 && !check.Ready; i++) PlayerLoop.Step();
            check.UnRegisterEvent();  // the check has ended (it does so when it loads "init"): the gateway's answers are the game's
            firstScene();
        }
        // The scene "Battle": its objects when the loading screen loads it (BattleScene.cs); with --dungeon, the first
        // dungeon once logged in.
        BattleScene.Watch();
        SeaBattleScene.Watch();
        if (dungeon) BattleScene.EnterFirstDungeon();
        // The first scene's BattleConfig (kept across scenes; the scene "Battle" makes none while one stands): the heroes
        // that the player's sync makes read it before any battle (BaseSkill.GetSkillLocks).
        if (BattleConfig.Instance == null) new GameObject("BattleConfig").AddComponent<BattleConfig>();

        var clock = Stopwatch.StartNew();
        double due = 0;
        int frame = 0;
        for (; frame < frames && clock.Elapsed.TotalSeconds < seconds && !PlayerLoop.QuitRequested; frame++)
        {
            PlayerLoop.Step();
            due += PlayerLoop.FrameTime;
            int wait = (int)((due - clock.Elapsed.TotalSeconds) * 1000);
            if (wait > 0) Thread.Sleep(wait);
        }
        Console.WriteLine("Host: {0} frames played{1}", frame, PlayerLoop.QuitRequested ? ", Application.Quit called" : "");
        PlayerLoop.ApplicationQuit();
        return 0;
    }

    // Keeps HOST:PORT as the game server chosen (ServerData.SaveServerData), as picking it from the server list keeps it;
    // the Lua boot, and a relogin, log in to the kept server.
    public static void KeepServer(string host, string port)
    {
        new ServerData(new JSONObject(string.Format("{{\"server_id\":\"100\",\"server_name\":\"{0}:{1}\",\"server_ip\":\"{0}\"," +
            "\"server_domain\":\"{0}\",\"server_port\":\"{1}\",\"server_memo\":\"\",\"server_state\":\"\"}}", host, port))).SaveServerData();
    }
}
