using SelreNo;
using quicksdk;
using quamevo;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class GameMgr : MonoBehaviour, ISelreNoListener
{
public Client rpc;
public RPCCallRecord rpcCallRecord;
public bool IsEditorMode = false;
public bool IsShowedLogin = false;
public int ServerErrorCode = -1;

// 游戏屏幕ID
public const int LoginScreenId = 500;

private static GameMgr m_Instance;
public static GameMgr Instance {
    get { return m_Instance; }
}

private string m_OssNoticeServerTime;
public string OssNoticeServerTime {
    get { return m_OssNoticeServerTime; }
    set { m_OssNoticeServerTime = value; }
}

private bool mGamePlaying = false;
private bool mLoginServer = false;
private bool mDoingTutorial = false;
private bool mStopTutorial = false;
private bool mLoginProgress = false;
private bool mSyncDataFromServer = false;
private bool mSyncNecessaryDataFromServer = false;
private bool mSysConfigCheat = false;
private bool mSendSimulatorCheat = false;
private bool mBattlePrepareOk = false;
private LocalPlayerInfoData m_LocalPlayerInfo = null;
public LocalPlayerInfoData LocalPlayerInfo {
    get { return m_LocalPlayerInfo; }
}

private Transform m_UIRoot = null;
private Transform m_Root3D = null;
private Transform m_UIFront = null;
private Transform m_CameraUIRoot = null;
private Transform m_CameraUIFront = null;
private GameObject m_PlotDialogueGo = null;
public Transform Root3D {
    get { return m_Root3D; }
}
public Transform CameraUIFront {
    get { return m_CameraUIFront; }
}
public string ServerDomain { get; set; }
public string ServerIP { get; set; }
public GameObject PlotDialogueGo {
    get { return m_PlotDialogueGo; }
}

public bool IsMobilePlatform {
    get {
#if (UNITY_IOS || UNITY_ANDROID)
        return true;
#else
        return false;
#endif
    }
}
public bool IsShowMonthCard {
    get {
        if (LocalPlayerInfo.VipChargeInfo.MonthCardTables != null && LocalPlayerInfo.VipChargeInfo.MonthCardTables.Count > 0) {
            return true;
        }
        return false;
    }
}
public bool IsShowXiaoWo {
    get {
        return LocalPlayerInfo.LianTongPackage.mIsShow;
    }
}

public bool IsUseSDK {
    get {
        return ChannelsConfig.TpSdk || ChannelsConfig.QuickSdk || ChannelsConfig.QuameVo;
   }
}
public bool UseQQWXSDK {
    get {
        return ChannelsConfig.s_UseQQWXLogin;
    }
}
public static string s_CurPlatform = "YSDK";
public bool UseAlrelixLogin {
    get {
        return false;
    }
}
private GameObject m_UILoading;
public GameObject UILoading {
	get {
		return m_UILoading;
	}
}

private bool m_InBattle;
public bool InBattle {
    get { return m_InBattle; }
    set { m_InBattle = value; }
}
private LuaScriptMgr mLuaMgr;
public LuaScriptMgr LuaMgr {
    get { return mLuaMgr; }
    set { mLuaMgr = value; }
}
private bool mbRegistered = false;
private bool mbRegistering = false;
private bool mbLogined = false;
private bool mbMaxPlayer = false;
private bool mbForbidPlayer = false;
private bool bMaintainServer = false;
private bool m_InStartDungeon = false;
private float mChangeSceneTime = 0;
private float mLastTouchTime = 0f;
public bool InStartDungeon {
    get { return m_InStartDungeon; }
    set { m_InStartDungeon = value; }
}
private bool mbStoryDoing = false;
public bool IsDoingStory {
    get { return mbStoryDoing; }
}
private bool bCancelLineup =false;
private bool mbServerTimeNotify = false;
private bool mbGuildBattleNotify = true;
private float mUpdateInterval = 0f;
private float mPlayingTime = 0f;
private float mLastCheckPlayingTime = 0f;

public float ChangeSceneTime {
    get { return mChangeSceneTime; }
    set { mChangeSceneTime = value; }
}
public int ThirdSDKStatus {
    get {
        if (ChannelsConfig.QuickSdk) {
            return QuickSDKEventHandle.Instance.SDKStatus;
        } else if (ChannelsConfig.QuameVo) {
            return QuameVoEventHandle.Instance.SDKStatus;
        } else if (ChannelsConfig.TpSdk) {
            return AlrelixSDK.Instance.SDKStatus;
        } else {
            return 0;
        }
    }
}
public bool GamePlaying {
    get { return mGamePlaying; }
    set { mGamePlaying = value; }
}
public bool LoginServer {
    get { return mLoginServer; }
    set { mLoginServer = value;}
}
public bool DoingTutorial {
    get { return mDoingTutorial; }
    set { mDoingTutorial = value; }
}
public bool StopTutorial {
    get { return mStopTutorial; }
    set { mStopTutorial = value; }
}
public bool LoginProgress {
    get { return mLoginProgress; }
    set {mLoginProgress = value;}
}
public bool SyncDataFromServer {
    get { return mSyncDataFromServer; }
    set { mSyncDataFromServer = value; }
}
public bool SyncNecessaryDataFromServer {
    get { return mSyncNecessaryDataFromServer; }
    set { mSyncNecessaryDataFromServer = value; }
}
public bool SysConfigCheat {
    get {
        return mSysConfigCheat;
    }
    set {
        mSysConfigCheat = value;
    }
}
public bool PlayingMainCityOnAnim {
    get;
    set;
}
public bool BattlePrepareOk
{
    get { return mBattlePrepareOk; }
    set { mBattlePrepareOk = value; }
}
public bool Banshu {
    get {
#if BAN_SHU
        return true;
#endif
        return false;
    }
}
public bool AppleCheck {
    get {
#if OPEN_APPLECHECK
        return true;
#endif
        return false;
    }
}
public bool IsOffline {
    get {
#if RELEASE_GUEST
        return true;
#else
        return false;
#endif
    }
}
private bool bOfflineOver = false;
public bool OfflineOver {
    get { return bOfflineOver; }
    set { bOfflineOver = value; }
}
public bool WideScreen {
    get { return DeviceInfo.bWideScreen; }
}
public bool Logined {
		get { return mbLogined; }
}
public bool GotServerList {
    get {
        if (LocalPlayerInfo == null || LocalPlayerInfo.AllServerList == null || LocalPlayerInfo.AllServerList.Count <= 0) {
            return false;
        }
        return true;
    }
}
public string CurrentLanguage {
    get { return MLManager.language; }
}
public string UIDeviceName {
    get { return string.Empty;}
}
private string mCurrentUIDeviceName = string.Empty;

/// <summary>
/// 游戏是否变换了 分辨率比，如将960x640 变为 768x512;
/// </summary>
private bool mNeedChangeScale = false;
public bool needChangeScale {
    get {
        return mNeedChangeScale;
    }
    set {
        mNeedChangeScale = value;
    }
}

private void Start()
{
    m_Instance = this;
    LogUtils.EnableLog();
    StartCoroutine(GameStart());
    GameObject.DontDestroyOnLoad(this.gameObject);

    QualitySettings.vSyncCount = 0;
    Application.targetFrameRate = 30;

    Ocean.playing_game = true;
    Screen.sleepTimeout = SleepTimeout.NeverSleep;
    Init();
    mLastTouchTime = Time.time;

    Log.D("[operatingSystem]:{0},[Android]:{1},[MemorySize]:{2},[deviceType]: {3},[deviceName]:{4}", SystemInfo.operatingSystem, "android", SystemInfo.systemMemorySize, SystemInfo.deviceType, SystemInfo.deviceName);
    UploadDeviceInfo();
    StartCoroutine(getNetIpChinaZ());
}

private IEnumerator GameStart()
{
    Log.W("init MLManager...");
    MLManager.Init();

    Log.W("LoadResMapping...");
    yield return StartCoroutine(ResMgr.Instance.LoadResMapping());


    Log.W("LoadConfig...");
    yield return StartCoroutine(ResMgr.Instance.LoadConfig());
    
    Log.W("start LuaMgr...");
    mLuaMgr = new LuaScriptMgr(LuaScriptMgr.LuaPath());
    mLuaMgr.Start();

    if (Constants.NEW_CHECKINGVERSION) {
        LORLERENDataMgr.Instance.Reset();
    }
    
}
public void InitSR() {
    SecurityLayer.Instance.Init();
}
public void InitCacheResPoolMgr()
{
    UIGameObjectPool.PreloadHeroPlatform();
    CacheResPoolMgr.Instance.InitCfg();
    CacheResPoolMgr.Instance.Preload();
}
public void InitChatMgr() {
    ChatDataMgr chatMgr = ChatDataMgr.Instance;
}
private bool m_BindLuaCompleted = false;
public void BindLua() {
    if (!m_BindLuaCompleted && LuaMgr != null) {
        LuaMgr.BindOthers();
        m_BindLuaCompleted = true;
        StartCoroutine(DataMgr.Instance.LoadLocalConfig());
    }
}

public IEnumerator PrepareBasicDataForOffline() {
    //隐藏白天晚上图片
    string bgName = "Background";
    Transform imgBackgroundGo = UIManager.Instance.UIRoot.transform.Find(bgName);
    imgBackgroundGo.gameObject.SetActive(false);

    InitChatMgr();

    BindLua();

    InitCacheResPoolMgr();

    LocalPlayerInfo.InitForOffline();
    LocalPlayerInfo.SceneMgr.RequestOpenNewScene(SceneData.SCENE_TYPE_COMMON, 10001);
    while (LocalPlayerInfo.SceneMgr.IsRequesting) {
        yield return 1;
    }
    LocalPlayerInfo.SceneMgr.RequestSceneList(SceneData.SCENE_TYPE_COMMON);
    while (LocalPlayerInfo.SceneMgr.IsRequesting) {
        yield return 1;
    }
    LocalPlayerInfo.SceneMgr.RequestSceneList(SceneData.SCENE_TYPE_ELITE);
}
public void Dispose() {
    if (m_LocalPlayerInfo != null) {
        m_LocalPlayerInfo.Dispose();
        m_LocalPlayerInfo = null;
    }
    if (LuaScriptMgr.Instance != null) {
        LuaScriptMgr.Instance.Destroy();
    }
}

private void OnDestroy() {
    StopAllCoroutines();
}
public void ConnectGateway(string domain, string ip, int port)
{
    Log.w("ConnectGateway doing...............");
    ServerDomain = domain;
    ServerIP = ip;
    rpc.Initialize(this, domain, ip, port); 
}
#region Login
public enum SDKStatus {
    Login = 40,
    LoginOutFinish = 70
}
public int GetSdkType() {
    return System.Convert.ToInt32(ChannelsConfig.SDK_TOOLS);
}

public void ThirdPlatformLogin() {
    Log.w("Login:{0}", s_CurPlatform);
    if (ChannelsConfig.QuickSdk) {
        quicksdk.QuickSDK.getInstance().login();
    } else if (ChannelsConfig.QuameVo) {
        quamevo.QuameVo.getInstance().login();
    } else if (ChannelsConfig.TpSdk) {
        AlrelixSDK.Instance.login(s_CurPlatform);
    }
}


public string GetChannelId()
{
    return ChannelsConfig.PARTNER_ID;
}
public string GetLanguageVersion()
{
    return "__LANG_CN";
}
public string GetYouwoBundleId()
{
    return "__PLAT_ENGLISH_ORCW";
}

public void Login()
{
    ReadBackgroundTimeout();
    
 
    
    LORLERENDataMgr.Instance.Reset();
    bCancelLineup = false;
    mStopTutorial = false;
    string version = Constants.GetFullVersion();
    string deviceInfo = Constants.GetDeviceInfo();
    
    Log.w("[rpc.login] {0} .{1} .{2}. {3}. {4}. {5} ", deviceInfo, ChannelsConfig.PARTNER_ID, Instance.LocalPlayerInfo.Name, "***",
            version, Instance.LocalPlayerInfo.CurServerId, m_LocalIp);
    rpc.Login(deviceInfo, ChannelsConfig.PARTNER_ID, Instance.LocalPlayerInfo.Name, Instance.LocalPlayerInfo.Session,
         version, Instance.LocalPlayerInfo.CurServerId, Instance.LocalPlayerInfo.LoginExtension, m_LocalIp);
}
#endregion

#region main city
public void InitMainCity() {
    m_Root3D = GameObject.Find("Root3D").transform;
    if(m_Root3D != null && m_Root3D.Find("Dialogue") != null) {
        m_PlotDialogueGo = m_Root3D.Find("Dialogue").gameObject;
    } else {
        m_PlotDialogueGo = null;
    }
}
public bool IsInMainCity {
    get {
        LuaInterface.LuaTable luaTable = (LuaInterface.LuaTable)LuaScriptMgr.Instance.GetLuaTable("MainCity");
        luaTable = (LuaInterface.LuaTable)luaTable["Instance"];
        if (luaTable != null && (bool)luaTable["isMainCity"]) {
            return true;
        }
        return false;
    }
}
#endregion

#region battle scene
public void InitBattleScene() {
    m_Root3D = GameObject.Find("Root3D").transform;
    if(m_Root3D != null && m_Root3D.Find("Dialogue") != null) {
        m_PlotDialogueGo = m_Root3D.Find("Dialogue").gameObject;
    } else {
        m_PlotDialogueGo = null;
    }
}
#endregion

private void Init()
{
    m_LocalPlayerInfo = new LocalPlayerInfoData();
    EventMgr.Instance.AddEventListener((int)GameEvent.EnableUI, new CoreEvent.EventCallback(OnStoryDoing));
    EventMgr.Instance.AddEventListener((int)GameEvent.DoThirdSDKLogin, new CoreEvent.EventCallback(OnDoSDKLogin));
    EventMgr.Instance.AddEventListener((int)GameEvent.DoThirdSDKLoginOut, new CoreEvent.EventCallback(OnDoSDKLoginOut));
    EventMgr.Instance.AddEventListener((int)GameEvent.FINISH_ORDER_SUCCESS, new CoreEvent.EventCallback(OnSdkRechargeSuccess));
    EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELOGIN_OK, OnReloginOk);
    EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_END_ARENA, this.OnArenaBattleEnd);

    UIProtocol.RegisterUIPages();
    TaskMgr.Instance.Initialize();
    GameSettings.Instance.Load();
    
	rpc = SelreNo.Client.Instance;
	rpcCallRecord = RPCCallRecord.Instance;	
    if (ChannelsConfig.TpSdk) {
        string ios_cacher = this.GetCacheIosThirdPlatform();
        if (!string.IsNullOrEmpty(ios_cacher) && s_CurPlatform != ios_cacher) {
            s_CurPlatform = ios_cacher;
        }
    }
}

