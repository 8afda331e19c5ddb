/*
 * Holds one event per SDK outcome and gives each a Callback method that fires that event with the
 * parsed values. AndroidSDK.setListener subscribes a listener's methods to every event, and
 * AndroidSDK's incoming message handlers call the Callback methods.
 */
namespace quamevo
{
    public class SDKApiCallbackEvent
    {
        /// <summary>
        /// Each delegate fixes the arguments a listener method must accept. AndroidSDK uses these
        /// type names exactly as spelled.
        /// </summary>
        public delegate void OnChargePageFinishedEevent();

        public delegate void OnGameExitEevent();

        public delegate void OnInitFailedEevent(string errorMesage);

        public delegate void OnInitSuccessEevent();

        public delegate void OnLoginCanelEvent();

        public delegate void OnLoginFailedEvent(ErrorMsg result);

        public delegate void OnLoginSuccessEevent(UserInfo userInfo);

        public delegate void OnLogoutEevent();

        public delegate void OnNoConfirmDialogExitEevent();

        public delegate void OnOrderCreatedEevent(string extraInfo, string serverId, string orderId);

        public delegate void OnSwitchAccountSuccessEvent(UserInfo userInfo);

        /// <summary>
        /// Events start with no subscribers; AndroidSDK.setListener attaches one handler to each.
        /// </summary>
        public event OnInitSuccessEevent onInitSuccess;

        public event OnInitFailedEevent onInitFailed;

        public event OnLoginSuccessEevent onLoginSuccess;

        public event OnLoginCanelEvent onLoginCancel;

        public event OnLogoutEevent onLogout;

        public event OnLoginFailedEvent onLoginFailed;

        public event OnSwitchAccountSuccessEvent onSwitchAccountSuccess;

        public event OnOrderCreatedEevent onOrderCreated;

        public event OnChargePageFinishedEevent onChargePageFinished;

        public event OnGameExitEevent onGameExit;

        public event OnNoConfirmDialogExitEevent onNoConfirmDialogExit;

        /// <summary>
        /// Each Callback invokes its event with no null check, so firing it before any handler is
        /// attached throws NullReferenceException. With several handlers, they run in subscription
        /// order.
        /// </summary>
        public void onLoginSuccessCallback(UserInfo userInfo)
        {
            this.onLoginSuccess(userInfo);
        }

        public void onSwitchAccountSuccessCallback(UserInfo userInfo)
        {
            this.onSwitchAccountSuccess(userInfo);
        }

        public void onLogoutCallback()
        {
            this.onLogout();
        }

        public void onLoginFailedCallback(ErrorMsg result)
        {
            this.onLoginFailed(result);
        }

        public void onLoginCancelCallback()
        {
            this.onLoginCancel();
        }

        /// <summary>
        /// Arguments pass through in the order extraInfo, serverId, orderId, matching the order in
        /// which AndroidSDK reads them from the JSON.
        /// </summary>
        public void onOrderCreatedCallback(string extraInfo, string serverId, string orderId)
        {
            this.onOrderCreated(extraInfo, serverId, orderId);
        }

        public void onChargePageFinishedCallback()
        {
            this.onChargePageFinished();
        }

        public void onGameExitCallback()
        {
            this.onGameExit();
        }

        public void onNoConfirmDialogExitCallback()
        {
            this.onNoConfirmDialogExit();
        }
    }
}
