/// <summary>
/// Values read under this name (LocalPlayerInfoData.cs), numbered in declaration order.
/// </summary>
public enum SendGiftReturnCode
{
    SEND_GIFT__RETURN_CODE_ROLE_NAME_HAS_EXIST = 0,
}