private void OnStoryDoing(CoreEvent evt) {
    mbStoryDoing = ((int)(double)evt.Data) == 0 ? true : false;
}

#region SDK New
private void OnSdkRechargeSuccess(CoreEvent evt) {
    if (ChannelsConfig.s_CallExcharge && ThirdSDKStatus == (int)SDKStatus.Login) {
        string orderId = (string)evt.Data;
        m_LocalPlayerInfo.RequestExchargeAndroid(orderId);
    }
}

public void SDKRelogin() {
    Log.W("####SDKRelogin");
    
    if (Instance.ThirdSDKStatus == 70) {
        Log.W("####SDKRelogin status {0}", Instance.ThirdSDKStatus);
        Instance.GamePlaying = false;
        if (ChannelsConfig.QuickSdk) {
            quicksdk.QuickSDK.getInstance().login();
        } else if (ChannelsConfig.QuameVo) {
            quamevo.QuameVo.getInstance().login();
        } else if (ChannelsConfig.TpSdk) {
            AlrelixSDK.Instance.login(s_CurPlatform);
        }
    }
}

#region Logout

private void OnDoSDKLogin(CoreEvent evt) {
    if (!Instance.GamePlaying) {
        if (ChannelsConfig.QuickSdk) {
            quicksdk.QuickSDK.getInstance().login();
        } else if (ChannelsConfig.QuameVo) {
            quamevo.QuameVo.getInstance().login();
        } else if (ChannelsConfig.TpSdk) {
            AlrelixSDK.Instance.login(s_CurPlatform);
        }
    }else {
        Instance.GamePlaying = false;
        object[] param = new object[]{(int)GameTipConstants.JUMP_SDK_LOGIN_TYPE_LOGIN, null};
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.GotoScreen, param));
    }
}

private void OnDoSDKLoginOut(CoreEvent evt) {
    Log.W("OnDoSDKLoginOut doing.......");
    if (ChannelsConfig.QuickSdk) {
        quicksdk.QuickSDK.getInstance().logout();
    } else if (ChannelsConfig.QuameVo) {
        quamevo.QuameVo.getInstance().logout();
    } else if (ChannelsConfig.TpSdk) {
        AlrelixSDK.Instance.logout(s_CurPlatform);
    } else {
        HandleLogout();
    }
}

#endregion

#endregion


public void ResetLoginState() {
    ChatDataMgr.Instance.Reset();
    mbMaxPlayer = false;
    mbForbidPlayer = false;
    bMaintainServer = false;
    mbRegistered = false;
    mbRegistering = false;
    mbLogined = false;
    m_InStartDungeon = false;
    rpc.CallReconnect = false;
    rpc.ShutDownServer = false;
    mDoingTutorial = false;
    bPopRelogin = false;
    mSyncDataFromServer = false;
    mSyncNecessaryDataFromServer = false;
    mLostConnected = false;
    rpc.SendingPing = false;
    bCancelLineup = false;
}

public void CancelLineUP()
{
    this.bCancelLineup = true; 
    rpc.SetStateOffLine();
}
#region ISelreNoListener implementation

[NoToLua]public void ConnectionLost(SocketEvent e)
{
    if (e != null) {
        Log.D("socket event: {0}", e.Type);
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CONNECTION_EVENT, (int)e.Type));
    } else {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CONNECTION_EVENT, (int)SocketEventType.CONNECTFAILED));
    }
    if (mbForbidPlayer) {
        rpc.CallReconnect = true;
        rpc.MessageForbidPlayer();
        return;
    }
    if (bMaintainServer) {
        rpc.CallReconnect = true;
        rpc.MessageMaintainServer();
        return;
    }
    
    if (e != null && e.Type == SocketEventType.SESSIONERROR) {
        PopConnectLostDlg();
        return;
    }

    if (e != null && e.Type == SocketEventType.SHUTDOWNSERVER) {
        rpc.CallReconnect = true;
        rpc.MessageMaintainServer();
        return;
    }
    
    UIManager.Instance.ConnectionLost(e);

    UIBaseScreen currentScreen = UIManager.Instance.CurrentScreen;
    if (currentScreen == null) {
        return;
    }
    if (UIManager.Instance.IsNetworkWarningPopup ) {
        return;
    }
    if (!bCancelLineup)
    {
	    if (UIManager.Instance.CurrentScreen != null && UIManager.Instance.CurrentScreen.PageID == GameMgr.LoginScreenId) {
	        if (e != null && e.Type == SocketEventType.CONNECTFAILED && mbLogined) {
	            PopConnectLostDlg(true);
	        } else {
	            PopConnectLostDlg();
	        }
	        return;
	    }
	    
	    if (!LoginServer) {
	        PopConnectLostDlg();
	        return;
	    }
	    
	    if (e != null && (e.Type == SocketEventType.CONNECTFAILED || e.Type == SocketEventType.TIMEOUT)) {
	        PopConnectLostDlg(true);
	    } else {
	        PopConnectLostDlg();
	    }
    }
}

