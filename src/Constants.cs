/*
 * Holds shared constants and derives version values from ChannelsConfig.VERSION_ASSETBUNDLE,
 * caching them in the private statics at the end of the class. The full version joins two parts:
 * the string up to its last dot, and an asset bundle number. That number starts from the text
 * after the last dot and can only be raised by SetAssetBundleVersion.
 */
using System;
using UnityEngine;

public sealed class Constants
{
    [NoToLua]
    public const string LOG_PREFIX = "[ACTk] ";

    // 每列显示的行数
    public static readonly int SERVER_ROWS_PER_PAGE = 8;
    // 是否使用新的资源版本检查
    public static readonly bool NEW_CHECKINGVERSION = true;

    [NoToLua]
    public static readonly string ROOT_GAMEOBJECT_NAME = "Game";

    // 字体颜色
    [NoToLua]
    public static readonly string COLOR_HESE = "[3D0303]"; // 深红色（褐色）
    [NoToLua]
    public static readonly string COLOR_LANSE = "[65e0ff]";// 浅蓝色
    [NoToLua]
    public static readonly string COLOR_HEISE = "[010101]";// 近似黑色
    [NoToLua]
    public static readonly string COLOR_HONGSE = "[FF0000]"; // 红色
    [NoToLua]
    public static readonly string COLOR_LVSE = "[aeff6d]"; // 浅绿色
    [NoToLua]
    public static readonly string COLOR_LIANGLVSE = "[1df427]"; // 亮绿色
    [NoToLua]
    public static readonly string COLOR_SHENLVSE = "[1dc727]"; // 深绿色
    [NoToLua]
    public static readonly string COLOR_HUISE = "[6e6e6e]";// 灰色
    [NoToLua]
    public static readonly string COLOR_HUANGSE = "[ffde00]"; // 黄色
    [NoToLua]
    public static readonly string COLOR_ZISE = "[ff5ceb]"; // 紫色
    [NoToLua]
    public static readonly string COLOR_DEEPGREEN = "[1DE427]"; // 深草绿
    public static string VERSION_ASSETBUNDLE {
        // Logs on every read before returning the channel value.
        get { Log.w("Hello VERSION_ASSETBUNDLE: {0}", ChannelsConfig.VERSION_ASSETBUNDLE); return ChannelsConfig.VERSION_ASSETBUNDLE; }
    }
    public static string SERVER_TYPE {
        get { return ChannelsConfig.SERVER_TYPE; }
    }
    [NoToLua]
    public static int GetVersionNumber()
    {
        if (siVerNumber == 0) {
            string version_str = ChannelsConfig.VERSION_ASSETBUNDLE.Replace(".", string.Empty);
            int version = 0;
            if (Int32.TryParse(version_str, out version))
                siVerNumber = version;
        }

        return siVerNumber;
    }

    /// <summary>
    /// 为了QA可以更加方便的使用
    /// </summary>
    public static void ResetVersionString()
    {
        // Clears the string and number caches so both are rebuilt on next use; the asset bundle
        // version cache is left as is.
        sVerString = string.Empty;
        siVerNumber = 0;
    }
    
    // 获取版本号
    public static string GetVersionString()
    {
        if (string.IsNullOrEmpty(sVerString)) {
            string assetBundleVer = ChannelsConfig.VERSION_ASSETBUNDLE;

            int lastDot = assetBundleVer.LastIndexOf('.');
            sVerString = assetBundleVer.Substring(0, lastDot);
        }
        return sVerString;
    }

    [NoToLua]
    public static string GetFullVersion()
    {
        return string.Format("{0}.{1}", GetVersionString(), GetAssetBundleVersion());
    }


    [NoToLua]
    public static int GetAssetBundleVersion()
    {
        // 1 marks an unloaded cache, which is filled from the built-in value on first read.
        if (s_AssetBundleVersion == 1) {
            s_AssetBundleVersion = GetMainAssetbundleVersion();
        }
        return s_AssetBundleVersion;
    }

    [NoToLua]
    public static void SetAssetBundleVersion(int version)
    {
        // Never drops below the built-in value: with a main version of 1, setting 5 stores 5 and
        // setting 0 stores 1.
        s_AssetBundleVersion = Math.Max(GetMainAssetbundleVersion(), version);
    }

    [NoToLua]
    public static int GetMainAssetbundleVersion()
    {
        int ver = 1;
        string str = ChannelsConfig.VERSION_ASSETBUNDLE;
        int lastDot = str.LastIndexOf('.');
        str = str.Substring(lastDot+1);
        Int32.TryParse(str, out ver);
        return ver;
    }

    [NoToLua]
    public static string GetDeviceInfo()
    {
        string info = "UNKNOW";
        // The result has the form ANDROID/model/unique id.
        info = string.Format("{0}/{1}/{2}", "ANDROID", SystemInfo.deviceModel, SystemInfo.deviceUniqueIdentifier);
        Log.d("Hello system: {0}", info);
        return info;
    }

    [NoToLua]
    public static string GetPartnerId()
    {
        return ChannelsConfig.PARTNER_ID;
    }

    // HeroIcon Frame
    [NoToLua]
    public static readonly string[] HERO_STR_FRAMES = new string[]{ "frame-BaiSe.png", "frame-LvSe.png", "frame-LanSe.png", "frame-ZiSe.png", string.Empty};
    
    // 资源在StreamingAsset里
    [NoToLua]
    public static readonly uint RES_IN_STREAMINGASSET = 0;
    // 资源在Persist里
    [NoToLua]
    public static readonly uint RES_IN_PERSIST = 1;

    // 预设测试的技能动作类型
    [NoToLua]
    public static CastSkillMode PRESET_SKILL_MODE = CastSkillMode.CastMode_NONE;
    // 系统默认的表名到表id的映射表
    [NoToLua]
    public static readonly string SYS_TABLE_MAPPING = "systablemapping.ab";

    private static int siVerNumber = 0;
    private static string sVerString = string.Empty;
    private static int s_AssetBundleVersion = 1;
}
