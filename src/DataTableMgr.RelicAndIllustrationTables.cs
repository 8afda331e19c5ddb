/*
 * Lookup helpers on DataTableMgr that fetch a named table through GetTableByName and pick rows
 * from it by key, by a linear scan over every row, or by comparing row times with the current
 * time. When the table or row is missing, each method returns a null, zero, empty or fallback
 * value rather than throwing, except where noted. Most methods cast rows to their concrete table
 * type, so a row of another type either yields null or throws. GetAllYuanzhengRankRewardList sorts
 * rank ranges in place, and GetYuanzhengRankRangeLsit later reads those same lists. The two
 * Translate methods walk the loaded rows in mTableData.
 */
using System;
using System.Collections.Generic;

public partial class DataTableMgr
{
    /// <summary>
    /// Static registries keyed by table name, shared by every manager instance; they hold the
    /// binary parser and the JSON converter for each table.
    /// </summary>
    private static Dictionary<string, TableBase.TableParser> mTableParserDict = new Dictionary<string, TableBase.TableParser>();
    private static Dictionary<string, TableBase.TableConverter> mTableConverterDict = new Dictionary<string, TableBase.TableConverter>();


    // 获取排行榜的分组区间列表
    public List<int> GetYuanzhengRankRangeLsit(int rank)
    {
        // The result holds the matching bracket's bounds, lowest first, or is empty when no
        // bracket contains the rank or the table is missing.
        List<int> rankList = new List<int>();
        Dictionary<int, TableBase> tables = GetTableByName("YuanzhengRankInfo");
        if (tables != null)
        {
            // Rows and their brackets are searched in enumeration order, and the first bracket
            // that contains the rank wins, so overlapping brackets resolve to whichever comes
            // first.
            foreach (KeyValuePair<int, TableBase> entry in tables)
            {
                // A row that is not a YuanzhengRankInfoTable makes table null, and the next line
                // throws.
                YuanzhengRankInfoTable table = entry.Value as YuanzhengRankInfoTable;

                foreach (KeyValuePair<int, List<YuanzhengRankInfoTable.YuanzhengRankInfoStruct>> curEntry in table.data)
                {
			        for (int j = 0; j < curEntry.Value.Count; j++)
			        {
                         // A one-element RankRange is a single rank that must match exactly. For
                         // example, [1] with rank 1 returns [1].
                         if(curEntry.Value[j].RankRange.Count == 1)
                         {
                            if (curEntry.Value[j].RankRange[0] == rank)
                            {
                                 rankList.Add(curEntry.Value[j].RankRange[0]);
                                 return rankList;
                            }
                         }

                         // Ranges with zero or more than two entries match nothing and are
                         // skipped.
                         if (curEntry.Value[j].RankRange.Count == 2)
                         {
                                  // A two-element range is inclusive at both ends. For example,
                                  // [4,10] with rank 7 returns [4,10].
                                  if (curEntry.Value[j].RankRange[0] <= rank && rank <= curEntry.Value[j].RankRange[1])
                                  {
                                     rankList.Add(curEntry.Value[j].RankRange[0]);
                                     rankList.Add(curEntry.Value[j].RankRange[1]);
                                     return rankList;
                                  }
                                  else if (curEntry.Value[j].RankRange[1] <= rank && rank <= curEntry.Value[j].RankRange[0])
                                  {
                                      rankList.Add(curEntry.Value[j].RankRange[1]);
                                      rankList.Add(curEntry.Value[j].RankRange[0]);
                                      return rankList;
                                  }
                         }
			        }		
                }
            }
        }

        return rankList;
    }


