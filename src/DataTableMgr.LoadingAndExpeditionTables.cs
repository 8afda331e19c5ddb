/*
 * Keeps configuration tables in mTableData, a dictionary from table name to an id-keyed dictionary
 * of TableBase rows. ParseTable fills it from byte buffers through parsers registered in
 * mTableParserDict, and ConvertJsonData2Table fills it from object data through converters in
 * mTableConverterDict. In both cases a later load of the same name replaces the earlier table.
 * Nearly every other method goes through GetTableByName and then reads one row by id, the first
 * row, or a scan of all rows, sometimes chaining one lookup into another. Dispose releases every
 * row and leaves mTableData null, so loading and lookups rely on it being set again.
 */
using ProtoBuf;
using System;
using System.IO;
using System.Collections.Generic;
using LuaInterface;

public partial class DataTableMgr
{


    /// <summary>
    /// Runs only while m_Instance is set. Each row is disposed before its inner dictionary is
    /// cleared, then the outer dictionary is cleared and set to null. This order releases every row
    /// while it can still be reached through the dictionaries.
    /// </summary>
    public void Dispose()
    {
        if (m_Instance != null)
        {
            if (mTableData != null)
            {
                foreach (var pair in mTableData)
                {
                    var table = pair.Value;
                    foreach (var item in table)
                    {
                        var tableBase = item.Value;
                        tableBase.Dispose();
                    }
                    table.Clear();
                }
                mTableData.Clear();
                mTableData = null;
            }
            // Clearing m_Instance last means a second call finds it null and does nothing.
            m_Instance = null;
        }
    }

    /// <summary>
    /// Returns false only when the parser throws. An unknown table name is logged but still returns
    /// true, so callers that check the result treat a missing parser as success.
    /// </summary>
    public bool ParseTable(string name, byte[] buff, int length, int offset,bool common)
    {
        TableBase.TableParser parser = null;
        if (!mTableParserDict.TryGetValue(name, out parser))
        {
            Log.e(name + "无法在mTableConverterDict中被取到");
            return true;
        }

        // The name is recorded as common before parsing starts, so it stays in mCommonTableList
        // even if the parse below fails.
        if (common)
            mCommonTableList.Add(name);
        try
        {
            // Copies only the slice that starts at offset and runs for length bytes into a fresh
            // stream, then rewinds it so the parser reads from position 0. For example, offset 16
            // and length 100 give the parser bytes 16 through 115 of buff as its whole input.
            MemoryStream stream = new MemoryStream();
            stream.Write(buff, offset, length);
            stream.Seek(0, SeekOrigin.Begin);
            Dictionary<int, TableBase> table = parser(stream);
            // A table already loaded under this name is replaced, not merged, so rows present only
            // in the old table are lost.
            if (mTableData.ContainsKey(name))
            {
                mTableData[name] = table;
            }
            else
            {
                mTableData.Add(name, table);
            }

            return true;
        }
        catch (Exception e)
        {
            Log.e("Parse Table {0} Failed, Please Check it! error={1}",name,e.Message);
            return false;
        }
    }

    /// <summary>
    /// Works like ParseTable but takes already decoded data through a registered converter. It
    /// returns nothing, so the caller cannot tell whether a missing converter or a converter
    /// exception happened.
    /// </summary>
    public void ConvertJsonData2Table(string name, object data, bool common)
    {
        TableBase.TableConverter converter = null;
        if (!mTableConverterDict.TryGetValue(name, out converter))
        {
            Log.e(name + "无法在mTableConverterDict中被取到");
            return;
        }

        // As in ParseTable, the name is marked common before conversion, whether or not it
        // succeeds.
        if (common)
            mCommonTableList.Add(name);
        try
        {
            Dictionary<int, TableBase> table = converter(data);
            // Replaces any table already loaded under this name, so a later load wins over
            // ParseTable or an earlier conversion.
            if (mTableData.ContainsKey(name))
            {
                mTableData[name] = table;
            }
            else
            {
                mTableData.Add(name, table);
            }
        }
        catch (Exception e)
        {
            Log.E("table {0} converter error:{1}, {2}", name, e.StackTrace, e.Message);
        }
    }

