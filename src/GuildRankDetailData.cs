/*
 * Copies a ProtoGuildSummary reply into plainly named fields for GuildRankDetail, with no logic
 * beyond the copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuildRankDetailData
{
    public int guildId;
    public string guildName;

    public int guildIconId;
    public int guildColorId;
    public int guildAchievementLevel;

    public int fightingValue;
    public int guildLevel;
    public int maxMemberCount;
    public int currentMemberCount;
    public int activeValue;
    public int joinLimitLevel;
    public string notice;
    public int requestingFlag;

    public GuildRankDetailData(ProtoGuildSummary response)
    {
        guildId = response.aid;
        guildName = response.alli_name;

        guildIconId = response.icon_id;
        guildColorId = response.color_id;
        guildAchievementLevel = response.achievement_level;

        // The fighting value comes from total_history_might and the active value from
        // contribution.
        fightingValue = response.total_history_might;
        guildLevel = response.level;
        maxMemberCount = response.max_len;
        currentMemberCount = response.len_member;
        activeValue = response.contribution;
        // joinLimitLevel comes from min_level; GuildRankDetail shows 0 or less as unlimited.
        joinLimitLevel = response.min_level;
        notice = response.anno;

        requestingFlag = response.requestingFlag;
    }
}
