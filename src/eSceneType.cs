public enum eSceneType
{
    SceneType_Elite = 0,
    ST_NORMAL = 1,
    ST_ELITE = 2,
    ST_Exp = 3,
    ST_GOLD = 4
}
