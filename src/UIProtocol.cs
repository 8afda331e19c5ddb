/// <summary>
/// Registers one page-creation delegate per page id with the UI manager, so that each id is tied to
/// a page type's Creator member. RegisterUIPages returns at once when UIManager.Instance is null.
/// Otherwise it runs a fixed sequence of blocks. Each block takes the delegate cached in its own
/// private static field, or builds it and caches it there when the field is still null, then passes
/// it to RegisterPage with one id. Those static fields are the only state and every call shares
/// them, so a repeated call hands RegisterPage the same delegate objects rather than new ones.
/// Creator members are only wrapped here, never invoked.
/// </summary>
public class UIProtocol
{
	/// <summary>
	/// Caches the loading-screen delegate. This is the one field whose delegate is passed to
	/// RegisterPage twice in a call, first under PAGE_ID_LOADINGSCREEN and then under 603, so both
	/// ids receive the same object.
	/// </summary>
	private static UIBasePage.UIPageCreator loadingScreenCreator;
	/// <summary>
	/// Like each field in this list, this one is private and static, and only its own block in
	/// RegisterUIPages touches it. It stays null until the first call that gets past the
	/// UIManager.Instance check. From then on it holds the same delegate, because no code in the
	/// class sets any of these fields back to null.
	/// </summary>
	private static UIBasePage.UIPageCreator storyLoadingScreenCreator;
	private static UIBasePage.UIPageCreator serverListCreator;
	private static UIBasePage.UIPageCreator battleScreenCreator;
	private static UIBasePage.UIPageCreator battleVictoryPageCreator;
	private static UIBasePage.UIPageCreator battleDataPageCreator;
	/// <summary>
	/// Backs UIGuildBattleEndPage, which is registered under PAGE_ID_GUILDBATTLE_RESULT.
	/// guildBattleResultPageCreator further down backs a different class under the separate
	/// constant PAGE_GUILD_BATTLE_RESULT. Do not swap the two fields when editing either block.
	/// </summary>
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
	/// <summary>
	/// First of three fields that all wrap UIResourceDungeonVictoryPage.Creator. This one backs
	/// PAGE_ID_RESOURCE_DUNGEON_VICTORY, and the fields with the 2 and 3 suffixes back the magic
	/// and gold clash victory ids.
	/// </summary>
	private static UIBasePage.UIPageCreator resourceDungeonVictoryPageCreator;
	private static UIBasePage.UIPageCreator magicClashDungeonPageCreator;
	private static UIBasePage.UIPageCreator goldClashDungeonPageCreator;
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
	/// Sets nothing. Every field is static, so an instance carries no state, and registration runs
	/// through the static RegisterUIPages alone, whether or not any instance exists.
	/// </summary>
	public UIProtocol()
	{
	}

