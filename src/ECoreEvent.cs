public enum ECoreEvent
{
    AddStory = 7310067,
    GuildLeave = 7310068,
    GuildAnnoUpdated = 7310069,
    GuildInfoReceived = 7310070,
    GuildIconUpdated = 7310071,
    ClosePageGet = 7310072,
    UpdatePlayerGuildInfo = 7310073,
    UpdateGuildOption = 7310074,
    RefreshGuildMember = 7310075,
    CloseTraining = 7310076
}
