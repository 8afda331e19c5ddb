/*
 * TheWorldOfAdventure takes SceneData's adventure-world scene type, reached through global.
 */
namespace EnumInfo
{
    public enum TranscriptType
    {
        TheWorldOfAdventure = global::SceneData.SCENE_TYPE_THE_WORLD_OF_ADVENTURE
    }
}
