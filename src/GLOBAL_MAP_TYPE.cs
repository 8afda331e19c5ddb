/// <summary>
/// Values read under this name (UICrossServiceResourceDifficultyPage.cs), numbered in declaration order.
/// </summary>
public enum GLOBAL_MAP_TYPE
{
    TRHEE_MAIN_KING_CITY = 0,
    TWE_MAIN_KING_CITY = 1,
}
