public enum eDailyPlayType
{
    eSceneType_ExpResource = 0,
    eSceneType_GoldResource = 1
}
