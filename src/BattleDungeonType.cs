/// <summary>
/// Four dungeon battle kinds, each equal to the SceneData scene-type constant of the same kind.
/// </summary>
public enum BattleDungeonType
{
    GoldResource = SceneData.SCENE_TYPE_RESOURCE_GOLD,
    GoldClash = SceneData.SCENE_TYPE_GOLDCLASH,
    ExpResource = SceneData.SCENE_TYPE_RESOURCE_EXP,
    MagicClash = SceneData.SCENE_TYPE_MAGICCLASH
}