 /// <summary>
 /// Flattens every bracket of every row into one list. Each RankRange is sorted ascending in place,
 /// which changes the shared table data seen by GetYuanzhengRankRangeLsit as well.
 /// </summary>
 public List<YuanzhengRankInfoTable.YuanzhengRankInfoStruct> GetAllYuanzhengRankRewardList()
 {
      List<YuanzhengRankInfoTable.YuanzhengRankInfoStruct> rankRewardList = new List<YuanzhengRankInfoTable.YuanzhengRankInfoStruct>();

            Dictionary<int, TableBase> tables = GetTableByName("YuanzhengRankInfo");
            if (tables != null)
            {
                foreach (KeyValuePair<int, TableBase> entry in tables)
                {
                    YuanzhengRankInfoTable table = entry.Value as YuanzhengRankInfoTable;

                    foreach (KeyValuePair<int, List<YuanzhengRankInfoTable.YuanzhengRankInfoStruct>> curEntry in table.data)
                    {
                        for (int i = 0; i < curEntry.Value.Count; i++)
			            {
                            // The comparison sorts ascending, so [10,4] becomes [4,10], and every
                            // later reader of this RankRange sees the sorted order.
                            curEntry.Value[i].RankRange.Sort((f1, f2) => f1.CompareTo(f2));
                              rankRewardList.Add(curEntry.Value[i]);
			            }			                    
                    }
                }
            }

      return rankRewardList;
 }

    // 获取敏感词表
    public List<string> GetSensitiveWordList()
    {
        // Words come out in row enumeration order. Duplicate words are kept, and a null word is
        // added as it is.
        List<string> list = new List<string>();
        Dictionary<int, TableBase> tables = GetTableByName("sensitive_words");
        if (tables != null)
        {
            foreach (KeyValuePair<int, TableBase> entry in tables)
            {
                // A row of another type gives a null table, and reading word then throws.
                SensitiveWordTable table = entry.Value as SensitiveWordTable;
                list.Add(table.word);
            }
        }

        return list;
    }

    // 通过服务器Id获取区服id
    public string GetServerAreaId(int serverId)
    {
        // A server id with no row falls back to its own decimal text. For example, 1005 gives
        // "1005".
        string areaId = string.Empty;
        Dictionary<int, TableBase> tables = GetTableByName("server_list");
        ServerNameDesTable table = null;
        if (tables != null)
        {
            if (tables.ContainsKey(serverId))
            {
                // A row of another type leaves table null, and reading Name throws.
                table = tables[serverId] as ServerNameDesTable;
                areaId = table.Name;
            }
            else
            {
                return serverId.ToString();
            }

        }
        else
        {
            return serverId.ToString();
        }

        return areaId;
    }
    
    //通过cid获取区服
    public string GetServerAreaIdByCid(long cid)
    {
        string areaId = string.Empty;

        int serverId = 0;
        // The server id is the first three characters of the cid's decimal text. For example, cid
        // 1234567 gives server 123. A cid with fewer than three characters makes Substring throw
        // ArgumentOutOfRangeException.
        if (Int32.TryParse(cid.ToString().Substring(0,3),out serverId))
        {
            Dictionary<int, TableBase> tables = GetTableByName("server_list");
            ServerNameDesTable table = null;
            if (tables != null)
            {
                if (tables.ContainsKey(serverId))
                {
                    table = tables[serverId] as ServerNameDesTable;
                    areaId = table.Name;
                }
                else
                {
                    // As in GetServerAreaId, an unknown server falls back to the id's text, here
                    // the three-character prefix.
                    return serverId.ToString();
                }

            }
            else
            {
                return serverId.ToString();
            }
        }

        // Reached only when the parse fails (areaId stays empty) or the row is found.
        return areaId;
    }

    public Dictionary<int, TableBase> CreateDict()
    {
        // Each call returns a new, empty dictionary that is not shared with any other.
        return new Dictionary<int, TableBase>();
    }

    private static string prevstr = string.Empty;

    public Dictionary<object, object> Convert2Dict(object obj)
    {
        // Only the exact type Dictionary<object, object> is returned. Every other value, including
        // dictionaries with other key or value types, gives null.
        if (obj is Dictionary<object, object>)
        {
            return (Dictionary<object, object>)obj;
        }

        return null;
    }

