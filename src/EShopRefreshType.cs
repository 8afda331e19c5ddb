/// <summary>
/// Shop refresh modes USE_FREE_COUNT, USE_FREE and USE_MERIT, numbered 0, 1 and 2.
/// </summary>
public enum EShopRefreshType
{
    USE_FREE_COUNT = 0,
    USE_FREE = 1,
    USE_MERIT = 2
}
