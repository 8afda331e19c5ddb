using System;

namespace TpSdk
{
    /// <summary>
    /// Stand-in for the TpSdk sign-in, payment and share facade: each call registers its callbacks with
    /// Callback's handler of the platform and hands the request to the native SDK through AndroidCaller.
    /// Off Android there is no native SDK: the call is logged and no callback comes (not signed in, unpaid).
    /// </summary>
    public class TpSdkTools
    {
        private static TpSdkTools _instance;

        public static TpSdkTools Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TpSdkTools();
                }
                return _instance;
            }
        }

        private static CallbackHandler Handler(string platform)
        {
            return Callback.Instance.RegCallbackHandler(platform);
        }

        public string GetAllPlatforms()
        {
            return AndroidCaller.SDKCall<string>("getAllPlatforms");
        }

        public string ChannelType(string platform)
        {
            return AndroidCaller.SDKCall<string>("channelType", platform);
        }

        public void Login(string platform, Action<LoginResult> onSuccess, Action<string> onFail, Action<string> onLogout)
        {
            CallbackHandler h = Handler(platform);
            h.OnLoginSuccess = onSuccess;
            h.OnLoginFail = onFail;
            h.OnLogoutSuccess = onLogout;
            AndroidCaller.SDKCall("login", platform);
        }

        public void LoginCustom(string platform, string data, Action<LoginResult> onSuccess, Action<string> onFail)
        {
            CallbackHandler h = Handler(platform);
            h.OnLoginSuccess = onSuccess;
            h.OnLoginFail = onFail;
            AndroidCaller.SDKCall("loginCustom", platform, data);
        }

        public void Logout(string platform, Action<string> onSuccess, Action<string> onFail)
        {
            CallbackHandler h = Handler(platform);
            h.OnLogoutSuccess = onSuccess;
            h.OnLogoutFail = onFail;
            AndroidCaller.SDKCall("logout", platform);
        }

        public void Exit(string platform, Action<string> onSuccess)
        {
            Handler(platform).OnExitSuccess = onSuccess;
            AndroidCaller.SDKCall("exit", platform);
        }

        public void Pay(string platform, PayParams data, Action<string> onSuccess, Action<string> onFail, Action<string> onRefundOrCancel)
        {
            CallbackHandler h = Handler(platform);
            h.OnPaySuccess = onSuccess;
            h.OnPayFail = onFail;
            h.OnPayRefundOrCancel = onRefundOrCancel;
            AndroidCaller.SDKCall("pay", platform, data.ToJsonStr());
        }

        public void SubmitGameData(string platform, SubmitGameData data)
        {
            AndroidCaller.SDKCall("submitGameData", platform, data.ToJsonStr());
        }

        public void Verified(string platform, Action<VerifiedResult> onVerified)
        {
            Handler(platform).OnVerified = onVerified;
            AndroidCaller.SDKCall("verified", platform);
        }

        public void Share(string platform, ShareData data, Action<string> onSuccess, Action<string> onFail)
        {
            CallbackHandler h = Handler(platform);
            h.OnShareSuccess = onSuccess;
            h.OnShareFail = onFail;
            AndroidCaller.SDKCall("share", platform, data.ToJsonStr());
        }

        public void Binding(string platform, string type, Action<string> onEgSuccess, Action<string> onEgFail, Action<string> onEmailSuccess, Action<string> onEmailFail)
        {
            CallbackHandler h = Handler(platform);
            h.OnEgBindingSuccess = onEgSuccess;
            h.OnEgBindingFail = onEgFail;
            h.OnEmailBindingSuccess = onEmailSuccess;
            h.OnEmailBindingFail = onEmailFail;
            AndroidCaller.SDKCall("binding", platform, type);
        }
    }
}