    /// <summary>
    /// Writes the row count as a variant, then lets each row serialize itself in the dictionary's
    /// enumeration order. The keys are not written here. Returns false and writes nothing when the
    /// name is not loaded.
    /// </summary>
    public bool WriteTable(string name, ref System.IO.Stream stream)
    {
        Dictionary<int, TableBase> table = null;
        if (!mTableData.TryGetValue(name, out table))
        {
            return false;
        }
        TableBase.WriteVariant(ref stream, table.Count);
        foreach (var item in table)
        {
            var value = item.Value;
            value.Serialize(ref stream);
        }
        return true;
    }

    /// <summary>
    /// Returns null when the name has not been loaded. It also records the most recently requested
    /// name in prevstr.
    /// </summary>
    public Dictionary<int, TableBase> GetTableByName(string name)
    {
        Dictionary<int, TableBase> result = null;
        mTableData.TryGetValue(name, out result);
        if (prevstr != name)
        {
            prevstr = name;
        }
        return result;
    }

    /// <summary>
    /// Each typed getter below follows the same pattern. It returns null when the table or the id
    /// is missing, otherwise the row cast to the expected type.
    /// </summary>
    public ActivityBlackMarketOpenTable GetBlackMarketOpenTable(int id)
    {
        var table = GetTableByName("black_market");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        // The direct cast throws InvalidCastException if the stored row is of another TableBase
        // type. Getters that use "as" return null in that case instead.
        return (row == null) ? null : (ActivityBlackMarketOpenTable)row;
    }

    public ActivityBlackMarketTable GetBlackMarketTable(int id)
    {
        var table = GetTableByName("black_market_items");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (ActivityBlackMarketTable)row;
    }
    

    /// <summary>
    /// Never returns null. A missing table, id or level all produce a fresh default BadgeTableItem,
    /// so callers cannot tell "not found" apart from a real row by checking for null.
    /// </summary>
    public BadgeTableItem GetBadgeTableItem(Int32 id, int level)
    {
        var table = GetTableByName("badge");
        if(null == table)
            return new BadgeTableItem();

        if (!table.ContainsKey(id))
            return new BadgeTableItem();

        var info = table[id] as BadgeTable;

        // Linear scan that returns the first item whose Level equals the requested level. If
        // levels repeat, later duplicates are never reached.
        for(int i=0;i<info.Items.Length;i++)
        {
            if(info.Items[i].Level == level)
            {
                return info.Items[i];
            }
        }

        return new BadgeTableItem();

    }

    public TreasureGameIslandTable GetTreasureGameIslandTable(int id)
    {
        var table = GetTableByName("badge_game_island");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (TreasureGameIslandTable)row;
    }

    public ExperienceSceneTable GetExperienceSceneTable(Int32 id)
    {
        var table = GetTableByName("experience_scene");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (ExperienceSceneTable)row;
    }

    public MagicClashSceneTable GetMagicClashSceneTable(Int32 id)
    {
        var table = GetTableByName("global_res_scene");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (MagicClashSceneTable)row;
    }
    
    public GoldSceneTable GetGoldSceneTable(Int32 id)
    {
        var table = GetTableByName("gold_scene");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (GoldSceneTable)row;
    }

    public GoldClashRewardsTable GetGoldClashRewardsTable(Int32 id)
    {
        var table = GetTableByName("global_gold_achievement_reward");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (GoldClashRewardsTable)row;
    }

    public MagicClashRewardsTable GetMagicClashRewardsTable(Int32 id)
    {
        var table = GetTableByName("global_res_achievement_reward");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (MagicClashRewardsTable)row;
    }
    
    public LuckyRouletteTable GetLuckyRouletteTable(int id)
    {
        var table = GetTableByName("turn_table");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (LuckyRouletteTable)row;
    }
    
    /// <summary>
    /// Reads turn_table_play_cost, a different table from the one GetLuckyRouletteTable uses, even
    /// though the names are alike.
    /// </summary>
    public LuckyRouletteTables GetLuckyRouletteTable2(int id)
    {
        var table = GetTableByName("turn_table_play_cost");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (LuckyRouletteTables)row;
    }

    public BossStageRewardTable GetBossStageRewardTable(int id)
    {
        var table = GetTableByName("boss_stage_reward");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (BossStageRewardTable)row;
    }

    public RechargeRankRewardTable GetRechargeRankRewardTable(int id)
    {
        var table = GetTableByName("recharge_rank_reward");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (RechargeRankRewardTable)row;
    }

