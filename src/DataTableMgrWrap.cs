/*
 * Builds the table that exposes `DataTableMgr` to Lua under the name "DataTableMgr". `Register`
 * fills an array of 284 name-and-handler pairs, one per callable method, and an array of three
 * read-only properties. It then hands both, together with the C# type, to
 * `LuaScriptMgr.RegisterLib` for the Lua state `L`. The method keeps no state between calls;
 * everything it builds is passed along in that single final call. In every method entry the
 * Lua-visible string is spelled the same as its handler, with one exception: "New", whose handler
 * is `_CreateDataTableMgr`.
 */
using System;
using LuaInterface;

public partial class DataTableMgrWrap
{
	/// <summary>
	/// Takes the native Lua state pointer `L` and does all its work on it through the single
	/// `RegisterLib` call at the end. The two arrays are built first because that call receives
	/// them fully populated; nothing is registered until every slot and field is filled in.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The size must equal the number of entries written below. Indices run 0 through 283, so
		// 284 slots are filled exactly once each. Writing an index of 284 or more without raising
		// this size throws `IndexOutOfRangeException` when `Register` runs, not at compile time.
		// Raising the size without filling the new slot leaves a null element in the array handed
		// to `RegisterLib`. To append one method, set the size to 285 and use index 284.
		LuaMethod[] methods = new LuaMethod[284];
		// Each entry pairs the string Lua scripts use to call the method with the C# handler given
		// as a method group. The handler must convert to the delegate type the `LuaMethod`
		// constructor takes, so a handler with the wrong signature fails to compile. A wrong
		// string compiles fine and only shows up when a script calls the old name.
		methods[0] = new LuaMethod("RegisterParser", RegisterParser);
		methods[1] = new LuaMethod("RegisterConverter", RegisterConverter);
		methods[2] = new LuaMethod("IsDynamicTable", IsDynamicTable);
		methods[3] = new LuaMethod("GetVipLevelActivityTable", GetVipLevelActivityTable);
		methods[4] = new LuaMethod("GetVipLevelActivityGiftTable", GetVipLevelActivityGiftTable);
		methods[5] = new LuaMethod("GetBroadcastTable", GetBroadcastTable);
		methods[6] = new LuaMethod("GetVipActivityMightRankRewardTable", GetVipActivityMightRankRewardTable);
		methods[7] = new LuaMethod("GetVipActivityMightFeedBackRewardTable", GetVipActivityMightFeedBackRewardTable);
		methods[8] = new LuaMethod("GetMultipleProfitDropInfoTable", GetMultipleProfitDropInfoTable);
		methods[9] = new LuaMethod("GetExDropInfoTable", GetExDropInfoTable);
		methods[10] = new LuaMethod("GetExDropTable", GetExDropTable);
		methods[11] = new LuaMethod("GetVipActivityMightRankTable", GetVipActivityMightRankTable);
		methods[12] = new LuaMethod("GetAvatarTable", GetAvatarTable);
		methods[13] = new LuaMethod("GetBattleConfigTable", GetBattleConfigTable);
		methods[14] = new LuaMethod("GetBulletTable", GetBulletTable);
		methods[15] = new LuaMethod("GetBulletActionTable", GetBulletActionTable);
		methods[16] = new LuaMethod("GetDialogTable", GetDialogTable);
		methods[17] = new LuaMethod("GetCorpsDialogTable", GetCorpsDialogTable);
		methods[18] = new LuaMethod("GetEffectTable", GetEffectTable);
		methods[19] = new LuaMethod("GetEmailSettingTable", GetEmailSettingTable);
		// Only the string in each entry decides what Lua code sees. Renaming a C# handler while
		// leaving the string alone keeps scripts working. Changing the string breaks every script
		// that calls the old name, even though the C# side still compiles.
		methods[20] = new LuaMethod("GetErrorTable", GetErrorTable);
		methods[21] = new LuaMethod("GetFellowQualityLevelTable", GetFellowQualityLevelTable);
		methods[22] = new LuaMethod("GetFunctionJumpTable", GetFunctionJumpTable);
		methods[23] = new LuaMethod("GetFunctionOpenTable", GetFunctionOpenTable);
		methods[24] = new LuaMethod("GetFunctionOpenDescription", GetFunctionOpenDescription);
		methods[25] = new LuaMethod("GetHeadProtraitOpenTable", GetHeadProtraitOpenTable);
		methods[26] = new LuaMethod("GetAllianceRewardTable", GetAllianceRewardTable);
		methods[27] = new LuaMethod("GetAllianceSceneSettingTable", GetAllianceSceneSettingTable);
		methods[28] = new LuaMethod("GetAllianceShopItemConditionTable", GetAllianceShopItemConditionTable);
		methods[29] = new LuaMethod("GetRoleSkillActionTable", GetRoleSkillActionTable);
		methods[30] = new LuaMethod("GetSceneTable", GetSceneTable);
		methods[31] = new LuaMethod("GetSceneMonsterTable", GetSceneMonsterTable);
		methods[32] = new LuaMethod("GetSceneMonsterDropTable", GetSceneMonsterDropTable);
		methods[33] = new LuaMethod("GetSceneSettingTable", GetSceneSettingTable);
		methods[34] = new LuaMethod("GetSceneStarJudgementTable", GetSceneStarJudgementTable);
		methods[35] = new LuaMethod("GetSkillBaseTable", GetSkillBaseTable);
		methods[36] = new LuaMethod("GetSkillUpTable", GetSkillUpTable);
		// Entries are not required to follow a single naming pattern. This one and a few others,
		// such as `TableExisted`, `ParseTable` and `Translate`, sit among the getter-style entries
		// and are registered in exactly the same way.
		methods[37] = new LuaMethod("TryGetSkillUpConfigItem", TryGetSkillUpConfigItem);
		methods[38] = new LuaMethod("GetSnatchGroupTable", GetSnatchGroupTable);
		methods[39] = new LuaMethod("GetSnatchItemTable", GetSnatchItemTable);
		methods[40] = new LuaMethod("GetSnatchTreasureRateTable", GetSnatchTreasureRateTable);
		methods[41] = new LuaMethod("GetStoryConfigTable", GetStoryConfigTable);
		// The Lua name is the literal string, with its exact letter case. This entry's lower-case
		// "alliance" must be matched character for character by any script that calls it.
		methods[42] = new LuaMethod("GetStoryScriptConfigTable", GetStoryScriptConfigTable);
		methods[43] = new LuaMethod("GetUnlockJumpTable", GetUnlockJumpTable);
		methods[44] = new LuaMethod("GetAllianceLevelTable", GetAllianceLevelTable);
		methods[45] = new LuaMethod("GetAllianceBuildLevelTable", GetAllianceBuildLevelTable);
		methods[46] = new LuaMethod("GetAllianceAuthoritySetting", GetAllianceAuthoritySetting);
		methods[47] = new LuaMethod("GetAllianceAchievementTable", GetAllianceAchievementTable);
		methods[48] = new LuaMethod("GetAllianceAchievementAimTable", GetAllianceAchievementAimTable);
		methods[49] = new LuaMethod("GetAllianceHallTable", GetAllianceHallTable);
		methods[50] = new LuaMethod("GetAllianceHonorTable", GetAllianceHonorTable);
		methods[51] = new LuaMethod("GetAllianceHonorDailyTaskTable", GetAllianceHonorDailyTaskTable);
		// Spellings such as "GetFestivalActivitiesSummarys" here, and "GetYuanzhengRankRangeLsit"
		// further down, are part of the name scripts must use. Correcting them in the string alone
		// changes the Lua-visible name and breaks calls written against the current spelling.
		methods[52] = new LuaMethod("GetallianceHonorPublicTaskTable", GetallianceHonorPublicTaskTable);
		methods[53] = new LuaMethod("GetAllianceHonorPublicTaskScoreBoxTable", GetAllianceHonorPublicTaskScoreBoxTable);
		methods[54] = new LuaMethod("GetAllianceIconAndColorTable", GetAllianceIconAndColorTable);
		methods[55] = new LuaMethod("GetAllianceAlmsTable", GetAllianceAlmsTable);
		methods[56] = new LuaMethod("GetActivitySignTable", GetActivitySignTable);
		methods[57] = new LuaMethod("GetActivitySignRewardTable", GetActivitySignRewardTable);
		methods[58] = new LuaMethod("GetAdjutantCabinTable", GetAdjutantCabinTable);
		methods[59] = new LuaMethod("GetAdjutantCabinMasterTable", GetAdjutantCabinMasterTable);
		methods[60] = new LuaMethod("GetActiveSceneTable", GetActiveSceneTable);
		methods[61] = new LuaMethod("GetActivitiesSummaryTable", GetActivitiesSummaryTable);
		methods[62] = new LuaMethod("GetFestivalActivitiesSummarys", GetFestivalActivitiesSummarys);
		methods[63] = new LuaMethod("GetActivitiesSummaryTablesByLabel", GetActivitiesSummaryTablesByLabel);
		methods[64] = new LuaMethod("GetNpcTable", GetNpcTable);
		methods[65] = new LuaMethod("GetTaskInfoTable", GetTaskInfoTable);
		methods[66] = new LuaMethod("GetTaskScoreTable", GetTaskScoreTable);
		methods[67] = new LuaMethod("GetTreasureAttrFellowTable", GetTreasureAttrFellowTable);
		methods[68] = new LuaMethod("GetTreasureAttrLimitTable", GetTreasureAttrLimitTable);
		methods[69] = new LuaMethod("GetTreasureBelessingTable", GetTreasureBelessingTable);
		methods[70] = new LuaMethod("GetTreasureBaseAttrTable", GetTreasureBaseAttrTable);
		methods[71] = new LuaMethod("GetTreasureFragmentTable", GetTreasureFragmentTable);
		methods[72] = new LuaMethod("GetTreasureFragmentArrayTable", GetTreasureFragmentArrayTable);
		methods[73] = new LuaMethod("GetTreasureGroupTable", GetTreasureGroupTable);
		// The position of an entry in the array has no meaning beyond being a unique slot.
		// Inserting a new entry in the middle, for example right after index 83, means shifting
		// every later index up by one: this entry would move to 85 and `GetClassType` to 284. The
		// size would then have to become 285.
		methods[74] = new LuaMethod("GetTreasureItemTable", GetTreasureItemTable);
		methods[75] = new LuaMethod("GetTreasureRebornConsumeTable", GetTreasureRebornConsumeTable);
		methods[76] = new LuaMethod("GetTreasureSplitTable", GetTreasureSplitTable);
		methods[77] = new LuaMethod("GetUnlockRequiredTable", GetUnlockRequiredTable);
		methods[78] = new LuaMethod("GetVipActivityTable", GetVipActivityTable);
		methods[79] = new LuaMethod("GetActiveVipActivity", GetActiveVipActivity);
		methods[80] = new LuaMethod("GetVipChargeTable", GetVipChargeTable);
		methods[81] = new LuaMethod("GetBuyGoldTable", GetBuyGoldTable);
		methods[82] = new LuaMethod("GetChallengeGameInfoTable", GetChallengeGameInfoTable);
		methods[83] = new LuaMethod("GetConsumeVipTable", GetConsumeVipTable);
		methods[84] = new LuaMethod("GetEquipTable", GetEquipTable);
		methods[85] = new LuaMethod("GetEquipCombineNewTable", GetEquipCombineNewTable);
		methods[86] = new LuaMethod("GetEquipEnchantConsumptionTable", GetEquipEnchantConsumptionTable);
		methods[87] = new LuaMethod("GetEquipEnchantOpenTable", GetEquipEnchantOpenTable);
		methods[88] = new LuaMethod("GetEquipGroupTable", GetEquipGroupTable);
		methods[89] = new LuaMethod("GetEquipGroupResultTable", GetEquipGroupResultTable);
		methods[90] = new LuaMethod("GetEquipLevelupConsumptionTable", GetEquipLevelupConsumptionTable);
		methods[91] = new LuaMethod("GetEquipUpgradeParam", GetEquipUpgradeParam);
		methods[92] = new LuaMethod("GetEquipLevelupMasterTable", GetEquipLevelupMasterTable);
		methods[93] = new LuaMethod("GetEquipMeltingTable", GetEquipMeltingTable);
		methods[94] = new LuaMethod("GetEquipResetTable", GetEquipResetTable);
		methods[95] = new LuaMethod("GetEquipSellTable", GetEquipSellTable);
		methods[96] = new LuaMethod("GetFellowOvercomeFellowTable", GetFellowOvercomeFellowTable);
		methods[97] = new LuaMethod("GetFellowTrainingFieldLimitsTable", GetFellowTrainingFieldLimitsTable);
		methods[98] = new LuaMethod("GetFellowTrainingFieldSchedulingTable", GetFellowTrainingFieldSchedulingTable);
		methods[99] = new LuaMethod("GetFellowTrainingTable", GetFellowTrainingTable);
		// Each entry's index is fixed by hand rather than by a counter, so skipped or repeated
		// numbers are not caught by the compiler. A repeated index silently overwrites the earlier
		// entry, because the later assignment wins. A skipped index leaves a null slot behind.
		methods[100] = new LuaMethod("GetFellowTrainingNpcPoolTable", GetFellowTrainingNpcPoolTable);
		methods[101] = new LuaMethod("GetFightPowerFormulaTable", GetFightPowerFormulaTable);
		methods[102] = new LuaMethod("GetFirstDropTable", GetFirstDropTable);
		methods[103] = new LuaMethod("GetGlobalRankCommonTable", GetGlobalRankCommonTable);
		methods[104] = new LuaMethod("GetGlobalRankBoxGroupTable", GetGlobalRankBoxGroupTable);
		methods[105] = new LuaMethod("GetHelpInfoTable", GetHelpInfoTable);
		methods[106] = new LuaMethod("GetHeroEquipmentRecommendationTable", GetHeroEquipmentRecommendationTable);
		methods[107] = new LuaMethod("GetHeroRelationTable", GetHeroRelationTable);
		methods[108] = new LuaMethod("GetHeroRelationExtraAttrTable", GetHeroRelationExtraAttrTable);
		methods[109] = new LuaMethod("GetHeroStoneTable", GetHeroStoneTable);
		methods[110] = new LuaMethod("GetShipTable", GetShipTable);
		methods[111] = new LuaMethod("GetShipSpecialBombTable", GetShipSpecialBombTable);
		// Tracing a count check: this entry sits at index 122 and is the 123rd element, since
		// indexing starts at 0. The final entry at index 283 is therefore the 284th, which matches
		// the array size exactly.
		methods[112] = new LuaMethod("GetShipPartsCameraArgsTable", GetShipPartsCameraArgsTable);
		methods[113] = new LuaMethod("GetShipLevelupAttrTable", GetShipLevelupAttrTable);
		methods[114] = new LuaMethod("GetShipLevelupConsumptionTable", GetShipLevelupConsumptionTable);
		methods[115] = new LuaMethod("GetShipPartLevelupTable", GetShipPartLevelupTable);
		methods[116] = new LuaMethod("GetShipSkillTable", GetShipSkillTable);
		methods[117] = new LuaMethod("GetShipSkillLevelupTable", GetShipSkillLevelupTable);
		methods[118] = new LuaMethod("GetShippingTradeFreshCostTable", GetShippingTradeFreshCostTable);
		methods[119] = new LuaMethod("GetShippingTradeIslandsTable", GetShippingTradeIslandsTable);
		methods[120] = new LuaMethod("GetShippingTradeItemsTable", GetShippingTradeItemsTable);
		methods[121] = new LuaMethod("GetShippingTradeLadyluckTable", GetShippingTradeLadyluckTable);
		methods[122] = new LuaMethod("GetShopTable", GetShopTable);
		methods[123] = new LuaMethod("GetShopItemTable", GetShopItemTable);
		methods[124] = new LuaMethod("GetShopRefreshTable", GetShopRefreshTable);
		methods[125] = new LuaMethod("GetFundActivityTable", GetFundActivityTable);
		methods[126] = new LuaMethod("GetFundActivityGiftTable", GetFundActivityGiftTable);
		// The same handler pattern continues through this span. Each string and its handler
		// identifier are spelled identically, which lets a maintainer search the C# code for the
		// Lua name directly when tracing a script call.
		methods[127] = new LuaMethod("GetRoleTable", GetRoleTable);
		methods[128] = new LuaMethod("GetItemTable", GetItemTable);
		methods[129] = new LuaMethod("GetItemPathTable", GetItemPathTable);
		methods[130] = new LuaMethod("GetRoleTreasureTable", GetRoleTreasureTable);
		methods[131] = new LuaMethod("GetRoleStarUpAttrTable", GetRoleStarUpAttrTable);
		methods[132] = new LuaMethod("GetRoleVipLevelTable", GetRoleVipLevelTable);
		methods[133] = new LuaMethod("GetRoleSkillTable", GetRoleSkillTable);
		methods[134] = new LuaMethod("GetRoleLevelTable", GetRoleLevelTable);
		methods[135] = new LuaMethod("GetRoleBuffFunTable", GetRoleBuffFunTable);
		methods[136] = new LuaMethod("GetRoleBuffTable", GetRoleBuffTable);
		methods[137] = new LuaMethod("GetRoleBattleAttTable", GetRoleBattleAttTable);
		methods[138] = new LuaMethod("GetRoleBallTable", GetRoleBallTable);
		methods[139] = new LuaMethod("GetRedPointTable", GetRedPointTable);
		methods[140] = new LuaMethod("GetRankRewardTable", GetRankRewardTable);
		methods[141] = new LuaMethod("GetRankRandNameTable", GetRankRandNameTable);
		methods[142] = new LuaMethod("GetRankNpcHeroTable", GetRankNpcHeroTable);
		methods[143] = new LuaMethod("GetRankNpcAttrTable", GetRankNpcAttrTable);
		methods[144] = new LuaMethod("GetRankHonourTable", GetRankHonourTable);
		// Names containing digits, such as "GetQuest7DaysTable" and "GetQuest7DaysItem", are
		// ordinary strings here. They are matched literally like every other entry.
		methods[145] = new LuaMethod("GetRankChallRewardTable", GetRankChallRewardTable);
		methods[146] = new LuaMethod("GetGlobalRankRewardTable", GetGlobalRankRewardTable);
		methods[147] = new LuaMethod("GetGlobalRankHonourTable", GetGlobalRankHonourTable);
		methods[148] = new LuaMethod("GetGlobalRankChallRewardTable", GetGlobalRankChallRewardTable);
		methods[149] = new LuaMethod("GetRandNameTable", GetRandNameTable);
		methods[150] = new LuaMethod("GetRandAlliNameTable", GetRandAlliNameTable);
		methods[151] = new LuaMethod("GetPotMaxBaseTable", GetPotMaxBaseTable);
		methods[152] = new LuaMethod("GetPotMaxAdditionRatioTable", GetPotMaxAdditionRatioTable);
		methods[153] = new LuaMethod("GetPotInspireTypeTable", GetPotInspireTypeTable);
		methods[154] = new LuaMethod("GetPotInspireConfigTable", GetPotInspireConfigTable);
		methods[155] = new LuaMethod("GetQuest7DaysTable", GetQuest7DaysTable);
		methods[156] = new LuaMethod("GetQuest7DaysItem", GetQuest7DaysItem);
		methods[157] = new LuaMethod("GetLotteryGroupTable", GetLotteryGroupTable);
		methods[158] = new LuaMethod("GetActivityLotteryTable", GetActivityLotteryTable);
		methods[159] = new LuaMethod("GetActivityLotteryItemTable", GetActivityLotteryItemTable);
		methods[160] = new LuaMethod("GetActivityLotteryScoreTable", GetActivityLotteryScoreTable);
		methods[161] = new LuaMethod("GetEquipLotteryTable", GetEquipLotteryTable);
		methods[162] = new LuaMethod("GetEquipLotteryItemTable", GetEquipLotteryItemTable);
		// From here through index 179 the entries register table-level operations such as
		// existence checks, parsing, conversion and writing. They use the same string-plus-handler
		// form as the getters and occupy consecutive slots 173 to 179.
		methods[163] = new LuaMethod("GetEquipLotteryScoreTable", GetEquipLotteryScoreTable);
		methods[164] = new LuaMethod("GetLotteryItemTable", GetLotteryItemTable);
		// "Dispose" is exposed to Lua as a plain method name like any other entry. Nothing in this
		// registration limits when or how often a script may call it.
		methods[165] = new LuaMethod("GetLotteryItemGroupTable", GetLotteryItemGroupTable);
		methods[166] = new LuaMethod("GetLotteryFavourableTable", GetLotteryFavourableTable);
		methods[167] = new LuaMethod("GetLoadTable", GetLoadTable);
		methods[168] = new LuaMethod("GetActionEventTable", GetActionEventTable);
		methods[169] = new LuaMethod("GetVipActivityRouletteRewardTable", GetVipActivityRouletteRewardTable);
		methods[170] = new LuaMethod("GetVipActivityRouletteTable", GetVipActivityRouletteTable);
		methods[171] = new LuaMethod("GetExploreFightGroupTable", GetExploreFightGroupTable);
		methods[172] = new LuaMethod("GetExploreFightInfoTable", GetExploreFightInfoTable);
		// Getter entries resume at index 183 and continue, interleaved with a few helper-style
		// names, up to index 281, just before the "New" entry.
		methods[173] = new LuaMethod("TableExisted", TableExisted);
		methods[174] = new LuaMethod("TableRegistered", TableRegistered);
		methods[175] = new LuaMethod("Dispose", Dispose);
		methods[176] = new LuaMethod("ParseTable", ParseTable);
		methods[177] = new LuaMethod("ConvertJsonData2Table", ConvertJsonData2Table);
		methods[178] = new LuaMethod("WriteTable", WriteTable);
		methods[179] = new LuaMethod("GetTableByName", GetTableByName);
		// "GetLuckyRouletteTable2" is a separate Lua name from "GetLuckyRouletteTable" at index
		// 189, backed by its own handler of the same spelling. The two slots are distinct entries,
		// not an overload.
		methods[180] = new LuaMethod("GetBlackMarketOpenTable", GetBlackMarketOpenTable);
		methods[181] = new LuaMethod("GetBlackMarketTable", GetBlackMarketTable);
		methods[182] = new LuaMethod("GetBadgeTableItem", GetBadgeTableItem);
		methods[183] = new LuaMethod("GetTreasureGameIslandTable", GetTreasureGameIslandTable);
		methods[184] = new LuaMethod("GetExperienceSceneTable", GetExperienceSceneTable);
		methods[185] = new LuaMethod("GetMagicClashSceneTable", GetMagicClashSceneTable);
		methods[186] = new LuaMethod("GetGoldSceneTable", GetGoldSceneTable);
		methods[187] = new LuaMethod("GetGoldClashRewardsTable", GetGoldClashRewardsTable);
		methods[188] = new LuaMethod("GetMagicClashRewardsTable", GetMagicClashRewardsTable);
		methods[189] = new LuaMethod("GetLuckyRouletteTable", GetLuckyRouletteTable);
		methods[190] = new LuaMethod("GetLuckyRouletteTable2", GetLuckyRouletteTable2);
		methods[191] = new LuaMethod("GetBossStageRewardTable", GetBossStageRewardTable);
		methods[192] = new LuaMethod("GetRechargeRankRewardTable", GetRechargeRankRewardTable);
		methods[193] = new LuaMethod("GetRankRewards", GetRankRewards);
		methods[194] = new LuaMethod("GetRechargePointRewardTable", GetRechargePointRewardTable);
		methods[195] = new LuaMethod("GetRechargeRankConfigTable", GetRechargeRankConfigTable);
		methods[196] = new LuaMethod("GetNewTurnTableRankRewardTable", GetNewTurnTableRankRewardTable);
		methods[197] = new LuaMethod("GetNewTurnTableBaseConfigTable", GetNewTurnTableBaseConfigTable);
		methods[198] = new LuaMethod("GetNewTurnTablePointRewardTable", GetNewTurnTablePointRewardTable);
		methods[199] = new LuaMethod("GetNewTurnTableSpecialRewardConfigTable", GetNewTurnTableSpecialRewardConfigTable);
		methods[200] = new LuaMethod("GetNewTurnTableSpecialRewards", GetNewTurnTableSpecialRewards);
		methods[201] = new LuaMethod("GetHeroicIllustrationsTable", GetHeroicIllustrationsTable);
		methods[202] = new LuaMethod("GetSeckillItemTable", GetSeckillItemTable);
		methods[203] = new LuaMethod("GetSeckillTimeTable", GetSeckillTimeTable);
		methods[204] = new LuaMethod("GetSeckillTimeDay", GetSeckillTimeDay);
		methods[205] = new LuaMethod("GetNewShouChongTable", GetNewShouChongTable);
		methods[206] = new LuaMethod("GetTreasureGameSceneTable", GetTreasureGameSceneTable);
		methods[207] = new LuaMethod("GetBadgeAttrTable", GetBadgeAttrTable);
		// Every entry is registered unconditionally. There is no flag or build check around this
		// or any other entry, so whatever handler is named here is callable from Lua whenever
		// `Register` has run.
		methods[208] = new LuaMethod("GetEnchantTable", GetEnchantTable);
		methods[209] = new LuaMethod("GetShipActivityTable", GetShipActivityTable);
		methods[210] = new LuaMethod("GetShipCorpsWarTable", GetShipCorpsWarTable);
		methods[211] = new LuaMethod("GetShipActivityConsumeTable", GetShipActivityConsumeTable);
		methods[212] = new LuaMethod("GetAdventureSceneSpecialTable", GetAdventureSceneSpecialTable);
		methods[213] = new LuaMethod("GetAdventureSceneSweepTable", GetAdventureSceneSweepTable);
		methods[214] = new LuaMethod("GetTreasureShipGameCommonInfoTable", GetTreasureShipGameCommonInfoTable);
		methods[215] = new LuaMethod("GetTreasureShipGameOppoConfigTable", GetTreasureShipGameOppoConfigTable);
		methods[216] = new LuaMethod("GetAdventureShopTable", GetAdventureShopTable);
		methods[217] = new LuaMethod("GetQuestOpenInfoTable", GetQuestOpenInfoTable);
		methods[218] = new LuaMethod("GetDiceDebugArgsTable", GetDiceDebugArgsTable);
		methods[219] = new LuaMethod("GetAllianceWarSettingTable", GetAllianceWarSettingTable);
		// The remaining indices keep counting up without gaps. Continuing the trace, index 230 is
		// the 231st element, leaving 53 more entries through index 283.
		methods[220] = new LuaMethod("GetEmailReward", GetEmailReward);
		methods[221] = new LuaMethod("GetAllianceRewards", GetAllianceRewards);
		methods[222] = new LuaMethod("GetAllianceGuessInfo", GetAllianceGuessInfo);
		methods[223] = new LuaMethod("GetUISwitchTable", GetUISwitchTable);
		methods[224] = new LuaMethod("GetSensitiveWordTable", GetSensitiveWordTable);
		methods[225] = new LuaMethod("GetFreightCommonInfoTable", GetFreightCommonInfoTable);
		methods[226] = new LuaMethod("GetFreightPortInfoTable", GetFreightPortInfoTable);
		methods[227] = new LuaMethod("GetFreightShipInfoTable", GetFreightShipInfoTable);
		methods[228] = new LuaMethod("GetFreightCalendarInfoTable", GetFreightCalendarInfoTable);
		methods[229] = new LuaMethod("GetFreightRankInfoTable", GetFreightRankInfoTable);
		methods[230] = new LuaMethod("GetCrystalItemTable", GetCrystalItemTable);
		methods[231] = new LuaMethod("GetCompoundCrystalTable", GetCompoundCrystalTable);
		methods[232] = new LuaMethod("GetEquipBreakThrouhtTable", GetEquipBreakThrouhtTable);
		methods[233] = new LuaMethod("GetImbueSrystalTable", GetImbueSrystalTable);
		methods[234] = new LuaMethod("GetYuanZhengSceneInfoTable", GetYuanZhengSceneInfoTable);
		methods[235] = new LuaMethod("GetYuanZhengBuffDungeonId", GetYuanZhengBuffDungeonId);
		methods[236] = new LuaMethod("GetBaseBossBuffList", GetBaseBossBuffList);
		methods[237] = new LuaMethod("GetBossSceneTable", GetBossSceneTable);
		methods[238] = new LuaMethod("GetYuanZhengShipBuff", GetYuanZhengShipBuff);
		methods[239] = new LuaMethod("GetYuanZhengSceneRewardBoxTable", GetYuanZhengSceneRewardBoxTable);
		// `CreateDict` and `Convert2Dict` at indices 250 and 251 sit among the table getters and
		// are exposed the same way.
		methods[240] = new LuaMethod("GetYuanZhengCalendarInfoTable", GetYuanZhengCalendarInfoTable);
		methods[241] = new LuaMethod("GetYuanZhengShipInfoTable", GetYuanZhengShipInfoTable);
		methods[242] = new LuaMethod("GetYuanZhengResetInfoTable", GetYuanZhengResetInfoTable);
		methods[243] = new LuaMethod("GetServerNameDesTable", GetServerNameDesTable);
		methods[244] = new LuaMethod("GetYuanzhengRankRewardList", GetYuanzhengRankRewardList);
		methods[245] = new LuaMethod("GetYuanzhengRankRangeLsit", GetYuanzhengRankRangeLsit);
		methods[246] = new LuaMethod("GetAllYuanzhengRankRewardList", GetAllYuanzhengRankRewardList);
		methods[247] = new LuaMethod("GetSensitiveWordList", GetSensitiveWordList);
		methods[248] = new LuaMethod("GetServerAreaId", GetServerAreaId);
		methods[249] = new LuaMethod("GetServerAreaIdByCid", GetServerAreaIdByCid);
		methods[250] = new LuaMethod("CreateDict", CreateDict);
		methods[251] = new LuaMethod("Convert2Dict", Convert2Dict);
		methods[252] = new LuaMethod("GetSceneAllianceTable", GetSceneAllianceTable);
		methods[253] = new LuaMethod("GetActorGhostReliveBuffId", GetActorGhostReliveBuffId);
		methods[254] = new LuaMethod("GetTimeLimitActivityTable", GetTimeLimitActivityTable);
		methods[255] = new LuaMethod("GetTimeLimitActivityDetailTable", GetTimeLimitActivityDetailTable);
		methods[256] = new LuaMethod("GetRoleBuffExtraTable", GetRoleBuffExtraTable);
		methods[257] = new LuaMethod("GetCurrentFestivalEntry", GetCurrentFestivalEntry);
		methods[258] = new LuaMethod("GetFestivalShedules", GetFestivalShedules);
		methods[259] = new LuaMethod("GetFestivalAchievementRewardTable", GetFestivalAchievementRewardTable);
		methods[260] = new LuaMethod("GetFestivalAchievementTargetItemId", GetFestivalAchievementTargetItemId);
		methods[261] = new LuaMethod("GetFestivalAchievementTargetItemScore", GetFestivalAchievementTargetItemScore);
		methods[262] = new LuaMethod("GetCalmaCardOpenTimeTable", GetCalmaCardOpenTimeTable);
		methods[263] = new LuaMethod("GetFestivalActionRewards", GetFestivalActionRewards);
		methods[264] = new LuaMethod("GetFestivalActionRewardInfo", GetFestivalActionRewardInfo);
		methods[265] = new LuaMethod("GetVipXiaowoRewardTable", GetVipXiaowoRewardTable);
		methods[266] = new LuaMethod("GetAllianceHonorSceneTaskTable", GetAllianceHonorSceneTaskTable);
		methods[267] = new LuaMethod("GetAllianceHonorSceneSettingTable", GetAllianceHonorSceneSettingTable);
		methods[268] = new LuaMethod("GetAllianceHonorSceneConsumeTable", GetAllianceHonorSceneConsumeTable);
		// "Translate" at index 279 is registered alongside the table lookups, with no separate
		// grouping or namespace.
		methods[269] = new LuaMethod("GetRelicMapTable", GetRelicMapTable);
		methods[270] = new LuaMethod("GetRelicBaseTable", GetRelicBaseTable);
		methods[271] = new LuaMethod("GetRelicBuildTable", GetRelicBuildTable);
		methods[272] = new LuaMethod("GetRelicHoldPoint", GetRelicHoldPoint);
		methods[273] = new LuaMethod("GetHeroStoneNum", GetHeroStoneNum);
		methods[274] = new LuaMethod("GetHeroCombineStoneNum", GetHeroCombineStoneNum);
		methods[275] = new LuaMethod("GetShipCaptainsConfig", GetShipCaptainsConfig);
		methods[276] = new LuaMethod("GetTodayLotteryDoubleRateId", GetTodayLotteryDoubleRateId);
		methods[277] = new LuaMethod("GetTodayLotteryDoubleRateTable", GetTodayLotteryDoubleRateTable);
		methods[278] = new LuaMethod("GetWishGiftList", GetWishGiftList);
		methods[279] = new LuaMethod("Translate", Translate);
		methods[280] = new LuaMethod("GetIllustrationsTable", GetIllustrationsTable);
		methods[281] = new LuaMethod("GetIllustrationsRewardTable", GetIllustrationsRewardTable);
		// This is the one entry whose Lua string differs from its handler name. Scripts call
		// "New", which runs `_CreateDataTableMgr`. Searching the C# code for "New" will not find
		// the handler, so this pairing has to be kept in mind when tracing construction from Lua.
		methods[282] = new LuaMethod("New", _CreateDataTableMgr);
		// The last method slot, index 283. Any appended method goes after it at index 284, and the
		// array size on the first line of `Register` must rise to match.
		methods[283] = new LuaMethod("GetClassType", GetClassType);
		// Unlike the method array, this one uses an initializer with an explicit size. A count
		// that does not match the three listed items is a compile-time error rather than a runtime
		// one. Adding a field means changing both the 3 and the list.
		LuaField[] fields = new LuaField[3]
		{
			new LuaField("TableNameList", get_TableNameList, null),
			new LuaField("TableCount", get_TableCount, null),
			new LuaField("Instance", get_Instance, null)
		};
		// This single call does all the actual registration: the Lua name "DataTableMgr", the C#
		// type `DataTableMgr`, the 284 methods, the 3 fields, and `typeof(object)` as the final
		// argument. The Lua name is a separate string from the type, so renaming the C# class does
		// not change what scripts refer to unless this string is changed too.
		LuaScriptMgr.RegisterLib(L, "DataTableMgr", typeof(DataTableMgr), methods, fields, typeof(object));
	}
}
