/// <summary>
/// Core event names: two take literal numbers and the rest copy CoreEvent or GameEventIDs
/// constants, so renumbering those constants renumbers these members.
/// </summary>
public enum ECoreEvent
{
    AddStory = 7310039,
    GuildLeave = CoreEvent.LeaveGuild,
    GuildAnnoUpdated = GameEventIDs.EID_CHANGE_ANNO,
    GuildIconUpdated = GameEventIDs.EID_GUILD_SETTING,
    ClosePageGet = 7310043,
    UpdatePlayerGuildInfo = GameEventIDs.EID_GUILD_REFRESH_COMMON_INFO,
    UpdateGuildOption = GameEventIDs.EID_GUILD_REFRESH_SELF_COMMON_INFO
}
