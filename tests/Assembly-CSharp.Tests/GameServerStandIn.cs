using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

// The game-server stand-in (stubs/GameServer) under Mono on a free loopback port, as the README's --server start runs
// it: with the data it ships, or the files given (GameServer.exe PORT [METHODS_FILE [PLAYER_FILE]]). Heard holds what
// it prints once it listens: each call it answers and each push it sends.
class GameServerStandIn : IDisposable
{
    public readonly int Port;
    public readonly List<string> Heard = new List<string>();
    readonly Process m_Process;

    public GameServerStandIn(params string[] files)
    {
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        Port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        var args = new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameServer.exe"), Port.ToString() }.Concat(files);
        m_Process = Process.Start(new ProcessStartInfo("mono", string.Join(" ", args.Select(a => "\"" + a + "\"")))
            { UseShellExecute = false, RedirectStandardOutput = true });
        while (!m_Process.StandardOutput.ReadLine().Contains("listening")) { }
        new Thread(() => { for (string line; (line = m_Process.StandardOutput.ReadLine()) != null;) lock (Heard) Heard.Add(line); }) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        if (!m_Process.HasExited) m_Process.Kill();
    }
}
