public enum BattleDungeonType
{
    GoldResource = 0,
    GoldClash = 1,
    ExpResource = 2,
    MagicClash = 3
}
