/*
 * Dungeon kinds reuse SceneData's common and elite scene type values.
 */
namespace EnumInfo
{
    public enum DungeonType
    {
        NORMAL = SceneData.SCENE_TYPE_COMMON,
        ELITE = SceneData.SCENE_TYPE_ELITE
    }
}
