/// <summary>
/// Values read under this name (ExpResourceSceneData.cs), numbered in declaration order.
/// </summary>
public enum MAGIC_CLASH_LEVEL
{
    MCL_EASY = 0,
}
