/// <summary>
/// Values read under this name (LocalPlayerInfoData.cs), numbered in declaration order.
/// </summary>
public enum LoginReturnCode
{
    LOGIN_RETURN_CODE_CAN_REWARD = 0,
}
