public enum ECheatType
{
    CHEAT_SYSCONFIG = 1, //系统配置损坏
    CHEAT_SPEED = 2, //变速齿出现
    CHEAT_DLL = 3, //注入DLL,内存入侵检测
    CHEAT_SIMULATOR = 4, //设备参数校验失败
    CHEAT_DATA = 5, //数据异常
    Revision = 6, //GM ban sync (LocalPlayerInfoData.SyncGmBan)
    CHEAT_SENSITIVEWORD =11,//敏感字检测
    /// <summary>
    /// Not itself a cheat type; it is the loop bound. It must stay above every real value, so raise
    /// it if a type above 11 is added.
    /// </summary>
    CHEAT_MAX = 12              //用于检测时数组循环
}
