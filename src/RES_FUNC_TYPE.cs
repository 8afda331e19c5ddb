/// <summary>
/// Values read under this name (ExpResourceSceneData.cs), numbered in declaration order.
/// </summary>
public enum RES_FUNC_TYPE
{
    RES_FUNC_EXP = 0,
    RES_FUNC_MAGIC_CLASH = 1,
    RES_FUNC_GOLD = 2,
    RES_FUNC_TOWER = 3,
}