    // 通过场景ID，副本ID，获得场景和副本对应的优先级信息
    public SceneAllianceTable GetSceneAllianceTable(int sceneID, int dungeonID)
    {
        Dictionary<int, TableBase> tables = GetTableByName("scene_alliance");
        if (tables != null)
        {
            // The scan returns the first row in enumeration order that matches both ids, and null
            // when none does. A row of another type makes table null and throws.
            foreach (KeyValuePair<int, TableBase> entry in tables)
            {
                SceneAllianceTable table = entry.Value as SceneAllianceTable;
                if (table.SceneId == sceneID && table.DungeonID == dungeonID)
                {
                    return table;
                }
            }
        }

        return null;
    }

    // 根据魂将ID，从ghost表读取复活Buff
    public int GetActorGhostReliveBuffId(int fellowId)
    {
        Dictionary<int, TableBase> ghosts = GetTableByName("ghost_role");
        // 0 stands for "no relive buff", so a missing table and an unknown fellowId look the same
        // as a row that configures 0.
        if (ghosts != null && ghosts.ContainsKey(fellowId))
        {
            // A row that is not a GhostRoleTable makes the as-cast null, and reading ReliveBuffId
            // throws.
            return (ghosts[fellowId] as GhostRoleTable).ReliveBuffId;
        }
        return 0;
    }

    public TimeLimitActivityTable GetTimeLimitActivityTable(int activityId)
    {
        Dictionary<int, TableBase> activities = GetTableByName("time_limited_activity");
        if (activities == null)
        {
            return null;
        }
        TableBase table = null;
        activities.TryGetValue(activityId, out table);
        // A missing id leaves table null, and the cast passes null through; a row of another type
        // throws InvalidCastException.
        return (TimeLimitActivityTable)table;
    }

    /// <summary>
    /// Linear scan over all rows for the (activityId, activitySubId) pair. Every row must be a
    /// TimeLimitActivityDetailTable, otherwise the cast throws.
    /// </summary>
    public TimeLimitActivityDetailTable GetTimeLimitActivityDetailTable(int activityId, int activitySubId)
    {
        Dictionary<int, TableBase> activities = GetTableByName("time_limited_activity_detail");
        if (activities == null)
        {
            return null;
        }
        TimeLimitActivityDetailTable tbl = null;

        foreach (var t in activities)
        {
            var activity = (TimeLimitActivityDetailTable)t.Value;
            if (activity.ActivityId == activityId && activity.ActivitySubId == activitySubId)
            {
                tbl = activity;
                // The loop stops at the first match, so a later row with the same id pair is never
                // returned.
                break;
            }
        }
        return tbl;
    }

    public RoleBuffExtraTable GetRoleBuffExtraTable(int id)
    {
        Dictionary<int, TableBase> activities = GetTableByName("role_buff_extra");
        if (activities == null)
        {
            return null;
        }
        // This follows the same pattern as GetTimeLimitActivityTable: a missing id gives null, and
        // a row of another type throws on the cast.
        TableBase table = null;
        activities.TryGetValue(id, out table);
        return (RoleBuffExtraTable)table;
    }
    
	/// <summary>
	/// Returns the first enabled festival whose window is open (strictly after AnnounceTime and
	/// strictly before EndTime). Dictionary order decides which one wins when several windows
	/// overlap.
	/// </summary>
	public FestivalEntryTable GetCurrentFestivalEntry()
	{
		Dictionary<int, TableBase> festival_entries = GetTableByName("festival_entry");
		if (festival_entries == null)
			return null;
		foreach(KeyValuePair<int, TableBase> entry in festival_entries)
		{
			FestivalEntryTable festival = (FestivalEntryTable)entry.Value;
			// Enable must be exactly 1, so any other value disables the festival whatever its
			// times.
			if (festival.Enable == 1 &&
			    DateTimeUtil.compareCurrentTo(festival.AnnounceTime) > 0 &&
				DateTimeUtil.compareCurrentTo(festival.EndTime) < 0)
			{
				return festival;
			}
		}
		return null;
	}
	
