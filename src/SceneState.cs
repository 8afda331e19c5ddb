/// <summary>
/// The scene types the daily activity page opens and returns to; the gold (3) and exp (11)
/// buttons hand these on as "sceneType".
/// </summary>
public static class SceneState
{
    public const int SCENE_TYPE_SCENE_GOLD = SceneType.GoldResource;
    public const int SCENE_TYPE_SCENE_RESOURCE = SceneType.ExpResource;
    public const int SCENE_TYPE_MAGIC_CLASH = SceneType.MagicClash;
    public const int SCENE_TYPE_CROSS_SERVICE_RESOURCE = SceneType.SceneType_19;
    public const int SCENE_TYPE_CHALLENGE = 14;
    public const int SCENE_TYPE_SHIP_ACTIVITY = 15;
    public const int SCENE_TYPE_SCENE_BADGE = 16;
}
