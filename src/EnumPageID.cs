public enum EnumPageID
{
    GuildMemberInfo = 7320039,
    UISnatchPage = 7320040,
    ChapterGoldResultPage = 7320041,
    UITeamPrefabPage = 7320042,
    UITreasureViewPart = 7320043
}
