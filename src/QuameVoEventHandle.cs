/*
 * Receives callbacks from the QuameVo SDK and turns them into game state changes. Register
 * initializes the SDK and installs the single lazily created instance as its listener, so calls
 * happen in that order. Each callback records a code in mSDKStatus and, depending on the case,
 * updates ChannelsConfig.PARTNER_ID, the player's name and session in GameMgr, or dispatches
 * CoreEvents. Login failure or cancel immediately asks the SDK to log in again.
 */
using UnityEngine;
using quamevo;

public class QuameVoEventHandle :  QuameVoListener 
{
    /// <summary>
    /// The codes set here: 10 init success, 11 init failure, 20 login, 21 login failure or cancel,
    /// 30 logout, 44 order or charge page, 50 exit, 60 account switch, 70 ReLogin.
    /// </summary>
    private int mSDKStatus;
    /// <summary>
    /// Becomes true only in onInitSuccess; a failed init leaves it false.
    /// </summary>
    private bool bInited = false;
    private static QuameVoEventHandle _instance = null;

    public int SDKStatus
    {
        get { return mSDKStatus; }
    }

    public bool Inited
    {
        get { return bInited; }
    }

    public static QuameVoEventHandle Instance
    {
        get
        {
            if (_instance == null)
            {
                // Created with new rather than as a component, so it lives outside any scene.
                _instance = new QuameVoEventHandle();
            }
            return _instance;
        }
    }

    public void Register()
    {
        QuameVo.getInstance().initSDK();
        QuameVo.getInstance().setListener(Instance);
    }

    public void FetchChannelId()
    {
        Log.w(@"##### QuameVoEventHandle.cs FetchChannelId function start");
        string channel = QuameVo.getInstance().getChannelId();
        // A channel of "0" keeps the existing PARTNER_ID. Any other value, say "1234", replaces
        // it.
        if (channel != "0")
        {
            ChannelsConfig.PARTNER_ID = channel;
        }
        Log.w(@"Prironor  channelId = {0}", ChannelsConfig.PARTNER_ID);
        Log.w(@"##### QuameVoEventHandle.cs FetchChannelId function end");
    }

    //QuameVoListener
    public override void onInitSuccess()
    {
        Log.w(@"##### QuameVoEventHandle.cs onInitSuccess function start");
        string channel = QuameVo.getInstance().getChannelId();
        if (channel != "0")
        {
            ChannelsConfig.PARTNER_ID = channel;
        }
        mSDKStatus = 10;
        bInited = true;
        Log.w(@"Prironor Sdk Init Success channelId = {0}", ChannelsConfig.PARTNER_ID );
        Log.w(@"##### QuameVoEventHandle.cs onInitSuccess function end");
    }

    public override void onInitFailed(string errorMesage)
    {
        Log.w(@"##### QuameVoEventHandle.cs onInitFailed function start");
        mSDKStatus = 11;
        Log.w(@"Prironor sdk init failed");
        Log.w(@"##### QuameVoEventHandle.cs onInitFailed function end");
    }

