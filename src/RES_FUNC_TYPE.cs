/// <summary>
/// Values read under this name (ExpResourceSceneData.cs), as their callers pass them (MagicClashSceneData: 10, GoldResourceSceneData: 2).
/// </summary>
public enum RES_FUNC_TYPE
{
    RES_FUNC_EXP = 0,
    RES_FUNC_MAGIC_CLASH = 10,
    RES_FUNC_GOLD = 2,
    RES_FUNC_TOWER = 3,
}
