/*
 * Bridges the Unity game to the Android activity. It looks up the current activity through
 * UnityPlayer and forwards each game request to it as a Java method call by name. Results come
 * back as string messages to one persistent GameObject, are parsed with LitJson, and are passed to
 * the game's listener through a shared SDKApiCallbackEvent. All state is static, so init must run
 * before any outgoing call, and setListener must run before the Java side reports anything;
 * otherwise the null invoker or the null dispatcher throws.
 */
using LitJson;
using System;
using System.Collections;
using UnityEngine;

namespace quamevo
{
    public class AndroidSDK : MonoBehaviour
    {
        /// <summary>
        /// The current Android activity. Every outgoing call goes through it, and it stays null
        /// until init runs.
        /// </summary>
        private static AndroidJavaObject mAPIInvoker;

        /// <summary>
        /// The dispatcher built by setListener. All incoming on* handlers use it with no null
        /// check.
        /// </summary>
        private static SDKApiCallbackEvent mSDKApiCallback;

        private static QuameVoListener gameListener;

        private const string TAG = "AndroidSDK_Unity";

        private static AndroidSDK mAndroidSDK;

        /// <summary>
        /// Instances come only from AddComponent in getInstance, never from this constructor.
        /// </summary>
        private AndroidSDK()
        {
        }

        /// <summary>
        /// Creates, on first use, a GameObject named AndroidSDK, marks it to survive scene loads
        /// and attaches this component. The same object therefore keeps receiving messages across
        /// scenes.
        /// </summary>
        public static AndroidSDK getInstance()
        {
            if (null == AndroidSDK.mAndroidSDK)
            {
                GameObject gameObject = new GameObject("AndroidSDK");
                UnityEngine.Object.DontDestroyOnLoad(gameObject);
                AndroidSDK.mAndroidSDK = gameObject.AddComponent<AndroidSDK>();
            }
            return AndroidSDK.mAndroidSDK;
        }

        public void init()
        {
            // The invoker must exist before the object name can be sent to it, so these two steps
            // must stay in this order.
            createAPIInvoker();
            setUnityGameObjectName();
        }

        private void createAPIInvoker()
        {
            AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidSDK.mAPIInvoker = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        }

        private void setUnityGameObjectName()
        {
            // This is the name given in getInstance, AndroidSDK. It is sent to the Java side so
            // that result messages can be addressed to this component.
            string name = AndroidSDK.mAndroidSDK.gameObject.name;
            AndroidSDK.mAPIInvoker.Call("setUnityGameObjectName", new object[]
            {
                name
            });
        }

        public void setListener(QuameVoListener listener)
        {
            // A fresh dispatcher replaces any earlier one. Calling setListener again drops the
            // previous listener's subscriptions instead of adding to them.
            AndroidSDK.mSDKApiCallback = new SDKApiCallbackEvent();
            AndroidSDK.mSDKApiCallback.onInitSuccess += new SDKApiCallbackEvent.OnInitSuccessEevent(listener.onInitSuccess);
            AndroidSDK.mSDKApiCallback.onInitFailed += new SDKApiCallbackEvent.OnInitFailedEevent(listener.onInitFailed);
            AndroidSDK.mSDKApiCallback.onLoginSuccess += new SDKApiCallbackEvent.OnLoginSuccessEevent(listener.onLoginSuccess);
            AndroidSDK.mSDKApiCallback.onLogout += new SDKApiCallbackEvent.OnLogoutEevent(listener.onLogout);
            AndroidSDK.mSDKApiCallback.onLoginFailed += new SDKApiCallbackEvent.OnLoginFailedEvent(listener.onLoginFailed);
            AndroidSDK.mSDKApiCallback.onLoginCancel += new SDKApiCallbackEvent.OnLoginCanelEvent(listener.onLoginCancel);
            AndroidSDK.mSDKApiCallback.onSwitchAccountSuccess += new SDKApiCallbackEvent.OnSwitchAccountSuccessEvent(listener.onSwitchAccountSuccess);
            AndroidSDK.mSDKApiCallback.onOrderCreated += new SDKApiCallbackEvent.OnOrderCreatedEevent(listener.onOrderCreated);
            AndroidSDK.mSDKApiCallback.onChargePageFinished += new SDKApiCallbackEvent.OnChargePageFinishedEevent(listener.onChargePageFinished);
            AndroidSDK.mSDKApiCallback.onGameExit += new SDKApiCallbackEvent.OnGameExitEevent(listener.onGameExit);
            AndroidSDK.mSDKApiCallback.onNoConfirmDialogExit += new SDKApiCallbackEvent.OnNoConfirmDialogExitEevent(listener.onNoConfirmDialogExit);
        }

        public void login()
        {
            AndroidSDK.mAPIInvoker.Call("login", new object[0]);
        }

        public void changeAccount()
        {
            AndroidSDK.mAPIInvoker.Call("changeAccount", new object[0]);
        }