    /// <summary>
    /// Goes from the activity group row to its per-day map. Returns null when the row, the map or
    /// that day is missing. The list returned is the one stored in the row, so changing it changes
    /// the loaded table.
    /// </summary>
    public List<RechargeRankRewardTable.stRechargeRankRewardParam> GetRankRewards(int activity_group_id, int dayNum)
    {
        RechargeRankRewardTable table = GetRechargeRankRewardTable(activity_group_id);
        if(table != null && table.RechargeRewardMap != null && table.RechargeRewardMap.ContainsKey(dayNum))
        {
            return table.RechargeRewardMap[dayNum];
        }

        return null;
    }

    public RechargePointRewardTable GetRechargePointRewardTable(int id)
    {
        var table = GetTableByName("recharge_point_reward");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (RechargePointRewardTable)row;
    }

    public RechargeRankConfigTable GetRechargeRankConfigTable(int id)
    {
        var table = GetTableByName("recharge_rank_config");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (RechargeRankConfigTable)row;
    }

    public NewTurnTableRankRewardTable GetNewTurnTableRankRewardTable(int id)
    {
        var table = GetTableByName("new_turn_table_rank_reward");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (NewTurnTableRankRewardTable)row;
    }

    public NewTurnTableBaseConfigTable GetNewTurnTableBaseConfigTable(int id)
    {
        var table = GetTableByName("new_turn_table_base_config");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (NewTurnTableBaseConfigTable)row;
    }

    public NewTurnTablePointRewardTable GetNewTurnTablePointRewardTable(int id)
    {
        var table = GetTableByName("new_turn_table_point_reward");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (NewTurnTablePointRewardTable)row;
    }

    public NewTurnTableSpecialRewardConfigTable GetNewTurnTableSpecialRewardConfigTable(int id)
    {
        var table = GetTableByName("new_turn_table_special_reward_config");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (NewTurnTableSpecialRewardConfigTable)row;
    }

    /// <summary>
    /// Same two-step lookup as GetRankRewards, using the special reward map of the new turn table
    /// config. The returned list is also the stored instance.
    /// </summary>
    public List<NewTurnTableSpecialRewardConfigTable.stSpecialstRewardParam> GetNewTurnTableSpecialRewards(int activity_group_id, int dayNum)
    {
        NewTurnTableSpecialRewardConfigTable table = GetNewTurnTableSpecialRewardConfigTable(activity_group_id);
        if (table != null && table.SpecialRewardMap != null && table.SpecialRewardMap.ContainsKey(dayNum))
        {
            return table.SpecialRewardMap[dayNum];
        }

        return null;
    }

    public HeroicIllustrationsTable GetHeroicIllustrationsTable(int id)
    {
        var table = GetTableByName("heroic_illustrations");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (HeroicIllustrationsTable)row;
    }

    public SeckillItemTable GetSeckillItemTable(int id)
    {
        var table = GetTableByName("seckill_item");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (SeckillItemTable)row;
    }

    public SeckillTimeTable GetSeckillTimeTable(int id)
    {
        var table = GetTableByName("seckill_time");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (SeckillTimeTable)row;
    }

    /// <summary>
    /// Returns the key of the first enabled row (enable == 1) whose window strictly contains the
    /// current time from TimeSync.LocalDateTime. It returns 0 when no row matches or the table is
    /// absent, so a row keyed 0 cannot be told apart from no match.
    /// </summary>
    public int GetSeckillTimeDay()
    {
        var table = GetTableByName("seckill_time");
        if (null == table)
            return 0;

        var iter = table.GetEnumerator();
        int dayNum = 0;
        while (iter.MoveNext())
        {
            int key = iter.Current.Key;
            SeckillTimeTable seckillInfo = (SeckillTimeTable)iter.Current.Value;
            // Rows with enable set to anything other than 1 are skipped before their times are
            // converted.
            if(seckillInfo.enable == 1)
            { 
                DateTime dateTimeStart = DateTimeUtil.convertTime(seckillInfo.startTime);
                // Both comparisons are strict. With a start of 10:00 and an end of 12:00, a time
                // of 11:00 returns the key, while exactly 10:00 or exactly 12:00 does not. If
                // windows overlap, dictionary enumeration order decides which key wins.
                if (dateTimeStart.Ticks < TimeSync.LocalDateTime.Ticks)
                {
                    DateTime dateTimeEnd = DateTimeUtil.convertTime(seckillInfo.endTime);
                    if (dateTimeEnd.Ticks > TimeSync.LocalDateTime.Ticks)
                    {
                        return key;
                    }
                }
            }
        }

        return 0;
    }

