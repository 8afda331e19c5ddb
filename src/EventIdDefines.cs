public class EventIdDefines
{
    public const int EID_BUY_STAMINA = 7310360;
    public const int EID_BUY_ENERGY = 7310361;
    public const int EID_BUY_GOLD = 7310362;
    public const int EID_BUY_ELITE_FREASH_CNT = 7310363;
    public const int EID_RETURN_BUY_VIP_PACKAGE = 7310364;
    public const int EID_RESUM_LOGIN_INTERFACE = 7310365;
    public const int EID_REQUEST_LIANTONG_SUCC = 7310366;
}
