/// <summary>
/// Holds one cached page-creator delegate per screen and registers them all with UIManager under
/// fixed numeric page ids. All members are static, so the cache is shared by every caller.
/// </summary>
public class UIProtocol
{
	/// <summary>
	/// Each field starts null and is filled the first time RegisterUIPages runs. Later calls hand
	/// the same delegate object to RegisterPage instead of allocating a new one.
	/// </summary>
	private static UIBasePage.UIPageCreator loadingScreenCreator;
	private static UIBasePage.UIPageCreator storyLoadingScreenCreator;
	private static UIBasePage.UIPageCreator serverListCreator;
	private static UIBasePage.UIPageCreator battleScreenCreator;
	private static UIBasePage.UIPageCreator battleVictoryPageCreator;
	private static UIBasePage.UIPageCreator battleDataPageCreator;
	private static UIBasePage.UIPageCreator guildBattleEndPageCreator;
	private static UIBasePage.UIPageCreator battleLosePageCreator;
	private static UIBasePage.UIPageCreator inventoryPageCreator;
	private static UIBasePage.UIPageCreator tempInventoryPageCreator;
	private static UIBasePage.UIPageCreator fellowListPageCreator;
	private static UIBasePage.UIPageCreator drawCardPageCreator;
	private static UIBasePage.UIPageCreator newShopPageCreator;
	private static UIBasePage.UIPageCreator dungeonChoosePageCreator;
	private static UIBasePage.UIPageCreator teamChoosePageCreator;
	private static UIBasePage.UIPageCreator fellowChangePageCreator;
	private static UIBasePage.UIPageCreator teamPrefabPageCreator;
	private static UIBasePage.UIPageCreator gemListPageCreator;
	private static UIBasePage.UIPageCreator bookPageCreator;
	private static UIBasePage.UIPageCreator bookInfoPageCreator;
	private static UIBasePage.UIPageCreator wholeFamilyPageCreator;
	private static UIBasePage.UIPageCreator bookBuffActivePageCreator;
	private static UIBasePage.UIPageCreator worldExploreQuickCheckPageCreator;
	private static UIBasePage.UIPageCreator gemDetailInfoCreator;
	private static UIBasePage.UIPageCreator gemInfoPageCreator;
	private static UIBasePage.UIPageCreator exchangeGemPageCreator;
	private static UIBasePage.UIPageCreator resetGemPageCreator;
	private static UIBasePage.UIPageCreator snatchFragmentPageCreator;
	private static UIBasePage.UIPageCreator snatchPageCreator;
	private static UIBasePage.UIPageCreator getGemPageCreator;
	private static UIBasePage.UIPageCreator searchRewardPageCreator;
	private static UIBasePage.UIPageCreator changeGemListPageCreator;
	private static UIBasePage.UIPageCreator treasureViewPartCreator;
	private static UIBasePage.UIPageCreator changeCaptainPageCreator;
	private static UIBasePage.UIPageCreator captainExchangePageCreator;
	private static UIBasePage.UIPageCreator selectConsumeGemPageCreator;
	private static UIBasePage.UIPageCreator resourceDungeonPageCreator;
	private static UIBasePage.UIPageCreator resourceDungeonVictoryPageCreator;
	private static UIBasePage.UIPageCreator magicClashDungeonPageCreator;
	private static UIBasePage.UIPageCreator goldClashDungeonPageCreator;
	/// <summary>
	/// This field and resourceDungeonVictoryPageCreator3 wrap the same method as
	/// resourceDungeonVictoryPageCreator. They are kept apart so each of the three page ids has its
	/// own cached delegate object.
	/// </summary>
	private static UIBasePage.UIPageCreator resourceDungeonVictoryPageCreator2;
	private static UIBasePage.UIPageCreator resourceDungeonVictoryPageCreator3;
	private static UIBasePage.UIPageCreator goldClashRankPagesCreator;
	private static UIBasePage.UIPageCreator magicClashRankPagesCreator;
	private static UIBasePage.UIPageCreator dungeonStartPagePvpCreator;
	private static UIBasePage.UIPageCreator fellowAttrPageCreator;
	private static UIBasePage.UIPageCreator sweepPageCreator;
	private static UIBasePage.UIPageCreator boxRewordPageCreator;
	private static UIBasePage.UIPageCreator fellowExpPageCreator;
	private static UIBasePage.UIPageCreator battlePausePageCreator;
	private static UIBasePage.UIPageCreator playerInforPageCreator;
	private static UIBasePage.UIPageCreator vipRechargePageCreator;
	private static UIBasePage.UIPageCreator monthCardPageCreator;
	private static UIBasePage.UIPageCreator vipAscensionPageCreator;
	private static UIBasePage.UIPageCreator shopSellGoldItemPageCreator;
	private static UIBasePage.UIPageCreator createGuildPageCreator;
	private static UIBasePage.UIPageCreator memberInfoPageCreator;
	private static UIBasePage.UIPageCreator shipPageCreator;
	private static UIBasePage.UIPageCreator shipTradePageCreator;
	private static UIBasePage.UIPageCreator shipTradeShipListPageCreator;
	private static UIBasePage.UIPageCreator shipTradeHelperListPageCreator;
	private static UIBasePage.UIPageCreator shipTradeRewardPageCreator;
	private static UIBasePage.UIPageCreator shipTradeRobPageCreator;
	private static UIBasePage.UIPageCreator shipTradeSeaPageCreator;
	private static UIBasePage.UIPageCreator shipInfoPageCreator;
	private static UIBasePage.UIPageCreator shipChangeListPageCreator;
	private static UIBasePage.UIPageCreator unionSetPageCreator;
	private static UIBasePage.UIPageCreator guildMemberPageCreator;
	private static UIBasePage.UIPageCreator guildBuildingPageCreator;
	private static UIBasePage.UIPageCreator guildHallPageCreator;
	private static UIBasePage.UIPageCreator guildListBattlePageCreator;
	private static UIBasePage.UIPageCreator guildBattlePreparePageCreator;
	private static UIBasePage.UIPageCreator guildBattleFightPageCreator;
	private static UIBasePage.UIPageCreator guildBattleResultPageCreator;
	private static UIBasePage.UIPageCreator guildHonorHallPageCreator;
	private static UIBasePage.UIPageCreator guildTaskPageCreator;
	private static UIBasePage.UIPageCreator guildAchievementInfoPageCreator;
	private static UIBasePage.UIPageCreator guildHonorInfoPageCreator;
	private static UIBasePage.UIPageCreator guildHonorLevelUpPageCreator;
	private static UIBasePage.UIPageCreator guildAcceleratedTrainingPageCreator;
	private static UIBasePage.UIPageCreator guildTrainerViewPageCreator;
	private static UIBasePage.UIPageCreator guildMemberDetailsPageCreator;
	private static UIBasePage.UIPageCreator guildAccelerationDetailsPageCreator;
	private static UIBasePage.UIPageCreator unionInstancePageCreator;
	private static UIBasePage.UIPageCreator unionDungeonPageCreator;
	private static UIBasePage.UIPageCreator guildAdPageCreator;
	private static UIBasePage.UIPageCreator guildTrainCampPageCreator;
	private static UIBasePage.UIPageCreator trainingFellowChangePageCreator;
	private static UIBasePage.UIPageCreator mailPageCreator;
	private static UIBasePage.UIPageCreator playerLevelUpCreator;
	private static UIBasePage.UIPageCreator newFunctionPageCreator;
	private static UIBasePage.UIPageCreator helpRulePageCreator;
	private static UIBasePage.UIPageCreator challengePageCreator;
	private static UIBasePage.UIPageCreator dailyActivityPageCreator;
	private static UIBasePage.UIPageCreator equipInfoPageCreator;
	private static UIBasePage.UIPageCreator itemPathFindPageCreator;
	private static UIBasePage.UIPageCreator equipRefineUnlockPageCreator;
	private static UIBasePage.UIPageCreator buyItemPageCreator;
	private static UIBasePage.UIPageCreator fellowGetPageCreator;
	private static UIBasePage.UIPageCreator fellowGetScrollPageCreator;
	private static UIBasePage.UIPageCreator fellowQualityUpPageCreator;
	private static UIBasePage.UIPageCreator equipListPageCreator;
	private static UIBasePage.UIPageCreator equipDetailPageCreator;
	private static UIBasePage.UIPageCreator fellowInfoPageCreator;
	private static UIBasePage.UIPageCreator fellowResetPageCreator;
	private static UIBasePage.UIPageCreator equipMasterPageCreator;
	private static UIBasePage.UIPageCreator equipResetPageCreator;
	private static UIBasePage.UIPageCreator equipChangeListPageCreator;
	private static UIBasePage.UIPageCreator equipGetPageCreator;
	private static UIBasePage.UIPageCreator publicFellowInfoPageCreator;
	private static UIBasePage.UIPageCreator fellowRelationPageCreator;
	private static UIBasePage.UIPageCreator fellowRelationActivePageCreator;
	private static UIBasePage.UIPageCreator fellowRelationStarUpActivePageCreator;
	private static UIBasePage.UIPageCreator uguiTestPageCreator;
	private static UIBasePage.UIPageCreator gmPageCreator;
	private static UIBasePage.UIPageCreator signInPageCreator;
	private static UIBasePage.UIPageCreator sevenDaysActivityPageCreator;
	private static UIBasePage.UIPageCreator thirdWeekActivityPageCreator;
	private static UIBasePage.UIPageCreator fourthWeekActivityPageCreator;
	private static UIBasePage.UIPageCreator playerChangeNamePageCreator;
	private static UIBasePage.UIPageCreator exploreCardPageCreator;
	private static UIBasePage.UIPageCreator exploreRepairPageCreator;
	private static UIBasePage.UIPageCreator exploreTeamPageCreator;
	private static UIBasePage.UIPageCreator friendListPageCreator;
	private static UIBasePage.UIPageCreator searchFriendPageCreator;
	private static UIBasePage.UIPageCreator friendEnemyInfoPageCreator;
	private static UIBasePage.UIPageCreator rankPageCreator;
	private static UIBasePage.UIPageCreator fightRankDetailPageCreator;
	private static UIBasePage.UIPageCreator fellowRankDetailPageCreator;
	private static UIBasePage.UIPageCreator guildRankDetailPageCreator;
	private static UIBasePage.UIPageCreator worldExploreCreator;
	private static UIBasePage.UIPageCreator worldExploreOpenChestPageCreator;
	private static UIBasePage.UIPageCreator simpleBattleEndPageCreator;
	private static UIBasePage.UIPageCreator badgeUIPageCreator;
	private static UIBasePage.UIPageCreator badgeCombineUIPageCreator;
	private static UIBasePage.UIPageCreator badgeLogoUIPageCreator;
	private static UIBasePage.UIPageCreator treasurePlayIslandUIPageCreator;
	private static UIBasePage.UIPageCreator treasurePlayOutputUIPageCreator;
	private static UIBasePage.UIPageCreator publicChatPageCreator;
	private static UIBasePage.UIPageCreator viewPlayerPageCreator;
	private static UIBasePage.UIPageCreator viewFellowPageCreator;
	private static UIBasePage.UIPageCreator seaBattleScreenCreator;
	private static UIBasePage.UIPageCreator seaBattleVictoryPageCreator;
	private static UIBasePage.UIPageCreator seaBattleFailedPageCreator;
	private static UIBasePage.UIPageCreator seaBattleActivityCreator;
	private static UIBasePage.UIPageCreator seaBattleStartCombatPageCreator;
	private static UIBasePage.UIPageCreator seaBattleActivityDetailPageCreator;
	private static UIBasePage.UIPageCreator seaBattleCombatScreenCreator;
	private static UIBasePage.UIPageCreator dialogNewPageCreator;
	private static UIBasePage.UIPageCreator seaBattleOpenChestPageCreator;
	private static UIBasePage.UIPageCreator tipsPublicEquipInfoPageCreator;
	private static UIBasePage.UIPageCreator tipsPublicGemInfoPageCreator;
	private static UIBasePage.UIPageCreator tipsPublicShipInfoPageCreator;
	private static UIBasePage.UIPageCreator lotteryBarViewPageCreator;
	private static UIBasePage.UIPageCreator lotterySFellowPageCreator;
	private static UIBasePage.UIPageCreator theWorldOfAdventurePageCreator;
	private static UIBasePage.UIPageCreator adventureDetailPageCreator;
	private static UIBasePage.UIPageCreator adventureVictoryPageCreator;
	private static UIBasePage.UIPageCreator adventurePopGetPageCreator;
	private static UIBasePage.UIPageCreator adventureRankPageCreator;
	private static UIBasePage.UIPageCreator treasureShipGameCreator;
	private static UIBasePage.UIPageCreator equipInfoNewPageCreator;
	private static UIBasePage.UIPageCreator adventureShopPageCreator;
	private static UIBasePage.UIPageCreator partyDayActivityPageCreator;
	private static UIBasePage.UIPageCreator masterLevelUpPageCreator;
	private static UIBasePage.UIPageCreator trainMasterLevelUpPageCreator;
	private static UIBasePage.UIPageCreator starMasterLevelUpPageCreator;
	private static UIBasePage.UIPageCreator badgeDetailUIPageCreator;
	private static UIBasePage.UIPageCreator badgePicUIPageCreator;
	private static UIBasePage.UIPageCreator badgeInfoUIPageCreator;
	private static UIBasePage.UIPageCreator tipsPublicBadgeInfoPageCreator;
	private static UIBasePage.UIPageCreator randomBoxPageCreator;
	private static UIBasePage.UIPageCreator selectiveBoxPageCreator;
	private static UIBasePage.UIPageCreator selectiveBoxQuickPageCreator;
	private static UIBasePage.UIPageCreator starAndTrainingMasterInfoPageCreator;
	private static UIBasePage.UIPageCreator adjutantAppointmentInfoPageCreator;
	private static UIBasePage.UIPageCreator expeditionChooseBattlefieldPageCreator;
	private static UIBasePage.UIPageCreator expeditionChooseShipPageCreator;
	private static UIBasePage.UIPageCreator expeditionSceneEndPageCreator;
	private static UIBasePage.UIPageCreator sailingRankPageCreator;
	private static UIBasePage.UIPageCreator sailingBattleEndPageCreator;
	private static UIBasePage.UIPageCreator sailingRankRewardRulePageCreator;
	private static UIBasePage.UIPageCreator sailingEnermyPageCreator;
	private static UIBasePage.UIPageCreator crossServiceResourceDifficultyPageCreator;
	private static UIBasePage.UIPageCreator crossServiceResourceScoreRankPageCreator;
	private static UIBasePage.UIPageCreator crossServiceResourceScoreRankRewardPageCreator;
	private static UIBasePage.UIPageCreator crossServiceResourceBattlefieldReportPageCreator;
	private static UIBasePage.UIPageCreator crossServiceResourceSeaPageCreator;
	private static UIBasePage.UIPageCreator crossServiceResourceShipInfoPageCreator;
	private static UIBasePage.UIPageCreator publicEnemyInfoPageCreator;
	private static UIBasePage.UIPageCreator equipChooseCrystalPageCreator;
	private static UIBasePage.UIPageCreator equipCrystalCombinePageCreator;
	private static UIBasePage.UIPageCreator selectConsumeEquipPageCreator;
	private static UIBasePage.UIPageCreator mysteryPubPageCreator;
	private static UIBasePage.UIPageCreator activityLotteryBarViewPageCreator;
	private static UIBasePage.UIPageCreator activityLotterySFellowPageCreator;
	private static UIBasePage.UIPageCreator mysteryPubScoreRankPageCreator;
	private static UIBasePage.UIPageCreator equipPubPageCreator;
	private static UIBasePage.UIPageCreator equipLotteryBarViewPageCreator;
	private static UIBasePage.UIPageCreator equipLotterySFellowPageCreator;
	private static UIBasePage.UIPageCreator equipGetScrollPageCreator;
	private static UIBasePage.UIPageCreator popupRankRewardListPageCreator;
	private static UIBasePage.UIPageCreator xiaoWoPageCreator;
	private static UIBasePage.UIPageCreator userSummaryPageCreator;
	private static UIBasePage.UIPageCreator hornPageCreator;
	private static UIBasePage.UIPageCreator relicFightPageCreator;
	private static UIBasePage.UIPageCreator relicFightResultPageCreator;
	private static UIBasePage.UIPageCreator dalmCardPopupGetPageCreator;
	private static UIBasePage.UIPageCreator newDalmCardRoleCreator;
	private static UIBasePage.UIPageCreator relicBattleKillAndHonorRankPageCreator;
	private static UIBasePage.UIPageCreator relicWarPageCreator;
	private static UIBasePage.UIPageCreator relicsInformationPageCreator;
	private static UIBasePage.UIPageCreator relicsWarRewardPageCreator;
	private static UIBasePage.UIPageCreator relicBattleReportPageCreator;