    public override void onLoginSuccess(UserInfo userInfo)
    {
        Log.w(@"##### QuameVoEventHandle.cs onLoginSuccess function start");
        // The status is recorded even when the rest of the handler is skipped because a login is
        // already in progress.
        mSDKStatus = 20;
        bool IsLoginProgress = GameMgr.Instance.LoginProgress;
        if (IsLoginProgress)
        {
            return;
        }
        string userId = userInfo.openId.Trim();
        // An empty or whitespace-only openId re-opens the SDK login instead of accepting the user.
        if (userId.Length <= 0)
        {
            QuameVo.getInstance().login();
            return;
        }
        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;
        // The untrimmed openId is stored as the name.
        info.Name = userInfo.openId;
        info.Session = userInfo.sessionId;
        // During play, the new credentials are saved and the game is logged out. Otherwise the
        // float view is shown and AFTER_LOGIN_SDK_VERIFY_CHECK continues the login flow with args
        // {0, null}.
        if (GameMgr.Instance.GamePlaying)
        {
            Log.w(@"##### QuameVoEventHandle.cs onLoginSuccess function GamePlaying");
            GameMgr.Instance.LocalPlayerInfo.Save();
            GameMgr.Instance.HandleLogout();
        }
        else
        {
            Log.w(@"##### QuameVoEventHandle.cs onLoginSuccess function GameNotPlaying");
            QuameVo.getInstance().showFloatView();
            object[] args = new object[] { 0, null };
            EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.AFTER_LOGIN_SDK_VERIFY_CHECK, args));
        }
        Log.w(@"##### QuameVoEventHandle.cs onLoginSuccess function end");
    }

    public override void onLoginFailed(ErrorMsg errMsg)
    {
        Log.w(@"QuameVo LoginFailed");
        Log.w(@"##### QuameVoEventHandle.cs onLoginFailed function start");
        mSDKStatus = 21;
        // Asking for login straight away means failure returns the user to the login prompt.
        QuameVo.getInstance().login();
        Log.w(@"##### QuameVoEventHandle.cs onLoginFailed function end");
    }

    public override void onLoginCancel()
    {
        Log.w(@"QuameVo LoginCancel");
        Log.w(@"##### QuameVoEventHandle.cs onLoginCancel function start");
        mSDKStatus = 21;
        QuameVo.getInstance().login();
        Log.w(@"##### QuameVoEventHandle.cs onLoginCancel function end");
    }

    /// <summary>
    /// Mirrors onLoginSuccess, except that it has no in-progress-login guard and does not show the
    /// float view.
    /// </summary>
    public override void onSwitchAccountSuccess(UserInfo userInfo)
    {
        Log.w(@"##### QuameVoEventHandle.cs onSwitchAccountSuccess function start");
        mSDKStatus = 60;
        string userId = userInfo.openId.Trim();
        if (userId.Length <= 0)
        {
            QuameVo.getInstance().login();
            return;
        }
        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;
        info.Name = userInfo.openId;
        info.Session = userInfo.sessionId;
        if (GameMgr.Instance.GamePlaying)
        {
            Log.w(@"##### QuameVoEventHandle.cs onSwitchAccountSuccess function GamePlaying");
            GameMgr.Instance.LocalPlayerInfo.Save();
            GameMgr.Instance.HandleLogout();
        }
        else
        {
            Log.w(@"##### QuameVoEventHandle.cs onSwitchAccountSuccess function GameNotPlaying");
            object[] args = new object[] { 0, null };
            EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.AFTER_LOGIN_SDK_VERIFY_CHECK, args));
        }
        Log.w(@"##### QuameVoEventHandle.cs onSwitchAccountSuccess function end");
    }

    public override void onLogout()
    {
        Log.w(@"##### QuameVoEventHandle.cs onLogout function start");
        bool IsLoginProgress = GameMgr.Instance.LoginProgress;
        // Ignored during a login in progress, before the status is set.
        if (IsLoginProgress)
        {
            return;
        }
        mSDKStatus = 30;
        // GamePlaying is cleared before saving and HandleLogout, so both run with the game marked
        // as not playing.
        GameMgr.Instance.GamePlaying = false;
        GameMgr.Instance.LocalPlayerInfo.Save();
        GameMgr.Instance.HandleLogout();
        Log.w(@"##### QuameVoEventHandle.cs onLogout function end");
    }

    public override void onOrderCreated(string extraInfo, string serverId, string orderId)
    {
        Log.w(@"##### QuameVoEventHandle.cs onOrderCreated function start");
        mSDKStatus = 44;
        // Closes every message box, passing the order's extraInfo as the event payload.
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.ALL_MESSAGE_BOX_REMOVE, extraInfo));
        Log.w(@"Prironor onOrderCreated:orderId = {0},serverId = {1},extraInfo = {2}", orderId, serverId, extraInfo);
        Log.w(@"##### QuameVoEventHandle.cs onOrderCreated function end");
    }

    public override void onChargePageFinished()
    {
        Log.w(@"##### QuameVoEventHandle.cs onChargePageFinished function start");
        mSDKStatus = 44;
        // Same message-box clear as onOrderCreated, with an empty payload.
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEventType.ALL_MESSAGE_BOX_REMOVE, string.Empty));
        Log.w(@"Prironor onChargePageFinished");
        Log.w(@"##### QuameVoEventHandle.cs onChargePageFinished function end");
    }

    public override void onGameExit()
    {
        Log.w(@"##### QuameVoEventHandle.cs onGameExit function start");
        mSDKStatus = 50;
        GameMgr.Instance.Exit();
        Log.w(@"##### QuameVoEventHandle.cs onGameExit function end");
    }

    public override void onNoConfirmDialogExit()
    {
        Log.w(@"##### QuameVoEventHandle.cs onNoConfirmDialogExit function start");
        GameMgr.Instance.PopQuitGameDlg(true);
        Log.w(@"##### QuameVoEventHandle.cs onNoConfirmDialogExit function end");
    }

    /// <summary>
    /// Only records status 70; it makes no SDK call.
    /// </summary>
    public void ReLogin()
    {
        Log.w(@"##### QuameVoEventHandle.cs Relogin function start");
        mSDKStatus = 70;
        Log.w(@"##### QuameVoEventHandle.cs Relogin function end");
    }
}