[NoToLua]public void Broken(SocketEvent e)
{
    UIBaseScreen currentScreen = UIManager.Instance.CurrentScreen;
    if (DoingTutorial) {
        rpc.CallReconnect = true;
        rpc.MessageRelogin(false);
        return;
    }
}

public void PopConnectLostDlg(bool reconnect = false)
{
    rpc.CallReconnect = true;
    if (reconnect) {
        rpc.MessageDisConnect();
    }else {
        rpc.MessageRelogin(false);
    }
}


private void GameRegist() {
    string device = "UNKNOW";
    Log.D("[GameRegist]  system: {0} / {1} / {2}", SystemInfo.operatingSystem, SystemInfo.deviceName, SystemInfo.deviceModel);
    device = string.Format("{0}/{1}/{2}", "ANDROID", SystemInfo.deviceModel, SystemInfo.deviceUniqueIdentifier);
    
    if (mbRegistered) {
        Log.D("game login");
        return;
    }
    mbRegistered = true;
    mbRegistering = true;

    rpc.PlayerRegister(1, Instance.LocalPlayerInfo.Name, ChannelsConfig.PARTNER_ID, Instance.LocalPlayerInfo.Session, Instance.LocalPlayerInfo.CurServerId);

    Log.D("[rpc.Register] {0} {1} {2} {3} {4} ", 1, Instance.LocalPlayerInfo.Name, device, "1",
                "***", Instance.LocalPlayerInfo.CurServerId);
}

[NoToLua]public void ConnectionMade()
{
    Log.D("connection made to:{0}", rpc.Peer);
}

[NoToLua]public LoginResult checkAuthenticatation(JSONObject response)
{
    Log.W("res:{0}", response);
    Log.D("[ checkAuthenticatation ]res:{0}", response);
    LoginResult loginResult = new LoginResult();
    if (response != null && response.Count >= 0) {
        int status = (int)response[0].n;
        mbRegistered = true;
        if (status == (int)LoginStatus.REGISTER) {
            mbRegistered = false;
            if (response.Count >= 3) {
                string playerName = response[2].str;
                if (!string.IsNullOrEmpty(playerName)) {
                    Instance.LocalPlayerInfo.Name = playerName;
                }
            }

            if (response.Count >= 4) {
                int checkservertest = response[3].i;
                Instance.LocalPlayerInfo.IsSubmitExaminServer = (checkservertest % 2) == 1;
            }
        } else if (status != (int)LoginStatus.LOGIN) {
            if (status == (int)LoginStatus.LOGINWAITING) {
                mbMaxPlayer = true;
                mbRegistering = false;
                mbRegistered = false;
                mbLogined = false;
                loginResult.status = LoginStatus.LOGINWAITING;

                JSONObject cqinfo = response[1];
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.DE_PLAYQUEUEINFO, cqinfo));
                return loginResult;
            } else if (status == (int)LoginStatus.LOGINFORBID) {
                mbForbidPlayer = true;
            } else if (status == (int)LoginStatus.MAINTAINSERVER) {
                bMaintainServer = true;
            }
            mbRegistering = false;
            mbRegistered = false;
            mbLogined = false;
            loginResult.status = LoginStatus.FAILED;
            return loginResult;
        }
    }

    // 需要重新注册
    if (!mbRegistered && !mbRegistering) {
        loginResult.status = LoginStatus.REGISTER;
        GameRegist();
        // 玩家登录
    } else if (mbRegistered) {
        mbRegistering = false;
        if (!mbLogined) {
            LocalPlayerInfo.OnGameServerLogin(response);
            if (ChannelsConfig.QuickSdk) {
                qkSDKUpdateRole(bJustRegister);
            }
            updateRoleDataType type = (bJustRegister ? updateRoleDataType.ROLE_CREATE : updateRoleDataType.ROLE_LOGIN);
            updateRoleInfo(type);
            if (type == updateRoleDataType.ROLE_LOGIN) {
                updateRoleInfo(updateRoleDataType.ROLE_ENTER_SERVER);
            }
            bJustRegister = false;
            loginResult.status = LoginStatus.LOGIN;
            loginResult.SessionKey = Instance.m_LocalPlayerInfo.Token;
            loginResult.Cid = Instance.m_LocalPlayerInfo.Cid;
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CONNECTION_EVENT, (int)SocketEventType.CONNECTIONMADE));
            Log.D(" Game.Instance.m_LocalPlayerInfo.Session {0}  {2}: {1}", "***", "***", loginResult.status);
            mbLogined = true;
            IsRelogining = false;
        }
    }
    return loginResult;
}

[NoToLua]public void Timeout(SocketEvent socketEvent)
{
    ConnectionLost(socketEvent);
    CheckLostConnected();
}

[NoToLua]public void ConnectFailed(SocketEvent socketEvent)
{
    ConnectionLost(socketEvent);
}

[NoToLua]public void LoginFailed(SocketEvent socketEvent)
{
    ConnectionLost(socketEvent);
}

#endregion

public bool IsRelogining {
    get;
    private set;
}
public void ReLogin()
{
	Log.w("##### GameMgr.cs ReLogin function start");
    if(IsRelogining) {
        return;
    }


        LORLERENDataMgr.Instance.Reset();

    IsRelogining = true;
    TimeScaleManager.Instance.Reset();
    ResetLoginState();
    if (UIManager.Instance.CurrentScreen != null && UIManager.Instance.CurrentScreen.PageID != GameMgr.LoginScreenId) {
        UIManager.Instance.CloseCurrentPage();
    }
    UIManager.Instance.IsNetworkWarningPopup = false;
    UIManager.Instance.CleanAllAnimLoading();
    UIManager.Instance.ShowBackground();
    if (ChannelsConfig.QuameVo) {
        QuameVoEventHandle.Instance.ReLogin();
    } 
    if (ChannelsConfig.TpSdk) {
        AlrelixSDK.Instance.ReLogin();
    }
    LuaScriptMgr.Instance.DoString("LuaOnReLogin()");
    LuaScriptMgr.Instance.Release();
	Log.w("##### GameMgr.cs ReLogin function end");
}

private void Update() {
    try {
        CheckInput();
        if (LuaScriptMgr.Instance != null) {
            LuaScriptMgr.Instance.Update();
        }
        LORLERENDataMgr.Instance.Update();
        if (rpc != null && rpc.RpcListener != null) {
           rpc.Update();
        }

        if (rpc != null && rpc.isConnected) {
            if (SysConfigCheat) {
                // 客户端配置修改
                OnSysConfigDetected();
            }
            OnSimulatorDetected();
        }
        if (m_LocalPlayerInfo != null) {
            m_LocalPlayerInfo.Update();
        }
        TimeSync.UpdateServerTime();

        mPlayingTime += Time.deltaTime;
        mUpdateInterval += Time.deltaTime;
        if ( mUpdateInterval >= 5) {
        if(TimeSync.LocalDateTime.Hour>= 0 )
        {
			if( TimeSync.LocalDateTime.Hour<5){
	             mbServerTimeNotify=true;
			}
        }
        if (mbServerTimeNotify) {
            if (TimeSync.LocalDateTime.Hour >= TimeInfo.GAME_RESET_HOUR&&TimeSync.LocalDateTime.Second >= TimeInfo.GAME_RESET_SECOND) {
                mbServerTimeNotify = false;
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.SERVER_RESET_TIME,TimeInfo.GAME_RESET_HOUR));
            }
        }
            if (TimeSync.LocalDateTime.Hour == 21 && TimeSync.LocalDateTime.Minute == 30)
            {
                if (mbGuildBattleNotify)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.NOTIFY_GUILD_BATTLE, 0));
                    mbGuildBattleNotify = false;
                }
            }
            else
            {
                if (!mbGuildBattleNotify)
                {
                    mbGuildBattleNotify = true;    
                }
            }
            if (mPlayingTime > 600 && mLastCheckPlayingTime < 600) {
                mLastCheckPlayingTime = 600;
                if (!PlayerPrefs.HasKey("playing_time_10")) {
                    PlayerPrefs.SetInt("playing_time_10", 1);
                    PlayerPrefs.Save();
                    tpSDKUpdateRole("playing_time", "10");
                }
                                 
            }
            if (mPlayingTime > 1200 && mLastCheckPlayingTime < 1200) {
                mLastCheckPlayingTime = 1200;
                if (!PlayerPrefs.HasKey("playing_time_20")) {
                    PlayerPrefs.SetInt("playing_time_20", 1);
                    PlayerPrefs.Save();
                    tpSDKUpdateRole("playing_time", "20");
                }
                     
            }
            if (mPlayingTime > 1800 && mLastCheckPlayingTime < 1800) {
                mLastCheckPlayingTime = mPlayingTime;
                if (!PlayerPrefs.HasKey("playing_time_30")) {
                    PlayerPrefs.SetInt("playing_time_30", 1);
                    PlayerPrefs.Save();
                    tpSDKUpdateRole("playing_time", "30");
                }
                       
            }
            mUpdateInterval = 0f;
        }

        if (ChangeSceneTime > 0f && (Time.time - ChangeSceneTime) > 10.0f && InStartDungeon == false) {
            ResMgr.Instance.UnloadUnusedAssets();
            ChangeSceneTime = 0f;
        }
    } catch(Exception e) {
        Log.e("Hello : {0}, {1}", e.StackTrace, e.Message);
    }
}
private void LateUpdate() {
    try {
        if (LuaScriptMgr.Instance != null) { 
            LuaScriptMgr.Instance.LateUpate();
        }
    } catch (Exception e) {
        Log.SE("Game:LateUpdte:{0} {1}", e.StackTrace, e.Message);
    }
    TimeScaleManager.Instance.LateUpdate();
}
private void FixedUpdate()
{
    if (LuaScriptMgr.Instance != null) {  
        LuaScriptMgr.Instance.FixedUpdate();
    }
    CacheResPoolMgr.Instance.Update();

}
public void PopQuitGameDlg(bool callback = false) {


    if(ChannelsConfig.QuickSdk) {
        QuickSDK.getInstance().exit();
    } else if (ChannelsConfig.QuameVo) {
        QuameVo.getInstance().exit();
    } else if (ChannelsConfig.TpSdk) {
        AlrelixSDK.Instance.exit(s_CurPlatform);
    } else {
        Exit();
    }
}
public void QuitGame() {
    if (bQuitGame) {
        return;
    }
    
    bQuitGame = true;

    Log.w("QuitGame");
    try {
        if (ChannelsConfig.TpSdk) {
            this.SaveIosThirdPlatform();
        }
        if (bSetBrightnessRet && bSetBrightness) {
            DeviceInfo.RestoreBrightness();
        }
        updateRoleInfo(updateRoleDataType.ROLE_EXIT);
	    BadgeManager.Instance.Dispose();
        SoulInfo.Dispose();
        EffectUtility.Dispose();
        UIMessage.Instance.Dispose();
        if(TreasureShipGameData.IsValid()) {
            TreasureShipGameData.Instance.Dispose();
        }
        RedPointMgr.Dispose();
        UICommonUtils.Dispose();
        UnLockData.Dispose();
        SkillInfo.Dispose();
        DialogManager.Dispose();
        if (m_LocalPlayerInfo != null) {
            m_LocalPlayerInfo.Dispose();
            m_LocalPlayerInfo = null;
        }
        TaskMgr.Instance.Dispose();
        UIGameObjectPool.Dispose();
        CacheResPoolMgr.Instance.Dispose();
        DataTableMgr.Instance.Dispose();
        DataMgr.Instance.Dispose();
        ChatDataMgr.Dispose();
        BroadMessageMgr.Instance.Dispose();
        if (WorldExploreData.IsActive()) {
            WorldExploreData.Instance.Dispose();
        }
        if (rpc != null) {
            rpc.Close();
            rpc.Dispose();
            rpc = null;
        }


        GameObject go = UIManager.Instance.gameObject;
        UIManager.Instance.Dispose();
        MusicMgr.Instance.Dispose();
        ResMgr.Instance.Dispose();
        KeywordsMgr.Instance.Dispose();
        EventMgr.Instance.Dispose();
        

    } catch (System.Exception ex) {
        Log.E("quit game error : {0}:{1}", ex.Message, ex.StackTrace);
    }
    if (LuaScriptMgr.Instance != null) {
        LuaScriptMgr.Instance.Destroy();
    }
    LogUtils.DisableLog();
}

