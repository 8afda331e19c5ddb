public enum ESceneType
{
    ELITE_SCENE = 0,
    ENT_FIGHT_BOSS = 1,
    MAIN_SCENE = 2,
    GOLD_RESOURCE_SCENE = 3,
    EXP_RESOURCE_SCENE = 4
}
