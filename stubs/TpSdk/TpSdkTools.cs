// Stand-in for TpSdk.TpSdkTools, the entry of the sign-in, payment and share SDK whose native side
// (Android/iOS) is not here. Each call registers the caller's handlers for its platform, as the SDK
// does, and answers at once through Callback.OnResult as the native side would: no account signs in,
// nothing is paid, bound, verified or shared; logout and exit succeed.
using System;

namespace TpSdk
{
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

        public string GetAllPlatforms() { return string.Empty; }

        public string ChannelType(string platform) { return string.Empty; }

        public void Login(string platform, Action<LoginResult> onSuccess, Action<string> onFail, Action<string> onLogout)
        {
            CallbackHandler h = Callback.Instance.RegCallbackHandler(platform);
            h.OnLoginSuccess = onSuccess;
            h.OnLoginFail = onFail;
            h.OnLogoutSuccess = onLogout;
            Answer(platform, ResultCode.CODE_LOGIN_FAIL);
        }

        public void LoginCustom(string platform, string data, Action<LoginResult> onSuccess, Action<string> onFail)
        {
            CallbackHandler h = Callback.Instance.RegCallbackHandler(platform);
            h.OnLoginSuccess = onSuccess;
            h.OnLoginFail = onFail;
            Answer(platform, ResultCode.CODE_LOGIN_FAIL);
        }

        public void Logout(string platform, Action<string> onSuccess, Action<string> onFail)
        {
            CallbackHandler h = Callback.Instance.RegCallbackHandler(platform);
            h.OnLogoutSuccess = onSuccess;
            h.OnLogoutFail = onFail;
            Answer(platform, ResultCode.CODE_LOGOUT_SUCCESS);
        }

        public void Exit(string platform, Action<string> onSuccess)
        {
            Callback.Instance.RegCallbackHandler(platform).OnExitSuccess = onSuccess;
            Answer(platform, ResultCode.CODE_EXIT_SUCCESS);
        }

        public void Pay(string platform, PayParams data, Action<string> onSuccess, Action<string> onFail, Action<string> onRefundOrCancel)
        {
            CallbackHandler h = Callback.Instance.RegCallbackHandler(platform);
            h.OnPaySuccess = onSuccess;
            h.OnPayFail = onFail;
            h.OnPayRefundOrCancel = onRefundOrCancel;
            Answer(platform, ResultCode.CODE_PAY_FAIL);
        }

        public void SubmitGameData(string platform, SubmitGameData data)
        {
        }

        public void Verified(string platform, Action<VerifiedResult> onVerified)
        {
            // No real-name record: the handler is kept and not called.
            Callback.Instance.RegCallbackHandler(platform).OnVerified = onVerified;
        }

        public void Binding(string platform, string type, Action<string> onEgSuccess, Action<string> onEgFail, Action<string> onEmailSuccess, Action<string> onEmailFail)
        {
            CallbackHandler h = Callback.Instance.RegCallbackHandler(platform);
            h.OnEgBindingSuccess = onEgSuccess;
            h.OnEgBindingFail = onEgFail;
            h.OnEmailBindingSuccess = onEmailSuccess;
            h.OnEmailBindingFail = onEmailFail;
            Answer(platform, ResultCode.CODE_EG_FAIL);
        }

        public void Share(string platform, ShareData data, Action<string> onSuccess, Action<string> onFail)
        {
            CallbackHandler h = Callback.Instance.RegCallbackHandler(platform);
            h.OnShareSuccess = onSuccess;
            h.OnShareFail = onFail;
            Answer(platform, ResultCode.CODE_SHARE_FAIL);
        }

        private static void Answer(string platform, ResultCode code)
        {
            ResultData data = new ResultData();
            data.resultCode = (int)code;
            data.platform = platform;
            data.expansion = string.Empty;
            Callback.Instance.OnResult(data.ToJsonStr());
        }
    }
}
