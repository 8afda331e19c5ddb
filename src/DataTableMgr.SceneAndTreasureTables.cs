/*
 * Gives the rest of the program typed access to loaded configuration tables, each held as a
 * dictionary of TableBase rows keyed by int and fetched by a fixed string name through
 * GetTableByName. Parsers and converters are registered per table name, and a repeat registration
 * replaces the earlier one. IsDynamicTable separates names in mCommonTableList from all others.
 * Most getters fetch one table, look up one id and cast the row to that table's class, returning
 * null when either step finds nothing. A few scan every row by type, group or label instead, and
 * GetActiveVipActivity chains the activities_summary scan into a vip_activity scan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


public partial class DataTableMgr
{

    /// <summary>
    /// Registers the parser for a table name; a second call with the same name replaces the first
    /// instead of adding a second entry.
    /// </summary>
    public void RegisterParser(string tableName, TableBase.TableParser parser)
    {
        // Clearing any earlier entry lets the Add below run for a name seen before. Dropping the
        // name-list entry in the same step keeps the dictionary and mTableNameList in step, with
        // one entry each per name.
        if (mTableParserDict.ContainsKey(tableName))
        {
            mTableParserDict.Remove(tableName);
            mTableNameList.Remove(tableName);
        }

        mTableParserDict.Add(tableName, parser);
        mTableNameList.Add(tableName);
    }

    /// <summary>
    /// Same replace-on-repeat rule as RegisterParser, but there is no name list here, so
    /// registering a converter alone does not put the table into mTableNameList.
    /// </summary>
    public void RegisterConverter(string tableName, TableBase.TableConverter converter)
    {
        if (mTableConverterDict.ContainsKey(tableName))
        {
            mTableConverterDict.Remove(tableName);
        }

        mTableConverterDict.Add(tableName, converter);
    }

    /// <summary>
    /// Any name not found in mCommonTableList counts as dynamic, including names never registered.
    /// For example, a name in the common list gives false, while a misspelled one gives true.
    /// </summary>
    public bool IsDynamicTable(string tableName)
    {
        if (mCommonTableList.Contains(tableName))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Pattern shared by the single-key getters: a missing table and a missing id both give null,
    /// so callers can't tell them apart. The row returned is the stored object itself, not a copy,
    /// since the table types are reference types.
    /// </summary>
    public VipLevelActivityTable GetVipLevelActivityTable(int id)
    {
        // The table name string is the only link between this getter and the stored data. If it
        // doesn't match the registered name, every call quietly returns null rather than failing.
        Dictionary<int, TableBase> dict = GetTableByName("vip_level_activity");
        if (dict == null) return null;
        TableBase table;
        // TryGetValue leaves table null when the id is absent; its bool result is ignored because
        // the null check below covers that case.
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        // The cast assumes every row under this name is a VipLevelActivityTable. A row of another
        // TableBase type would throw InvalidCastException here rather than return null.
        return (VipLevelActivityTable)table;
    }

    public VipLevelActivityGiftTable GetVipLevelActivityGiftTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("vip_level_activity_gift");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (VipLevelActivityGiftTable)table;
    }

    public BroadcastTable GetBroadcastTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("broadcast");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (BroadcastTable)table;
    }

    public VipActivityMightRankRewardTable GetVipActivityMightRankRewardTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("vip_activity_might_rank_reward");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (VipActivityMightRankRewardTable)table;
    }
    /// <summary>
    /// Looked up under vip_activity_might_feedback_reward; the string must match the registered
    /// table name, whatever the method or type is called.
    /// </summary>
    public VipActivityMightFeedBackRewardTable  GetVipActivityMightFeedBackRewardTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("vip_activity_might_feedback_reward");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (VipActivityMightFeedBackRewardTable)table;
    }

    public MultipleProfitDropInfoTable GetMultipleProfitDropInfoTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("multiple_profit_drop_info");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (MultipleProfitDropInfoTable)table;
    }

    /// <summary>
    /// GetExDropInfoTable and GetExDropTable read the festival_drop_info and festival_drop tables,
    /// so a change to those table names means editing these strings, not the method names.
    /// </summary>
    public ExDropInfoTable GetExDropInfoTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("festival_drop_info");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (ExDropInfoTable)table;
    }

    public ExDropTable GetExDropTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("festival_drop");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (ExDropTable)table;
    }

    public VipActivityMightRankTable GetVipActivityMightRankTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("vip_activity_might_rank");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (VipActivityMightRankTable)table;
    }

    public AvatarTable GetAvatarTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("avatar");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AvatarTable)table;
    }

    /// <summary>
    /// Takes no id: the battle config is the single row stored under key 1. A table whose only row
    /// has another key gives null.
    /// </summary>
    public BattleConfigTable GetBattleConfigTable()
    {
        Dictionary<int, TableBase> dict = GetTableByName("battle_config");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(1, out table);
        if (table == null) return null;
        return (BattleConfigTable)table;
    }

    public BulletTable GetBulletTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("bullet");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (BulletTable)table;
    }

    public BulletActionTable GetBulletActionTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("bullet_action");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (BulletActionTable)table;
    }

    public DialogTable GetDialogTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("dialog");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (DialogTable)table;
    }

    public CorpsDialogTable GetCorpsDialogTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("corps_dialog");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (CorpsDialogTable)table;
    }

    public EffectTable GetEffectTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("effect");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (EffectTable)table;
    }

    /// <summary>
    /// Each id is checked only against email_setting; a missing setting row comes back as null like
    /// any other getter here.
    /// </summary>
    public EmailSettingTable GetEmailSettingTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("email_setting");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (EmailSettingTable)table;
    }

    /// <summary>
    /// An unknown error id gives null, so callers turning error ids into text must handle a missing
    /// row.
    /// </summary>
    public ErrorTable GetErrorTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("error");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (ErrorTable)table;
    }

    public FellowQualityLevelTable GetFellowQualityLevelTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("fellow_quality_level");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (FellowQualityLevelTable)table;
    }

    public FunctionJumpTable GetFunctionJumpTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("function_jump");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (FunctionJumpTable)table;
    }

    public FunctionOpenTable GetFunctionOpenTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("function_open");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (FunctionOpenTable)table;
    }

    /// <summary>
    /// Unlike the other getters, this one separates its two failures. A missing function_open table
    /// gives null, a missing row gives string.Empty, and a found row gives its Description as
    /// stored.
    /// </summary>
    public string GetFunctionOpenDescription(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("function_open");
        // This early return still yields null rather than an empty string, so callers must handle
        // both null and empty results.
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return string.Empty;
        return ((FunctionOpenTable)table).Description;
    }

    public HeadProtraitOpenTable GetHeadProtraitOpenTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("head_protrait_open");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (HeadProtraitOpenTable)table;
    }

    public AllianceRewardTable GetAllianceRewardTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_reward");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceRewardTable)table;
    }

    public AllianceSceneSettingTable GetAllianceSceneSettingTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_scene_setting");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceSceneSettingTable)table;
    }

    public AllianceShopItemConditionTable GetAllianceShopItemConditionTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_shop_item_condition");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceShopItemConditionTable)table;
    }

    public RoleSkillActionTable GetRoleSkillActionTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("role_skill_action");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (RoleSkillActionTable)table;
    }

    /// <summary>
    /// The scene getters below each read their own table (scene, scene_monster, scene_monster_drop,
    /// scene_setting, scene_star_judgement). No link between their ids is checked here; each id is
    /// looked up only in its own table.
    /// </summary>
    public SceneTable GetSceneTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("scene");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (SceneTable)table;
    }

    public SceneMonsterTable GetSceneMonsterTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("scene_monster");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (SceneMonsterTable)table;
    }

    public SceneMonsterDropTable GetSceneMonsterDropTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("scene_monster_drop");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (SceneMonsterDropTable)table;
    }

    public SceneSettingTable GetSceneSettingTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("scene_setting");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (SceneSettingTable)table;
    }

    public SceneStarJudgementTable GetSceneStarJudgementTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("scene_star_judgement");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (SceneStarJudgementTable)table;
    }

    public SkillBaseTable GetSkillBaseTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("skill_base");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (SkillBaseTable)table;
    }

    /// <summary>
    /// TryGetSkillUpConfigItem uses this getter with roleMask as the id and treats a null result as
    /// failure.
    /// </summary>
    public SkillUpTable GetSkillUpTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("skill_up");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (SkillUpTable)table;
    }

    /// <summary>
    /// Looks up the skill_up row by roleMask, then indexes its data by skillSeq and then
    /// skillLevel. Returns true with the found item, or false with a freshly constructed item when
    /// any step fails.
    /// </summary>
    public bool TryGetSkillUpConfigItem(int roleMask, int skillSeq, int skillLevel, out SkillUpTable.stSkillUpTableItem item)
    {
        // Every failure goes through the catch rather than separate checks. A null row makes
        // tableitem.data throw, and a skillSeq or skillLevel that data can't serve throws from the
        // indexer; all of these end in the false path.
        try
        {
            var tableitem = GetSkillUpTable(roleMask);
            item = tableitem.data[skillSeq][skillLevel];
            return true;
        }
        catch
        {
            // An out parameter must be assigned on every path, so the failure path gives item a
            // new instance before returning false. Callers should test the return value, not the
            // item.
            item = new SkillUpTable.stSkillUpTableItem();
        }
        return false;
    }

    /// <summary>
    /// The snatch getters read snatch_group, snatch_item and snatch_treasure_rate separately with
    /// the same key-then-cast pattern.
    /// </summary>
    public SnatchGroupTable GetSnatchGroupTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("snatch_group");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (SnatchGroupTable)table;
    }

    public SnatchItemTable GetSnatchItemTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("snatch_item");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (SnatchItemTable)table;
    }

    public SnatchTreasureRateTable GetSnatchTreasureRateTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("snatch_treasure_rate");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (SnatchTreasureRateTable)table;
    }

    public StoryConfigTable GetStoryConfigTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("story_config");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (StoryConfigTable)table;
    }

    public StoryScriptConfigTable GetStoryScriptConfigTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("story_script_config");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (StoryScriptConfigTable)table;
    }

    public UnlockJumpTable GetUnlockJumpTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("unlock_jump");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (UnlockJumpTable)table;
    }

    public AllianceLevelTable GetAllianceLevelTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_level");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceLevelTable)table;
    }

    public AllianceBuildLevelTable GetAllianceBuildLevelTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_build_level");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceBuildLevelTable)table;
    }

    /// <summary>
    /// Same single-key pattern as the getters around it, reading alliance_authority_setting.
    /// </summary>
    public AllianceAuthoritySettingTable GetAllianceAuthoritySetting(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_authority_setting");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceAuthoritySettingTable)table;
    }

    public AllianceAchievementTable GetAllianceAchievementTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_achievement");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceAchievementTable)table;
    }

    public AllianceAchievementAimTable GetAllianceAchievementAimTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_achievement_aim");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceAchievementAimTable)table;
    }

    public AllianceHallTable GetAllianceHallTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_hall");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceHallTable)table;
    }

    public AllianceHonorTable GetAllianceHonorTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_honor");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceHonorTable)table;
    }

    public AllianceHonorDailyTaskTable GetAllianceHonorDailyTaskTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_honor_daily_task");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceHonorDailyTaskTable)table;
    }

    public AllianceHonorPublicTaskTable GetallianceHonorPublicTaskTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_honor_public_task");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceHonorPublicTaskTable)table;
    }

    public AllianceHonorPublicTaskScoreBoxTable GetAllianceHonorPublicTaskScoreBoxTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_honor_public_task_score_box");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceHonorPublicTaskScoreBoxTable)table;
    }

    public AllianceIconAndColorTable GetAllianceIconAndColorTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_icon_and_color");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceIconAndColorTable)table;
    }

    public AllianceAlmsTable GetAllianceAlmsTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("alliance_alms");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AllianceAlmsTable)table;
    }

    public ActivitySignTable GetActivitySignTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("activity_sign");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (ActivitySignTable)table;
    }

    public ActivitySignRewardTable GetActivitySignRewardTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("activity_sign_reward");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (ActivitySignRewardTable)table;
    }

    public AdjutantCabinTable GetAdjutantCabinTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("adjutant_cabin");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AdjutantCabinTable)table;
    }

    public AdjutantCabinMasterTable GetAdjutantCabinMasterTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("adjutant_cabin_master");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (AdjutantCabinMasterTable)table;
    }

    public ActiveSceneTable GetActiveSceneTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("active_scene");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (ActiveSceneTable)table;
    }

    /// <summary>
    /// Scans every activities_summary row instead of using a key, and returns the first row whose
    /// ActivityType and ActivityGroupId both match. For type 3 and group 7, a row with type 3 and
    /// group 8 is skipped. When several rows match, the one returned depends on the dictionary's
    /// enumeration order.
    /// </summary>
    public ActivitiesSummaryTable GetActivitiesSummaryTable(int activityType, int activityGroupId)
    {
        Dictionary<int, TableBase> dict = GetTableByName("activities_summary");
        if (dict == null) return null;
        TableBase table = null;
        foreach (KeyValuePair<int, TableBase> pair in dict)
        {
            // The direct cast throws if any row under activities_summary, matching or not, is not
            // an ActivitiesSummaryTable.
            ActivitiesSummaryTable tt = (ActivitiesSummaryTable)pair.Value;
            if (tt.ActivityGroupId == activityGroupId && tt.ActivityType == activityType)
            {
                table = tt;
                // Stops at the first match, so later rows with the same type and group are never
                // examined.
                break;
            }
        }

        if (table == null) return null;
        return (ActivitiesSummaryTable)table;
    }

    /// <summary>
    /// Collects every summary row whose ActivityLabel is above zero; rows labelled zero or below
    /// are left out. A missing table gives null, while a table with no labelled rows gives an empty
    /// array.
    /// </summary>
    public ActivitiesSummaryTable[] GetFestivalActivitiesSummarys()
    {
        Dictionary<int, TableBase> dict = GetTableByName("activities_summary");
        if (dict == null) return null;
        List<ActivitiesSummaryTable> list = new List<ActivitiesSummaryTable>();
        foreach (KeyValuePair<int, TableBase> pair in dict)
        {
            ActivitiesSummaryTable tt = (ActivitiesSummaryTable)pair.Value;
            if (tt.ActivityLabel > 0)
            {
                list.Add(tt);
            }
        }

        return list.ToArray();
    }

    /// <summary>
    /// A negative label works as a wildcard and returns every row. Any other value, zero included,
    /// returns only rows with exactly that label: -1 returns all rows, 0 returns the unlabelled
    /// ones and 2 returns rows labelled 2.
    /// </summary>
    public ActivitiesSummaryTable[] GetActivitiesSummaryTablesByLabel(int label)
    {
        Dictionary<int, TableBase> dict = GetTableByName("activities_summary");
        if (dict == null) return null;
        List<ActivitiesSummaryTable> list = new List<ActivitiesSummaryTable>();
        foreach (KeyValuePair<int, TableBase> pair in dict)
        {
            ActivitiesSummaryTable tt = (ActivitiesSummaryTable)pair.Value;
            // The label < 0 test comes first, so with a negative label the row's own ActivityLabel
            // is never compared.
            if (label < 0 || tt.ActivityLabel == label)
            {
                list.Add(tt);
            }
        }

        // As with the festival list, a table with no matching rows gives an empty array, not null.
        return list.ToArray();
    }

    public NpcTable GetNpcTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("npc");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (NpcTable)table;
    }

    /// <summary>
    /// Task rows are looked up by id in task_info; task_score below is a separate table with its
    /// own ids.
    /// </summary>
    public TaskInfoTable GetTaskInfoTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("task_info");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TaskInfoTable)table;
    }

    public TaskScoreTable GetTaskScoreTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("task_score");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TaskScoreTable)table;
    }

    /// <summary>
    /// The treasure getters from here to GetTreasureSplitTable each read their own table with the
    /// key-then-cast pattern. A missing treasure row gives null rather than an exception.
    /// </summary>
    public TreasureAttrFellowTable GetTreasureAttrFellowTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("treasure_attr_fellow");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TreasureAttrFellowTable)table;
    }

    public TreasureAttrLimitTable GetTreasureAttrLimitTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("treasure_attr_limit");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TreasureAttrLimitTable)table;
    }

    public TreasureBelessingTable GetTreasureBelessingTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("treasure_belessing");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TreasureBelessingTable)table;
    }

    public TreasureBaseAttrTable GetTreasureBaseAttrTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("treasure_base_attr");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TreasureBaseAttrTable)table;
    }

    public TreasureFragmentTable GetTreasureFragmentTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("treasure_fragment");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TreasureFragmentTable)table;
    }

    public TreasureFragmentArrayTable GetTreasureFragmentArrayTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("treasure_fragment_array");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TreasureFragmentArrayTable)table;
    }

    public TreasureGroupTable GetTreasureGroupTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("treasure_group");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TreasureGroupTable)table;
    }

    public TreasureItemTable GetTreasureItemTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("treasure_item");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TreasureItemTable)table;
    }

    public TreasureRebornConsumeTable GetTreasureRebornConsumeTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("treasure_reborn_consume");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TreasureRebornConsumeTable)table;
    }

    public TreasureSplitTable GetTreasureSplitTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("treasure_split");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (TreasureSplitTable)table;
    }

    public UnlockRequiredTable GetUnlockRequiredTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("unlock_required");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (UnlockRequiredTable)table;
    }

    /// <summary>
    /// Despite the id parameter, this does not look up a dictionary key. It scans each vip_activity
    /// row's data array for an entry whose ActivityId equals id, and returns the whole row
    /// containing that entry.
    /// </summary>
    public VipActivityTable GetVipActivityTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("vip_activity");
        if (dict == null) return null;
        TableBase table = null;
        foreach (KeyValuePair<int, TableBase> pair in dict)
        {
            VipActivityTable tt = (VipActivityTable)pair.Value;
            // Rows with a null data array are skipped rather than dereferenced.
            if (tt.data != null)
            {
                 for (int i = 0; i < tt.data.Length; i++)
                {
                    if (tt.data[i].ActivityId == id)
                    {
                        table = tt;
                        // This break only leaves the inner for loop. The check after the loop is
                        // what stops the outer foreach once a row has been found.
                        break;
                    }
                }
                 if (table != null) break;
            }
        }

        if (table == null) return null;
        return (VipActivityTable)table;
    }

    /// <summary>
    /// Overload keyed by activity type and group rather than an entry id. Like the summary lookup,
    /// it returns the first matching row in enumeration order. GetActiveVipActivity calls it with
    /// the group taken from an active summary.
    /// </summary>
    public VipActivityTable GetVipActivityTable(int activityType, int activityGroupId)
    {
        Dictionary<int, TableBase> dict = GetTableByName("vip_activity");
        if (dict == null) return null;
        TableBase table = null;
        foreach (KeyValuePair<int, TableBase> pair in dict)
        {
            VipActivityTable tt = (VipActivityTable)pair.Value;
            if (tt.ActivityType == activityType && tt.ActivityGroupId == activityGroupId)
            {
                table = tt;
                break;
            }
        }

        if (table == null) return null;
        return (VipActivityTable)table;
    }

    /// <summary>
    /// 获取当前任何开启的类型
    /// </summary>
    public VipActivityTable GetActiveVipActivity(int activityType)
    {
        // Uses the activities_summary rows, not vip_activity, to decide what is active, then maps
        // the first active summary to its vip_activity row.
        foreach (KeyValuePair<int, TableBase> pair in GetTableByName("activities_summary"))
        {
            ActivitiesSummaryTable tt = pair.Value as ActivitiesSummaryTable;
            // A summary counts as active when Enable is non-zero and the two compareCurrentTo
            // results place the current time in its window. A zero result passes the StartTime
            // test but fails the EndTime test, so the window includes its start and excludes its
            // end.
            if (tt.ActivityType == activityType
                && tt.Enable !=0
                && DateTimeUtil.compareCurrentTo( tt.StartTime) >= 0 
                && DateTimeUtil.compareCurrentTo( tt.EndTime) < 0)
            {
                // Returns straight from the loop. If the first active summary has no matching
                // vip_activity row, the result is null even when a later active summary would have
                // matched.
                return GetVipActivityTable(activityType, tt.ActivityGroupId);
            }
        }
        // Reached when no summary of this type is enabled and inside its window, including when
        // none of that type exists.
        return null;
    }

    public VipChargeTable GetVipChargeTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("vip_charge");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (VipChargeTable)table;
    }

    /// <summary>
    /// Like the other single-key getters, a missing buy_gold row gives null, so a price lookup must
    /// check the result before reading it.
    /// </summary>
    public BuyGoldTable GetBuyGoldTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("buy_gold");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (BuyGoldTable)table;
    }

    public ChallengeGameInfoTable GetChallengeGameInfoTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("challenge_game_info");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (ChallengeGameInfoTable)table;
    }

    public ConsumeVipTable GetConsumeVipTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("consume_vip");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (ConsumeVipTable)table;
    }

    /// <summary>
    /// Equipment rows are fetched by id from equip. The returned object is the stored row, so
    /// changes a caller makes to it are seen by later lookups.
    /// </summary>
    public EquipTable GetEquipTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("equip");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (EquipTable)table;
    }

    /// <summary>
    /// Reads equip_combine_new by id with the same null-on-miss rule; a row stored under that name
    /// as another TableBase type would throw at the cast.
    /// </summary>
    public EquipCombineNewTable GetEquipCombineNewTable(int id)
    {
        Dictionary<int, TableBase> dict = GetTableByName("equip_combine_new");
        if (dict == null) return null;
        TableBase table;
        dict.TryGetValue(id, out table);
        if (table == null) return null;
        return (EquipCombineNewTable)table;
    }
}
