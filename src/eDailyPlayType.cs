/// <summary>
/// Resource scene types the guild task page compares a task's scene type with and hands the resource dungeon page
/// as "sceneType": SceneData's exp and gold resource scene types (11 and 3, as the fourth week's task jumps read them).
/// </summary>
public enum eDailyPlayType
{
    eSceneType_ExpResource = SceneData.SCENE_TYPE_RESOURCE_EXP,
    eSceneType_GoldResource = SceneData.SCENE_TYPE_RESOURCE_GOLD
}
