/*
 * Status enums for dungeons, scene boxes, sweeps and dungeon rewards, plus guild text length
 * limits kept as enum values.
 */
namespace EnumInfo
{
    public enum DungeonBoxStatus
    {
        NotOpen = 0,
        Opened = 1,
        Got = 2,
    }

    public enum DungeonOpenStatus
    {
        NotOpen = 0,
        Opened = 1,
        Passed = 2,
    }

    public enum DungeonRewardType
    {
        DungeonDrop = 1,
        SceneBoxDrop = 2,
        RandomBoxDrop = 3,
        SweepSceneDrop = 4,
    }

    public enum DungeonSweepStatus
    {
        NotSweep = 0,
        Sweeping = 1,
        GetReward = 2,
        Sweeped = 3,
    }

    /// <summary>
    /// These members are character counts. Use them as numbers with a cast, for example
    /// (int)GuildInputLimit.NoticeCharacterLimit gives 120.
    /// </summary>
    public enum GuildInputLimit
    {
        SearchCharacterLimit = 16,
        CreateCharacterLimit = 12,
        NoticeCharacterLimit = 120,
        MailCharacterLimit = 60,
    }

    public enum SceneBoxStatus
    {
        BoxNotHave = 0,
        BoxCanOpen = 1,
        BoxOpening = 2,
    }
}
