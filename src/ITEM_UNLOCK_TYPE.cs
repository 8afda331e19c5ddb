/// <summary>
/// Values read under this name (ExpResourceSceneData.cs), numbered in declaration order.
/// </summary>
public enum ITEM_UNLOCK_TYPE
{
    IUT_LEVELLIMIT_PRISON = 0,
    IUT_LEVELLIMIT_LV = 1,
    IUT_LEVELLIMIT_STAR = 2,
    IUT_LEVELLIMIT_RPG = 3,
    IUT_LEVELLIMIT_SKILLDRAW = 4,
    IUT_LEVELLIMIT_MIKU = 5,
    IUT_LEVELLIMIT_BLOODCASTLE = 6,
    IUT_LEVELLIMIT_VIP = 7,
    IUT_LEVELLIMIT_PVP1001 = 8,
    IUT_LEVELLIMIT_PVP1002 = 9,
    IUT_LEVELLIMIT_SCENE = 10,
}
