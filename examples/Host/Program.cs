// The start: does Unity's part for the game's start class GameMgr, as the first scene does (no scene file):
// it creates the objects the start reaches by name and cannot create itself, then plays the engine stand-in's
// player loop, one frame per frame time, until Application.Quit or for the frames ("300") or seconds ("10s")
// given on the command line. The game's own log (Log, Debug.Log) goes to the console.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        // "--systable": remakes the shipped system table from its rows (examples/Host/SysTable.cs).
        if (args.Length > 0 && args[0] == "--systable") return SysTable.Make(args.Length > 1 ? args[1] : "build/systable");
        // --splash: the splash scene's version check, server list and update first, against the stand-ins of
        // stubs/SplashServers (SplashScene.cs); the scene below is then the "init" scene it loads when the check ends.
        bool splash = args.Length > 0 && args[0] == "--splash";
        if (splash) args = args.Skip(1).ToArray();

        int frames = int.MaxValue;
        double seconds = double.MaxValue;
        if (args.Length > 0 && !(args[0].EndsWith("s") ? double.TryParse(args[0].TrimEnd('s'), out seconds) : int.TryParse(args[0], out frames)))
        {
            Console.Error.WriteLine("usage: Host.exe [--splash] [frames | seconds followed by s]");
            return 2;
        }
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; Application.Quit(); };

        // The first scene (FirstScene.cs): GameMgr with ResMgr, GameUIRoot with UIManager and its children, MusicMgr.
        Action firstScene = () => FirstScene.Create();
        if (splash) SplashScene.Create(firstScene); else firstScene();

        // The first scene's VersionCheck (unless a scene already holds one): its Start copies the shipped system
        // table to Patch/sysconfig.
        if (GameObject.Find("VersionCheck") == null) new GameObject("VersionCheck").AddComponent<VersionCheck>();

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
}
