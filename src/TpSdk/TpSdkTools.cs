/*
 * Carries data and results between the game and native SDK code. LoginResult, PayParams,
 * ShareData, SubmitGameData, VerifiedResult and ResultData each write their properties into a flat
 * JSON object through MiniJSON, with keys equal to the property names. Results come back through
 * Callback, a MonoBehaviour that survives scene loads: OnResult parses resultCode, platform and
 * expansion, then passes the code and expansion to the CallbackHandler registered for that
 * platform. CallbackHandler switches on the code and calls the matching delegate; for login,
 * account switch and verification it first parses the expansion into LoginResult or
 * VerifiedResult. AndroidCaller invokes methods on a Java helper object by name and turns
 * exceptions into log entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace TpSdk
{
    /// <summary>
    /// Filled by CallbackHandler.parseLoginResult from the expansion of a login or account-switch
    /// result; any key absent from that JSON leaves its property null.
    /// </summary>
    public class LoginResult
    {
        /// <summary>
        /// 玩家唯一标识
        /// </summary>
        /// <value>The sid.</value>
        public string sid { get; set; }

        /// <summary>
        /// 渠道返回的登录数据，游戏需要用这些数据到第三方渠道去校验玩家身份
        /// </summary>
        /// <value>The expansion.</value>
        public string expansion { get; set; }

        /// <summary>
        /// 渠道
        /// </summary>
        /// <value>The channel.</value>
        public string channel { get; set; }

        /// <summary>
        /// 平台
        /// </summary>
        /// <value>The platform.</value>
        public string platform { get; set; }

        /// <summary>
        /// 用户token（游戏逻辑服务器会向访问SDK服务器确认token）
        /// </summary>
        /// <value>The token.</value>
        public string token { get; set; }

        /// <summary>
        /// Unset properties are written as JSON null rather than left out, so the output always
        /// carries all five keys.
        /// </summary>
        public string ToJsonStr()
        {
            Dictionary<string, object> root = new Dictionary<string, object>();
            root.Add("sid", sid);
            root.Add("channel", channel);
            root.Add("platform", platform);
            root.Add("token", token);
            root.Add("expansion", expansion);
            return MiniJSON.Json.Serialize(root);
        }
    }

    /// <summary>
    /// Order data for a purchase; price stays a string, while buyNum, coinNum and roleLevel are
    /// ints and serialize as JSON numbers.
    /// </summary>
    public class PayParams
    {
        public string productID { get; set; }
        public string productName { get; set; }
        public string productDesc { get; set; }
        public string price { get; set; }
        public string currency { get; set; }
        public int buyNum { get; set; }
        public int coinNum { get; set; }
        public string serverID { get; set; }
        public string serverName { get; set; }
        public string roleID { get; set; }
        public string roleName { get; set; }
        public int roleLevel { get; set; }
        public string vip { get; set; }
        public string orderID { get; set; }
        public string userID { get; set; }
        public string extension { get; set; }

        /// <summary>
        /// Every property is written even when unset, strings as null and ints as 0; for example,
        /// an empty PayParams yields "productID":null and "buyNum":0.
        /// </summary>
        public string ToJsonStr()
        {
            Dictionary<string, object> root = new Dictionary<string, object>();
            root.Add("productID", productID);
            root.Add("productName", productName);
            root.Add("productDesc", productDesc);
            root.Add("price", price);
            root.Add("currency", currency);
            root.Add("buyNum", buyNum);
            root.Add("coinNum", coinNum);
            root.Add("serverID", serverID);
            root.Add("serverName", serverName);
            root.Add("roleID", roleID);
            root.Add("roleName", roleName);
            root.Add("roleLevel", roleLevel);
            root.Add("vip", vip);
            root.Add("orderID", orderID);
            root.Add("userID", userID);
            root.Add("extension", extension);

            return MiniJSON.Json.Serialize(root);
        }
    }

    /// <summary>
    /// Share request data; the three TYPE_ constants are the string values for type.
    /// </summary>
    public class ShareData 
    {
        public const string TYPE_IMAGE = "image";
        public const string TYPE_TEXT = "text";
        public const string TYPE_WEB_PAGE = "web_page";

        public string title { get; set; }
        public string desc { get; set; }
        public string shareUrl { get; set; }
        public string imageUrl { get; set; }
        public string imagePath { get; set; }
        public string type { get; set; }
        /// <summary>
        /// 分享平台【0:微信朋友圈 1:QQ空间 2:QQ好友 3:微信好友 4:新浪微博】
        /// </summary>
        public string extension { get; set; }

        public string ToJsonStr()
        {
            Dictionary<string, object> root = new Dictionary<string, object>();
            root.Add("type", type);
            root.Add("title", title);
            root.Add("desc", desc);
            root.Add("shareUrl", shareUrl);
            root.Add("imageUrl", imageUrl);
            root.Add("imagePath", imagePath);
            root.Add("extension", extension);
            return MiniJSON.Json.Serialize(root);
        }
    }

    /// <summary>
    /// Game-progress report for the SDK; dataType selects the kind of report and takes one of the
    /// TYPE_ string constants below.
    /// </summary>
    public class SubmitGameData
    {
        /// <summary>
        /// 提交到角色
        /// </summary>
        public const string TYPE_SESSION = "session";
        /// <summary>
        /// 进入服务器
        /// </summary>
        public const string TYPE_ENTER_SERVER = "enter_server";
        /// <summary>
        /// 选择服务器
        /// </summary>
        public const string TYPE_SELECT_SERVER = "select_server";
        /// <summary>
        /// 创建角色
        /// </summary>
        public const string TYPE_CREATE_ROLE = "create_role";
        /// <summary>
        /// 进入游戏完成
        /// </summary>
        public const string TYPE_ENTER_GAME = "enter_game";
        /// <summary>
        /// 升级
        /// </summary>
        public const string TYPE_LEVEL_UP = "level_up";
        /// <summary>
        /// 退出游戏
        /// </summary>
        public const string TYPE_EXIT_GAME = "exit_game";
        /// <summary>
        /// 支付
        /// </summary>
        public const string TYPE_PAY = "pay";

        #region very special
        /// <summary>
        /// 游戏中游戏服务器请求创建订单前
        /// </summary>
        public const string TYPE_GET_ORDER = "get_order";

        /// <summary>
        /// SDK服务器创建订单完成时
        /// </summary>
        public const string TYPE_FINISH_ORDER = "finish_order";
        #endregion

        /// <summary>
        /// 改名
        /// </summary>
        public const string TYPE_CHANGE_NAME = "change_name";

        /// <summary>
        /// Strings start empty and numbers start at zero, so ToJsonStr never emits null for a field
        /// the caller left unset, unlike LoginResult or PayParams; a report with only dataType set
        /// still carries every key, with "" or 0.
        /// </summary>
        public SubmitGameData() 
        {
            dataType = string.Empty;
            roleID = string.Empty;
            roleName = string.Empty;
            serverID = 0;
            serverName = string.Empty;
            level = 0;
            expansion = string.Empty;
            roleBalance = string.Empty;
            vipLevel = string.Empty;
            partyName = string.Empty;
        }


        /// <summary>
        /// 元数据类型
        /// </summary>
        /// <value>The type of the data.</value>
        public string dataType { get; set; }

        /// <summary>
        /// 角色ID
        /// </summary>
        /// <value>The role I.</value>
        public string roleID { get; set; }

        /// <summary>
        /// 角色名
        /// </summary>
        /// <value>The name of the role.</value>
        public string roleName { get; set; }

        /// <summary>
        /// 服务器ID
        /// </summary>
        /// <value>The server I.</value>
        public int serverID { get; set; }

        /// <summary>
        /// 服务器名
        /// </summary>
        /// <value>The name of the server.</value>
        public string serverName { get; set; }

        /// <summary>
        /// 角色等级
        /// </summary>
        /// <value>The level.</value>
        public int level { get; set; }

        /// <summary>
        /// 扩展域
        /// 1. 进入游戏时，传游戏服务器域名
        /// 2. 支付时，传发货URL
        /// </summary>
        /// <value>The expansion.</value>
        public string expansion { get; set; }

        /// <summary>
        /// 玩家元宝余额
        /// </summary>
        /// <value>The role balance.</value>
        public string roleBalance { get; set; }

        /// <summary>
        /// VIP等级
        /// </summary>
        /// <value>The vip level.</value>
        public string vipLevel { get; set; }

        /// <summary>
        /// 玩家帮会名字
        /// </summary>
        /// <value>The name of the party.</value>
        public string partyName { get; set; }

        /// <summary>
        /// serverID and level are ints and serialize as numbers; every other field, including
        /// roleBalance and vipLevel, is written as a string.
        /// </summary>
        public string ToJsonStr()
        {
            Dictionary<string, object> root = new Dictionary<string, object>();
            root.Add("dataType", dataType);
            root.Add("level", level);
            root.Add("roleID", roleID);
            root.Add("roleName", roleName);
            root.Add("serverID", serverID);
            root.Add("serverName", serverName);
            root.Add("roleBalance", roleBalance);
            root.Add("vipLevel", vipLevel);
            root.Add("partyName", partyName);
            root.Add("expansion", expansion);
            return MiniJSON.Json.Serialize(root);
        }
    }

    /// <summary>
    /// Filled by CallbackHandler.parseVerifiedResult; both flags stay false when the result JSON
    /// omits them.
    /// </summary>
    public class VerifiedResult
    {
        /// <summary>
        /// 是否实名
        /// </summary>
        /// <value><c>true</c> if realName; otherwise, <c>false</c>.</value>
        public bool realName { get; set; }

        /// <summary>
        /// 是否成年
        /// </summary>
        /// <value><c>true</c> if adult; otherwise, <c>false</c>.</value>
        public bool adult { get; set; }

        public string ToJsonStr()
        {
            Dictionary<string, object> root = new Dictionary<string, object>();
            root.Add("realName", realName);
            root.Add("adult", adult);
            return MiniJSON.Json.Serialize(root);
        }
    }

    /// <summary>
    /// Holds one Java-side helper object and exposes it only through the static SDKCall methods,
    /// because both the constructor and Instance are private.
    /// </summary>
    public class AndroidCaller
    {
        static AndroidCaller _instance;
        AndroidJavaObject _unityActionHelp;
        AndroidCaller()
        {
            // The Java class is instantiated when the first SDKCall reads Instance; if that
            // throws, SDKCall catches and logs the exception, _instance stays null, and the next
            // call tries again.
            _unityActionHelp = new AndroidJavaObject("com.alrelix.tpsdktools.impl.UnityActionHelp");
        }

        static AndroidCaller Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new AndroidCaller();
                return _instance;
            }
        }

        /// <summary>
        /// Calls the named Java method with param and converts its return to T; any exception is
        /// logged and default(T) is returned, so a failed call looks the same as a real null, 0 or
        /// false result.
        /// </summary>
        public static T SDKCall<T>(string method, params object[] param)
        {
            try
            {
                return Instance._unityActionHelp.Call<T>(method, param);
            }
            catch(Exception e)
            {
                Debug.LogError(e);
            }
            return default(T);
        }

        /// <summary>
        /// Same as the generic form, for methods whose return value is not needed; failures are
        /// only logged.
        /// </summary>
        public static void SDKCall(string method, params object[] param)
        {
            try
            {
                Instance._unityActionHelp.Call(method, param);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
    /// <summary>
    /// Singleton component that receives SDK results as JSON strings and routes them by platform
    /// name to registered CallbackHandler objects.
    /// </summary>
    public class Callback : MonoBehaviour
    {
        private Dictionary<string,CallbackHandler> callbackHandlers;
        private static Callback _instance;
        /// <summary>
        /// The handler dictionary is created in the constructor, which runs when AddComponent
        /// creates the component, so it exists before any registration or result arrives.
        /// </summary>
        private Callback()
        {
            callbackHandlers = new Dictionary<string, CallbackHandler>();
        }

        public static Callback Instance
        {
            get
            {
                // The first read creates a GameObject named "TpSdkTools", keeps it across scene
                // loads and adds this component; later reads return that same component, and
                // anything that finds the receiver by name depends on that string.
                if (_instance == null)
                {
                    GameObject go = new GameObject("TpSdkTools");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<Callback>();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Platform names are lower-cased before use, so "Appstore" and "APPSTORE" return the same
        /// handler. The first request creates an empty handler and each later one returns it, which
        /// lets several callers set different delegates on one handler. A null platform throws at
        /// ToLower.
        /// </summary>
        public CallbackHandler RegCallbackHandler(string platform)
        {
            platform = platform.ToLower();
            if (!callbackHandlers.ContainsKey(platform))
            {
                callbackHandlers.Add(platform , new CallbackHandler());
            }
            return callbackHandlers[platform];
        }

        /// <summary>
        /// SDK接口回调方法入口(调用RegisterLoginCallback注册的回调)
        /// </summary>
        /// <param name="jsonData">Json data.</param>

        public void OnResult(string jsonData)
        {
            // Steps run in order: parse, reject unparsable input with an error log, lower-case the
            // platform, then forward resultCode and expansion. A payload whose platform is
            // "Appstore" reaches the handler stored under "appstore".
            Debug.Log("OnResult:"+jsonData);

            ResultData data = parseResult(jsonData);
            if (data == null)
            {
                Debug.LogError("The data parse error." + jsonData);
                return;
            }
            // The payload must carry a platform field, because data.platform is lower-cased
            // without a null check before any lookup.
            string platform = data.platform.ToLower();
            if (callbackHandlers.ContainsKey(platform))
            {
                callbackHandlers[platform].OnResult(data.resultCode, data.expansion);
            }
            else
            {
                Debug.LogError("unregister login callback, platform=" + data.platform);
            }
        }

        private ResultData parseResult(string str)
        {
            // MiniJSON returns null for text it cannot parse, and that becomes a null result here;
            // the top-level value must be a JSON object, since the cast result is used without a
            // null check.
            object ret = MiniJSON.Json.Deserialize(str);
            if (ret != null)
            {
                Dictionary<string, object> dict = ret as Dictionary<string, object>;
                ResultData data = new ResultData();
                if (dict.ContainsKey("resultCode"))
                {
                    // Going through ToString lets the code arrive either as a JSON number or as a
                    // numeric string; missing keys leave resultCode at 0 and the strings null.
                    data.resultCode = int.Parse(dict["resultCode"].ToString());
                }
                if (dict.ContainsKey("expansion"))
                {
                    data.expansion = dict["expansion"].ToString();
                }
                if (dict.ContainsKey("platform"))
                {
                    data.platform = dict["platform"].ToString();
                }
                return data;
            }
            return null;
        }
    }
    /// <summary>
    /// One SDK result as parsed by Callback: the result code, the platform that produced it and a
    /// payload string; ToJsonStr writes the same three keys the parser reads.
    /// </summary>
    public class ResultData
    {
        public int resultCode { get; set; }
        public string expansion { get; set; }
        public string platform { get; set; }

        public string ToJsonStr()
        {
            Dictionary<string, object> root = new Dictionary<string, object>();
            root.Add("resultCode", resultCode);
            root.Add("platform", platform);
            root.Add("expansion", expansion);

            return MiniJSON.Json.Serialize(root);
        }
    }
    /// <summary>
    /// Per-platform set of optional delegates, one for each SDK outcome; callers assign only the
    /// ones they need, and OnResult calls the one that matches a result code.
    /// </summary>
    public class CallbackHandler
    {
        /// <summary>
        /// 不知道什么错
        /// </summary>
        public Action<int, string> OnUnkownError;
        // 初始化成功
        public Action<string> OnInitSuccess;
        // 初始化失败
        public Action<string> OnInitFail;
        //未初始化
        public Action<string> OnUnInit;
        //登录成功
        public Action<LoginResult> OnLoginSuccess;
        //登录失败
        public Action<string> OnLoginFail;
        //登录超时
        public Action<string> OnLoginTimeOut;
        //未登录
        public Action<string> OnUnLogin;
        //登出成功
        public Action<string> OnLogoutSuccess;
        //登出失败
        public Action<string> OnLogoutFail;
        //支付成功
        public Action<string> OnPaySuccess;
        //支付失败
        public Action<string> OnPayFail;
        //支付退款或者取消
        public Action<string> OnPayRefundOrCancel;
        //分分享成功
        public Action<string> OnShareSuccess;
        //分享失败
        public Action<string> OnShareFail;
        //切换账号成功
        public Action<LoginResult> OnSwitchAccountSuccess;
        //切换账号失败
        public Action<string> OnSwitchAccountFail;
        //开始加载视频
        public Action<string> OnVideoStartLoad;
        //加载视频成功
        public Action<string> OnVideoFinishLoad;
        //加载视频失败
        public Action<string> OnVideoErrorLoad;
        //关闭视频
        public Action<string> OnVideoClosed;
        //完成视频播放（激励）
        public Action<string> OnVideoCompltePlay;
        //播放视频失败
        public Action<string> OnVideoPlayError;
        //视频即将展示
        public Action<string> OnVideoWillPresent;
        //视频可以播放
        public Action<string> OnVideoVailable;
        //退出成功
        public Action<string> OnExitSuccess;

        //实名制
        public Action<VerifiedResult> OnVerified;

        //eg绑定成功
        public Action<string> OnEgBindingSuccess;
        //eg绑定失败
        public Action<string> OnEgBindingFail;
        //邮箱绑定成功
        public Action<string> OnEmailBindingSuccess;
        //邮箱绑定失败
        public Action<string> OnEmailBindingFail;

        /// <summary>
        /// SDK接口回调方法入口(调用RegisterLoginCallback注册的回调)
        /// </summary>
        /// <param name="resultCode">Result code.</param>
        /// <param name="msg">Message.</param>
        public void OnResult(int resultCode, string msg)
        {
            // The int is cast to ResultCode, and each case calls its delegate only when one is
            // assigned, so outcomes with no subscriber are ignored; any code without a case,
            // including values outside the enum, goes to OnUnkownError with the original number.
            switch ((ResultCode)resultCode)
            {
                //初始化成功
                case ResultCode.CODE_INIT_SUCCESS:
                    if (OnInitSuccess != null)
                    {
                        OnInitSuccess(msg);
                    }
                    break;
                //初始化失败
                case ResultCode.CODE_INIT_FAIL:
                    if (OnInitFail != null)
                    {
                        OnInitFail(msg);
                    }
                    break;
                //未初始化
                case ResultCode.CODE_UNINIT:
                    if (OnUnInit != null)
                    {
                        OnUnInit(msg);
                    }
                    break;

                //登录成功
                case ResultCode.CODE_LOGIN_SUCCESS:
                    if (OnLoginSuccess != null)
                    {
                        // The expansion is parsed only when a delegate exists; input that is not
                        // JSON makes parseLoginResult return null, and that null is passed on to
                        // the delegate.
                        LoginResult result = parseLoginResult(msg);
                        OnLoginSuccess(result);
                    }
                    break;
                //登录失败
                case ResultCode.CODE_LOGIN_FAIL:
                    if (OnLoginFail != null)
                    {
                        OnLoginFail(msg);
                    }
                    break;
                //登录超时
                case ResultCode.CODE_LOGIN_TIMEOUT:
                    if (OnLoginTimeOut != null)
                    {
                        OnLoginTimeOut(msg);
                    }
                    break;
                //未登录
                case ResultCode.CODE_UNLOGIN:
                    if (OnUnLogin != null)
                    {
                        OnUnLogin(msg);
                    }
                    break;

                //登出成功
                case ResultCode.CODE_LOGOUT_SUCCESS:
                    if (OnLogoutSuccess != null)
                    {
                        OnLogoutSuccess(msg);
                    }
                    break;
                //登出失败
                case ResultCode.CODE_LOGOUT_FAIL:
                    if (OnLogoutFail != null)
                    {
                        OnLogoutFail(msg);
                    }
                    break;

                //支付成功
                case ResultCode.CODE_PAY_SUCCESS:
                    if (OnPaySuccess != null)
                    {
                        OnPaySuccess(msg);
                    }
                    break;
                //支付失败
                case ResultCode.CODE_PAY_FAIL:
                    if (OnPayFail != null)
                    {
                        OnPayFail(msg);
                    }
                    break;
                //支付退款或者取消
                case ResultCode.CODE_PAY_REFUND_OR_CANCELED:
                    if (OnPayRefundOrCancel != null)
                    {
                        OnPayRefundOrCancel(msg);
                    }
                    break;

                //分享成功
                case ResultCode.CODE_SHARE_SUCCESS:
                    if (OnShareSuccess != null)
                    {
                        OnShareSuccess(msg);
                    }
                    break;
                //分享失败
                case ResultCode.CODE_SHARE_FAIL:
                    if (OnShareFail != null)
                    {
                        OnShareFail(msg);
                    }
                    break;

                //切换账号成功
                case ResultCode.CODE_SWITCHACCOUNT_SUCCESS:
                    // Account switching reuses login parsing, so the delegate receives a
                    // LoginResult built from the same keys as a normal login.
                    if (OnSwitchAccountSuccess != null)
                    {
                        LoginResult result = parseLoginResult(msg);
                        OnSwitchAccountSuccess(result);
                    }
                    break;
                //切换账号失败
                case ResultCode.CODE_SWITCHACCOUNT_FAIL:
                    if (OnSwitchAccountFail != null)
                    {
                        OnSwitchAccountFail(msg);
                    }
                    break;

                //关闭视频
                case ResultCode.CODE_VIDEO_CLOSED:
                    if (OnVideoClosed != null)
                    {
                        OnVideoClosed(msg);
                    }
                    break;
                //完成视频播放（激励）
                case ResultCode.CODE_VIDEO_COMPLETE_PLAY:
                    if (OnVideoCompltePlay != null)
                    {
                        OnVideoCompltePlay(msg);
                    }
                    break;
                //加载视频失败
                case ResultCode.CODE_VIDEO_ERROR_LOAD:
                    if (OnVideoErrorLoad != null)
                    {
                        OnVideoErrorLoad(msg);
                    }
                    break;
                //加载视频成功
                case ResultCode.CODE_VIDEO_FINISH_LOAD:
                    if (OnVideoFinishLoad != null)
                    {
                        OnVideoFinishLoad(msg);
                    }
                    break;
                //播放视频失败
                case ResultCode.CODE_VIDEO_PLAY_ERROR:
                    if (OnVideoPlayError != null)
                    {
                        OnVideoPlayError(msg);
                    }
                    break;
                //开始加载视频
                case ResultCode.CODE_VIDEO_START_LOAD:
                    if (OnVideoStartLoad != null)
                    {
                        OnVideoStartLoad(msg);
                    }
                    break;
                //视频可以播放
                case ResultCode.CODE_VIDEO_VAILABLE:
                    if (OnVideoVailable != null)
                    {
                        OnVideoVailable(msg);
                    }
                    break;
                //视频即将展示
                case ResultCode.CODE_VIDEO_WILL_PRESENT:
                    if (OnVideoWillPresent != null)
                    {
                        OnVideoWillPresent(msg);
                    }
                    break;

                //退出成功
                case ResultCode.CODE_EXIT_SUCCESS:
                    if (OnExitSuccess != null)
                    {
                        OnExitSuccess(msg);
                    }
                    break;

                //实名制
                case ResultCode.CODE_VERIFIED:
                    if (OnVerified != null)
                    {
                        // parseVerifiedResult also returns null for unparsable input, and the
                        // delegate then receives that null.
                        VerifiedResult result = parseVerifiedResult(msg);
                        OnVerified(result);
                    }
                    break;
                // The four binding outcomes pass msg through unparsed.
                case ResultCode.CODE_EG_SUCCESS:
                    if (OnEgBindingSuccess != null)
                    {
                        OnEgBindingSuccess(msg);
                    }
                    break;

                case ResultCode.CODE_EG_FAIL:
                    if (OnEgBindingFail != null)
                    {
                        OnEgBindingFail(msg);
                    }
                    break;
                case ResultCode.CODE_EMAIL_SUCCESS:
                    if (OnEmailBindingSuccess != null)
                    {
                        OnEmailBindingSuccess(msg);
                    }
                    break;

                case ResultCode.CODE_EMAIL_FAIL:
                    if (OnEmailBindingFail != null)
                    {
                        OnEmailBindingFail(msg);
                    }
                    break;
                default:
                    if (OnUnkownError != null)
                    {
                        OnUnkownError(resultCode, msg);
                    }
                    break;
            }
        }

        /// <summary>
        /// Parses the same way as Callback.parseResult: missing keys keep their defaults, and
        /// resultCode is converted through ToString and int.Parse.
        /// </summary>
        private ResultData parseResult(string str)
        {
            object ret = MiniJSON.Json.Deserialize(str);
            if (ret != null)
            {
                Dictionary<string, object> dict = ret as Dictionary<string, object>;
                ResultData data = new ResultData();
                if (dict.ContainsKey("resultCode"))
                {
                    data.resultCode = int.Parse(dict["resultCode"].ToString());
                }
                if (dict.ContainsKey("expansion"))
                {
                    data.expansion = dict["expansion"].ToString();
                }
                if(dict.ContainsKey("platform"))
                {
                    data.platform = dict["platform"].ToString();
                }
                return data;
            }
            return null;
        }

        /// <summary>
        /// Builds a VerifiedResult from the verification payload; a missing key leaves its flag
        /// false, and unparsable text gives null.
        /// </summary>
        private VerifiedResult parseVerifiedResult(string str)
        {
            object ret = MiniJSON.Json.Deserialize(str);
            if (ret != null)
            {
                Dictionary<string, object> dict = ret as Dictionary<string, object>;
                VerifiedResult data = new VerifiedResult();

                if (dict.ContainsKey("realName"))
                {
                    // The value is unboxed directly to bool, so the JSON must hold a true or false
                    // literal; a string such as "true" or a number makes the cast throw.
                    data.realName = (bool)dict["realName"];
                }
                if (dict.ContainsKey("adult"))
                {
                    data.adult = (bool)dict["adult"];
                }
                return data;
            }
            return null;
        }


        /// <summary>
        /// Each present value is converted with ToString, so a numeric sid arrives as its decimal
        /// string. Absent keys stay null, and present keys must not hold JSON null, since ToString
        /// is called on the value.
        /// </summary>
        private LoginResult parseLoginResult(string str)
        {
            object ret = MiniJSON.Json.Deserialize(str);
            if (ret != null)
            {
                Dictionary<string, object> dict = ret as Dictionary<string, object>;
                LoginResult data = new LoginResult();
                if (dict.ContainsKey("sid"))
                {
                    data.sid = dict["sid"].ToString();
                }
                if (dict.ContainsKey("expansion"))
                {
                    data.expansion = dict["expansion"].ToString();
                }
                if (dict.ContainsKey("channel"))
                {
                    data.channel = dict["channel"].ToString();
                }
                if (dict.ContainsKey("token"))
                {
                    data.token = dict["token"].ToString();
                }
                if (dict.ContainsKey("platform"))
                {
                    data.platform = dict["platform"].ToString();
                }
                return data;
            }
            return null;
        }
    }

    public class IOSCaller
    {
    }
}