    public NewShouChongTable GetNewShouChongTable(int id)
    {
        var table = GetTableByName("recharge_activity");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (NewShouChongTable)row;
    }

    public TreasureGameSceneTable GetTreasureGameSceneTable(int id)
    {
        var table = GetTableByName("badge_game_scene");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (TreasureGameSceneTable)row;
    }

    public BadgeAttrTable GetBadgeAttrTable(int id)
    {
        var table = GetTableByName("badge_attr");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (BadgeAttrTable)row;
    }
    
    /// <summary>
    /// Uses "as", so a row of the wrong type yields null rather than an exception.
    /// </summary>
    public EnchantTable GetEnchantTable(int id)
    {
        var table = GetTableByName("enchants");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return row as EnchantTable;
    }

    //远征内船坞活动
    public ShipActivityTable GetShipActivityTable(int id)
    {
        var table = GetTableByName("ship_activity");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return row as ShipActivityTable;
    }

    //船坞乱斗活动
    public ShipCorpsWarTable GetShipCorpsWarTable(int id)
    {
        var table = GetTableByName("ship_corps_war");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return row as ShipCorpsWarTable;
    }

    /// <summary>
    /// Picks the row for the given quality whose BuyActivityNum equals buyNum. If there is none, it
    /// falls back to a lower row. The first row of that quality seeds the result, and a later row
    /// replaces it only if its BuyActivityNum is below buyNum and either the current one is above
    /// buyNum or below the later row's. For
    /// example, with rows enumerated as 1, 3, 5 and buyNum 4, the result is the row for 3. Returns
    /// null when no row has that quality.
    /// </summary>
    public ShipActivityConsumeTable GetShipActivityConsumeTable(int quality, int buyNum)
    {
        var table = GetTableByName("ship_activity_consume");
        if (null == table)
            return null;

        ShipActivityConsumeTable ret = null;

        foreach (var pair in table.Values)
        {
            // Rows of other types in this table are skipped rather than failing the cast.
            ShipActivityConsumeTable t = pair as ShipActivityConsumeTable;
            if (t == null)
                continue;

            if (t.ActivityQuality == quality)
            {
                // An exact match on BuyActivityNum ends the scan at once, whatever has been chosen
                // so far.
                if (t.BuyActivityNum == buyNum)
                {
                    return t;
                }

                // When every row of the quality is above buyNum, the first one enumerated stays.
                // For example, rows 6 then 8 with buyNum 4 keep 6, because 8 < 4 fails. With rows
                // 6 then 2, the row for 2 replaces 6, because 2 < 4 and 6 > 4.
                if (ret == null || (t.BuyActivityNum < buyNum && (ret.BuyActivityNum > buyNum || ret.BuyActivityNum < t.BuyActivityNum)))
                {
                    ret = t;
                    continue;
                }
            }
        }

        return ret;
    }

    //冒险关卡特殊信息
    public AdventureSceneSpecialTable GetAdventureSceneSpecialTable(int id)
    {
        var table = GetTableByName("adventure_scene_special");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return row as AdventureSceneSpecialTable;
    }
    
    //冒险关卡扫荡信息
    public AdventureSceneSweepTable GetAdventureSceneSweepTable(int id)
    {
        var table = GetTableByName("adventure_scene_sweep");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return row as AdventureSceneSweepTable;
    }

    /// <summary>
    /// This table is read as having one meaningful row. The first enumerated row is returned, and
    /// the result is null when the table is missing or empty, or the row is of another type.
    /// </summary>
    public TreasureShipGameCommonInfoTable GetTreasureShipGameCommonInfoTable()
    {
        var table = GetTableByName("dice_common_info");
        if (null == table)
            return null;
        
        TableBase row = null;

        {
            // The enumerator is advanced once and disposed by hand. This reads the first entry
            // without a loop.
            var enumerator = table.GetEnumerator();

            if (enumerator.MoveNext())
            {
                row = enumerator.Current.Value;
            }
            enumerator.Dispose();
        }

        return row as TreasureShipGameCommonInfoTable;
    }

