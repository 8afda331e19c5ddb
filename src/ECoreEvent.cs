public enum ECoreEvent
{
    AddStory = 7310039,
    GuildLeave = 7310040,
    GuildAnnoUpdated = 7310041,
    GuildIconUpdated = 7310042,
    ClosePageGet = 7310043,
    UpdatePlayerGuildInfo = 7310044,
    UpdateGuildOption = 7310045
}
