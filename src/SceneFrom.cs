/// <summary>
/// Values read under this name (UISimpleBattleEndPage.cs), numbered in declaration order.
/// </summary>
public enum SceneFrom
{
    DESC_DEATH_SCENE = 0,
    DESC_LAST_AREA_SCENE = 1,
    DESC_WORLD = 2,
}
