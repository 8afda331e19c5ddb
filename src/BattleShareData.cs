/*
 * Central static entry point that battle scripts and other modules use to read the state of the
 * running battle and to start, replay, simulate or leave battles. Most start paths fill
 * StartBattleInfo and ReplayBattleRecorder and then call BattleSystemNew.LoadBattle, which reads
 * them as its input. A live fight has a start info and a null recorder. A replay or pre-simulated
 * auto battle has a recorder and a null start info. The fighter and player-name readers honour the
 * recorder's SwapReplay flag, so either recorded side can be shown on the left. Team JSON becomes
 * PlayerActor arrays through ParseTeamData, and CheckSelfTeamData can replace the local left team
 * with the team the server last verified.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// All state here is static and lives for the whole process. Reset clears only IsDoingScript,
/// ShowBattleOpt and ForceSimpleEnd, so every start path sets StartBattleInfo and
/// ReplayBattleRecorder itself rather than relying on earlier values.
/// </summary>
public static class BattleShareData
{
	/// <summary>
	/// Only the relic overload of PlayAutoBattle sets this to true, and Reset does not clear it, so
	/// it stays true until some caller sets it back.
	/// </summary>
	public static bool isRelicBattle = false;
	/// <summary>
	/// Scene name that ShowBattle loads additively and CloseShowBattle unloads, so both must use
	/// the same name for the pair to balance.
	/// </summary>
	public const string battle_scene_entry = "BattleNew";
	public const string sea_battle_scene_entry = "seabattle";
    /// <summary>
    /// Lua source run by QuitBattleByLua through LuaScriptMgr, which sends the quit through the
    /// script side rather than calling QuitBattle directly.
    /// </summary>
    public const string battle_quit_lua_statement = "BattleStartEndMgr:Quit()";

    public static bool ForceSimpleEnd = false;		// 强制使用简单结束条件, 胜负判定之外加上时间到时也会结束战斗
	public static bool ForceSkipFirstBattle = false;	// 第一场战斗强制跳过头目过场 (仅用于 SimpleBattle)

	// 遗物相关
	public static RelicFightMgr GetRelicFightMgr() {
		// The Relic* helpers below each forward one call or property to the RelicFightMgr
		// singleton, so scripts can reach relic state through this class alone.
		return RelicFightMgr.Instance;
	}

	// 重新计算当前遗物所在的关卡
	public static bool RelicRecalculateCurrentStage() {
		return RelicFightMgr.Instance.RecalculateCurrentStage();
	}

	// 重新计算遗物下一个关卡的信息
	public static bool RelicRecalculateNextStage() {
		return RelicFightMgr.Instance.RecalculateNextStage();
	}

	// 遗物是否开战
	public static bool RelicIsRelicFightStart() {
		return RelicFightMgr.Instance.IsRelicFightStart;
	}

	public static void RelicOpenRlicsStartPage() {
		RelicFightMgr.Instance.OpenRlicsStartPage();
	}

	public static string RelicFinalOneHour() {
		return RelicFightMgr.Instance.FinalOneHour;
	}

	public static WarSettingTable RelicCurrentStageInfo() {
		return RelicFightMgr.Instance.CurrentStageInfo;
	}

	public static WarSettingTable RelicNextStageInfo() {
		return RelicFightMgr.Instance.NextStageInfo;
	}

	public static bool RelicIsWarEnd() {
		return RelicFightMgr.Instance.IsWarEnd();
	}

	// 加载的时候，是否允许执行剧本。
	public static bool IsDoingScript { get; private set; }

	/// <summary>
	/// Input for the next LoadBattle when a live or custom battle starts. Replay paths set it to
	/// null so the battle system takes its setup from ReplayBattleRecorder instead.
	/// </summary>
	[NoToLua]
	public static LogicBattleStartInfo StartBattleInfo { get; private set; }

	/// <summary>
	/// Non-null only for replays and pre-simulated auto battles. Every interactive start path sets
	/// it back to null so an earlier recording is not replayed by mistake.
	/// </summary>
	[NoToLua]
	public static LogicBattleRecorder ReplayBattleRecorder { get; private set; }

	/// <summary>
	/// Set by ShowBattle and cleared by CloseShowBattle, and by Reset unless Reset is called with
	/// isInitEnv.
	/// </summary>
	[NoToLua]
	public static ShowBattleOption ShowBattleOpt { get; private set; }

	/// <summary>
	/// Server copy of the team that CheckSelfTeamData compares against the local team. While it is
	/// null, that check returns at once and the local team is used as it is.
	/// </summary>
	[NoToLua]
	public static JSONObject LastVerifyServerTeamData;

	// ============================================================================
	//
	//	供战斗脚本直接调用的请在这里定义，其他的都放到各自模块里去
	//
    // ============================================================================
	// 脚本们，获取信息
	#region [script:get]

	public static bool IsDoingDialog { get { return UIManager.Instance.IsDoingDialog; } }

	// 战斗正在进行中（但不一定处于可交互状态）
	public static bool IsInBattle { get { return BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null; } }
	// 战斗处于可交互状态
	public static bool IsFighting { get { return BattleSystemNew.Instance.Battle.CurrentBattleField != null && BattleSystemNew.Instance.Battle.CurrentBattleField.CurrentState == LogicBattleFieldStateType.Fighting; } }


	/// <summary>
	/// Both camera accessors return null when no BattleCamera instance exists, so callers must
	/// expect null outside a battle.
	/// </summary>
	public static Camera BattleRealCamera { get { return BattleCamera.Instance == null ? null : BattleCamera.Instance.realCamera; } }			// 战斗摄像机
	public static GameObject BattleCameraGo { get { return BattleCamera.Instance == null ? null :BattleCamera.Instance.gameObject; } }	// 战斗相机物体



	/// <summary>
	/// These counts read the fighter manager of the current battle with no null check, so they
	/// assume a battle is loaded. The index-based helpers below use them as bounds.
	/// </summary>
	public static int FighterCount { get { return BattleSystemNew.Instance.Battle.FighterMgr.Fighters.Count; } }					// 战斗剩余人员数
	public static int LeftFighterCount { get { return BattleSystemNew.Instance.Battle.FighterMgr.LeftGroup.Count; } }				// 左边剩余人数
	public static int RightFighterCount { get { return BattleSystemNew.Instance.Battle.FighterMgr.RightGroup.Count; } }				// 右边剩余人数
	/// <summary>
	/// The getter returns false and the setter does nothing when there is no current battle field,
	/// so a value set before the field exists is lost.
	/// </summary>
	public static bool DisableWaitFighterReadyOnWin { 	get { 
			return BattleSystemNew.Instance.Battle.CurrentBattleField != null && BattleSystemNew.Instance.Battle.CurrentBattleField.DisableWaitFighterReadyOnWin; 
		} set { 
			if (BattleSystemNew.Instance.Battle.CurrentBattleField != null) {
				BattleSystemNew.Instance.Battle.CurrentBattleField.DisableWaitFighterReadyOnWin = value;
			}
		} }		// 胜利结束时是否等待所有人回归待机，然后等待怒气补满

	/// <summary>
	/// Falls back in order: the land battle's DungeonType, then 14 when only a sea battle
	/// controller exists, then 0 when neither battle is running.
	/// </summary>
	public static int DungeonType { get { return (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null) ? BattleSystemNew.Instance.Battle.DungeonType : ((SeaBattleCtrl.Instance != null) ? 14 : 0); } }	// 当前玩家进入的战斗地图类型
	public static DungeonItem BattleDungeon { get { return (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null) ? BattleSystemNew.Instance.Battle.Dungeon : null; } }			// 当前地图信息

	/// <summary>
	/// Normally the left side is TeamSide 0. When a recording is played with SwapReplay, TeamSide 1
	/// is shown on the left instead. For example, a swapped replay returns the actors whose
	/// fighters have TeamSide 1. When there is no battle or fighter manager, an empty array is
	/// returned rather than null.
	/// </summary>
	public static PlayerActor[] LeftActors { 
		get { 
			if (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null && BattleSystemNew.Instance.Battle.FighterMgr != null) {
				if (BattleSystemNew.Instance.Battle.IsPlayRecord && BattleSystemNew.Instance.Battle.Recorder.SwapReplay) {
					return BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.FindAll(a => a.TeamSide == 1).ConvertAll(a => a.Actor).ToArray();
				} else {
					return BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.FindAll(a => a.TeamSide == 0).ConvertAll(a => a.Actor).ToArray();
				}
			}
			return new PlayerActor[0];
		} 
	}
	/// <summary>
	/// Takes the left name from the battle's start info, swapped in the same way as LeftActors. If
	/// that name is null or empty, it falls back to the local player's nickname. The result is
	/// never null: it becomes an empty string when nothing is found.
	/// </summary>
	public static string LeftPlayerName { 
		get {
			string ret = null;
			if (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null) {
				if (BattleSystemNew.Instance.Battle.IsPlayRecord && BattleSystemNew.Instance.Battle.Recorder.SwapReplay) {
					ret = BattleSystemNew.Instance.Battle.StartInfo.rightPlayerName;
				} else {
					ret = BattleSystemNew.Instance.Battle.StartInfo.leftPlayerName;
				}
			}
			if (string.IsNullOrEmpty(ret) && GameMgr.Instance.LocalPlayerInfo != null){
				ret = GameMgr.Instance.LocalPlayerInfo.NickName;
			}
			return ret != null ? ret : string.Empty;
		} 
	}
	/// <summary>
	/// Mirror of LeftPlayerName. It uses the same fallback to the local nickname, so with no names
	/// in the start info both sides report the same name.
	/// </summary>
	public static string RightPlayerName { 
		get {
			string ret = null;
			if (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null) {
				if (BattleSystemNew.Instance.Battle.IsPlayRecord && BattleSystemNew.Instance.Battle.Recorder.SwapReplay) {
					ret = BattleSystemNew.Instance.Battle.StartInfo.leftPlayerName;
				} else {
					ret = BattleSystemNew.Instance.Battle.StartInfo.rightPlayerName;
				}
			}
			if (string.IsNullOrEmpty(ret) && GameMgr.Instance.LocalPlayerInfo != null){
				ret = GameMgr.Instance.LocalPlayerInfo.NickName;
			}
			return ret != null ? ret : string.Empty;
		} 
	}

	/// <summary>
	/// Mirror of LeftActors: TeamSide 1 normally, TeamSide 0 in a swapped replay, and an empty
	/// array when no battle is loaded.
	/// </summary>
	public static PlayerActor[] RightActors { 
		get { 
			if (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null && BattleSystemNew.Instance.Battle.FighterMgr != null) {
				if (BattleSystemNew.Instance.Battle.IsPlayRecord && BattleSystemNew.Instance.Battle.Recorder.SwapReplay) {
					return BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.FindAll(a => a.TeamSide == 0).ConvertAll(a => a.Actor).ToArray();
				} else {
					return BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.FindAll(a => a.TeamSide == 1).ConvertAll(a => a.Actor).ToArray();
				}
			}
			return new PlayerActor[0];
		} 
	}


	#endregion

	// ============================================================================
	//
	//	供战斗脚本直接调用的请在这里定义，其他的都放到各自模块里去
	//
    // ============================================================================
	// 脚本们，行为
    #region [script:set]
    static int attrId;

	// 通知是否正在执行剧本
	public static void NotifyScriptDoing(bool b) {
		// Sets the flag that IsDoingScript reports. Reset puts it back to false.
		IsDoingScript = b;
	}

	// 调用 进入战斗 (使用默认设置)
	public static void LoadAndStart() {
		// Builds a default start info and lets CheckSelfTeamData replace the left team if needed.
		// It clears the recorder so the battle runs live, then loads. hidebattlescreen is written
		// only after LoadBattle has been called.
		StartBattleInfo = new LogicBattleStartInfo();
		CheckSelfTeamData(StartBattleInfo);
		ReplayBattleRecorder = null;
		BattleSystemNew.LoadBattle();
		BattleSystemNew.hidebattlescreen = false;
	}

	/// <summary>
	/// Runs only for online battles whose dungeon has CheckLevel 2 or higher, and only when server
	/// team data is present. When it finds a mismatch with the local team, it fills
	/// overrideLeftFighters from the server team. In every other case startInfo is left unchanged.
	/// </summary>
	[NoToLua]
	public static void CheckSelfTeamData(LogicBattleStartInfo startInfo) {
		if (startInfo.isOffline || startInfo.dungeonItem == null || startInfo.dungeonItem.CheckLevel < 2 || LastVerifyServerTeamData == null) {
			return ;
		}
		int serverCaptain = 0;
		// serverCaptain receives the captain ID that ParseTeamData reads from the server JSON. It
		// stays 0 when the JSON holds no captain entry.
		PlayerActor[] actors = ParseTeamData(LastVerifyServerTeamData, out serverCaptain);
		PlayerActor[] locals = GameMgr.Instance.LocalPlayerInfo.TeamMembers;

		bool changeTeam = false;

		// check count and id equal first
		if (actors.Length != locals.Length) changeTeam = true;
		// Same-size teams are then matched by actor ID. The first ID that is missing locally, or
		// whose attributes differ, ends the search. For example, if server actors 9001 and 9008
		// face local actors 9001 and 9007, then 9008 is not found and the team counts as changed.
		if (!changeTeam) {
			for(int i = 0; i < actors.Length; ++i) {
				bool found = false;
				for(int j = 0; j < locals.Length; ++j) {
					if (actors[i].ID == locals[j].ID) {
						found = true;
						// A matching ID still counts as changed when CompareActorAttr fails, and
						// the two mismatched actors are logged with their ship data.
						changeTeam = !CompareActorAttr(actors[i], locals[j]);
						if (changeTeam) {
							Log.SE("local actor {0}, ship {1}, server actor {2}, ship {3}, attribute not match!", locals[j].ToJson().ToString(), locals[j].ShipDataToJson().ToString(), actors[i].ToJson().ToString(), actors[i].ShipDataToJson().ToString());
						}
						break;
					}
				}
				// An actor not found locally at all also counts as a change. The loop stops at the
				// first change because one mismatch is enough to replace the whole team.
				changeTeam |= !found;
				if (changeTeam) break;
			}
		}

		if (!changeTeam) {
			// A local team with no captain counts as captain ID 0, which matches a server team
			// whose JSON holds no captain entry.
			int localCaptain = GameMgr.Instance.LocalPlayerInfo.TeamCaptain != null ? GameMgr.Instance.LocalPlayerInfo.TeamCaptain.ID : 0;
			if (localCaptain != serverCaptain) changeTeam = true;
			if (changeTeam) {
				Log.SE("local captain {0}, server captain {1} not match!", localCaptain, serverCaptain);
			}
		}

		// On any mismatch, the left side is rebuilt entirely from the server actors. The server
		// captain is marked by ID, and the local team members are left untouched.
		if (changeTeam) {
			// make use of server actor...
			var list = new List<LogicBattleFighterStartInfo>();
			for(int i = 0; i < actors.Length; ++i) {
				var pa = new LogicBattleFighterStartInfo(actors[i]);
				if (actors[i].ID == serverCaptain) {
					pa.isCaptain = true;
				}
				list.Add(pa);
			}
			startInfo.overrideLeftFighters = list;
		}
	}

	/// <summary>
	/// Life is compared exactly, while the other five attributes are truncated to int first. For
	/// example, an Attack of 100.9 against 100.2 still counts as equal, but 101.0 against 100.9
	/// does not.
	/// </summary>
	public static bool CompareActorAttr(PlayerActor actor1, PlayerActor actor2) {
		return 	actor1.Life == actor2.Life && (int)actor1.Attack == (int)actor2.Attack &&
			(int)actor1.Defense == (int)actor2.Defense && (int)actor1.MagicAttack == (int)actor2.MagicAttack &&
			(int)actor1.MagicDefense == (int)actor2.MagicDefense && (int)actor1.Lifesteal == (int)actor2.Lifesteal;
	}

    // 调用 进入战斗  (使用默认设置, 在战斗过场页面加载附加剧情)
    public static void LoadAndStart(string loadingStory)
    {
        // Same steps as the default LoadAndStart, except that the story name goes to LoadBattle
        // for the loading screen.
        StartBattleInfo = new LogicBattleStartInfo();
		CheckSelfTeamData(StartBattleInfo);
        ReplayBattleRecorder = null;
        BattleSystemNew.LoadBattle(loadingStory);
        BattleSystemNew.hidebattlescreen = false;
    }

    // 调用 进入战斗 (使用对方数据)
    public static void LoadAndStart(JSONObject rightFightersData, int[] bloodRatio)
    {
        // Builds the right team from the opponent's JSON and scales each fighter's starting life
        // by bloodRatio, read as parts per million. bloodRatio needs at least one entry for every
        // parsed actor.
        int captain;
        PlayerActor[] pas = ParseTeamData(rightFightersData, out captain);

        // The battle takes place in the local player's current scene and that scene's current
        // dungeon.
        SceneItem si = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem;
		StartBattleInfo = new LogicBattleStartInfo ();
		StartBattleInfo.sceneItem = si;
		StartBattleInfo.dungeonItem = si.CurrentDungeon;

        List<LogicBattleFighterStartInfo> overrideRightFighters = new List<LogicBattleFighterStartInfo>();
        for (int i = 0; i < pas.Length; i++)
        {
            LogicBattleFighterStartInfo fis = new LogicBattleFighterStartInfo(pas[i]);
            // A fighter becomes captain only when its ID equals the parsed captain and that
            // captain is not 0, so a team with no captain entry gets no captain.
            fis.isCaptain = fis.actor != null && fis.actor.ID == captain && captain != 0;
            // The product is taken in double because it would overflow int. For example, Life
            // 20000 times ratio 500000 is 10,000,000,000, and dividing by 1,000,000 gives a
            // starting life of 10000, half of full life.
            fis.startLife = (int)((double)fis.actor.Life * bloodRatio[i] / 1000000);

            overrideRightFighters.Add(fis);
        }
		StartBattleInfo.overrideRightFighters = overrideRightFighters;

		// This runs after dungeonItem is assigned because CheckSelfTeamData returns early when
		// dungeonItem is null.
		CheckSelfTeamData(StartBattleInfo);
        ReplayBattleRecorder = null;
        BattleSystemNew.LoadBattle();
        BattleSystemNew.hidebattlescreen = false;
    }

    // 调用 进入战斗 (使用地图战)
    public static void LoadAndStart(SceneItem sceneItem, DungeonItem dungeonItem)
    {
		// Uses the given scene and dungeon objects directly and skips CheckSelfTeamData. The same
		// holds for the two ID-based overloads below.
		StartBattleInfo = new LogicBattleStartInfo(sceneItem, dungeonItem, true);
        ReplayBattleRecorder = null;
        BattleSystemNew.LoadBattle();
        BattleSystemNew.hidebattlescreen = false;
    }

    // 调用 进入战斗 (使用地图战)
	public static void LoadAndStart(int sceneId, int dungeonId) {
		StartBattleInfo = new LogicBattleStartInfo(sceneId, dungeonId, true);
		ReplayBattleRecorder = null;
		BattleSystemNew.LoadBattle();
		BattleSystemNew.hidebattlescreen = false;
	}

    // 调用 进入战斗 (使用地图战, 可隐藏战斗界面)
	public static void LoadAndStart(int sceneId, int dungeonId, bool hideBattleScreen) {
		// Same as the two-argument overload, except that hideBattleScreen is passed through
		// instead of being forced to false.
		StartBattleInfo = new LogicBattleStartInfo(sceneId, dungeonId, true);
		ReplayBattleRecorder = null;
		BattleSystemNew.LoadBattle();
		BattleSystemNew.hidebattlescreen = hideBattleScreen;
	}

    // 调用 进入战斗 (使用完全自定义方式)
    public static void LoadAndStart(LogicBattleStartInfo startInfo)
    {
        // The caller's start info is used unchanged, with no team verification.
        StartBattleInfo = startInfo;
        ReplayBattleRecorder = null;
        BattleSystemNew.LoadBattle();
        BattleSystemNew.hidebattlescreen = false;
    }

    // 调用 手动开启 进入战斗-手动模式 进入自动模式 并提示
	public static void LockAutoMode(bool isAutoCast)
    {
        // Both auto-mode calls forward to the current battle and assume one is loaded.
        BattleSystemNew.Instance.Battle.LockAutoMode(isAutoCast);
    }

    // 调用 手动关闭 进入战斗-手动模式
	public static void UnlockAutoMode(bool isAutoCast)
    {
        BattleSystemNew.Instance.Battle.UnlockAutoMode(isAutoCast);
    }

    // 通过 Lua 退出战斗
    public static void QuitBattleByLua()
    {
        // Sends the quit through Lua so that any script-side teardown runs, instead of calling
        // QuitBattle here directly.
        LuaScriptMgr.Instance.DoString(battle_quit_lua_statement);
    }

    // 退出战斗
    public static void QuitBattle(int toType = 0)
    {
        // Does nothing when no land battle is loaded. fromType is read before ShutdownBattle
        // because the shutdown tears the battle down. When toType is 0, the target becomes 1 in
        // the main city and 2 elsewhere, and it is passed to screen 603 together with the origin
        // type.
        if (BattleSystemNew.Instance == null || BattleSystemNew.Instance.Battle == null)
            return;
        int fromType = BattleSystemNew.Instance.Battle.DungeonType;
        ShutdownBattle();
        JSONObject json = new JSONObject();
        json.AddField("to", toType != 0 ? toType : (GameMgr.Instance.IsInMainCity ? 1 : 2));
		json.AddField ("from", fromType);
		json.AddField ("music", toType != 1 ? "Music_Maincity" : "Music_Maincity");
        UIManager.Instance.OpenScreen(603, json);
    }

    // 简单退出战斗
    public static void SimpleQuitBattle()
    {
        // Like QuitBattle, but the target is always 1 and no origin type is sent.
        if (BattleSystemNew.Instance == null || BattleSystemNew.Instance.Battle == null)
            return;
        ShutdownBattle();
        JSONObject json = new JSONObject();
        json.AddField("to", 1);
        json.AddField("music", "Music_Maincity");
        UIManager.Instance.OpenScreen(603, json);
    }

    // 只是关闭战斗对象, 而不退出
    public static void ShutdownBattle()
    {
        // A land battle is shut down in place. If only a sea battle exists, the loading scene is
        // loaded and resources are cleaned. If neither exists, nothing happens.
        if (BattleSystemNew.Instance != null)
            BattleSystemNew.Instance.ShutDownCurrentBattle();
        else if (SeaBattleCtrl.Instance != null) {
            UnityEngine.SceneManagement.SceneManager.LoadScene("loading");
            ResMgr.Instance.Clean();
        }
    }

    // 切换战斗界面技能面板
    public static void SetSkillPanelsEnable(bool isEnabled)
    {
        // Forwards to the battle system instance, which must exist.
        BattleSystemNew.Instance.SetSkillPanelsEnable(isEnabled);
    }

    // 预加载特效
    public static void PreloadAnimation(string animName)
    {
        // Precaches the named animation prefab with no callback, so its first use in battle does
        // not have to load it.
        BattlePrecacheManager.Instance.PrecacheAnimPrefabGo(animName, null);
    }

    // 全局开启关闭 Ai
    public static void SetGlobalAiEnable(bool enabled)
    {
        // The flag is stored inverted, so passing false disables the AI of every fighter by
        // setting the global disable flag to true.
        FighterAi.global_ai_disable_by_external = !enabled;
    }

    // 演出对话
    public static void PerformDialog(int dialogId)
    {
        // Plays a dialog by ID. The Lua overload below also passes a table and callback so the
        // script can be notified.
        UIManager.Instance.PerformDialog(dialogId);
    }

    // 演出对话 lua
    public static void PerformDialog(int dialogId, LuaInterface.LuaTable self, LuaDialogCallback cb)
    {
        UIManager.Instance.PerformLuaDialog(dialogId, self, cb);
    }

    // 强制全部都回到 Idle
    public static void ForceAllFighterIdle()
    {
        // Covers the fighters the manager currently lists in Fighters. The per-side helpers below
        // use LeftGroup and RightGroup instead.
        foreach (Fighter f in BattleSystemNew.Instance.Battle.FighterMgr.Fighters)
        {
            f.ForceIdle();
        }
    }

    // 强制执行技能
    public static void ForceFighterCastSkill(int team, int id, int skillType)
    {
        // When skillType is 5, the side's ultra caster is used and id is ignored, with team 0
        // meaning left and any other value right. Otherwise the fighter is looked up by team and
        // id. fighter and caster are always the same object here. The skill is forced only when
        // that fighter exists and is alive.
        Fighter fighter = null, caster = null;
        if (skillType == 5)
        {
            fighter = team == 0 ? BattleSystemNew.Instance.Battle.FighterMgr.LeftUltraCaster : BattleSystemNew.Instance.Battle.FighterMgr.RightUltraCaster;
            caster = fighter;
        }
        else
        {
            fighter = BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.Find(a => a.TeamSide == team && a.Id == id);
            caster = fighter;
        }
        if (fighter != null && caster != null && fighter.IsAlive && caster.IsAlive) {
			fighter.ForceDoSkill(skillType);
		}
    }

    // 设置是否无敌
    public static void SetFighterUndead(int team, int id, bool undead)
    {
        // Looks up the fighter by team side and id. Missing or dead fighters are ignored, so this
        // cannot mark a fighter that is already down.
        Fighter fighter = BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.Find(a => a.TeamSide == team && a.Id == id);
        if (fighter != null && fighter.IsAlive)
        {
            fighter.IsUndead = undead;
        }
    }

    // 设置是否无敌，参数为第几个人
    public static void SetFighterUndeadByIdx(int team, int idx, bool undead)
    {
        // idx is bounds-checked against the side's current group size and must point at a living
        // fighter. Team 0 means left and any other value means right.
        if (team == 0)
        {
            if (idx < LeftFighterCount && idx >= 0 && BattleSystemNew.Instance.Battle.FighterMgr.LeftGroup[idx].IsAlive)
            {
                BattleSystemNew.Instance.Battle.FighterMgr.LeftGroup[idx].IsUndead = undead;
            }
        }
        else if (idx < RightFighterCount && idx >= 0 && BattleSystemNew.Instance.Battle.FighterMgr.RightGroup[idx].IsAlive)
        {
            BattleSystemNew.Instance.Battle.FighterMgr.RightGroup[idx].IsUndead = undead;
        }
    }

    // 设置是否固定血量
    public static void SetFighterFixLife(int team, int id, bool fix)
    {
        // Like SetFighterUndead, this applies only to a living fighter. The mana and rage variants
        // below skip the alive check and also apply to dead fighters.
        Fighter fighter = BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.Find(a => a.TeamSide == team && a.Id == id);
        if (fighter != null && fighter.IsAlive)
        {
            fighter.IsFixLife = fix;
        }
    }

    // 设置是否固定法力
    public static void SetFighterFixMana(int team, int id, bool fix)
    {
        Fighter fighter = BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.Find(a => a.TeamSide == team && a.Id == id);
        if (fighter != null)
        {
            fighter.IsFixMana = fix;
        }
    }

    // 设置是否固定怒气
    public static void SetFighterFixRage(int team, int id, bool fix)
    {
        Fighter fighter = BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.Find(a => a.TeamSide == team && a.Id == id);
        if (fighter != null)
        {
            fighter.IsFixRage = fix;
        }
    }

    // 判断英雄是否正在放此技能
    public static bool IsFighterDoingSkill(int team, int id, int skillType)
    {
        // Returns true only when the chosen fighter's current skill has this skill type ID. For
        // skillType 5 the side's ultra caster is checked and id is ignored, as in
        // ForceFighterCastSkill.
        Fighter fighter = null, caster = null;
        if (skillType == 5)
        {
            fighter = team == 0 ? BattleSystemNew.Instance.Battle.FighterMgr.LeftUltraCaster : BattleSystemNew.Instance.Battle.FighterMgr.RightUltraCaster;
            caster = fighter;
        }
        else
        {
            fighter = BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.Find(a => a.TeamSide == team && a.Id == id);
            caster = fighter;
        }
        return fighter != null && caster != null && fighter.CurrentSkill != null && fighter.CurrentSkill.SkillTypeID == skillType;
    }

    // 播放动画
    public static GameObject DoAnimation(string prefabName)
    {
        // Plays the named prefab through the battle system and returns the spawned object.
        return BattleSystemNew.Instance.DoAnimation(prefabName);
    }

    // 判断是否正在播放动画
    public static bool IsDoingAnimation(Animator[] anims)
    {
		// Both overloads pass true as the second argument of PocHelper.IsPlayingAnim.
		return PocHelper.IsPlayingAnim(anims, true);
    }

    // 判断物体是否正在播放动画
    public static bool IsDoingAnimation(GameObject go)
    {
        // Unity's implicit bool conversion is false for both null and destroyed objects, so a
        // destroyed object reports that it is not animating instead of throwing.
        if (!go)
        {
            return false;
        }
		return PocHelper.IsPlayingAnim(go, true);
    }

    // 获取战斗者血量
    public static int GetFighterLife(int team, int id)
    {
        // Returns 0 when no fighter matches, so 0 does not tell a missing fighter apart from one
        // with no life left.
        Fighter fighter = BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.Find(a => a.TeamSide == team && a.Id == id);
        return fighter == null ? 0 : fighter.Life;
    }

    // 设置战斗者血量
    public static void SetFighterLife(int team, int id, int val)
    {
        // The three setters below write life, mana or rage only for a living fighter found by team
        // and id. The value is assigned as given, with no clamping done here.
        Fighter fighter = BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.Find(a => a.TeamSide == team && a.Id == id);
        if (fighter != null && fighter.IsAlive)
        {
            fighter.Life = val;
        }
    }

    // 设置战斗者魔力
    public static void SetFighterMana(int team, int id, int val)
    {
        Fighter fighter = BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.Find(a => a.TeamSide == team && a.Id == id);
        if (fighter != null && fighter.IsAlive)
        {
            fighter.Mana = val;
        }
    }

    // 设置战斗者怒气
    public static void SetFighterRage(int team, int id, int val)
    {
        Fighter fighter = BattleSystemNew.Instance.Battle.FighterMgr.AllFighters.Find(a => a.TeamSide == team && a.Id == id);
        if (fighter != null && fighter.IsAlive)
        {
            fighter.Rage = val;
        }
    }

    // 获取左边或者右边战斗者指定位置的 Life
    public static int GetFighterLifeByIdx(int team, int idx)
    {
        // Returns 0 when idx is at or past the end of the side's current group. Team 0 reads the
        // left group and any other value reads the right group.
        if (team == 0)
        {
            return LeftFighterCount <= idx ? 0 : BattleSystemNew.Instance.Battle.FighterMgr.LeftGroup[idx].Life;
        }
        else
        {
            return RightFighterCount <= idx ? 0 : BattleSystemNew.Instance.Battle.FighterMgr.RightGroup[idx].Life;
        }
    }

    // 设置左边或者右边战斗者指定位置的 Life
    public static void SetFighterLifeByIdx(int team, int idx, int val)
    {
        // Unlike the getter, only team 0 or 1 is accepted, and any other team value does nothing.
        // The slot must also hold a living fighter.
        if (team == 0 && LeftFighterCount > idx && BattleSystemNew.Instance.Battle.FighterMgr.LeftGroup[idx].IsAlive)
        {
            BattleSystemNew.Instance.Battle.FighterMgr.LeftGroup[idx].Life = val;
        }
        else if (team == 1 && RightFighterCount > idx && BattleSystemNew.Instance.Battle.FighterMgr.RightGroup[idx].IsAlive)
        {
            BattleSystemNew.Instance.Battle.FighterMgr.RightGroup[idx].Life = val;
        }
    }

    // 判断最后一个英雄的生命百分比是否小于值
    public static bool CheckLastRightFighterLifePercent(float percentThreshold)
    {
        // With more than one right fighter left, the answer is false. With none left, it is true.
        // With exactly one, its life is compared against a fraction of its max life: MaxLife 10000
        // and a threshold of 0.3 give true once life is 3000 or less.
        if (RightFighterCount > 1)
            return false;
        if (RightFighterCount == 0)
            return true;
        Fighter f = BattleSystemNew.Instance.Battle.FighterMgr.RightGroup[0];
        return f.Life <= f.MaxLife * percentThreshold;
    }

    // 暂停战斗
    public static void PauseBattle(bool pause)
    {
        // Forwards the pause state to the battle system instance.
        BattleSystemNew.Instance.DoPause(pause);
    }

    #endregion

    // ============================================================================
    //
    //	供战斗脚本直接调用的请在这里定义，其他的都放到各自模块里去
    //
    // ============================================================================
    #region [script: battle estimate]

    // 模拟战斗
    public static JSONObject SimulateBattle(
        int sceneId, int dungeonId,
        PlayerActor[] leftActors, PlayerActor[] rightActors,
        int leftTeamCaptainId, int rightTeamCaptainId
    )
    {
        // Runs the battle logic with no scene, using seed 0 and both forces 0, and returns the
        // result as JSON. The overloads below vary only the forces or the seed.
        return LogicBattleSimulator.SimulateBattle(new LogicBattleStartInfo(sceneId, dungeonId, leftActors, rightActors,
        leftTeamCaptainId, rightTeamCaptainId, true, 0, 0), 0).ToJson();
    }

    // 模拟战斗，输入双方的用力值
    public static JSONObject SimulateBattle(
        int sceneId, int dungeonId,
        PlayerActor[] leftActors, PlayerActor[] rightActors,
        int leftTeamCaptainId, int rightTeamCaptainId, int leftForce, int rightForce
    )
    {
        return LogicBattleSimulator.SimulateBattle(new LogicBattleStartInfo(sceneId, dungeonId, leftActors, rightActors,
        leftTeamCaptainId, rightTeamCaptainId, true, leftForce, rightForce), 0).ToJson();
    }

    // 模拟大量的战斗，输入双方的用力值，保存统计信息
    public static void SimulateAndShowStatistics(
        int sceneId, int dungeonId, int randSeed,
        PlayerActor[] leftActors, PlayerActor[] rightActors,
        int leftTeamCaptainId, int rightTeamCaptainId, int leftForce, int rightForce)
    {
        // Simulates many battles from this setup with the given seed, saves the statistics, and
        // then opens the battle data page to show them.
        LogicBattleSimulator.SimulateAndSaveStatistics(new LogicBattleStartInfo(sceneId, dungeonId, leftActors, rightActors,
        leftTeamCaptainId, rightTeamCaptainId, true, leftForce, rightForce), randSeed);
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BATTLE_DATA_PAGE, null);
    }

    // 模拟大量的战斗，输入双方的用力值，保存统计信息
    public static void SimulateAndSaveStatistics(
        int sceneId, int dungeonId, PlayerActor[] leftActors, PlayerActor[] rightActors,
        int leftTeamCaptainId, int rightTeamCaptainId, int leftForce, int rightForce)
    {
        // Same as SimulateAndShowStatistics but with seed 0, and no page is opened.
        LogicBattleSimulator.SimulateAndSaveStatistics(new LogicBattleStartInfo(sceneId, dungeonId, leftActors, rightActors,
        leftTeamCaptainId, rightTeamCaptainId, true, leftForce, rightForce), 0);
    }

    public static void ClearLastSaveStatistics()
    {
        // Clears whatever statistics the simulator saved last.
        BattleStatistics.ClearLastSaveStatistics();
    }

    // 同上，确定种子值
    public static JSONObject SimulateBattle(
        int sceneId, int dungeonId,
        PlayerActor[] leftActors, PlayerActor[] rightActors,
        int leftTeamCaptainId, int rightTeamCaptainId, int seed)
    {
        return LogicBattleSimulator.SimulateBattle(new LogicBattleStartInfo(sceneId, dungeonId, leftActors, rightActors,
        leftTeamCaptainId, rightTeamCaptainId, true, 0, 0), seed).ToJson();
    }

    #endregion

    // ============================================================================
    //
    //	供战斗脚本直接调用的请在这里定义，其他的都放到各自模块里去
    //
    // ============================================================================
    #region [script: battle control]



    // 战斗回放
    public static void ReplayBattle(JSONObject recordJson)
    {
        // StartBattleInfo is cleared so that the loaded battle takes its whole setup from the
        // recording.
        ReplayBattleRecorder = new LogicBattleRecorder(recordJson);
        StartBattleInfo = null;
        BattleSystemNew.LoadBattle();
    }

    // 战斗回放
    public static void ReplayBattle(LogicBattleRecorder recorder)
    {
        // Plays a recorder that is already built, without parsing JSON.
        ReplayBattleRecorder = recorder;
        StartBattleInfo = null;
        BattleSystemNew.LoadBattle();
    }

    // 战斗回放,是否交换左右方数据
    public static void ReplayBattle(JSONObject recordJson, bool swap)
    {
        ReplayBattleRecorder = new LogicBattleRecorder(recordJson);
        // With swap set, the side readers above show the recorded right team on the left.
        ReplayBattleRecorder.SwapReplay = swap;
        StartBattleInfo = null;
        BattleSystemNew.LoadBattle();
    }

    // 战斗回放,是否交换左右方数据
    public static void ReplayBattle(JSONObject recordJson, bool swap, string leftPlayerName, string rightPlayerName)
    {
        ReplayBattleRecorder = new LogicBattleRecorder(recordJson);
        ReplayBattleRecorder.SwapReplay = swap;
        // The names are written into the recorder's own start info, replacing the names stored in
        // the recording.
        ReplayBattleRecorder.StartInfo.leftPlayerName = leftPlayerName;
        ReplayBattleRecorder.StartInfo.rightPlayerName = rightPlayerName;
        StartBattleInfo = null;
        BattleSystemNew.LoadBattle();
    }

    // 战斗对战
    public static void PlayBattle(int sceneId, int dungeonId, PlayerActor[] monsters, int monsterCaptain, int[] monsterLifesMillionPercent = null,
        bool forceAutoBattle = false, bool isOffline = false)
    {
        // The left side is passed as null with captain 0, so only the monsters on the right are
        // given here. Starting life per million likewise applies only to the right side.
        LogicBattleStartInfo startInfo = new LogicBattleStartInfo(sceneId, dungeonId, null, monsters, 0, monsterCaptain, isOffline, 0, 0);
        startInfo.InitStartLifeByMillionPercent(null, monsterLifesMillionPercent);
        startInfo.isPlayingAutoBattle = forceAutoBattle;

        if (forceAutoBattle)
        {
            // For a forced auto battle, the whole fight is simulated first. StartBattleInfo holds
            // the setup only while the simulation runs and is cleared before loading, so
            // LoadBattle sees a replay of the result.
            StartBattleInfo = startInfo;
            ReplayBattleRecorder = LogicBattleSimulator.SimulateBattle(startInfo, startInfo.forceRandomValue);
            StartBattleInfo = null;
            BattleSystemNew.LoadBattle();
        }
        else
        {
            // In the interactive path, StartBattleInfo is the input and any earlier recorder is
            // cleared.
            StartBattleInfo = startInfo;
            ReplayBattleRecorder = null;
            BattleSystemNew.LoadBattle();
        }
    }

    // 播放自动战斗（用于校验临时的 TeamCode）
    public static void PlayAutoBattle(int sceneId, int dungeonId, int seed, JSONObject leftTeam, JSONObject rightTeam, string leftPlayerName, string rightPlayerName)
    {
        // Both teams come as JSON and go through ParseTeamData. The result is simulated with the
        // given seed and then played back as a recording under the given names.
        int leftCaptain = 0, rightCaptain = 0;
        PlayerActor[] leftActors = ParseTeamData(leftTeam, out leftCaptain);
        PlayerActor[] rightActors = ParseTeamData(rightTeam, out rightCaptain);

        LogicBattleStartInfo startInfo = new LogicBattleStartInfo(sceneId, dungeonId, leftActors, rightActors,
                                             leftCaptain, rightCaptain, true, 0, 0);
        startInfo.forceRandomValue = seed;
        startInfo.leftPlayerName = leftPlayerName;
        startInfo.rightPlayerName = rightPlayerName;
        startInfo.isPlayingAutoBattle = true;
        StartBattleInfo = startInfo;
        ReplayBattleRecorder = LogicBattleSimulator.SimulateBattle(startInfo, startInfo.forceRandomValue);
        StartBattleInfo = null;
        BattleSystemNew.LoadBattle();
    }

    // 这个函数用于遗物播放战斗
    public static void PlayAutoBattle(ProtoBattleDetail battleDetail, int sceneId, int dungeonId) {
        // Plays a relic battle from a server battle detail: both teams with their relic buffs,
        // their starting HP, the server seed, and the players' names. Unlike the other auto
        // battles, draws are allowed here.
        LogicBattleStartInfo startInfo = new LogicBattleStartInfo(sceneId, dungeonId, battleDetail.left_team_info.actors, battleDetail.right_team_info.actors,
                battleDetail.left_team_info.captainId, battleDetail.right_team_info.captainId, true, 0, 0);
		startInfo.leftRelicBuff = battleDetail.left_team_info.relicBuff;
		startInfo.rightRelicBuff = battleDetail.right_team_info.relicBuff;
        startInfo.InitStartLifeByMillionPercent(battleDetail.left_hp, battleDetail.right_hp);
        startInfo.forceRandomValue = battleDetail.rand_seed;
        startInfo.leftPlayerName = battleDetail.report_detail.left_detail.nick_name;
        startInfo.rightPlayerName = battleDetail.report_detail.right_detal.nick_name;
        startInfo.allowDraw = true;
        startInfo.isPlayingAutoBattle = true;
        StartBattleInfo = startInfo;
        ReplayBattleRecorder = LogicBattleSimulator.SimulateBattle(startInfo, startInfo.forceRandomValue);
        // When the local player is the right side of the report, the replay is swapped so the
        // local team appears on the left.
        ReplayBattleRecorder.SwapReplay = battleDetail.report_detail.right_detal.cid == GameMgr.Instance.LocalPlayerInfo.Cid;
        StartBattleInfo = null;
        isRelicBattle = true;
        BattleSystemNew.LoadBattle();
    }

    // 播放自动战斗（用于四星以上玩家同堂切磋的战斗）
    public static void SimulateAndShowStatistics(ProtoBattleDetail battleDetail, int sceneId, int dungeonId)
    {
        // Builds the same setup as the relic playback, without allowDraw. It saves simulated
        // statistics and opens the data page. No battle is loaded, and StartBattleInfo is left set
        // afterwards.
        LogicBattleStartInfo startInfo = new LogicBattleStartInfo(sceneId, dungeonId, battleDetail.left_team_info.actors, battleDetail.right_team_info.actors,
                                             battleDetail.left_team_info.captainId, battleDetail.right_team_info.captainId, true, 0, 0);
		startInfo.leftRelicBuff = battleDetail.left_team_info.relicBuff;
		startInfo.rightRelicBuff = battleDetail.right_team_info.relicBuff;
		startInfo.InitStartLifeByMillionPercent(battleDetail.left_hp, battleDetail.right_hp);
        startInfo.forceRandomValue = battleDetail.rand_seed;
        startInfo.leftPlayerName = battleDetail.report_detail.left_detail.nick_name;
        startInfo.rightPlayerName = battleDetail.report_detail.right_detal.nick_name;
        startInfo.isPlayingAutoBattle = true;
        StartBattleInfo = startInfo;
        LogicBattleSimulator.SimulateAndSaveStatistics(startInfo, startInfo.forceRandomValue);
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BATTLE_DATA_PAGE, null);
    }


    // 播放自动战斗（用于挑战成功后的战斗回放）
    public static void PlayAutoBattle(int sceneId, int dungeonId, int seed, PlayerActor[] leftActors, PlayerActor[] rightActors, 
        int leftTeamCaptainId, int rightTeamCaptainId, int[] leftLifesMillionPercent, int[] rightRightLifesMillionPercent, bool swap = false)
    {
        // Simulates with a fixed seed and per-million starting lives for both sides, then plays
        // back the result. swap chooses which recorded team is shown on the left.
        LogicBattleStartInfo startInfo = new LogicBattleStartInfo(sceneId, dungeonId, leftActors, rightActors,
            leftTeamCaptainId, rightTeamCaptainId, true, 0, 0);
        startInfo.forceRandomValue = seed;
        startInfo.InitStartLifeByMillionPercent(leftLifesMillionPercent, rightRightLifesMillionPercent);
        startInfo.isPlayingAutoBattle = true;
        StartBattleInfo = startInfo;
        ReplayBattleRecorder = LogicBattleSimulator.SimulateBattle(startInfo, startInfo.forceRandomValue);
        ReplayBattleRecorder.SwapReplay = swap;
        StartBattleInfo = null;
        BattleSystemNew.LoadBattle();
    }

    // 播放自动战斗（用于挑战成功后的战斗回放）
    public static void PlayAutoBattle(int sceneId, int dungeonId, int seed, PlayerActor[] leftActors, PlayerActor[] rightActors,
        int leftTeamCaptainId, int rightTeamCaptainId, int[] leftLifesMillionPercent, int[] rightRightLifesMillionPercent, bool swap, string leftPlayerName, string rightPlayerName)
    {
        // Same as the previous overload, with player names added to the start info before the
        // simulation.
        LogicBattleStartInfo startInfo = new LogicBattleStartInfo(sceneId, dungeonId, leftActors, rightActors,
            leftTeamCaptainId, rightTeamCaptainId, true, 0, 0);
        startInfo.forceRandomValue = seed;
        startInfo.leftPlayerName = leftPlayerName;
        startInfo.rightPlayerName = rightPlayerName;

        startInfo.InitStartLifeByMillionPercent(leftLifesMillionPercent, rightRightLifesMillionPercent);
        startInfo.isPlayingAutoBattle = true;
        StartBattleInfo = startInfo;
        ReplayBattleRecorder = LogicBattleSimulator.SimulateBattle(startInfo, startInfo.forceRandomValue);
        ReplayBattleRecorder.SwapReplay = swap;
        StartBattleInfo = null;
        BattleSystemNew.LoadBattle();
    }

    // 播放自动战斗（用于血量跟 SSR 战报的血量)
    public static void PlayAutoBattle(int sceneId, int dungeonId, int seed, PlayerActor[] leftActors, PlayerActor[] rightActors,
        int leftTeamCaptainId, int rightTeamCaptainId, int[] leftLifesMillionPercent, int[] rightRightLifesMillionPercent, bool swap,
        int leftForce, int rightForce, bool dispatchBattleEndEvent, string leftPlayerName, string rightPlayerName)
    {
        // Adds dispatchAutoBattleEnd to the start info so that the end of this auto battle is
        // dispatched as an event.
        LogicBattleStartInfo startInfo = new LogicBattleStartInfo(sceneId, dungeonId, leftActors, rightActors,
            leftTeamCaptainId, rightTeamCaptainId, true, 0, 0);
        startInfo.forceRandomValue = seed;
        startInfo.leftPlayerName = leftPlayerName;
        startInfo.rightPlayerName = rightPlayerName;
        startInfo.InitStartLifeByMillionPercent(leftLifesMillionPercent, rightRightLifesMillionPercent);
        startInfo.isPlayingAutoBattle = true;
        startInfo.dispatchAutoBattleEnd = dispatchBattleEndEvent;
        StartBattleInfo = startInfo;
        ReplayBattleRecorder = LogicBattleSimulator.SimulateBattle(startInfo, startInfo.forceRandomValue);
        ReplayBattleRecorder.SwapReplay = swap;
        StartBattleInfo = null;
        BattleSystemNew.LoadBattle();
    }

    // 播放自动战斗（用于校验临时的 TeamCode）
    public static void PlayAutoBattle(int sceneId, int dungeonId, int seed,
        PlayerActor[] leftActors, PlayerActor[] rightActors,
        int leftTeamCaptainId, int rightTeamCaptainId,
        int leftForce, int rightForce, string leftPlayerName, string rightPlayerName)
    {
        // StartBattleInfo refers to the same object as startInfo at this point, so the forces
        // written through it reach the simulation.
        LogicBattleStartInfo startInfo = new LogicBattleStartInfo(sceneId, dungeonId, leftActors, rightActors,
            leftTeamCaptainId, rightTeamCaptainId, true, 0, 0);
        startInfo.forceRandomValue = seed;
        startInfo.leftPlayerName = leftPlayerName;
        startInfo.rightPlayerName = rightPlayerName;
        startInfo.isPlayingAutoBattle = true;
        StartBattleInfo = startInfo;
        StartBattleInfo.leftForce = leftForce;
        StartBattleInfo.rightForce = rightForce;
        ReplayBattleRecorder = LogicBattleSimulator.SimulateBattle(startInfo, startInfo.forceRandomValue);
        StartBattleInfo = null;
        BattleSystemNew.LoadBattle();
    }

    // 直接播放一场战斗
    public static void ShowBattle(LogicBattleStartInfo startInfo, ShowBattleOption showOpt)
    {
        // Unlike the other start paths, this loads the battle scene additively by name instead of
        // calling LoadBattle, so the current scene stays loaded underneath.
        BattleShareData.StartBattleInfo = startInfo;
        BattleShareData.ShowBattleOpt = showOpt;
        BattleShareData.ReplayBattleRecorder = null;

        // 进入战斗
        UnityEngine.SceneManagement.SceneManager.LoadScene(battle_scene_entry, UnityEngine.SceneManagement.LoadSceneMode.Additive);

    }

    // 关闭战斗
    public static void CloseShowBattle()
    {
        // Does nothing without a battle system. Otherwise it shuts the battle down, unloads the
        // additive scene, cleans resources and drops the show options.
        if (BattleSystemNew.Instance == null)
            return;
        BattleShareData.ShutdownBattle();
        UnityEngine.SceneManagement.SceneManager.UnloadScene(battle_scene_entry);
        
        ResMgr.Instance.Clean();
        BattleShareData.ShowBattleOpt = null;
    }

    #endregion

    #region [note: 脚本解析数据]
    //[[id, [五车数据], 站位, 战力, 专属技能], ...]
    //[[id, 等级, 星级, 阶级, [], [], 觉醒数据], ...]
    [NoToLua]
    public static PlayerActor[] ParseTeamData(JSONObject json, out int captainId)
    {
		// Keeps only the captain and discards the fight force.
		int dummy;
		return ParseTeamData (json, out captainId, out dummy);
	}

	/// <summary>
	/// The team JSON's first element chooses the format. Exactly three entries with a number first
	/// means an NPC team from the rank table. Anything else is a list of player actor entries,
	/// followed by optional shared sections.
	/// </summary>
	[NoToLua]
	public static PlayerActor[] ParseTeamData(JSONObject json, out int captainId, out int fightForce)
	{
		// Outputs default to 0, so a missing captain or force entry reads as 0.
		captainId = 0;
		fightForce = 0;
		// Null or empty JSON gives an empty array, never null.
		if (json == null || json.Count == 0)
		{
			return new PlayerActor[0];
		}
		//排行榜Npc五星战数据
		if (json[0].Count==3)
		if (json[0][0].type == JSONObject.Type.NUMBER || json[0][0].type == JSONObject.Type.LONG)
		{
			// NPC branch: builds one actor for each row of the rank NPC table at the given level
			// and applies the attribute ID to each. The first actor is the captain. The attribute
			// ID is also kept in the static attrId field. If the table lookup fails, an empty
			// array is returned.
			int NpcHeroId=json[0][0].i;
			attrId=json[0][1].i;
			int stageChallangLevel=json[0][2].i;
			RankNpcHeroTable ngn = DataTableMgr.Instance.GetRankNpcHeroTable(NpcHeroId);
			if(ngn!=null && ngn.data!=null)
			{
				PlayerActor[] pas= new PlayerActor[ngn.data.Count];
				for (int i = 0; i < ngn.data.Count; i++)
				{
					pas[i] = PlayerActor.CreateNpcPlayerActor(ngn.data[i], stageChallangLevel);
					pas[i].SetAttributeNPC(attrId);
					if (i == 0)
					{
						captainId = pas[i].ID;
					}
				}
				return pas;
			}
			return new PlayerActor[0];
		}
		
		// Player branch: one actor for each entry of json[0]. json[1] is parsed as ship data into
		// every actor, and json[4] as book attributes, again into every actor. For example, JSON
		// with only three elements gets ship data and a captain, while the force stays 0.
		PlayerActor[] pasx = new PlayerActor[json[0].Count];
		for (int i = 0; i < pasx.Length; i++)
		{
			pasx[i] = PlayerActor.CreatePlayerActor(json[0][i]);
			if (json.Count > 1)
			{
				pasx[i].ParseShipData(json[1]);
			}
			if (json.Count > 4)
			{
				pasx[i].ParseBookAttr(json[4]);
			}
		}
		if (json.Count > 2)
		{
			captainId = json[2].i;
		}
		if (json.Count > 3)
		{
			fightForce = json[3].i;
		}
		return pasx;
	}

	/// <summary>
	/// Same parsing as the three-output overload, plus json[5] read as relic buff pairs. relicBuff
	/// stays null for NPC teams and for JSON with five or fewer elements.
	/// </summary>
	[NoToLua]
	public static PlayerActor[] ParseTeamData(JSONObject json, out int captainId, out int fightForce, out int[][] relicBuff){
		captainId = 0;
		fightForce = 0;
		relicBuff = null;
		if (json == null || json.Count == 0)
		{
			return new PlayerActor[0];
		}
		//排行榜Npc五星战数据
		if (json[0].Count==3)
			if (json[0][0].type == JSONObject.Type.NUMBER || json[0][0].type == JSONObject.Type.LONG)
		{
			int NpcHeroId=json[0][0].i;
			attrId=json[0][1].i;
			int stageChallangLevel=json[0][2].i;
			RankNpcHeroTable ngn = DataTableMgr.Instance.GetRankNpcHeroTable(NpcHeroId);
			if(ngn!=null && ngn.data!=null)
			{
				PlayerActor[] pas= new PlayerActor[ngn.data.Count];
				for (int i = 0; i < ngn.data.Count; i++)
				{
					pas[i] = PlayerActor.CreateNpcPlayerActor(ngn.data[i], stageChallangLevel);
					pas[i].SetAttributeNPC(attrId);
					if (i == 0)
					{
						captainId = pas[i].ID;
					}
				}
				return pas;
			}
			return new PlayerActor[0];
		}
		
		PlayerActor[] pasx = new PlayerActor[json[0].Count];
		for (int i = 0; i < pasx.Length; i++)
		{
			pasx[i] = PlayerActor.CreatePlayerActor(json[0][i]);
			if (json.Count > 1)
			{
				pasx[i].ParseShipData(json[1]);
			}
			if (json.Count > 4)
			{
				pasx[i].ParseBookAttr(json[4]);
			}
		}
		if (json.Count > 2)
		{
			captainId = json[2].i;
		}
		if (json.Count > 3)
		{
			fightForce = json[3].i;
		}
		if (json.Count > 5)
		{
			JSONObject relicJson = json[5];
			// Each relic entry keeps only its first two integers, so a JSON entry with fewer than
			// two values throws here.
			relicBuff = new int[relicJson.Count][];
			for(int i = 0; i < relicJson.Count; i++){
				relicBuff[i] = new int[2];
				relicBuff[i][0] = relicJson[i][0].i;
				relicBuff[i][1] = relicJson[i][1].i;
			}
		}
		return pasx;
	}
    /// <summary>
    /// Unlike ParseTeamData, this returns null when the JSON is not in NPC format and sets no
    /// captain. It still returns an empty array when the table lookup fails.
    /// </summary>
    public static PlayerActor[] ParseNpcTeamActors(JSONObject json)
    {
        //排行榜Npc五星战数据
        if (json[0].Count == 3)
            if (json[0][0].type == JSONObject.Type.NUMBER || json[0][0].type == JSONObject.Type.LONG)
            {
                int NpcHeroId = json[0][0].i;
                attrId=json[0][1].i;
                int stageChallangLevel = json[0][2].i;
                RankNpcHeroTable ngn = DataTableMgr.Instance.GetRankNpcHeroTable(NpcHeroId);
                if (ngn != null && ngn.data != null)
                {
                    PlayerActor[] pas = new PlayerActor[ngn.data.Count];
                    for (int i = 0; i < ngn.data.Count; i++)
                    {
                        pas[i] = PlayerActor.CreateNpcPlayerActor(ngn.data[i], stageChallangLevel);
                        pas[i].SetAttributeNPC(attrId);
                    }
                    return pas;
                }
                return new PlayerActor[0];
            }
        return null;
    }

    // ScriptActionParameter -> BattleAction
    [NoToLua]
    public static List<LogicBattleRecorder.Record> ParseRecordData(JSONObject json)
    {
        // Builds one record for each JSON element, keeping their order.
        List<LogicBattleRecorder.Record> actions = new List<LogicBattleRecorder.Record>();
        for (int i = 0; i < json.Count; i++)
        {
            actions.Add(new LogicBattleRecorder.Record(json[i]));
        }
        return actions;
    }

    // 重置一些静态变量
    [NoToLua]
    public static void Reset(bool isInitEnv = false)
    {
        // Clears script and end-condition flags between battles. ShowBattleOpt is kept when
        // isInitEnv is true.
        IsDoingScript = false;
        if (!isInitEnv)
        {
            ShowBattleOpt = null;
        }
        ForceSimpleEnd = false;
    }
    #endregion


    #region [note: team code]

    /// <summary>
    /// Integer division means any reason of 100000 or more counts as a win. For example, 100003 /
    /// 100000 = 1 gives true, while 99999 gives 0 and so false.
    /// </summary>
    public static bool IsBattleRecordWin(JSONObject recordJson)
    {
        int reason = recordJson[0].i;
        return reason / 100000 > 0;
    }

    // 获取最后一次校验的带 TeamCode 的战斗记录
    public static JSONObject GetLastVerifyRecordsWithTeamCode()
    {
        // Any failure gives null: a null parameter, a value that is not an object array, or an
        // array that is too short is caught here. A third element of the wrong type also yields
        // null through the as cast.
        try
        {
            return (LogicBattleRecorder.LastBattleVerifyParam as object[])[2] as JSONObject;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// For each side, concatenates every fighter's ID and Life with its Attack, Defense,
    /// MagicAttack and MagicDefense converted by SafeToInt. The concatenation has no separators. It
    /// hashes the string with MD5Util.Encode and keeps the first five characters. The left side is
    /// checked first, and the first mismatch is logged and returns false.
    /// </summary>
    [NoToLua]
    public static bool CheckTeamCode(LogicBattleStartInfo startInfo, string expectLeft, string expectRight)
    {
        string code = string.Empty;
        foreach (var item in startInfo.GetLeftStartFighters())
        {
            string fighterCode = item.actor.ID.ToString() + item.actor.Life.ToString() + LogicBattle.SafeToInt(item.actor.Attack, 0.1f).ToString() +
                            LogicBattle.SafeToInt(item.actor.Defense, 0.1f).ToString() + LogicBattle.SafeToInt(item.actor.MagicAttack, 0.1f).ToString() + LogicBattle.SafeToInt(item.actor.MagicDefense, 0.1f).ToString();
            code += fighterCode;
        }
        code = MD5Util.Encode(code);
        code = code.Substring(0, 5);
        if (code != expectLeft)
        {
            Log.E("team code do not match, current {0}, expect {1}", code, expectLeft);
            return false;
        }
        code = string.Empty;
        foreach (var item in startInfo.GetRightStartFighters())
        {
            string fighterCode = item.actor.ID.ToString() + item.actor.Life.ToString() + LogicBattle.SafeToInt(item.actor.Attack, 0.1f).ToString() +
                            LogicBattle.SafeToInt(item.actor.Defense, 0.1f).ToString() + LogicBattle.SafeToInt(item.actor.MagicAttack, 0.1f).ToString() + LogicBattle.SafeToInt(item.actor.MagicDefense, 0.1f).ToString();
            code += fighterCode;
        }
        code = MD5Util.Encode(code);
        code = code.Substring(0, 5);
        if (code != expectRight)
        {
            Log.E("team code do not match, current {0}, expect {1}", code, expectRight);
            return false;
        }
        return true;
    }
	#endregion testCase

	#region [note: testCase]

	/// <summary>
	/// Replays one embedded record through DoCheckBattleData and logs the replay result.
	/// </summary>
	[NoToLua]
	public static void TestCheckBattle() {
		DoCheckBattleData(@"[0,90001,9000101,[[[9009,[37,5,0,7,[[8,4],[4,24],[5,12],[6,12],[7,4]],[37,37,37,1]],[[7007,41,15],[7020,41,12],[7045,41,12],[7010,41,21],[7011,41,12],[7012,41,12]],[],[1016,0,0],[[9008,4],[9001,4],[9015,1]]],[9001,[40,4,0,7,[[8,23],[4,143],[5,77],[6,71],[7,23]],[40,40,40,6]],[[7019,41,9],[7140,41,1],[7141,41,2],[7022,41,0],[7011,41,12],[7024,41,12]],[[104,[0,0,0],3]],[1011,0,0],[[9008,4],[9021,3]]],[9021,[40,3,0,7,[],[40,40,40,1]],[[7007,39,12],[7020,31,3],[7027,39,12],[7010,39,12],[7011,39,12],[7012,39,12]],[[106,[0,0,0],2]],[1015,0,0],[[9015,1]]],[9007,[40,4,0,7,[],[40,40,40,1]],[[7019,40,1],[7020,40,2],[7027,40,12],[7010,40,12],[7011,40,12],[7012,40,12]],[[108,[0,0,0],2]],[1016,0,0],[[9008,4],[9001,4]]],[9008,[39,4,0,6,[],[39,39,0,1]],[[7019,40,2],[7044,40,7],[7045,40,12],[7046,39,2],[7011,38,12],[7048,40,3]],[],[1021,0,0],[[9001,4],[9007,4]]]],[505,[[501,1,[[401,11],[402,8]]],[505,1,[[401,14],[406,9]]]]],9001],[[[9009,[37,5,0,7,[[8,1],[4,6],[5,3],[6,3],[7,1]],[37,37,37,1]],[[7007,40,0],[7044,40,3],[7045,41,6],[7010,40,5],[7011,40,5],[7012,40,0]],[],[1022,0,0],[[9008,4],[9001,3],[9015,1]]],[9021,[43,3,0,7,[[8,6],[4,30],[5,18],[6,15],[7,5]],[43,43,43,1]],[[7019,40,12],[7020,41,11],[7027,40,10],[7010,41,10],[7011,40,10],[7012,40,10]],[],[1014,0,0],[[9015,1]]],[9007,[41,4,0,7,[[8,8],[4,54],[5,27],[6,24],[7,8]],[41,41,41,1]],[[7019,41,0],[7020,41,0],[7027,43,5],[7010,41,5],[7011,41,5],[7012,41,0]],[[103,[0,0,0],1]],[1046,0,0],[[9008,4],[9001,3],[103,0]]],[9008,[43,4,0,7,[[8,22],[4,154],[5,73],[6,70],[7,24]],[43,43,43,1]],[[7019,43,18],[7020,43,12],[7021,43,4],[7022,42,8],[7023,42,10],[7024,43,8]],[[104,[20,0,20],3]],[1039,0,0],[[9001,3],[9007,4]]],[9001,[43,3,0,7,[[8,55],[4,354],[5,168],[6,176],[7,51]],[43,43,43,6]],[[7019,44,5],[7140,44,0],[7141,44,2],[7022,42,0],[7023,44,5],[7048,44,7]],[],[1039,0,0],[[9008,4],[9021,3]]]],[505,[[501,1,[[401,8],[402,2]]],[505,1,[[401,17],[406,11]]]]],9001],945375197,[[0,0,0,4,[0,[-10,8480,5528],[-1000,0,0],[10000,5500,16000]]],[0,1,1,0,[7,[-9130,5730,558],[1000,0,0]]],[0,1,1,0,[6,[-9630,5730,-241],[1000,0,0]]],[0,1,1,0,[5,[-9930,5730,1358],[1000,0,0]]],[0,1,1,0,[9,[-10570,5730,6568],[994,0,-101]]],[0,1,1,0,[8,[-9310,5730,6348],[994,0,-101]]],[0,1,1,0,[3,[8450,5730,778],[-934,0,354]]],[0,1,1,0,[2,[8950,5730,2218],[-963,0,268]]],[0,1,1,0,[0,[7989,5730,-41],[-927,0,373]]],[0,1,1,0,[1,[9609,5730,4768],[-999,0,-11]]],[0,1,1,0,[4,[10719,5730,4358],[-999,0,-11]]],[0,10,0,1,7],[0,10,0,1,6],[0,10,0,1,5],[0,10,0,1,9],[0,10,0,1,8],[0,10,0,1,3],[0,10,0,1,2],[0,10,0,1,0],[0,10,0,1,1],[0,10,0,1,4],[0,10,180,2,[1,4]],[0,10,212,2,[4,4]],[0,10,330,2,[2,4]],[0,10,333,2,[7,4]],[0,10,349,2,[5,4]],[0,10,365,2,[8,4]],[0,10,434,2,[0,4]],[0,10,436,2,[6,4]],[0,10,450,2,[3,4]],[0,10,662,2,[1,4]],[0,10,663,2,[7,4]],[0,10,760,2,[4,4]],[0,10,770,2,[6,4]],[0,10,786,2,[5,4]],[0,10,794,2,[1,5]],[0,10,1208,2,[2,4]],[0,10,1277,2,[3,4]],[0,10,1430,2,[0,4]],[0,0,0,3,[44034,57914,35263,12114,48302,0,0,0,0,0]]]]");
	}

	/// <summary>
	/// Runs the embedded records one after another as visible auto battles, using a coroutine
	/// hosted on GameMgr.
	/// </summary>
	[NoToLua]
	public static void ResimulateCheckBattle() {
		GameMgr.Instance.StartCoroutine(SimulateCheckBattleData(new string[]{@"[0,90001,9000101,[[[9009,[37,5,0,7,[[8,4],[4,24],[5,12],[6,12],[7,4]],[37,37,37,1]],[[7007,41,15],[7020,41,12],[7045,41,12],[7010,41,21],[7011,41,12],[7012,41,12]],[],[1016,0,0],[[9008,4],[9001,4],[9015,1]]],[9001,[40,4,0,7,[[8,23],[4,143],[5,77],[6,71],[7,23]],[40,40,40,6]],[[7019,41,9],[7140,41,1],[7141,41,2],[7022,41,0],[7011,41,12],[7024,41,12]],[[104,[0,0,0],3]],[1011,0,0],[[9008,4],[9021,3]]],[9021,[40,3,0,7,[],[40,40,40,1]],[[7007,39,12],[7020,31,3],[7027,39,12],[7010,39,12],[7011,39,12],[7012,39,12]],[[106,[0,0,0],2]],[1015,0,0],[[9015,1]]],[9007,[40,4,0,7,[],[40,40,40,1]],[[7019,40,1],[7020,40,2],[7027,40,12],[7010,40,12],[7011,40,12],[7012,40,12]],[[108,[0,0,0],2]],[1016,0,0],[[9008,4],[9001,4]]],[9008,[39,4,0,6,[],[39,39,0,1]],[[7019,40,2],[7044,40,7],[7045,40,12],[7046,39,2],[7011,38,12],[7048,40,3]],[],[1021,0,0],[[9001,4],[9007,4]]]],[505,[[501,1,[[401,11],[402,8]]],[505,1,[[401,14],[406,9]]]]],9001],[[[9009,[37,5,0,7,[[8,1],[4,6],[5,3],[6,3],[7,1]],[37,37,37,1]],[[7007,40,0],[7044,40,3],[7045,41,6],[7010,40,5],[7011,40,5],[7012,40,0]],[],[1022,0,0],[[9008,4],[9001,3],[9015,1]]],[9021,[43,3,0,7,[[8,6],[4,30],[5,18],[6,15],[7,5]],[43,43,43,1]],[[7019,40,12],[7020,41,11],[7027,40,10],[7010,41,10],[7011,40,10],[7012,40,10]],[],[1014,0,0],[[9015,1]]],[9007,[41,4,0,7,[[8,8],[4,54],[5,27],[6,24],[7,8]],[41,41,41,1]],[[7019,41,0],[7020,41,0],[7027,43,5],[7010,41,5],[7011,41,5],[7012,41,0]],[[103,[0,0,0],1]],[1046,0,0],[[9008,4],[9001,3],[103,0]]],[9008,[43,4,0,7,[[8,22],[4,154],[5,73],[6,70],[7,24]],[43,43,43,1]],[[7019,43,18],[7020,43,12],[7021,43,4],[7022,42,8],[7023,42,10],[7024,43,8]],[[104,[20,0,20],3]],[1039,0,0],[[9001,3],[9007,4]]],[9001,[43,3,0,7,[[8,55],[4,354],[5,168],[6,176],[7,51]],[43,43,43,6]],[[7019,44,5],[7140,44,0],[7141,44,2],[7022,42,0],[7023,44,5],[7048,44,7]],[],[1039,0,0],[[9008,4],[9021,3]]]],[505,[[501,1,[[401,8],[402,2]]],[505,1,[[401,17],[406,11]]]]],9001],945375197,[[0,0,0,4,[0,[-10,8480,5528],[-1000,0,0],[10000,5500,16000]]],[0,1,1,0,[7,[-9130,5730,558],[1000,0,0]]],[0,1,1,0,[6,[-9630,5730,-241],[1000,0,0]]],[0,1,1,0,[5,[-9930,5730,1358],[1000,0,0]]],[0,1,1,0,[9,[-10570,5730,6568],[994,0,-101]]],[0,1,1,0,[8,[-9310,5730,6348],[994,0,-101]]],[0,1,1,0,[3,[8450,5730,778],[-934,0,354]]],[0,1,1,0,[2,[8950,5730,2218],[-963,0,268]]],[0,1,1,0,[0,[7989,5730,-41],[-927,0,373]]],[0,1,1,0,[1,[9609,5730,4768],[-999,0,-11]]],[0,1,1,0,[4,[10719,5730,4358],[-999,0,-11]]],[0,10,0,1,7],[0,10,0,1,6],[0,10,0,1,5],[0,10,0,1,9],[0,10,0,1,8],[0,10,0,1,3],[0,10,0,1,2],[0,10,0,1,0],[0,10,0,1,1],[0,10,0,1,4],[0,10,180,2,[1,4]],[0,10,212,2,[4,4]],[0,10,330,2,[2,4]],[0,10,333,2,[7,4]],[0,10,349,2,[5,4]],[0,10,365,2,[8,4]],[0,10,434,2,[0,4]],[0,10,436,2,[6,4]],[0,10,450,2,[3,4]],[0,10,662,2,[1,4]],[0,10,663,2,[7,4]],[0,10,760,2,[4,4]],[0,10,770,2,[6,4]],[0,10,786,2,[5,4]],[0,10,794,2,[1,5]],[0,10,1208,2,[2,4]],[0,10,1277,2,[3,4]],[0,10,1430,2,[0,4]],[0,0,0,3,[44034,57914,35263,12114,48302,0,0,0,0,0]]]]"}));
	}

	/// <summary>
	/// Reads the record's fields in a fixed order: version, seed, dungeon ID, left team, right
	/// team, winner team and the records. It rebuilds a recorder from them and replays it through
	/// the simulator. Any parsing or replay exception is logged rather than thrown.
	/// </summary>
	[NoToLua]
	private static void DoCheckBattleData(string data) {
		var json = new JSONObject(data);
		try {
			int idx = 0;
			int version = json[idx++].i;
			int seed = json[idx++].i;
			int dungeonId = json[idx++].i;
			int leftCaptain, rightCaptain;
			var leftActors = ParseTeamData(json[idx++], out leftCaptain);
			var rightActors = ParseTeamData(json[idx++], out rightCaptain);
			int winnerTeam = json[idx++].i;
			var records = ParseRecordData(json[idx++]);

			var recorder = new LogicBattleRecorder(
				seed,
				dungeonId,
				leftActors,
				rightActors,
				leftCaptain,
				rightCaptain,
				winnerTeam,
				records
				);
			var ret = LogicBattleSimulator.ReplayBattle(recorder);
			Log.D("TestCheckBattle result: {0}", ret);
		}
		catch(Exception e) {
			Log.E("{0}, {1}", e.Message, e.StackTrace);
		}
	}

	/// <summary>
	/// Parses each record in the same order as DoCheckBattleData and starts a playback through
	/// PlayAutoBattle. Errors are logged, and the loop moves on to the next record.
	/// </summary>
	[NoToLua]
	private static IEnumerator SimulateCheckBattleData(string[] datas) {
		for(int i = 0; i < datas.Length; ++i) {
			var json = new JSONObject(datas[i]);
			try {
				int idx = 0;
				int version = json[idx++].i;
				int seed = json[idx++].i;
				int dungeonId = json[idx++].i;
				int leftCaptain, rightCaptain;
				var leftActors = ParseTeamData(json[idx++], out leftCaptain);
				var rightActors = ParseTeamData(json[idx++], out rightCaptain);
				int winnerTeam = json[idx++].i;
				var records = ParseRecordData(json[idx++]);

				var recorder = new LogicBattleRecorder(
					seed,
					dungeonId,
					leftActors,
					rightActors,
					leftCaptain,
					rightCaptain,
					winnerTeam,
					records
					);
				PlayAutoBattle(seed, dungeonId, winnerTeam, leftActors, rightActors, leftCaptain, rightCaptain, null, null, false);
			}
			catch(Exception e) {
				Log.E("{0}, {1}", e.Message, e.StackTrace);
			}
			// Waits 10 seconds, then polls every 5 seconds until the battle system instance is
			// gone, then waits 3 more seconds. This way each playback finishes before the next one
			// starts.
			yield return new WaitForSeconds(10);
			while(BattleSystemNew.Instance != null) {
				yield return new WaitForSeconds(5);
			}
			yield return new WaitForSeconds(3);
		}
	}
	#endregion

}