public void SaveIosThirdPlatform() {
    PlayerPrefs.SetString("thirdPlatform", s_CurPlatform);
}

private string GetCacheIosThirdPlatform() {
    if (PlayerPrefs.HasKey("thirdPlatform")) {
        return PlayerPrefs.GetString("thirdPlatform");
    }
    return string.Empty;
}

public void ShutDownServer()
{
    if (rpc != null)
    {
        rpc.ShutDownServer = true;
        rpc.MessageRelogin(true);
    }
}

private float mGetFocusTime = 0;
private bool mLostConnected = false;
private bool mGameFocus = true;
private bool bQuitGame = false;
private bool bPopRelogin = false;

private void OnApplicationFocus(bool bFocus)
{

    mGameFocus = bFocus;
    if (bFocus) {
        CheckLostConnected();
    }
    Screen.orientation = ScreenOrientation.LandscapeLeft;
}

private void CheckLostConnected()
{
    if (!mLostConnected && rpc != null && rpc.IsLogined && rpc.ShutDownServer) 
    {
		if ((UIManager.Instance !=null)&&(UIManager.Instance.CurrentScreen != null) && UIManager.Instance.CurrentScreen.PageID == LoginScreenId) {
			return;
		}
        this.mLostConnected = true;
        this.mGetFocusTime = Time.time;
    }
}

private void CheckNetUpdate()
{
    UIBaseScreen currentScreen = UIManager.Instance.CurrentScreen;
    if (mLostConnected && (Time.time - mGetFocusTime) >= 6f && currentScreen != null && currentScreen.PageID != 601 && currentScreen.PageID != UIPageIDs.PAGE_ID_LOADINGSCREEN)
    {
        if (rpc != null && rpc.ShutDownServer)
        {
            rpc.pocPing();
        }
        bPopRelogin = false;
        this.mLostConnected = false;
    }
    if (rpc.SendingPing && rpc.PingTime > 3f && !bPopRelogin) {
        bPopRelogin = true;
        rpc.MessageRelogin(false);
    }
}

private void OnApplicationQuit()
{
    Log.w("OnApplicationQuit ==> QuitGame");

    QuitGame();
}

private void OnApplicationPause(bool pause) {
    if (!pause) {
        MeltaNo.TPUnityProtocol.Instance.doClearNotification();
    } else {
        if (UIManager.Instance != null) {
            if (UIManager.Instance.CurrentScreen != null && 
                UIManager.Instance.CurrentScreen.PageID == UIPageIDs.PAGE_ID_BATTLESCREEN && BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null && !BattleSystemNew.Instance.Battle.IsPaused) {
                if (Instance.IsOffline) {
                    return;
                }
                BattleSystemNew.Instance.DoPause(true);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BATTLE_PAUSE, null);
            }

        }
        JSONObject notification = new JSONObject(JSONObject.Type.OBJECT);
        notification.AddField("nid", 51);
        notification.AddField("repeat",1);
        notification.AddField("schedule", "12:00:00,18:00:00");
        notification.AddField("message", KeywordsMgr.T("MSG_NOTIFICATION_TILI"));
        MeltaNo.TPUnityProtocol.Instance.doLocalNotification(notification.Print(false));
        notification.Clear();
        notification = new JSONObject(JSONObject.Type.OBJECT);
        notification.AddField("nid", 52);
        notification.AddField("repeat", 0);
        notification.AddField("schedule", "03:00:00:00");
        notification.AddField("message", KeywordsMgr.T("MSG_NOTIFICATION_3NOLOGIN"));
        MeltaNo.TPUnityProtocol.Instance.doLocalNotification(notification.Print(false));
        notification.Clear();
        notification = new JSONObject(JSONObject.Type.OBJECT);
        notification.AddField("nid", 53);
        notification.AddField("repeat", 0);
        notification.AddField("schedule", "07:00:00:00");
        notification.AddField("message", KeywordsMgr.T("MSG_NOTIFICATION_7NOLOGIN"));
        MeltaNo.TPUnityProtocol.Instance.doLocalNotification(notification.Print(false));
        notification.Clear();

    }
}

private Dictionary<GameObject, Vector2[]> mFaceUVs = new Dictionary<GameObject, Vector2[]>();
public void ChangeFaceUV(GameObject face, int faceIndex)
{
    Vector2[] rowEyes = new Vector2[]{Vector2.zero, Vector2.right/4, Vector2.down/4, 
        Vector2.down/4 + Vector2.right/4, Vector2.down/2, Vector2.down/2 + Vector2.right/4};

    SkinnedMeshRenderer smr = face.GetComponent<SkinnedMeshRenderer>();
    if (smr != null)
    {
        Vector2[] uv = null;
        if (mFaceUVs.ContainsKey(face)) {
            uv = (Vector2[])mFaceUVs[face].Clone();
        } else {
            uv = (Vector2[])smr.sharedMesh.uv.Clone();
            mFaceUVs[face] = (Vector2[])uv.Clone();
        }
        for (int i = 0; i < uv.Length; ++i)
        {
            uv[i] += rowEyes[faceIndex];
        }
        smr.sharedMesh.uv = uv;
    }
}
public void CleanFaceUV(GameObject face) {
    if (mFaceUVs.ContainsKey(face)) {
        mFaceUVs.Remove(face);
    }
}

public void HandleLogout() {
	Log.w("##### GameMgr.cs HandleLogout function start");
    EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.BATTLEPAUSEEVNET, 0));
    DialogManager.Instance.StopDialog();
    BattleShareData.ShutdownBattle();
    rpc.Close();
    ReLogin();
	Log.w("##### GameMgr.cs HandleLogout function end");
}


