/// <summary>
/// Fixed event ids for elite refresh purchases, VIP packages, login resume and a LIANTONG request
/// success.
/// </summary>
public class EventIdDefines
{
    public const int EID_BUY_ELITE_FREASH_CNT = 7310279;
    public const int EID_RETURN_BUY_VIP_PACKAGE = 7310280;
    public const int EID_RESUM_LOGIN_INTERFACE = 7310281;
    public const int EID_REQUEST_LIANTONG_SUCC = 7310282;
}
