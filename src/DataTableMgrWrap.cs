using System;
using LuaInterface;

public partial class DataTableMgrWrap
{
	/// <summary>
	/// Binds DataTableMgr into the Lua state L so scripts can call its table lookups and helpers
	/// under the global name "DataTableMgr". L must be a live Lua state, and this should run before
	/// any script that uses that name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The array length must equal the number of entries filled in below, which is 284, indices
		// 0 to 283. Adding an entry without growing the array throws IndexOutOfRangeException at
		// startup. Growing it without filling the new slot hands a null entry to the registration
		// call. Keep the indices contiguous whenever entries are added or removed.
		LuaMethod[] array = new LuaMethod[284];
		// Each entry pairs the exact key Lua scripts call with the C# wrapper that reads arguments
		// from the Lua stack. The string, not the C# name, is what scripts see. Renaming or
		// re-casing a key breaks every script that uses the old spelling, even if the wrapper name
		// stays the same.
		array[0] = new LuaMethod("RegisterParser", RegisterParser);
		array[1] = new LuaMethod("RegisterConverter", RegisterConverter);
		// Parser and converter registration and the dynamic-table check come first. Order in the
		// array does not change lookup, because entries are keyed by name, so position is only
		// bookkeeping.
		array[2] = new LuaMethod("IsDynamicTable", IsDynamicTable);
		array[3] = new LuaMethod("GetVipLevelActivityTable", GetVipLevelActivityTable);
		array[4] = new LuaMethod("GetVipLevelActivityGiftTable", GetVipLevelActivityGiftTable);
		array[5] = new LuaMethod("GetBroadcastTable", GetBroadcastTable);
		array[6] = new LuaMethod("GetVipActivityMightRankRewardTable", GetVipActivityMightRankRewardTable);
		array[7] = new LuaMethod("GetVipActivityMightFeedBackRewardTable", GetVipActivityMightFeedBackRewardTable);
		array[8] = new LuaMethod("GetMultipleProfitDropInfoTable", GetMultipleProfitDropInfoTable);
		array[9] = new LuaMethod("GetExDropInfoTable", GetExDropInfoTable);
		array[10] = new LuaMethod("GetExDropTable", GetExDropTable);
		array[11] = new LuaMethod("GetVipActivityMightRankTable", GetVipActivityMightRankTable);
		array[12] = new LuaMethod("GetAvatarTable", GetAvatarTable);
		array[13] = new LuaMethod("GetBattleConfigTable", GetBattleConfigTable);
		array[14] = new LuaMethod("GetBulletTable", GetBulletTable);
		array[15] = new LuaMethod("GetBulletActionTable", GetBulletActionTable);
		array[16] = new LuaMethod("GetDialogTable", GetDialogTable);
		array[17] = new LuaMethod("GetCorpsDialogTable", GetCorpsDialogTable);
		array[18] = new LuaMethod("GetEffectTable", GetEffectTable);
		array[19] = new LuaMethod("GetEmailSettingTable", GetEmailSettingTable);
		array[20] = new LuaMethod("GetErrorTable", GetErrorTable);
		array[21] = new LuaMethod("GetFellowQualityLevelTable", GetFellowQualityLevelTable);
		array[22] = new LuaMethod("GetFunctionJumpTable", GetFunctionJumpTable);
		array[23] = new LuaMethod("GetFunctionOpenTable", GetFunctionOpenTable);
		array[24] = new LuaMethod("GetFunctionOpenDescription", GetFunctionOpenDescription);
		array[25] = new LuaMethod("GetHeadProtraitOpenTable", GetHeadProtraitOpenTable);
		array[26] = new LuaMethod("GetAllianceRewardTable", GetAllianceRewardTable);
		array[27] = new LuaMethod("GetAllianceSceneSettingTable", GetAllianceSceneSettingTable);
		array[28] = new LuaMethod("GetAllianceShopItemConditionTable", GetAllianceShopItemConditionTable);
		array[29] = new LuaMethod("GetRoleSkillActionTable", GetRoleSkillActionTable);
		array[30] = new LuaMethod("GetSceneTable", GetSceneTable);
		array[31] = new LuaMethod("GetSceneMonsterTable", GetSceneMonsterTable);
		array[32] = new LuaMethod("GetSceneMonsterDropTable", GetSceneMonsterDropTable);
		array[33] = new LuaMethod("GetSceneSettingTable", GetSceneSettingTable);
		array[34] = new LuaMethod("GetSceneStarJudgementTable", GetSceneStarJudgementTable);
		array[35] = new LuaMethod("GetSkillBaseTable", GetSkillBaseTable);
		array[36] = new LuaMethod("GetSkillUpTable", GetSkillUpTable);
		// Unlike the Get*Table entries, a TryGet* wrapper follows a try-pattern. Lua callers
		// should expect a found flag alongside the value rather than a single result.
		array[37] = new LuaMethod("TryGetSkillUpConfigItem", TryGetSkillUpConfigItem);
		array[38] = new LuaMethod("GetSnatchGroupTable", GetSnatchGroupTable);
		array[39] = new LuaMethod("GetSnatchItemTable", GetSnatchItemTable);
		array[40] = new LuaMethod("GetSnatchTreasureRateTable", GetSnatchTreasureRateTable);
		array[41] = new LuaMethod("GetStoryConfigTable", GetStoryConfigTable);
		array[42] = new LuaMethod("GetStoryScriptConfigTable", GetStoryScriptConfigTable);
		array[43] = new LuaMethod("GetUnlockJumpTable", GetUnlockJumpTable);
		array[44] = new LuaMethod("GetAllianceLevelTable", GetAllianceLevelTable);
		array[45] = new LuaMethod("GetAllianceBuildLevelTable", GetAllianceBuildLevelTable);
		array[46] = new LuaMethod("GetAllianceAuthoritySetting", GetAllianceAuthoritySetting);
		array[47] = new LuaMethod("GetAllianceAchievementTable", GetAllianceAchievementTable);
		array[48] = new LuaMethod("GetAllianceAchievementAimTable", GetAllianceAchievementAimTable);
		array[49] = new LuaMethod("GetAllianceHallTable", GetAllianceHallTable);
		array[50] = new LuaMethod("GetAllianceHonorTable", GetAllianceHonorTable);
		array[51] = new LuaMethod("GetAllianceHonorDailyTaskTable", GetAllianceHonorDailyTaskTable);
		array[52] = new LuaMethod("GetallianceHonorPublicTaskTable", GetallianceHonorPublicTaskTable);
		array[53] = new LuaMethod("GetAllianceHonorPublicTaskScoreBoxTable", GetAllianceHonorPublicTaskScoreBoxTable);
		array[54] = new LuaMethod("GetAllianceIconAndColorTable", GetAllianceIconAndColorTable);
		array[55] = new LuaMethod("GetAllianceAlmsTable", GetAllianceAlmsTable);
		array[56] = new LuaMethod("GetActivitySignTable", GetActivitySignTable);
		array[57] = new LuaMethod("GetActivitySignRewardTable", GetActivitySignRewardTable);
		array[58] = new LuaMethod("GetAdjutantCabinTable", GetAdjutantCabinTable);
		array[59] = new LuaMethod("GetAdjutantCabinMasterTable", GetAdjutantCabinMasterTable);
		array[60] = new LuaMethod("GetActiveSceneTable", GetActiveSceneTable);
		array[61] = new LuaMethod("GetActivitiesSummaryTable", GetActivitiesSummaryTable);
		array[62] = new LuaMethod("GetFestivalActivitiesSummarys", GetFestivalActivitiesSummarys);
		array[63] = new LuaMethod("GetActivitiesSummaryTablesByLabel", GetActivitiesSummaryTablesByLabel);
		array[64] = new LuaMethod("GetNpcTable", GetNpcTable);
		array[65] = new LuaMethod("GetTaskInfoTable", GetTaskInfoTable);
		array[66] = new LuaMethod("GetTaskScoreTable", GetTaskScoreTable);
		array[67] = new LuaMethod("GetTreasureAttrFellowTable", GetTreasureAttrFellowTable);
		array[68] = new LuaMethod("GetTreasureAttrLimitTable", GetTreasureAttrLimitTable);
		array[69] = new LuaMethod("GetTreasureBelessingTable", GetTreasureBelessingTable);
		array[70] = new LuaMethod("GetTreasureBaseAttrTable", GetTreasureBaseAttrTable);
		array[71] = new LuaMethod("GetTreasureFragmentTable", GetTreasureFragmentTable);
		array[72] = new LuaMethod("GetTreasureFragmentArrayTable", GetTreasureFragmentArrayTable);
		array[73] = new LuaMethod("GetTreasureGroupTable", GetTreasureGroupTable);
		array[74] = new LuaMethod("GetTreasureItemTable", GetTreasureItemTable);
		array[75] = new LuaMethod("GetTreasureRebornConsumeTable", GetTreasureRebornConsumeTable);
		array[76] = new LuaMethod("GetTreasureSplitTable", GetTreasureSplitTable);
		array[77] = new LuaMethod("GetUnlockRequiredTable", GetUnlockRequiredTable);
		array[78] = new LuaMethod("GetVipActivityTable", GetVipActivityTable);
		array[79] = new LuaMethod("GetActiveVipActivity", GetActiveVipActivity);
		array[80] = new LuaMethod("GetVipChargeTable", GetVipChargeTable);
		array[81] = new LuaMethod("GetBuyGoldTable", GetBuyGoldTable);
		array[82] = new LuaMethod("GetChallengeGameInfoTable", GetChallengeGameInfoTable);
		array[83] = new LuaMethod("GetConsumeVipTable", GetConsumeVipTable);
		array[84] = new LuaMethod("GetEquipTable", GetEquipTable);
		array[85] = new LuaMethod("GetEquipCombineNewTable", GetEquipCombineNewTable);
		array[86] = new LuaMethod("GetEquipEnchantConsumptionTable", GetEquipEnchantConsumptionTable);
		array[87] = new LuaMethod("GetEquipEnchantOpenTable", GetEquipEnchantOpenTable);
		array[88] = new LuaMethod("GetEquipGroupTable", GetEquipGroupTable);
		array[89] = new LuaMethod("GetEquipGroupResultTable", GetEquipGroupResultTable);
		array[90] = new LuaMethod("GetEquipLevelupConsumptionTable", GetEquipLevelupConsumptionTable);
		array[91] = new LuaMethod("GetEquipUpgradeParam", GetEquipUpgradeParam);
		array[92] = new LuaMethod("GetEquipLevelupMasterTable", GetEquipLevelupMasterTable);
		array[93] = new LuaMethod("GetEquipMeltingTable", GetEquipMeltingTable);
		array[94] = new LuaMethod("GetEquipResetTable", GetEquipResetTable);
		array[95] = new LuaMethod("GetEquipSellTable", GetEquipSellTable);
		array[96] = new LuaMethod("GetFellowOvercomeFellowTable", GetFellowOvercomeFellowTable);
		array[97] = new LuaMethod("GetFellowTrainingFieldLimitsTable", GetFellowTrainingFieldLimitsTable);
		array[98] = new LuaMethod("GetFellowTrainingFieldSchedulingTable", GetFellowTrainingFieldSchedulingTable);
		array[99] = new LuaMethod("GetFellowTrainingTable", GetFellowTrainingTable);
		array[100] = new LuaMethod("GetFellowTrainingNpcPoolTable", GetFellowTrainingNpcPoolTable);
		array[101] = new LuaMethod("GetFightPowerFormulaTable", GetFightPowerFormulaTable);
		array[102] = new LuaMethod("GetFirstDropTable", GetFirstDropTable);
		array[103] = new LuaMethod("GetGlobalRankCommonTable", GetGlobalRankCommonTable);
		array[104] = new LuaMethod("GetGlobalRankBoxGroupTable", GetGlobalRankBoxGroupTable);
		array[105] = new LuaMethod("GetHelpInfoTable", GetHelpInfoTable);
		array[106] = new LuaMethod("GetHeroEquipmentRecommendationTable", GetHeroEquipmentRecommendationTable);
		array[107] = new LuaMethod("GetHeroRelationTable", GetHeroRelationTable);
		array[108] = new LuaMethod("GetHeroRelationExtraAttrTable", GetHeroRelationExtraAttrTable);
		array[109] = new LuaMethod("GetHeroStoneTable", GetHeroStoneTable);
		array[110] = new LuaMethod("GetShipTable", GetShipTable);
		array[111] = new LuaMethod("GetShipSpecialBombTable", GetShipSpecialBombTable);
		array[112] = new LuaMethod("GetShipPartsCameraArgsTable", GetShipPartsCameraArgsTable);
		array[113] = new LuaMethod("GetShipLevelupAttrTable", GetShipLevelupAttrTable);
		array[114] = new LuaMethod("GetShipLevelupConsumptionTable", GetShipLevelupConsumptionTable);
		array[115] = new LuaMethod("GetShipPartLevelupTable", GetShipPartLevelupTable);
		array[116] = new LuaMethod("GetShipSkillTable", GetShipSkillTable);
		array[117] = new LuaMethod("GetShipSkillLevelupTable", GetShipSkillLevelupTable);
		array[118] = new LuaMethod("GetShippingTradeFreshCostTable", GetShippingTradeFreshCostTable);
		array[119] = new LuaMethod("GetShippingTradeIslandsTable", GetShippingTradeIslandsTable);
		array[120] = new LuaMethod("GetShippingTradeItemsTable", GetShippingTradeItemsTable);
		array[121] = new LuaMethod("GetShippingTradeLadyluckTable", GetShippingTradeLadyluckTable);
		array[122] = new LuaMethod("GetShopTable", GetShopTable);
		array[123] = new LuaMethod("GetShopItemTable", GetShopItemTable);
		array[124] = new LuaMethod("GetShopRefreshTable", GetShopRefreshTable);
		array[125] = new LuaMethod("GetFundActivityTable", GetFundActivityTable);
		array[126] = new LuaMethod("GetFundActivityGiftTable", GetFundActivityGiftTable);
		array[127] = new LuaMethod("GetRoleTable", GetRoleTable);
		array[128] = new LuaMethod("GetItemTable", GetItemTable);
		array[129] = new LuaMethod("GetItemPathTable", GetItemPathTable);
		array[130] = new LuaMethod("GetRoleTreasureTable", GetRoleTreasureTable);
		array[131] = new LuaMethod("GetRoleStarUpAttrTable", GetRoleStarUpAttrTable);
		array[132] = new LuaMethod("GetRoleVipLevelTable", GetRoleVipLevelTable);
		array[133] = new LuaMethod("GetRoleSkillTable", GetRoleSkillTable);
		array[134] = new LuaMethod("GetRoleLevelTable", GetRoleLevelTable);
		array[135] = new LuaMethod("GetRoleBuffFunTable", GetRoleBuffFunTable);
		array[136] = new LuaMethod("GetRoleBuffTable", GetRoleBuffTable);
		array[137] = new LuaMethod("GetRoleBattleAttTable", GetRoleBattleAttTable);
		array[138] = new LuaMethod("GetRoleBallTable", GetRoleBallTable);
		array[139] = new LuaMethod("GetRedPointTable", GetRedPointTable);
		array[140] = new LuaMethod("GetRankRewardTable", GetRankRewardTable);
		array[141] = new LuaMethod("GetRankRandNameTable", GetRankRandNameTable);
		array[142] = new LuaMethod("GetRankNpcHeroTable", GetRankNpcHeroTable);
		array[143] = new LuaMethod("GetRankNpcAttrTable", GetRankNpcAttrTable);
		array[144] = new LuaMethod("GetRankHonourTable", GetRankHonourTable);
		array[145] = new LuaMethod("GetRankChallRewardTable", GetRankChallRewardTable);
		array[146] = new LuaMethod("GetGlobalRankRewardTable", GetGlobalRankRewardTable);
		array[147] = new LuaMethod("GetGlobalRankHonourTable", GetGlobalRankHonourTable);
		array[148] = new LuaMethod("GetGlobalRankChallRewardTable", GetGlobalRankChallRewardTable);
		array[149] = new LuaMethod("GetRandNameTable", GetRandNameTable);
		array[150] = new LuaMethod("GetRandAlliNameTable", GetRandAlliNameTable);
		array[151] = new LuaMethod("GetPotMaxBaseTable", GetPotMaxBaseTable);
		array[152] = new LuaMethod("GetPotMaxAdditionRatioTable", GetPotMaxAdditionRatioTable);
		array[153] = new LuaMethod("GetPotInspireTypeTable", GetPotInspireTypeTable);
		array[154] = new LuaMethod("GetPotInspireConfigTable", GetPotInspireConfigTable);
		array[155] = new LuaMethod("GetQuest7DaysTable", GetQuest7DaysTable);
		array[156] = new LuaMethod("GetQuest7DaysItem", GetQuest7DaysItem);
		array[157] = new LuaMethod("GetLotteryGroupTable", GetLotteryGroupTable);
		array[158] = new LuaMethod("GetActivityLotteryTable", GetActivityLotteryTable);
		array[159] = new LuaMethod("GetActivityLotteryItemTable", GetActivityLotteryItemTable);
		array[160] = new LuaMethod("GetActivityLotteryScoreTable", GetActivityLotteryScoreTable);
		array[161] = new LuaMethod("GetEquipLotteryTable", GetEquipLotteryTable);
		array[162] = new LuaMethod("GetEquipLotteryItemTable", GetEquipLotteryItemTable);
		array[163] = new LuaMethod("GetEquipLotteryScoreTable", GetEquipLotteryScoreTable);
		array[164] = new LuaMethod("GetLotteryItemTable", GetLotteryItemTable);
		array[165] = new LuaMethod("GetLotteryItemGroupTable", GetLotteryItemGroupTable);
		array[166] = new LuaMethod("GetLotteryFavourableTable", GetLotteryFavourableTable);
		array[167] = new LuaMethod("GetLoadTable", GetLoadTable);
		array[168] = new LuaMethod("GetActionEventTable", GetActionEventTable);
		array[169] = new LuaMethod("GetVipActivityRouletteRewardTable", GetVipActivityRouletteRewardTable);
		array[170] = new LuaMethod("GetVipActivityRouletteTable", GetVipActivityRouletteTable);
		array[171] = new LuaMethod("GetExploreFightGroupTable", GetExploreFightGroupTable);
		array[172] = new LuaMethod("GetExploreFightInfoTable", GetExploreFightInfoTable);
		// From here to WriteTable the entries manage the tables themselves (existence,
		// registration, disposal, parsing, JSON conversion and writing) rather than looking up
		// rows. Scripts can reach Dispose here, so a script can tear down state that other lookups
		// rely on.
		array[173] = new LuaMethod("TableExisted", TableExisted);
		array[174] = new LuaMethod("TableRegistered", TableRegistered);
		array[175] = new LuaMethod("Dispose", Dispose);
		array[176] = new LuaMethod("ParseTable", ParseTable);
		array[177] = new LuaMethod("ConvertJsonData2Table", ConvertJsonData2Table);
		array[178] = new LuaMethod("WriteTable", WriteTable);
		// GetTableByName lets scripts fetch any table by a runtime string. It is the fallback for
		// tables that have no dedicated Get* entry above.
		array[179] = new LuaMethod("GetTableByName", GetTableByName);
		array[180] = new LuaMethod("GetBlackMarketOpenTable", GetBlackMarketOpenTable);
		array[181] = new LuaMethod("GetBlackMarketTable", GetBlackMarketTable);
		array[182] = new LuaMethod("GetBadgeTableItem", GetBadgeTableItem);
		array[183] = new LuaMethod("GetTreasureGameIslandTable", GetTreasureGameIslandTable);
		array[184] = new LuaMethod("GetExperienceSceneTable", GetExperienceSceneTable);
		array[185] = new LuaMethod("GetMagicClashSceneTable", GetMagicClashSceneTable);
		array[186] = new LuaMethod("GetGoldSceneTable", GetGoldSceneTable);
		array[187] = new LuaMethod("GetGoldClashRewardsTable", GetGoldClashRewardsTable);
		array[188] = new LuaMethod("GetMagicClashRewardsTable", GetMagicClashRewardsTable);
		array[189] = new LuaMethod("GetLuckyRouletteTable", GetLuckyRouletteTable);
		array[190] = new LuaMethod("GetLuckyRouletteTable2", GetLuckyRouletteTable2);
		array[191] = new LuaMethod("GetBossStageRewardTable", GetBossStageRewardTable);
		array[192] = new LuaMethod("GetRechargeRankRewardTable", GetRechargeRankRewardTable);
		array[193] = new LuaMethod("GetRankRewards", GetRankRewards);
		array[194] = new LuaMethod("GetRechargePointRewardTable", GetRechargePointRewardTable);
		array[195] = new LuaMethod("GetRechargeRankConfigTable", GetRechargeRankConfigTable);
		array[196] = new LuaMethod("GetNewTurnTableRankRewardTable", GetNewTurnTableRankRewardTable);
		array[197] = new LuaMethod("GetNewTurnTableBaseConfigTable", GetNewTurnTableBaseConfigTable);
		array[198] = new LuaMethod("GetNewTurnTablePointRewardTable", GetNewTurnTablePointRewardTable);
		array[199] = new LuaMethod("GetNewTurnTableSpecialRewardConfigTable", GetNewTurnTableSpecialRewardConfigTable);
		array[200] = new LuaMethod("GetNewTurnTableSpecialRewards", GetNewTurnTableSpecialRewards);
		array[201] = new LuaMethod("GetHeroicIllustrationsTable", GetHeroicIllustrationsTable);
		array[202] = new LuaMethod("GetSeckillItemTable", GetSeckillItemTable);
		array[203] = new LuaMethod("GetSeckillTimeTable", GetSeckillTimeTable);
		array[204] = new LuaMethod("GetSeckillTimeDay", GetSeckillTimeDay);
		array[205] = new LuaMethod("GetNewShouChongTable", GetNewShouChongTable);
		array[206] = new LuaMethod("GetTreasureGameSceneTable", GetTreasureGameSceneTable);
		array[207] = new LuaMethod("GetBadgeAttrTable", GetBadgeAttrTable);
		array[208] = new LuaMethod("GetEnchantTable", GetEnchantTable);
		array[209] = new LuaMethod("GetShipActivityTable", GetShipActivityTable);
		array[210] = new LuaMethod("GetShipCorpsWarTable", GetShipCorpsWarTable);
		array[211] = new LuaMethod("GetShipActivityConsumeTable", GetShipActivityConsumeTable);
		array[212] = new LuaMethod("GetAdventureSceneSpecialTable", GetAdventureSceneSpecialTable);
		array[213] = new LuaMethod("GetAdventureSceneSweepTable", GetAdventureSceneSweepTable);
		array[214] = new LuaMethod("GetTreasureShipGameCommonInfoTable", GetTreasureShipGameCommonInfoTable);
		array[215] = new LuaMethod("GetTreasureShipGameOppoConfigTable", GetTreasureShipGameOppoConfigTable);
		array[216] = new LuaMethod("GetAdventureShopTable", GetAdventureShopTable);
		array[217] = new LuaMethod("GetQuestOpenInfoTable", GetQuestOpenInfoTable);
		array[218] = new LuaMethod("GetDiceDebugArgsTable", GetDiceDebugArgsTable);
		array[219] = new LuaMethod("GetAllianceWarSettingTable", GetAllianceWarSettingTable);
		array[220] = new LuaMethod("GetEmailReward", GetEmailReward);
		array[221] = new LuaMethod("GetAllianceRewards", GetAllianceRewards);
		array[222] = new LuaMethod("GetAllianceGuessInfo", GetAllianceGuessInfo);
		array[223] = new LuaMethod("GetUISwitchTable", GetUISwitchTable);
		array[224] = new LuaMethod("GetSensitiveWordTable", GetSensitiveWordTable);
		array[225] = new LuaMethod("GetFreightCommonInfoTable", GetFreightCommonInfoTable);
		array[226] = new LuaMethod("GetFreightPortInfoTable", GetFreightPortInfoTable);
		array[227] = new LuaMethod("GetFreightShipInfoTable", GetFreightShipInfoTable);
		array[228] = new LuaMethod("GetFreightCalendarInfoTable", GetFreightCalendarInfoTable);
		array[229] = new LuaMethod("GetFreightRankInfoTable", GetFreightRankInfoTable);
		array[230] = new LuaMethod("GetCrystalItemTable", GetCrystalItemTable);
		array[231] = new LuaMethod("GetCompoundCrystalTable", GetCompoundCrystalTable);
		array[232] = new LuaMethod("GetEquipBreakThrouhtTable", GetEquipBreakThrouhtTable);
		array[233] = new LuaMethod("GetImbueSrystalTable", GetImbueSrystalTable);
		array[234] = new LuaMethod("GetYuanZhengSceneInfoTable", GetYuanZhengSceneInfoTable);
		array[235] = new LuaMethod("GetYuanZhengBuffDungeonId", GetYuanZhengBuffDungeonId);
		array[236] = new LuaMethod("GetBaseBossBuffList", GetBaseBossBuffList);
		array[237] = new LuaMethod("GetBossSceneTable", GetBossSceneTable);
		array[238] = new LuaMethod("GetYuanZhengShipBuff", GetYuanZhengShipBuff);
		array[239] = new LuaMethod("GetYuanZhengSceneRewardBoxTable", GetYuanZhengSceneRewardBoxTable);
		array[240] = new LuaMethod("GetYuanZhengCalendarInfoTable", GetYuanZhengCalendarInfoTable);
		array[241] = new LuaMethod("GetYuanZhengShipInfoTable", GetYuanZhengShipInfoTable);
		array[242] = new LuaMethod("GetYuanZhengResetInfoTable", GetYuanZhengResetInfoTable);
		array[243] = new LuaMethod("GetServerNameDesTable", GetServerNameDesTable);
		array[244] = new LuaMethod("GetYuanzhengRankRewardList", GetYuanzhengRankRewardList);
		array[245] = new LuaMethod("GetYuanzhengRankRangeLsit", GetYuanzhengRankRangeLsit);
		array[246] = new LuaMethod("GetAllYuanzhengRankRewardList", GetAllYuanzhengRankRewardList);
		array[247] = new LuaMethod("GetSensitiveWordList", GetSensitiveWordList);
		array[248] = new LuaMethod("GetServerAreaId", GetServerAreaId);
		array[249] = new LuaMethod("GetServerAreaIdByCid", GetServerAreaIdByCid);
		// CreateDict and Convert2Dict give scripts dictionary helpers on the C# side, so table
		// data can be passed around as dictionaries without a wrapper per type.
		array[250] = new LuaMethod("CreateDict", CreateDict);
		array[251] = new LuaMethod("Convert2Dict", Convert2Dict);
		array[252] = new LuaMethod("GetSceneAllianceTable", GetSceneAllianceTable);
		array[253] = new LuaMethod("GetActorGhostReliveBuffId", GetActorGhostReliveBuffId);
		array[254] = new LuaMethod("GetTimeLimitActivityTable", GetTimeLimitActivityTable);
		array[255] = new LuaMethod("GetTimeLimitActivityDetailTable", GetTimeLimitActivityDetailTable);
		array[256] = new LuaMethod("GetRoleBuffExtraTable", GetRoleBuffExtraTable);
		array[257] = new LuaMethod("GetCurrentFestivalEntry", GetCurrentFestivalEntry);
		array[258] = new LuaMethod("GetFestivalShedules", GetFestivalShedules);
		array[259] = new LuaMethod("GetFestivalAchievementRewardTable", GetFestivalAchievementRewardTable);
		array[260] = new LuaMethod("GetFestivalAchievementTargetItemId", GetFestivalAchievementTargetItemId);
		array[261] = new LuaMethod("GetFestivalAchievementTargetItemScore", GetFestivalAchievementTargetItemScore);
		array[262] = new LuaMethod("GetCalmaCardOpenTimeTable", GetCalmaCardOpenTimeTable);
		array[263] = new LuaMethod("GetFestivalActionRewards", GetFestivalActionRewards);
		array[264] = new LuaMethod("GetFestivalActionRewardInfo", GetFestivalActionRewardInfo);
		array[265] = new LuaMethod("GetVipXiaowoRewardTable", GetVipXiaowoRewardTable);
		array[266] = new LuaMethod("GetAllianceHonorSceneTaskTable", GetAllianceHonorSceneTaskTable);
		array[267] = new LuaMethod("GetAllianceHonorSceneSettingTable", GetAllianceHonorSceneSettingTable);
		array[268] = new LuaMethod("GetAllianceHonorSceneConsumeTable", GetAllianceHonorSceneConsumeTable);
		array[269] = new LuaMethod("GetRelicMapTable", GetRelicMapTable);
		array[270] = new LuaMethod("GetRelicBaseTable", GetRelicBaseTable);
		array[271] = new LuaMethod("GetRelicBuildTable", GetRelicBuildTable);
		array[272] = new LuaMethod("GetRelicHoldPoint", GetRelicHoldPoint);
		array[273] = new LuaMethod("GetHeroStoneNum", GetHeroStoneNum);
		array[274] = new LuaMethod("GetHeroCombineStoneNum", GetHeroCombineStoneNum);
		array[275] = new LuaMethod("GetShipCaptainsConfig", GetShipCaptainsConfig);
		array[276] = new LuaMethod("GetTodayLotteryDoubleRateId", GetTodayLotteryDoubleRateId);
		array[277] = new LuaMethod("GetTodayLotteryDoubleRateTable", GetTodayLotteryDoubleRateTable);
		array[278] = new LuaMethod("GetWishGiftList", GetWishGiftList);
		array[279] = new LuaMethod("Translate", Translate);
		array[280] = new LuaMethod("GetIllustrationsTable", GetIllustrationsTable);
		array[281] = new LuaMethod("GetIllustrationsRewardTable", GetIllustrationsRewardTable);
		// Lua constructs through the key "New", which maps to _CreateDataTableMgr rather than a
		// method of that name. Scripts that need the shared manager should use the Instance field
		// instead of creating another one.
		array[282] = new LuaMethod("New", _CreateDataTableMgr);
		// GetClassType lets scripts obtain the bound C# type, for example for type checks on the
		// Lua side.
		array[283] = new LuaMethod("GetClassType", GetClassType);
		// array2 is the same array under a second name. Nothing is copied, so the registered list
		// is exactly the 284 entries built above.
		LuaMethod[] array2 = array;
		// The three fields pass null as the setter, which makes them read-only from Lua. An
		// assignment from a script does not reach the C# side. To allow writes, supply a setter
		// delegate in place of null.
		LuaField[] fields = new LuaField[3]
		{
			new LuaField("TableNameList", get_TableNameList, null),
			new LuaField("TableCount", get_TableCount, null),
			new LuaField("Instance", get_Instance, null)
		};
		// Registers the methods and fields under the Lua name "DataTableMgr" for the C# type
		// DataTableMgr, with object as the base type. The name string must match what scripts
		// reference. Registering again on the same state with the same name rebinds the library
		// rather than adding a second one.
		LuaScriptMgr.RegisterLib(L, "DataTableMgr", typeof(DataTableMgr), array2, fields, typeof(object));
	}
}
