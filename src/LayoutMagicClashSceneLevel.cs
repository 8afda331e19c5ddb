/// <summary>
/// Values read under this name (ExpResourceSceneData.cs): the number of difficulty levels (MagicClashSceneTable.Levels) a scene holds.
/// </summary>
public enum LayoutMagicClashSceneLevel
{
    MAX_MAGIC_CLASH_LEVEL = 3,
}