        public void logout()
        {
            AndroidSDK.mAPIInvoker.Call("logout", new object[0]);
        }

        public void log(string tag, string message)
        {
            AndroidSDK.mAPIInvoker.Call("log", new object[]
            {
                tag,
                message
            });
        }

        /// <summary>
        /// Each on* method takes one string and receives a result sent from the Java side. This one
        /// maps the JSON text onto a UserInfo and hands it to the listener.
        /// </summary>
        public void onLoginSuccess(string result)
        {
            UserInfo userInfo = JsonMapper.ToObject<UserInfo>(result);
            AndroidSDK.mSDKApiCallback.onLoginSuccessCallback(userInfo);
        }

        public void onSwitchAccountSuccess(string result)
        {
            UserInfo userInfo = JsonMapper.ToObject<UserInfo>(result);
            AndroidSDK.mSDKApiCallback.onSwitchAccountSuccessCallback(userInfo);
        }

        /// <summary>
        /// The payload is ignored, because cancel and logout pass no data to the listener.
        /// </summary>
        public void onLoginCancel(string result)
        {
            AndroidSDK.mSDKApiCallback.onLoginCancelCallback();
        }

        public void onLoginFailed(string result)
        {
            ErrorMsg errorMsg = JsonMapper.ToObject<ErrorMsg>(result);
            AndroidSDK.mSDKApiCallback.onLoginFailedCallback(errorMsg);
        }

        public void onLogout(string result)
        {
            AndroidSDK.mSDKApiCallback.onLogoutCallback();
        }

        public void showChargePage(Hashtable payParmsTable)
        {
            // The whole table is sent as one JSON string, so its keys and values must be types
            // LitJson can serialize.
            string payParmsJson = JsonMapper.ToJson(payParmsTable);
            AndroidSDK.mAPIInvoker.Call("showChargePage", new object[]
            {
                payParmsJson
            });
        }

        public void onOrderCreated(string result)
        {
            // Reads three string fields by name from the JSON object. For example,
            // {"extraInfo":"a","serverId":"1","orderId":"9"} yields ("a","1","9") in that argument
            // order.
            JsonData jsonData = JsonMapper.ToObject(result);
            string extraInfo = (string)jsonData["extraInfo"];
            string serverId = (string)jsonData["serverId"];
            string orderId = (string)jsonData["orderId"];
            AndroidSDK.mSDKApiCallback.onOrderCreatedCallback(extraInfo, serverId, orderId);
        }

        public void onChargePageFinished(string result)
        {
            AndroidSDK.mSDKApiCallback.onChargePageFinishedCallback();
        }

        public bool isNeedChangeAccountButton()
        {
            // Asks the Java side synchronously and returns its boolean answer as is.
            return AndroidSDK.mAPIInvoker.Call<bool>("isNeedChangeAccountButton", new object[0]);
        }

        public bool isNeedEnterGameCenterButton()
        {
            return AndroidSDK.mAPIInvoker.Call<bool>("isNeedEnterGameCenterButton", new object[0]);
        }

        public void setExtraBundle(Hashtable reportDataTable)
        {
            // Serialized the same way as the charge page parameters: one JSON string built from
            // the table.
            string reportDataJson = JsonMapper.ToJson(reportDataTable);
            AndroidSDK.mAPIInvoker.Call("setExtraBundle", new object[]
            {
                reportDataJson
            });
        }

        public void exit()
        {
            AndroidSDK.mAPIInvoker.Call("exit", new object[0]);
        }

        public void onGameExit(string result)
        {
            // Logs through QuameVo, which routes back into this class's log method and so to the
            // Java side. The log happens before the listener is told.
            QuameVo.getInstance().log(TAG, "onGameExit result" + result);
            AndroidSDK.mSDKApiCallback.onGameExitCallback();
        }

        public void onNoConfirmDialogExit(string result)
        {
            AndroidSDK.mSDKApiCallback.onNoConfirmDialogExitCallback();
        }

        public void releaseSdkResource()
        {
            AndroidSDK.mAPIInvoker.Call("releaseSdkResource", new object[0]);
        }

        public void showFloatView()
        {
            AndroidSDK.mAPIInvoker.Call("showFloatView", new object[0]);
        }

        public void dismissFloatView()
        {
            AndroidSDK.mAPIInvoker.Call("dismissFloatView", new object[0]);
        }

        public string getChannelId()
        {
            // Returns whatever string the Java method gives back, with no conversion.
            return AndroidSDK.mAPIInvoker.Call<string>("getChannelId", new object[0]);
        }

        public void showToast(string message)
        {
            AndroidSDK.mAPIInvoker.Call("showToast", new object[]{message});
        }

        public void exitProcess()
        {
            AndroidSDK.mAPIInvoker.Call("exitProcess", new object[]{});
        }
    }
}
