/// <summary>
/// Values read under this name (ExpResourceSceneData.cs), numbered in declaration order.
/// </summary>
public enum LayoutMagicClashSceneLevel
{
    MAX_MAGIC_CLASH_LEVEL = 0,
}
