/// <summary>
/// 登录平台类型
/// </summary>
public enum LOGIN_ENDPOINT_TYPE
{
    /// <summary> 内网TIPCAT平台 </summary>
    ALRELIX_INTERNAL = 0,

    /// <summary> 外网TIPCAT平台 </summary>
    ALRELIX_INTERNET = 1
}