	/// <summary>
	/// No page is registered unless UIManager.Instance is available when this is called. Calling it
	/// again creates no new delegates, since each field is filled only while it is null. It does
	/// pass every id to RegisterPage again, with whatever effect RegisterPage has on an id it
	/// already holds.
	/// </summary>
	public static void RegisterUIPages()
	{
		// The guard covers only the moment of entry. The blocks below assume UIManager.Instance
		// stays non-null for the rest of the method.
		if (UIManager.Instance == null)
		{
			// Returning here creates no field and registers nothing. A later call, made once a
			// UIManager exists, then does the whole job from the first block onward and builds
			// every delegate at that point.
			return;
		}
		
		// Each block's RegisterPage call reads UIManager.Instance again rather than reusing the
		// instance checked above.
		// This is the pattern used by every block: take the cached delegate or, when the field is
		// null, create it and store it in the same expression, then register it under the block's
		// id.
		UIBasePage.UIPageCreator creator;
		// Traced: on the first call that reaches this line, loadingScreenCreator is null, so the
		// body runs, a new delegate wrapping UILoadingScreen.Creator is stored, and creator holds
		// it. On a second call the field is already set, the body is skipped, and creator is that
		// very object again.
		if ((creator = UIProtocol.loadingScreenCreator) == null)
		{
			// The value of the assignment is the delegate just stored, so the local and the field
			// refer to one object, and both RegisterPage calls below hand out the cached instance.
			creator = (UIProtocol.loadingScreenCreator = new UIBasePage.UIPageCreator(UILoadingScreen.Creator));
		}
		// PAGE_ID_LOADINGSCREEN is registered before the second id, and both use the delegate held
		// in creator. No separate field exists for the second registration, so it cannot drift
		// from this one.
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_LOADINGSCREEN, creator);
		// 603: the same loading screen, as the battle's and sea battle's way back open it.
		UIManager.Instance.RegisterPage(603, creator);
		// The story loading screen keeps its own field and delegate, apart from the loading screen
		// above. Editing either block leaves the other's cached object and ids unchanged.
		UIBasePage.UIPageCreator creator2;
		if ((creator2 = UIProtocol.storyLoadingScreenCreator) == null)
		{
			creator2 = (UIProtocol.storyLoadingScreenCreator = new UIBasePage.UIPageCreator(UIStoryLoadingScreen.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_STORY_LOADING_SCREEN, creator2);
		// If a block's if test read another block's field, its id would receive that other page's
		// delegate once that field was filled. Here the server-list test reads serverListCreator
		// and its body assigns the same field, and that is what keeps the id tied to
		// UIServerList.Creator.
		UIBasePage.UIPageCreator creator3;
		if ((creator3 = UIProtocol.serverListCreator) == null)
		{
			creator3 = (UIProtocol.serverListCreator = new UIBasePage.UIPageCreator(UIServerList.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SERVER_LIST, creator3);
		// The battle screen, victory, data, guild battle end and lose pages are registered in that
		// order. Each block depends only on its own field, so reordering them changes only the
		// order of the RegisterPage calls, not which delegate an id gets.
		UIBasePage.UIPageCreator creator4;
		if ((creator4 = UIProtocol.battleScreenCreator) == null)
		{
			creator4 = (UIProtocol.battleScreenCreator = new UIBasePage.UIPageCreator(UIBattleScreen.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BATTLESCREEN, creator4);
		UIBasePage.UIPageCreator creator5;
		if ((creator5 = UIProtocol.battleVictoryPageCreator) == null)
		{
			creator5 = (UIProtocol.battleVictoryPageCreator = new UIBasePage.UIPageCreator(UIBattleVictoryPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BATTLEVICTORYPAGE, creator5);
		// UIBattleDataPage is bound to PAGE_ID_BATTLE_DATA_PAGE. Like its neighbours, the block
		// builds a delegate only while battleDataPageCreator is null, so the Creator reference is
		// bound at most once while the field stays set.
		UIBasePage.UIPageCreator creator6;
		if ((creator6 = UIProtocol.battleDataPageCreator) == null)
		{
			creator6 = (UIProtocol.battleDataPageCreator = new UIBasePage.UIPageCreator(UIBattleDataPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BATTLE_DATA_PAGE, creator6);
		UIBasePage.UIPageCreator creator7;
		if ((creator7 = UIProtocol.guildBattleEndPageCreator) == null)
		{
			creator7 = (UIProtocol.guildBattleEndPageCreator = new UIBasePage.UIPageCreator(UIGuildBattleEndPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILDBATTLE_RESULT, creator7);
		// The lose page's constant is PAGE_ID_BATTLELOSTPAGE and the class is UIBattleLosePage.
		// Nothing here derives one name from the other, so the pairing exists only in this
		// RegisterPage call.
		UIBasePage.UIPageCreator creator8;
		if ((creator8 = UIProtocol.battleLosePageCreator) == null)
		{
			creator8 = (UIProtocol.battleLosePageCreator = new UIBasePage.UIPageCreator(UIBattleLosePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BATTLELOSTPAGE, creator8);
		// Every block runs on each call that passes the guard, so all fields are filled during the
		// first such call. If a block threw partway, the fields filled before it would stay set,
		// and the rest would be filled on the next call that gets that far.
		UIBasePage.UIPageCreator creator9;
		if ((creator9 = UIProtocol.inventoryPageCreator) == null)
		{
			creator9 = (UIProtocol.inventoryPageCreator = new UIBasePage.UIPageCreator(UIInventoryPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_INVENTORY, creator9);
		UIBasePage.UIPageCreator creator10;
		if ((creator10 = UIProtocol.tempInventoryPageCreator) == null)
		{
			creator10 = (UIProtocol.tempInventoryPageCreator = new UIBasePage.UIPageCreator(UITempInventoryPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_TEMP_INVENTORY, creator10);
		// UIFellowListPage registers under the bare PAGE_ID_FELLOW. The fellow detail, info,
		// change and reset pages each receive their own suffixed id from separate blocks below, so
		// this id maps only to the list page.
		UIBasePage.UIPageCreator creator11;
		if ((creator11 = UIProtocol.fellowListPageCreator) == null)
		{
			creator11 = (UIProtocol.fellowListPageCreator = new UIBasePage.UIPageCreator(UIFellowListPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FELLOW, creator11);
		// UIDrawCardPage and UINewShopPage get PAGE_ID_DRAW_CARD and PAGE_ID_SHOP. No other block
		// in this method registers a class under PAGE_ID_SHOP. The gold-selling and adventure
		// shops use distinct ids of their own.
		UIBasePage.UIPageCreator creator12;
		if ((creator12 = UIProtocol.drawCardPageCreator) == null)
		{
			creator12 = (UIProtocol.drawCardPageCreator = new UIBasePage.UIPageCreator(UIDrawCardPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_DRAW_CARD, creator12);
		UIBasePage.UIPageCreator creator13;
		if ((creator13 = UIProtocol.newShopPageCreator) == null)
		{
			creator13 = (UIProtocol.newShopPageCreator = new UIBasePage.UIPageCreator(UINewShopPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SHOP, creator13);
		// UIDungeonChoosePage is bound to PAGE_ID_DUNGEON_SCENE and UITeamChoosePage to
		// PAGE_ID_DUNGEON_SELECT_TEAM. The PvP team selection is a separate class,
		// DungeonStartPagePVP, registered later under PAGE_ID_DUNGEON_SELECT_TEAM_PVP with its own
		// field.
		UIBasePage.UIPageCreator creator14;
		if ((creator14 = UIProtocol.dungeonChoosePageCreator) == null)
		{
			creator14 = (UIProtocol.dungeonChoosePageCreator = new UIBasePage.UIPageCreator(UIDungeonChoosePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, creator14);
		UIBasePage.UIPageCreator creator15;
		if ((creator15 = UIProtocol.teamChoosePageCreator) == null)
		{
			creator15 = (UIProtocol.teamChoosePageCreator = new UIBasePage.UIPageCreator(UITeamChoosePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, creator15);
		UIBasePage.UIPageCreator creator16;
		if ((creator16 = UIProtocol.fellowChangePageCreator) == null)
		{
			creator16 = (UIProtocol.fellowChangePageCreator = new UIBasePage.UIPageCreator(UIFellowChangePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FELLOW_CHANGE, creator16);
		// UITeamPrefabPage is registered under PAGE_ID_FELLOW_PREFAB, so the wording of the id and
		// the class differ. To find which class an id leads to, search for the constant in this
		// method.
		UIBasePage.UIPageCreator creator17;
		if ((creator17 = UIProtocol.teamPrefabPageCreator) == null)
		{
			creator17 = (UIProtocol.teamPrefabPageCreator = new UIBasePage.UIPageCreator(UITeamPrefabPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FELLOW_PREFAB, creator17);
		// The gem, book and family pages start here. Each delegate is built from its page type's
		// Creator member by name at compile time, so removing or renaming that member stops this
		// file from compiling at its block rather than failing when RegisterPage runs.
		UIBasePage.UIPageCreator creator18;
		if ((creator18 = UIProtocol.gemListPageCreator) == null)
		{
			creator18 = (UIProtocol.gemListPageCreator = new UIBasePage.UIPageCreator(UIGemListPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GEMLIST, creator18);
		UIBasePage.UIPageCreator creator19;
		if ((creator19 = UIProtocol.bookPageCreator) == null)
		{
			creator19 = (UIProtocol.bookPageCreator = new UIBasePage.UIPageCreator(UIBookPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BOOK, creator19);
		UIBasePage.UIPageCreator creator20;
		if ((creator20 = UIProtocol.bookInfoPageCreator) == null)
		{
			creator20 = (UIProtocol.bookInfoPageCreator = new UIBasePage.UIPageCreator(UIBookInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BOOK_INFO, creator20);
		UIBasePage.UIPageCreator creator21;
		if ((creator21 = UIProtocol.wholeFamilyPageCreator) == null)
		{
			creator21 = (UIProtocol.wholeFamilyPageCreator = new UIBasePage.UIPageCreator(UIWholeFamilyPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_WHOLE_FAMILY, creator21);
		UIBasePage.UIPageCreator creator22;
		if ((creator22 = UIProtocol.bookBuffActivePageCreator) == null)
		{
			creator22 = (UIProtocol.bookBuffActivePageCreator = new UIBasePage.UIPageCreator(UIBookBuffActivePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BOOK_BUFF_ACTIVE, creator22);
		// The world-explore quick-check page is registered here, well apart from UIWorldExplore
		// and its chest page near the end. Because each block touches only its own field,
		// splitting related pages across the method has no effect on caching.
		UIBasePage.UIPageCreator creator23;
		if ((creator23 = UIProtocol.worldExploreQuickCheckPageCreator) == null)
		{
			creator23 = (UIProtocol.worldExploreQuickCheckPageCreator = new UIBasePage.UIPageCreator(UIWorldExploreQuickCheckPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_WORLD_EXPLORE_QUICK_CHECK, creator23);
		// UIGemDetailInfo and UIGemInfoPage are two classes with two ids, PAGE_ID_GEM_DETAIL_INFO
		// and PAGE_ID_GEM_INFO. Each has its own field, so filling one never fills the other.
		UIBasePage.UIPageCreator creator24;
		if ((creator24 = UIProtocol.gemDetailInfoCreator) == null)
		{
			creator24 = (UIProtocol.gemDetailInfoCreator = new UIBasePage.UIPageCreator(UIGemDetailInfo.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GEM_DETAIL_INFO, creator24);
		UIBasePage.UIPageCreator creator25;
		if ((creator25 = UIProtocol.gemInfoPageCreator) == null)
		{
			creator25 = (UIProtocol.gemInfoPageCreator = new UIBasePage.UIPageCreator(UIGemInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GEM_INFO, creator25);
		// The exchange and reset gem pages take PAGE_ID_EXCHANGE_GEM and PAGE_ID_GEM_RESET. The
		// reset id puts GEM before RESET while the exchange id does the reverse, so copy the
		// constant rather than composing it from the class name.
		UIBasePage.UIPageCreator creator26;
		if ((creator26 = UIProtocol.exchangeGemPageCreator) == null)
		{
			creator26 = (UIProtocol.exchangeGemPageCreator = new UIBasePage.UIPageCreator(UIExchangeGemPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EXCHANGE_GEM, creator26);
		UIBasePage.UIPageCreator creator27;
		if ((creator27 = UIProtocol.resetGemPageCreator) == null)
		{
			creator27 = (UIProtocol.resetGemPageCreator = new UIBasePage.UIPageCreator(UIResetGemPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GEM_RESET, creator27);
		// UISnatchFragmentPage and UISnatchPage take PAGE_ID_SNATCH_FRAGMENT and PAGE_ID_SNATCH.
		// Their field names differ only by Fragment. If a copied block tested and assigned the
		// other's field, both ids would be tied to whichever delegate was cached first.
		UIBasePage.UIPageCreator creator28;
		if ((creator28 = UIProtocol.snatchFragmentPageCreator) == null)
		{
			creator28 = (UIProtocol.snatchFragmentPageCreator = new UIBasePage.UIPageCreator(UISnatchFragmentPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SNATCH_FRAGMENT, creator28);
		UIBasePage.UIPageCreator creator29;
		if ((creator29 = UIProtocol.snatchPageCreator) == null)
		{
			creator29 = (UIProtocol.snatchPageCreator = new UIBasePage.UIPageCreator(UISnatchPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SNATCH, creator29);
		// The get-gem, search-reward and change-gem-list pages each pair one field with one id. A
		// delegate built for one of them is never offered to another block, since each local is
		// assigned only inside its own block.
		UIBasePage.UIPageCreator creator30;
		if ((creator30 = UIProtocol.getGemPageCreator) == null)
		{
			creator30 = (UIProtocol.getGemPageCreator = new UIBasePage.UIPageCreator(UIGetGemPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GET_GEM, creator30);
		UIBasePage.UIPageCreator creator31;
		if ((creator31 = UIProtocol.searchRewardPageCreator) == null)
		{
			creator31 = (UIProtocol.searchRewardPageCreator = new UIBasePage.UIPageCreator(UISearchRewardPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SEARCH_REWARD, creator31);
		UIBasePage.UIPageCreator creator32;
		if ((creator32 = UIProtocol.changeGemListPageCreator) == null)
		{
			creator32 = (UIProtocol.changeGemListPageCreator = new UIBasePage.UIPageCreator(UIChangeGemListPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_CHANGE_GEM_LIST, creator32);
		// UITreasureViewPart is the only type here whose name ends in Part rather than Page. It is
		// still registered like the pages, through the same delegate type, under
		// PAGE_ID_TREASURE_VIEW.
		UIBasePage.UIPageCreator creator33;
		if ((creator33 = UIProtocol.treasureViewPartCreator) == null)
		{
			creator33 = (UIProtocol.treasureViewPartCreator = new UIBasePage.UIPageCreator(UITreasureViewPart.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_TREASURE_VIEW, creator33);
		// The two captain blocks use constants with the PAG_ID_ prefix, as they are declared in
		// UIPageIDs. The prefix plays no part in the pattern, which needs only a constant that
		// RegisterPage accepts.
		UIBasePage.UIPageCreator creator34;
		if ((creator34 = UIProtocol.changeCaptainPageCreator) == null)
		{
			creator34 = (UIProtocol.changeCaptainPageCreator = new UIBasePage.UIPageCreator(UIChangeCaptainPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAG_ID_CHANGE_CAPTAIN, creator34);
		UIBasePage.UIPageCreator creator35;
		if ((creator35 = UIProtocol.captainExchangePageCreator) == null)
		{
			creator35 = (UIProtocol.captainExchangePageCreator = new UIBasePage.UIPageCreator(UICaptainExchangePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAG_ID_EXCHANGE_CAPTAIN, creator35);
		// UISelectConsumeGemPage goes under PAGE_ID_SELECT_CONSUME. UISelectConsumeEquipPage near
		// the end has PAGE_ID_SELECT_CONSUME_EQUIP. They are separate ids bound to separate
		// classes with separate caches.
		UIBasePage.UIPageCreator creator36;
		if ((creator36 = UIProtocol.selectConsumeGemPageCreator) == null)
		{
			creator36 = (UIProtocol.selectConsumeGemPageCreator = new UIBasePage.UIPageCreator(UISelectConsumeGemPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SELECT_CONSUME, creator36);
		// The resource, magic clash and gold clash dungeons each register a dungeon page of their
		// own. Their three victory ids, further down, all share one page type through three cached
		// delegates.
		UIBasePage.UIPageCreator creator37;
		if ((creator37 = UIProtocol.resourceDungeonPageCreator) == null)
		{
			creator37 = (UIProtocol.resourceDungeonPageCreator = new UIBasePage.UIPageCreator(UIResourceDungeonPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, creator37);
		// On the first passing call, this block and the two suffixed victory blocks below each
		// build one delegate, so three delegates end up existing for the single
		// UIResourceDungeonVictoryPage.Creator member.
		UIBasePage.UIPageCreator creator38;
		if ((creator38 = UIProtocol.resourceDungeonVictoryPageCreator) == null)
		{
			creator38 = (UIProtocol.resourceDungeonVictoryPageCreator = new UIBasePage.UIPageCreator(UIResourceDungeonVictoryPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON_VICTORY, creator38);
		UIBasePage.UIPageCreator creator39;
		if ((creator39 = UIProtocol.magicClashDungeonPageCreator) == null)
		{
			creator39 = (UIProtocol.magicClashDungeonPageCreator = new UIBasePage.UIPageCreator(UIMagicClashDungeonPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_MAGICCLASH, creator39);
		// The magic and gold clash dungeon pages are distinct classes with their own ids and
		// fields. Their victory pages are not: those all resolve to the resource dungeon victory
		// page type.
		UIBasePage.UIPageCreator creator40;
		if ((creator40 = UIProtocol.goldClashDungeonPageCreator) == null)
		{
			creator40 = (UIProtocol.goldClashDungeonPageCreator = new UIBasePage.UIPageCreator(UIGoldClashDungeonPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GOLDCLASH, creator40);
		// Traced: on the first passing call, resourceDungeonVictoryPageCreator2 is null, so a new
		// delegate is built even though resourceDungeonVictoryPageCreator already wraps the same
		// Creator. PAGE_ID_MAGICCLASH_VICTORY thus gets its own object, which still compares equal
		// to the first under delegate equality.
		UIBasePage.UIPageCreator creator41;
		if ((creator41 = UIProtocol.resourceDungeonVictoryPageCreator2) == null)
		{
			creator41 = (UIProtocol.resourceDungeonVictoryPageCreator2 = new UIBasePage.UIPageCreator(UIResourceDungeonVictoryPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_MAGICCLASH_VICTORY, creator41);
		// The gold clash victory id receives the third delegate to the same Creator. Because no
		// block reads another block's field, deleting one of the three victory blocks and its
		// field leaves the other two ids registered exactly as before.
		UIBasePage.UIPageCreator creator42;
		if ((creator42 = UIProtocol.resourceDungeonVictoryPageCreator3) == null)
		{
			creator42 = (UIProtocol.resourceDungeonVictoryPageCreator3 = new UIBasePage.UIPageCreator(UIResourceDungeonVictoryPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GOLDCLASH_VICTORY, creator42);
		// GoldClashRankPages and MagicClashRankPages carry no UI prefix. Their Creator members are
		// wrapped the same way as the rest, under PAGE_ID_GOLDCLASH_RANK and
		// PAGE_ID_MAGICCLASH_RANK.
		UIBasePage.UIPageCreator creator43;
		if ((creator43 = UIProtocol.goldClashRankPagesCreator) == null)
		{
			creator43 = (UIProtocol.goldClashRankPagesCreator = new UIBasePage.UIPageCreator(GoldClashRankPages.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GOLDCLASH_RANK, creator43);
		UIBasePage.UIPageCreator creator44;
		if ((creator44 = UIProtocol.magicClashRankPagesCreator) == null)
		{
			creator44 = (UIProtocol.magicClashRankPagesCreator = new UIBasePage.UIPageCreator(MagicClashRankPages.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_MAGICCLASH_RANK, creator44);
		// The field is dungeonStartPagePvpCreator while the class is DungeonStartPagePVP. The
		// field name is independent of the type it wraps, so the casing difference affects
		// nothing, as long as the test and the assignment name the same field.
		UIBasePage.UIPageCreator creator45;
		if ((creator45 = UIProtocol.dungeonStartPagePvpCreator) == null)
		{
			creator45 = (UIProtocol.dungeonStartPagePvpCreator = new UIBasePage.UIPageCreator(DungeonStartPagePVP.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM_PVP, creator45);
		// UIFellowAttrPage is bound to PAGE_ID_FELLOW_DETAIL. The fellow info, public fellow info
		// and view fellow pages below each hold a different id, so an edit to one of these fellow
		// blocks leaves the others' ids untouched.
		UIBasePage.UIPageCreator creator46;
		if ((creator46 = UIProtocol.fellowAttrPageCreator) == null)
		{
			creator46 = (UIProtocol.fellowAttrPageCreator = new UIBasePage.UIPageCreator(UIFellowAttrPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, creator46);
		UIBasePage.UIPageCreator creator47;
		if ((creator47 = UIProtocol.sweepPageCreator) == null)
		{
			creator47 = (UIProtocol.sweepPageCreator = new UIBasePage.UIPageCreator(UISweepPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_DUNGEON_SWEEP, creator47);
		UIBasePage.UIPageCreator creator48;
		if ((creator48 = UIProtocol.boxRewordPageCreator) == null)
		{
			creator48 = (UIProtocol.boxRewordPageCreator = new UIBasePage.UIPageCreator(UIBoxRewordPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BOXREWORD, creator48);
		UIBasePage.UIPageCreator creator49;
		if ((creator49 = UIProtocol.fellowExpPageCreator) == null)
		{
			creator49 = (UIProtocol.fellowExpPageCreator = new UIBasePage.UIPageCreator(UIFellowEXPPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FELLOWEXPPAGE, creator49);
		// UIBattlePausePage is registered here, away from the battle blocks at the top. The
		// position of a block has no bearing on which page an id gets, only on when its
		// RegisterPage call happens within the method.
		UIBasePage.UIPageCreator creator50;
		if ((creator50 = UIProtocol.battlePausePageCreator) == null)
		{
			creator50 = (UIProtocol.battlePausePageCreator = new UIBasePage.UIPageCreator(UIBattlePausePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BATTLE_PAUSE, creator50);
		UIBasePage.UIPageCreator creator51;
		if ((creator51 = UIProtocol.playerInforPageCreator) == null)
		{
			creator51 = (UIProtocol.playerInforPageCreator = new UIBasePage.UIPageCreator(UIPlayerInforPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_PLAYER_INFOR, creator51);
		// The VIP recharge, month card and VIP ascension blocks are consecutive and use three
		// fields. UIVipAscensionPage is bound to PAGE_ID_VIP_UP, which is the constant to search
		// for when tracing that page.
		UIBasePage.UIPageCreator creator52;
		if ((creator52 = UIProtocol.vipRechargePageCreator) == null)
		{
			creator52 = (UIProtocol.vipRechargePageCreator = new UIBasePage.UIPageCreator(UIVIPRechargePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_VIP_RECHARGE, creator52);
		UIBasePage.UIPageCreator creator53;
		if ((creator53 = UIProtocol.monthCardPageCreator) == null)
		{
			creator53 = (UIProtocol.monthCardPageCreator = new UIBasePage.UIPageCreator(UIMonthCardPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_MONTH_CARD, creator53);
		UIBasePage.UIPageCreator creator54;
		if ((creator54 = UIProtocol.vipAscensionPageCreator) == null)
		{
			creator54 = (UIProtocol.vipAscensionPageCreator = new UIBasePage.UIPageCreator(UIVipAscensionPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_VIP_UP, creator54);
		// The gold-selling shop page has PAGE_ID_SHOP_SELL_GOLD, distinct from PAGE_ID_SHOP above.
		// Removing either block would leave the other shop id registered.
		UIBasePage.UIPageCreator creator55;
		if ((creator55 = UIProtocol.shopSellGoldItemPageCreator) == null)
		{
			creator55 = (UIProtocol.shopSellGoldItemPageCreator = new UIBasePage.UIPageCreator(UIShopSellGoldItemPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SHOP_SELL_GOLD, creator55);
		// UICreateGuildPage is bound to PAGE_ID_CREATE_GUILD and UIMemberInfoPage to
		// PAGE_ID_MEMBER_INFOR. The member info page has no guild wording in its class name, so
		// the id is the only link to it here.
		UIBasePage.UIPageCreator creator56;
		if ((creator56 = UIProtocol.createGuildPageCreator) == null)
		{
			creator56 = (UIProtocol.createGuildPageCreator = new UIBasePage.UIPageCreator(UICreateGuildPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_CREATE_GUILD, creator56);
		UIBasePage.UIPageCreator creator57;
		if ((creator57 = UIProtocol.memberInfoPageCreator) == null)
		{
			creator57 = (UIProtocol.memberInfoPageCreator = new UIBasePage.UIPageCreator(UIMemberInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_MEMBER_INFOR, creator57);
		// The ship pages use the PID_ prefix. UIShipPage is bound to PID_SHIP_DETAIL, and the
		// trade, info and change-list pages follow with ids of the same prefix, each from its own
		// block.
		UIBasePage.UIPageCreator creator58;
		if ((creator58 = UIProtocol.shipPageCreator) == null)
		{
			creator58 = (UIProtocol.shipPageCreator = new UIBasePage.UIPageCreator(UIShipPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_SHIP_DETAIL, creator58);
		UIBasePage.UIPageCreator creator59;
		if ((creator59 = UIProtocol.shipTradePageCreator) == null)
		{
			creator59 = (UIProtocol.shipTradePageCreator = new UIBasePage.UIPageCreator(UIShipTradePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_SHIP_TRADE, creator59);
		// The two trade list pages register under ids ending in ADD_SHIP_LIST and ADD_HELPER_LIST.
		// If either field declaration were missing, the file would fail to compile rather than
		// fall back to the other field.
		UIBasePage.UIPageCreator creator60;
		if ((creator60 = UIProtocol.shipTradeShipListPageCreator) == null)
		{
			creator60 = (UIProtocol.shipTradeShipListPageCreator = new UIBasePage.UIPageCreator(UIShipTradeShipListPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_SHIP_TRADE_ADD_SHIP_LIST, creator60);
		UIBasePage.UIPageCreator creator61;
		if ((creator61 = UIProtocol.shipTradeHelperListPageCreator) == null)
		{
			creator61 = (UIProtocol.shipTradeHelperListPageCreator = new UIBasePage.UIPageCreator(UIShipTradeHelperListPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_SHIP_TRADE_ADD_HELPER_LIST, creator61);
		// The trade reward, rob and sea pages take PID_SHIP_TRADE_REWARD, PID_SHIP_TRADE_ROB and
		// PID_SHIP_TRADE_SEA. Each is created only on the first passing call and reused on later
		// ones, like the other ship blocks.
		UIBasePage.UIPageCreator creator62;
		if ((creator62 = UIProtocol.shipTradeRewardPageCreator) == null)
		{
			creator62 = (UIProtocol.shipTradeRewardPageCreator = new UIBasePage.UIPageCreator(UIShipTradeRewardPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_SHIP_TRADE_REWARD, creator62);
		UIBasePage.UIPageCreator creator63;
		if ((creator63 = UIProtocol.shipTradeRobPageCreator) == null)
		{
			creator63 = (UIProtocol.shipTradeRobPageCreator = new UIBasePage.UIPageCreator(UIShipTradeRobPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_SHIP_TRADE_ROB, creator63);
		UIBasePage.UIPageCreator creator64;
		if ((creator64 = UIProtocol.shipTradeSeaPageCreator) == null)
		{
			creator64 = (UIProtocol.shipTradeSeaPageCreator = new UIBasePage.UIPageCreator(UIShipTradeSeaPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_SHIP_TRADE_SEA, creator64);
		// UIShipInfoPage is bound to PID_SHIP_INFO, and UIShipChangeListPage to
		// PID_SHIP_CHANGE_LIST. The public ship tips page later uses PAGE_ID_PUBLIC_SHIP_INFO, a
		// different id with a different class.
		UIBasePage.UIPageCreator creator65;
		if ((creator65 = UIProtocol.shipInfoPageCreator) == null)
		{
			creator65 = (UIProtocol.shipInfoPageCreator = new UIBasePage.UIPageCreator(UIShipInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_SHIP_INFO, creator65);
		UIBasePage.UIPageCreator creator66;
		if ((creator66 = UIProtocol.shipChangeListPageCreator) == null)
		{
			creator66 = (UIProtocol.shipChangeListPageCreator = new UIBasePage.UIPageCreator(UIShipChangeListPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_SHIP_CHANGE_LIST, creator66);
		// UIUnionSetPage is bound to PAGE_ID_UNION_SET, where the class and the id use the same
		// wording. The two union page classes further down are registered under guild-named ids
		// instead.
		UIBasePage.UIPageCreator creator67;
		if ((creator67 = UIProtocol.unionSetPageCreator) == null)
		{
			creator67 = (UIProtocol.unionSetPageCreator = new UIBasePage.UIPageCreator(UIUnionSetPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_UNION_SET, creator67);
		// UIGuildMemberPage is bound to PAGE_ID_MANAGE_MEMBER, while UIGuildMemberDetailsPage
		// further down has PAGE_ID_GUILD_MEMBER_DETAILS. Keep the two fields apart when editing;
		// their names differ only by Details.
		UIBasePage.UIPageCreator creator68;
		if ((creator68 = UIProtocol.guildMemberPageCreator) == null)
		{
			creator68 = (UIProtocol.guildMemberPageCreator = new UIBasePage.UIPageCreator(UIGuildMemberPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_MANAGE_MEMBER, creator68);
		UIBasePage.UIPageCreator creator69;
		if ((creator69 = UIProtocol.guildBuildingPageCreator) == null)
		{
			creator69 = (UIProtocol.guildBuildingPageCreator = new UIBasePage.UIPageCreator(UIGuildBuildingPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_BUILDING, creator69);
		// UIGuildHallPage takes the bare PAGE_ID_GUILD. Every other guild page here is registered
		// under a longer, suffixed constant.
		UIBasePage.UIPageCreator creator70;
		if ((creator70 = UIProtocol.guildHallPageCreator) == null)
		{
			creator70 = (UIProtocol.guildHallPageCreator = new UIBasePage.UIPageCreator(UIGuildHallPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD, creator70);
		// The four guild battle blocks use constants starting PAGE_GUILD_BATTLE_, without ID.
		// List, prepare, fight and result each bind their own class, and the result one is
		// unrelated to the guild battle end page registered near the top.
		UIBasePage.UIPageCreator creator71;
		if ((creator71 = UIProtocol.guildListBattlePageCreator) == null)
		{
			creator71 = (UIProtocol.guildListBattlePageCreator = new UIBasePage.UIPageCreator(UIGuildListBattlePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_GUILD_BATTLE_LIST, creator71);
		UIBasePage.UIPageCreator creator72;
		if ((creator72 = UIProtocol.guildBattlePreparePageCreator) == null)
		{
			creator72 = (UIProtocol.guildBattlePreparePageCreator = new UIBasePage.UIPageCreator(UIGuildBattlePreparePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_GUILD_BATTLE_PREPARE, creator72);
		UIBasePage.UIPageCreator creator73;
		if ((creator73 = UIProtocol.guildBattleFightPageCreator) == null)
		{
			creator73 = (UIProtocol.guildBattleFightPageCreator = new UIBasePage.UIPageCreator(UIGuildBattleFightPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_GUILD_BATTLE_FIGHT, creator73);
		UIBasePage.UIPageCreator creator74;
		if ((creator74 = UIProtocol.guildBattleResultPageCreator) == null)
		{
			creator74 = (UIProtocol.guildBattleResultPageCreator = new UIBasePage.UIPageCreator(UIGuildBattleResultPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_GUILD_BATTLE_RESULT, creator74);
		// The honor hall, task, achievement info, honor info and honor level-up pages follow in
		// five blocks. Each of their ids starts PAGE_ID_GUILD_, and each block's field is named
		// after its class, not after its id.
		UIBasePage.UIPageCreator creator75;
		if ((creator75 = UIProtocol.guildHonorHallPageCreator) == null)
		{
			creator75 = (UIProtocol.guildHonorHallPageCreator = new UIBasePage.UIPageCreator(UIGuildHonorHallPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_HONOR_HALL, creator75);
		UIBasePage.UIPageCreator creator76;
		if ((creator76 = UIProtocol.guildTaskPageCreator) == null)
		{
			creator76 = (UIProtocol.guildTaskPageCreator = new UIBasePage.UIPageCreator(UIGuildTaskPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_TASK, creator76);
		UIBasePage.UIPageCreator creator77;
		if ((creator77 = UIProtocol.guildAchievementInfoPageCreator) == null)
		{
			creator77 = (UIProtocol.guildAchievementInfoPageCreator = new UIBasePage.UIPageCreator(UIGuildAchievementInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_ACHIEVEMENT_INFO, creator77);
		UIBasePage.UIPageCreator creator78;
		if ((creator78 = UIProtocol.guildHonorInfoPageCreator) == null)
		{
			creator78 = (UIProtocol.guildHonorInfoPageCreator = new UIBasePage.UIPageCreator(UIGuildHonorInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_HONOR_INFO, creator78);
		UIBasePage.UIPageCreator creator79;
		if ((creator79 = UIProtocol.guildHonorLevelUpPageCreator) == null)
		{
			creator79 = (UIProtocol.guildHonorLevelUpPageCreator = new UIBasePage.UIPageCreator(UIGuildHonorLevelUpPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_HONOR_LEVEL_UP, creator79);
		// Of the four training and detail blocks starting here, only the acceleration details page
		// uses a PID_ constant. The others use PAGE_ID_GUILD_ ids. The prefix has no effect on
		// caching or registration.
		UIBasePage.UIPageCreator creator80;
		if ((creator80 = UIProtocol.guildAcceleratedTrainingPageCreator) == null)
		{
			creator80 = (UIProtocol.guildAcceleratedTrainingPageCreator = new UIBasePage.UIPageCreator(UIGuildAcceleratedTrainingPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_ACCELERATED_TRAINING, creator80);
		UIBasePage.UIPageCreator creator81;
		if ((creator81 = UIProtocol.guildTrainerViewPageCreator) == null)
		{
			creator81 = (UIProtocol.guildTrainerViewPageCreator = new UIBasePage.UIPageCreator(UIGuildTrainerViewPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_TRAINER_VIEW, creator81);
		UIBasePage.UIPageCreator creator82;
		if ((creator82 = UIProtocol.guildMemberDetailsPageCreator) == null)
		{
			creator82 = (UIProtocol.guildMemberDetailsPageCreator = new UIBasePage.UIPageCreator(UIGuildMemberDetailsPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_MEMBER_DETAILS, creator82);
		UIBasePage.UIPageCreator creator83;
		if ((creator83 = UIProtocol.guildAccelerationDetailsPageCreator) == null)
		{
			creator83 = (UIProtocol.guildAccelerationDetailsPageCreator = new UIBasePage.UIPageCreator(UIGuildAccelerationDetailsPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_GUILD_ACCELERATION_DETAILS, creator83);
		// UIUnionInstancePage is bound to PAGE_ID_GUILD_INSTANCE_OPEN and UIUnionDungeonPage to
		// PAGE_ID_GUILD_INSTANCE_GO. The classes say union while the ids say guild, so search by
		// class when tracing either.
		UIBasePage.UIPageCreator creator84;
		if ((creator84 = UIProtocol.unionInstancePageCreator) == null)
		{
			creator84 = (UIProtocol.unionInstancePageCreator = new UIBasePage.UIPageCreator(UIUnionInstancePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_INSTANCE_OPEN, creator84);
		UIBasePage.UIPageCreator creator85;
		if ((creator85 = UIProtocol.unionDungeonPageCreator) == null)
		{
			creator85 = (UIProtocol.unionDungeonPageCreator = new UIBasePage.UIPageCreator(UIUnionDungeonPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_INSTANCE_GO, creator85);
		// The guild ad and train camp pages take PAGE_ID_GUILD_AD and PAGE_ID_GUILD_TRAIN_CAMP.
		// Both fields are filled on the same first passing call as all the others.
		UIBasePage.UIPageCreator creator86;
		if ((creator86 = UIProtocol.guildAdPageCreator) == null)
		{
			creator86 = (UIProtocol.guildAdPageCreator = new UIBasePage.UIPageCreator(UIGuildAdPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_AD, creator86);
		UIBasePage.UIPageCreator creator87;
		if ((creator87 = UIProtocol.guildTrainCampPageCreator) == null)
		{
			creator87 = (UIProtocol.guildTrainCampPageCreator = new UIBasePage.UIPageCreator(UIGuildTrainCampPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GUILD_TRAIN_CAMP, creator87);
		// UITrainingFellowChangePage is separate from UIFellowChangePage, which is registered
		// earlier under PAGE_ID_FELLOW_CHANGE. The two ids and the two fields are independent, so
		// changing one block does not affect the other.
		UIBasePage.UIPageCreator creator88;
		if ((creator88 = UIProtocol.trainingFellowChangePageCreator) == null)
		{
			creator88 = (UIProtocol.trainingFellowChangePageCreator = new UIBasePage.UIPageCreator(UITrainingFellowChangePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_TRAINING_FELLOW_CHANGE, creator88);
		UIBasePage.UIPageCreator creator89;
		if ((creator89 = UIProtocol.mailPageCreator) == null)
		{
			creator89 = (UIProtocol.mailPageCreator = new UIBasePage.UIPageCreator(UIMailPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_MAIL, creator89);
		// UIPlayerLevelUp has no Page suffix but is wrapped the same way, under
		// PAGE_ID_PLAYER_LEVEL_UP. The delegate type only needs a Creator member compatible with
		// UIBasePage.UIPageCreator, whatever the type is called.
		UIBasePage.UIPageCreator creator90;
		if ((creator90 = UIProtocol.playerLevelUpCreator) == null)
		{
			creator90 = (UIProtocol.playerLevelUpCreator = new UIBasePage.UIPageCreator(UIPlayerLevelUp.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_PLAYER_LEVEL_UP, creator90);
		UIBasePage.UIPageCreator creator91;
		if ((creator91 = UIProtocol.newFunctionPageCreator) == null)
		{
			creator91 = (UIProtocol.newFunctionPageCreator = new UIBasePage.UIPageCreator(UINewFunctionPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_NEW_FUNCTION, creator91);
		UIBasePage.UIPageCreator creator92;
		if ((creator92 = UIProtocol.helpRulePageCreator) == null)
		{
			creator92 = (UIProtocol.helpRulePageCreator = new UIBasePage.UIPageCreator(UIHelpRulePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_HELP_RULE, creator92);
		// The challenge and daily activity pages take PAGE_ID_CHALLENGE and
		// PAGE_ID_DAILY_ACTIVITY. Their blocks do not depend on any earlier block, so either could
		// move without changing what gets registered.
		UIBasePage.UIPageCreator creator93;
		if ((creator93 = UIProtocol.challengePageCreator) == null)
		{
			creator93 = (UIProtocol.challengePageCreator = new UIBasePage.UIPageCreator(UIChallengePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_CHALLENGE, creator93);
		UIBasePage.UIPageCreator creator94;
		if ((creator94 = UIProtocol.dailyActivityPageCreator) == null)
		{
			creator94 = (UIProtocol.dailyActivityPageCreator = new UIBasePage.UIPageCreator(UIDailyActivityPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_DAILY_ACTIVITY, creator94);
		// UIEquipInfoPage is bound to PID_EQUIP_INFO. UIEquipInfoNewPage is registered much later
		// under PID_EQUIP_INFO_NEW with its own field, so both ids remain mapped side by side.
		UIBasePage.UIPageCreator creator95;
		if ((creator95 = UIProtocol.equipInfoPageCreator) == null)
		{
			creator95 = (UIProtocol.equipInfoPageCreator = new UIBasePage.UIPageCreator(UIEquipInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_EQUIP_INFO, creator95);
		UIBasePage.UIPageCreator creator96;
		if ((creator96 = UIProtocol.itemPathFindPageCreator) == null)
		{
			creator96 = (UIProtocol.itemPathFindPageCreator = new UIBasePage.UIPageCreator(UIItemPathFindPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_METERIAL_PATH_FIND, creator96);
		UIBasePage.UIPageCreator creator97;
		if ((creator97 = UIProtocol.equipRefineUnlockPageCreator) == null)
		{
			creator97 = (UIProtocol.equipRefineUnlockPageCreator = new UIBasePage.UIPageCreator(UIEquipRefineUnlockPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EQUIP_REFINE_UNLOCK, creator97);
		UIBasePage.UIPageCreator creator98;
		if ((creator98 = UIProtocol.buyItemPageCreator) == null)
		{
			creator98 = (UIProtocol.buyItemPageCreator = new UIBasePage.UIPageCreator(UIBuyItemPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BUY_ITEM, creator98);
		// UIFellowGetPage is bound to PID_FELLOW_GET and UIFellowGetScrollPage to
		// PAGE_ID_FELLOW_GET_SCROLL. The matching equip pair, UIEquipGetPage and
		// UIEquipGetScrollPage, is registered separately further down.
		UIBasePage.UIPageCreator creator99;
		if ((creator99 = UIProtocol.fellowGetPageCreator) == null)
		{
			creator99 = (UIProtocol.fellowGetPageCreator = new UIBasePage.UIPageCreator(UIFellowGetPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_FELLOW_GET, creator99);
		UIBasePage.UIPageCreator creator100;
		if ((creator100 = UIProtocol.fellowGetScrollPageCreator) == null)
		{
			creator100 = (UIProtocol.fellowGetScrollPageCreator = new UIBasePage.UIPageCreator(UIFellowGetScrollPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL, creator100);
		UIBasePage.UIPageCreator creator101;
		if ((creator101 = UIProtocol.fellowQualityUpPageCreator) == null)
		{
			creator101 = (UIProtocol.fellowQualityUpPageCreator = new UIBasePage.UIPageCreator(UIFellowQualityUpPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_FELLOW_QUALITY_UP, creator101);
		// The equipment list, detail, master, reset and change-list pages use PID_ constants,
		// while the equip get page right after them uses PAGE_ID_EQUIP_GET. Check the prefix in
		// UIPageIDs before adding a neighbour.
		UIBasePage.UIPageCreator creator102;
		if ((creator102 = UIProtocol.equipListPageCreator) == null)
		{
			creator102 = (UIProtocol.equipListPageCreator = new UIBasePage.UIPageCreator(UIEquipListPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_EQUIP_LIST, creator102);
		UIBasePage.UIPageCreator creator103;
		if ((creator103 = UIProtocol.equipDetailPageCreator) == null)
		{
			creator103 = (UIProtocol.equipDetailPageCreator = new UIBasePage.UIPageCreator(UIEquipDetailPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_EQUIP_DETAIL, creator103);
		// UIFellowInfoPage takes PAGE_ID_FELLOW_INFO and UIFellowResetPage takes
		// PAGE_ID_FELLOW_RESET. These are distinct from PAGE_ID_FELLOW_DETAIL, which is bound to
		// UIFellowAttrPage above.
		UIBasePage.UIPageCreator creator104;
		if ((creator104 = UIProtocol.fellowInfoPageCreator) == null)
		{
			creator104 = (UIProtocol.fellowInfoPageCreator = new UIBasePage.UIPageCreator(UIFellowInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FELLOW_INFO, creator104);
		UIBasePage.UIPageCreator creator105;
		if ((creator105 = UIProtocol.fellowResetPageCreator) == null)
		{
			creator105 = (UIProtocol.fellowResetPageCreator = new UIBasePage.UIPageCreator(UIFellowResetPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FELLOW_RESET, creator105);
		UIBasePage.UIPageCreator creator106;
		if ((creator106 = UIProtocol.equipMasterPageCreator) == null)
		{
			creator106 = (UIProtocol.equipMasterPageCreator = new UIBasePage.UIPageCreator(UIEquipMasterPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_EQUIP_MASTER, creator106);
		UIBasePage.UIPageCreator creator107;
		if ((creator107 = UIProtocol.equipResetPageCreator) == null)
		{
			creator107 = (UIProtocol.equipResetPageCreator = new UIBasePage.UIPageCreator(UIEquipResetPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_EQUIP_RESET, creator107);
		UIBasePage.UIPageCreator creator108;
		if ((creator108 = UIProtocol.equipChangeListPageCreator) == null)
		{
			creator108 = (UIProtocol.equipChangeListPageCreator = new UIBasePage.UIPageCreator(UIEquipChangeListPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_EQUIP_CHANGE_LIST, creator108);
		UIBasePage.UIPageCreator creator109;
		if ((creator109 = UIProtocol.equipGetPageCreator) == null)
		{
			creator109 = (UIProtocol.equipGetPageCreator = new UIBasePage.UIPageCreator(UIEquipGetPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EQUIP_GET, creator109);
		// UIPublicFellowInfoPage has PAGE_ID_PUBLIC_FELLOW_INFO. UIViewFellowPage, later, has
		// PAGE_ID_VIEW_FELLOW, so the fellow pages for other players' data are split across
		// separate ids and caches.
		UIBasePage.UIPageCreator creator110;
		if ((creator110 = UIProtocol.publicFellowInfoPageCreator) == null)
		{
			creator110 = (UIProtocol.publicFellowInfoPageCreator = new UIBasePage.UIPageCreator(UIPublicFellowInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO, creator110);
		// The three fellow relation pages, plain, active and star-up active, each have their own
		// field and id. A delegate cached for one is never reused for the others.
		UIBasePage.UIPageCreator creator111;
		if ((creator111 = UIProtocol.fellowRelationPageCreator) == null)
		{
			creator111 = (UIProtocol.fellowRelationPageCreator = new UIBasePage.UIPageCreator(UIFellowRelationPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FELLOW_RELATION, creator111);
		UIBasePage.UIPageCreator creator112;
		if ((creator112 = UIProtocol.fellowRelationActivePageCreator) == null)
		{
			creator112 = (UIProtocol.fellowRelationActivePageCreator = new UIBasePage.UIPageCreator(UIFellowRelationActivePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FELLOW_RELATION_ACTIVE, creator112);
		UIBasePage.UIPageCreator creator113;
		if ((creator113 = UIProtocol.fellowRelationStarUpActivePageCreator) == null)
		{
			creator113 = (UIProtocol.fellowRelationStarUpActivePageCreator = new UIBasePage.UIPageCreator(UIFellowRelationStarUpActivePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FELLOW_RELATION_STAR_UP_ACTIVE, creator113);
		// UGUITestPage is registered under PAGE_ID_TEST with no condition, so the mapping exists
		// after every call that passes the guard. The same holds for the GM page in the next
		// block, since nothing in this method gates any registration.
		UIBasePage.UIPageCreator creator114;
		if ((creator114 = UIProtocol.uguiTestPageCreator) == null)
		{
			creator114 = (UIProtocol.uguiTestPageCreator = new UIBasePage.UIPageCreator(UGUITestPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_TEST, creator114);
		UIBasePage.UIPageCreator creator115;
		if ((creator115 = UIProtocol.gmPageCreator) == null)
		{
			creator115 = (UIProtocol.gmPageCreator = new UIBasePage.UIPageCreator(UIGMPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_GM, creator115);
		// Sign-in and the seven-day, third-week and fourth-week activity pages follow, in four
		// independent blocks. Each block's id and class are paired only here.
		UIBasePage.UIPageCreator creator116;
		if ((creator116 = UIProtocol.signInPageCreator) == null)
		{
			creator116 = (UIProtocol.signInPageCreator = new UIBasePage.UIPageCreator(UISignInPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SIGN_IN, creator116);
		UIBasePage.UIPageCreator creator117;
		if ((creator117 = UIProtocol.sevenDaysActivityPageCreator) == null)
		{
			creator117 = (UIProtocol.sevenDaysActivityPageCreator = new UIBasePage.UIPageCreator(UISevenDaysActivityPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SEVEN_DAYS_ACTIVITY, creator117);
		UIBasePage.UIPageCreator creator118;
		if ((creator118 = UIProtocol.thirdWeekActivityPageCreator) == null)
		{
			creator118 = (UIProtocol.thirdWeekActivityPageCreator = new UIBasePage.UIPageCreator(UIThirdWeekActivityPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_THIRD_WEEK_ACTIVITY, creator118);
		UIBasePage.UIPageCreator creator119;
		if ((creator119 = UIProtocol.fourthWeekActivityPageCreator) == null)
		{
			creator119 = (UIProtocol.fourthWeekActivityPageCreator = new UIBasePage.UIPageCreator(UIFourthWeekActivityPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FOURTH_WEEK_ACTIVITY, creator119);
		// UIPlayerChangeNamePage is bound to PAGE_ID_PLAYER_CHANGENAME. Its block, like every one
		// here, reads UIManager.Instance again when it registers.
		UIBasePage.UIPageCreator creator120;
		if ((creator120 = UIProtocol.playerChangeNamePageCreator) == null)
		{
			creator120 = (UIProtocol.playerChangeNamePageCreator = new UIBasePage.UIPageCreator(UIPlayerChangeNamePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_PLAYER_CHANGENAME, creator120);
		// The explore card, repair and team pages take ids starting PAGE_ID_EXPLORE_. They are
		// separate from the world-explore ids registered elsewhere, and their fields are too.
		UIBasePage.UIPageCreator creator121;
		if ((creator121 = UIProtocol.exploreCardPageCreator) == null)
		{
			creator121 = (UIProtocol.exploreCardPageCreator = new UIBasePage.UIPageCreator(UIExploreCardPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EXPLORE_CARD, creator121);
		UIBasePage.UIPageCreator creator122;
		if ((creator122 = UIProtocol.exploreRepairPageCreator) == null)
		{
			creator122 = (UIProtocol.exploreRepairPageCreator = new UIBasePage.UIPageCreator(UIExploreRepairPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EXPLORE_REPAIR, creator122);
		UIBasePage.UIPageCreator creator123;
		if ((creator123 = UIProtocol.exploreTeamPageCreator) == null)
		{
			creator123 = (UIProtocol.exploreTeamPageCreator = new UIBasePage.UIPageCreator(UIExploreTeamPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EXPLORE_TEAM, creator123);
		// The friend list, search and enemy info pages use PAGE_ID_FRIEND_ constants.
		// UISearchFriendPage is bound to PAGE_ID_FRIEND_SEARCH, with the word order of the id
		// reversed from the class name.
		UIBasePage.UIPageCreator creator124;
		if ((creator124 = UIProtocol.friendListPageCreator) == null)
		{
			creator124 = (UIProtocol.friendListPageCreator = new UIBasePage.UIPageCreator(UIFriendListPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FRIEND_LIST, creator124);
		UIBasePage.UIPageCreator creator125;
		if ((creator125 = UIProtocol.searchFriendPageCreator) == null)
		{
			creator125 = (UIProtocol.searchFriendPageCreator = new UIBasePage.UIPageCreator(UISearchFriendPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FRIEND_SEARCH, creator125);
		UIBasePage.UIPageCreator creator126;
		if ((creator126 = UIProtocol.friendEnemyInfoPageCreator) == null)
		{
			creator126 = (UIProtocol.friendEnemyInfoPageCreator = new UIBasePage.UIPageCreator(UIFriendEnemyInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_FRIEND_ENEMY_INFO, creator126);
		// UIRankPage takes PAGE_ID_RANK, and three detail pages follow for the fight, fellow and
		// guild ranks. Each detail id includes DETAIL while its class has the matching DetailPage
		// suffix.
		UIBasePage.UIPageCreator creator127;
		if ((creator127 = UIProtocol.rankPageCreator) == null)
		{
			creator127 = (UIProtocol.rankPageCreator = new UIBasePage.UIPageCreator(UIRankPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RANK, creator127);
		UIBasePage.UIPageCreator creator128;
		if ((creator128 = UIProtocol.fightRankDetailPageCreator) == null)
		{
			creator128 = (UIProtocol.fightRankDetailPageCreator = new UIBasePage.UIPageCreator(UIFightRankDetailPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RANK_FIGHT_DETAIL, creator128);
		UIBasePage.UIPageCreator creator129;
		if ((creator129 = UIProtocol.fellowRankDetailPageCreator) == null)
		{
			creator129 = (UIProtocol.fellowRankDetailPageCreator = new UIBasePage.UIPageCreator(UIFellowRankDetailPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RANK_FELLOW_DETAIL, creator129);
		UIBasePage.UIPageCreator creator130;
		if ((creator130 = UIProtocol.guildRankDetailPageCreator) == null)
		{
			creator130 = (UIProtocol.guildRankDetailPageCreator = new UIBasePage.UIPageCreator(UIGuildRankDetailPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RANK_GUILD_DETAIL, creator130);
		UIBasePage.UIPageCreator creator131;
		if ((creator131 = UIProtocol.worldExploreCreator) == null)
		{
			creator131 = (UIProtocol.worldExploreCreator = new UIBasePage.UIPageCreator(UIWorldExplore.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_WORLD_EXPLORE, creator131);
		UIBasePage.UIPageCreator creator132;
		if ((creator132 = UIProtocol.worldExploreOpenChestPageCreator) == null)
		{
			creator132 = (UIProtocol.worldExploreOpenChestPageCreator = new UIBasePage.UIPageCreator(UIWorldExploreOpenChestPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_WORLD_EXPLORE_OPEN_CHEST, creator132);
		// UISimpleBattleEndPage takes PAGE_ID_SIMPLE_BATTLE_END. It is independent of the battle
		// victory and lose pages at the top, which have their own ids and caches.
		UIBasePage.UIPageCreator creator133;
		if ((creator133 = UIProtocol.simpleBattleEndPageCreator) == null)
		{
			creator133 = (UIProtocol.simpleBattleEndPageCreator = new UIBasePage.UIPageCreator(UISimpleBattleEndPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SIMPLE_BATTLE_END, creator133);
		// BadgeUIPage, BadgeCombineUIPage and BadgeLogoUIPage carry UIPage as a suffix rather than
		// a UI prefix. BadgeLogoUIPage is bound to PAGE_ID_BADGE_ENCHANT, so its id and class
		// wording differ. The other badge pages are registered further down.
		UIBasePage.UIPageCreator creator134;
		if ((creator134 = UIProtocol.badgeUIPageCreator) == null)
		{
			creator134 = (UIProtocol.badgeUIPageCreator = new UIBasePage.UIPageCreator(BadgeUIPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BADGE_LIST, creator134);
		UIBasePage.UIPageCreator creator135;
		if ((creator135 = UIProtocol.badgeCombineUIPageCreator) == null)
		{
			creator135 = (UIProtocol.badgeCombineUIPageCreator = new UIBasePage.UIPageCreator(BadgeCombineUIPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BADGE_COMBINE, creator135);
		UIBasePage.UIPageCreator creator136;
		if ((creator136 = UIProtocol.badgeLogoUIPageCreator) == null)
		{
			creator136 = (UIProtocol.badgeLogoUIPageCreator = new UIBasePage.UIPageCreator(BadgeLogoUIPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BADGE_ENCHANT, creator136);
		// TreasurePlayIslandUIPage is bound to PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND and
		// TreasurePlayOutputUIPage to PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON. Search by constant,
		// because the Output class name does not match its id.
		UIBasePage.UIPageCreator creator137;
		if ((creator137 = UIProtocol.treasurePlayIslandUIPageCreator) == null)
		{
			creator137 = (UIProtocol.treasurePlayIslandUIPageCreator = new UIBasePage.UIPageCreator(TreasurePlayIslandUIPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND, creator137);
		UIBasePage.UIPageCreator creator138;
		if ((creator138 = UIProtocol.treasurePlayOutputUIPageCreator) == null)
		{
			creator138 = (UIProtocol.treasurePlayOutputUIPageCreator = new UIBasePage.UIPageCreator(TreasurePlayOutputUIPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON, creator138);
		// The public chat, view player and view fellow pages each get one id. Their delegates,
		// once cached, are reused by every later call instead of being rebuilt.
		UIBasePage.UIPageCreator creator139;
		if ((creator139 = UIProtocol.publicChatPageCreator) == null)
		{
			creator139 = (UIProtocol.publicChatPageCreator = new UIBasePage.UIPageCreator(UIPublicChatPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_PUBLIC_CHAT, creator139);
		UIBasePage.UIPageCreator creator140;
		if ((creator140 = UIProtocol.viewPlayerPageCreator) == null)
		{
			creator140 = (UIProtocol.viewPlayerPageCreator = new UIBasePage.UIPageCreator(UIViewPlayerPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_VIEW_PLAYER, creator140);
		UIBasePage.UIPageCreator creator141;
		if ((creator141 = UIProtocol.viewFellowPageCreator) == null)
		{
			creator141 = (UIProtocol.viewFellowPageCreator = new UIBasePage.UIPageCreator(UIViewFellowPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_VIEW_FELLOW, creator141);
		// The sea battle screen, victory, failed, activity, start-combat, activity-detail and
		// combat-screen pages are registered in this run of blocks. The dialog page and the sea
		// battle chest page sit among them only by order.
		UIBasePage.UIPageCreator creator142;
		if ((creator142 = UIProtocol.seaBattleScreenCreator) == null)
		{
			creator142 = (UIProtocol.seaBattleScreenCreator = new UIBasePage.UIPageCreator(UISeaBattleScreen.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SEA_BATTLE, creator142);
		UIBasePage.UIPageCreator creator143;
		if ((creator143 = UIProtocol.seaBattleVictoryPageCreator) == null)
		{
			creator143 = (UIProtocol.seaBattleVictoryPageCreator = new UIBasePage.UIPageCreator(UISeaBattleVictoryPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SEA_BATTLE_VICTORY, creator143);
		UIBasePage.UIPageCreator creator144;
		if ((creator144 = UIProtocol.seaBattleFailedPageCreator) == null)
		{
			creator144 = (UIProtocol.seaBattleFailedPageCreator = new UIBasePage.UIPageCreator(UISeaBattleFailedPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SEA_BATTLE_FAILED, creator144);
		UIBasePage.UIPageCreator creator145;
		if ((creator145 = UIProtocol.seaBattleActivityCreator) == null)
		{
			creator145 = (UIProtocol.seaBattleActivityCreator = new UIBasePage.UIPageCreator(UISeaBattleActivity.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY, creator145);
		UIBasePage.UIPageCreator creator146;
		if ((creator146 = UIProtocol.seaBattleStartCombatPageCreator) == null)
		{
			creator146 = (UIProtocol.seaBattleStartCombatPageCreator = new UIBasePage.UIPageCreator(UISeaBattleStartCombatPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SEA_BATTLE_START_COMBAT, creator146);
		UIBasePage.UIPageCreator creator147;
		if ((creator147 = UIProtocol.seaBattleActivityDetailPageCreator) == null)
		{
			creator147 = (UIProtocol.seaBattleActivityDetailPageCreator = new UIBasePage.UIPageCreator(UISeaBattleActivityDetailPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY_DETAIL, creator147);
		UIBasePage.UIPageCreator creator148;
		if ((creator148 = UIProtocol.seaBattleCombatScreenCreator) == null)
		{
			creator148 = (UIProtocol.seaBattleCombatScreenCreator = new UIBasePage.UIPageCreator(UISeaBattleCombatScreen.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SEA_BATTLE_COMBAT, creator148);
		// UIDialogNewPage lands between sea battle blocks, under PAGE_ID_DIALOG_NEW. Its field
		// shares nothing with its neighbours, so moving the block elsewhere would change only the
		// order of registration.
		UIBasePage.UIPageCreator creator149;
		if ((creator149 = UIProtocol.dialogNewPageCreator) == null)
		{
			creator149 = (UIProtocol.dialogNewPageCreator = new UIBasePage.UIPageCreator(UIDialogNewPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_DIALOG_NEW, creator149);
		UIBasePage.UIPageCreator creator150;
		if ((creator150 = UIProtocol.seaBattleOpenChestPageCreator) == null)
		{
			creator150 = (UIProtocol.seaBattleOpenChestPageCreator = new UIBasePage.UIPageCreator(UISeaBattleOpenChestPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SEA_BATTLE_OPEN_CHEST, creator150);
		// Three tips pages follow. Their class names begin UITipsPublic while their ids begin
		// PAGE_ID_PUBLIC_, so the class and id wordings differ. A fourth tips page, for badges, is
		// registered further down.
		UIBasePage.UIPageCreator creator151;
		if ((creator151 = UIProtocol.tipsPublicEquipInfoPageCreator) == null)
		{
			creator151 = (UIProtocol.tipsPublicEquipInfoPageCreator = new UIBasePage.UIPageCreator(UITipsPublicEquipInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_PUBLIC_EQUIP_INFO, creator151);
		UIBasePage.UIPageCreator creator152;
		if ((creator152 = UIProtocol.tipsPublicGemInfoPageCreator) == null)
		{
			creator152 = (UIProtocol.tipsPublicGemInfoPageCreator = new UIBasePage.UIPageCreator(UITipsPublicGemInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_PUBLIC_GEM_INFO, creator152);
		UIBasePage.UIPageCreator creator153;
		if ((creator153 = UIProtocol.tipsPublicShipInfoPageCreator) == null)
		{
			creator153 = (UIProtocol.tipsPublicShipInfoPageCreator = new UIBasePage.UIPageCreator(UITipsPublicShipInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_PUBLIC_SHIP_INFO, creator153);
		// UILotteryBarViewPage and UILotterySFellowPage take PAGE_ID_LOTTERY_BAR_VIEW and
		// PAGE_ID_LOTTERY_S_FELLOW_REWARD. Activity and equip variants of both follow later as
		// separate classes with ids of their own.
		UIBasePage.UIPageCreator creator154;
		if ((creator154 = UIProtocol.lotteryBarViewPageCreator) == null)
		{
			creator154 = (UIProtocol.lotteryBarViewPageCreator = new UIBasePage.UIPageCreator(UILotteryBarViewPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_LOTTERY_BAR_VIEW, creator154);
		UIBasePage.UIPageCreator creator155;
		if ((creator155 = UIProtocol.lotterySFellowPageCreator) == null)
		{
			creator155 = (UIProtocol.lotterySFellowPageCreator = new UIBasePage.UIPageCreator(UILotterySFellowPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_LOTTERY_S_FELLOW_REWARD, creator155);
		// The adventure world, detail, victory, pop-get and rank pages follow.
		// UITheWorldOfAdventurePage has PAGE_ID_THE_WORLD_OF_ADVENTURE, and each of the others has
		// an id starting PAGE_ID_ADVENTURE_.
		UIBasePage.UIPageCreator creator156;
		if ((creator156 = UIProtocol.theWorldOfAdventurePageCreator) == null)
		{
			creator156 = (UIProtocol.theWorldOfAdventurePageCreator = new UIBasePage.UIPageCreator(UITheWorldOfAdventurePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_THE_WORLD_OF_ADVENTURE, creator156);
		UIBasePage.UIPageCreator creator157;
		if ((creator157 = UIProtocol.adventureDetailPageCreator) == null)
		{
			creator157 = (UIProtocol.adventureDetailPageCreator = new UIBasePage.UIPageCreator(UIAdventureDetailPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_ADVENTURE_DETAIL_PAGE, creator157);
		UIBasePage.UIPageCreator creator158;
		if ((creator158 = UIProtocol.adventureVictoryPageCreator) == null)
		{
			creator158 = (UIProtocol.adventureVictoryPageCreator = new UIBasePage.UIPageCreator(UIAdventureVictoryPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_ADVENTURE_VICTORY, creator158);
		UIBasePage.UIPageCreator creator159;
		if ((creator159 = UIProtocol.adventurePopGetPageCreator) == null)
		{
			creator159 = (UIProtocol.adventurePopGetPageCreator = new UIBasePage.UIPageCreator(UIAdventurePopGetPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_ADVENTURE_POP_GET, creator159);
		UIBasePage.UIPageCreator creator160;
		if ((creator160 = UIProtocol.adventureRankPageCreator) == null)
		{
			creator160 = (UIProtocol.adventureRankPageCreator = new UIBasePage.UIPageCreator(UIAdventureRankPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_ADVENTURE_RANK, creator160);
		// UITreasureShipGame has no Page suffix and is registered under
		// PAGE_ID_TREASURE_SHIP_GAME. It is unrelated to the treasure view and treasure play pages
		// registered earlier.
		UIBasePage.UIPageCreator creator161;
		if ((creator161 = UIProtocol.treasureShipGameCreator) == null)
		{
			creator161 = (UIProtocol.treasureShipGameCreator = new UIBasePage.UIPageCreator(UITreasureShipGame.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME, creator161);
		UIBasePage.UIPageCreator creator162;
		if ((creator162 = UIProtocol.equipInfoNewPageCreator) == null)
		{
			creator162 = (UIProtocol.equipInfoNewPageCreator = new UIBasePage.UIPageCreator(UIEquipInfoNewPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_EQUIP_INFO_NEW, creator162);
		// UIAdventureShopPage uses PID_ADVENTURE_SHOP, while the other adventure pages above use
		// PAGE_ID_ constants. Copy the constant exactly when editing, since the pattern does not
		// check the prefix.
		UIBasePage.UIPageCreator creator163;
		if ((creator163 = UIProtocol.adventureShopPageCreator) == null)
		{
			creator163 = (UIProtocol.adventureShopPageCreator = new UIBasePage.UIPageCreator(UIAdventureShopPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_ADVENTURE_SHOP, creator163);
		UIBasePage.UIPageCreator creator164;
		if ((creator164 = UIProtocol.partyDayActivityPageCreator) == null)
		{
			creator164 = (UIProtocol.partyDayActivityPageCreator = new UIBasePage.UIPageCreator(UIPartyDayActivityPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_PARTY_DAY, creator164);
		// The master, train master and star master level-up pages take three separate ids.
		// UIStarAndTrainingMasterInfoPage, registered further down, is a fourth class with its own
		// id.
		UIBasePage.UIPageCreator creator165;
		if ((creator165 = UIProtocol.masterLevelUpPageCreator) == null)
		{
			creator165 = (UIProtocol.masterLevelUpPageCreator = new UIBasePage.UIPageCreator(UIMasterLevelUpPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_MASTER_LEVEL_UP, creator165);
		UIBasePage.UIPageCreator creator166;
		if ((creator166 = UIProtocol.trainMasterLevelUpPageCreator) == null)
		{
			creator166 = (UIProtocol.trainMasterLevelUpPageCreator = new UIBasePage.UIPageCreator(UITrainMasterLevelUpPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_TRAIN_MASTER_LEVEL_UP, creator166);
		UIBasePage.UIPageCreator creator167;
		if ((creator167 = UIProtocol.starMasterLevelUpPageCreator) == null)
		{
			creator167 = (UIProtocol.starMasterLevelUpPageCreator = new UIBasePage.UIPageCreator(UIStarMasterLevelUpPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_STAR_MASTER_LEVEL_UP, creator167);
		// The second badge group follows: detail, picture and info pages, all named with the
		// UIPage suffix, plus the badge tips page after them. None of them depends on the first
		// badge group's fields.
		UIBasePage.UIPageCreator creator168;
		if ((creator168 = UIProtocol.badgeDetailUIPageCreator) == null)
		{
			creator168 = (UIProtocol.badgeDetailUIPageCreator = new UIBasePage.UIPageCreator(BadgeDetailUIPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BADGE_DETAIL, creator168);
		UIBasePage.UIPageCreator creator169;
		if ((creator169 = UIProtocol.badgePicUIPageCreator) == null)
		{
			creator169 = (UIProtocol.badgePicUIPageCreator = new UIBasePage.UIPageCreator(BadgePicUIPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BADGE_PIC, creator169);
		UIBasePage.UIPageCreator creator170;
		if ((creator170 = UIProtocol.badgeInfoUIPageCreator) == null)
		{
			creator170 = (UIProtocol.badgeInfoUIPageCreator = new UIBasePage.UIPageCreator(BadgeInfoUIPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_BADGE_INFO, creator170);
		UIBasePage.UIPageCreator creator171;
		if ((creator171 = UIProtocol.tipsPublicBadgeInfoPageCreator) == null)
		{
			creator171 = (UIProtocol.tipsPublicBadgeInfoPageCreator = new UIBasePage.UIPageCreator(UITipsPublicBadgeInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_PUBLIC_BADGE_INFO, creator171);
		// The random, selective and quick selective box pages take PAGE_ID_RANDOM_BOX,
		// PAGE_ID_SELECTIVE_BOX and PAGE_ID_SELECTIVE_BOX_QUICK. Each field is filled once and
		// then reused.
		UIBasePage.UIPageCreator creator172;
		if ((creator172 = UIProtocol.randomBoxPageCreator) == null)
		{
			creator172 = (UIProtocol.randomBoxPageCreator = new UIBasePage.UIPageCreator(UIRandomBoxPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RANDOM_BOX, creator172);
		UIBasePage.UIPageCreator creator173;
		if ((creator173 = UIProtocol.selectiveBoxPageCreator) == null)
		{
			creator173 = (UIProtocol.selectiveBoxPageCreator = new UIBasePage.UIPageCreator(UISelectiveBoxPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SELECTIVE_BOX, creator173);
		UIBasePage.UIPageCreator creator174;
		if ((creator174 = UIProtocol.selectiveBoxQuickPageCreator) == null)
		{
			creator174 = (UIProtocol.selectiveBoxQuickPageCreator = new UIBasePage.UIPageCreator(UISelectiveBoxQuickPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SELECTIVE_BOX_QUICK, creator174);
		// UIStarAndTrainingMasterInfoPage is bound to PAGE_ID_STAR_TRAINING_MASTER, a shorter name
		// than its class. The next block binds the adjutant appointment page the same way.
		UIBasePage.UIPageCreator creator175;
		if ((creator175 = UIProtocol.starAndTrainingMasterInfoPageCreator) == null)
		{
			creator175 = (UIProtocol.starAndTrainingMasterInfoPageCreator = new UIBasePage.UIPageCreator(UIStarAndTrainingMasterInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_STAR_TRAINING_MASTER, creator175);
		UIBasePage.UIPageCreator creator176;
		if ((creator176 = UIProtocol.adjutantAppointmentInfoPageCreator) == null)
		{
			creator176 = (UIProtocol.adjutantAppointmentInfoPageCreator = new UIBasePage.UIPageCreator(UIAdjutantAppointmentInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_ADJUTANT_APPOINTMENT_INFO, creator176);
		// The expedition battlefield, ship and end-scene pages follow. UIExpeditionSceneEndPage is
		// bound to PAGE_ID_EXPEDITION_END_SCENE, where the word order of the id differs from the
		// class name.
		UIBasePage.UIPageCreator creator177;
		if ((creator177 = UIProtocol.expeditionChooseBattlefieldPageCreator) == null)
		{
			creator177 = (UIProtocol.expeditionChooseBattlefieldPageCreator = new UIBasePage.UIPageCreator(UIExpeditionChooseBattlefieldPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EXPEDITION_CHOOSE_BATTLEFIELD, creator177);
		UIBasePage.UIPageCreator creator178;
		if ((creator178 = UIProtocol.expeditionChooseShipPageCreator) == null)
		{
			creator178 = (UIProtocol.expeditionChooseShipPageCreator = new UIBasePage.UIPageCreator(UIExpeditionChooseShipPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EXPEDITION_CHOOSE_SHIP, creator178);
		UIBasePage.UIPageCreator creator179;
		if ((creator179 = UIProtocol.expeditionSceneEndPageCreator) == null)
		{
			creator179 = (UIProtocol.expeditionSceneEndPageCreator = new UIBasePage.UIPageCreator(UIExpeditionSceneEndPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EXPEDITION_END_SCENE, creator179);
		// The four sailing pages each register under a constant starting PAGE_ID_SAILING_, taken
		// exactly as declared in UIPageIDs.
		UIBasePage.UIPageCreator creator180;
		if ((creator180 = UIProtocol.sailingRankPageCreator) == null)
		{
			creator180 = (UIProtocol.sailingRankPageCreator = new UIBasePage.UIPageCreator(UISailingRankPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SAILING_RANK, creator180);
		UIBasePage.UIPageCreator creator181;
		if ((creator181 = UIProtocol.sailingBattleEndPageCreator) == null)
		{
			creator181 = (UIProtocol.sailingBattleEndPageCreator = new UIBasePage.UIPageCreator(UISailingBattleEndPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SAILING_BATTLE_END, creator181);
		UIBasePage.UIPageCreator creator182;
		if ((creator182 = UIProtocol.sailingRankRewardRulePageCreator) == null)
		{
			creator182 = (UIProtocol.sailingRankRewardRulePageCreator = new UIBasePage.UIPageCreator(UISailingRankRewardRulePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SAILING_RANK_REWARD_RULE, creator182);
		UIBasePage.UIPageCreator creator183;
		if ((creator183 = UIProtocol.sailingEnermyPageCreator) == null)
		{
			creator183 = (UIProtocol.sailingEnermyPageCreator = new UIBasePage.UIPageCreator(UISailingEnermyPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SAILING_ENERMY, creator183);
		// Six cross-service resource pages follow, each under a constant starting
		// PAGE_ID_CROSS_SERVICE_RESOURCE_. The difficulty page's id ends in CHOOSE_DIFFICULTY, so
		// its id and class wording differ.
		UIBasePage.UIPageCreator creator184;
		if ((creator184 = UIProtocol.crossServiceResourceDifficultyPageCreator) == null)
		{
			creator184 = (UIProtocol.crossServiceResourceDifficultyPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceDifficultyPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_CHOOSE_DIFFICULTY, creator184);
		UIBasePage.UIPageCreator creator185;
		if ((creator185 = UIProtocol.crossServiceResourceScoreRankPageCreator) == null)
		{
			creator185 = (UIProtocol.crossServiceResourceScoreRankPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceScoreRankPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK, creator185);
		UIBasePage.UIPageCreator creator186;
		if ((creator186 = UIProtocol.crossServiceResourceScoreRankRewardPageCreator) == null)
		{
			creator186 = (UIProtocol.crossServiceResourceScoreRankRewardPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceScoreRankRewardPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK_REWARD, creator186);
		UIBasePage.UIPageCreator creator187;
		if ((creator187 = UIProtocol.crossServiceResourceBattlefieldReportPageCreator) == null)
		{
			creator187 = (UIProtocol.crossServiceResourceBattlefieldReportPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceBattlefieldReportPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_BATTLEFIELD_REPORT, creator187);
		UIBasePage.UIPageCreator creator188;
		if ((creator188 = UIProtocol.crossServiceResourceSeaPageCreator) == null)
		{
			creator188 = (UIProtocol.crossServiceResourceSeaPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceSeaPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SEA, creator188);
		UIBasePage.UIPageCreator creator189;
		if ((creator189 = UIProtocol.crossServiceResourceShipInfoPageCreator) == null)
		{
			creator189 = (UIProtocol.crossServiceResourceShipInfoPageCreator = new UIBasePage.UIPageCreator(UICrossServiceResourceShipInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SHIP_INFO, creator189);
		// UIPublicEnemyInfoPage is bound to PAGE_ID_PUBLIC_ENEMY_PAGE. It is separate from
		// UIFriendEnemyInfoPage under PAGE_ID_FRIEND_ENEMY_INFO above, with its own field.
		UIBasePage.UIPageCreator creator190;
		if ((creator190 = UIProtocol.publicEnemyInfoPageCreator) == null)
		{
			creator190 = (UIProtocol.publicEnemyInfoPageCreator = new UIBasePage.UIPageCreator(UIPublicEnemyInfoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_PUBLIC_ENEMY_PAGE, creator190);
		// The crystal choose and crystal combine pages take PAGE_ID_EQUIP_CHOOSE_CRYSTAL and
		// PAGE_ID_EQUIP_CRYSTAL_COMBINE, each built once from its own class's Creator.
		UIBasePage.UIPageCreator creator191;
		if ((creator191 = UIProtocol.equipChooseCrystalPageCreator) == null)
		{
			creator191 = (UIProtocol.equipChooseCrystalPageCreator = new UIBasePage.UIPageCreator(UIEquipChooseCrystalPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EQUIP_CHOOSE_CRYSTAL, creator191);
		UIBasePage.UIPageCreator creator192;
		if ((creator192 = UIProtocol.equipCrystalCombinePageCreator) == null)
		{
			creator192 = (UIProtocol.equipCrystalCombinePageCreator = new UIBasePage.UIPageCreator(UIEquipCrystalCombinePage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EQUIP_CRYSTAL_COMBINE, creator192);
		UIBasePage.UIPageCreator creator193;
		if ((creator193 = UIProtocol.selectConsumeEquipPageCreator) == null)
		{
			creator193 = (UIProtocol.selectConsumeEquipPageCreator = new UIBasePage.UIPageCreator(UISelectConsumeEquipPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_SELECT_CONSUME_EQUIP, creator193);
		// UIMysteryPubPage is bound to PID_ACTIVITY_LOTTERY_PAGE, and UIMysteryPubScoreRankPage to
		// PAGE_ID_ACTIVITY_LOTTERY_SCORE_RANK. The pub classes are reached only through
		// activity-lottery ids, so search by class when tracing them.
		UIBasePage.UIPageCreator creator194;
		if ((creator194 = UIProtocol.mysteryPubPageCreator) == null)
		{
			creator194 = (UIProtocol.mysteryPubPageCreator = new UIBasePage.UIPageCreator(UIMysteryPubPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PID_ACTIVITY_LOTTERY_PAGE, creator194);
		UIBasePage.UIPageCreator creator195;
		if ((creator195 = UIProtocol.activityLotteryBarViewPageCreator) == null)
		{
			creator195 = (UIProtocol.activityLotteryBarViewPageCreator = new UIBasePage.UIPageCreator(UIActivityLotteryBarViewPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_BAR_VIEW, creator195);
		UIBasePage.UIPageCreator creator196;
		if ((creator196 = UIProtocol.activityLotterySFellowPageCreator) == null)
		{
			creator196 = (UIProtocol.activityLotterySFellowPageCreator = new UIBasePage.UIPageCreator(UIActivityLotterySFellowPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_S_FELLOW_REWARD, creator196);
		UIBasePage.UIPageCreator creator197;
		if ((creator197 = UIProtocol.mysteryPubScoreRankPageCreator) == null)
		{
			creator197 = (UIProtocol.mysteryPubScoreRankPageCreator = new UIBasePage.UIPageCreator(UIMysteryPubScoreRankPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_SCORE_RANK, creator197);
		// UIEquipPubPage is bound to PAGE_ID_EQUIP_LOTTERY_PAGE. The equip lottery bar view and
		// reward pages that follow have their own classes, apart from the plain and activity
		// lottery pages registered earlier.
		UIBasePage.UIPageCreator creator198;
		if ((creator198 = UIProtocol.equipPubPageCreator) == null)
		{
			creator198 = (UIProtocol.equipPubPageCreator = new UIBasePage.UIPageCreator(UIEquipPubPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EQUIP_LOTTERY_PAGE, creator198);
		UIBasePage.UIPageCreator creator199;
		if ((creator199 = UIProtocol.equipLotteryBarViewPageCreator) == null)
		{
			creator199 = (UIProtocol.equipLotteryBarViewPageCreator = new UIBasePage.UIPageCreator(UIEquipLotteryBarViewPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EQUIP_LOTTERY_BAR_VIEW, creator199);
		UIBasePage.UIPageCreator creator200;
		if ((creator200 = UIProtocol.equipLotterySFellowPageCreator) == null)
		{
			creator200 = (UIProtocol.equipLotterySFellowPageCreator = new UIBasePage.UIPageCreator(UIEquipLotterySFellowPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EQUIP_LOTTERY_S_FELLOW_REWARD, creator200);
		UIBasePage.UIPageCreator creator201;
		if ((creator201 = UIProtocol.equipGetScrollPageCreator) == null)
		{
			creator201 = (UIProtocol.equipGetScrollPageCreator = new UIBasePage.UIPageCreator(UIEquipGetScrollPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_EQUIP_GET_SCROLL, creator201);
		// UIPopupRankRewardListPage is registered under PAGE_ID_ADVENTURE_BOSS_RANK_REWARD. Its
		// class name carries no adventure wording, so this call is the only place that ties the
		// two together.
		UIBasePage.UIPageCreator creator202;
		if ((creator202 = UIProtocol.popupRankRewardListPageCreator) == null)
		{
			creator202 = (UIProtocol.popupRankRewardListPageCreator = new UIBasePage.UIPageCreator(UIPopupRankRewardListPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_ADVENTURE_BOSS_RANK_REWARD, creator202);
		// The next three blocks bind one class each to PAGE_ID_XIAO_WO, PAGE_ID_USER_SUMMARY and
		// PAGE_ID_HORN, and each caches its delegate in the field named after the class.
		UIBasePage.UIPageCreator creator203;
		if ((creator203 = UIProtocol.xiaoWoPageCreator) == null)
		{
			creator203 = (UIProtocol.xiaoWoPageCreator = new UIBasePage.UIPageCreator(UIXiaoWoPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_XIAO_WO, creator203);
		UIBasePage.UIPageCreator creator204;
		if ((creator204 = UIProtocol.userSummaryPageCreator) == null)
		{
			creator204 = (UIProtocol.userSummaryPageCreator = new UIBasePage.UIPageCreator(UIUserSummaryPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_USER_SUMMARY, creator204);
		UIBasePage.UIPageCreator creator205;
		if ((creator205 = UIProtocol.hornPageCreator) == null)
		{
			creator205 = (UIProtocol.hornPageCreator = new UIBasePage.UIPageCreator(UIHornPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_HORN, creator205);
		// The relic pages follow: fight, fight result, kill and honor rank, war, information,
		// reward and battle report. The two dalm card blocks sit between them only by order and
		// share no field with them.
		UIBasePage.UIPageCreator creator206;
		if ((creator206 = UIProtocol.relicFightPageCreator) == null)
		{
			creator206 = (UIProtocol.relicFightPageCreator = new UIBasePage.UIPageCreator(UIRelicFightPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RELIC_FIGHT, creator206);
		UIBasePage.UIPageCreator creator207;
		if ((creator207 = UIProtocol.relicFightResultPageCreator) == null)
		{
			creator207 = (UIProtocol.relicFightResultPageCreator = new UIBasePage.UIPageCreator(UIRelicFightResultPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RELIC_FIGHT_RESULT, creator207);
		// The two dalm card blocks use the constants PAGE_ID_DalmCardPopupGetPage and
		// PAGE_ID_DALMCARDROLE exactly as declared. The mixed casing is part of the names and
		// changes nothing in the pattern.
		UIBasePage.UIPageCreator creator208;
		if ((creator208 = UIProtocol.dalmCardPopupGetPageCreator) == null)
		{
			creator208 = (UIProtocol.dalmCardPopupGetPageCreator = new UIBasePage.UIPageCreator(UIDalmCardPopupGetPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_DalmCardPopupGetPage, creator208);
		UIBasePage.UIPageCreator creator209;
		if ((creator209 = UIProtocol.newDalmCardRoleCreator) == null)
		{
			creator209 = (UIProtocol.newDalmCardRoleCreator = new UIBasePage.UIPageCreator(UINewDalmCardRole.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_DALMCARDROLE, creator209);
		UIBasePage.UIPageCreator creator210;
		if ((creator210 = UIProtocol.relicBattleKillAndHonorRankPageCreator) == null)
		{
			creator210 = (UIProtocol.relicBattleKillAndHonorRankPageCreator = new UIBasePage.UIPageCreator(UIRelicBattleKillAndHonorRankPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RELIC_KILL_HONOR_RANK, creator210);
		// UIRelicWarPage is bound to PAGE_ID_RELIC_START. The relic information and reward pages
		// that follow use ids named closer to their classes.
		UIBasePage.UIPageCreator creator211;
		if ((creator211 = UIProtocol.relicWarPageCreator) == null)
		{
			creator211 = (UIProtocol.relicWarPageCreator = new UIBasePage.UIPageCreator(UIRelicWarPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RELIC_START, creator211);
		UIBasePage.UIPageCreator creator212;
		if ((creator212 = UIProtocol.relicsInformationPageCreator) == null)
		{
			creator212 = (UIProtocol.relicsInformationPageCreator = new UIBasePage.UIPageCreator(UIRelicsInformationPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RELIC_INFORMATION, creator212);
		UIBasePage.UIPageCreator creator213;
		if ((creator213 = UIProtocol.relicsWarRewardPageCreator) == null)
		{
			creator213 = (UIProtocol.relicsWarRewardPageCreator = new UIBasePage.UIPageCreator(UIRelicsWarRewardPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RELIC_REWARD, creator213);
		// This is the last block, and the method ends with all fields filled once it returns. To
		// add a page, add a private static field, a block anywhere after the guard, and a constant
		// from UIPageIDs. A block without its field will not compile, while a field without a
		// block stays null.
		UIBasePage.UIPageCreator creator214;
		if ((creator214 = UIProtocol.relicBattleReportPageCreator) == null)
		{
			creator214 = (UIProtocol.relicBattleReportPageCreator = new UIBasePage.UIPageCreator(UIRelicBattleReportPage.Creator));
		}
		UIManager.Instance.RegisterPage(UIPageIDs.PAGE_ID_RELIC_BATTLEREPORT, creator214);
	}
}