	/// <summary>
	/// The constructor holds no state. All registration work is done by the static RegisterUIPages.
	/// </summary>
	public UIProtocol()
	{
	}

	/// <summary>
	/// Registers every screen below with UIManager.Instance, pairing a page id with the factory
	/// delegate that builds that screen. Registration order does not follow id order, so a new
	/// entry can go anywhere in the list. Its id must not clash with an existing one, because what
	/// RegisterPage does with a repeated id is decided by UIManager. Calling this more than once
	/// registers the same ids again with the same cached delegates.
	/// </summary>
	public static void RegisterUIPages()
	{
		// With no UIManager there is nothing to register into, so the method returns before
		// creating any delegate. In that case no page id is registered and every cache field stays
		// null.
		if (UIManager.Instance == null)
		{
			return;
		}
		
		// Each block reads UIManager.Instance again rather than reusing the instance checked
		// above.
		UIManager instance = UIManager.Instance;
		int num = 103;
		// This is the pattern used by every block: take the cached delegate or, when the field is
		// null, create it and store it in the same expression, then register it under the block's
		// id.
		UIBasePage.UIPageCreator creator;
		if ((creator = UIProtocol.loadingScreenCreator) == null)
		{
			creator = (UIProtocol.loadingScreenCreator = new UIBasePage.UIPageCreator(UILoadingScreen.Creator));
		}
		instance.RegisterPage(num, creator);
		// 603: the same loading screen, as the battle's and sea battle's way back open it.
		instance.RegisterPage(603, creator);
		UIManager instance2 = UIManager.Instance;
		int num2 = 104;
		UIBasePage.UIPageCreator creator2;
		if ((creator2 = UIProtocol.storyLoadingScreenCreator) == null)
		{
			creator2 = (UIProtocol.storyLoadingScreenCreator = new UIBasePage.UIPageCreator(UIStoryLoadingScreen.Creator));
		}
		instance2.RegisterPage(num2, creator2);
		UIManager instance3 = UIManager.Instance;
		int num3 = 105;
		UIBasePage.UIPageCreator creator3;
		if ((creator3 = UIProtocol.serverListCreator) == null)
		{
			creator3 = (UIProtocol.serverListCreator = new UIBasePage.UIPageCreator(UIServerList.Creator));
		}
		instance3.RegisterPage(num3, creator3);
		UIManager instance4 = UIManager.Instance;
		int num4 = 200;
		UIBasePage.UIPageCreator creator4;
		if ((creator4 = UIProtocol.battleScreenCreator) == null)
		{
			creator4 = (UIProtocol.battleScreenCreator = new UIBasePage.UIPageCreator(UIBattleScreen.Creator));
		}
		instance4.RegisterPage(num4, creator4);
		UIManager instance5 = UIManager.Instance;
		int num5 = 201;
		UIBasePage.UIPageCreator creator5;
		if ((creator5 = UIProtocol.battleVictoryPageCreator) == null)
		{
			creator5 = (UIProtocol.battleVictoryPageCreator = new UIBasePage.UIPageCreator(UIBattleVictoryPage.Creator));
		}
		instance5.RegisterPage(num5, creator5);
		UIManager instance6 = UIManager.Instance;
		int num6 = 213;
		UIBasePage.UIPageCreator creator6;
		if ((creator6 = UIProtocol.battleDataPageCreator) == null)
		{
			creator6 = (UIProtocol.battleDataPageCreator = new UIBasePage.UIPageCreator(UIBattleDataPage.Creator));
		}
		instance6.RegisterPage(num6, creator6);
		UIManager instance7 = UIManager.Instance;
		int num7 = 162;
		UIBasePage.UIPageCreator creator7;
		if ((creator7 = UIProtocol.guildBattleEndPageCreator) == null)
		{
			creator7 = (UIProtocol.guildBattleEndPageCreator = new UIBasePage.UIPageCreator(UIGuildBattleEndPage.Creator));
		}
		instance7.RegisterPage(num7, creator7);
		UIManager instance8 = UIManager.Instance;
		int num8 = 202;
		UIBasePage.UIPageCreator creator8;
		if ((creator8 = UIProtocol.battleLosePageCreator) == null)
		{
			creator8 = (UIProtocol.battleLosePageCreator = new UIBasePage.UIPageCreator(UIBattleLosePage.Creator));
		}
		instance8.RegisterPage(num8, creator8);
		UIManager instance9 = UIManager.Instance;
		int num9 = 106;
		UIBasePage.UIPageCreator creator9;
		if ((creator9 = UIProtocol.inventoryPageCreator) == null)
		{
			creator9 = (UIProtocol.inventoryPageCreator = new UIBasePage.UIPageCreator(UIInventoryPage.Creator));
		}
		instance9.RegisterPage(num9, creator9);
		UIManager instance10 = UIManager.Instance;
		int num10 = 123;
		UIBasePage.UIPageCreator creator10;
		if ((creator10 = UIProtocol.tempInventoryPageCreator) == null)
		{
			creator10 = (UIProtocol.tempInventoryPageCreator = new UIBasePage.UIPageCreator(UITempInventoryPage.Creator));
		}
		instance10.RegisterPage(num10, creator10);
		UIManager instance11 = UIManager.Instance;
		int num11 = 107;
		UIBasePage.UIPageCreator creator11;
		if ((creator11 = UIProtocol.fellowListPageCreator) == null)
		{
			creator11 = (UIProtocol.fellowListPageCreator = new UIBasePage.UIPageCreator(UIFellowListPage.Creator));
		}
		instance11.RegisterPage(num11, creator11);
		UIManager instance12 = UIManager.Instance;
		int num12 = 108;
		UIBasePage.UIPageCreator creator12;
		if ((creator12 = UIProtocol.drawCardPageCreator) == null)
		{
			creator12 = (UIProtocol.drawCardPageCreator = new UIBasePage.UIPageCreator(UIDrawCardPage.Creator));
		}
		instance12.RegisterPage(num12, creator12);
		UIManager instance13 = UIManager.Instance;
		int num13 = 109;
		UIBasePage.UIPageCreator creator13;
		if ((creator13 = UIProtocol.newShopPageCreator) == null)
		{
			creator13 = (UIProtocol.newShopPageCreator = new UIBasePage.UIPageCreator(UINewShopPage.Creator));
		}
		instance13.RegisterPage(num13, creator13);
		UIManager instance14 = UIManager.Instance;
		int num14 = 204;
		UIBasePage.UIPageCreator creator14;
		if ((creator14 = UIProtocol.dungeonChoosePageCreator) == null)
		{
			creator14 = (UIProtocol.dungeonChoosePageCreator = new UIBasePage.UIPageCreator(UIDungeonChoosePage.Creator));
		}
		instance14.RegisterPage(num14, creator14);
		UIManager instance15 = UIManager.Instance;
		int num15 = 205;
		UIBasePage.UIPageCreator creator15;
		if ((creator15 = UIProtocol.teamChoosePageCreator) == null)
		{
			creator15 = (UIProtocol.teamChoosePageCreator = new UIBasePage.UIPageCreator(UITeamChoosePage.Creator));
		}
		instance15.RegisterPage(num15, creator15);
		UIManager instance16 = UIManager.Instance;
		int num16 = 214;
		UIBasePage.UIPageCreator creator16;
		if ((creator16 = UIProtocol.fellowChangePageCreator) == null)
		{
			creator16 = (UIProtocol.fellowChangePageCreator = new UIBasePage.UIPageCreator(UIFellowChangePage.Creator));
		}
		instance16.RegisterPage(num16, creator16);
		UIManager instance17 = UIManager.Instance;
		int num17 = 215;
		UIBasePage.UIPageCreator creator17;
		if ((creator17 = UIProtocol.teamPrefabPageCreator) == null)
		{
			creator17 = (UIProtocol.teamPrefabPageCreator = new UIBasePage.UIPageCreator(UITeamPrefabPage.Creator));
		}
		instance17.RegisterPage(num17, creator17);
		UIManager instance18 = UIManager.Instance;
		int num18 = 216;
		UIBasePage.UIPageCreator creator18;
		if ((creator18 = UIProtocol.gemListPageCreator) == null)
		{
			creator18 = (UIProtocol.gemListPageCreator = new UIBasePage.UIPageCreator(UIGemListPage.Creator));
		}
		instance18.RegisterPage(num18, creator18);
		UIManager instance19 = UIManager.Instance;
		// The ids 89766 to 89771 sit far outside the low three-digit range most screens use. They
		// must be entered exactly as written, since nothing ties them to the smaller ids around
		// them.
		int num19 = 89766;
		UIBasePage.UIPageCreator creator19;
		if ((creator19 = UIProtocol.bookPageCreator) == null)
		{
			creator19 = (UIProtocol.bookPageCreator = new UIBasePage.UIPageCreator(UIBookPage.Creator));
		}
		instance19.RegisterPage(num19, creator19);
		UIManager instance20 = UIManager.Instance;
		int num20 = 89767;
		UIBasePage.UIPageCreator creator20;
		if ((creator20 = UIProtocol.bookInfoPageCreator) == null)
		{
			creator20 = (UIProtocol.bookInfoPageCreator = new UIBasePage.UIPageCreator(UIBookInfoPage.Creator));
		}
		instance20.RegisterPage(num20, creator20);
		UIManager instance21 = UIManager.Instance;
		int num21 = 89768;
		UIBasePage.UIPageCreator creator21;
		if ((creator21 = UIProtocol.wholeFamilyPageCreator) == null)
		{
			creator21 = (UIProtocol.wholeFamilyPageCreator = new UIBasePage.UIPageCreator(UIWholeFamilyPage.Creator));
		}
		instance21.RegisterPage(num21, creator21);
		UIManager instance22 = UIManager.Instance;
		int num22 = 89769;
		UIBasePage.UIPageCreator creator22;
		if ((creator22 = UIProtocol.bookBuffActivePageCreator) == null)
		{
			creator22 = (UIProtocol.bookBuffActivePageCreator = new UIBasePage.UIPageCreator(UIBookBuffActivePage.Creator));
		}
		instance22.RegisterPage(num22, creator22);
		UIManager instance23 = UIManager.Instance;
		int num23 = 89770;
		UIBasePage.UIPageCreator creator23;
		if ((creator23 = UIProtocol.worldExploreQuickCheckPageCreator) == null)
		{
			creator23 = (UIProtocol.worldExploreQuickCheckPageCreator = new UIBasePage.UIPageCreator(UIWorldExploreQuickCheckPage.Creator));
		}
		instance23.RegisterPage(num23, creator23);
		UIManager instance24 = UIManager.Instance;
		int num24 = 217;
		UIBasePage.UIPageCreator creator24;
		if ((creator24 = UIProtocol.gemDetailInfoCreator) == null)
		{
			creator24 = (UIProtocol.gemDetailInfoCreator = new UIBasePage.UIPageCreator(UIGemDetailInfo.Creator));
		}
		instance24.RegisterPage(num24, creator24);
		UIManager instance25 = UIManager.Instance;
		int num25 = 218;
		UIBasePage.UIPageCreator creator25;
		if ((creator25 = UIProtocol.gemInfoPageCreator) == null)
		{
			creator25 = (UIProtocol.gemInfoPageCreator = new UIBasePage.UIPageCreator(UIGemInfoPage.Creator));
		}
		instance25.RegisterPage(num25, creator25);
		UIManager instance26 = UIManager.Instance;
		int num26 = 230;
		UIBasePage.UIPageCreator creator26;
		if ((creator26 = UIProtocol.exchangeGemPageCreator) == null)
		{
			creator26 = (UIProtocol.exchangeGemPageCreator = new UIBasePage.UIPageCreator(UIExchangeGemPage.Creator));
		}
		instance26.RegisterPage(num26, creator26);
		UIManager instance27 = UIManager.Instance;
		int num27 = 231;
		UIBasePage.UIPageCreator creator27;
		if ((creator27 = UIProtocol.resetGemPageCreator) == null)
		{
			creator27 = (UIProtocol.resetGemPageCreator = new UIBasePage.UIPageCreator(UIResetGemPage.Creator));
		}
		instance27.RegisterPage(num27, creator27);
		UIManager instance28 = UIManager.Instance;
		int num28 = 219;
		UIBasePage.UIPageCreator creator28;
		if ((creator28 = UIProtocol.snatchFragmentPageCreator) == null)
		{
			creator28 = (UIProtocol.snatchFragmentPageCreator = new UIBasePage.UIPageCreator(UISnatchFragmentPage.Creator));
		}
		instance28.RegisterPage(num28, creator28);
		UIManager instance29 = UIManager.Instance;
		int num29 = 222;
		UIBasePage.UIPageCreator creator29;
		if ((creator29 = UIProtocol.snatchPageCreator) == null)
		{
			creator29 = (UIProtocol.snatchPageCreator = new UIBasePage.UIPageCreator(UISnatchPage.Creator));
		}
		instance29.RegisterPage(num29, creator29);
		UIManager instance30 = UIManager.Instance;
		int num30 = 223;
		UIBasePage.UIPageCreator creator30;
		if ((creator30 = UIProtocol.getGemPageCreator) == null)
		{
			creator30 = (UIProtocol.getGemPageCreator = new UIBasePage.UIPageCreator(UIGetGemPage.Creator));
		}
		instance30.RegisterPage(num30, creator30);
		UIManager instance31 = UIManager.Instance;
		int num31 = 224;
		UIBasePage.UIPageCreator creator31;
		if ((creator31 = UIProtocol.searchRewardPageCreator) == null)
		{
			creator31 = (UIProtocol.searchRewardPageCreator = new UIBasePage.UIPageCreator(UISearchRewardPage.Creator));
		}
		instance31.RegisterPage(num31, creator31);
		UIManager instance32 = UIManager.Instance;
		int num32 = 225;
		UIBasePage.UIPageCreator creator32;
		if ((creator32 = UIProtocol.changeGemListPageCreator) == null)
		{
			creator32 = (UIProtocol.changeGemListPageCreator = new UIBasePage.UIPageCreator(UIChangeGemListPage.Creator));
		}
		instance32.RegisterPage(num32, creator32);
		UIManager instance33 = UIManager.Instance;
		int num33 = 226;
		UIBasePage.UIPageCreator creator33;
		if ((creator33 = UIProtocol.treasureViewPartCreator) == null)
		{
			creator33 = (UIProtocol.treasureViewPartCreator = new UIBasePage.UIPageCreator(UITreasureViewPart.Creator));
		}
		instance33.RegisterPage(num33, creator33);
		UIManager instance34 = UIManager.Instance;
		int num34 = 227;
		UIBasePage.UIPageCreator creator34;
		if ((creator34 = UIProtocol.changeCaptainPageCreator) == null)
		{
			creator34 = (UIProtocol.changeCaptainPageCreator = new UIBasePage.UIPageCreator(UIChangeCaptainPage.Creator));
		}
		instance34.RegisterPage(num34, creator34);
		UIManager instance35 = UIManager.Instance;
		int num35 = 228;
		UIBasePage.UIPageCreator creator35;
		if ((creator35 = UIProtocol.captainExchangePageCreator) == null)
		{
			creator35 = (UIProtocol.captainExchangePageCreator = new UIBasePage.UIPageCreator(UICaptainExchangePage.Creator));
		}
		instance35.RegisterPage(num35, creator35);
		UIManager instance36 = UIManager.Instance;
		int num36 = 229;
		UIBasePage.UIPageCreator creator36;
		if ((creator36 = UIProtocol.selectConsumeGemPageCreator) == null)
		{
			creator36 = (UIProtocol.selectConsumeGemPageCreator = new UIBasePage.UIPageCreator(UISelectConsumeGemPage.Creator));
		}
		instance36.RegisterPage(num36, creator36);
		UIManager instance37 = UIManager.Instance;
		int num37 = 240;
		UIBasePage.UIPageCreator creator37;
		if ((creator37 = UIProtocol.resourceDungeonPageCreator) == null)
		{
			creator37 = (UIProtocol.resourceDungeonPageCreator = new UIBasePage.UIPageCreator(UIResourceDungeonPage.Creator));
		}
		instance37.RegisterPage(num37, creator37);
		UIManager instance38 = UIManager.Instance;
		int num38 = 239;
		UIBasePage.UIPageCreator creator38;
		if ((creator38 = UIProtocol.resourceDungeonVictoryPageCreator) == null)
		{
			creator38 = (UIProtocol.resourceDungeonVictoryPageCreator = new UIBasePage.UIPageCreator(UIResourceDungeonVictoryPage.Creator));
		}
		instance38.RegisterPage(num38, creator38);
		UIManager instance39 = UIManager.Instance;
		// Ids 2001 and 2002 sit outside the main ranges as well. Keep these values exactly as they
		// are.
		int num39 = 2001;
		UIBasePage.UIPageCreator creator39;
		if ((creator39 = UIProtocol.magicClashDungeonPageCreator) == null)
		{
			creator39 = (UIProtocol.magicClashDungeonPageCreator = new UIBasePage.UIPageCreator(UIMagicClashDungeonPage.Creator));
		}
		instance39.RegisterPage(num39, creator39);
		UIManager instance40 = UIManager.Instance;
		int num40 = 2002;
		UIBasePage.UIPageCreator creator40;
		if ((creator40 = UIProtocol.goldClashDungeonPageCreator) == null)
		{
			creator40 = (UIProtocol.goldClashDungeonPageCreator = new UIBasePage.UIPageCreator(UIGoldClashDungeonPage.Creator));
		}
		instance40.RegisterPage(num40, creator40);
		UIManager instance41 = UIManager.Instance;
		// This id registers UIResourceDungeonVictoryPage.Creator a second time, after id 239.
		// Requests for either id build the same kind of page.
		int num41 = 89758;
		UIBasePage.UIPageCreator creator41;
		if ((creator41 = UIProtocol.resourceDungeonVictoryPageCreator2) == null)
		{
			creator41 = (UIProtocol.resourceDungeonVictoryPageCreator2 = new UIBasePage.UIPageCreator(UIResourceDungeonVictoryPage.Creator));
		}
		instance41.RegisterPage(num41, creator41);
		UIManager instance42 = UIManager.Instance;
		// This is the third id bound to UIResourceDungeonVictoryPage.Creator, alongside 239 and
		// 89758.
		int num42 = 89761;
		UIBasePage.UIPageCreator creator42;
		if ((creator42 = UIProtocol.resourceDungeonVictoryPageCreator3) == null)
		{
			creator42 = (UIProtocol.resourceDungeonVictoryPageCreator3 = new UIBasePage.UIPageCreator(UIResourceDungeonVictoryPage.Creator));
		}
		instance42.RegisterPage(num42, creator42);
		UIManager instance43 = UIManager.Instance;
		int num43 = 89763;
		UIBasePage.UIPageCreator creator43;
		if ((creator43 = UIProtocol.goldClashRankPagesCreator) == null)
		{
			creator43 = (UIProtocol.goldClashRankPagesCreator = new UIBasePage.UIPageCreator(GoldClashRankPages.Creator));
		}
		instance43.RegisterPage(num43, creator43);
		UIManager instance44 = UIManager.Instance;
		int num44 = 89764;
		UIBasePage.UIPageCreator creator44;
		if ((creator44 = UIProtocol.magicClashRankPagesCreator) == null)
		{
			creator44 = (UIProtocol.magicClashRankPagesCreator = new UIBasePage.UIPageCreator(MagicClashRankPages.Creator));
		}
		instance44.RegisterPage(num44, creator44);
		UIManager instance45 = UIManager.Instance;
		int num45 = 211;
		UIBasePage.UIPageCreator creator45;
		if ((creator45 = UIProtocol.dungeonStartPagePvpCreator) == null)
		{
			creator45 = (UIProtocol.dungeonStartPagePvpCreator = new UIBasePage.UIPageCreator(DungeonStartPagePVP.Creator));
		}
		instance45.RegisterPage(num45, creator45);
		UIManager instance46 = UIManager.Instance;
		int num46 = 110;
		UIBasePage.UIPageCreator creator46;
		if ((creator46 = UIProtocol.fellowAttrPageCreator) == null)
		{
			creator46 = (UIProtocol.fellowAttrPageCreator = new UIBasePage.UIPageCreator(UIFellowAttrPage.Creator));
		}
		instance46.RegisterPage(num46, creator46);
		UIManager instance47 = UIManager.Instance;
		int num47 = 206;
		UIBasePage.UIPageCreator creator47;
		if ((creator47 = UIProtocol.sweepPageCreator) == null)
		{
			creator47 = (UIProtocol.sweepPageCreator = new UIBasePage.UIPageCreator(UISweepPage.Creator));
		}
		instance47.RegisterPage(num47, creator47);
		UIManager instance48 = UIManager.Instance;
		int num48 = 207;
		UIBasePage.UIPageCreator creator48;
		if ((creator48 = UIProtocol.boxRewordPageCreator) == null)
		{
			creator48 = (UIProtocol.boxRewordPageCreator = new UIBasePage.UIPageCreator(UIBoxRewordPage.Creator));
		}
		instance48.RegisterPage(num48, creator48);
		UIManager instance49 = UIManager.Instance;
		int num49 = 115;
		UIBasePage.UIPageCreator creator49;
		if ((creator49 = UIProtocol.fellowExpPageCreator) == null)
		{
			creator49 = (UIProtocol.fellowExpPageCreator = new UIBasePage.UIPageCreator(UIFellowEXPPage.Creator));
		}
		instance49.RegisterPage(num49, creator49);
		UIManager instance50 = UIManager.Instance;
		int num50 = 203;
		UIBasePage.UIPageCreator creator50;
		if ((creator50 = UIProtocol.battlePausePageCreator) == null)
		{
			creator50 = (UIProtocol.battlePausePageCreator = new UIBasePage.UIPageCreator(UIBattlePausePage.Creator));
		}
		instance50.RegisterPage(num50, creator50);
		UIManager instance51 = UIManager.Instance;
		int num51 = 114;
		UIBasePage.UIPageCreator creator51;
		if ((creator51 = UIProtocol.playerInforPageCreator) == null)
		{
			creator51 = (UIProtocol.playerInforPageCreator = new UIBasePage.UIPageCreator(UIPlayerInforPage.Creator));
		}
		instance51.RegisterPage(num51, creator51);
		UIManager instance52 = UIManager.Instance;
		int num52 = 121;
		UIBasePage.UIPageCreator creator52;
		if ((creator52 = UIProtocol.vipRechargePageCreator) == null)
		{
			creator52 = (UIProtocol.vipRechargePageCreator = new UIBasePage.UIPageCreator(UIVIPRechargePage.Creator));
		}
		instance52.RegisterPage(num52, creator52);
		UIManager instance53 = UIManager.Instance;
		int num53 = 161;
		UIBasePage.UIPageCreator creator53;
		if ((creator53 = UIProtocol.monthCardPageCreator) == null)
		{
			creator53 = (UIProtocol.monthCardPageCreator = new UIBasePage.UIPageCreator(UIMonthCardPage.Creator));
		}
		instance53.RegisterPage(num53, creator53);
		UIManager instance54 = UIManager.Instance;
		int num54 = 181;
		UIBasePage.UIPageCreator creator54;
		if ((creator54 = UIProtocol.vipAscensionPageCreator) == null)
		{
			creator54 = (UIProtocol.vipAscensionPageCreator = new UIBasePage.UIPageCreator(UIVipAscensionPage.Creator));
		}
		instance54.RegisterPage(num54, creator54);
		UIManager instance55 = UIManager.Instance;
		int num55 = 182;
		UIBasePage.UIPageCreator creator55;
		if ((creator55 = UIProtocol.shopSellGoldItemPageCreator) == null)
		{
			creator55 = (UIProtocol.shopSellGoldItemPageCreator = new UIBasePage.UIPageCreator(UIShopSellGoldItemPage.Creator));
		}
		instance55.RegisterPage(num55, creator55);
		UIManager instance56 = UIManager.Instance;
		int num56 = 155;
		UIBasePage.UIPageCreator creator56;
		if ((creator56 = UIProtocol.createGuildPageCreator) == null)
		{
			creator56 = (UIProtocol.createGuildPageCreator = new UIBasePage.UIPageCreator(UICreateGuildPage.Creator));
		}
		instance56.RegisterPage(num56, creator56);
		UIManager instance57 = UIManager.Instance;
		int num57 = 152;
		UIBasePage.UIPageCreator creator57;
		if ((creator57 = UIProtocol.memberInfoPageCreator) == null)
		{
			creator57 = (UIProtocol.memberInfoPageCreator = new UIBasePage.UIPageCreator(UIMemberInfoPage.Creator));
		}
		instance57.RegisterPage(num57, creator57);
		UIManager instance58 = UIManager.Instance;
		int num58 = 147;
		UIBasePage.UIPageCreator creator58;
		if ((creator58 = UIProtocol.shipPageCreator) == null)
		{
			creator58 = (UIProtocol.shipPageCreator = new UIBasePage.UIPageCreator(UIShipPage.Creator));
		}
		instance58.RegisterPage(num58, creator58);
		UIManager instance59 = UIManager.Instance;
		int num59 = 141;
		UIBasePage.UIPageCreator creator59;
		if ((creator59 = UIProtocol.shipTradePageCreator) == null)
		{
			creator59 = (UIProtocol.shipTradePageCreator = new UIBasePage.UIPageCreator(UIShipTradePage.Creator));
		}
		instance59.RegisterPage(num59, creator59);
		UIManager instance60 = UIManager.Instance;
		int num60 = 142;
		UIBasePage.UIPageCreator creator60;
		if ((creator60 = UIProtocol.shipTradeShipListPageCreator) == null)
		{
			creator60 = (UIProtocol.shipTradeShipListPageCreator = new UIBasePage.UIPageCreator(UIShipTradeShipListPage.Creator));
		}
		instance60.RegisterPage(num60, creator60);
		UIManager instance61 = UIManager.Instance;
		int num61 = 143;
		UIBasePage.UIPageCreator creator61;
		if ((creator61 = UIProtocol.shipTradeHelperListPageCreator) == null)
		{
			creator61 = (UIProtocol.shipTradeHelperListPageCreator = new UIBasePage.UIPageCreator(UIShipTradeHelperListPage.Creator));
		}
		instance61.RegisterPage(num61, creator61);
		UIManager instance62 = UIManager.Instance;
		int num62 = 144;
		UIBasePage.UIPageCreator creator62;
		if ((creator62 = UIProtocol.shipTradeRewardPageCreator) == null)
		{
			creator62 = (UIProtocol.shipTradeRewardPageCreator = new UIBasePage.UIPageCreator(UIShipTradeRewardPage.Creator));
		}
		instance62.RegisterPage(num62, creator62);
		UIManager instance63 = UIManager.Instance;
		int num63 = 145;
		UIBasePage.UIPageCreator creator63;
		if ((creator63 = UIProtocol.shipTradeRobPageCreator) == null)
		{
			creator63 = (UIProtocol.shipTradeRobPageCreator = new UIBasePage.UIPageCreator(UIShipTradeRobPage.Creator));
		}
		instance63.RegisterPage(num63, creator63);
		UIManager instance64 = UIManager.Instance;
		int num64 = 146;
		UIBasePage.UIPageCreator creator64;
		if ((creator64 = UIProtocol.shipTradeSeaPageCreator) == null)
		{
			creator64 = (UIProtocol.shipTradeSeaPageCreator = new UIBasePage.UIPageCreator(UIShipTradeSeaPage.Creator));
		}
		instance64.RegisterPage(num64, creator64);
		UIManager instance65 = UIManager.Instance;
		int num65 = 148;
		UIBasePage.UIPageCreator creator65;
		if ((creator65 = UIProtocol.shipInfoPageCreator) == null)
		{
			creator65 = (UIProtocol.shipInfoPageCreator = new UIBasePage.UIPageCreator(UIShipInfoPage.Creator));
		}
		instance65.RegisterPage(num65, creator65);
		UIManager instance66 = UIManager.Instance;
		int num66 = 149;
		UIBasePage.UIPageCreator creator66;
		if ((creator66 = UIProtocol.shipChangeListPageCreator) == null)
		{
			creator66 = (UIProtocol.shipChangeListPageCreator = new UIBasePage.UIPageCreator(UIShipChangeListPage.Creator));
		}
		instance66.RegisterPage(num66, creator66);
		UIManager instance67 = UIManager.Instance;
		int num67 = 159;
		UIBasePage.UIPageCreator creator67;
		if ((creator67 = UIProtocol.unionSetPageCreator) == null)
		{
			creator67 = (UIProtocol.unionSetPageCreator = new UIBasePage.UIPageCreator(UIUnionSetPage.Creator));
		}
		instance67.RegisterPage(num67, creator67);
		UIManager instance68 = UIManager.Instance;
		int num68 = 158;
		UIBasePage.UIPageCreator creator68;
		if ((creator68 = UIProtocol.guildMemberPageCreator) == null)
		{
			creator68 = (UIProtocol.guildMemberPageCreator = new UIBasePage.UIPageCreator(UIGuildMemberPage.Creator));
		}
		instance68.RegisterPage(num68, creator68);
		UIManager instance69 = UIManager.Instance;
		int num69 = 151;
		UIBasePage.UIPageCreator creator69;
		if ((creator69 = UIProtocol.guildBuildingPageCreator) == null)
		{
			creator69 = (UIProtocol.guildBuildingPageCreator = new UIBasePage.UIPageCreator(UIGuildBuildingPage.Creator));
		}
		instance69.RegisterPage(num69, creator69);
		UIManager instance70 = UIManager.Instance;
		int num70 = 160;
		UIBasePage.UIPageCreator creator70;
		if ((creator70 = UIProtocol.guildHallPageCreator) == null)
		{
			creator70 = (UIProtocol.guildHallPageCreator = new UIBasePage.UIPageCreator(UIGuildHallPage.Creator));
		}
		instance70.RegisterPage(num70, creator70);
		UIManager instance71 = UIManager.Instance;
		int num71 = 166;
		UIBasePage.UIPageCreator creator71;
		if ((creator71 = UIProtocol.guildListBattlePageCreator) == null)
		{
			creator71 = (UIProtocol.guildListBattlePageCreator = new UIBasePage.UIPageCreator(UIGuildListBattlePage.Creator));
		}
		instance71.RegisterPage(num71, creator71);
		UIManager instance72 = UIManager.Instance;
		int num72 = 167;
		UIBasePage.UIPageCreator creator72;
		if ((creator72 = UIProtocol.guildBattlePreparePageCreator) == null)
		{
			creator72 = (UIProtocol.guildBattlePreparePageCreator = new UIBasePage.UIPageCreator(UIGuildBattlePreparePage.Creator));
		}
		instance72.RegisterPage(num72, creator72);
		UIManager instance73 = UIManager.Instance;
		int num73 = 168;
		UIBasePage.UIPageCreator creator73;
		if ((creator73 = UIProtocol.guildBattleFightPageCreator) == null)
		{
			creator73 = (UIProtocol.guildBattleFightPageCreator = new UIBasePage.UIPageCreator(UIGuildBattleFightPage.Creator));
		}
		instance73.RegisterPage(num73, creator73);
		UIManager instance74 = UIManager.Instance;
		int num74 = 169;
		UIBasePage.UIPageCreator creator74;
		if ((creator74 = UIProtocol.guildBattleResultPageCreator) == null)
		{
			creator74 = (UIProtocol.guildBattleResultPageCreator = new UIBasePage.UIPageCreator(UIGuildBattleResultPage.Creator));
		}
		instance74.RegisterPage(num74, creator74);
		UIManager instance75 = UIManager.Instance;
		int num75 = 173;
		UIBasePage.UIPageCreator creator75;
		if ((creator75 = UIProtocol.guildHonorHallPageCreator) == null)
		{
			creator75 = (UIProtocol.guildHonorHallPageCreator = new UIBasePage.UIPageCreator(UIGuildHonorHallPage.Creator));
		}
		instance75.RegisterPage(num75, creator75);
		UIManager instance76 = UIManager.Instance;
		int num76 = 174;
		UIBasePage.UIPageCreator creator76;
		if ((creator76 = UIProtocol.guildTaskPageCreator) == null)
		{
			creator76 = (UIProtocol.guildTaskPageCreator = new UIBasePage.UIPageCreator(UIGuildTaskPage.Creator));
		}
		instance76.RegisterPage(num76, creator76);
		UIManager instance77 = UIManager.Instance;
		int num77 = 175;
		UIBasePage.UIPageCreator creator77;
		if ((creator77 = UIProtocol.guildAchievementInfoPageCreator) == null)
		{
			creator77 = (UIProtocol.guildAchievementInfoPageCreator = new UIBasePage.UIPageCreator(UIGuildAchievementInfoPage.Creator));
		}
		instance77.RegisterPage(num77, creator77);
		UIManager instance78 = UIManager.Instance;
		int num78 = 176;
		UIBasePage.UIPageCreator creator78;
		if ((creator78 = UIProtocol.guildHonorInfoPageCreator) == null)
		{
			creator78 = (UIProtocol.guildHonorInfoPageCreator = new UIBasePage.UIPageCreator(UIGuildHonorInfoPage.Creator));
		}
		instance78.RegisterPage(num78, creator78);
		UIManager instance79 = UIManager.Instance;
		int num79 = 177;
		UIBasePage.UIPageCreator creator79;
		if ((creator79 = UIProtocol.guildHonorLevelUpPageCreator) == null)
		{
			creator79 = (UIProtocol.guildHonorLevelUpPageCreator = new UIBasePage.UIPageCreator(UIGuildHonorLevelUpPage.Creator));
		}
		instance79.RegisterPage(num79, creator79);
		UIManager instance80 = UIManager.Instance;
		int num80 = 178;
		UIBasePage.UIPageCreator creator80;
		if ((creator80 = UIProtocol.guildAcceleratedTrainingPageCreator) == null)
		{
			creator80 = (UIProtocol.guildAcceleratedTrainingPageCreator = new UIBasePage.UIPageCreator(UIGuildAcceleratedTrainingPage.Creator));
		}
		instance80.RegisterPage(num80, creator80);
		UIManager instance81 = UIManager.Instance;
		int num81 = 179;
		UIBasePage.UIPageCreator creator81;
		if ((creator81 = UIProtocol.guildTrainerViewPageCreator) == null)
		{
			creator81 = (UIProtocol.guildTrainerViewPageCreator = new UIBasePage.UIPageCreator(UIGuildTrainerViewPage.Creator));
		}
		instance81.RegisterPage(num81, creator81);
		UIManager instance82 = UIManager.Instance;
		int num82 = 180;
		UIBasePage.UIPageCreator creator82;
		if ((creator82 = UIProtocol.guildMemberDetailsPageCreator) == null)
		{
			creator82 = (UIProtocol.guildMemberDetailsPageCreator = new UIBasePage.UIPageCreator(UIGuildMemberDetailsPage.Creator));
		}
		instance82.RegisterPage(num82, creator82);
		UIManager instance83 = UIManager.Instance;
		int num83 = 186;
		UIBasePage.UIPageCreator creator83;
		if ((creator83 = UIProtocol.guildAccelerationDetailsPageCreator) == null)
		{
			creator83 = (UIProtocol.guildAccelerationDetailsPageCreator = new UIBasePage.UIPageCreator(UIGuildAccelerationDetailsPage.Creator));
		}
		instance83.RegisterPage(num83, creator83);
		UIManager instance84 = UIManager.Instance;
		int num84 = 163;
		UIBasePage.UIPageCreator creator84;
		if ((creator84 = UIProtocol.unionInstancePageCreator) == null)
		{
			creator84 = (UIProtocol.unionInstancePageCreator = new UIBasePage.UIPageCreator(UIUnionInstancePage.Creator));
		}
		instance84.RegisterPage(num84, creator84);
		UIManager instance85 = UIManager.Instance;
		int num85 = 164;
		UIBasePage.UIPageCreator creator85;
		if ((creator85 = UIProtocol.unionDungeonPageCreator) == null)
		{
			creator85 = (UIProtocol.unionDungeonPageCreator = new UIBasePage.UIPageCreator(UIUnionDungeonPage.Creator));
		}
		instance85.RegisterPage(num85, creator85);
		UIManager instance86 = UIManager.Instance;
		int num86 = 165;
		UIBasePage.UIPageCreator creator86;
		if ((creator86 = UIProtocol.guildAdPageCreator) == null)
		{
			creator86 = (UIProtocol.guildAdPageCreator = new UIBasePage.UIPageCreator(UIGuildAdPage.Creator));
		}
		instance86.RegisterPage(num86, creator86);
		UIManager instance87 = UIManager.Instance;
		int num87 = 150;
		UIBasePage.UIPageCreator creator87;
		if ((creator87 = UIProtocol.guildTrainCampPageCreator) == null)
		{
			creator87 = (UIProtocol.guildTrainCampPageCreator = new UIBasePage.UIPageCreator(UIGuildTrainCampPage.Creator));
		}
		instance87.RegisterPage(num87, creator87);
		UIManager instance88 = UIManager.Instance;
		int num88 = 157;
		UIBasePage.UIPageCreator creator88;
		if ((creator88 = UIProtocol.trainingFellowChangePageCreator) == null)
		{
			creator88 = (UIProtocol.trainingFellowChangePageCreator = new UIBasePage.UIPageCreator(UITrainingFellowChangePage.Creator));
		}
		instance88.RegisterPage(num88, creator88);
		UIManager instance89 = UIManager.Instance;
		int num89 = 220;
		UIBasePage.UIPageCreator creator89;
		if ((creator89 = UIProtocol.mailPageCreator) == null)
		{
			creator89 = (UIProtocol.mailPageCreator = new UIBasePage.UIPageCreator(UIMailPage.Creator));
		}
		instance89.RegisterPage(num89, creator89);
		UIManager instance90 = UIManager.Instance;
		int num90 = 117;
		UIBasePage.UIPageCreator creator90;
		if ((creator90 = UIProtocol.playerLevelUpCreator) == null)
		{
			creator90 = (UIProtocol.playerLevelUpCreator = new UIBasePage.UIPageCreator(UIPlayerLevelUp.Creator));
		}
		instance90.RegisterPage(num90, creator90);
		UIManager instance91 = UIManager.Instance;
		int num91 = 118;
		UIBasePage.UIPageCreator creator91;
		if ((creator91 = UIProtocol.newFunctionPageCreator) == null)
		{
			creator91 = (UIProtocol.newFunctionPageCreator = new UIBasePage.UIPageCreator(UINewFunctionPage.Creator));
		}
		instance91.RegisterPage(num91, creator91);
		UIManager instance92 = UIManager.Instance;
		int num92 = 170;
		UIBasePage.UIPageCreator creator92;
		if ((creator92 = UIProtocol.helpRulePageCreator) == null)
		{
			creator92 = (UIProtocol.helpRulePageCreator = new UIBasePage.UIPageCreator(UIHelpRulePage.Creator));
		}
		instance92.RegisterPage(num92, creator92);
		UIManager instance93 = UIManager.Instance;
		int num93 = 171;
		UIBasePage.UIPageCreator creator93;
		if ((creator93 = UIProtocol.challengePageCreator) == null)
		{
			creator93 = (UIProtocol.challengePageCreator = new UIBasePage.UIPageCreator(UIChallengePage.Creator));
		}
		instance93.RegisterPage(num93, creator93);
		UIManager instance94 = UIManager.Instance;
		int num94 = 172;
		UIBasePage.UIPageCreator creator94;
		if ((creator94 = UIProtocol.dailyActivityPageCreator) == null)
		{
			creator94 = (UIProtocol.dailyActivityPageCreator = new UIBasePage.UIPageCreator(UIDailyActivityPage.Creator));
		}
		instance94.RegisterPage(num94, creator94);
		UIManager instance95 = UIManager.Instance;
		int num95 = 125;
		UIBasePage.UIPageCreator creator95;
		if ((creator95 = UIProtocol.equipInfoPageCreator) == null)
		{
			creator95 = (UIProtocol.equipInfoPageCreator = new UIBasePage.UIPageCreator(UIEquipInfoPage.Creator));
		}
		instance95.RegisterPage(num95, creator95);
		UIManager instance96 = UIManager.Instance;
		int num96 = 126;
		UIBasePage.UIPageCreator creator96;
		if ((creator96 = UIProtocol.itemPathFindPageCreator) == null)
		{
			creator96 = (UIProtocol.itemPathFindPageCreator = new UIBasePage.UIPageCreator(UIItemPathFindPage.Creator));
		}
		instance96.RegisterPage(num96, creator96);
		UIManager instance97 = UIManager.Instance;
		int num97 = 183;
		UIBasePage.UIPageCreator creator97;
		if ((creator97 = UIProtocol.equipRefineUnlockPageCreator) == null)
		{
			creator97 = (UIProtocol.equipRefineUnlockPageCreator = new UIBasePage.UIPageCreator(UIEquipRefineUnlockPage.Creator));
		}
		instance97.RegisterPage(num97, creator97);
		UIManager instance98 = UIManager.Instance;
		int num98 = 235;
		UIBasePage.UIPageCreator creator98;
		if ((creator98 = UIProtocol.buyItemPageCreator) == null)
		{
			creator98 = (UIProtocol.buyItemPageCreator = new UIBasePage.UIPageCreator(UIBuyItemPage.Creator));
		}
		instance98.RegisterPage(num98, creator98);
		UIManager instance99 = UIManager.Instance;
		int num99 = 127;
		UIBasePage.UIPageCreator creator99;
		if ((creator99 = UIProtocol.fellowGetPageCreator) == null)
		{
			creator99 = (UIProtocol.fellowGetPageCreator = new UIBasePage.UIPageCreator(UIFellowGetPage.Creator));
		}
		instance99.RegisterPage(num99, creator99);
		UIManager instance100 = UIManager.Instance;
		int num100 = 112;
		UIBasePage.UIPageCreator creator100;
		if ((creator100 = UIProtocol.fellowGetScrollPageCreator) == null)
		{
			creator100 = (UIProtocol.fellowGetScrollPageCreator = new UIBasePage.UIPageCreator(UIFellowGetScrollPage.Creator));
		}
		instance100.RegisterPage(num100, creator100);
		UIManager instance101 = UIManager.Instance;
		int num101 = 128;
		UIBasePage.UIPageCreator creator101;
		if ((creator101 = UIProtocol.fellowQualityUpPageCreator) == null)
		{
			creator101 = (UIProtocol.fellowQualityUpPageCreator = new UIBasePage.UIPageCreator(UIFellowQualityUpPage.Creator));
		}
		instance101.RegisterPage(num101, creator101);
		UIManager instance102 = UIManager.Instance;
		int num102 = 129;
		UIBasePage.UIPageCreator creator102;
		if ((creator102 = UIProtocol.equipListPageCreator) == null)
		{
			creator102 = (UIProtocol.equipListPageCreator = new UIBasePage.UIPageCreator(UIEquipListPage.Creator));
		}
		instance102.RegisterPage(num102, creator102);
		UIManager instance103 = UIManager.Instance;
		int num103 = 130;
		UIBasePage.UIPageCreator creator103;
		if ((creator103 = UIProtocol.equipDetailPageCreator) == null)
		{
			creator103 = (UIProtocol.equipDetailPageCreator = new UIBasePage.UIPageCreator(UIEquipDetailPage.Creator));
		}
		instance103.RegisterPage(num103, creator103);
		UIManager instance104 = UIManager.Instance;
		int num104 = 135;
		UIBasePage.UIPageCreator creator104;
		if ((creator104 = UIProtocol.fellowInfoPageCreator) == null)
		{
			creator104 = (UIProtocol.fellowInfoPageCreator = new UIBasePage.UIPageCreator(UIFellowInfoPage.Creator));
		}
		instance104.RegisterPage(num104, creator104);
		UIManager instance105 = UIManager.Instance;
		int num105 = 136;
		UIBasePage.UIPageCreator creator105;
		if ((creator105 = UIProtocol.fellowResetPageCreator) == null)
		{
			creator105 = (UIProtocol.fellowResetPageCreator = new UIBasePage.UIPageCreator(UIFellowResetPage.Creator));
		}
		instance105.RegisterPage(num105, creator105);
		UIManager instance106 = UIManager.Instance;
		int num106 = 132;
		UIBasePage.UIPageCreator creator106;
		if ((creator106 = UIProtocol.equipMasterPageCreator) == null)
		{
			creator106 = (UIProtocol.equipMasterPageCreator = new UIBasePage.UIPageCreator(UIEquipMasterPage.Creator));
		}
		instance106.RegisterPage(num106, creator106);
		UIManager instance107 = UIManager.Instance;
		int num107 = 185;
		UIBasePage.UIPageCreator creator107;
		if ((creator107 = UIProtocol.equipResetPageCreator) == null)
		{
			creator107 = (UIProtocol.equipResetPageCreator = new UIBasePage.UIPageCreator(UIEquipResetPage.Creator));
		}
		instance107.RegisterPage(num107, creator107);
		UIManager instance108 = UIManager.Instance;
		int num108 = 133;
		UIBasePage.UIPageCreator creator108;
		if ((creator108 = UIProtocol.equipChangeListPageCreator) == null)
		{
			creator108 = (UIProtocol.equipChangeListPageCreator = new UIBasePage.UIPageCreator(UIEquipChangeListPage.Creator));
		}
		instance108.RegisterPage(num108, creator108);
		UIManager instance109 = UIManager.Instance;
		int num109 = 137;
		UIBasePage.UIPageCreator creator109;
		if ((creator109 = UIProtocol.equipGetPageCreator) == null)
		{
			creator109 = (UIProtocol.equipGetPageCreator = new UIBasePage.UIPageCreator(UIEquipGetPage.Creator));
		}
		instance109.RegisterPage(num109, creator109);
		UIManager instance110 = UIManager.Instance;
		int num110 = 138;
		UIBasePage.UIPageCreator creator110;
		if ((creator110 = UIProtocol.publicFellowInfoPageCreator) == null)
		{
			creator110 = (UIProtocol.publicFellowInfoPageCreator = new UIBasePage.UIPageCreator(UIPublicFellowInfoPage.Creator));
		}
		instance110.RegisterPage(num110, creator110);
		UIManager instance111 = UIManager.Instance;
		int num111 = 139;
		UIBasePage.UIPageCreator creator111;
		if ((creator111 = UIProtocol.fellowRelationPageCreator) == null)
		{
			creator111 = (UIProtocol.fellowRelationPageCreator = new UIBasePage.UIPageCreator(UIFellowRelationPage.Creator));
		}
		instance111.RegisterPage(num111, creator111);
		UIManager instance112 = UIManager.Instance;
		int num112 = 140;
		UIBasePage.UIPageCreator creator112;
		if ((creator112 = UIProtocol.fellowRelationActivePageCreator) == null)
		{
			creator112 = (UIProtocol.fellowRelationActivePageCreator = new UIBasePage.UIPageCreator(UIFellowRelationActivePage.Creator));
		}
		instance112.RegisterPage(num112, creator112);
		UIManager instance113 = UIManager.Instance;
		int num113 = 156;
		UIBasePage.UIPageCreator creator113;
		if ((creator113 = UIProtocol.fellowRelationStarUpActivePageCreator) == null)
		{
			creator113 = (UIProtocol.fellowRelationStarUpActivePageCreator = new UIBasePage.UIPageCreator(UIFellowRelationStarUpActivePage.Creator));
		}
		instance113.RegisterPage(num113, creator113);
		UIManager instance114 = UIManager.Instance;
		// Ids 999 and 998 are registered in the same way as every other screen, with no condition
		// attached.
		int num114 = 999;
		UIBasePage.UIPageCreator creator114;
		if ((creator114 = UIProtocol.uguiTestPageCreator) == null)
		{
			creator114 = (UIProtocol.uguiTestPageCreator = new UIBasePage.UIPageCreator(UGUITestPage.Creator));
		}
		instance114.RegisterPage(num114, creator114);
		UIManager instance115 = UIManager.Instance;
		int num115 = 998;
		UIBasePage.UIPageCreator creator115;
		if ((creator115 = UIProtocol.gmPageCreator) == null)
		{
			creator115 = (UIProtocol.gmPageCreator = new UIBasePage.UIPageCreator(UIGMPage.Creator));
		}
		instance115.RegisterPage(num115, creator115);
		UIManager instance116 = UIManager.Instance;
		int num116 = 255;
		UIBasePage.UIPageCreator creator116;
		if ((creator116 = UIProtocol.signInPageCreator) == null)
		{
			creator116 = (UIProtocol.signInPageCreator = new UIBasePage.UIPageCreator(UISignInPage.Creator));
		}
		instance116.RegisterPage(num116, creator116);
		UIManager instance117 = UIManager.Instance;
		int num117 = 256;
		UIBasePage.UIPageCreator creator117;
		if ((creator117 = UIProtocol.sevenDaysActivityPageCreator) == null)
		{
			creator117 = (UIProtocol.sevenDaysActivityPageCreator = new UIBasePage.UIPageCreator(UISevenDaysActivityPage.Creator));
		}
		instance117.RegisterPage(num117, creator117);
		UIManager instance118 = UIManager.Instance;
		int num118 = 268;
		UIBasePage.UIPageCreator creator118;
		if ((creator118 = UIProtocol.thirdWeekActivityPageCreator) == null)
		{
			creator118 = (UIProtocol.thirdWeekActivityPageCreator = new UIBasePage.UIPageCreator(UIThirdWeekActivityPage.Creator));
		}
		instance118.RegisterPage(num118, creator118);
		UIManager instance119 = UIManager.Instance;
		int num119 = 269;
		UIBasePage.UIPageCreator creator119;
		if ((creator119 = UIProtocol.fourthWeekActivityPageCreator) == null)
		{
			creator119 = (UIProtocol.fourthWeekActivityPageCreator = new UIBasePage.UIPageCreator(UIFourthWeekActivityPage.Creator));
		}
		instance119.RegisterPage(num119, creator119);
		UIManager instance120 = UIManager.Instance;
		int num120 = 134;
		UIBasePage.UIPageCreator creator120;
		if ((creator120 = UIProtocol.playerChangeNamePageCreator) == null)
		{
			creator120 = (UIProtocol.playerChangeNamePageCreator = new UIBasePage.UIPageCreator(UIPlayerChangeNamePage.Creator));
		}
		instance120.RegisterPage(num120, creator120);
		UIManager instance121 = UIManager.Instance;
		int num121 = 246;
		UIBasePage.UIPageCreator creator121;
		if ((creator121 = UIProtocol.exploreCardPageCreator) == null)
		{
			creator121 = (UIProtocol.exploreCardPageCreator = new UIBasePage.UIPageCreator(UIExploreCardPage.Creator));
		}
		instance121.RegisterPage(num121, creator121);
		UIManager instance122 = UIManager.Instance;
		int num122 = 247;
		UIBasePage.UIPageCreator creator122;
		if ((creator122 = UIProtocol.exploreRepairPageCreator) == null)
		{
			creator122 = (UIProtocol.exploreRepairPageCreator = new UIBasePage.UIPageCreator(UIExploreRepairPage.Creator));
		}
		instance122.RegisterPage(num122, creator122);
		UIManager instance123 = UIManager.Instance;
		int num123 = 248;
		UIBasePage.UIPageCreator creator123;
		if ((creator123 = UIProtocol.exploreTeamPageCreator) == null)
		{
			creator123 = (UIProtocol.exploreTeamPageCreator = new UIBasePage.UIPageCreator(UIExploreTeamPage.Creator));
		}
		instance123.RegisterPage(num123, creator123);
		UIManager instance124 = UIManager.Instance;
		int num124 = 250;
		UIBasePage.UIPageCreator creator124;
		if ((creator124 = UIProtocol.friendListPageCreator) == null)
		{
			creator124 = (UIProtocol.friendListPageCreator = new UIBasePage.UIPageCreator(UIFriendListPage.Creator));
		}
		instance124.RegisterPage(num124, creator124);
		UIManager instance125 = UIManager.Instance;
		int num125 = 251;
		UIBasePage.UIPageCreator creator125;
		if ((creator125 = UIProtocol.searchFriendPageCreator) == null)
		{
			creator125 = (UIProtocol.searchFriendPageCreator = new UIBasePage.UIPageCreator(UISearchFriendPage.Creator));
		}
		instance125.RegisterPage(num125, creator125);
		UIManager instance126 = UIManager.Instance;
		int num126 = 252;
		UIBasePage.UIPageCreator creator126;
		if ((creator126 = UIProtocol.friendEnemyInfoPageCreator) == null)
		{
			creator126 = (UIProtocol.friendEnemyInfoPageCreator = new UIBasePage.UIPageCreator(UIFriendEnemyInfoPage.Creator));
		}
		instance126.RegisterPage(num126, creator126);
		UIManager instance127 = UIManager.Instance;
		int num127 = 241;
		UIBasePage.UIPageCreator creator127;
		if ((creator127 = UIProtocol.rankPageCreator) == null)
		{
			creator127 = (UIProtocol.rankPageCreator = new UIBasePage.UIPageCreator(UIRankPage.Creator));
		}
		instance127.RegisterPage(num127, creator127);
		UIManager instance128 = UIManager.Instance;
		int num128 = 242;
		UIBasePage.UIPageCreator creator128;
		if ((creator128 = UIProtocol.fightRankDetailPageCreator) == null)
		{
			creator128 = (UIProtocol.fightRankDetailPageCreator = new UIBasePage.UIPageCreator(UIFightRankDetailPage.Creator));
		}
		instance128.RegisterPage(num128, creator128);
		UIManager instance129 = UIManager.Instance;
		int num129 = 244;
		UIBasePage.UIPageCreator creator129;
		if ((creator129 = UIProtocol.fellowRankDetailPageCreator) == null)
		{
			creator129 = (UIProtocol.fellowRankDetailPageCreator = new UIBasePage.UIPageCreator(UIFellowRankDetailPage.Creator));
		}
		instance129.RegisterPage(num129, creator129);
		UIManager instance130 = UIManager.Instance;
		int num130 = 243;
		UIBasePage.UIPageCreator creator130;
		if ((creator130 = UIProtocol.guildRankDetailPageCreator) == null)
		{
			creator130 = (UIProtocol.guildRankDetailPageCreator = new UIBasePage.UIPageCreator(UIGuildRankDetailPage.Creator));
		}
		instance130.RegisterPage(num130, creator130);
		UIManager instance131 = UIManager.Instance;
		int num131 = 260;
		UIBasePage.UIPageCreator creator131;
		if ((creator131 = UIProtocol.worldExploreCreator) == null)
		{
			creator131 = (UIProtocol.worldExploreCreator = new UIBasePage.UIPageCreator(UIWorldExplore.Creator));
		}
		instance131.RegisterPage(num131, creator131);
		UIManager instance132 = UIManager.Instance;
		int num132 = 261;
		UIBasePage.UIPageCreator creator132;
		if ((creator132 = UIProtocol.worldExploreOpenChestPageCreator) == null)
		{
			creator132 = (UIProtocol.worldExploreOpenChestPageCreator = new UIBasePage.UIPageCreator(UIWorldExploreOpenChestPage.Creator));
		}
		instance132.RegisterPage(num132, creator132);
		UIManager instance133 = UIManager.Instance;
		int num133 = 270;
		UIBasePage.UIPageCreator creator133;
		if ((creator133 = UIProtocol.simpleBattleEndPageCreator) == null)
		{
			creator133 = (UIProtocol.simpleBattleEndPageCreator = new UIBasePage.UIPageCreator(UISimpleBattleEndPage.Creator));
		}
		instance133.RegisterPage(num133, creator133);
		UIManager instance134 = UIManager.Instance;
		int num134 = 262;
		UIBasePage.UIPageCreator creator134;
		if ((creator134 = UIProtocol.badgeUIPageCreator) == null)
		{
			creator134 = (UIProtocol.badgeUIPageCreator = new UIBasePage.UIPageCreator(BadgeUIPage.Creator));
		}
		instance134.RegisterPage(num134, creator134);
		UIManager instance135 = UIManager.Instance;
		int num135 = 263;
		UIBasePage.UIPageCreator creator135;
		if ((creator135 = UIProtocol.badgeCombineUIPageCreator) == null)
		{
			creator135 = (UIProtocol.badgeCombineUIPageCreator = new UIBasePage.UIPageCreator(BadgeCombineUIPage.Creator));
		}
		instance135.RegisterPage(num135, creator135);
		UIManager instance136 = UIManager.Instance;
		int num136 = 264;
		UIBasePage.UIPageCreator creator136;
		if ((creator136 = UIProtocol.badgeLogoUIPageCreator) == null)
		{
			creator136 = (UIProtocol.badgeLogoUIPageCreator = new UIBasePage.UIPageCreator(BadgeLogoUIPage.Creator));
		}
		instance136.RegisterPage(num136, creator136);
		UIManager instance137 = UIManager.Instance;
		int num137 = 232;
		UIBasePage.UIPageCreator creator137;
		if ((creator137 = UIProtocol.treasurePlayIslandUIPageCreator) == null)
		{
			creator137 = (UIProtocol.treasurePlayIslandUIPageCreator = new UIBasePage.UIPageCreator(TreasurePlayIslandUIPage.Creator));
		}
		instance137.RegisterPage(num137, creator137);
		UIManager instance138 = UIManager.Instance;
		int num138 = 233;
		UIBasePage.UIPageCreator creator138;
		if ((creator138 = UIProtocol.treasurePlayOutputUIPageCreator) == null)
		{
			creator138 = (UIProtocol.treasurePlayOutputUIPageCreator = new UIBasePage.UIPageCreator(TreasurePlayOutputUIPage.Creator));
		}
		instance138.RegisterPage(num138, creator138);
		UIManager instance139 = UIManager.Instance;
		int num139 = 300;
		UIBasePage.UIPageCreator creator139;
		if ((creator139 = UIProtocol.publicChatPageCreator) == null)
		{
			creator139 = (UIProtocol.publicChatPageCreator = new UIBasePage.UIPageCreator(UIPublicChatPage.Creator));
		}
		instance139.RegisterPage(num139, creator139);
		UIManager instance140 = UIManager.Instance;
		int num140 = 301;
		UIBasePage.UIPageCreator creator140;
		if ((creator140 = UIProtocol.viewPlayerPageCreator) == null)
		{
			creator140 = (UIProtocol.viewPlayerPageCreator = new UIBasePage.UIPageCreator(UIViewPlayerPage.Creator));
		}
		instance140.RegisterPage(num140, creator140);
		UIManager instance141 = UIManager.Instance;
		int num141 = 302;
		UIBasePage.UIPageCreator creator141;
		if ((creator141 = UIProtocol.viewFellowPageCreator) == null)
		{
			creator141 = (UIProtocol.viewFellowPageCreator = new UIBasePage.UIPageCreator(UIViewFellowPage.Creator));
		}
		instance141.RegisterPage(num141, creator141);
		UIManager instance142 = UIManager.Instance;
		int num142 = 303;
		UIBasePage.UIPageCreator creator142;
		if ((creator142 = UIProtocol.seaBattleScreenCreator) == null)
		{
			creator142 = (UIProtocol.seaBattleScreenCreator = new UIBasePage.UIPageCreator(UISeaBattleScreen.Creator));
		}
		instance142.RegisterPage(num142, creator142);
		UIManager instance143 = UIManager.Instance;
		int num143 = 304;
		UIBasePage.UIPageCreator creator143;
		if ((creator143 = UIProtocol.seaBattleVictoryPageCreator) == null)
		{
			creator143 = (UIProtocol.seaBattleVictoryPageCreator = new UIBasePage.UIPageCreator(UISeaBattleVictoryPage.Creator));
		}
		instance143.RegisterPage(num143, creator143);
		UIManager instance144 = UIManager.Instance;
		int num144 = 305;
		UIBasePage.UIPageCreator creator144;
		if ((creator144 = UIProtocol.seaBattleFailedPageCreator) == null)
		{
			creator144 = (UIProtocol.seaBattleFailedPageCreator = new UIBasePage.UIPageCreator(UISeaBattleFailedPage.Creator));
		}
		instance144.RegisterPage(num144, creator144);
		UIManager instance145 = UIManager.Instance;
		int num145 = 306;
		UIBasePage.UIPageCreator creator145;
		if ((creator145 = UIProtocol.seaBattleActivityCreator) == null)
		{
			creator145 = (UIProtocol.seaBattleActivityCreator = new UIBasePage.UIPageCreator(UISeaBattleActivity.Creator));
		}
		instance145.RegisterPage(num145, creator145);
		UIManager instance146 = UIManager.Instance;
		int num146 = 307;
		UIBasePage.UIPageCreator creator146;
		if ((creator146 = UIProtocol.seaBattleStartCombatPageCreator) == null)
		{
			creator146 = (UIProtocol.seaBattleStartCombatPageCreator = new UIBasePage.UIPageCreator(UISeaBattleStartCombatPage.Creator));
		}
		instance146.RegisterPage(num146, creator146);
		UIManager instance147 = UIManager.Instance;
		int num147 = 308;
		UIBasePage.UIPageCreator creator147;
		if ((creator147 = UIProtocol.seaBattleActivityDetailPageCreator) == null)
		{
			creator147 = (UIProtocol.seaBattleActivityDetailPageCreator = new UIBasePage.UIPageCreator(UISeaBattleActivityDetailPage.Creator));
		}
		instance147.RegisterPage(num147, creator147);
		UIManager instance148 = UIManager.Instance;
		int num148 = 309;
		UIBasePage.UIPageCreator creator148;
		if ((creator148 = UIProtocol.seaBattleCombatScreenCreator) == null)
		{
			creator148 = (UIProtocol.seaBattleCombatScreenCreator = new UIBasePage.UIPageCreator(UISeaBattleCombatScreen.Creator));
		}
		instance148.RegisterPage(num148, creator148);
		UIManager instance149 = UIManager.Instance;
		int num149 = 310;
		UIBasePage.UIPageCreator creator149;
		if ((creator149 = UIProtocol.dialogNewPageCreator) == null)
		{
			creator149 = (UIProtocol.dialogNewPageCreator = new UIBasePage.UIPageCreator(UIDialogNewPage.Creator));
		}
		instance149.RegisterPage(num149, creator149);
		UIManager instance150 = UIManager.Instance;
		int num150 = 311;
		UIBasePage.UIPageCreator creator150;
		if ((creator150 = UIProtocol.seaBattleOpenChestPageCreator) == null)
		{
			creator150 = (UIProtocol.seaBattleOpenChestPageCreator = new UIBasePage.UIPageCreator(UISeaBattleOpenChestPage.Creator));
		}
		instance150.RegisterPage(num150, creator150);
		UIManager instance151 = UIManager.Instance;
		int num151 = 341;
		UIBasePage.UIPageCreator creator151;
		if ((creator151 = UIProtocol.tipsPublicEquipInfoPageCreator) == null)
		{
			creator151 = (UIProtocol.tipsPublicEquipInfoPageCreator = new UIBasePage.UIPageCreator(UITipsPublicEquipInfoPage.Creator));
		}
		instance151.RegisterPage(num151, creator151);
		UIManager instance152 = UIManager.Instance;
		int num152 = 342;
		UIBasePage.UIPageCreator creator152;
		if ((creator152 = UIProtocol.tipsPublicGemInfoPageCreator) == null)
		{
			creator152 = (UIProtocol.tipsPublicGemInfoPageCreator = new UIBasePage.UIPageCreator(UITipsPublicGemInfoPage.Creator));
		}
		instance152.RegisterPage(num152, creator152);
		UIManager instance153 = UIManager.Instance;
		int num153 = 343;
		UIBasePage.UIPageCreator creator153;
		if ((creator153 = UIProtocol.tipsPublicShipInfoPageCreator) == null)
		{
			creator153 = (UIProtocol.tipsPublicShipInfoPageCreator = new UIBasePage.UIPageCreator(UITipsPublicShipInfoPage.Creator));
		}
		instance153.RegisterPage(num153, creator153);
		UIManager instance154 = UIManager.Instance;
		int num154 = 360;
		UIBasePage.UIPageCreator creator154;
		if ((creator154 = UIProtocol.lotteryBarViewPageCreator) == null)
		{
			creator154 = (UIProtocol.lotteryBarViewPageCreator = new UIBasePage.UIPageCreator(UILotteryBarViewPage.Creator));
		}
		instance154.RegisterPage(num154, creator154);
		UIManager instance155 = UIManager.Instance;
		int num155 = 361;
		UIBasePage.UIPageCreator creator155;
		if ((creator155 = UIProtocol.lotterySFellowPageCreator) == null)
		{
			creator155 = (UIProtocol.lotterySFellowPageCreator = new UIBasePage.UIPageCreator(UILotterySFellowPage.Creator));
		}
		instance155.RegisterPage(num155, creator155);
		UIManager instance156 = UIManager.Instance;
		int num156 = 320;
		UIBasePage.UIPageCreator creator156;
		if ((creator156 = UIProtocol.theWorldOfAdventurePageCreator) == null)
		{
			creator156 = (UIProtocol.theWorldOfAdventurePageCreator = new UIBasePage.UIPageCreator(UITheWorldOfAdventurePage.Creator));
		}
		instance156.RegisterPage(num156, creator156);
		UIManager instance157 = UIManager.Instance;
		int num157 = 321;
		UIBasePage.UIPageCreator creator157;
		if ((creator157 = UIProtocol.adventureDetailPageCreator) == null)
		{
			creator157 = (UIProtocol.adventureDetailPageCreator = new UIBasePage.UIPageCreator(UIAdventureDetailPage.Creator));
		}
		instance157.RegisterPage(num157, creator157);
		UIManager instance158 = UIManager.Instance;
		int num158 = 323;
		UIBasePage.UIPageCreator creator158;
		if ((creator158 = UIProtocol.adventureVictoryPageCreator) == null)
		{
			creator158 = (UIProtocol.adventureVictoryPageCreator = new UIBasePage.UIPageCreator(UIAdventureVictoryPage.Creator));
		}
		instance158.RegisterPage(num158, creator158);
		UIManager instance159 = UIManager.Instance;
		int num159 = 322;
		UIBasePage.UIPageCreator creator159;
		if ((creator159 = UIProtocol.adventurePopGetPageCreator) == null)
		{
			creator159 = (UIProtocol.adventurePopGetPageCreator = new UIBasePage.UIPageCreator(UIAdventurePopGetPage.Creator));
		}
		instance159.RegisterPage(num159, creator159);
		UIManager instance160 = UIManager.Instance;
		int num160 = 324;
		UIBasePage.UIPageCreator creator160;
		if ((creator160 = UIProtocol.adventureRankPageCreator) == null)
		{
			creator160 = (UIProtocol.adventureRankPageCreator = new UIBasePage.UIPageCreator(UIAdventureRankPage.Creator));
		}
		instance160.RegisterPage(num160, creator160);
		UIManager instance161 = UIManager.Instance;
		int num161 = 362;
		UIBasePage.UIPageCreator creator161;
		if ((creator161 = UIProtocol.treasureShipGameCreator) == null)
		{
			creator161 = (UIProtocol.treasureShipGameCreator = new UIBasePage.UIPageCreator(UITreasureShipGame.Creator));
		}
		instance161.RegisterPage(num161, creator161);
		UIManager instance162 = UIManager.Instance;
		int num162 = 363;
		UIBasePage.UIPageCreator creator162;
		if ((creator162 = UIProtocol.equipInfoNewPageCreator) == null)
		{
			creator162 = (UIProtocol.equipInfoNewPageCreator = new UIBasePage.UIPageCreator(UIEquipInfoNewPage.Creator));
		}
		instance162.RegisterPage(num162, creator162);
		UIManager instance163 = UIManager.Instance;
		int num163 = 364;
		UIBasePage.UIPageCreator creator163;
		if ((creator163 = UIProtocol.adventureShopPageCreator) == null)
		{
			creator163 = (UIProtocol.adventureShopPageCreator = new UIBasePage.UIPageCreator(UIAdventureShopPage.Creator));
		}
		instance163.RegisterPage(num163, creator163);
		UIManager instance164 = UIManager.Instance;
		int num164 = 365;
		UIBasePage.UIPageCreator creator164;
		if ((creator164 = UIProtocol.partyDayActivityPageCreator) == null)
		{
			creator164 = (UIProtocol.partyDayActivityPageCreator = new UIBasePage.UIPageCreator(UIPartyDayActivityPage.Creator));
		}
		instance164.RegisterPage(num164, creator164);
		UIManager instance165 = UIManager.Instance;
		int num165 = 366;
		UIBasePage.UIPageCreator creator165;
		if ((creator165 = UIProtocol.masterLevelUpPageCreator) == null)
		{
			creator165 = (UIProtocol.masterLevelUpPageCreator = new UIBasePage.UIPageCreator(UIMasterLevelUpPage.Creator));
		}
		instance165.RegisterPage(num165, creator165);
		UIManager instance166 = UIManager.Instance;
		int num166 = 272;
		UIBasePage.UIPageCreator creator166;
		if ((creator166 = UIProtocol.trainMasterLevelUpPageCreator) == null)
		{
			creator166 = (UIProtocol.trainMasterLevelUpPageCreator = new UIBasePage.UIPageCreator(UITrainMasterLevelUpPage.Creator));
		}
		instance166.RegisterPage(num166, creator166);
		UIManager instance167 = UIManager.Instance;
		int num167 = 273;
		UIBasePage.UIPageCreator creator167;
		if ((creator167 = UIProtocol.starMasterLevelUpPageCreator) == null)
		{
			creator167 = (UIProtocol.starMasterLevelUpPageCreator = new UIBasePage.UIPageCreator(UIStarMasterLevelUpPage.Creator));
		}
		instance167.RegisterPage(num167, creator167);
		UIManager instance168 = UIManager.Instance;
		int num168 = 265;
		UIBasePage.UIPageCreator creator168;
		if ((creator168 = UIProtocol.badgeDetailUIPageCreator) == null)
		{
			creator168 = (UIProtocol.badgeDetailUIPageCreator = new UIBasePage.UIPageCreator(BadgeDetailUIPage.Creator));
		}
		instance168.RegisterPage(num168, creator168);
		UIManager instance169 = UIManager.Instance;
		int num169 = 266;
		UIBasePage.UIPageCreator creator169;
		if ((creator169 = UIProtocol.badgePicUIPageCreator) == null)
		{
			creator169 = (UIProtocol.badgePicUIPageCreator = new UIBasePage.UIPageCreator(BadgePicUIPage.Creator));
		}
		instance169.RegisterPage(num169, creator169);
		UIManager instance170 = UIManager.Instance;
		int num170 = 267;
		UIBasePage.UIPageCreator creator170;
		if ((creator170 = UIProtocol.badgeInfoUIPageCreator) == null)
		{
			creator170 = (UIProtocol.badgeInfoUIPageCreator = new UIBasePage.UIPageCreator(BadgeInfoUIPage.Creator));
		}
		instance170.RegisterPage(num170, creator170);
		UIManager instance171 = UIManager.Instance;
		int num171 = 344;
		UIBasePage.UIPageCreator creator171;
		if ((creator171 = UIProtocol.tipsPublicBadgeInfoPageCreator) == null)
		{
			creator171 = (UIProtocol.tipsPublicBadgeInfoPageCreator = new UIBasePage.UIPageCreator(UITipsPublicBadgeInfoPage.Creator));
		}
		instance171.RegisterPage(num171, creator171);
		UIManager instance172 = UIManager.Instance;
		int num172 = 259;
		UIBasePage.UIPageCreator creator172;
		if ((creator172 = UIProtocol.randomBoxPageCreator) == null)
		{
			creator172 = (UIProtocol.randomBoxPageCreator = new UIBasePage.UIPageCreator(UIRandomBoxPage.Creator));
		}
		instance172.RegisterPage(num172, creator172);
		UIManager instance173 = UIManager.Instance;
		int num173 = 253;
		UIBasePage.UIPageCreator creator173;
		if ((creator173 = UIProtocol.selectiveBoxPageCreator) == null)
		{
			creator173 = (UIProtocol.selectiveBoxPageCreator = new UIBasePage.UIPageCreator(UISelectiveBoxPage.Creator));
		}
		instance173.RegisterPage(num173, creator173);
		UIManager instance174 = UIManager.Instance;
		int num174 = 89771;
		UIBasePage.UIPageCreator creator174;
		if ((creator174 = UIProtocol.selectiveBoxQuickPageCreator) == null)
		{
			creator174 = (UIProtocol.selectiveBoxQuickPageCreator = new UIBasePage.UIPageCreator(UISelectiveBoxQuickPage.Creator));
		}
		instance174.RegisterPage(num174, creator174);
		UIManager instance175 = UIManager.Instance;
		int num175 = 184;
		UIBasePage.UIPageCreator creator175;
		if ((creator175 = UIProtocol.starAndTrainingMasterInfoPageCreator) == null)
		{
			creator175 = (UIProtocol.starAndTrainingMasterInfoPageCreator = new UIBasePage.UIPageCreator(UIStarAndTrainingMasterInfoPage.Creator));
		}
		instance175.RegisterPage(num175, creator175);
		UIManager instance176 = UIManager.Instance;
		int num176 = 271;
		UIBasePage.UIPageCreator creator176;
		if ((creator176 = UIProtocol.adjutantAppointmentInfoPageCreator) == null)
		{
			creator176 = (UIProtocol.adjutantAppointmentInfoPageCreator = new UIBasePage.UIPageCreator(UIAdjutantAppointmentInfoPage.Creator));
		}
		instance176.RegisterPage(num176, creator176);
		UIManager instance177 = UIManager.Instance;
		int num177 = 274;
		UIBasePage.UIPageCreator creator177;
		if ((creator177 = UIProtocol.expeditionChooseBattlefieldPageCreator) == null)
		{
			creator177 = (UIProtocol.expeditionChooseBattlefieldPageCreator = new UIBasePage.UIPageCreator(UIExpeditionChooseBattlefieldPage.Creator));
		}
		instance177.RegisterPage(num177, creator177);
		UIManager instance178 = UIManager.Instance;
		int num178 = 275;
		UIBasePage.UIPageCreator creator178;
		if ((creator178 = UIProtocol.expeditionChooseShipPageCreator) == null)
		{
			creator178 = (UIProtocol.expeditionChooseShipPageCreator = new UIBasePage.UIPageCreator(UIExpeditionChooseShipPage.Creator));
		}
		instance178.RegisterPage(num178, creator178);
		UIManager instance179 = UIManager.Instance;
		int num179 = 276;
		UIBasePage.UIPageCreator creator179;
		if ((creator179 = UIProtocol.expeditionSceneEndPageCreator) == null)
		{
			creator179 = (UIProtocol.expeditionSceneEndPageCreator = new UIBasePage.UIPageCreator(UIExpeditionSceneEndPage.Creator));
		}
		instance179.RegisterPage(num179, creator179);
		UIManager instance180 = UIManager.Instance;
		int num180 = 380;
		UIBasePage.UIPageCreator creator180;
		if ((creator180 = UIProtocol.sailingRankPageCreator) == null)
		{
			creator180 = (UIProtocol.sailingRankPageCreator = new UIBasePage.UIPageCreator(UISailingRankPage.Creator));
		}
		instance180.RegisterPage(num180, creator180);
		UIManager instance181 = UIManager.Instance;
		int num181 = 381;
		UIBasePage.UIPageCreator creator181;
		if ((creator181 = UIProtocol.sailingBattleEndPageCreator) == null)
		{
			creator181 = (UIProtocol.sailingBattleEndPageCreator = new UIBasePage.UIPageCreator(UISailingBattleEndPage.Creator));
		}
		instance181.RegisterPage(num181, creator181);
		UIManager instance182 = UIManager.Instance;
		int num182 = 382;
		UIBasePage.UIPageCreator creator182;
		if ((creator182 = UIProtocol.sailingRankRewardRulePageCreator) == null)
		{
			creator182 = (UIProtocol.sailingRankRewardRulePageCreator = new UIBasePage.UIPageCreator(UISailingRankRewardRulePage.Creator));
		}
		instance182.RegisterPage(num182, creator182);
		UIManager instance183 = UIManager.Instance;
		int num183 = 383;
		UIBasePage.UIPageCreator creator183;
		if ((creator183 = UIProtocol.sailingEnermyPageCreator) == null)
		{
			creator183 = (UIProtocol.sailingEnermyPageCreator = new UIBasePage.UIPageCreator(UISailingEnermyPage.Creator));
		}
		instance183.RegisterPage(num183, creator183);
		UIManager instance184 = UIManager.Instance;
		int num184 = 277;
		UIBasePage.UIPageCreator creator184;
		if ((creator184 = UIProtocol.crossServiceResourceDifficultyPageCreator) == null)
		{
			creator184 = (UIProtocol.crossServiceResourceDifficultyPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceDifficultyPage.Creator));
		}
		instance184.RegisterPage(num184, creator184);
		UIManager instance185 = UIManager.Instance;
		int num185 = 278;
		UIBasePage.UIPageCreator creator185;
		if ((creator185 = UIProtocol.crossServiceResourceScoreRankPageCreator) == null)
		{
			creator185 = (UIProtocol.crossServiceResourceScoreRankPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceScoreRankPage.Creator));
		}
		instance185.RegisterPage(num185, creator185);
		UIManager instance186 = UIManager.Instance;
		int num186 = 282;
		UIBasePage.UIPageCreator creator186;
		if ((creator186 = UIProtocol.crossServiceResourceScoreRankRewardPageCreator) == null)
		{
			creator186 = (UIProtocol.crossServiceResourceScoreRankRewardPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceScoreRankRewardPage.Creator));
		}
		instance186.RegisterPage(num186, creator186);
		UIManager instance187 = UIManager.Instance;
		int num187 = 279;
		UIBasePage.UIPageCreator creator187;
		if ((creator187 = UIProtocol.crossServiceResourceBattlefieldReportPageCreator) == null)
		{
			creator187 = (UIProtocol.crossServiceResourceBattlefieldReportPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceBattlefieldReportPage.Creator));
		}
		instance187.RegisterPage(num187, creator187);
		UIManager instance188 = UIManager.Instance;
		int num188 = 280;
		UIBasePage.UIPageCreator creator188;
		if ((creator188 = UIProtocol.crossServiceResourceSeaPageCreator) == null)
		{
			creator188 = (UIProtocol.crossServiceResourceSeaPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceSeaPage.Creator));
		}
		instance188.RegisterPage(num188, creator188);
		UIManager instance189 = UIManager.Instance;
		int num189 = 281;
		UIBasePage.UIPageCreator creator189;
		if ((creator189 = UIProtocol.crossServiceResourceShipInfoPageCreator) == null)
		{
			creator189 = (UIProtocol.crossServiceResourceShipInfoPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceShipInfoPage.Creator));
		}
		instance189.RegisterPage(num189, creator189);
		UIManager instance190 = UIManager.Instance;
		int num190 = 283;
		UIBasePage.UIPageCreator creator190;
		if ((creator190 = UIProtocol.publicEnemyInfoPageCreator) == null)
		{
			creator190 = (UIProtocol.publicEnemyInfoPageCreator = new UIBasePage.UIPageCreator(UIPublicEnemyInfoPage.Creator));
		}
		instance190.RegisterPage(num190, creator190);
		UIManager instance191 = UIManager.Instance;
		int num191 = 284;
		UIBasePage.UIPageCreator creator191;
		if ((creator191 = UIProtocol.equipChooseCrystalPageCreator) == null)
		{
			creator191 = (UIProtocol.equipChooseCrystalPageCreator = new UIBasePage.UIPageCreator(UIEquipChooseCrystalPage.Creator));
		}
		instance191.RegisterPage(num191, creator191);
		UIManager instance192 = UIManager.Instance;
		int num192 = 285;
		UIBasePage.UIPageCreator creator192;
		if ((creator192 = UIProtocol.equipCrystalCombinePageCreator) == null)
		{
			creator192 = (UIProtocol.equipCrystalCombinePageCreator = new UIBasePage.UIPageCreator(UIEquipCrystalCombinePage.Creator));
		}
		instance192.RegisterPage(num192, creator192);
		UIManager instance193 = UIManager.Instance;
		int num193 = 286;
		UIBasePage.UIPageCreator creator193;
		if ((creator193 = UIProtocol.selectConsumeEquipPageCreator) == null)
		{
			creator193 = (UIProtocol.selectConsumeEquipPageCreator = new UIBasePage.UIPageCreator(UISelectConsumeEquipPage.Creator));
		}
		instance193.RegisterPage(num193, creator193);
		UIManager instance194 = UIManager.Instance;
		int num194 = 187;
		UIBasePage.UIPageCreator creator194;
		if ((creator194 = UIProtocol.mysteryPubPageCreator) == null)
		{
			creator194 = (UIProtocol.mysteryPubPageCreator = new UIBasePage.UIPageCreator(UIMysteryPubPage.Creator));
		}
		instance194.RegisterPage(num194, creator194);
		UIManager instance195 = UIManager.Instance;
		int num195 = 359;
		UIBasePage.UIPageCreator creator195;
		if ((creator195 = UIProtocol.activityLotteryBarViewPageCreator) == null)
		{
			creator195 = (UIProtocol.activityLotteryBarViewPageCreator = new UIBasePage.UIPageCreator(UIActivityLotteryBarViewPage.Creator));
		}
		instance195.RegisterPage(num195, creator195);
		UIManager instance196 = UIManager.Instance;
		int num196 = 358;
		UIBasePage.UIPageCreator creator196;
		if ((creator196 = UIProtocol.activityLotterySFellowPageCreator) == null)
		{
			creator196 = (UIProtocol.activityLotterySFellowPageCreator = new UIBasePage.UIPageCreator(UIActivityLotterySFellowPage.Creator));
		}
		instance196.RegisterPage(num196, creator196);
		UIManager instance197 = UIManager.Instance;
		int num197 = 357;
		UIBasePage.UIPageCreator creator197;
		if ((creator197 = UIProtocol.mysteryPubScoreRankPageCreator) == null)
		{
			creator197 = (UIProtocol.mysteryPubScoreRankPageCreator = new UIBasePage.UIPageCreator(UIMysteryPubScoreRankPage.Creator));
		}
		instance197.RegisterPage(num197, creator197);
		UIManager instance198 = UIManager.Instance;
		int num198 = 188;
		UIBasePage.UIPageCreator creator198;
		if ((creator198 = UIProtocol.equipPubPageCreator) == null)
		{
			creator198 = (UIProtocol.equipPubPageCreator = new UIBasePage.UIPageCreator(UIEquipPubPage.Creator));
		}
		instance198.RegisterPage(num198, creator198);
		UIManager instance199 = UIManager.Instance;
		int num199 = 356;
		UIBasePage.UIPageCreator creator199;
		if ((creator199 = UIProtocol.equipLotteryBarViewPageCreator) == null)
		{
			creator199 = (UIProtocol.equipLotteryBarViewPageCreator = new UIBasePage.UIPageCreator(UIEquipLotteryBarViewPage.Creator));
		}
		instance199.RegisterPage(num199, creator199);
		UIManager instance200 = UIManager.Instance;
		int num200 = 355;
		UIBasePage.UIPageCreator creator200;
		if ((creator200 = UIProtocol.equipLotterySFellowPageCreator) == null)
		{
			creator200 = (UIProtocol.equipLotterySFellowPageCreator = new UIBasePage.UIPageCreator(UIEquipLotterySFellowPage.Creator));
		}
		instance200.RegisterPage(num200, creator200);
		UIManager instance201 = UIManager.Instance;
		int num201 = 189;
		UIBasePage.UIPageCreator creator201;
		if ((creator201 = UIProtocol.equipGetScrollPageCreator) == null)
		{
			creator201 = (UIProtocol.equipGetScrollPageCreator = new UIBasePage.UIPageCreator(UIEquipGetScrollPage.Creator));
		}
		instance201.RegisterPage(num201, creator201);
		UIManager instance202 = UIManager.Instance;
		int num202 = 384;
		UIBasePage.UIPageCreator creator202;
		if ((creator202 = UIProtocol.popupRankRewardListPageCreator) == null)
		{
			creator202 = (UIProtocol.popupRankRewardListPageCreator = new UIBasePage.UIPageCreator(UIPopupRankRewardListPage.Creator));
		}
		instance202.RegisterPage(num202, creator202);
		UIManager instance203 = UIManager.Instance;
		int num203 = 385;
		UIBasePage.UIPageCreator creator203;
		if ((creator203 = UIProtocol.xiaoWoPageCreator) == null)
		{
			creator203 = (UIProtocol.xiaoWoPageCreator = new UIBasePage.UIPageCreator(UIXiaoWoPage.Creator));
		}
		instance203.RegisterPage(num203, creator203);
		UIManager instance204 = UIManager.Instance;
		int num204 = 386;
		UIBasePage.UIPageCreator creator204;
		if ((creator204 = UIProtocol.userSummaryPageCreator) == null)
		{
			creator204 = (UIProtocol.userSummaryPageCreator = new UIBasePage.UIPageCreator(UIUserSummaryPage.Creator));
		}
		instance204.RegisterPage(num204, creator204);
		UIManager instance205 = UIManager.Instance;
		// Ids 1000, 1001 and 1002 are mixed in between entries in the 380s. Only the id value
		// matters here, not where the entry sits in the list.
		int num205 = 1000;
		UIBasePage.UIPageCreator creator205;
		if ((creator205 = UIProtocol.hornPageCreator) == null)
		{
			creator205 = (UIProtocol.hornPageCreator = new UIBasePage.UIPageCreator(UIHornPage.Creator));
		}
		instance205.RegisterPage(num205, creator205);
		UIManager instance206 = UIManager.Instance;
		int num206 = 387;
		UIBasePage.UIPageCreator creator206;
		if ((creator206 = UIProtocol.relicFightPageCreator) == null)
		{
			creator206 = (UIProtocol.relicFightPageCreator = new UIBasePage.UIPageCreator(UIRelicFightPage.Creator));
		}
		instance206.RegisterPage(num206, creator206);
		UIManager instance207 = UIManager.Instance;
		int num207 = 388;
		UIBasePage.UIPageCreator creator207;
		if ((creator207 = UIProtocol.relicFightResultPageCreator) == null)
		{
			creator207 = (UIProtocol.relicFightResultPageCreator = new UIBasePage.UIPageCreator(UIRelicFightResultPage.Creator));
		}
		instance207.RegisterPage(num207, creator207);
		UIManager instance208 = UIManager.Instance;
		int num208 = 1001;
		UIBasePage.UIPageCreator creator208;
		if ((creator208 = UIProtocol.dalmCardPopupGetPageCreator) == null)
		{
			creator208 = (UIProtocol.dalmCardPopupGetPageCreator = new UIBasePage.UIPageCreator(UIDalmCardPopupGetPage.Creator));
		}
		instance208.RegisterPage(num208, creator208);
		UIManager instance209 = UIManager.Instance;
		int num209 = 1002;
		UIBasePage.UIPageCreator creator209;
		if ((creator209 = UIProtocol.newDalmCardRoleCreator) == null)
		{
			creator209 = (UIProtocol.newDalmCardRoleCreator = new UIBasePage.UIPageCreator(UINewDalmCardRole.Creator));
		}
		instance209.RegisterPage(num209, creator209);
		UIManager instance210 = UIManager.Instance;
		int num210 = 389;
		UIBasePage.UIPageCreator creator210;
		if ((creator210 = UIProtocol.relicBattleKillAndHonorRankPageCreator) == null)
		{
			creator210 = (UIProtocol.relicBattleKillAndHonorRankPageCreator = new UIBasePage.UIPageCreator(UIRelicBattleKillAndHonorRankPage.Creator));
		}
		instance210.RegisterPage(num210, creator210);
		UIManager instance211 = UIManager.Instance;
		int num211 = 392;
		UIBasePage.UIPageCreator creator211;
		if ((creator211 = UIProtocol.relicWarPageCreator) == null)
		{
			creator211 = (UIProtocol.relicWarPageCreator = new UIBasePage.UIPageCreator(UIRelicWarPage.Creator));
		}
		instance211.RegisterPage(num211, creator211);
		UIManager instance212 = UIManager.Instance;
		int num212 = 393;
		UIBasePage.UIPageCreator creator212;
		if ((creator212 = UIProtocol.relicsInformationPageCreator) == null)
		{
			creator212 = (UIProtocol.relicsInformationPageCreator = new UIBasePage.UIPageCreator(UIRelicsInformationPage.Creator));
		}
		instance212.RegisterPage(num212, creator212);
		UIManager instance213 = UIManager.Instance;
		int num213 = 394;
		UIBasePage.UIPageCreator creator213;
		if ((creator213 = UIProtocol.relicsWarRewardPageCreator) == null)
		{
			creator213 = (UIProtocol.relicsWarRewardPageCreator = new UIBasePage.UIPageCreator(UIRelicsWarRewardPage.Creator));
		}
		instance213.RegisterPage(num213, creator213);
		UIManager instance214 = UIManager.Instance;
		int num214 = 395;
		UIBasePage.UIPageCreator creator214;
		if ((creator214 = UIProtocol.relicBattleReportPageCreator) == null)
		{
			creator214 = (UIProtocol.relicBattleReportPageCreator = new UIBasePage.UIPageCreator(UIRelicBattleReportPage.Creator));
		}
		instance214.RegisterPage(num214, creator214);
	}
}
