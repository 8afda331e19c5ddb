// Stand-in for the QuickSDK platform bridge (channel login, payment, role reporting on Android/iOS).
// No platform SDK runs here: calls do nothing, and a payment always answers unpaid (onPayFailed).
using UnityEngine;

namespace quicksdk
{
	public class UserInfo
	{
		public string uid;
		public string userName;
		public string token;
	}

	public class ErrorMsg
	{
		public string errMsg;
	}

	public class PayResult
	{
		public string orderId;
		public string cpOrderId;
		public string extraParam;
	}

	public class GameRoleInfo
	{
		public string serverName;
		public string serverID;
		public string gameRoleName;
		public string gameRoleID;
		public string gameRoleBalance;
		public string vipLevel;
		public string gameRoleLevel;
		public string partyName;
		public string roleCreateTime;
	}

	public class OrderInfo
	{
		public string cpOrderID;
		public string goodsID;
		public string goodsName;
		public string goodsDesc;
		public string quantifier;
		public string callbackUrl;
		public string extrasParams;
		public int price;
		public int count;
		public double amount;
	}

	/// <summary>The game's receiver of the SDK's callbacks.</summary>
	public abstract class QuickSDKListener : MonoBehaviour
	{
		public abstract void onInitSuccess();
		public abstract void onInitFailed(ErrorMsg errMsg);
		public abstract void onLoginSuccess(UserInfo userInfo);
		public abstract void onLoginFailed(ErrorMsg errMsg);
		public abstract void onSwitchAccountSuccess(UserInfo userInfo);
		public abstract void onLogoutSuccess();
		public abstract void onExitSuccess();
		public abstract void onPaySuccess(PayResult payResult);
		public abstract void onPayCancel(PayResult payResult);
		public abstract void onPayFailed(PayResult payResult);
		public abstract void onShareSuccess();
		public abstract void onShareCancel();
		public abstract void onShareFiled(ErrorMsg errMsg);
	}

	public class QuickSDK
	{
		static QuickSDK s_Instance;
		QuickSDKListener m_Listener;

		public static QuickSDK getInstance()
		{
			if (s_Instance == null)
				s_Instance = new QuickSDK();
			return s_Instance;
		}

		public void setListener(QuickSDKListener listener) { m_Listener = listener; }

		/// <summary>0: no channel.</summary>
		public int channelType() { return 0; }

		/// <summary>
		/// Login, logout and exit never reach the listener here. The platform SDK reports them
		/// through onLoginSuccess or onLoginFailed, onLogoutSuccess and onExitSuccess.
		/// </summary>
		public void login() { }
		public void logout() { }
		public void exit() { }
		public bool isChannelHasExitDialog() { return false; }
		public void updateRoleInfoWith(GameRoleInfo roleInfo, bool isCreate) { }

		/// <summary>No store here: the order is answered as not paid.</summary>
		public void pay(OrderInfo orderInfo, GameRoleInfo roleInfo)
		{
			if (m_Listener != null)
				m_Listener.onPayFailed(new PayResult { cpOrderId = orderInfo.cpOrderID, extraParam = orderInfo.extrasParams });
		}
	}
}
