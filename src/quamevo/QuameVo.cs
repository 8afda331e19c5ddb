/*
 * Gives the game a single entry object whose public methods each forward to the AndroidSDK
 * component, so game code never touches the Java bridge directly. The expected order is initSDK,
 * then setListener, then the other calls, because AndroidSDK needs its activity handle and
 * callback dispatcher in place first. The static PAY_ strings are fixed key names exposed to
 * callers.
 */
using System.Collections;

namespace quamevo
{
    public class QuameVo
    {
        public static string PAY_EXTRAINFO = "dalnorex_pay_ExtraInfo";

        public static string PAY_SERVERID = "dalnorex_pay_serverid";

        public static string PAY_MONEY = "dalnorex_pay_wapMoney";

        public static string PAY_MONETARYUNIT = "dalnorex_pay_monetary_unit";

        public static string PAY_PRODUCTNAME = "dalnorex_pay_productName";

        public static string PAY_PRODUCTDES = "dalnorex_pay_productDes";

        public static string PAY_AMOUNT = "dalnorex_pay_amount";

        public static string PAY_QUANTIFIER = "dalnorex_pay_quantifier";

        public static string PAY_GOODSID = "dalnorex_pay_goodsid";

        public static string PAY_RATE = "dalnorex_pay_rate";

        public static string PAY_COUNT = "dalnorex_pay_count";

        private static QuameVo mQuameVo;

        /// <summary>
        /// Set when the instance is created and cleared by releaseSdkResource. It tracks creation
        /// of this object, not whether initSDK has run.
        /// </summary>
        private static bool mQuameVoInited;

        private QuameVo()
        {
        }

        /// <summary>
        /// Creates the instance lazily without locking. The first call also sets the release flag.
        /// </summary>
        public static QuameVo getInstance()
        {
            if (QuameVo.mQuameVo == null)
            {
                QuameVo.mQuameVo = new QuameVo();
                QuameVo.mQuameVoInited = true;
            }
            return QuameVo.mQuameVo;
        }

        public void initSDK()
        {
            // AndroidSDK.getInstance creates the persistent GameObject on first use, so any method
            // here can create it. Only this one connects it to the activity.
            AndroidSDK.getInstance().init();
        }

        public void setListener(QuameVoListener sdkListener)
        {
            AndroidSDK.getInstance().setListener(sdkListener);
        }

        public void login()
        {
            AndroidSDK.getInstance().login();
        }

        public void changeAccount()
        {
            AndroidSDK.getInstance().changeAccount();
        }

        public void logout()
        {
            AndroidSDK.getInstance().logout();
        }

        public void log(string tag, string message)
        {
            AndroidSDK.getInstance().log(tag, message);
        }

        public void showToast(string message)
        {
            AndroidSDK.getInstance().showToast(message);
        }

        public void showChargePage(Hashtable payParmsTable)
        {
            AndroidSDK.getInstance().showChargePage(payParmsTable);
        }

        public bool isNeedChangeAccountButton()
        {
            return AndroidSDK.getInstance().isNeedChangeAccountButton();
        }

        public bool isNeedEnterGameCenterButton()
        {
            return AndroidSDK.getInstance().isNeedEnterGameCenterButton();
        }

        public void setExtraBundle(Hashtable reportDataTable)
        {
            AndroidSDK.getInstance().setExtraBundle(reportDataTable);
        }

        public void releaseSdkResource()
        {
            // After the flag is cleared it is never set again, because the instance already
            // exists. The release call therefore reaches Java at most once per process.
            if (QuameVo.mQuameVoInited)
            {
                AndroidSDK.getInstance().releaseSdkResource();
                QuameVo.mQuameVoInited = false;
            }
        }

        public void exit()
        {
            AndroidSDK.getInstance().exit();
        }

        public void exitProcess()
        {
            AndroidSDK.getInstance().exitProcess();
        }

        public void showFloatView()
        {
            AndroidSDK.getInstance().showFloatView();
        }

        public void dismissFloatView()
        {
            AndroidSDK.getInstance().dismissFloatView();
        }

        public string getChannelId()
        {
            return AndroidSDK.getInstance().getChannelId();
        }
    }
}