private void CheckInput() {
    if(Input.GetMouseButtonDown(0)) {
        mLastTouchTime = Time.time;
        if (bSetBrightness && bSetBrightnessRet) {
            DeviceInfo.RestoreBrightness();
            bSetBrightness = false;
        }
    } else {
        if (Time.time - mLastTouchTime >= 60 && bSetBrightness == false) {
            bSetBrightnessRet = DeviceInfo.Dimming();
            bSetBrightness = true;
        }
            
    }
    if (Input.GetKeyDown(KeyCode.Escape)) {
        Transform ExitGamePage = UIManager.Instance.UIRoot.transform.Find("UIDialogOkCancelPage");
        if (ChannelsConfig.QuickSdk) {
            if(quicksdk.QuickSDK.getInstance().isChannelHasExitDialog()) {
                quicksdk.QuickSDK.getInstance().exit();
                return;
            } else {
                Log.w("进到QuickSdk所在逻辑中");
                if (Time.timeScale > 0 && !UIManager.Instance.IsNetworkWarningPopup && (ExitGamePage == null)) {
                    PopQuitGameDlg();
                }
            }
        } else if (ChannelsConfig.TpSdk) {
            if (UseQQWXSDK) {
                Log.w("进到QQWXSDK所在逻辑中");
                AlrelixSDK.Instance.exit(s_CurPlatform);
                return;
            } else {
                Log.w("进到back所在逻辑中");
                if (UIManager.Instance.CurrentPage != null) {
                    UIBasePage page = UIManager.Instance.CurrentPage;
                    if (page.PageID == UIPageIDs.PAGE_ID_BATTLEVICTORYPAGE || page.PageID == UIPageIDs.PAGE_ID_DUNGEON_SCENE 
                        || page.PageID == UIPageIDs.PAGE_ID_GUILDBATTLE_RESULT || page.PageID == UIPageIDs.PAGE_ID_ADVENTURE_VICTORY 
                        || page.PageID == UIPageIDs.PAGE_ID_RESOURCE_DUNGEON_VICTORY || page.PageID == UIPageIDs.PAGE_ID_BATTLELOSTPAGE 
                        || page.PageID == UIPageIDs.PAGE_ID_SEA_BATTLE_VICTORY || page.PageID == UIPageIDs.PAGE_ID_SEA_BATTLE_FAILED || page.PageID == UIPageIDs.PAGE_ID_SIMPLE_BATTLE_END 
                        || page.PageID == UIPageIDs.PAGE_ID_DAILY_ACTIVITY || page.PageID == UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME 
                        || page.PageID == UIPageIDs.PAGE_ID_SEA_BATTLE_OPEN_CHEST || page.PageID == UIPageIDs.PAGE_ID_SNATCH_FRAGMENT 
                        || page.PageID == UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON || page.PageID == UIPageIDs.PAGE_ID_WORLD_EXPLORE
                        || page.PageID == UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SEA || page.PageID == UIPageIDs.PAGE_ID_SAILING_BATTLE_END
                        || (BattleSystemNew.Instance != null && BattleSystemNew.Instance.isPause && page.PageID == UIPageIDs.PAGE_ID_BATTLE_PAUSE)) {
                        //禁止back返回的情况
                        UIManager.Instance.CurrentPage.NotifyDeviceBackClicked();
                        Log.w("CurrentPage.pageID:" + page.PageID + "NotifyDeviceBackClicked()");
                    } else if (page.PageID == UIUtility.LuaPageId("PID_ARENA_MAIN_PAGE") || page.PageID == UIUtility.LuaPageId("PID_GUILD_PVE_DUNGEON")
                        || page.PageID == UIUtility.LuaPageId("PID_GUILD_BATTLE_END") || page.PageID == UIUtility.LuaPageId("PID_GUILD_MAP")
                        || page.PageID == UIUtility.LuaPageId("PID_GUILD_RES_END_PAGE") || page.PageID == UIUtility.LuaPageId("PID_GUILD_FIGHT_BATTLE_END")
                        || page.PageID == UIUtility.LuaPageId("PID_GUILD_FIGHT_BATTLE_END_KNOCKOUT")
                        || page.PageID == UIUtility.LuaPageId("PID_EXP_WORLD_MAP_PAGE") || page.PageID == UIUtility.LuaPageId("PID_ARENA_BATTLE_WIN_PAGE")) {
                        UIManager.Instance.CurrentPage.NotifyDeviceBackClicked();
                        Log.w("CurrentPage.pageID:" + page.PageID + "NotifyDeviceBackClicked()");
                    } else {
                        if (UIManager.Instance.CurrentPage.PageID != UIPageIDs.PAGE_ID_WORLD_EXPLORE_OPEN_CHEST) {
                            UIManager.Instance.CurrentPage.Close(null);
                            Log.w("CurrentPage.pageID:" + page.PageID + "Close(null)");
                        }
                    }
                } else {
                    if (UIManager.Instance.CurrentScreen.PageID == UIPageIDs.PAGE_ID_BATTLESCREEN ) {
                        if (BattleSystemNew.Instance.isPause == false) {
                            Log.w("游戏中点击back暂停");
                            if (Instance.IsOffline) {
                                return;
                            }
                            BattleSystemNew.Instance.DoPause(true);
                            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BATTLE_PAUSE, null);
                        }
                    } else {
                        Log.w("点击back显示退出游戏界面");
                        PopQuitGameDlg();
                    }

                }
                return;
            }
        } else if (ChannelsConfig.QuameVo) {
            quamevo.QuameVo.getInstance().exit();
        } else {
            if(Time.timeScale>0 && IsShowedLogin && !UIManager.Instance.IsNetworkWarningPopup && (ExitGamePage == null)) {
                PopQuitGameDlg();
            }
        }        

    }
}

private void OnClickInput(int btn) {
   if (btn == 1) {
        if(ChannelsConfig.QuickSdk) {
            quicksdk.QuickSDK.getInstance().exit();
            return;
        } else if (ChannelsConfig.QuameVo) {
            quamevo.QuameVo.getInstance().exit();
            return;
        } else if (ChannelsConfig.TpSdk) {
            AlrelixSDK.Instance.exit(s_CurPlatform);
            return;
        } else {
            Exit();
        }
    }
}
private void OnDirectExit(int btn) {
    if (btn == 1) {
        Exit();
    }
}
public void Exit() {
	Log.w("##### GameMgr.cs Exit function start");
    QuitGame();
    if (ChannelsConfig.QuameVo) {
        quamevo.QuameVo.getInstance().releaseSdkResource();
    }
    Application.Quit();
	Log.w("##### GameMgr.cs Exit function end");
}

/// <summary>
/// do something before change scene, like main worl city, hero detail, resource collect, etc.
/// </summary>
public void DoSomethingBeforeToMainScene(bool fake = false)
{
    CacheResPoolMgr.Instance.Clean();
    if(MusicMgr.Instance != null) {
        MusicMgr.Instance.CleanBeforeChangeScene();
    }
    MemoryUtil.CollectLuaMem();
    if(ResMgr.Instance != null) {
        ResMgr.Instance.UnloadUnusedAssets();
    }
    MemoryUtil.CollectLuaMem();
}
/// <summary>
/// do something before change scene, like start battle when battle from main city or world map!
/// </summary>
public void DoSomethingBeforeChangeScene()
{
    InStartDungeon = false;
    DoSomethingBeforeToMainScene();
    MemoryUtil.CleanBattleAtlas();
}
public void DoSomethingAfterChangeScene()
{
    if (m_Root3D != null) {
        for (int i = m_Root3D.childCount - 1; i >= 0; i--) {
            GameObject.Destroy(m_Root3D.GetChild(i).gameObject);
        }
    }
}

/// <summary>
/// do something before change scene, like main worl city, hero detail, resource collect, etc.
/// </summary>
public void SwitchMainAndWorld()
{
    MusicMgr.Instance.RemoveAllSound();
    UIManager.Instance.CleanAllAnimLoading();
    MemoryUtil.CollectMonoAndLuaMem();
}
#region cheat

public void StartDetector() {
    DataCheatingDetector.StartDetection(OnDataCheatingDetected);
    SpeedHackDetector.StartDetection(OnSpeedHackDetected);
    InjectionDetector.StartDetection(OnInjectionDetected);
}

private void ReleaseDetector() {
    DataCheatingDetector.Dispose();
    SpeedHackDetector.Dispose();
    InjectionDetector.Dispose();
}

private bool speedHackDetected = false;
private bool injectionDetected = false;
private bool dataCheatingDetected = false;
private void OnDataCheatingDetected() {
    dataCheatingDetected = true;
    LocalPlayerInfo.SendCheat(ECheatType.CHEAT_DATA);
    Log.e("Data Cheating Detected!");
}

private void OnSpeedHackDetected() {
    speedHackDetected = true;
    LocalPlayerInfo.SendCheat(ECheatType.CHEAT_SPEED);
    Log.e("Speed hack Detected!");
}

private void OnInjectionDetected() {
    injectionDetected = true;
    LocalPlayerInfo.SendCheat(ECheatType.CHEAT_DLL);
    Log.e("Injection Detected!");
}
// for change file cheat 
private void OnSysConfigDetected() {
    if (mSysConfigCheat) {
        mSysConfigCheat = false;
        LocalPlayerInfo.SendCheat(ECheatType.CHEAT_SYSCONFIG);
    }
}
private void OnSimulatorDetected() {
    if (DeviceInfo.s_bSimulator && !mSendSimulatorCheat) {
        mSendSimulatorCheat = true;
        LocalPlayerInfo.SendCheat(ECheatType.CHEAT_SIMULATOR);
    }
}

#endregion

#region update log

public void UploadDeviceInfo()
{
}
private string m_LocalIp = string.Empty;
IEnumerator getNetIpChinaZ() {
    WWW url = new WWW("http://ip.chinaz.com/getip.aspx");
    yield return url;

    if (url.error == null) {
        string text = url.text;
        if (text != null) {
            using (StringReader reader = new StringReader(text)) {
                string line = reader.ReadLine();
                while (line != null) {
                    if (line.IndexOf("ip") > -1) {
                        //括号收缩部分的是保留的信息开始和结束，可根据前后截取需求自行设置
                        int startIndex = line.IndexOf("ip") + 4;
                        int endIndex = line.IndexOf("'", startIndex + 1);
                        //括号收缩部分的是信息长度，可以不用设length方法，直接时局当前的endindex就可，会自动抓空格什么的
                        string getstr = line.Substring(startIndex, endIndex - startIndex);
                        Log.w("Local Internet IP: {0}", getstr);
                        m_LocalIp = getstr;
                        break;
                    }
                    line = reader.ReadLine();
                }
                reader.Close();
            }
        }
    }
    url.Dispose();
    if (string.IsNullOrEmpty(m_LocalIp)) {
        yield return StartCoroutine(getNetIpDotCn());
    }
}

