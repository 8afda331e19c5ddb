using UnityEngine;

/// <summary>
/// What the game knows of the device: its grade (GameSettings and CacheResPoolMgr size their pools and graphics by it),
/// its network type, its screen shape and the screen dimming after a minute without touch (GameMgr.CheckInput).
/// </summary>
public static class DeviceInfo
{
    public enum eDeviceState
    {
        BAD_DEVICE = 1,
        NORMAL_DEVICE = 2,
        GOOD_DEVICE = 3,
    }

    public static eDeviceState m_DeviceState = eDeviceState.NORMAL_DEVICE;
    public static bool s_bSimulator = false;
    public static string s_DeviceDetailStr = string.Empty;
    // The screen's width against the 16:9 width of its height.
    public static float s_Ratio = 1f;
    public static bool bWideScreen = false;
    private static bool s_bDimmed = false;

    public static void GetDeviceState()
    {
        int memory = SystemInfo.systemMemorySize;
        if (memory >= 3072)
        {
            m_DeviceState = eDeviceState.GOOD_DEVICE;
        }
        else if (memory >= 1536)
        {
            m_DeviceState = eDeviceState.NORMAL_DEVICE;
        }
        else
        {
            m_DeviceState = eDeviceState.BAD_DEVICE;
        }
        if (Screen.height > 0)
        {
            s_Ratio = Screen.width / (Screen.height * 16f / 9f);
        }
        bWideScreen = s_Ratio > 1.01f;
        s_DeviceDetailStr = string.Format("{0} {1}MB {2}x{3}", SystemInfo.deviceModel, memory, Screen.width, Screen.height);
    }

    public static eNetType GetNetType()
    {
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                return eNetType.NetType_WIFI;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                return eNetType.NetType_Other;
            default:
                return eNetType.NetType_None;
        }
    }

    // Dims the screen; true when it was dimmed by this call.
    public static bool Dimming()
    {
        if (s_bDimmed)
        {
            return false;
        }
        s_bDimmed = true;
        return true;
    }

    public static void RestoreBrightness()
    {
        s_bDimmed = false;
    }
}
