/// <summary>
/// Makes the SceneData class usable from Lua scripts through the LuaScriptMgr binding layer.
/// Register builds a table of 22 callable methods and a table of 36 fields, then hands both to
/// LuaScriptMgr.RegisterLib under the Lua name SceneData. Each exposed entry is a static callback
/// that receives only the Lua state pointer, reads what it needs from fixed stack slots, and calls
/// the matching SceneData member. Any result is pushed back onto the stack, and the callback
/// returns how many values it pushed. Instance members expect the SceneData object in slot 1, and
/// field setters read the new value from slot 3. The scene-type fields push literal numbers without
/// touching any instance, and every delegate is created once and cached in a static field so that
/// repeated registrations reuse it.
/// </summary>
public class SceneDataWrap
{
	/// <summary>
	/// Each LuaCSFunction field in this block caches one delegate, which Register creates the first
	/// time it runs. Native code does not keep a managed delegate alive, so holding the delegate in
	/// a static field keeps it from being collected while Lua may still call it. A second Register
	/// call can also reuse the cached delegates instead of creating new ones.
	/// </summary>
	private static LuaInterface.LuaCSFunction disposeFunc;
	private static LuaInterface.LuaCSFunction clearDictFlagFunc;
	private static LuaInterface.LuaCSFunction clearDictFunc;
	private static LuaInterface.LuaCSFunction getCurrentTurnFunc;
	private static LuaInterface.LuaCSFunction getSceneItemFunc;
	private static LuaInterface.LuaCSFunction showRelationHeroIdFunc;
	private static LuaInterface.LuaCSFunction getLastSceneIdFunc;
	private static LuaInterface.LuaCSFunction getLastEliteSceneIdFunc;
	private static LuaInterface.LuaCSFunction getDungeonByIdFunc;
	private static LuaInterface.LuaCSFunction getSceneTypeDesFunc;
	private static LuaInterface.LuaCSFunction enterDungeonFunc;
	private static LuaInterface.LuaCSFunction firstEnterDungeonFunc;
	private static LuaInterface.LuaCSFunction setChapterStateFunc;
	private static LuaInterface.LuaCSFunction getSceneItemsByTypeFunc;
	private static LuaInterface.LuaCSFunction resetDictGotSceneFlagsFunc;
	private static LuaInterface.LuaCSFunction getSceneCountFunc;
	private static LuaInterface.LuaCSFunction isGotSceneListFunc;
	private static LuaInterface.LuaCSFunction getSceneFromConfigFunc;
	private static LuaInterface.LuaCSFunction requestOpenNewSceneFunc;
	private static LuaInterface.LuaCSFunction requestSceneListFunc;
	private static LuaInterface.LuaCSFunction createSceneDataFunc;
	private static LuaInterface.LuaCSFunction getClassTypeFunc;
	/// <summary>
	/// These getters back the scene-type constants and SCENE_ID_ARENA. Register passes null as
	/// their setter, so Lua can read these values but has no way to assign them.
	/// </summary>
	private static LuaInterface.LuaCSFunction sceneTypeCommonGetter;
	private static LuaInterface.LuaCSFunction sceneTypeEliteGetter;
	private static LuaInterface.LuaCSFunction sceneTypeResourceGoldGetter;
	private static LuaInterface.LuaCSFunction sceneTypeEquipGetter;
	private static LuaInterface.LuaCSFunction sceneTypeChallengeGetter;
	private static LuaInterface.LuaCSFunction sceneTypeTowerGetter;
	private static LuaInterface.LuaCSFunction sceneTypeWorldExploreGetter;
	private static LuaInterface.LuaCSFunction sceneTypeGuildGetter;
	private static LuaInterface.LuaCSFunction sceneTypeGuildFightGetter;
	private static LuaInterface.LuaCSFunction sceneTypeArenaGetter;
	private static LuaInterface.LuaCSFunction sceneIdArenaGetter;
	private static LuaInterface.LuaCSFunction sceneTypeResourceExpGetter;
	private static LuaInterface.LuaCSFunction sceneTypeTreasureGetter;
	private static LuaInterface.LuaCSFunction sceneTypeSeaBattleCombatGetter;
	private static LuaInterface.LuaCSFunction sceneTypeSeaBattleGetter;
	private static LuaInterface.LuaCSFunction sceneTypeWorldOfAdventureGetter;
	private static LuaInterface.LuaCSFunction sceneTypeAllianceCommonGetter;
	private static LuaInterface.LuaCSFunction sceneTypeAllianceHonorGetter;
	private static LuaInterface.LuaCSFunction sceneTypeYuanzhengGetter;
	private static LuaInterface.LuaCSFunction sceneTypeFreightGetter;
	private static LuaInterface.LuaCSFunction sceneTypeMagicClashGetter;
	private static LuaInterface.LuaCSFunction sceneTypeGoldClashGetter;
	private static LuaInterface.LuaCSFunction sceneTypeWorldBossGetter;
	/// <summary>
	/// From here the fields are getter and setter pairs bound to SceneData instance members. The
	/// exceptions are CommonTurn and EliteTurn, which have a getter only.
	/// </summary>
	private static LuaInterface.LuaCSFunction showTypeInWorldMapGetter;
	private static LuaInterface.LuaCSFunction showTypeInWorldMapSetter;
	private static LuaInterface.LuaCSFunction challengeMgrGetter;
	private static LuaInterface.LuaCSFunction challengeMgrSetter;
	private static LuaInterface.LuaCSFunction treasurePlaySceneMgrGetter;
	private static LuaInterface.LuaCSFunction treasurePlaySceneMgrSetter;
	private static LuaInterface.LuaCSFunction goldResourceSceneGetter;
	private static LuaInterface.LuaCSFunction goldResourceSceneSetter;
	private static LuaInterface.LuaCSFunction magicClashSceneGetter;
	private static LuaInterface.LuaCSFunction magicClashSceneSetter;
	private static LuaInterface.LuaCSFunction goldClashSceneGetter;
	private static LuaInterface.LuaCSFunction goldClashSceneSetter;
	private static LuaInterface.LuaCSFunction expResourceSceneGetter;
	private static LuaInterface.LuaCSFunction expResourceSceneSetter;
	private static LuaInterface.LuaCSFunction curSceneItemGetter;
	private static LuaInterface.LuaCSFunction curSceneItemSetter;
	private static LuaInterface.LuaCSFunction isRequestingGetter;
	private static LuaInterface.LuaCSFunction isRequestingSetter;
	private static LuaInterface.LuaCSFunction commonTurnGetter;
	private static LuaInterface.LuaCSFunction eliteTurnGetter;
	private static LuaInterface.LuaCSFunction currentTurnGetter;
	private static LuaInterface.LuaCSFunction currentTurnSetter;
	private static LuaInterface.LuaCSFunction startedBattleGetter;
	private static LuaInterface.LuaCSFunction startedBattleSetter;