IEnumerator getNetIpDotCn() {
    WWW url = new WWW("http://ip.cn");
    yield return url;

    if (url.error == null) {
        string text = url.text;
        if (text != null) {
            using (StringReader reader = new StringReader(text)) {
                string line = reader.ReadLine();
                while (line != null) {
                    if (line.IndexOf("result") > -1 && line.IndexOf("IP") > -1 && line.IndexOf("well") > -1) {
                        //括号收缩部分的是保留的信息开始和结束，可根据前后截取需求自行设置
                        int startIndex = line.IndexOf("<code>") + 6;
                        int endIndex = line.IndexOf("</code>");
                        //括号收缩部分的是信息长度，可以不用设length方法，直接时局当前的endindex就可，会自动抓空格什么的
                        string getstr = line.Substring(startIndex, endIndex - startIndex);
                        Log.w("Local Internet IP: {0}", getstr);
                        m_LocalIp = getstr;
                        break;
                    }
                    line = reader.ReadLine();
                }
                reader.Close();
            }
        }
    }
    url.Dispose();
    if (string.IsNullOrEmpty(m_LocalIp)) {
        yield return StartCoroutine(getNetIpNetDotCn());
    }
}
IEnumerator getNetIpNetDotCn() {
    WWW url = new WWW("http://www.net.cn/static/customercare/yourip.asp");
    yield return url;

    if (url.error == null) {
        string text = url.text;
        if (text != null) {
            using (StringReader reader = new StringReader(text)) {
                string line = reader.ReadLine();
                while (line != null) {
                    if (line.IndexOf("IP") > -1 && line.IndexOf("<h2>") > -1) {
                        //括号收缩部分的是保留的信息开始和结束，可根据前后截取需求自行设置
                        int startIndex = line.IndexOf("<h2>") + 4;
                        int endIndex = line.IndexOf("</h2>");
                        //括号收缩部分的是信息长度，可以不用设length方法，直接时局当前的endindex就可，会自动抓空格什么的
                        string getstr = line.Substring(startIndex, endIndex - startIndex);
                        Log.w("Local All Internet IP: {0}", getstr);
                        string[] ipArray = getstr.Split(new string[]{", "}, StringSplitOptions.None);
                        if (ipArray.Length > 0) {
                            m_LocalIp = ipArray[0];
                        }
                        Log.w("Local Internet IP: {0}", m_LocalIp);
                        break;
                    }
                    line = reader.ReadLine();
                }
                reader.Close();
            }
        }
    }
    url.Dispose();
    if (string.IsNullOrEmpty(m_LocalIp)) {
        m_LocalIp = "255.255.255.0";
    }
}
public void StartUpdateLog(string content)
{
    if (m_LocalPlayerInfo == null) {
        return;
    }
    string url = LogUtils.GenerateLogUrl(content);
    StartCoroutine(UploadLog(url));
}

private IEnumerator UploadLog(string url) {
    WWW www = new WWW(url);
    yield return www;
    if (www.error != null) {
        Debug.LogError(www.error);
    } else {
        JSONObject jsonObject = new JSONObject(www.text);
        int ret = (int)jsonObject["return_code"].n;
        if (ret < 0) {
            string msg = jsonObject["return_msg"].str;
            Debug.LogError(msg);
        }
    }
    www.Dispose();
    www = null;
}
#endregion
#region sdk
private bool bJustRegister = false;
public void OnRegisterCallback() {
    this.bJustRegister = true;
}
public void SwitchEndPointType(int type)
{
}
private bool bSetBrightness = false;
private bool bSetBrightnessRet = false;
public bool HasLoadedScene(string sceneName) {
    for (int i=0;i<UnityEngine.SceneManagement.SceneManager.sceneCount;i++) {
        if (UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).name == sceneName) {
            return true;
        }
    }
    return false;
}

private bool m_CanShowBbsEntrance = true;
public bool CanShowBbsEntrance {

    get { return m_CanShowBbsEntrance;}
    set { m_CanShowBbsEntrance = value; }
}

public bool IsFirstOpenGlobalArenaPage {
    get { return !PlayerPrefs.HasKey("IsFirstOpenGlobalArenaPage"); }
    set { PlayerPrefs.SetInt("IsFirstOpenGlobalArenaPage",(value == true) ? 1 : 0); }
}
public bool AgreeProtocal {
    get { return PlayerPrefs.HasKey("AgreeProtocal") && PlayerPrefs.GetInt("AgreeProtocal") > 0; }
    set { PlayerPrefs.SetInt("AgreeProtocal",(value == true) ? 1 : 0); }
}

public void updateRoleInfo(updateRoleDataType dataType, string param = "") {
    if (ChannelsConfig.TpSdk) {
        string dataTypeStr = getUpdateDataTypeStr(dataType);
        if (dataType == updateRoleDataType.ROLE_GET_ORDER || dataType == updateRoleDataType.ROLE_FINISH_ORDER) {
            Log.w("add lisntener:" + GameMgr.s_CurPlatform);
            AlrelixSDK.Instance.addPayListener(GameMgr.s_CurPlatform);
        }
        tpSDKUpdateRole(dataTypeStr, param);
    } else if (ChannelsConfig.QuameVo) {
        quameVoUpdateRole((int)dataType);
    } else if (ChannelsConfig.QuickSdk) {
        qkSDKUpdateRole(false);
    }
   
}

private string getUpdateDataTypeStr(updateRoleDataType dataType) {
    string result = string.Empty;
    switch (dataType) {
        case updateRoleDataType.ROLE_CREATE:
            result = "create_role";
            break;
        case updateRoleDataType.ROLE_LEVEL_UP:
            result = "level_up";
            break;
        case updateRoleDataType.ROLE_ENTER_SERVER:
            result = "enter_server";
            break;
        case updateRoleDataType.ROLE_LOGIN:
        case updateRoleDataType.ROLE_ENTER_GAME:
              result = "enter_game";
            break;
        case updateRoleDataType.ROLE_PAY:
              result = "pay";
            break;
        case updateRoleDataType.ROLE_SELECT_SERVER:
            result = "select_server";
            break;
        case updateRoleDataType.ROLE_EXIT:
            result = "exit_game";
            break;
        case updateRoleDataType.ROLE_GET_ORDER:
            result = "get_order";
            break;
        case updateRoleDataType.ROLE_FINISH_ORDER:
            result = "finish_order"; 
            break;
        case updateRoleDataType.ROLE_CHANGE_NAME:
            result = "change_name";
            break;
    }
    return result;
}

#region Prironor pay
/// <summary>
/// 乐斗平台充值
/// </summary>
[NoToLua]public void quameVoPay(string order_id, int current_buy_id, int curr_price, string pay_sign)
{
    VipChargeTable vipChargeTable = DataTableMgr.Instance.GetVipChargeTable(current_buy_id);
    if (vipChargeTable == null) {
        Log.w("hello,GetVipChargeTable Failed!");
        return;
    }
    System.Collections.Hashtable chargeInfo = new System.Collections.Hashtable();
    chargeInfo.Add(QuameVo.PAY_MONEY, curr_price + string.Empty);
    chargeInfo.Add(QuameVo.PAY_RATE, "10");
    chargeInfo.Add(QuameVo.PAY_SERVERID, LocalPlayerInfo.CurServer.ServerID);
    chargeInfo.Add(QuameVo.PAY_MONETARYUNIT, "钻石");
    chargeInfo.Add(QuameVo.PAY_PRODUCTNAME, vipChargeTable.ItemName);
    chargeInfo.Add(QuameVo.PAY_AMOUNT, curr_price + string.Empty);
    chargeInfo.Add(QuameVo.PAY_EXTRAINFO, order_id);
    chargeInfo.Add(QuameVo.PAY_PRODUCTDES, vipChargeTable.ItemDes);
    chargeInfo.Add(QuameVo.PAY_GOODSID, vipChargeTable.ProductId);
    int itemMonthCardType = vipChargeTable.IsMonth;
    string itemQualifierStr = GetQuantifier((int)itemMonthCardType);
    chargeInfo.Add(QuameVo.PAY_QUANTIFIER, itemQualifierStr);    
#if UNITY_ANDROID
    QuameVo.getInstance().showChargePage(chargeInfo);
#endif
}
#endregion

public void quameVoUpdateRole(int datatype) {
	LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
	if (localPlayerInfo == null) {
		return;
	}
	System.Collections.Hashtable hash = new System.Collections.Hashtable();
	hash.Add("roleName", localPlayerInfo.NickName);
	hash.Add("roleLevel", localPlayerInfo.Level.ToString());
	hash.Add("roleId", localPlayerInfo.ID.ToString());
    if (localPlayerInfo.CurServer != null) {
        hash.Add("serverId", localPlayerInfo.CurServer.ServerID);
	    hash.Add("serverName", localPlayerInfo.CurServer.ServerName);
	    hash.Add("zoneId", localPlayerInfo.CurServer.ServerID);
	    hash.Add("zoneName", localPlayerInfo.CurServer.ServerName);
    } else {
        hash.Add("serverId","无");
	    hash.Add("serverName", "无");
	    hash.Add("zoneId", "无");
	    hash.Add("zoneName", "无");
    }
	hash.Add("balance", localPlayerInfo.Credit.ToString());
	hash.Add("vipLevel", localPlayerInfo.VIPLv.ToString());
	if (string.IsNullOrEmpty(localPlayerInfo.GuildName)) 
	{
		hash.Add("partyName", "无");
	}
	else
	{
		hash.Add("partyName", localPlayerInfo.GuildName);
	}
	hash.Add("open_id", localPlayerInfo.Name);
	hash.Add("dataType", datatype);
    if (localPlayerInfo.PlayerRegisterTime != 0) {
	    hash.Add( "roleCTime", localPlayerInfo.PlayerRegisterTime.ToString() );
    } else if (datatype == 1){
	    hash.Add( "roleLevelMTime", ((long)TimeSync.ServerTimeSeconds).ToString() );
    }
	#if UNITY_ANDROID
	QuameVo.getInstance().setExtraBundle(hash);
	#endif


}
#region QuickSDK New
public bool mNotifyFavourableTip = false;
private bool mRaining = false;
public bool isUNITY_IOS
{
    get
    {
#if UNITY_IOS
		return true;
#else
        return false;
#endif
    }
}

