/*
 * Looks up configuration rows for equipment, fellows, heroes, ships, shipping trade, shops, funds,
 * roles, items, rankings, random names, potential, seven-day quests, lotteries, loading, action
 * events, VIP roulette and exploration fights. Each getter asks GetTableByName for a named
 * dictionary from int key to TableBase and casts the row it finds to that table's concrete type.
 * Most getters share one pattern: a null table or an absent key gives null, otherwise the row is
 * cast. GetEquipUpgradeParam reads a nested per-fellow map with a fallback to key 0,
 * GetFellowTrainingFieldSchedulingTable matches a count against inclusive ranges, and the two
 * explore getters scan for rows that match two fields. TableExisted and TableRegistered only
 * report whether a name is a key of mTableData or of mTableParserDict.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class DataTableMgr
{

    /// <summary>
    /// 
    /// equip_enchant_consumption的get方法
    ///
    /// <summary>
    public EquipEnchantConsumptionTable GetEquipEnchantConsumptionTable(int id)
    {
        // Each getter hard-codes its table name, and this string must match the name the table is
        // stored under for GetTableByName to find it. TableExisted can confirm that name for a
        // given table.
        Dictionary<int, TableBase> table = GetTableByName("equip_enchant_consumption");
        // A null table and a missing row both come back as null, so the return value alone cannot
        // tell the caller which of the two happened.
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        // The bool that TryGetValue returns is not needed. A missing key leaves tableItem at its
        // default of null, which the next check catches. For example, asking for id 999 when no
        // such row exists returns null.
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        // This is an explicit cast, so it throws InvalidCastException if the row under this key is
        // some other TableBase type. The equip_enchant_consumption table must therefore hold only
        // EquipEnchantConsumptionTable rows.
        return (EquipEnchantConsumptionTable)tableItem;
    }

    /// <summary>
    /// 
    /// equip_enchant_open的get方法
    ///
    /// <summary>
    public EquipEnchantOpenTable GetEquipEnchantOpenTable(int id)
    {
        // The id is looked up only in the dictionary that GetTableByName returns for
        // equip_enchant_open, so ids from other tables do not apply here.
        Dictionary<int, TableBase> table = GetTableByName("equip_enchant_open");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (EquipEnchantOpenTable)tableItem;
    }

    /// <summary>
    /// 
    /// equip_group的get方法
    ///
    /// <summary>
    public EquipGroupTable GetEquipGroupTable(int id)
    {
        // Any int is accepted as id, including zero and negative values. There is no range check,
        // only the dictionary lookup, which returns null for a key that is absent.
        Dictionary<int, TableBase> table = GetTableByName("equip_group");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (EquipGroupTable)tableItem;
    }

    /// <summary>
    /// 
    /// equip_group_result的get方法
    ///
    /// <summary>
    public EquipGroupResultTable GetEquipGroupResultTable(int id)
    {
        Dictionary<int, TableBase> table = GetTableByName("equip_group_result");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        // The row object stored in the table is returned, not a copy, because casting a reference
        // keeps the same object. Changing its fields changes what every later caller of this
        // getter sees.
        return (EquipGroupResultTable)tableItem;
    }

    /// <summary>
    /// 
    /// equip_levelup_consumption的get方法
    ///
    /// <summary>
    public EquipLevelupConsumptionTable GetEquipLevelupConsumptionTable(int id)
    {
        // A dictionary holds at most one value per key, so each id maps to at most one
        // EquipLevelupConsumptionTable row.
        Dictionary<int, TableBase> table = GetTableByName("equip_levelup_consumption");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        // Callers that read fields from the result must check it for null first, because an id
        // with no row gives null.
        if (tableItem == null)
        {
            return null;
        }
        return (EquipLevelupConsumptionTable)tableItem;
    }

    /// <summary>
    /// 
    /// equip_upgrade的get方法
    ///
    /// <summary>
    public EquipUpgradeTable.EquipUpgradeParam GetEquipUpgradeParam(int id, int fellowId)
    {
        // Each row in this table is an EquipUpgradeTable that holds a data map keyed by fellowId.
        // The method therefore returns one EquipUpgradeParam taken from inside the row, not the
        // row itself.
        Dictionary<int, TableBase> table = GetTableByName("equip_upgrade");
        if (table == null)
        {
            return null;
        }

        // Checking ContainsKey before using the indexer stops table[id] from throwing
        // KeyNotFoundException when id is absent.
        if (!table.ContainsKey(id))
        {
            return null;
        }

        // The as operator yields null for a row of any other type. Rows of equip_upgrade must be
        // EquipUpgradeTable objects for the data lookups below to work.
        var upgradeTable = table[id] as EquipUpgradeTable;
        // An entry for the specific fellow wins, and key 0 serves as the default for any fellow
        // without its own entry. Example: if data holds keys 0 and 7, fellowId 7 gets data[7] and
        // fellowId 3 gets data[0]. Without key 0, fellowId 3 would get null.
        if (upgradeTable.data.ContainsKey(fellowId))
        {
            return upgradeTable.data[fellowId];
        }
        else if (upgradeTable.data.ContainsKey(0))
        {
            return upgradeTable.data[0];
        }
        // Reaching this line means the row exists but has neither a matching fellow entry nor a
        // key-0 default.
        return null;
    }

    /// <summary>
    /// 
    /// equip_levelup_master的get方法
    ///
    /// <summary>
    public EquipLevelupMasterTable GetEquipLevelupMasterTable(int id)
    {
        // GetTableByName runs again on every call, so callers fetching many ids in a loop repeat
        // that table-name lookup each time.
        Dictionary<int, TableBase> table = GetTableByName("equip_levelup_master");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (EquipLevelupMasterTable)tableItem;
    }

    /// <summary>
    /// 
    /// equip_melting的get方法
    ///
    /// <summary>
    public EquipMeltingTable GetEquipMeltingTable(int id)
    {
        // TryGetValue is a hashed lookup, so its cost does not grow with the number of rows,
        // unlike the scanning getters further down.
        Dictionary<int, TableBase> table = GetTableByName("equip_melting");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (EquipMeltingTable)tableItem;
    }

    /// <summary>
    /// 
    /// equip_reset的get方法
    ///
    /// <summary>
    public EquipResetTable GetEquipResetTable(int id)
    {
        // The id is the row key of equip_reset. Because the result is null when the key is absent,
        // a caller cannot tell an unknown id from an unloaded table.
        Dictionary<int, TableBase> table = GetTableByName("equip_reset");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (EquipResetTable)tableItem;
    }

    /// <summary>
    /// 
    /// equip_sell的get方法
    ///
    /// <summary>
    public EquipSellTable GetEquipSellTable(int id)
    {
        // Follows the flat pattern: a null table gives null, a missing id gives null, and a row of
        // the wrong type throws at the cast.
        Dictionary<int, TableBase> table = GetTableByName("equip_sell");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (EquipSellTable)tableItem;
    }

	/// <summary>
	/// 
	/// fellow_overcome_fellow的get方法
	///
	/// <summary>
	public FellowOvercomeFellowTable GetFellowOvercomeFellowTable(int id)
    {
        // No other table is consulted. The row is returned as stored, with nothing merged in from
        // related fellow tables.
        Dictionary<int, TableBase> table = GetTableByName("fellow_overcome_fellow");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (FellowOvercomeFellowTable)tableItem;
    }

	/// <summary>
	/// 
	/// 战场位置开放等级表
	///
	/// <summary>
	public FellowTrainingFieldLimitsTable GetFellowTrainingFieldLimitsTable(int id)
    {
        // The cast below requires every row under fellow_training_field_limits to be a
        // FellowTrainingFieldLimitsTable, or it throws.
        Dictionary<int, TableBase> table = GetTableByName("fellow_training_field_limits");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (FellowTrainingFieldLimitsTable)tableItem;
    }

	/// <summary>
	/// 
	/// 战场NPC数量调度表
	///
	/// <summary>
	public FellowTrainingFieldSchedulingTable GetFellowTrainingFieldSchedulingTable(int times)
    {
        // This getter takes no id. It finds the row whose training-times range covers the given
        // count, so it must scan every row instead of doing a keyed lookup.
        Dictionary<int, TableBase> table = GetTableByName("fellow_training_field_scheduling");
        if (table == null)
        {
            return null;
        }
        
        // The keys are copied into a list before the scan, and the loop walks them in the order
        // the dictionary yields them. That order decides which row wins when two ranges overlap.
        List<int> keyList = new List<int>(table.Keys); 
        for (int i = 0; i < keyList.Count; i++)
        { 
            int key = keyList[i]; 
          
            TableBase tableItem;
            // Every key here comes from the table itself, so TryGetValue finds it and tableItem is
            // never null because of a missing key.
            table.TryGetValue(key, out tableItem);
            // Every row must be a FellowTrainingFieldSchedulingTable for this cast to succeed. Its
            // TrainingTimes must have at least two elements for the indexing below to work.
            FellowTrainingFieldSchedulingTable item = (FellowTrainingFieldSchedulingTable)tableItem;
            // Both bounds are inclusive. Example: with rows whose TrainingTimes are [1,5] and
            // [6,10], times 5 matches the first row and times 6 matches the second. Times 0 or 11
            // matches neither.
            if (item.TrainingTimes[0] <= times && item.TrainingTimes[1] >= times)
            {
                return item;
            }
        } 
        // Null means no row's range covers times, which includes the case of an empty table.
        return null;
    }

	/// <summary>
	/// 
	/// fellow_training的get方法
	///
	/// <summary>
	public FellowTrainingTable GetFellowTrainingTable(int id)
    {
        // This is a keyed lookup by id, unlike the range scan just above, even though both tables
        // belong to fellow training.
        Dictionary<int, TableBase> table = GetTableByName("fellow_training");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (FellowTrainingTable)tableItem;
    }

	/// <summary>
	/// 
	/// NPC池配置表
	///
	/// <summary>
	public FellowTrainingNpcPoolTable GetFellowTrainingNpcPoolTable(int id)
    {
        // The id selects a row of fellow_training_npc_pool directly. If the key is missing, the
        // result is null and no fallback row is chosen.
        Dictionary<int, TableBase> table = GetTableByName("fellow_training_npc_pool");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (FellowTrainingNpcPoolTable)tableItem;
    }

	/// <summary>
	/// 
	/// 战斗力公式的get方法
	///
	/// <summary>
	public FightPowerFormulaTable GetFightPowerFormulaTable(int id)
    {
        // The row for the given id is returned unchanged. This getter does no formula evaluation,
        // only the lookup and cast.
        Dictionary<int, TableBase> table = GetTableByName("fight_power_formula");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (FightPowerFormulaTable)tableItem;
    }

	/// <summary>
	/// 
	/// first_drop的get方法
	///
	/// <summary>
	public FirstDropTable GetFirstDropTable(int id)
    {
        // Same flat lookup. An id absent from first_drop gives null rather than an empty row.
        Dictionary<int, TableBase> table = GetTableByName("first_drop");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (FirstDropTable)tableItem;
    }

   /// <summary>
   /// 
   /// 全民排行榜公共参数
   ///
   /// <summary>
	public GlobalRankCommonTable GetGlobalRankCommonTable(int id)
    {
        // The id is looked up only in global_rank_common. Null is returned when the table or the
        // row is missing.
        Dictionary<int, TableBase> table = GetTableByName("global_rank_common");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (GlobalRankCommonTable)tableItem;
    }

    /// <summary>
    /// 
    /// 全民排行榜宝箱组
    ///
    /// <summary>
	public GlobalRankBoxGroupTable GetGlobalRankBoxGroupTable(int id)
    {
        // The explicit cast expects every row of global_rank_box_group to be a
        // GlobalRankBoxGroupTable.
        Dictionary<int, TableBase> table = GetTableByName("global_rank_box_group");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (GlobalRankBoxGroupTable)tableItem;
    }

	/// <summary>
	/// 
	/// 帮助信息表
	///
	/// <summary>
	public HelpInfoTable GetHelpInfoTable(int id)
    {
        // The row is returned as stored, so callers share one HelpInfoTable object per id.
        Dictionary<int, TableBase> table = GetTableByName("help_info");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (HelpInfoTable)tableItem;
    }

	/// <summary>
	/// Returns the hero_equipment_recommendation row for id, or null when the table or the row is
	/// missing. A row of another type throws at the cast.
	/// </summary>
	public HeroEquipmentRecommendationTable GetHeroEquipmentRecommendationTable(int id)
    {
        Dictionary<int, TableBase> table = GetTableByName("hero_equipment_recommendation");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (HeroEquipmentRecommendationTable)tableItem;
    }

	/// <summary>
	/// 
	/// 侍从羁绊属性
	///
	/// <summary>
	public HeroRelationTable GetHeroRelationTable(int id)
    {
        // Each call repeats the table lookup by name and then the keyed lookup by id. No result is
        // kept between calls.
        Dictionary<int, TableBase> table = GetTableByName("hero_relation");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (HeroRelationTable)tableItem;
    }

	/// <summary>
	/// 
	/// 6星侍从额外属性
	///
	/// <summary>
	public HeroRelationExtraAttrTable GetHeroRelationExtraAttrTable(int id)
    {
        // Null comes back when the hero_relation_extra_attr table or the id is missing, so callers
        // must handle null before reading attributes.
        Dictionary<int, TableBase> table = GetTableByName("hero_relation_extra_attr");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (HeroRelationExtraAttrTable)tableItem;
    }

	/// <summary>
	/// 
	/// 侍从升级组table
	///
	/// <summary>
	public HeroStoneTable GetHeroStoneTable(int id)
    {
        // The id is the hero_stone row key. There is no range check on it, only the dictionary
        // lookup.
        Dictionary<int, TableBase> table = GetTableByName("hero_stone");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (HeroStoneTable)tableItem;
    }

	/// <summary>
	/// 
	/// 船
	///
	/// <summary>
	public ShipTable GetShipTable(int id)
    {
        // The id is the key of the ship table. Callers must check for null, because a missing ship
        // row gives null rather than an exception.
        Dictionary<int, TableBase> table = GetTableByName("ship");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShipTable)tableItem;
    }

	/// <summary>
	/// 
	/// ship_special_bomb的get方法
	///
	/// <summary>
	public ShipSpecialBombTable GetShipSpecialBombTable(int id)
    {
        // The cast throws if the row stored for this id is not a ShipSpecialBombTable.
        Dictionary<int, TableBase> table = GetTableByName("ship_special_bomb");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShipSpecialBombTable)tableItem;
    }

	/// <summary>
	/// 
	/// ship_parts_camera_args的get方法
	///
	/// <summary>
	public ShipPartsCameraArgsTable GetShipPartsCameraArgsTable(int id)
    {
        // The row is returned as stored. Changes a caller makes to its fields are seen by every
        // later caller.
        Dictionary<int, TableBase> table = GetTableByName("ship_parts_camera_args");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShipPartsCameraArgsTable)tableItem;
    }

	/// <summary>
	/// 
	/// 船
	///
	/// <summary>
	public ShipLevelupAttrTable GetShipLevelupAttrTable(int id)
    {
        // Each ship table is reached through its own name string, so this id is resolved only in
        // ship_levelup_attr.
        Dictionary<int, TableBase> table = GetTableByName("ship_levelup_attr");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShipLevelupAttrTable)tableItem;
    }

	/// <summary>
	/// 
	/// 船
	///
	/// <summary>
	public ShipLevelupConsumptionTable GetShipLevelupConsumptionTable(int id)
    {
        // A missing level row gives null. Callers that step through levels must stop or guard on
        // null.
        Dictionary<int, TableBase> table = GetTableByName("ship_levelup_consumption");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShipLevelupConsumptionTable)tableItem;
    }

    /// <summary>
    /// Returns the ship_part_levelup row for id, or null if the table or the row is absent. A row
    /// of another type throws at the cast.
    /// </summary>
    public ShipPartLevelupTable GetShipPartLevelupTable(int id)
    {
        Dictionary<int, TableBase> table = GetTableByName("ship_part_levelup");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShipPartLevelupTable)tableItem;
    }

    /// <summary>
    /// 
    /// 船技能
    ///
    /// <summary>
    public ShipSkillTable GetShipSkillTable(int id)
    {
        // Flat keyed lookup into ship_skill: a null table gives null, and an absent id gives null.
        Dictionary<int, TableBase> table = GetTableByName("ship_skill");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShipSkillTable)tableItem;
    }

    /// <summary>
    /// 
    /// 船技能等级表
    ///
    /// <summary>
    public ShipSkillLevelupTable GetShipSkillLevelupTable(int id)
    {
        // Only the id is used as the key here, so any combination of skill and level must already
        // be encoded in that single int.
        Dictionary<int, TableBase> table = GetTableByName("ship_skill_levelup");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShipSkillLevelupTable)tableItem;
    }

    /// <summary>
    /// 
    /// 航海贸易刷新价格
    ///
    /// <summary>
    public ShippingTradeFreshCostTable GetShippingTradeFreshCostTable(int id)
    {
        // The id is resolved in shipping_trade_fresh_cost and nowhere else. A missing id gives
        // null.
        Dictionary<int, TableBase> table = GetTableByName("shipping_trade_fresh_cost");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShippingTradeFreshCostTable)tableItem;
    }

    /// <summary>
    /// 
    /// 航海贸易岛屿
    ///
    /// <summary>
    public ShippingTradeIslandsTable GetShippingTradeIslandsTable(int id)
    {
        // The rows of shipping_trade_islands must all be ShippingTradeIslandsTable for the cast
        // below to succeed.
        Dictionary<int, TableBase> table = GetTableByName("shipping_trade_islands");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShippingTradeIslandsTable)tableItem;
    }

    /// <summary>
    /// 
    /// 航海贸易物品价格少随机
    ///
    /// <summary>
    public ShippingTradeItemsTable GetShippingTradeItemsTable(int id)
    {
        // The row is fetched as stored. Nothing here picks a price or applies randomness; that is
        // left to whatever reads the returned row.
        Dictionary<int, TableBase> table = GetTableByName("shipping_trade_items");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShippingTradeItemsTable)tableItem;
    }

    /// <summary>
    /// 
    /// 航海贸易大富翁
    ///
    /// <summary>
    public ShippingTradeLadyluckTable GetShippingTradeLadyluckTable(int id)
    {
        // Null covers both a table that is not available and an id that is not present.
        Dictionary<int, TableBase> table = GetTableByName("shipping_trade_ladyluck");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShippingTradeLadyluckTable)tableItem;
    }

    /// <summary>
    /// 
    /// 商店
    ///
    /// <summary>
    public ShopTable GetShopTable(int id)
    {
        // The shop id is the dictionary key. Zero or negative ids are looked up like any other
        // value.
        Dictionary<int, TableBase> table = GetTableByName("shop");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShopTable)tableItem;
    }

    /// <summary>
    /// 
    /// 商店商品
    ///
    /// <summary>
    public ShopItemTable GetShopItemTable(int id)
    {
        // An absent shop_item id gives null, so code iterating over a shop's item ids must skip
        // nulls.
        Dictionary<int, TableBase> table = GetTableByName("shop_item");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShopItemTable)tableItem;
    }

    /// <summary>
    /// 
    /// 商店刷新
    ///
    /// <summary>
    public ShopRefreshTable GetShopRefreshTable(int id)
    {
        // Same lookup pattern, resolved against shop_refresh.
        Dictionary<int, TableBase> table = GetTableByName("shop_refresh");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ShopRefreshTable)tableItem;
    }

    /// <summary>
    /// 
    /// fund_activity的get方法
    ///
    /// <summary>
    public FundActivityTable GetFundActivityTable(int id)
    {
        // The explicit cast expects FundActivityTable rows under fund_activity. Any other row type
        // throws.
        Dictionary<int, TableBase> table = GetTableByName("fund_activity");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (FundActivityTable)tableItem;
    }

    /// <summary>
    /// 
    /// 基金礼物
    ///
    /// <summary>
    public FundActivityGiftTable GetFundActivityGiftTable(int id)
    {
        // Each call re-resolves fund_activity_gift by name before looking up the id.
        Dictionary<int, TableBase> table = GetTableByName("fund_activity_gift");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (FundActivityGiftTable)tableItem;
    }

    /// <summary>
    /// 
    /// 船长
    ///
    /// <summary>
    public RoleTable GetRoleTable(int id)
    {
        // Returns the role row for id, or null. The returned object is the shared stored row.
        Dictionary<int, TableBase> table = GetTableByName("role");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RoleTable)tableItem;
    }
    /// <summary>
    /// 
    /// 物品
    ///
    /// <summary>
    public ItemTable GetItemTable(int id)
    {
        // Item ids are looked up directly. There is no fallback row when an item id is missing.
        Dictionary<int, TableBase> table = GetTableByName("item");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ItemTable)tableItem;
    }
    /// <summary>
    /// 
    /// 物品获取途径
    ///
    /// <summary>
    public ItemPathTable GetItemPathTable(int id)
    {
        // The id is resolved only in item_path, and null is returned when no path row exists for
        // it.
        Dictionary<int, TableBase> table = GetTableByName("item_path");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ItemPathTable)tableItem;
    }
    /// <summary>
    /// 
    /// 船长宝器
    ///
    /// <summary>
    public RoleTreasureTable GetRoleTreasureTable(int id)
    {
        // The cast requires RoleTreasureTable rows. A null result means the table or the row is
        // missing.
        Dictionary<int, TableBase> table = GetTableByName("role_treasure");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RoleTreasureTable)tableItem;
    }
    /// <summary>
    /// 
    /// role_star_up_attr
    ///
    /// <summary>
    public RoleStarUpAttrTable GetRoleStarUpAttrTable(int id)
    {
        // Flat keyed lookup into role_star_up_attr.
        Dictionary<int, TableBase> table = GetTableByName("role_star_up_attr");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RoleStarUpAttrTable)tableItem;
    }
    /// <summary>
    /// Returns the role_vip_level row for id, or null when the table or the row is absent. The cast
    /// throws on a row of another type.
    /// </summary>
    public RoleVipLevelTable GetRoleVipLevelTable(int id)
    {
        Dictionary<int, TableBase> table = GetTableByName("role_vip_level");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RoleVipLevelTable)tableItem;
    }

	/// <summary>
	/// 
	/// 海贼团技能(旧版)的表格.
	///
	/// <summary>
	public RoleSkillTable GetRoleSkillTable(int id)
    {
        // Keyed lookup into role_skill. Like every flat getter here, it does not check the row's
        // own fields against id.
        Dictionary<int, TableBase> table = GetTableByName("role_skill");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RoleSkillTable)tableItem;
    }

	/// <summary>
	/// 
	/// role_level
	///
	/// <summary>
	public RoleLevelTable GetRoleLevelTable(int id)
    {
        // A missing level row gives null, so callers stepping through levels must guard on it.
        Dictionary<int, TableBase> table = GetTableByName("role_level");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RoleLevelTable)tableItem;
    }

    /// <summary>
    /// 
    /// 角色Buff功能
    ///
    /// <summary>
    public RoleBuffFunctionTable GetRoleBuffFunTable(int id)
    {
        // This getter resolves role_buff_function. It differs from GetRoleBuffTable just below
        // only in the table name and the row type.
        Dictionary<int, TableBase> table = GetTableByName("role_buff_function");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RoleBuffFunctionTable)tableItem;
    }
    /// <summary>
    /// 
    /// 角色Buff
    ///
    /// <summary>
    public RoleBuffTable GetRoleBuffTable(int id)
    {
        // Null for a missing table or id. Otherwise the stored RoleBuffTable row is returned.
        Dictionary<int, TableBase> table = GetTableByName("role_buff");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RoleBuffTable)tableItem;
    }
    /// <summary>
    /// 
    /// 角色最终属性计算
    ///
    /// <summary>
    public RoleBattleAttributeTable GetRoleBattleAttTable(int id)
    {
        // The row is returned as stored and no attribute calculation happens here, only the lookup
        // and cast.
        Dictionary<int, TableBase> table = GetTableByName("role_battle_attribute");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RoleBattleAttributeTable)tableItem;
    }
    /// <summary>
    /// 
    /// 角色球
    ///
    /// <summary>
    public RoleBallTable GetRoleBallTable(int id)
    {
        // The id is the key in role_ball. An absent key gives null.
        Dictionary<int, TableBase> table = GetTableByName("role_ball");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RoleBallTable)tableItem;
    }
    /// <summary>
    /// 
    /// red_point的get方法
    ///
    /// <summary>
    public RedPointTable GetRedPointTable(int id)
    {
        // The explicit cast expects every row of red_point to be a RedPointTable.
        Dictionary<int, TableBase> table = GetTableByName("red_point");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RedPointTable)tableItem;
    }

    /// <summary>
    /// 
    /// rank_reward
    ///
    /// <summary>
    public RankRewardTable GetRankRewardTable(int id)
    {
        // Flat lookup into rank_reward. Null is returned both when the table is missing and when
        // the id is missing.
        Dictionary<int, TableBase> table = GetTableByName("rank_reward");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RankRewardTable)tableItem;
    }

    /// <summary>
    /// 
    /// rank_rand_name
    ///
    /// <summary>
    public RankRandNameTable GetRankRandNameTable(int id)
    {
        // The id selects one row directly. No random choice is made here, even though the table
        // name is about random names.
        Dictionary<int, TableBase> table = GetTableByName("rank_rand_name");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RankRandNameTable)tableItem;
    }

    /// <summary>
    /// 
    /// 排行榜npc船长
    ///
    /// <summary>
    public RankNpcHeroTable GetRankNpcHeroTable(int id)
    {
        // The id is looked up in rank_npc_hero only.
        Dictionary<int, TableBase> table = GetTableByName("rank_npc_hero");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RankNpcHeroTable)tableItem;
    }

    /// <summary>
    /// 
    /// 排行榜npc属性
    ///
    /// <summary>
    public RankNpcAttrTable GetRankNpcAttrTable(int id)
    {
        // This getter is separate from the rank_npc_hero lookup above. Each getter resolves only
        // its own named table.
        Dictionary<int, TableBase> table = GetTableByName("rank_npc_attr");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RankNpcAttrTable)tableItem;
    }

    /// <summary>
    /// 
    /// 名望值
    ///
    /// <summary>
    public RankHonourTable GetRankHonourTable(int id)
    {
        // A missing id gives null, so callers reading honour values must check the result first.
        Dictionary<int, TableBase> table = GetTableByName("rank_honour");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RankHonourTable)tableItem;
    }

	/// <summary>
	/// 
	/// 排行挑战奖励表
	///
	/// <summary>
	public RankChallengeRewardTable GetRankChallRewardTable(int id)
    {
        // The rows of rank_challenge_reward must be RankChallengeRewardTable for the cast to
        // succeed.
        Dictionary<int, TableBase> table = GetTableByName("rank_challenge_reward");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RankChallengeRewardTable)tableItem;
    }

	/// <summary>
	/// Returns the global_rank_reward row for id, or null when the table or the row is absent. A
	/// row of another type throws at the cast.
	/// </summary>
	public GlobalRankRewardTable GetGlobalRankRewardTable(int id)
    {
        Dictionary<int, TableBase> table = GetTableByName("global_rank_reward");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (GlobalRankRewardTable)tableItem;
    }

    /// <summary>
    /// Returns the global_rank_honour row for id, or null. The returned object is the stored row,
    /// not a copy.
    /// </summary>
    public GlobalRankHonourTable GetGlobalRankHonourTable(int id)
    {
        Dictionary<int, TableBase> table = GetTableByName("global_rank_honour");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (GlobalRankHonourTable)tableItem;
    }

    
    /// <summary>
    /// 
    /// 全民排行挑战奖励表
    ///
    /// <summary>
    public GlobalRankChallengeRewardTable GetGlobalRankChallRewardTable(int id)
    {
        // Same flat lookup, against global_rank_challenge_reward, which is a separate table from
        // rank_challenge_reward.
        Dictionary<int, TableBase> table = GetTableByName("global_rank_challenge_reward");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (GlobalRankChallengeRewardTable)tableItem;
    }

    /// <summary>
    /// 
    /// rand_name的get方法
    ///
    /// <summary>
    public RandNameTable GetRandNameTable(int id)
    {
        // The id picks a single row. Any random choice among rows is left to the caller.
        Dictionary<int, TableBase> table = GetTableByName("rand_name");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RandNameTable)tableItem;
    }

    /// <summary>
    /// 
    /// rand_alliance_name的get方法
    ///
    /// <summary>
    public RandAllianceNameTable GetRandAlliNameTable(int id)
    {
        // Keyed lookup into rand_alliance_name. Null is returned when either the table or the row
        // is absent.
        Dictionary<int, TableBase> table = GetTableByName("rand_alliance_name");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (RandAllianceNameTable)tableItem;
    }


	/// <summary>
	/// Returns the potential_max_base row for id, or null when the table or the row is missing. A
	/// row of another type throws at the cast.
	/// </summary>
	public PotentialMaxBaseTable GetPotMaxBaseTable(int id)
    {
        Dictionary<int, TableBase> table = GetTableByName("potential_max_base");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (PotentialMaxBaseTable)tableItem;
    }

    /// <summary>
    /// Returns the potential_max_addition_ratio row for id, or null. The row is only fetched here,
    /// never combined with the base table.
    /// </summary>
    public PotentialMaxAdditionRatioTable GetPotMaxAdditionRatioTable(int id)
    {
        Dictionary<int, TableBase> table = GetTableByName("potential_max_addition_ratio");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (PotentialMaxAdditionRatioTable)tableItem;
    }


	/// <summary>
	/// Returns the potential_inspire_type row for id, or null when the table or the row is absent.
	/// </summary>
	public PotentialInspireTypeTable GetPotInspireTypeTable(int id)
    {
        Dictionary<int, TableBase> table = GetTableByName("potential_inspire_type");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (PotentialInspireTypeTable)tableItem;
    }

    /// <summary>
    /// Returns the potential_inspire_config row for id, or null. The cast expects
    /// PotentialInSpireConfigTable rows.
    /// </summary>
    public PotentialInSpireConfigTable GetPotInspireConfigTable(int id)
    {
        Dictionary<int, TableBase> table = GetTableByName("potential_inspire_config");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (PotentialInSpireConfigTable)tableItem;
    }

	/// <summary>
	/// 
	/// 七日活动
	///
	/// <summary>
	public QuestSevenDaysTable GetQuest7DaysTable(int id)
    {
        // The id here is the key of quest_7days, which GetQuest7DaysItem below passes in as its
        // type argument.
        Dictionary<int, TableBase> table = GetTableByName("quest_7days");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (QuestSevenDaysTable)tableItem;
    }

    /// <summary>
    /// This is a two-step lookup. First, type selects a quest_7days row through GetQuest7DaysTable.
    /// Then that row's GetItem resolves day. A missing type row returns null before GetItem is
    /// reached.
    /// </summary>
    public QuestSevenDaysItem GetQuest7DaysItem(int type, int day)
    {
        QuestSevenDaysTable sevendays = GetQuest7DaysTable(type);
        if (sevendays == null)
        {
            return null;
        }
        // Whatever GetItem returns for this day is handed straight back, so any null for an
        // unknown day reaches the caller unchanged.
        return sevendays.GetItem(day);
    }

    /// <summary>
    /// 卡池表
    /// </summary>
    public LotteryGroupTable GetLotteryGroupTable(int id)
    {
        // Keyed lookup into lottery_group. A null table or a missing id gives null.
        Dictionary<int, TableBase> table = GetTableByName("lottery_group");
        if (table == null)
        {
            return null;
        }

        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }

        return (LotteryGroupTable)tableItem;
    }

    /// <summary>
    /// 活动抽奖标记表
    /// </summary>
    public ActivityLotteryTable GetActivityLotteryTable(int id)
    {
        // The id is the key of activity_lottery, and the cast expects ActivityLotteryTable rows.
        Dictionary<int, TableBase> table = GetTableByName("activity_lottery");
        if (table == null)
        {
            return null;
        }

        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }

        return (ActivityLotteryTable)tableItem;
    }

    /// <summary>
    /// 活动抽奖组表
    /// </summary>
    public ActivityLotteryItemTable GetActivityLotteryItemTable(int id)
    {
        // Resolved only in activity_lottery_item. The same id in another lottery table is a
        // different lookup.
        Dictionary<int, TableBase> table = GetTableByName("activity_lottery_item");
        if (table == null)
        {
            return null;
        }

        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }

        return (ActivityLotteryItemTable)tableItem;
    }

    /// <summary>
    /// 活动抽奖积分表
    /// </summary>
    public ActivityLotteryScoreTable GetActivityLotteryScoreTable(int id)
    {
        // A missing score row gives null, so callers must check the result before reading scores.
        Dictionary<int, TableBase> table = GetTableByName("activity_lottery_score");
        if (table == null)
        {
            return null;
        }

        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }

        return (ActivityLotteryScoreTable)tableItem;
    }

    /// <summary>
    /// 装备抽奖标记表
    /// </summary>
    public EquipLotteryTable GetEquipLotteryTable(int id)
    {
        // Same lookup pattern as the activity lottery getters above, resolved against
        // equip_lottery.
        Dictionary<int, TableBase> table = GetTableByName("equip_lottery");
        if (table == null)
        {
            return null;
        }

        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }

        return (EquipLotteryTable)tableItem;
    }

    /// <summary>
    /// 装备抽奖组表
    /// </summary>
    public EquipLotteryItemTable GetEquipLotteryItemTable(int id)
    {
        // The explicit cast throws if a row of equip_lottery_item is of another type.
        Dictionary<int, TableBase> table = GetTableByName("equip_lottery_item");
        if (table == null)
        {
            return null;
        }

        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }

        return (EquipLotteryItemTable)tableItem;
    }

    /// <summary>
    /// 装备抽奖积分表
    /// </summary>
    public EquipLotteryScoreTable GetEquipLotteryScoreTable(int id)
    {
        // Null is returned when the table or the id is absent. Otherwise the stored
        // EquipLotteryScoreTable row is returned.
        Dictionary<int, TableBase> table = GetTableByName("equip_lottery_score");
        if (table == null)
        {
            return null;
        }

        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }

        return (EquipLotteryScoreTable)tableItem;
    }

    /// <summary>
    /// Returns the lottery_item row for id, or null when the table or the row is missing. A row of
    /// another type throws at the cast.
    /// </summary>
    public LotteryItemTable GetLotteryItemTable(int id)
    {
        Dictionary<int, TableBase> table = GetTableByName("lottery_item");
        if (table == null)
        {
            return null;
        }

        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }

        return (LotteryItemTable)tableItem;
    }

	/// <summary>
	/// 
	/// lottery_item_group
	///
	/// <summary>
	public LotteryItemGroupTable GetLotteryItemGroupTable(int id)
    {
        // The id is the group key. This getter returns the single row stored under it and does not
        // gather rows across the table.
        Dictionary<int, TableBase> table = GetTableByName("lottery_item_group");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (LotteryItemGroupTable)tableItem;
    }

	/// <summary>
	/// 
	/// lottery_favourable
	///
	/// <summary>
	public LotteryFavourableTable GetLotteryFavourableTable(int id)
    {
        // Flat keyed lookup into lottery_favourable.
        Dictionary<int, TableBase> table = GetTableByName("lottery_favourable");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (LotteryFavourableTable)tableItem;
    }

    /// <summary>
    /// 
    /// load的get方法
    ///
    /// <summary>
    public LoadTable GetLoadTable(int id)
    {
        // The id is resolved in load. A missing id gives null rather than a default row.
        Dictionary<int, TableBase> table = GetTableByName("load");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (LoadTable)tableItem;
    }

    /// <summary>
    /// 
    /// action_event的get方法
    ///
    /// <summary>
    public ActionEventTable GetActionEventTable(int id)
    {
        // The cast expects ActionEventTable rows. Null means the table or the id is missing.
        Dictionary<int, TableBase> table = GetTableByName("action_event");
        if (table == null)
        {
            return null;
        }
        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }
        return (ActionEventTable)tableItem;
    }


    /// <summary>
    /// vip_activity_roulette_reward的get方法
    /// </summary>
    public VipActivityRouletteRewardTable GetVipActivityRouletteRewardTable(int id)
    {
        // Keyed lookup into vip_activity_roulette_reward. No random draw is made here.
        Dictionary<int, TableBase> table = GetTableByName("vip_activity_roulette_reward");
        if (table == null)
        {
            return null;
        }

        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }

        return (VipActivityRouletteRewardTable)tableItem;
    }

    /// <summary>
    /// vip_activity_roulette的get方法
    /// </summary>
    public VipActivityRouletteTable GetVipActivityRouletteTable(int id)
    {
        // Returns the stored vip_activity_roulette row for id, or null.
        Dictionary<int, TableBase> table = GetTableByName("vip_activity_roulette");
        if (table == null)
        {
            return null;
        }

        TableBase tableItem;
        table.TryGetValue(id, out tableItem);
        if (tableItem == null)
        {
            return null;
        }

        return (VipActivityRouletteTable)tableItem;
    }

	/// <summary>
	/// 
	/// explore_fight_group的get方法
	///
	/// <summary>
	public ExploreFightGroupTable GetExploreFightGroupTable(int groupid,int sceneid)
    {
        // There is no key for the pair of groupid and sceneid, so every row is checked until the
        // first one matches both. The cost grows with the size of the table.
        Dictionary<int, TableBase> table = GetTableByName("explore_fight_group");
        if (table == null)
        {
            return null;
        }
        foreach (KeyValuePair<int, TableBase> pair in table)
        {
            // The as operator yields null for a row of any other type, so every row must be an
            // ExploreFightGroupTable for these property reads to work. Example: with rows (GroupId
            // 2, SceneId 1) and (2, 3), groupid 2 and sceneid 3 returns the second row, and
            // sceneid 4 returns null.
            if((pair.Value as ExploreFightGroupTable).GroupId == groupid && (pair.Value as ExploreFightGroupTable).SceneId == sceneid)
            {
                return (pair.Value as ExploreFightGroupTable);
            }
        }
        // If several rows share the same pair, only the first one in enumeration order is ever
        // returned.
        return null;
    }

	/// <summary>
	/// 
	/// explore_fight_info的get方法
	///
	/// <summary>
	public ExploreFightInfoTable GetExploreFightInfoTable(int groupid, int minigroupid)
    {
        // This works like GetExploreFightGroupTable, but it matches on GroupId and MiniGroupId
        // with a full scan of explore_fight_info.
        Dictionary<int, TableBase> table = GetTableByName("explore_fight_info");
        if (table == null)
        {
            return null;
        }
        foreach (KeyValuePair<int, TableBase> pair in table)
        {
            // Both fields must match. Example: with rows (GroupId 5, MiniGroupId 1) and (5, 2),
            // groupid 5 and minigroupid 2 returns the second row, and minigroupid 3 returns null.
            if ((pair.Value as ExploreFightInfoTable).GroupId == groupid && (pair.Value as ExploreFightInfoTable).MiniGroupId == minigroupid)
            {
                return (pair.Value as ExploreFightInfoTable);
            }
        }
        // Null means no row matched both ids, which also covers an empty table.
        return null;
    }


    /// <summary>
    /// Answers from the keys of mTableData alone. No row is read and no table is loaded by this
    /// call.
    /// </summary>
    public bool TableExisted(string name)
    {
        return mTableData.ContainsKey(name);
    }

    /// <summary>
    /// Looks in mTableParserDict instead of mTableData, so the answer can differ from TableExisted.
    /// It reports only whether mTableParserDict has an entry under this name.
    /// </summary>
    public bool TableRegistered(string name)
    {
        return mTableParserDict.ContainsKey(name);
    }
}
