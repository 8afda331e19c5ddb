namespace EnumInfo
{
    public enum DungeonType
    {
        NORMAL = 0,
        ELITE = 1
    }
}
