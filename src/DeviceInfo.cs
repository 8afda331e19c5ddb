using UnityEngine;

/// <summary>
/// Facts about the device the game runs on: the network it reaches, its screen shape, how strong
/// it is (CheckDevice reads that once at start) and the screen dimming after a minute idle.
/// </summary>
public static class DeviceInfo
{
    public enum eDeviceState
    {
        BAD_DEVICE = 1,
        NORMAL_DEVICE = 2,
        GOOD_DEVICE = 3,
    }

    /// <summary>Memory in MB from which a device counts as normal, and as good.</summary>
    public const int NormalMemorySize = 1536;
    public const int GoodMemorySize = 3072;

    public static eDeviceState m_DeviceState = eDeviceState.NORMAL_DEVICE;
    public static bool s_bSimulator = false;
    public static string s_DeviceDetailStr = string.Empty;
    private static float s_Brightness = 1f;
    private const float DimBrightness = 0.3f;

    /// <summary>Wider than 16:9 (2:1 and over), as UIManager's canvas check counts it.</summary>
    public static bool bWideScreen
    {
        get { return Screen.height > 0 && Screen.width / Screen.height >= 2; }
    }

    /// <summary>Canvas units a screen pixel: the UI's reference width over the screen's width.</summary>
    public static float s_Ratio
    {
        get { return Screen.width > 0 ? (float)UIManager.SCREEN_WIDTH / Screen.width : 1f; }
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

    public static eDeviceState GetDeviceState()
    {
        int memory = SystemInfo.systemMemorySize;
        if (memory >= GoodMemorySize)
        {
            m_DeviceState = eDeviceState.GOOD_DEVICE;
        }
        else if (memory >= NormalMemorySize)
        {
            m_DeviceState = eDeviceState.NORMAL_DEVICE;
        }
        else
        {
            m_DeviceState = eDeviceState.BAD_DEVICE;
        }
        s_DeviceDetailStr = string.Format("{0} / {1} / {2}MB / {3}", SystemInfo.deviceModel, SystemInfo.operatingSystem, memory, m_DeviceState);
        return m_DeviceState;
    }

    public static float Brightness
    {
        get { return s_Brightness; }
    }

    /// <summary>Dims the screen; false when it is dimmed already.</summary>
    public static bool Dimming()
    {
        if (s_Brightness <= DimBrightness)
        {
            return false;
        }
        s_Brightness = DimBrightness;
        return true;
    }

    public static void RestoreBrightness()
    {
        s_Brightness = 1f;
    }
}
