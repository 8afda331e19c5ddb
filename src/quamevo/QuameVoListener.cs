/*
 * Holds the user session details and error details passed back through login callbacks, plus an
 * abstract callback class whose subclass handles initialisation, login, account switch, logout,
 * order, charge page and exit events.
 */
namespace quamevo
{
    public class UserInfo
    {
		//SDK user id
		public string openId;
		//SDK's SessionId
		public string sessionId;
		//Gameclient AppId
		public string gameId;
		//login type
		public int loginType;
		//extra information
		public string extraInfo;
    }

    /// <summary>
    /// Pairs a numeric code with its text; onLoginFailed receives this, while onInitFailed receives
    /// a bare string instead.
    /// </summary>
    public class ErrorMsg
    {
        public int errorCode;
        public string message;
    }

    /// <summary>
    /// A subclass must override every method, since none has a body.
    /// </summary>
    public abstract class QuameVoListener
    {
 	    public abstract void onInitSuccess();
        public abstract void onInitFailed(string errorMesage);
        public abstract void onLoginSuccess(UserInfo userInfo);
	    public abstract void onLoginCancel();
	    public abstract void onLoginFailed(ErrorMsg errMsg);
	    public abstract void onSwitchAccountSuccess(UserInfo userInfo);
        public abstract void onLogout();
        public abstract void onOrderCreated(string extraInfo, string serverId, string orderId);
        public abstract void onChargePageFinished();

	    public abstract void onGameExit();
	    public abstract void onNoConfirmDialogExit();
    }
}