	/// <summary>
	/// Builds the method and field tables for one Lua state and registers them. Because each
	/// delegate is created only while its cache field is still null, calling this for a second
	/// state reuses the same delegates. The method table is filled first and the field table
	/// second, and both must be complete before RegisterLib runs at the end.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// The array is sized to the exact number of methods assigned below, slots 0 to 21. Adding
		// a method means raising this size, or the new assignment throws IndexOutOfRangeException.
		LuaMethod[] methods = new LuaMethod[22];

		// The delegate is created only on the first Register call; later calls find the field
		// already set and reuse the cached instance.
		if (disposeFunc == null)
		{
			disposeFunc = new LuaInterface.LuaCSFunction(Dispose);
		}

		// The string is the name Lua code uses, for example obj:Dispose(). For every entry it
		// matches the wrapper callback's own name, except New, which maps to _CreateSceneData.
		methods[0] = new LuaMethod("Dispose", disposeFunc);

		if (clearDictFlagFunc == null)
		{
			clearDictFlagFunc = new LuaInterface.LuaCSFunction(ClearDictFlag);
		}

		methods[1] = new LuaMethod("ClearDictFlag", clearDictFlagFunc);

		if (clearDictFunc == null)
		{
			clearDictFunc = new LuaInterface.LuaCSFunction(ClearDict);
		}

		methods[2] = new LuaMethod("ClearDict", clearDictFunc);

		if (getCurrentTurnFunc == null)
		{
			getCurrentTurnFunc = new LuaInterface.LuaCSFunction(GetCurrentTurn);
		}

		methods[3] = new LuaMethod("GetCurrentTurn", getCurrentTurnFunc);

		if (getSceneItemFunc == null)
		{
			getSceneItemFunc = new LuaInterface.LuaCSFunction(GetSceneItem);
		}

		methods[4] = new LuaMethod("GetSceneItem", getSceneItemFunc);

		if (showRelationHeroIdFunc == null)
		{
			showRelationHeroIdFunc = new LuaInterface.LuaCSFunction(ShowRelationHeroId);
		}

		methods[5] = new LuaMethod("ShowRelationHeroId", showRelationHeroIdFunc);

		if (getLastSceneIdFunc == null)
		{
			getLastSceneIdFunc = new LuaInterface.LuaCSFunction(GetLastSceneID);
		}

		methods[6] = new LuaMethod("GetLastSceneID", getLastSceneIdFunc);

		if (getLastEliteSceneIdFunc == null)
		{
			getLastEliteSceneIdFunc = new LuaInterface.LuaCSFunction(GetLastEliteSceneID);
		}

		methods[7] = new LuaMethod("GetLastEliteSceneID", getLastEliteSceneIdFunc);

		if (getDungeonByIdFunc == null)
		{
			getDungeonByIdFunc = new LuaInterface.LuaCSFunction(GetDungeonByID);
		}

		methods[8] = new LuaMethod("GetDungeonByID", getDungeonByIdFunc);

		if (getSceneTypeDesFunc == null)
		{
			getSceneTypeDesFunc = new LuaInterface.LuaCSFunction(GetSceneTypeDes);
		}

		methods[9] = new LuaMethod("GetSceneTypeDes", getSceneTypeDesFunc);

		if (enterDungeonFunc == null)
		{
			enterDungeonFunc = new LuaInterface.LuaCSFunction(EnterDungeon);
		}