    public TreasureShipGameOppoConfigTable GetTreasureShipGameOppoConfigTable(int id)
    {
        var table = GetTableByName("dice_game_rate");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : row as TreasureShipGameOppoConfigTable;
    }

    public AdventureShopTable GetAdventureShopTable(int id)
    {
        var table = GetTableByName("adventure_shop_item_limit");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : row as AdventureShopTable;
    }

    public QuestOpenInfoTable GetQuestOpenInfoTable(int id)
    {
        var table = GetTableByName("quest_open_info");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : row as QuestOpenInfoTable;
    }

    /// <summary>
    /// Like GetTreasureShipGameCommonInfoTable, returns only the first enumerated row of
    /// dice_debug_args, or null.
    /// </summary>
    public DiceDebugArgsTable GetDiceDebugArgsTable()
    {
        var table = GetTableByName("dice_debug_args");
        if (null == table)
            return null;

        TableBase row = null;

        {
            var enumerator = table.GetEnumerator();

            if (enumerator.MoveNext())
            {
                row = enumerator.Current.Value;
            }
            enumerator.Dispose();
        }

        return row as DiceDebugArgsTable;
    }

    public AllianceWarSettingTable GetAllianceWarSettingTable(int id)
    {
        var table = GetTableByName("alliance_war_setting");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return row as AllianceWarSettingTable;
    }

    /// <summary>
    /// Takes the email setting row for the reward type, then the entry rwId in its Items. Returns
    /// null when either is missing. The returned array is the one stored in the table. Items is
    /// read without a null check, so a row with no Items dictionary would throw.
    /// </summary>
    public ItemData[] GetEmailReward(int rwType, int rwId)
    {
        EmailSettingTable table = GetEmailSettingTable((int)rwType);
        if (table == null)
        {
            return null;
        }

        if (!table.Items.ContainsKey(rwId))
        {
            return null;
        }

        return table.Items[rwId].Reward;
    }

    /// <summary>
    /// Builds one AllianceRewardInfo for each row whose style matches, in enumeration order, and
    /// returns an empty array when none match. The alliance_reward table must be loaded, since its
    /// result is enumerated without a null check.
    /// </summary>
    public AllianceRewardInfo[] GetAllianceRewards(int style)
    {        
        List<AllianceRewardInfo> list = new List<AllianceRewardInfo>();
        Dictionary<int, TableBase> table = GetTableByName("alliance_reward");

        var iter = table.GetEnumerator();
        while(iter.MoveNext())
        {
            AllianceRewardTable rewardInfo = iter.Current.Value as AllianceRewardTable;
            if (rewardInfo.style == style)
            {
                AllianceRewardInfo info = new AllianceRewardInfo();
                info.rewardType = rewardInfo.rewardtype;
                info.rewardId = rewardInfo.rewardid;
                // Each row's rank must hold at least two values. The first is taken as the lowest
                // rank and the second as the highest.
                info.minRank = rewardInfo.rank[0];
                info.maxRank = rewardInfo.rank[1];
                ItemData[] rewards = GetEmailReward(info.rewardType, info.rewardId);
                // A reward that cannot be resolved becomes an empty array, so callers always get a
                // non-null rewards field.
                if (rewards != null)
                {
                    info.rewards = rewards;
                }
                else
                {
                    info.rewards = new ItemData[0];
                }                
                list.Add(info);
            }
        }

        return list.ToArray();

    }

    /// <summary>
    /// Produces one triple per row: the row key, its ConsumeMoney, and the gold count from its mail
    /// reward. For example, a row keyed 3 costing 100 whose mail reward has 500 gold gives {3, 100,
    /// 500}. The result is an empty array when the table is not loaded.
    /// </summary>
    public int[][] GetAllianceGuessInfo()
    {
        List<int[]> list = new List<int[]>();
        Dictionary<int, TableBase> table = GetTableByName("alliance_war_guess");

        if (table != null)
        {
            var iter = table.GetEnumerator();
            while (iter.MoveNext())
            {
                int[] info = new int[3];
                info[0] = iter.Current.Key;
                AlliWarGuess guessInfo = iter.Current.Value as AlliWarGuess;
                info[1] = guessInfo.ConsumeMoney;
                ItemData[] rewards = GetEmailReward(guessInfo.MailType, guessInfo.MailId);
                if (rewards != null)
                {
                    // Only the first gold entry counts. If the mail has no gold item or cannot be
                    // resolved, info[2] stays at its default of 0.
                    for (int i = 0; i < rewards.Length; i++)
                    {
                        if (rewards[i].ID == (int)EItemID.GOLD)
                        {
                            info[2] = rewards[i].Count;
                            break;
                        }
                    }
                }
                
                list.Add(info);
            }
        }

        return list.ToArray();
    }

