/// <summary>
/// Values read under this name (ExpResourceSceneData.cs, UIActivityLotterySFellowPage.cs), numbered in declaration order.
/// </summary>
public enum RES_TYPE
{
    RES_EXPRIENCE = 0,
    RES_TYPE_CHARACTER_SOUL = 1,
}
