/// <summary>
/// Values read under this name (ExpResourceSceneData.cs), as their callers pass them: MagicClashSceneData 10,
/// GoldResourceSceneData 2, ExpResourceSceneData its RES_TYPE.RES_EXPRIENCE, GoldClashSceneData 8 (its gold_scene stages,
/// the table the tower type reads).
/// </summary>
public enum RES_FUNC_TYPE
{
    RES_FUNC_EXP = (int)RES_TYPE.RES_EXPRIENCE,
    RES_FUNC_MAGIC_CLASH = 10,
    RES_FUNC_GOLD = 2,
    RES_FUNC_TOWER = 8,
}