	/// <summary>
	/// The result is null when the table is not loaded and an empty array when the id is absent;
	/// callers must handle both. ToArray returns a copy of the list.
	/// </summary>
	public FestivalSheduleTable.stFestivalSheduleItem[] GetFestivalShedules(int festival_id)
	{
		Dictionary<int, TableBase> festivals = GetTableByName("festival_shedule");
		if (festivals == null)
			return null;
        // A key with a row of another type makes the as-cast null, and ToArray then throws.
        if (festivals.ContainsKey(festival_id))
        {
			FestivalSheduleTable table = festivals[festival_id] as FestivalSheduleTable;
			return table.sheduleItems.ToArray();
        }

		return new FestivalSheduleTable.stFestivalSheduleItem[0];
	}

    public FestivalAchievementRewardTable GetFestivalAchievementRewardTable(int idx)
    {
        Dictionary<int, TableBase> festivalAchievementRewardTables = GetTableByName("festival_achievement_reward");
        if (festivalAchievementRewardTables != null)
        {
            // The match is made on the row's own id field, not on the dictionary key, which is why
            // all rows are scanned.
            foreach (KeyValuePair<int, TableBase> entry in festivalAchievementRewardTables)
            {
                FestivalAchievementRewardTable table = entry.Value as FestivalAchievementRewardTable;
                if (table.id == idx)
                {
                    return table;
                }
            }
        }

        return null;
    }

    // 找到活动目标的奖励道具id
    public int GetFestivalAchievementTargetItemId(int festivalId, int achievementType)
    {
        Dictionary<int, TableBase> festivalAchievementScoreTables = GetTableByName("festival_achievement_score");
        if (festivalAchievementScoreTables != null)
        {
            foreach (KeyValuePair<int, TableBase> entry in festivalAchievementScoreTables)
            {
                FestivalAchievementScoreTable table = entry.Value as FestivalAchievementScoreTable;
                // Rows whose itemScores is null are skipped instead of throwing.
                if (table.itemScores != null)
                {
                    for (int i = 0; i < table.itemScores.Length; i++)
                    {
                        // The first itemScores entry with both FestivalId and AchievementType
                        // matching wins across all rows. A return of 0 cannot be told apart from a
                        // configured item id of 0.
                        if (table.itemScores[i].FestivalId == festivalId && table.itemScores[i].AchievementType == achievementType)
                        {
                            return table.itemScores[i].ItemId;
                        }
                    }
                }
            }
        }
        return 0;
    }