    public UISwitchTable GetUISwitchTable(int id)
    {
        var table = GetTableByName("ui_switch");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (UISwitchTable)row;
    }

    public SensitiveWordTable GetSensitiveWordTable(int id)
    {
        var table = GetTableByName("sensitive_words");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (SensitiveWordTable)row;
    }

    public FreightCommonInfoTable GetFreightCommonInfoTable(int id)
    {
        var table = GetTableByName("freight_common_info");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (FreightCommonInfoTable)row;
    }

    public FreightPortInfoTable GetFreightPortInfoTable(int id)
    {
        var table = GetTableByName("freightPortInfo");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (FreightPortInfoTable)row;
    }

    public FreightShipInfoTable GetFreightShipInfoTable(int id)
    {
        var table = GetTableByName("freightShipInfo");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (FreightShipInfoTable)row;
    }

    public FreightCalendarInfoTable GetFreightCalendarInfoTable(int id)
    {
        var table = GetTableByName("freightCalendarInfo");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (FreightCalendarInfoTable)row;
    }    

    public FreightRankInfoTable GetFreightRankInfoTable(int id)
    {
        var table = GetTableByName("freightRankInfo");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (FreightRankInfoTable)row;
    }

    public CrystalItemTable GetCrystalItemTable(int id)
    {
        var table = GetTableByName("crystal_item");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (CrystalItemTable)row;
    }

    public CompoundCrystalTable GetCompoundCrystalTable(int id)
    {
        var table = GetTableByName("compound_crystal");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (CompoundCrystalTable)row;
    }

    public EquipBreakThrouhtTable GetEquipBreakThrouhtTable(int id)
    {
        var table = GetTableByName("equip_break_throuht");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (EquipBreakThrouhtTable)row;
    }

    public ImbueSrystalTable GetImbueSrystalTable(int id)
    {
        var table = GetTableByName("imbue_srystal");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (ImbueSrystalTable)row;
    }


    public YuanZhengSceneInfoTable GetYuanZhengSceneInfoTable(int id)
    {
        var table = GetTableByName("YuanzhengSceneInfo");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (YuanZhengSceneInfoTable)row;
    }

    /// <summary>
    /// Scans every YuanzhengSceneInfo row and returns the TargetBuffList of the first row whose
    /// data has the id as a key. This is the stored list, not a copy. Returns null when nothing
    /// matches.
    /// </summary>
    public List<List<int>> GetYuanZhengBuffDungeonId(int id)
    {
        var table = GetTableByName("YuanzhengSceneInfo");
        if (null == table)
            return null;

        foreach( var iter in table.Values )
        {
            if ((iter as YuanZhengSceneInfoTable).data.ContainsKey(id))
            {
                return (iter as YuanZhengSceneInfoTable).data[id].TargetBuffList;
            }
        }
        
        return null;
        
    }

    [NoToLua]
    public int[][] GetSceneAllianceBuffList(int sceneID, int dungeonID)
    {
        // Delegates to a Lua function by name with the scene and dungeon ids. Only the first
        // return value is used, and it becomes null if it is not an int[][].
        object[] ret = LuaScriptMgr.Instance.CallLuaFunction("AllianceTableMgr.GetSceneAllianceBuffList", sceneID, dungeonID);
        if (ret == null || ret.Length == 0)
        {
            return null;
        }
        return ret[0] as int[][];
    }

    /// <summary>
    /// The buff list comes from the first boss_scene row through GetBossSceneTable, whatever
    /// DungeonId is passed. Returns null when that row is missing.
    /// </summary>
    public int[][] GetBaseBossBuffList(int DungeonId)
    {
        BossSceneTable table = GetBossSceneTable();
        if (table != null)
        {            
            return table.BuffList;            
        }
        return null;
    }

