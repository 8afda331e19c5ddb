/// <summary>
/// Holds global channel settings: SDK_TOOLS selects the active SDK, and each of the four flag
/// properties compares it with one eSdkTools value. Constants reads its version, server type and
/// partner strings from here.
/// </summary>
public class ChannelsConfig {
    public static bool QuickSdk {
        get { return SDK_TOOLS == eSdkTools.QuickSdk; }
    }
    public static bool TpSdk {
        get { return SDK_TOOLS == eSdkTools.TpSdk; }
    }
    public static bool NoSDK {
        get { return SDK_TOOLS == eSdkTools.NONE; }
    }
    public static bool QuameVo {
        get { return SDK_TOOLS == eSdkTools.Quamevo; }
    }
    public static bool s_UseQQWXLogin = false;
    public static bool s_CallExcharge = false;
    public static bool s_UseSDKQuit = false;
    public static eSdkTools SDK_TOOLS;

    public static string PARTNER_ID = "1";
    public static string SERVER_TYPE = "2";
    public static string VERSION_ASSETBUNDLE = "1.3.1.1";
}
