using System;
using System.IO;
using System.Reflection;
using SelreNo;
using Xunit;

// Login, pushes and the SDK's pay through the project's own SelreNo.Client and GameMgr, started as `Host.exe --server`
// starts it (ServerGame) against the game-server stand-in (stubs/GameServer) answering from the files the test gives it.
[Collection("PlayerLoop")]
public class LoginTests : IDisposable
{
    const string Methods = "{\"remoteMethods\":[],\"pushMethods\":[{\"name\":\"sync_send_user_info_list\",\"responseData\":[0]}]}";

    ServerGame m_Started;
    string m_Dir = Path.Combine(Path.GetTempPath(), "LoginTests" + Guid.NewGuid().ToString("N"));

    // The player's login status as the stand-in answers it; the game played until ready.
    GameMgr StartGame(int status, Func<LocalPlayerInfoData, bool> ready, string methods = Methods)
    {
        Directory.CreateDirectory(m_Dir);
        string player = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "player.json"));
        File.WriteAllText(Path.Combine(m_Dir, "player.json"), player.Replace("\"status\": 0", "\"status\": " + status));
        File.WriteAllText(Path.Combine(m_Dir, "methods.json"), methods);
        m_Started = new ServerGame(ready, Path.Combine(m_Dir, "methods.json"), Path.Combine(m_Dir, "player.json"));
        return m_Started.Game;
    }

    static GeminiClientStatus Status()
    {
        return (GeminiClientStatus)typeof(Client).GetField("m_eStatus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Client.Instance);
    }

    // The login fills the player from its reply, and the push after it (sync_send_user_info_list [0]) reaches the method
    // the player registered for it.
    [Fact]
    public void LoginFillsThePlayerFromTheReplyAndThePushAfterItReachesThePlayersMethod()
    {
        GameMgr game = StartGame(0, player => Status() == GeminiClientStatus.LOGINED && player.GotJack);

        Assert.Equal(GeminiClientStatus.LOGINED, Status());
        Assert.True(game.Logined);
        Assert.True(game.rpc.IsLogined);
        LocalPlayerInfoData player = game.LocalPlayerInfo;
        Assert.Equal("Captain", player.NickName);
        Assert.Equal(101, player.Cid);
        Assert.Equal(5000, player.Gold);
        Assert.Equal(16, player.Token.Length);                              // the session key the stand-in handed out
        Assert.Equal(player.Token, game.rpc.SessionKey);
        Assert.True(player.GotJack);                                        // the push
    }

    // Calls sent one after another while their replies come in on the client's listener thread, which takes each call off
    // the pending list as the main thread adds the next: every call's callback is called.
    [Fact]
    public void EveryCallSentWhileRepliesComeInReachesItsCallback()
    {
        GameMgr game = StartGame(0, player => Status() == GeminiClientStatus.LOGINED && player.GotJack);
        int answered = 0;
        for (int i = 0; i < 5000; i++) game.rpc.Call("explore_get_explore_count", (object)null, response => answered++);
        Assert.True(ServerGame.PlayUntil(() => answered == 5000, 20000));
    }

    [Fact]
    public void FailedLoginStatusEndsInTheClientsFailedState()
    {
        bool failed = false;
        GameMgr game = StartGame((int)LoginStatus.FAILED, player => (failed |= Status() == GeminiClientStatus.LOGINFAILED) && Status() == GeminiClientStatus.BROKEN);

        Assert.True(failed);
        Assert.Equal(GeminiClientStatus.BROKEN, Status());                  // and the connection closed
        Assert.False(game.Logined);
        Assert.False(game.rpc.IsLogined);
    }

    // The charge page's pay (VIP.RequestBuyRecharge) where the channel pays through the SDK (TpSdk, which only this test
    // sets) and the server gives the order (this test's reply; the shipped stand-in gives none): the order goes to the
    // SDK stand-in, which answers unpaid (AlrelixSDK.OnPayFail, status 41); no credits come.
    [Fact]
    public void AChargePaidThroughTheSdkStandInIsUnpaidAndBringsNoCredits()
    {
        GameMgr game = StartGame(0, player => player.DataReady, "{\"remoteMethods\":[{\"name\":\"get_recharge_credits_orderID\",\"retCode\":0,\"responseData\":[\"order-1\",600,\"\"]}],\"pushMethods\":[]}");
        int credits = game.LocalPlayerInfo.Credit;
        ChannelsConfig.SDK_TOOLS = eSdkTools.TpSdk;
        try
        {
            game.LocalPlayerInfo.VIP.RequestBuyRecharge(1, 0);
            Assert.True(ServerGame.PlayUntil(() => AlrelixSDK.Instance.SDKStatus == 41));
            ServerGame.PlayUntil(() => false, 200);
            Assert.Equal(credits, game.LocalPlayerInfo.Credit);
        }
        finally
        {
            ChannelsConfig.SDK_TOOLS = eSdkTools.NONE;
        }
    }

    // The way back in after a lost connection, logged in on the stand-in's shipped data under the city's main screen: the
    // client's network prompt (GameMgr.PopConnectLostDlg, as ConnectionLost opens it) and its button once the fade-in has
    // ended, as its clip ends it: its callback (the client's OnClickRelogin) logs in again to the kept server with a fresh
    // login, and the main screen (102) stands again.
    [Fact]
    public void TheNetworkPromptsButtonLogsInAgainUnderTheCitysMainScreen()
    {
        m_Started = new ServerGame(player => player.DataReady);
        GameMgr game = m_Started.Game;
        Assert.Equal(102, UIManager.Instance.CurrentScreen.PageID);
        string token = game.LocalPlayerInfo.Token;
        game.PopConnectLostDlg();
        UIDialogOkPage prompt = null;
        Assert.True(ServerGame.PlayUntil(() => (prompt = UIManager.Instance.CurrentPage as UIDialogOkPage) != null && prompt.IsShow));
        Assert.True(UIManager.Instance.IsNetworkWarningPopup);
        prompt.NotifyAnimEnd();
        prompt.FindElement<UnityEngine.UI.Button>("PopupOnlyOK/GrpFrame/BtnOK").onClick.Invoke();
        System.Threading.Thread.Sleep(100);   // the next frames come a few frame times later, as the Host plays them (the closed
                                              // connection's listener thread ends meanwhile; PlayUntil plays frames 5 ms apart)

        Assert.True(ServerGame.PlayUntil(() => game.Logined && game.LocalPlayerInfo.Token != token && UIManager.Instance.CurrentScreen != null));
        Assert.False(UIManager.Instance.IsNetworkWarningPopup);
        Assert.False(game.IsRelogining);
        Assert.Equal(game.LocalPlayerInfo.Token, game.rpc.SessionKey);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.OpeningScreen == null));
        Assert.Equal(102, UIManager.Instance.CurrentScreen.PageID);
    }

    public void Dispose()
    {
        if (m_Started != null) m_Started.Dispose();
        if (Directory.Exists(m_Dir)) Directory.Delete(m_Dir, true);
    }
}