    /// <summary>
    /// Like the other single-row tables, returns the first enumerated boss_scene row, or null when
    /// the table is missing, empty or of another type.
    /// </summary>
    public BossSceneTable GetBossSceneTable()
    {
        var table = GetTableByName("boss_scene");
        if (null == table)
            return null;

        TableBase row = null;


        {
            var enumerator = table.GetEnumerator();
            
            if (enumerator.MoveNext())
            {
                row = enumerator.Current.Value;
            }
            enumerator.Dispose() ;
        }

        return row as BossSceneTable;
    }

    /// <summary>
    /// Looks up the ship row by id, then the level entry in its data. Returns null when either is
    /// missing, otherwise the stored BuffIDList.
    /// </summary>
    public List<int> GetYuanZhengShipBuff(int shipId, int shipLevel)
    {
        YuanZhengShipInfoTable shipTable = GetYuanZhengShipInfoTable(shipId);
        if(shipTable != null && shipTable.data.ContainsKey(shipLevel))
        {
            return shipTable.data[shipLevel].BuffIDList;
        }

        return null;
    }


    public YuanZhengSceneRewardBoxTable GetYuanZhengSceneRewardBoxTable(int id)
    {
        var table = GetTableByName("yuanzheng_sceneRewardBox");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (YuanZhengSceneRewardBoxTable)row;
    }

    public YuanZhengCalendarInfoTable GetYuanZhengCalendarInfoTable(int id)
    {
        var table = GetTableByName("yuanzhengCalendarInfo");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (YuanZhengCalendarInfoTable)row;
    }

    /// <summary>
    /// Supplies the ship rows that GetYuanZhengShipBuff uses for its level lookup.
    /// </summary>
    public YuanZhengShipInfoTable GetYuanZhengShipInfoTable(int id)
    {
        var table = GetTableByName("yuanzheng_ShipInfo");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (YuanZhengShipInfoTable)row;
    }
        
    public YuanZhengResetInfoTable GetYuanZhengResetInfoTable(int id)
    {
        var table = GetTableByName("YuanzhengResetInfo");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (YuanZhengResetInfoTable)row;
    }

    public ServerNameDesTable GetServerNameDesTable(int id)
    {
        var table = GetTableByName("server_list");
        if (null == table)
            return null;

        TableBase row = null;
        table.TryGetValue(id, out row);

        return (row == null) ? null : (ServerNameDesTable)row;
    }

    /// <summary>
    /// Scans every row and every list of rank entries, and returns the RankRewards of the first
    /// entry that covers the rank. When nothing matches, or the table is not loaded, it returns an
    /// empty array rather than null.
    /// </summary>
    public ItemData[] GetYuanzhengRankRewardList(int rank)
    {
        ItemData[] result = new ItemData[0];

        Dictionary<int, TableBase> tables = GetTableByName("YuanzhengRankInfo");
        if (tables != null)
        {
            var enumerator = tables.GetEnumerator();
            while(enumerator.MoveNext())
            {
                var item = enumerator.Current;                
                YuanzhengRankInfoTable table = item.Value as YuanzhengRankInfoTable;
                foreach (var pair in table.data)
                {
                    int count = pair.Value.Count;

                    for(int i =0;i<count;i++)
                    {
                        YuanzhengRankInfoTable.YuanzhengRankInfoStruct rankInfo = pair.Value[i];
                        // A single-value RankRange means an exact rank. For example, [1] matches
                        // only rank 1.
                        if (rankInfo.RankRange.Count == 1)
                        {
                            if (pair.Value[i].RankRange[0] == rank)
                            {
                                result = pair.Value[i].RankRewards;
                                return result;
                            }
                        }

                        // A two-value RankRange is an inclusive range accepted in either order.
                        // Both [11, 20] and [20, 11] match rank 15 and also ranks 11 and 20.
                        // Ranges with any other number of values never match.
                        if (rankInfo.RankRange.Count == 2)
                        {
                            if (pair.Value[i].RankRange[0] <= rank && rank <= pair.Value[i].RankRange[1])
                            {
                                result = pair.Value[i].RankRewards;
                                return result;
                            }

                            if (pair.Value[i].RankRange[1] <= rank && rank <= pair.Value[i].RankRange[0])
                            {
                                result = pair.Value[i].RankRewards;
                                return result;
                            }
                        }
                        
                        
                    }
                    
                }
            }
            
        }

        return result;
    }
}