		// Both EnterDungeon and FirstEnterDungeon are registered like any other method. Their
		// wrappers hand back the IEnumerator that SceneData returns instead of running it.
		methods[10] = new LuaMethod("EnterDungeon", enterDungeonFunc);

		if (firstEnterDungeonFunc == null)
		{
			firstEnterDungeonFunc = new LuaInterface.LuaCSFunction(FirstEnterDungeon);
		}

		methods[11] = new LuaMethod("FirstEnterDungeon", firstEnterDungeonFunc);

		if (setChapterStateFunc == null)
		{
			setChapterStateFunc = new LuaInterface.LuaCSFunction(SetChapterState);
		}

		methods[12] = new LuaMethod("SetChapterState", setChapterStateFunc);

		if (getSceneItemsByTypeFunc == null)
		{
			getSceneItemsByTypeFunc = new LuaInterface.LuaCSFunction(GetSceneItemsByType);
		}

		methods[13] = new LuaMethod("GetSceneItemsByType", getSceneItemsByTypeFunc);

		if (resetDictGotSceneFlagsFunc == null)
		{
			resetDictGotSceneFlagsFunc = new LuaInterface.LuaCSFunction(ResetDictGotSceneFlags);
		}

		methods[14] = new LuaMethod("ResetDictGotSceneFlags", resetDictGotSceneFlagsFunc);

		if (getSceneCountFunc == null)
		{
			getSceneCountFunc = new LuaInterface.LuaCSFunction(GetSceneCount);
		}

		methods[15] = new LuaMethod("GetSceneCount", getSceneCountFunc);

		if (isGotSceneListFunc == null)
		{
			isGotSceneListFunc = new LuaInterface.LuaCSFunction(IsGotSceneList);
		}

		methods[16] = new LuaMethod("IsGotSceneList", isGotSceneListFunc);

		if (getSceneFromConfigFunc == null)
		{
			getSceneFromConfigFunc = new LuaInterface.LuaCSFunction(GetSceneFromConfig);
		}

		methods[17] = new LuaMethod("GetSceneFromConfig", getSceneFromConfigFunc);

		if (requestOpenNewSceneFunc == null)
		{
			requestOpenNewSceneFunc = new LuaInterface.LuaCSFunction(RequestOpenNewScene);
		}

		methods[18] = new LuaMethod("RequestOpenNewScene", requestOpenNewSceneFunc);

		if (requestSceneListFunc == null)
		{
			requestSceneListFunc = new LuaInterface.LuaCSFunction(RequestSceneList);
		}

		methods[19] = new LuaMethod("RequestSceneList", requestSceneListFunc);

		if (createSceneDataFunc == null)
		{
			createSceneDataFunc = new LuaInterface.LuaCSFunction(_CreateSceneData);
		}

		// Exposed to Lua as New, so a script constructs an instance with SceneData.New(). The
		// callback accepts only the form with no arguments.
		methods[20] = new LuaMethod("New", createSceneDataFunc);

		if (getClassTypeFunc == null)
		{
			getClassTypeFunc = new LuaInterface.LuaCSFunction(GetClassType);
		}

		// Gives Lua the System.Type held in classType, which is initialized to typeof(SceneData).
		methods[21] = new LuaMethod("GetClassType", getClassTypeFunc);

		// Sized for the 36 field entries below, slots 0 to 35. Adding a field needs the same size
		// change as the methods array.
		LuaField[] fields = new LuaField[36];

