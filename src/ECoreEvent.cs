public enum ECoreEvent
{
    AddStory = 7310038,
    GuildLeave = 7310039,
    GuildAnnoUpdated = 7310040,
    GuildIconUpdated = 7310041,
    ClosePageGet = 7310042,
    UpdatePlayerGuildInfo = 7310043,
    UpdateGuildOption = 7310044
}
