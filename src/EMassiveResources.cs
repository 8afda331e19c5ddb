/// <summary>
/// ENT_RESOURCE_EXP copies SceneData.SCENE_TYPE_COMMON, which must therefore be an integral
/// constant.
/// </summary>
public enum EMassiveResources
{
    ENT_RESOURCE_EXP = SceneData.SCENE_TYPE_COMMON
}
