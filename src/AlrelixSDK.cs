/*
 * Wraps the TpSdk.TpSdkTools singleton for the game: each public method forwards a platform name
 * together with this class's private handlers, and the SDK later calls those handlers with the
 * outcome. The handlers record the latest outcome as a numeric code in mSdkStatus, copy login and
 * verification data into GameMgr.Instance.LocalPlayerInfo, and announce results through EventMgr
 * as CoreEvent objects. Login leads into verification: a login whose extension leaves RealName
 * false calls Verified, and its handler writes the flag back into both RealName and the stored
 * extension JSON.
 */
using UnityEngine;
public class AlrelixSDK
{
    /// <summary>
    /// The tens digit names the operation (1 init, 2 login, 3 logout, 4 pay, 5 exit) and the units
    /// digit its outcome, so 21 is a failed login; 0 is set while a login is pending and 70 by
    /// ReLogin.
    /// </summary>
    private int mSdkStatus = 0;
    public int SDKStatus { get { return mSdkStatus; } }

    static AlrelixSDK m_Instance;
    public static AlrelixSDK Instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new AlrelixSDK();
            return m_Instance;
        }
    }

    /// <summary>
    /// 获得所有渠道名集合
    /// </summary>
    /// <returns>The all platforms.</returns>
    public string getAllPlatforms()
    {
        return TpSdk.TpSdkTools.Instance.GetAllPlatforms();
    }

    public string channelType(string alrelix_platform)
    {
        return TpSdk.TpSdkTools.Instance.ChannelType(alrelix_platform);
    }

    /// <summary>
    /// 登录
    /// </summary>
    /// <param name="alrelix_platform">渠道名</param>
    public void login(string alrelix_platform)
    {
        Log.w("##### AlrelixSDK.cs login");
        mSdkStatus = 0;//登录中
     
        TpSdk.TpSdkTools.Instance.Login(alrelix_platform, OnLoginSuccess, OnLoginFail, OnLogoutSuccess);
    }

    /// <summary>
    /// 扩展登录
    /// </summary>
    /// <returns>The custom.</returns>
    /// <param name="alrelix_platform">Alrelix platform.</param>
    /// <param name="data">Data.</param>
    public void LoginCustom(string alrelix_platform, string data)
    {
        Log.w("##### AlrelixSDK.cs LoginCustom");
        TpSdk.TpSdkTools.Instance.LoginCustom(alrelix_platform, data, OnLoginSuccess, OnLoginFail);
    }

    /// <summary>
    /// 登出
    /// </summary>
    /// <param name="alrelix_platform">渠道名</param>
    public void logout(string alrelix_platform)
    {
        TpSdk.TpSdkTools.Instance.Logout(alrelix_platform, OnLogoutSuccess, OnLogoutFail);
    }

    /// <summary>
    /// 退出
    /// </summary>
    /// <param name="alrelix_platform">渠道名</param>
    public void exit(string alrelix_platform)
    {
        TpSdk.TpSdkTools.Instance.Exit(alrelix_platform, OnExitSuccess);
    }

    /// <summary>
    /// 支付
    /// </summary>
    /// <param name="alrelix_platform">渠道名</param>
    /// <param name="data">订单数据</param>
    public void pay(string alrelix_platform, TpSdk.PayParams data, int flag = 0)
    {
        TpSdk.TpSdkTools.Instance.Pay(alrelix_platform, data, OnPaySuccess, OnPayFail, PayRefundOrCancel);
    }

    /// <summary>
    /// Attaches the three pay handlers to the CallbackHandler registered for the platform;
    /// RegCallbackHandler lower-cases the name, so the default "Appstore" and "appstore" share one
    /// handler, and a repeat call only replaces the same three delegates.
    /// </summary>
    public void addPayListener(string alrelix_platform = "Appstore")
    {
        TpSdk.CallbackHandler handler = TpSdk.Callback.Instance.RegCallbackHandler(alrelix_platform); // 注册渠道SDK的回调
        handler.OnPaySuccess = OnPaySuccess;
        handler.OnPayFail = OnPayFail;
        handler.OnPayRefundOrCancel = PayRefundOrCancel;
    }

    /// <summary>
    /// 提交游戏数据(data.dataType取值参考TpSdk.SubmitGameData)
    /// </summary>
    /// <param name="alrelix_platform">Alrelix platform.</param>
    /// <param name="data">data.dataType取值参考SubmitGameData</param>
    public void SubmitGameData(string alrelix_platform, TpSdk.SubmitGameData data)
    {
        TpSdk.TpSdkTools.Instance.SubmitGameData(alrelix_platform, data);
    }

    /// <summary>
    /// 实名制
    /// </summary>
    /// <param name="alrelix_platform">Alrelix platform.</param>
    public void Verified(string alrelix_platform)
    {
        TpSdk.TpSdkTools.Instance.Verified(alrelix_platform, OnVerified);
    }

    #region Callback

    void OnVerified(TpSdk.VerifiedResult result)
    {
        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;
        info.RealName = result.realName;

        // The extension string is parsed, changed and written back whole, so the other fields it
        // carries survive; realName is updated in place when present and added as a bool
        // otherwise.
        JSONObject json = new JSONObject(info.LoginExtension);
        if (json.HasField("realName"))
        {
            json.SetField("realName", result.realName);
        }
        else
        {
            json.AddBoolField("realName", result.realName);
        }

        info.LoginExtension = json.ToString();
    }

    void OnVerifiedSuccess(JSONObject ret)
    {
    }

    void OnLoginSuccess(TpSdk.LoginResult ret)
    {
        mSdkStatus = 20;//登录成功

        Log.w("OnLoginSuccess:{0},{1},{2}", ret.sid, ret.token, (ret.expansion == null) ? string.Empty : ret.expansion);

        // The fields are copied before the SDK event is dispatched, so a listener that runs during
        // the dispatch reads the new name, session and extension. RealName changes only when the
        // extension has a realName field; otherwise it keeps its earlier value.
        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;
        info.Name = ret.sid;
        info.Session = ret.token;
        info.LoginExtension = ret.expansion;
        JSONObject json = new JSONObject(ret.expansion);
        if (json.HasField("realName"))
            info.RealName = json.GetField("realName").b;

        GameMgr.Instance.SaveIosThirdPlatform();
        object[] objs = new object[] { 0, null };//LoginState.LoginStateSuccess
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.GameEvent_SDK, objs));

        // A login that arrives while a game is running first saves the current player data and
        // runs HandleLogout, and only then does the rest of this handler continue.
        if(GameMgr.Instance.GamePlaying)
        {
            Log.w("GameMgr.Instance.GamePlaying");
            GameMgr.Instance.LocalPlayerInfo.Save();
            GameMgr.Instance.HandleLogout ();
        }

        // Verification is requested only when RealName is still false after the extension was
        // read, and it uses the current platform rather than the platform the login came from.
        if (!info.RealName)
        {
            Instance.Verified(GameMgr.s_CurPlatform);
        }

        if (json.HasField("egBinding"))
        {
            info.isBindingEG = json.GetField("egBinding").b;
            Log.w("EG帐号:egbinding : " + info.isBindingEG);
        }

        if (json.HasField("emallBinding"))
        {
            info.isBindingEmall = json.GetField("emallBinding").b;
            Log.w("邮箱:emallBinding : " + info.isBindingEmall);
        }
    }

    void OnLoginFail(string ret)
    {
        Log.w("OnLoginFail:{0}", ret);
        mSdkStatus = 21;//登录失败
        // Uses the same event id as a successful login; the first element tells them apart, with 0
        // and a null second element for success, and 1 and the SDK message for failure.
        object[] objs = new object[] { 1, ret };//LoginState.LoginStateFail
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.GameEvent_SDK, objs));
    }

    void OnLogoutSuccess(string ret)
    {
        mSdkStatus = 30;//登出成功

        // The game session is torn down only when an RPC connection is logged in; a logout before
        // reaching the server changes nothing but the status.
        if (GameMgr.Instance != null && GameMgr.Instance.rpc != null && GameMgr.Instance.rpc.IsLogined)
        {
            GameMgr.Instance.LocalPlayerInfo.Save();
            GameMgr.Instance.GamePlaying = false;
            GameMgr.Instance.HandleLogout();
        }
    }

    void OnLogoutFail(string ret)
    {
        mSdkStatus = 31;//登出失败
    }

    void OnExitSuccess(string ret)
    {
        mSdkStatus = 50;//退出成功
        GameMgr.Instance.Exit ();
    }

    void OnPaySuccess(string ret)
    {
        mSdkStatus = 40;//支付成功
        Log.w("##### OnPaySuccess");
        // All three pay outcomes raise GameEvent_Payment with the raw SDK string, so a listener
        // tells success, failure and refund or cancel apart by SDKStatus, which is set before the
        // dispatch, or by the payload.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.GameEvent_Payment, ret));
    }

    void OnPayFail(string ret)
    {
        mSdkStatus = 41;//支付失败
        Log.w("##### OnPayFail");
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.GameEvent_Payment, ret));
    }

    void PayRefundOrCancel(string ret)
    {
        Log.e("AlrelixSDK PayRefundOrCancel");
        mSdkStatus = 42;//支付退款
        Log.w("##### AlrelixSDK SdkStatus = 42");
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.GameEvent_Payment, ret));
    }

    void OnInitSuccess(string ret)
    {
        // PARTNER_ID comes from the channel type of the current platform, not from ret.
        ChannelsConfig.PARTNER_ID = channelType(GameMgr.s_CurPlatform).ToString();
        mSdkStatus = 10;//初始化成功
    }

    void OnInitFail(string ret)
    {
        mSdkStatus = 11;//初始化失败
    }

    public void ReLogin()
    {
        mSdkStatus = 70;
    }

    /// <summary>
    /// 绑定邮箱
    /// </summary>
    /// <param name="alrelix_platform">Alrelix platform.</param>
    public void binding(string alrelix_platform, string type)
    {
        Log.W("TicatSDK binding:{0}, {1}", alrelix_platform, type);

        TpSdk.TpSdkTools.Instance.Binding(alrelix_platform, type, OnEgBindingSuccess, OnEgBindingFail, OnEmailBindingSuccess, OnEmailBindingFail);
    }

    void OnEgBindingSuccess(string ret)
    {
        // The flag is set before the event is dispatched, so listeners already see it true; the
        // failure handlers only log and leave the flag unchanged.
        GameMgr.Instance.LocalPlayerInfo.isBindingEG = true;

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.GameEvent_Binding_EG, null));
    }

    void OnEgBindingFail(string ret)
    {
        Log.E("EG绑定失败");
    }

    void OnEmailBindingSuccess(string ret)
    {
        GameMgr.Instance.LocalPlayerInfo.isBindingEmall = true;

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.GameEvent_Binding_Emall, null));
    }

    void OnEmailBindingFail(string ret)
    {
        Log.E("邮箱绑定失败");
    }

    #endregion

}