		if (sceneTypeCommonGetter == null)
		{
			sceneTypeCommonGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_COMMON);
		}

		// A null setter registers the field as read-only from Lua. Its getter pushes a literal, so
		// reading it needs no SceneData instance.
		fields[0] = new LuaField("SCENE_TYPE_COMMON", sceneTypeCommonGetter, null);

		if (sceneTypeEliteGetter == null)
		{
			sceneTypeEliteGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_ELITE);
		}

		fields[1] = new LuaField("SCENE_TYPE_ELITE", sceneTypeEliteGetter, null);

		if (sceneTypeResourceGoldGetter == null)
		{
			sceneTypeResourceGoldGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_RESOURCE_GOLD);
		}

		fields[2] = new LuaField("SCENE_TYPE_RESOURCE_GOLD", sceneTypeResourceGoldGetter, null);

		if (sceneTypeEquipGetter == null)
		{
			sceneTypeEquipGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_EQUIP);
		}

		fields[3] = new LuaField("SCENE_TYPE_EQUIP", sceneTypeEquipGetter, null);

		if (sceneTypeChallengeGetter == null)
		{
			sceneTypeChallengeGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_CHALLENGE);
		}

		fields[4] = new LuaField("SCENE_TYPE_CHALLENGE", sceneTypeChallengeGetter, null);

		if (sceneTypeTowerGetter == null)
		{
			sceneTypeTowerGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_TOWER);
		}

		fields[5] = new LuaField("SCENE_TYPE_TOWER", sceneTypeTowerGetter, null);

		if (sceneTypeWorldExploreGetter == null)
		{
			sceneTypeWorldExploreGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_WORLD_EXPLORE);
		}

		fields[6] = new LuaField("SCENE_TYPE_WORLD_EXPLORE", sceneTypeWorldExploreGetter, null);

		if (sceneTypeGuildGetter == null)
		{
			sceneTypeGuildGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_GUILD);
		}

		fields[7] = new LuaField("SCENE_TYPE_GUILD", sceneTypeGuildGetter, null);

		if (sceneTypeGuildFightGetter == null)
		{
			sceneTypeGuildFightGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_GUILD_FIGHT);
		}

		fields[8] = new LuaField("SCENE_TYPE_GUILD_FIGHT", sceneTypeGuildFightGetter, null);

		if (sceneTypeArenaGetter == null)
		{
			sceneTypeArenaGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_ARENA);
		}

		fields[9] = new LuaField("SCENE_TYPE_ARENA", sceneTypeArenaGetter, null);

		if (sceneIdArenaGetter == null)
		{
			sceneIdArenaGetter = new LuaInterface.LuaCSFunction(get_SCENE_ID_ARENA);
		}

		// SCENE_ID_ARENA is registered next to the type constants, but its getter pushes 90001.
		// That value is far larger than the type codes around it, and it is exposed as an id
		// rather than a type.
		fields[10] = new LuaField("SCENE_ID_ARENA", sceneIdArenaGetter, null);

		if (sceneTypeResourceExpGetter == null)
		{
			sceneTypeResourceExpGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_RESOURCE_EXP);
		}

		fields[11] = new LuaField("SCENE_TYPE_RESOURCE_EXP", sceneTypeResourceExpGetter, null);

		if (sceneTypeTreasureGetter == null)
		{
			sceneTypeTreasureGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_TREASURE);
		}

		fields[12] = new LuaField("SCENE_TYPE_TREASURE", sceneTypeTreasureGetter, null);

		if (sceneTypeSeaBattleCombatGetter == null)
		{
			sceneTypeSeaBattleCombatGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_SEA_BATTLE_COMBAT);
		}

		fields[13] = new LuaField("SCENE_TYPE_SEA_BATTLE_COMBAT", sceneTypeSeaBattleCombatGetter, null);

		if (sceneTypeSeaBattleGetter == null)
		{
			sceneTypeSeaBattleGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_SEA_BATTLE);
		}

		fields[14] = new LuaField("SCENE_TYPE_SEA_BATTLE", sceneTypeSeaBattleGetter, null);

		if (sceneTypeWorldOfAdventureGetter == null)
		{
			sceneTypeWorldOfAdventureGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_THE_WORLD_OF_ADVENTURE);
		}

		fields[15] = new LuaField("SCENE_TYPE_THE_WORLD_OF_ADVENTURE", sceneTypeWorldOfAdventureGetter, null);

		if (sceneTypeAllianceCommonGetter == null)
		{
			sceneTypeAllianceCommonGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_ALLIANCE_COMMON);
		}

		fields[16] = new LuaField("SCENE_TYPE_ALLIANCE_COMMON", sceneTypeAllianceCommonGetter, null);

		if (sceneTypeAllianceHonorGetter == null)
		{
			sceneTypeAllianceHonorGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_ALLIANCE_HONOR);
		}

		fields[17] = new LuaField("SCENE_TYPE_ALLIANCE_HONOR", sceneTypeAllianceHonorGetter, null);

		if (sceneTypeYuanzhengGetter == null)
		{
			sceneTypeYuanzhengGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_YUANZHENG);
		}

		fields[18] = new LuaField("SCENE_TYPE_YUANZHENG", sceneTypeYuanzhengGetter, null);

		if (sceneTypeFreightGetter == null)
		{
			sceneTypeFreightGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_FREIGHT);
		}

		fields[19] = new LuaField("SCENE_TYPE_FREIGHT", sceneTypeFreightGetter, null);

		if (sceneTypeMagicClashGetter == null)
		{
			sceneTypeMagicClashGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_MAGICCLASH);
		}

		fields[20] = new LuaField("SCENE_TYPE_MAGICCLASH", sceneTypeMagicClashGetter, null);

		if (sceneTypeGoldClashGetter == null)
		{
			sceneTypeGoldClashGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_GOLDCLASH);
		}

		fields[21] = new LuaField("SCENE_TYPE_GOLDCLASH", sceneTypeGoldClashGetter, null);

		if (sceneTypeWorldBossGetter == null)
		{
			sceneTypeWorldBossGetter = new LuaInterface.LuaCSFunction(get_SCENE_TYPE_WORLD_BOSS);
		}

		fields[22] = new LuaField("SCENE_TYPE_WORLD_BOSS", sceneTypeWorldBossGetter, null);

		if (showTypeInWorldMapGetter == null)
		{
			showTypeInWorldMapGetter = new LuaInterface.LuaCSFunction(get_ShowTypeInWorldMap);
		}

		if (showTypeInWorldMapSetter == null)
		{
			showTypeInWorldMapSetter = new LuaInterface.LuaCSFunction(set_ShowTypeInWorldMap);
		}

		// ShowTypeInWorldMap is the first field registered with both a getter and a setter. An
		// assignment from Lua goes through set_ShowTypeInWorldMap, which truncates the number to
		// int.
		fields[23] = new LuaField("ShowTypeInWorldMap", showTypeInWorldMapGetter, showTypeInWorldMapSetter);

		if (challengeMgrGetter == null)
		{
			challengeMgrGetter = new LuaInterface.LuaCSFunction(get_ChallengeMgr);
		}

		if (challengeMgrSetter == null)
		{
			challengeMgrSetter = new LuaInterface.LuaCSFunction(set_ChallengeMgr);
		}

		fields[24] = new LuaField("ChallengeMgr", challengeMgrGetter, challengeMgrSetter);

		if (treasurePlaySceneMgrGetter == null)
		{
			treasurePlaySceneMgrGetter = new LuaInterface.LuaCSFunction(get_TreasurePlaySceneMgr);
		}

		if (treasurePlaySceneMgrSetter == null)
		{
			treasurePlaySceneMgrSetter = new LuaInterface.LuaCSFunction(set_TreasurePlaySceneMgr);
		}

		fields[25] = new LuaField("TreasurePlaySceneMgr", treasurePlaySceneMgrGetter, treasurePlaySceneMgrSetter);

		if (goldResourceSceneGetter == null)
		{
			goldResourceSceneGetter = new LuaInterface.LuaCSFunction(get_GoldResourceScene);
		}

		if (goldResourceSceneSetter == null)
		{
			goldResourceSceneSetter = new LuaInterface.LuaCSFunction(set_GoldResourceScene);
		}

		fields[26] = new LuaField("GoldResourceScene", goldResourceSceneGetter, goldResourceSceneSetter);

		if (magicClashSceneGetter == null)
		{
			magicClashSceneGetter = new LuaInterface.LuaCSFunction(get_MagicClashScene);
		}

		if (magicClashSceneSetter == null)
		{
			magicClashSceneSetter = new LuaInterface.LuaCSFunction(set_MagicClashScene);
		}

		fields[27] = new LuaField("MagicClashScene", magicClashSceneGetter, magicClashSceneSetter);

		if (goldClashSceneGetter == null)
		{
			goldClashSceneGetter = new LuaInterface.LuaCSFunction(get_GoldClashScene);
		}

		if (goldClashSceneSetter == null)
		{
			goldClashSceneSetter = new LuaInterface.LuaCSFunction(set_GoldClashScene);
		}

		fields[28] = new LuaField("GoldClashScene", goldClashSceneGetter, goldClashSceneSetter);

		if (expResourceSceneGetter == null)
		{
			expResourceSceneGetter = new LuaInterface.LuaCSFunction(get_ExpResourceScene);
		}

		if (expResourceSceneSetter == null)
		{
			expResourceSceneSetter = new LuaInterface.LuaCSFunction(set_ExpResourceScene);
		}

		fields[29] = new LuaField("ExpResourceScene", expResourceSceneGetter, expResourceSceneSetter);

		if (curSceneItemGetter == null)
		{
			curSceneItemGetter = new LuaInterface.LuaCSFunction(get_CurSceneItem);
		}

		if (curSceneItemSetter == null)
		{
			curSceneItemSetter = new LuaInterface.LuaCSFunction(set_CurSceneItem);
		}

		// When Lua assigns CurSceneItem, the setter stores the object the script passes after
		// converting slot 3 with GetNetObject against typeof(SceneItem).
		fields[30] = new LuaField("CurSceneItem", curSceneItemGetter, curSceneItemSetter);

		if (isRequestingGetter == null)
		{
			isRequestingGetter = new LuaInterface.LuaCSFunction(get_IsRequesting);
		}

		if (isRequestingSetter == null)
		{
			isRequestingSetter = new LuaInterface.LuaCSFunction(set_IsRequesting);
		}

		fields[31] = new LuaField("IsRequesting", isRequestingGetter, isRequestingSetter);

		if (commonTurnGetter == null)
		{
			commonTurnGetter = new LuaInterface.LuaCSFunction(get_CommonTurn);
		}

		// CommonTurn is registered without a setter, so Lua can read it but has no setter to
		// assign it through.
		fields[32] = new LuaField("CommonTurn", commonTurnGetter, null);

		if (eliteTurnGetter == null)
		{
			eliteTurnGetter = new LuaInterface.LuaCSFunction(get_EliteTurn);
		}

		fields[33] = new LuaField("EliteTurn", eliteTurnGetter, null);

		if (currentTurnGetter == null)
		{
			currentTurnGetter = new LuaInterface.LuaCSFunction(get_CurrentTurn);
		}

		if (currentTurnSetter == null)
		{
			currentTurnSetter = new LuaInterface.LuaCSFunction(set_CurrentTurn);
		}

		// CurrentTurn is readable and writable as a field. It is separate from the GetCurrentTurn
		// method, which takes an int argument and returns an int.
		fields[34] = new LuaField("CurrentTurn", currentTurnGetter, currentTurnSetter);

		if (startedBattleGetter == null)
		{
			startedBattleGetter = new LuaInterface.LuaCSFunction(get_StartedBattle);
		}

		if (startedBattleSetter == null)
		{
			startedBattleSetter = new LuaInterface.LuaCSFunction(set_StartedBattle);
		}

		fields[35] = new LuaField("StartedBattle", startedBattleGetter, startedBattleSetter);

		// Registers both tables under the Lua name SceneData, tied to typeof(SceneData), with
		// typeof(object) passed as the base type. The two arrays are complete by this point, so
		// every slot holds a LuaMethod or LuaField.
		LuaScriptMgr.RegisterLib(L, "SceneData", typeof(SceneData), methods, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native code calls back into, which
	/// ahead-of-time compiled Mono builds need. Every wrapper below carries this attribute.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSceneData(System.IntPtr L)
	{
		// lua_gettop returns the number of values on the Lua stack. For a call such as
		// SceneData.New(), that number is the argument count, 0.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the form with no arguments is supported. SceneData.New() creates an instance, while
		// SceneData.New(1) leaves a count of 1 and falls through to the error.
		if (count == 0)
		{
			SceneData obj = new SceneData();
			// PushObject hands the new C# instance to Lua, and returning 1 tells Lua that the call
			// produced one result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// Any other argument count raises a Lua error that names SceneData.New. This path reports
		// 0 results.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SceneData.New");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// classType is a static field declared at the end of the class. Its initializer runs
		// during the type's static initialization, which happens before the field is first read
		// here.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_COMMON(System.IntPtr L)
	{
		// Each constant getter ignores the stack and pushes one literal as a Lua number. For
		// example, reading SceneData.SCENE_TYPE_COMMON gives 1.
		LuaScriptMgr.Push(L, 1);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_ELITE(System.IntPtr L)
	{
		// SCENE_TYPE_ELITE reads as 2. Like the other constants, the value is fixed in this
		// wrapper and is pushed without consulting any SceneData instance.
		LuaScriptMgr.Push(L, 2);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_RESOURCE_GOLD(System.IntPtr L)
	{
		// SCENE_TYPE_RESOURCE_GOLD reads as 3. The related SCENE_TYPE_RESOURCE_EXP field pushes
		// 11.
		LuaScriptMgr.Push(L, 3);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_EQUIP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 4);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_CHALLENGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_TOWER(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 6);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_WORLD_EXPLORE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 7);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_GUILD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 8);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_GUILD_FIGHT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 8);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_ARENA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 9);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_ID_ARENA(System.IntPtr L)
	{
		// Pushes 90001 on every read, whatever arguments are on the stack.
		LuaScriptMgr.Push(L, 90001);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_RESOURCE_EXP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 11);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_TREASURE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 12);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_SEA_BATTLE_COMBAT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 13);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_SEA_BATTLE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 14);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_THE_WORLD_OF_ADVENTURE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 15);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_ALLIANCE_COMMON(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 16);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_ALLIANCE_HONOR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 17);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_YUANZHENG(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 18);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_FREIGHT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 19);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_MAGICCLASH(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 20);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_GOLDCLASH(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 21);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SCENE_TYPE_WORLD_BOSS(System.IntPtr L)
	{
		// SCENE_TYPE_WORLD_BOSS pushes 22, the largest of the scene-type literals in this wrapper.
		LuaScriptMgr.Push(L, 22);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ShowTypeInWorldMap(System.IntPtr L)
	{
		// A field getter finds the indexed object in slot 1, and GetLuaObject returns the C#
		// object bound to that slot.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// The result is null when GetLuaObject finds no object, and the check below handles that
		// case. If slot 1 holds an object of some other class, this cast throws
		// InvalidCastException.
		SceneData sceneData = (SceneData)luaObject;

		// Without an instance, the member was read from a plain Lua table or from a non-object
		// value such as nil. These two cases get different error messages.
		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			// A table in slot 1 means the script indexed a Lua table that does not have this
			// member, so the message reports an unknown member name.
			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ShowTypeInWorldMap");
			}
			else
			{
				// Any other Lua type in slot 1, nil for example, is reported as indexing a nil
				// value.
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ShowTypeInWorldMap on a nil value");
			}
		}

		// ShowTypeInWorldMap is an int, so it is pushed with Push and reaches Lua as a number.
		LuaScriptMgr.Push(L, sceneData.ShowTypeInWorldMap);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChallengeMgr(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ChallengeMgr");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ChallengeMgr on a nil value");
			}
		}

		// Members that hold objects go out through PushObject, while the int and bool members use
		// Push.
		LuaScriptMgr.PushObject(L, sceneData.ChallengeMgr);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TreasurePlaySceneMgr(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name TreasurePlaySceneMgr");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index TreasurePlaySceneMgr on a nil value");
			}
		}

		// Lua receives the TreasurePlaySceneMgr that this SceneData holds. The matching setter
		// accepts a value of that same TreasurePlaySceneMgr type.
		LuaScriptMgr.PushObject(L, sceneData.TreasurePlaySceneMgr);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GoldResourceScene(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name GoldResourceScene");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index GoldResourceScene on a nil value");
			}
		}

		// GoldResourceScene is pushed as an object. Its setter expects a GoldResourceSceneData, so
		// a value written from Lua must be of that class.
		LuaScriptMgr.PushObject(L, sceneData.GoldResourceScene);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MagicClashScene(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MagicClashScene");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MagicClashScene on a nil value");
			}
		}

		// MagicClashScene and GoldClashScene follow the same getter shape; only the member read
		// and the name inside the error messages change.
		LuaScriptMgr.PushObject(L, sceneData.MagicClashScene);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GoldClashScene(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name GoldClashScene");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index GoldClashScene on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, sceneData.GoldClashScene);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExpResourceScene(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ExpResourceScene");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ExpResourceScene on a nil value");
			}
		}

		// ExpResourceScene is pushed as an object, and its setter converts incoming values to
		// ExpResourceSceneData.
		LuaScriptMgr.PushObject(L, sceneData.ExpResourceScene);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurSceneItem(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name CurSceneItem");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index CurSceneItem on a nil value");
			}
		}

		// CurSceneItem comes back as a SceneItem object. GetSceneItem and GetSceneFromConfig also
		// return SceneItem, through their own method wrappers.
		LuaScriptMgr.PushObject(L, sceneData.CurSceneItem);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsRequesting(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// IsRequesting is a bool and reaches Lua as a boolean. Scripts can also assign it through
		// set_IsRequesting.
		LuaScriptMgr.Push(L, sceneData.IsRequesting);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CommonTurn(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name CommonTurn");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index CommonTurn on a nil value");
			}
		}

		// CommonTurn is pushed as a number. It has no setter in the field table, so Lua can read
		// it but cannot assign it.
		LuaScriptMgr.Push(L, sceneData.CommonTurn);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EliteTurn(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EliteTurn");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EliteTurn on a nil value");
			}
		}

		// EliteTurn is read-only in the same way as CommonTurn: it has a getter and no setter.
		LuaScriptMgr.Push(L, sceneData.EliteTurn);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentTurn(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name CurrentTurn");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index CurrentTurn on a nil value");
			}
		}

		// CurrentTurn is pushed as a number. Unlike CommonTurn and EliteTurn, Lua can also write
		// it, through set_CurrentTurn.
		LuaScriptMgr.Push(L, sceneData.CurrentTurn);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_StartedBattle(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name StartedBattle");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index StartedBattle on a nil value");
			}
		}

		// StartedBattle is a bool pushed as a Lua boolean, and it is writable through
		// set_StartedBattle.
		LuaScriptMgr.Push(L, sceneData.StartedBattle);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ShowTypeInWorldMap(System.IntPtr L)
	{
		// A setter receives the object in slot 1, the member name in slot 2 and the assigned value
		// in slot 3. That is the order Lua uses for an assignment such as sd.ShowTypeInWorldMap =
		// 2.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		// The same null check as in the getters runs before the write, so reads and writes of a
		// member produce identical error messages.
		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ShowTypeInWorldMap");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ShowTypeInWorldMap on a nil value");
			}
		}

		// The Lua number is a double, and the int cast truncates toward zero. Assigning 2.9 stores
		// 2, and assigning -2.9 stores -2.
		sceneData.ShowTypeInWorldMap = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ChallengeMgr(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ChallengeMgr");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ChallengeMgr on a nil value");
			}
		}

		// GetNetObject reads slot 3 and asks for a ChallengeSceneData, so an object assigned from
		// Lua must be of that class.
		sceneData.ChallengeMgr = (ChallengeSceneData)LuaScriptMgr.GetNetObject(L, 3, typeof(ChallengeSceneData));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_TreasurePlaySceneMgr(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name TreasurePlaySceneMgr");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index TreasurePlaySceneMgr on a nil value");
			}
		}

		// The value in slot 3 is requested as typeof(TreasurePlaySceneMgr), the same type that the
		// getter pushes back.
		sceneData.TreasurePlaySceneMgr = (TreasurePlaySceneMgr)LuaScriptMgr.GetNetObject(L, 3, typeof(TreasurePlaySceneMgr));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GoldResourceScene(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name GoldResourceScene");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index GoldResourceScene on a nil value");
			}
		}

		// The incoming object is requested as GoldResourceSceneData and cast to that type before
		// it is stored.
		sceneData.GoldResourceScene = (GoldResourceSceneData)LuaScriptMgr.GetNetObject(L, 3, typeof(GoldResourceSceneData));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MagicClashScene(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MagicClashScene");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MagicClashScene on a nil value");
			}
		}

		// The value is requested as MagicClashSceneData. The member name in the messages above is
		// the only other difference from the GoldClashScene setter.
		sceneData.MagicClashScene = (MagicClashSceneData)LuaScriptMgr.GetNetObject(L, 3, typeof(MagicClashSceneData));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GoldClashScene(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name GoldClashScene");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index GoldClashScene on a nil value");
			}
		}

		// The value is requested as GoldClashSceneData before it is stored in GoldClashScene.
		sceneData.GoldClashScene = (GoldClashSceneData)LuaScriptMgr.GetNetObject(L, 3, typeof(GoldClashSceneData));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ExpResourceScene(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ExpResourceScene");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ExpResourceScene on a nil value");
			}
		}

		// The value is requested as ExpResourceSceneData before it is stored in ExpResourceScene.
		sceneData.ExpResourceScene = (ExpResourceSceneData)LuaScriptMgr.GetNetObject(L, 3, typeof(ExpResourceSceneData));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurSceneItem(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name CurSceneItem");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index CurSceneItem on a nil value");
			}
		}

		// The value is requested as SceneItem, the same type that GetSceneItem and
		// GetSceneFromConfig push to Lua.
		sceneData.CurSceneItem = (SceneItem)LuaScriptMgr.GetNetObject(L, 3, typeof(SceneItem));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsRequesting(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// GetBoolean converts slot 3 through LuaScriptMgr before the result is stored in
		// IsRequesting.
		sceneData.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentTurn(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name CurrentTurn");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index CurrentTurn on a nil value");
			}
		}

		// This uses the same truncation as ShowTypeInWorldMap: sd.CurrentTurn = 3.5 stores 3.
		sceneData.CurrentTurn = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_StartedBattle(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SceneData sceneData = (SceneData)luaObject;

		if (sceneData == null)
		{
			LuaInterface.LuaTypes ltype = LuaInterface.LuaDLL.lua_type(L, 1);

			if (ltype == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name StartedBattle");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index StartedBattle on a nil value");
			}
		}

		// StartedBattle is converted from slot 3 with GetBoolean, like IsRequesting.
		sceneData.StartedBattle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		// Each method wrapper first checks the exact stack size, counting the instance. Dispose
		// takes no arguments, so obj:Dispose() must leave exactly 1 value on the stack.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads the instance from slot 1, given the type name SceneData.
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		// Nothing is pushed and the wrapper returns 0, so a Lua caller gets no result from
		// Dispose.
		obj.Dispose();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearDictFlag(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		// ClearDictFlag takes only the instance and returns no values to Lua.
		obj.ClearDictFlag();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearDict(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		// ClearDict takes only the instance and returns no values, like ClearDictFlag.
		obj.ClearDict();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrentTurn(System.IntPtr L)
	{
		// The two slots are the instance plus one int argument. obj:GetCurrentTurn(1) passes this
		// check, while obj:GetCurrentTurn() fails it.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		// Slot 2 holds the first real argument. The cast truncates a fractional number, so 1.7
		// arrives as 1.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = obj.GetCurrentTurn(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSceneItem(System.IntPtr L)
	{
		// obj:GetSceneItem(a, b) fills slots 1 to 3 with the instance and two numbers, which are
		// read from slots 2 and 3 in that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		SceneItem o = obj.GetSceneItem(arg0, arg1);
		// The SceneItem result is returned through PushObject as a single value.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowRelationHeroId(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 must hold a UnityEngine.GameObject, which GetUnityObject fetches by that type.
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		// The bool result is pushed as a Lua boolean.
		System.Boolean o = obj.ShowRelationHeroId(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLastSceneID(System.IntPtr L)
	{
		// This wrapper takes no arguments beyond the instance and returns one int.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 o = obj.GetLastSceneID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLastEliteSceneID(System.IntPtr L)
	{
		// GetLastEliteSceneID has the same shape as GetLastSceneID: the instance only, with one
		// int returned.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 o = obj.GetLastEliteSceneID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetDungeonByID(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The DungeonItem for the given int id is returned through PushObject.
		DungeonItem o = obj.GetDungeonByID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSceneTypeDes(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The string from GetSceneTypeDes is pushed with Push.
		System.String o = obj.GetSceneTypeDes(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int EnterDungeon(System.IntPtr L)
	{
		// EnterDungeon takes three int arguments, so the stack holds four values including the
		// instance.
		LuaScriptMgr.CheckArgsCount(L, 4);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// The IEnumerator returned by SceneData is pushed as it is. This wrapper does not step
		// through it, so advancing it is left to whatever code receives it in Lua.
		System.Collections.IEnumerator o = obj.EnterDungeon(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FirstEnterDungeon(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		// FirstEnterDungeon takes no arguments and, like EnterDungeon, returns its IEnumerator to
		// Lua without stepping through it.
		System.Collections.IEnumerator o = obj.FirstEnterDungeon();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetChapterState(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		// Here the GameObject is the first argument, in slot 2, and the boolean is the second, in
		// slot 3.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetChapterState(arg0, arg1);
		// SetChapterState returns nothing, so the wrapper reports 0 results.
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSceneItemsByType(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The List<SceneItem> result goes out through PushObject as a single value.
		System.Collections.Generic.List<SceneItem> o = obj.GetSceneItemsByType(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ResetDictGotSceneFlags(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// ResetDictGotSceneFlags takes one int and returns no values.
		obj.ResetDictGotSceneFlags(arg0);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSceneCount(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetSceneCount takes one int and returns an int count.
		System.Int32 o = obj.GetSceneCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsGotSceneList(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// IsGotSceneList takes one int and returns a bool, pushed as a Lua boolean.
		System.Boolean o = obj.IsGotSceneList(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSceneFromConfig(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetSceneFromConfig returns a SceneItem for the given int, pushed with PushObject.
		SceneItem o = obj.GetSceneFromConfig(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestOpenNewScene(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// RequestOpenNewScene takes two ints from slots 2 and 3 and returns no values to Lua.
		obj.RequestOpenNewScene(arg0, arg1);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestSceneList(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneData obj = (SceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// RequestSceneList takes one int and returns no values to Lua.
		obj.RequestSceneList(arg0);
		return 0;
	}

	/// <summary>
	/// This is the Type that GetClassType pushes, and it always holds typeof(SceneData).
	/// </summary>
	static System.Type classType = typeof(SceneData);
}
