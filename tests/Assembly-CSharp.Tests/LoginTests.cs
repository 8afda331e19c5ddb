using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using SelreNo;
using UnityEngine;
using Xunit;

// Login, calls and pushes through the project's own SelreNo.Client and GameMgr, against the game-server stand-in
// (stubs/GameServer) run under Mono on a free loopback port, answering from the files the test gives it.
[Collection("PlayerLoop")]
public class LoginTests : IDisposable
{
    const string Methods = "{\"remoteMethods\":[{\"name\":\"get_mail_list\",\"retCode\":0,\"responseData\":[[7,\"welcome aboard\"]]}]," +
                           "\"pushMethods\":[{\"name\":\"sync_send_user_info_list\",\"responseData\":[0]}]}";

    GameServerStandIn m_Server;
    GameMgr m_Game;
    string m_Dir = Path.Combine(Path.GetTempPath(), "LoginTests" + Guid.NewGuid().ToString("N"));

    GameMgr StartGame(int status)
    {
        Directory.CreateDirectory(m_Dir);
        string player = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "player.json"));
        File.WriteAllText(Path.Combine(m_Dir, "player.json"), player.Replace("\"status\": 0", "\"status\": " + status));
        File.WriteAllText(Path.Combine(m_Dir, "methods.json"), Methods);
        m_Server = new GameServerStandIn(Path.Combine(m_Dir, "methods.json"), Path.Combine(m_Dir, "player.json"));

        GameMgr game = m_Game = StartedGame.Start();
        game.ConnectGateway("127.0.0.1", "127.0.0.1", m_Server.Port);
        game.Login();
        return game;
    }

    static GeminiClientStatus Status()
    {
        return (GeminiClientStatus)typeof(Client).GetField("m_eStatus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Client.Instance);
    }

    // Plays frames, a little apart so the replies can come in, until done or 5 s have gone.
    static void PlayUntil(Func<bool> done)
    {
        for (var clock = Stopwatch.StartNew(); !done() && clock.ElapsedMilliseconds < 5000; Thread.Sleep(10)) PlayerLoop.Step();
    }

    [Fact]
    public void LoginFillsThePlayerFromTheReplyAndTheClientIsLoggedIn()
    {
        GameMgr game = StartGame(0);
        PlayUntil(() => Status() == GeminiClientStatus.LOGINED);

        Assert.Equal(GeminiClientStatus.LOGINED, Status());
        Assert.True(game.Logined);
        Assert.True(game.rpc.IsLogined);
        LocalPlayerInfoData player = game.LocalPlayerInfo;
        Assert.Equal("Captain", player.NickName);
        Assert.Equal(101, player.Cid);
        Assert.Equal(5000, player.Gold);
        Assert.Equal(16, player.Token.Length);                              // the session key the stand-in handed out
        Assert.Equal(player.Token, game.rpc.SessionKey);
    }

    [Fact]
    public void DesCallGetsTheReplyTheServerReadFromItsMethodsFile()
    {
        GameMgr game = StartGame(0);
        PlayUntil(() => Status() == GeminiClientStatus.LOGINED);
        JSONObject reply = null;
        game.rpc.DesCall("get_mail_list", new object[] { 1 }, r => reply = r);
        PlayUntil(() => reply != null);

        Assert.Equal("[0,[[7,\"welcome aboard\"]]]", reply.Print(false));
    }

    [Fact]
    public void PushAfterLoginReachesTheMethodThePlayerRegistered()
    {
        GameMgr game = StartGame(0);
        PlayUntil(() => game.LocalPlayerInfo.GotJack);

        Assert.True(game.LocalPlayerInfo.GotJack);                          // sync_send_user_info_list [0]
    }

    [Fact]
    public void FailedLoginStatusEndsInTheClientsFailedState()
    {
        GameMgr game = StartGame((int)LoginStatus.FAILED);
        bool failed = false;
        PlayUntil(() => (failed |= Status() == GeminiClientStatus.LOGINFAILED) && Status() == GeminiClientStatus.BROKEN);

        Assert.True(failed);
        Assert.Equal(GeminiClientStatus.BROKEN, Status());                  // and the connection closed
        Assert.False(game.Logined);
        Assert.False(game.rpc.IsLogined);
    }

    public void Dispose()
    {
        Client.Instance.Close();
        Client.Instance.Dispose();
        if (m_Game != null) StartedGame.Stop(m_Game);
        if (m_Server != null) m_Server.Dispose();
        if (Directory.Exists(m_Dir)) Directory.Delete(m_Dir, true);
    }
}
