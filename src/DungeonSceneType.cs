/// <summary>
/// A dungeon's scene type (DungeonItem.Type, its scene row's Type). Resource, Equip, MetalCity, SellGoods and
/// GoldHideout are read only together, as the activity scene types SceneData opens and lists through its
/// active-scene calls.
/// </summary>
public enum DungeonSceneType
{
    Normal = SceneData.SCENE_TYPE_COMMON,
    Resource = SceneData.SCENE_TYPE_RESOURCE_GOLD,
    Equip = SceneData.SCENE_TYPE_EQUIP,
    MetalCity = SceneData.SCENE_TYPE_RESOURCE_EXP,
    SellGoods = SceneData.SCENE_TYPE_MAGICCLASH,
    GoldHideout = SceneData.SCENE_TYPE_GOLDCLASH,
    ChallangeResource = SceneData.SCENE_TYPE_CHALLENGE,
    Elite = SceneData.SCENE_TYPE_ELITE
}