    public int GetFestivalAchievementTargetItemScore(int festivalId, int achievementType)
    {
        Dictionary<int, TableBase> festivalAchievementScoreTables = GetTableByName("festival_achievement_score");
        if (festivalAchievementScoreTables != null)
        {
            foreach (KeyValuePair<int, TableBase> entry in festivalAchievementScoreTables)
            {
                FestivalAchievementScoreTable table = entry.Value as FestivalAchievementScoreTable;
                if (table.itemScores != null)
                {
                    for (int i = 0; i < table.itemScores.Length; i++)
                    {
                        // The match rule is the same as in GetFestivalAchievementTargetItemId, so
                        // with the same inputs the two methods read the same entry.
                        if (table.itemScores[i].FestivalId == festivalId && table.itemScores[i].AchievementType == achievementType)
                        {
                            return table.itemScores[i].Score;
                        }
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// The table holds a single configuration; the first row in enumeration order is returned.
    /// </summary>
    public DalmaCardOpenTimeTable GetCalmaCardOpenTimeTable()
    {
        Dictionary<int, TableBase> dalmaCardOpenTimeTables = GetTableByName("dalmcard_open_time");
        // The Count check already returns null for an empty table, before any enumeration starts.
        if (dalmaCardOpenTimeTables == null || dalmaCardOpenTimeTables.Count == 0)
        {
            return null;
        }
        var ie = dalmaCardOpenTimeTables.GetEnumerator();
        if (ie.MoveNext() == false)
        {
            return null;
        }
        // A first row of another type gives null here, not an exception.
        return ie.Current.Value as DalmaCardOpenTimeTable;
    }

    public FestivalActionRewardTable GetFestivalActionRewards(int type)
    {
        Dictionary<int, TableBase> festivalActionRewardTables = GetTableByName("festival_action_reward");
        if (festivalActionRewardTables == null)
        {
            return null;
        }
        // The row is keyed by type. A missing table and a missing key both give null.
        if (festivalActionRewardTables.ContainsKey(type))
        {
            FestivalActionRewardTable table = festivalActionRewardTables[type] as FestivalActionRewardTable;
            return table;
        }
        return null;
    }

    public FestivalActionRewardItem[] GetFestivalActionRewardInfo(int type)
    {
        Dictionary<int, TableBase> festivalActionRewardTables = GetTableByName("festival_action_reward");
        if (festivalActionRewardTables == null)
        {
            return null;
        }
        if (festivalActionRewardTables.ContainsKey(type))
        {
            FestivalActionRewardTable table = festivalActionRewardTables[type] as FestivalActionRewardTable;
            // ToArray returns a copy of the rewards list. Unlike GetFestivalShedules, an unknown
            // key gives null, not an empty array.
            return table.rewards.ToArray();
        }
        return null;
    }

    public VipXiaowoRewardTable GetVipXiaowoRewardTable(int type)
    {
        Dictionary<int, TableBase> tables = GetTableByName("vip_xiaowo_reward");
        if (tables == null)
        {
            return null;
        }
        TableBase table;
        // On a miss, TryGetValue leaves table null, so the method returns null. A row of another
        // type throws InvalidCastException on the explicit cast.
        tables.TryGetValue(type, out table);
        return table == null ? null : (VipXiaowoRewardTable)table;
    }

    // 获取通过密探任务总数获得军团声望奖励表
    public AllianceHonorSceneTaskTable GetAllianceHonorSceneTaskTable(int type)
    {
        Dictionary<int, TableBase> tables = GetTableByName("alliance_honor_scene_task");
        if (tables == null)
        {
            return null;
        }
        TableBase table;
        // The row is keyed by type and follows the same null and cast rules as
        // GetVipXiaowoRewardTable.
        tables.TryGetValue(type, out table);
        return table == null ? null : (AllianceHonorSceneTaskTable)table;
    }

    // 获取军团贪狼地窟密探派遣名额配置表
    public AllianceHonorSceneSettingTable GetAllianceHonorSceneSettingTable(int guildLevel)
    {
        Dictionary<int, TableBase> tables = GetTableByName("alliance_honor_scene_setting");
        if (tables == null)
        {
            return null;
        }
        TableBase table;
        // The row is keyed by guild level. An unconfigured level gives null.
        tables.TryGetValue(guildLevel, out table);
        return table == null ? null : (AllianceHonorSceneSettingTable)table;
    }

    // 获取派遣密探花费表
    public AllianceHonorSceneConsumeTable GetAllianceHonorSceneConsumeTable(int times)
    {
        Dictionary<int, TableBase> tables = GetTableByName("alliance_honor_scene_consume");
        if (tables == null)
        {
            return null;
        }
        TableBase table;
        // The row is keyed by the times count. A count with no row gives null.
        tables.TryGetValue(times, out table);
        return table == null ? null : (AllianceHonorSceneConsumeTable)table;
    }

    //帝国都城战地图数据
    public WarMapTable GetRelicMapTable(int mapId)
    {
        Dictionary<int, TableBase> tables = GetTableByName("war_map");
        if (tables == null)
        {
            return null;
        }
        TableBase table;
        // The row is keyed by map id, with the same null and cast rules as the lookups above.
        tables.TryGetValue(mapId, out table);
        return table == null ? null : (WarMapTable)table;
    }

    //帝国都城战基地数据
    public WarBaseTable GetRelicBaseTable(int mapId)
    {
        Dictionary<int, TableBase> tables = GetTableByName("war_base");
        if (tables == null)
        {
            return null;
        }
        TableBase table;
        // The war_base table is also keyed by map id, so the same mapId serves both
        // GetRelicMapTable and this method.
        tables.TryGetValue(mapId, out table);
        return table == null ? null : (WarBaseTable)table;
    }

    //帝国都城战占有点数据
    public WarBuildTable GetRelicBuildTable(int buildType)
    {
        Dictionary<int, TableBase> tables = GetTableByName("war_build");
        if (tables == null)
        {
            return null;
        }
        TableBase table;
        // The row is keyed by build type. A missing key gives null.
        tables.TryGetValue(buildType, out table);
        return table == null ? null : (WarBuildTable)table;
    }

    //帝国都城战获取获胜方当前拥有点可得积分
    public int GetRelicHoldPoint(int buildType, int playerNum)
    {
        Dictionary<int, TableBase> tables = GetTableByName("war_build_hold_win_point");
        if (tables == null)
        {
            return 0;
        }

        // This is a two-level lookup. The build type selects a row, and the player count selects
        // the points in its point_map. For example, buildType 2 and playerNum 5 return
        // point_map[5] of row 2. Any miss returns 0.
        if (!tables.ContainsKey(buildType))
        {
            return 0;
        }
        // A row that is not a WarBuildHoldWinPoint makes the as-cast null, and reading point_map
        // then throws.
        Dictionary<int, int> pointMap = (tables[buildType] as WarBuildHoldWinPoint).point_map;
        if (!pointMap.ContainsKey(playerNum))
        {
            return 0;
        }

        return pointMap[playerNum];
    }

    //英灵集合概览界面 - 角色培养界面， 根据品阶获取需要的魂晶数目
    public int GetHeroStoneNum(int fellowId, int star)
    {
        RoleStarUpAttrTable table = GetRoleStarUpAttrTable(fellowId);
        if (table == null)
        {
            return 0;
        }

        // The star acts as the key into the row's per-star data. A star with no entry costs 0.
        if (!table.data.ContainsKey(star))
        {
            return 0;
        }

        RoleStarUpAttrTable.stRoleStarUpAttrParam param = table.data[star];
        // Only the first consume item of the SOUL type counts. For example, a ConsumeList with a
        // SOUL item of Count 30 returns 30, and any later SOUL item is ignored.
        foreach (ItemData item in param.ConsumeList)
        {
            if (item.Type == (int)EItemType.SOUL) //魂晶
            {
                return item.Count;
            }
        }

        return 0;
    }

    public int GetHeroCombineStoneNum(int fellowId)
    {
        // The cost is looked up at the star that PlayerActorUtil.GetRoleStar reports for the
        // fellow.
        int star = PlayerActorUtil.GetRoleStar(fellowId);
        return this.GetHeroStoneNum(fellowId, star);
    }

    //获取战舰将领配置表
    public ShipCaptainsTable GetShipCaptainsConfig(int shipId)
    {
        // A missing table or key throws and is logged here; null is returned instead.
        try
        {
            return GetTableByName("ship_captains")[shipId] as ShipCaptainsTable;
        }
        catch
        {
            // The failure is logged with the shipId so the missing config can be traced.
            Log.E("获取ShipCaptains配置失败，shipId:{0}",shipId);
        }

        return null;
    }

    /// <summary>
    /// Finds the first config whose window, with both bounds inclusive, contains the current local
    /// time. It throws if the table is not loaded, because the foreach runs over null.
    /// </summary>
    public int GetTodayLotteryDoubleRateId()
    {
        // The current time is read once, so every row is tested against the same instant.
        var now = TimeSync.LocalDateTime;
        foreach (var item in GetTableByName("lottery_double_config"))
        {
            var refer = item.Value as LotteryDoubleConfigTable;
            // StartTime and EndTime are passed through TimeSync.ToLocalTime first, so both sides
            // of each comparison are local times. A row of another type makes refer null and
            // throws.
            if (now.CompareTo(TimeSync.ToLocalTime(refer.StartTime)) >= 0 &&
               now.CompareTo(TimeSync.ToLocalTime(refer.EndTime)) <= 0)
            {
                // 0 means no window contains now. Rows are checked in enumeration order, and the
                // first match wins.
                return refer.id;
            }
        }
        return 0;
    }

    public LotteryDoubleConfigTable GetTodayLotteryDoubleRateTable()
    {
        var now = TimeSync.LocalDateTime;
        foreach (var item in GetTableByName("lottery_double_config"))
        {
            var refer = item.Value as LotteryDoubleConfigTable;
            // This condition must stay identical to the one in GetTodayLotteryDoubleRateId so that
            // the id and the table returned for the same moment refer to the same row.
            if (now.CompareTo(TimeSync.ToLocalTime(refer.StartTime)) >= 0 &&
               now.CompareTo(TimeSync.ToLocalTime(refer.EndTime)) <= 0)
            {
                return refer;
            }
        }
        return null;
    }

    /// <summary>
    /// Keys are 1-based slots, so the array length is the largest key; slots with no key stay
    /// default. E.g. keys {1,3} give a length-3 array with index 1 empty. A key of 0 or below
    /// throws and is logged, and null is returned.
    /// </summary>
    public ItemData[] GetWishGiftList(int subGroupId)
    {
        try
        {
            var configs = GetTableByName("wish_activity_gift");
            int maxLen = 0;
            // An unknown subGroupId throws KeyNotFoundException. The catch below logs it and
            // returns null. An empty data set leaves maxLen 0 and returns an empty array.
            foreach (var item in (configs[subGroupId] as WishActivityGiftTable).data)
            {
                if (item.Key > maxLen)
                {
                    maxLen = item.Key;
                }
            }

            ItemData[] rets = new ItemData[maxLen];
            foreach (var item in (configs[subGroupId] as WishActivityGiftTable).data)
            {
                // The Key-1 shift turns the 1-based slot into an array index, so a key of 0 gives
                // index -1 and throws.
                rets[item.Key-1] = item.Value;
            }

            return rets;

        }
        catch (Exception e)
        {
            // Every failure in the block, whether a missing table, a missing key or a bad slot
            // key, ends up here and returns null.
            Log.E("catch error: {0}, {1}", e.Message, e.StackTrace);
        }

        return null;
    }

    /// <summary>
    /// Re-translates every loaded row in place; call it again after the language changes.
    /// </summary>
    public void Translate()
    {
        // Every table and every row is translated, so the cost grows with all loaded data.
        foreach (var item in mTableData)
        {
            foreach (var row in item.Value)
            {
                row.Value.Translate();
            }
        }
    }

    public void Translate(string name)
    {
        Dictionary<int, TableBase> table = null;
        // A name not in mTableData does nothing and raises no error.
        if (mTableData.TryGetValue(name, out table))
        {
            foreach (var row in table)
            {
                row.Value.Translate();
            }
        }
    }

    // 根据传入条件，获取对应的图鉴数据
    public EquipIllustrationsTable GetIllustrationsTable(int groupId)
    {
        Dictionary<int, TableBase> illus = GetTableByName("equip_illustrations");
        if (illus == null)
        {
            return null;
        }

        // The row is keyed by groupId. A missing table and an unknown group both give null.
        if (illus.ContainsKey(groupId))
        {
            return illus[groupId] as EquipIllustrationsTable;
        }

        return null;
    }

    // 根据传入条件，获取对应的图鉴奖励数据
    public EquipIllustrationsRewardTable GetIllustrationsRewardTable(int num)
    {
        Dictionary<int, TableBase> illusReward = GetTableByName("equip_illustrations_reward");
        if (illusReward == null)
        {
            return null;
        }

        // The row is keyed by num. A row of another type also gives null, because of the as-cast.
        if (illusReward.ContainsKey(num))
        {
            return illusReward[num] as EquipIllustrationsRewardTable;
        }

        return null;
    }
}
