using System;
using System.IO;
using System.Reflection;
using SplashServers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static ServerGame;

// The splash scene's jobs against the stand-ins of stubs/SplashServers on free loopback ports: the gateway's auth and
// server list on the server list page and the login to the server chosen there, the update that lands in Patch/, and
// a refused auth. The game's persistent folder (Patch/) is a
// folder of the test's own.
[Collection("PlayerLoop")]
public class SplashTests : IDisposable
{
    readonly string m_Home = Path.Combine(Path.GetTempPath(), "splash-tests-" + Guid.NewGuid().ToString("N"));
    readonly string m_OldHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    UpdateServer m_Http;
    GatewayServer m_Gateway;

    public SplashTests()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_Home);
        ReadPersistentPathAgain();
    }

    public void Dispose()
    {
        m_Gateway?.Stop();
        m_Http?.Stop();
        LORLERENDataMgr.Instance.Reset();
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_OldHome);
        ReadPersistentPathAgain();
        Directory.Delete(m_Home, true);
    }

    // Platform reads Application.persistentDataPath once.
    static void ReadPersistentPathAgain()
    {
        var flags = BindingFlags.Static | BindingFlags.NonPublic;
        typeof(Platform).GetField("m_persistentDataPath", flags).SetValue(null, string.Empty);
        typeof(Platform).GetField("m_strDocPath", flags).SetValue(null, string.Empty);
        typeof(Platform).GetField("mbInitialized", flags).SetValue(null, false);
    }

    // The gateway first in LORLERENDataMgr's list, as FetchLORLERENConfig.DownloadCfg puts it.
    void StartServers(string dataDir)
    {
        m_Http = new UpdateServer(dataDir, 0);
        m_Gateway = new GatewayServer(dataDir, 0, m_Http.BaseUrl);
        m_Http.Start();
        m_Gateway.Start();
        m_Http.GatewayPort = m_Gateway.Port;
        LORLERENDataMgr.Instance.InsertCfg(new stLORLERENCfg("127.0.0.1", "127.0.0.1", m_Gateway.Port), 0);
    }

    // VersionCheck as SplashScreen starts it: once Ready.
    static VersionCheck StartVersionCheck()
    {
        VersionCheck check = SplashScene.CreateVersionCheck();
        Assert.True(PlayUntil(() => check.Ready));
        check.StartUpdate();
        return check;
    }

    // With no server kept, the Lua boot asks the gateway for the lists and opens the server list page, where the gateway
    // stays connected while the player lingers (its heartbeats answered, past the client's ten-second timeout); the player's
    // choice is kept (with the channel's server type, so it is LocalPlayerInfo.CurServer) and logged in to.
    [Fact]
    public void TheServerListPageShowsTheGatewaysServersAndTheChosenOneIsLoggedInTo()
    {
        const string first = "ServerListUIPage/ImgContent/GridServerContent/itemContent0";
        var gameServer = new GameServerStandIn();
        string data = Path.Combine(m_Home, "gateway");
        Directory.CreateDirectory(Path.Combine(data, "www"));
        foreach (string file in new[] { "servers.json", "www/sever_recommed", "www/get_user_server" })
            File.WriteAllText(Path.Combine(data, file),
                File.ReadAllText(Path.Combine(SplashServers.Program.DataDir, file)).Replace("\"30010\"", "\"" + gameServer.Port + "\""));
        StartServers(data);
        var check = new GameObject("VersionCheck").AddComponent<VersionCheck>();   // the Host's plain start
        Assert.True(PlayUntil(() => check.Ready));
        check.UnRegisterEvent();
        GameMgr game = FirstScene.Create();
        try
        {
            UIServerList list = null;
            Assert.True(PlayUntil(() => (list = UIManager.Instance.CurrentPage as UIServerList) != null && list.IsShow &&
                                        list.FindElement<Text>(first + "/LblServerName").text != string.Empty));
            Assert.Equal("127.0.0.1", list.FindElement<Text>(first + "/LblServerName").text);
            float idle = Time.realtimeSinceStartup;
            Assert.True(PlayUntil(() => Time.realtimeSinceStartup > idle + 15f, 20000));
            Assert.True(LORLERENDataMgr.Instance.Connected);
            Assert.True(LORLEREN.Net.Simple.SimpleRPC.Instance.DelayTime >= 0f);  // a heartbeat went and was answered

            list.FindElement<Toggle>(first).isOn = true;                          // the player's choice
            Assert.True(PlayUntil(() => game.Logined));
            Assert.Equal(gameServer.Port.ToString(), ServerData.GetLocalCurServerData().ServerPort);
            Assert.Equal("1", game.LocalPlayerInfo.CurServer.ServerID);
            Assert.Equal("Captain", game.LocalPlayerInfo.NickName);
        }
        finally
        {
            SelreNo.Client.Instance.Close();
            SelreNo.Client.Instance.Dispose();
            StartedGame.Stop(game);
            UnityEngine.Object.DestroyImmediate(check.gameObject);
            PlayerPrefs.DeleteAll();                                               // the kept server goes with this home
            gameServer.Dispose();
        }
    }

    [Fact]
    public void AnUpdateDownloadsOneBundleIntoPatchAndResMgrLoadsTheNewOne()
    {
        StartServers(SplashServers.Program.DataDir);
        Scene splash = SceneManager.GetActiveScene();
        StartVersionCheck();
        Assert.True(PlayUntil(() => SceneManager.GetActiveScene() != splash));     // DoCheckingEnding
        Assert.Equal("init", SceneManager.GetActiveScene().name);

        Assert.True(File.Exists(Platform.DocumentPath + "Patch/language/chinese/strings.bin"));
        Assert.StartsWith("assetbundles#1.3.1.2:", File.ReadAllText(Platform.DocumentPath + "Patch/assetsmapping.ab").TrimStart('\uFEFF'));
        Assert.Equal("1.3.1.2", ChannelsConfig.VERSION_ASSETBUNDLE);

        var game = new GameObject("GameMgr");
        var res = game.AddComponent<ResMgr>();
        try
        {
            bool loaded = false;
            res.StartCoroutine(Load(res, () => loaded = true));
            Assert.True(PlayUntil(() => loaded, 1000));
            TextAsset strings = res.LoadTextAsset("language/chinese/strings", "strings.json.bytes");
            Assert.Contains("\"MSG_LABEL_UPDATE\"", strings.text);               // only the update's bundle has it
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(game);
        }
    }

    static System.Collections.IEnumerator Load(ResMgr res, Action done)
    {
        yield return res.StartCoroutine(res.LoadCommonAsset("language/chinese/strings"));
        done();
    }

    [Fact]
    public void ARefusedAuthEndsInTheClientsNetworkErrorPromptAndItsOkQuits()
    {
        string data = Path.Combine(m_Home, "refusing");
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "servers.json"), "{\"key\": \"k\", \"versions\": [\"0.0.0\"], \"server_info\": []}");
        StartServers(data);
        Scene splash = SceneManager.GetActiveScene();
        VersionCheck check = StartVersionCheck();
        Transform prompt = check.transform.Find("UpdatePage/UpdatePrompt");
        try
        {
            Assert.True(PlayUntil(() => prompt.gameObject.activeSelf));
            Assert.Equal(MLManager.GetString("MSG_NET_ERRORMESSAGE"), prompt.Find("LblContent").GetComponent<Text>().text);
            Assert.Equal(string.Empty, LoginParams.SIGN_KEY_SERVERLIST);
            PlayerLoop.Run(60);
            Assert.Equal(splash, SceneManager.GetActiveScene());                  // no way on into the game

            prompt.Find("BtnOk").GetComponent<Button>().onClick.Invoke();
            Assert.True(PlayerLoop.QuitRequested);
        }
        finally
        {
            typeof(PlayerLoop).GetProperty("QuitRequested").GetSetMethod(true).Invoke(null, new object[] { false });
            UnityEngine.Object.DestroyImmediate(check.gameObject);
        }
    }
}