public bool isUNITY_ANDROID
{
    get
    {
#if UNITY_ANDROID
		return true;
#else
        return false;
#endif
    }
}

public bool isQUABEVIA_SDK
{
    get
    {
#if QUABEVIA_SDK
		return true;
#else
        return false;
#endif
    }
}

public bool isOPEN_APPLECHECK
{
    get
    {
#if OPEN_APPLECHECK
		return true;
#else
        return false;
#endif
    }
}

#endregion

[NoToLua]public void qkSDKUpdateRole(bool blRet) {
    quicksdk.GameRoleInfo roleInfo = GetRoleInfo();
    if (!string.IsNullOrEmpty(roleInfo.gameRoleID)) {
        QuickSDK.getInstance().updateRoleInfoWith(roleInfo, blRet);
    }
}

[NoToLua]public quicksdk.GameRoleInfo GetRoleInfo() {
    quicksdk.GameRoleInfo roleInfo = new quicksdk.GameRoleInfo();
    roleInfo.serverName = GameMgr.Instance.LocalPlayerInfo.CurServer.ServerName;
    roleInfo.serverID = GameMgr.Instance.LocalPlayerInfo.CurServer.ServerID;
    roleInfo.gameRoleName = GameMgr.Instance.LocalPlayerInfo.NickName;
    roleInfo.gameRoleID = GameMgr.Instance.LocalPlayerInfo.ID.ToString();
    roleInfo.gameRoleBalance = GameMgr.Instance.LocalPlayerInfo.Credit.ToString();
    roleInfo.vipLevel = GameMgr.Instance.LocalPlayerInfo.VIPLv.ToString();
    roleInfo.gameRoleLevel = GameMgr.Instance.LocalPlayerInfo.Level.ToString();
    roleInfo.partyName = GameMgr.Instance.LocalPlayerInfo.GuildName;
    roleInfo.roleCreateTime = GameMgr.Instance.LocalPlayerInfo.PlayerRegisterTime.ToString();
    return roleInfo;
}

private string GetQuantifier(int mType) {
    string quantifier = string.Empty;
    switch (mType) {
        case 0:
            quantifier = "个";
            break;
        case 1:
            quantifier = "月卡";
            break;
        case 2:
            quantifier = "礼包";
            break;
        default:
            quantifier = "未知";
            break;
    }
    
    return quantifier;
}

[NoToLua]public void qkSDKPay(string order_id, int current_buy_id, int curr_price, string pay_sign) {
    VipChargeTable vipChargeTable = DataTableMgr.Instance.GetVipChargeTable(current_buy_id);
    if (vipChargeTable != null) {
        quicksdk.OrderInfo orderInfo = new quicksdk.OrderInfo();
        orderInfo.cpOrderID = order_id;
        orderInfo.goodsID = vipChargeTable.ProductId;
        orderInfo.goodsName = KeywordsMgr.T("MSG_PRODUCT_NAME");
        orderInfo.goodsDesc = vipChargeTable.ItemDes;
        orderInfo.price = curr_price / 100;
        int itemMonthCardType = vipChargeTable.IsMonth;
        orderInfo.quantifier = GetQuantifier((int)itemMonthCardType);                
        orderInfo.callbackUrl = "http://billing.example/pay/exchange_android";
        orderInfo.extrasParams = order_id;
        orderInfo.count = vipChargeTable.BaseCredits;
        if (vipChargeTable.IsMonth == 1) {
            orderInfo.goodsName = vipChargeTable.ItemName;
            orderInfo.count = 1;
        } else if (vipChargeTable.IsMonth == 10) {
            orderInfo.goodsName = vipChargeTable.ItemName;
            orderInfo.count = 1;
        }
        orderInfo.amount = orderInfo.price * 1.0;
        quicksdk.GameRoleInfo roleInfo = GetRoleInfo();
        QuickSDK.getInstance().pay(orderInfo, roleInfo);            
    } else {
        Log.w("hello,GetVipChargeTable Failed!");
    }
}
#endregion

public void OnArenaBattleEnd(CoreEvent evt) {
    if (!PlayerPrefs.HasKey("first_arena")) {
        submitFreeGameData("arena", string.Empty);
        PlayerPrefs.SetInt("first_arena", 1);
        PlayerPrefs.Save();
    }
}

public void submitRoleLoginData(string session) {
    TpSdk.SubmitGameData gameData = new TpSdk.SubmitGameData();
    gameData.dataType = "session";
    gameData.expansion = session;
    AlrelixSDK.Instance.SubmitGameData(s_CurPlatform, gameData);
}
public void submitFreeGameData(string type, string expansion) {
    TpSdk.SubmitGameData gameData = GetRoleSubmitRoleInfo();
    gameData.dataType = type;
    gameData.expansion = expansion;
    AlrelixSDK.Instance.SubmitGameData(s_CurPlatform, gameData);

    if (s_CurPlatform == "Yinzhuo" || s_CurPlatform == "yinzhuo") {
        if (type == "PassDungeon" && expansion == "1000307") {
            mNotifyFavourableTip = true;
        }
    }
}
public void tpSDKUpdateRole(string act, string param = "") {
    TpSdk.SubmitGameData gameData = GetRoleSubmitRoleInfo();
    if (gameData != null) {
        gameData.dataType = act;
        if (!string.IsNullOrEmpty(param)) {
            gameData.expansion = param;
        }
        Log.w("Hello tpSDKUpdateRole: {0}, param: {1}", act, param);
        AlrelixSDK.Instance.SubmitGameData(s_CurPlatform, gameData);
    }
}

///更新广告追踪平台
public void updateAdData(TpSdk.SubmitGameData gameData)
{
    if (!PlayerPrefs.HasKey("AdTalkingdata") || PlayerPrefs.GetInt("AdTalkingdata") == 1)
    {
        AlrelixSDK.Instance.SubmitGameData("AdTalkingdata", gameData);
    }
    if (!PlayerPrefs.HasKey("AppsFlyer") || PlayerPrefs.GetInt("AppsFlyer") == 1)
    {
        AlrelixSDK.Instance.SubmitGameData("AppsFlyer", gameData);
    }
    if (!PlayerPrefs.HasKey("Reyun") || PlayerPrefs.GetInt("Reyun") == 1)
    {
        AlrelixSDK.Instance.SubmitGameData("Reyun", gameData);
    }
}

public void updatePayForAppStore(string act, string param) {
    TpSdk.SubmitGameData gameData = GetRoleSubmitRoleInfo();
    if (gameData != null) {
        gameData.dataType = act;
        gameData.expansion = param;
        AlrelixSDK.Instance.addPayListener("Appstore");
        AlrelixSDK.Instance.SubmitGameData("Appstore", gameData);
    }
}

public TpSdk.SubmitGameData GetRoleSubmitRoleInfo() {
	LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
	if (localPlayerInfo == null) {
        return null;
	}
    TpSdk.SubmitGameData gameData = new TpSdk.SubmitGameData();
    gameData.roleID = localPlayerInfo.ID.ToString();
    gameData.roleName = localPlayerInfo.NickName;
    if (localPlayerInfo.CurServer != null) {
        gameData.serverID = int.Parse(localPlayerInfo.CurServer.ServerID);
        gameData.serverName = localPlayerInfo.CurServer.ServerName;
    } else {
        gameData.serverID = 0;
        gameData.serverName = string.Empty;
    }
    
    gameData.level = localPlayerInfo.Level;
    gameData.roleBalance = localPlayerInfo.Credit.ToString();
    gameData.vipLevel = localPlayerInfo.VIPLv.ToString();
    gameData.partyName = localPlayerInfo.GuildName;
    JSONObject jsonObject = new JSONObject();
    jsonObject.AddField("roleCtime", localPlayerInfo.PlayerRegisterTime.ToString());
    jsonObject.AddField("roleLevelMTime", DateTimeUtil.toUTP(System.DateTime.Now).ToString());
    gameData.expansion = jsonObject.Print(false);
    return gameData;
}
 
