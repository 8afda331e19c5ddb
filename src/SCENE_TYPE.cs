/// <summary>
/// Values read under this name (ExpResourceSceneData.cs), numbered in declaration order.
/// </summary>
public enum SCENE_TYPE
{
    ST_PRISON = 0,
}
