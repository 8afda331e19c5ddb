public enum AppEvent
{
    ON_BATTLE_END = 7310001
}