#region Alrelix New
public void alrelixSDKPay(string order_id, int current_buy_id, int curr_price, string pay_sign, int flag = 0) {
    UISwitchTable uislitle = DataTableMgr.Instance.GetUISwitchTable((int)UISwitchTable.SwitchTableID.IOS_QQ);
    if (uislitle != null && uislitle.Status == 1) {
        flag = 1;
    }
     LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
     VipChargeTable vipChargeTable = DataTableMgr.Instance.GetVipChargeTable(current_buy_id);
     if (vipChargeTable != null) {
         TpSdk.PayParams payParams = new TpSdk.PayParams();
         payParams.productID = vipChargeTable.ProductId;
         payParams.productName = vipChargeTable.ItemName;
         payParams.productDesc = vipChargeTable.ItemDes;
         payParams.buyNum = 1;
         payParams.price = ConvertChargePrice(curr_price) + string.Empty; //玩家支付的钱数 单位:元
         payParams.currency = "CNY"; //货币类型为 CNY(人民币)或 USD(美元)或 KRW(韩元)或 THB(泰铢)
         payParams.coinNum = localPlayerInfo.Credit; //玩家拥有的钻石数
         payParams.serverID = localPlayerInfo.CurServer.ServerID; //玩家所在区服 ID
         payParams.serverName = localPlayerInfo.CurServer.ServerName; //玩家所在区服名
         payParams.roleID = localPlayerInfo.ID.ToString(); //玩家角色 ID
         payParams.roleName = localPlayerInfo.NickName; //玩家角色名称
         payParams.roleLevel = localPlayerInfo.Level; //玩家角色等级
         payParams.vip = localPlayerInfo.VIPLv.ToString(); //玩家 VIP 等级
         payParams.orderID = order_id; //CP 游戏中的相关订单号
         payParams.userID = localPlayerInfo.Name;
         JSONObject json = new JSONObject();
         json.AddField("cbinfo", order_id);
         json.AddField("isMonthCard", vipChargeTable.IsMonth);
         if (!string.IsNullOrEmpty(pay_sign)) {
             json.AddField("paysign", pay_sign);
         }
         payParams.extension = json.Print(false);  //透传参数
         AlrelixSDK.Instance.pay(s_CurPlatform, payParams, flag);
     } else {
         Log.w("hello,GetVipChargeTable Failed!");

     }

}
#endregion

#region Alrelix Login
public void thirdLogin(string data) {
    AlrelixSDK.Instance.LoginCustom(s_CurPlatform, data);
}
#endregion
#region World of Adventure
/// <summary>
/// 在进入游戏时，有可能已经开始过了游戏，这时候，客户端要向服务端发起请求
///通知服务器客户已经处于进入副本状态，如果服务器计时已经超时，或者没有找到有关信息
///则服务器不会成功来执行此操作
///成功就不必理睬，不成功就让它连进世界冒险吧
/// </summary>
/// <param name="sceneType"></param>
public void RequestStartDungeon(int sceneType)
{
    if(sceneType == 15)
    {
		if (Instance.LocalPlayerInfo.TheWorldOfAdventureData == null) 
        	return;
        Instance.LocalPlayerInfo.TheWorldOfAdventureData.RequestStartDungeon();
        return;
    }
}

public void RequestEndDungeon(int sceneType, int won)
{
    if (sceneType == 15)
    {
        Instance.LocalPlayerInfo.TheWorldOfAdventureData.RequestEndDungeon(won);
        return;
    }
}
#endregion

public long BeginRainTime
{
    get
    {
        long beginRainTime = 0;
        if(!PlayerPrefs.HasKey("BeginRainTime"))
            return 0;
        long.TryParse(PlayerPrefs.GetString("BeginRainTime"),out beginRainTime);
        return beginRainTime;
    }
    set
    {
        PlayerPrefs.SetString("BeginRainTime",value.ToString());
    }
}
public long StopRainTime
{
    get
    {
        long stopRainTime = 0;
        if (!PlayerPrefs.HasKey("StopRainTime"))
             return 0;
        long.TryParse(PlayerPrefs.GetString("StopRainTime"), out stopRainTime);
        return stopRainTime;
    }
    set
    {
        PlayerPrefs.SetString("StopRainTime", value.ToString());
    }
}
public bool IsRaining
{
    get { return mRaining; }
    set { mRaining = value; }
}
 public bool CheckGameNoticeReadState(string key) {
     return PlayerPrefs.HasKey(key);
 }

 public string GetGameNoticeReadState(string key) {
     return PlayerPrefs.GetString(key);
 }

 public void SetGameNoticeReadState(string key, string value) {
     PlayerPrefs.SetString(key, value);
 }

 public void DelayDestroyGO(GameObject go, float delayTime) {
     if (go == null) {
         return;
     }
     if (delayTime == 0) {
         GameObject.DestroyObject(go);
         go = null;
         return;
     }
     StartCoroutine(HandleDestroyGo(go, delayTime));
 }

 private IEnumerator HandleDestroyGo(GameObject go, float delayTime) {
     yield return new WaitForSeconds(delayTime);
     if (go != null) {
         GameObject.DestroyObject(go);
         go = null;
     }
 }

#region ios app store support
private List<string> userAgreement = null;
private bool hadTimeout = false;
private float backgroundTimeout = 600f;
public List<string> GetUserProtocal() {

    if (userAgreement == null) {
        userAgreement = new List<string>();
        TextAsset textAsset = ResMgr.Instance.LoadTextAsset("config", "user_agreement.bytes");
        if (textAsset != null) {
            JSONObject json = new JSONObject(textAsset.text);
            List<JSONObject> list = json.list;
            if (list != null) {
                for (int i = 0; i < list.Count; i++) {

                    List<JSONObject> innerList = list[i].list;
                    userAgreement.Add(innerList[0].str);

                }
            }
        }
    }
    
    return userAgreement;
}

private void OnReloginOk(CoreEvent e) {
    EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.RELOGIN_RESET, 0));
    LocalPlayerInfo.InitDataState();
    BadgeManager.Instance.Dispose();
    IsRelogining = false;
}

private void ReadBackgroundTimeout() {
    if (hadTimeout) {
        return;
    }
    TextAsset textAsset = ResMgr.Instance.LoadTextAsset("config", "common.bytes");
    if (textAsset != null) {
        JSONObject json = new JSONObject(textAsset.text);
        if (json != null && json.HasField("timeCfg")) {
            JSONObject tmpJson = json.GetField("timeCfg");
            if (tmpJson != null && tmpJson.HasField("backgroundTimeout")) {
                backgroundTimeout = tmpJson.GetField("backgroundTimeout").n;
            }
        }
    }
    hadTimeout = true;
}
#endregion

#region purchase orders
public void GetOrder() {
}
#endregion

public void ForceDoResUpdate() {
    StartCoroutine(delayForceDoResUpdate());
}

IEnumerator delayForceDoResUpdate() {
    yield return 1;
    BadgeManager.Instance.Dispose();
    SoulInfo.Dispose();
    EffectUtility.Dispose();
    UIMessage.Instance.Dispose();
    if(TreasureShipGameData.IsValid()) {
        TreasureShipGameData.Instance.Dispose();
    }
    RedPointMgr.Dispose();
    UICommonUtils.Dispose();
    UnLockData.Dispose();
    SkillInfo.Dispose();
    PartyDayActivityData.ReleaseCurrentInstance();
    SeaBattleManager.ReleaseCurrentInstance();
    DialogManager.Dispose();
    if (m_LocalPlayerInfo != null) {
        m_LocalPlayerInfo.Dispose();
        m_LocalPlayerInfo = null;
    }
    TaskMgr.Instance.Dispose();
    UIGameObjectPool.Dispose();
    CacheResPoolMgr.Instance.Dispose();
    DataTableMgr.Instance.Dispose();
    DataMgr.Instance.Dispose();
    ChatDataMgr.Dispose();
    BroadMessageMgr.Instance.Dispose();
    if (WorldExploreData.IsActive()) {
        WorldExploreData.Instance.Dispose();
    }
    if (rpc != null) {
        rpc.Close();
        rpc.Dispose();
        rpc = null;
    }

    GameObject uiRoot = UIManager.Instance.gameObject;
    UIManager.Instance.Dispose();
    MusicMgr.Instance.Dispose();
    ResMgr.Instance.Dispose();
    KeywordsMgr.Instance.Dispose();
    EventMgr.Instance.Dispose();
    if (LuaScriptMgr.Instance != null) {
        LuaScriptMgr.Instance.Destroy();
    }
    LogUtils.DisableLog();
    ReleaseDetector();
    m_Instance = null;
    if (uiRoot) {
        uiRoot.Destroy();
    }
    if (this.gameObject) {
        this.gameObject.Destroy();
    }
    UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
}


#region 平台分享
/// <summary>
/// fb 分享喇叭
/// </summary>
/// <param name="code"></param>
public void ShareRichGameFB(string code) {
    Log.W("--ShareRichGameFB--");
    TpSdk.ShareData sharedata = new TpSdk.ShareData();
    sharedata.shareUrl = code;
    TpSdk.TpSdkTools.Instance.Share("Yingguo", sharedata, OnShareFBSuccess, OnShareFBFailed);
}

private void OnShareFBSuccess(string content)
{
    EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.Game_ShareCallBack, null));
}

private void OnShareFBFailed(string content)
{
    UIManager.Instance.MessagePopUp("shared failed!");
}
#endregion

public void ReloadLuaTipsLanguage() {
    if(mLuaMgr != null)
        MLManager.PushDictToLuaTable(mLuaMgr.lua.L, "LuaTips");
}

public int ConvertChargePrice(int price) {
    string channel = "NONE";
#if ENABLE_TAPTAP
    channel = "taptap";
    int ret = TaptapSDK.ConvertChargePrice(price);
    if (ret < 0) {
        return price;
    } else {
        return ret;
    }
#elif QUABEVIA_BLOGTEST
    channel = "blogtest";
#else
    channel = "android";
#endif
    try
    {
        System.Object retObject = LuaScriptMgr.Instance.CallLuaFunction("ConvertChargePrice", (double)price, GameMgr.s_CurPlatform, channel)[0];
        return (int)(double)retObject;
    }
    catch (Exception ex)
    {
        Log.E("exception: {0}, {1}", ex.Message, ex.StackTrace);
        return price;
    }
}

public void OpenSDKUserCenter()
{
    Binding("3");
}

public void Binding (string strParam)
{
    if (ChannelsConfig.TpSdk) {
        AlrelixSDK.Instance.binding(GameMgr.s_CurPlatform, strParam);
    }
}

public void OpenSDKUrl(string url){
	if (ChannelsConfig.TpSdk) {
        AlrelixSDK.Instance.binding(GameMgr.s_CurPlatform, url);
    }
}
}
