/*
 * Implements the per-field battle states that a LogicBattleField moves through: Start, an optional
 * before-interlude script, Interlude, StartingFight, an optional before-fighting script, Win and
 * an optional post-fighting script. Each state is built by its static Creator. It gets OnEnter
 * when it becomes current, Update every tick and OnLeave on exit, and it moves on by calling
 * ChangeState with the next LogicBattleFieldStateType. After Start, StartingFight and Win, the
 * next state is the first of an animation prefab, a dialog array or a script set in
 * CurrentBattleInfo, or the plain next state when none is set, the battle has passed, or it runs
 * logic-only. Script states wait on the shared BattleShareData.IsDoingScript flag, and
 * presentation calls on BattleSystemNew.Instance are skipped when IsLogicOnly.
 */
using System.Collections.Generic;
using UnityEngine;

//插曲前战斗状态
public class LogicBattleFieldStateInterlude : LogicBattleFieldState
{
	public LogicBattleFieldStateInterlude(LogicBattleField field) : base(field, LogicBattleFieldStateType.Interlude)
	{
	}

	public static LogicBattleFieldState Creator(LogicBattleField field)
	{
		return new LogicBattleFieldStateInterlude(field);
	}

	/// <summary>
	/// The camera transition-in runs for the first field or when the scene has an interlude that is
	/// not the run-to-next-field kind. The start camera runs whenever no run-to-next-field
	/// interlude is set, except in swapped replays. Both are skipped for logic-only and
	/// render-texture battles.
	/// </summary>
	public override void OnEnter()
	{
		// only TransitionInCamera in first field
		// or has interlude and is not auto interlude
		if(mField.BattleIdx == 0 || (
			mField.Scene.Interlude != null
				&& mField.Scene.Interlude.type != AutoInterludeType.AutoInterlude_RunToNextField))
		{
			if(!mField.Battle.IsLogicOnly) {
				if(!mField.Battle.IsShowToRenderTexture) {
					BattleSystemNew.Instance.TransitionInCamera();
				}
			}
		}

		if(!mField.Battle.IsLogicOnly) {
			if(!mField.Battle.IsShowToRenderTexture) {
				if(mField.Scene.Interlude == null ||
					mField.Scene.Interlude.type != AutoInterludeType.AutoInterlude_RunToNextField) {
					if(!mField.Battle.IsPlayRecord || !mField.Battle.Recorder.SwapReplay) {
						MapCameraConfig mapCamera = mField.Scene.CurrentMapCameraConfig;
						if(mapCamera != null && mapCamera.hasStartCamera) {
							BattleSystemNew.Instance.PerformStartCamera(mapCamera, false);
						}
					}
				}
			}
		}
	}

	public override void OnLeave()
	{
	}

	/// <summary>
	/// Fighters, spawn points and triggers keep updating while a camera intro or boss intro plays;
	/// the early return only delays leaving Interlude. Logic-only battles never check the camera
	/// flags. A render-texture battle with mIsMidayEnter set goes straight to Fighting and skips
	/// StartingFight.
	/// </summary>
	public override void Update(float deltaTime)
	{
		mField.Battle.FighterMgr.FixedUpdate(deltaTime);
		mField.Scene.UpdateSpawnPoints(deltaTime);
		UpdateTriggers();
		if(!mField.Battle.IsLogicOnly) {
			if(BattleSystemNew.Instance.IsCameraDoingStart || BattleSystemNew.Instance.IsCameraDoingTransitionIn ||
				BattleSystemNew.Instance.IsShowBossIntro) {
				return;
			}
		}
		if(CheckBothTeamFighterReady()) {
			if(mField.Battle.IsShowToRenderTexture && BattleShareData.ShowBattleOpt.mIsMidayEnter) {
				ChangeState(LogicBattleFieldStateType.Fighting);
			} else {
				ChangeState(LogicBattleFieldStateType.StartingFight);
			}
		}
	}

	/// <summary>
	/// Returns false as soon as any fighter on the field is not ready, so one unready fighter holds
	/// the whole field. Otherwise it returns true only when both side 0 and side 1 are present. An
	/// empty list returns false, and so do two ready fighters on side 0 with none on side 1.
	/// </summary>
	bool CheckBothTeamFighterReady()
	{
		bool hasTeam0 = false;
		bool hasTeam1 = false;
		List<Fighter> fighters = mField.Fighters;
		for(int i = 0; i < fighters.Count; ++i) {
			if(!fighters[i].IsReadyToFight) {
				return false;
			}
			hasTeam0 |= fighters[i].TeamSide == 0;
			hasTeam1 |= fighters[i].TeamSide == 1;
		}

		return hasTeam0 && hasTeam1;
	}

	/// <summary>
	/// Unlike CheckBothTeamFighterReady, unready fighters are ignored here. It returns true once at
	/// least one ready fighter has been seen on each of sides 0 and 1.
	/// </summary>
	bool CheckHasBothTeamReadyFighters()
	{
		bool hasTeam0 = false;
		bool hasTeam1 = false;
		List<Fighter> fighters = mField.Fighters;
		for(int i = 0; i < fighters.Count; ++i) {
			if(fighters[i].TeamSide == 0 && fighters[i].IsReadyToFight) {
				hasTeam0 = true;
			} else if(fighters[i].TeamSide == 1 && fighters[i].IsReadyToFight) {
				hasTeam1 = true;
			}
			if(hasTeam0) { if(hasTeam1) return true; }
		}
		return false;
	}

	/// <summary>
	/// Every fighter in the battle's FighterMgr is offered to each scene trigger, not only this
	/// field's fighters. Nothing happens when the scene has no trigger list.
	/// </summary>
	void UpdateTriggers()
	{
		if(mField.Battle.BattleScene.SceneTriggers != null) {
			foreach(SceneTrigger trigger in mField.Battle.BattleScene.SceneTriggers) {
				foreach(var fighter in mField.Battle.FighterMgr.Fighters) {
					trigger.TryTriggerFighter(fighter);
				}
			}
		}
	}
}

//战斗前脚本
public class LogicBattleFieldStateScriptBF : LogicBattleFieldState
{
	public LogicBattleFieldStateScriptBF(LogicBattleField field) : base(field, LogicBattleFieldStateType.ScriptBeforeFighting)
	{
	}

	public static LogicBattleFieldState Creator(LogicBattleField field)
	{
		return new LogicBattleFieldStateScriptBF(field);
	}

	/// <summary>
	/// Runs the post-interlude script. The UI is hidden and the battle camera disabled only when
	/// IsDoingScript is true afterwards, so a script that does not start leaves them untouched.
	/// OnLeave re-enables the camera in both cases.
	/// </summary>
	public override void OnEnter()
	{
		BattleSystemNew.Instance.DoScript(mField.Battle.CurrentBattleInfo.script_post_interlude);
		if(BattleShareData.IsDoingScript) {
			BattleSystemNew.Instance.HideBattleUI();
			if(BattleCamera.Instance != null) {
				BattleCamera.Instance.enabled = false;
			}
		}
	}

	public override void OnLeave()
	{
		if(BattleCamera.Instance != null) {
			BattleCamera.Instance.enabled = true;
		}
	}

	/// <summary>
	/// Fighting is entered on the first tick after the script clears the shared flag, or on the
	/// very first tick if no script started.
	/// </summary>
	public override void Update(float deltaTime)
	{
		if(!BattleShareData.IsDoingScript) {
			ChangeState(LogicBattleFieldStateType.Fighting);
		}
	}
}

//插曲后脚本
public class LogicBattleFieldStateScriptBI : LogicBattleFieldState
{
	public LogicBattleFieldStateScriptBI(LogicBattleField field) : base(field, LogicBattleFieldStateType.ScriptBeforeInterlude)
	{
	}

	public static LogicBattleFieldState Creator(LogicBattleField field)
	{
		return new LogicBattleFieldStateScriptBI(field);
	}

	/// <summary>
	/// Uses the same pattern as the before-fighting script, but the camera goes through
	/// BattleSystemNew's UnBlackCamera and DisableBattleCamera. When the script ends, the field
	/// returns to Interlude.
	/// </summary>
	public override void OnEnter()
	{
		BattleSystemNew.Instance.DoScript(mField.Battle.CurrentBattleInfo.script_before_interlude);
		if(BattleShareData.IsDoingScript) {
			BattleSystemNew.Instance.HideBattleUI();
			BattleSystemNew.Instance.UnBlackCamera();
			BattleSystemNew.Instance.DisableBattleCamera();
		}
	}

	public override void OnLeave()
	{
		if(BattleCamera.Instance != null) {
			BattleCamera.Instance.enabled = true;
		}
	}

	public override void Update(float deltaTime)
	{
		if(!BattleShareData.IsDoingScript) {
			ChangeState(LogicBattleFieldStateType.Interlude);
		}
	}
}

//战斗后脚本
public class LogicBattleFieldStateScriptPF : LogicBattleFieldState
{
	public LogicBattleFieldStateScriptPF(LogicBattleField field) : base(field, LogicBattleFieldStateType.ScriptPostFighting)
	{
	}

	public static LogicBattleFieldState Creator(LogicBattleField field)
	{
		return new LogicBattleFieldStateScriptPF(field);
	}

	/// <summary>
	/// Runs the post-battle script, hiding the UI and disabling BattleCamera only while that script
	/// is running; End follows once the flag clears.
	/// </summary>
	public override void OnEnter()
	{
		BattleSystemNew.Instance.DoScript(mField.Battle.CurrentBattleInfo.script_post_battle);
		if(BattleShareData.IsDoingScript) {
			BattleSystemNew.Instance.HideBattleUI();
			if(BattleCamera.Instance != null) {
				BattleCamera.Instance.enabled = false;
			}
		}
	}

	public override void OnLeave()
	{
		if(BattleCamera.Instance != null) {
			BattleCamera.Instance.enabled = true;
		}

	}

	public override void Update(float deltaTime)
	{
		if(!BattleShareData.IsDoingScript) {
			ChangeState(LogicBattleFieldStateType.End);
		}
	}
}

//战斗初始化
public class LogicBattleFieldStateStart : LogicBattleFieldState
{
	public LogicBattleFieldStateStart(LogicBattleField field) : base(field, LogicBattleFieldStateType.Start)
	{
	}

	public static LogicBattleFieldState Creator(LogicBattleField field)
	{
		return new LogicBattleFieldStateStart(field);
	}

	/// <summary>
	/// Fighters are moved to their spawn positions under the same first-field-or-normal-interlude
	/// rule that Interlude.OnEnter uses for the camera. On a later field with a run-to-next-field
	/// interlude, their positions are left as they are.
	/// </summary>
	public override void OnEnter()
	{
		if(!mField.Battle.IsLogicOnly) {
			BattleSystemNew.Instance.HideBattleUI();
			BattleSystemNew.Instance.InitFieldCamera();
		}

		// set idle position if is first field or has normal interlude
		if(mField.BattleIdx == 0 || (
			mField.Scene.Interlude != null
				&& mField.Scene.Interlude.type != AutoInterludeType.AutoInterlude_RunToNextField)) {
			mField.Scene.SetSpawnedFighterPosition();
		}
	}

	public override void OnLeave()
	{
	}

	/// <summary>
	/// Waits until FighterMgr holds at least one fighter, ticking the scene's spawn points
	/// meanwhile. Then only the first configured item is chosen: if prefab_before_interlude is
	/// empty and the dialog has two entries, DialogBeforeInterlude wins even when a script is also
	/// set.
	/// </summary>
	public override void Update(float deltaTime)
	{
		if(mField.Battle.FighterMgr.Fighters.Count > 0) {
			if(!mField.Battle.HasPassed && !mField.Battle.IsLogicOnly) {
				if(!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.prefab_before_interlude)) {
					ChangeState(LogicBattleFieldStateType.AnimationBeforeInterlude);
				} else if(mField.Battle.CurrentBattleInfo.dialog_before_interlude != null
					&& mField.Battle.CurrentBattleInfo.dialog_before_interlude.Length > 0) {
					ChangeState(LogicBattleFieldStateType.DialogBeforeInterlude);
				} else if(!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.script_before_interlude)) {
					ChangeState(LogicBattleFieldStateType.ScriptBeforeInterlude);
				} else {
					ChangeState(LogicBattleFieldStateType.Interlude);
				}
			} else {
				ChangeState(LogicBattleFieldStateType.Interlude);
			}
		} else {
			mField.Battle.BattleScene.UpdateSpawnPoints(deltaTime);
		}
	}
}

//战斗开始中
public class LogicBattleFieldStateStartingFight : LogicBattleFieldState
{
	/// <summary>
	/// This flag is static, so it affects every instance; when true, OnEnter skips sync_script.
	/// </summary>
	public static bool disable_sync_script_by_test = false;

	private const float starting_fight_time = 1f;

	/// <summary>
	/// These are the sub-phases of the start intro that Update steps through. None means nothing
	/// has been shown yet.
	/// </summary>
	enum StartingState
	{
		None,
		Show_Boss_Intro,
		Show_Arena_Battle_Start,
		Show_Starting,
	}

	/// <summary>
	/// Reset in OnEnter. mCurrentStartingStateTime counts seconds spent in the current timed
	/// sub-phase.
	/// </summary>
	private StartingState mCurrentStartingState;
	private float mCurrentStartingStateTime;

	public LogicBattleFieldStateStartingFight(LogicBattleField field) : base(field, LogicBattleFieldStateType.StartingFight)
	{
	}

	public static LogicBattleFieldState Creator(LogicBattleField field)
	{
		return new LogicBattleFieldStateStartingFight(field);
	}

	/// <summary>
	/// Camera, sync script, guide script and the starting-fight event are skipped in logic-only
	/// battles. The guide script is set only for battles not yet passed and only when BattleLead
	/// exists. The sub-phase reset below always runs.
	/// </summary>
	public override void OnEnter()
	{
		if(!mField.Battle.IsLogicOnly) {
			BattleSystemNew.Instance.SetBattleCamera();
			if(!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.sync_script) && !disable_sync_script_by_test) {
				BattleSystemNew.Instance.DoSyncScript(mField.Battle.CurrentBattleInfo.sync_script);
			}

			// set guide
			if(!mField.Battle.HasPassed && BattleLead.Instance != null) {
				BattleLead.Instance.GuideScript = mField.Battle.CurrentBattleInfo.guide_script;
			}

			EventMgr.Instance.DispatchEvent(new CoreEvent(
				GameEventIDs.EID_BATTLE_NEW_STARTING_FIGHT,
				null
			));
		}
		mCurrentStartingState = StartingState.None;
		mCurrentStartingStateTime = 0f;
	}

	public override void OnLeave()
	{
	}

	/// <summary>
	/// Logic-only battles advance on the first tick. Otherwise the sequence is: wait for any boss
	/// intro to end, show the arena banner for 1.5 s for Arena or type 8, then show the start
	/// banner for 1.5 s before NextState. With deltaTime 0.5, the start banner lasts three ticks
	/// (0.5, 1.0, 1.5).
	/// </summary>
	public override void Update(float deltaTime)
	{
		if(mField.Battle.IsLogicOnly) {
			NextState();
		} else {
			if(mCurrentStartingState == StartingState.None) {
				if(BattleSystemNew.Instance.IsShowBossIntro) {
					mCurrentStartingState = StartingState.Show_Boss_Intro;
					mCurrentStartingStateTime = 0f;
				} else if(mField.Battle.DungeonType == DungeonType.Arena ||
					mField.Battle.DungeonType == 8) {
					BattleSystemNew.Instance.ShowArenaStarting();
					mCurrentStartingState = StartingState.Show_Arena_Battle_Start;
					mCurrentStartingStateTime = 0f;
				} else {
					BattleSystemNew.Instance.ShowStartFighting();
					mCurrentStartingState = StartingState.Show_Starting;
					mCurrentStartingStateTime = 0f;
				}

			} else if(mCurrentStartingState == StartingState.Show_Boss_Intro) {
				if(!BattleSystemNew.Instance.IsShowBossIntro) {
					if(mField.Battle.DungeonType == DungeonType.Arena ||
					mField.Battle.DungeonType == 8) {
						BattleSystemNew.Instance.ShowArenaStarting();
						mCurrentStartingState = StartingState.Show_Arena_Battle_Start;
						mCurrentStartingStateTime = 0f;
					} else {
						BattleSystemNew.Instance.ShowStartFighting();
						mCurrentStartingState = StartingState.Show_Starting;
						mCurrentStartingStateTime = 0f;
					}
				}
			} else if(mCurrentStartingState == StartingState.Show_Arena_Battle_Start) {
				// The timer is zeroed at every phase switch, so each banner gets its own full 1.5
				// s.
				mCurrentStartingStateTime += deltaTime;
				if(mCurrentStartingStateTime >= 1.5f) {
					BattleSystemNew.Instance.CloseArenaStarting();
					BattleSystemNew.Instance.ShowStartFighting();
					mCurrentStartingState = StartingState.Show_Starting;
					mCurrentStartingStateTime = 0f;
				}
			} else if(mCurrentStartingState == StartingState.Show_Starting) {
				mCurrentStartingStateTime += deltaTime;
				if(mCurrentStartingStateTime >= 1.5f) {
					NextState();
				}
			} else {
				NextState();
			}
		}
	}

	/// <summary>
	/// Uses the same prefab, then dialog, then script priority as Start, but with the
	/// post-interlude fields. Passed or logic-only battles go straight to Fighting.
	/// </summary>
	void NextState()
	{
		if(!mField.Battle.HasPassed && !mField.Battle.IsLogicOnly) {
			if(!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.prefab_post_interlude)) {
				ChangeState(LogicBattleFieldStateType.AnimationBeforeFighting);
			} else if(mField.Battle.CurrentBattleInfo.dialog_post_interlude != null
					&& mField.Battle.CurrentBattleInfo.dialog_post_interlude.Length > 0) {
				ChangeState(LogicBattleFieldStateType.DialogBeforeFighting);
			} else if(!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.script_post_interlude)) {
				ChangeState(LogicBattleFieldStateType.ScriptBeforeFighting);
			} else {
				ChangeState(LogicBattleFieldStateType.Fighting);
			}
		} else {
			ChangeState(LogicBattleFieldStateType.Fighting);
		}
	}
}

//战斗赢
public class LogicBattleFieldStateWin : LogicBattleFieldState
{
	public LogicBattleFieldStateWin(LogicBattleField field) : base(field, LogicBattleFieldStateType.Win)
	{
	}

	public static LogicBattleFieldState Creator(LogicBattleField field)
	{
		return new LogicBattleFieldStateWin(field);
	}

	public override void OnEnter()
	{
	}

	public override void OnLeave()
	{
	}

	//Show Victory Animation
	public override void Update(float deltaTime)
	{
		// Fighters keep updating each tick so victory movement can finish. Once all are settled,
		// the post-battle prefab, dialog or script is chosen in that order, with End as the
		// fallback.
		mField.Battle.FighterMgr.FixedUpdate(deltaTime);
		if(CheckAllFightersReady()) {
			if(!mField.Battle.HasPassed && !mField.Battle.IsLogicOnly) {
				if(!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.prefab_post_battle)) {
					ChangeState(LogicBattleFieldStateType.AnimationPostFighting);
				} else if(mField.Battle.CurrentBattleInfo.dialog_post_battle != null
						&& mField.Battle.CurrentBattleInfo.dialog_post_battle.Length > 0) {
					ChangeState(LogicBattleFieldStateType.DialogPostFighting);
				} else if(!string.IsNullOrEmpty(mField.Battle.CurrentBattleInfo.script_post_battle)) {
					ChangeState(LogicBattleFieldStateType.ScriptPostFighting);
				} else {
					ChangeState(LogicBattleFieldStateType.End);
				}
			} else {
				ChangeState(LogicBattleFieldStateType.End);
			}
		}
	}

	/// <summary>
	/// Disposed fighters are skipped. A live fighter blocks unless it is idle and
	/// AutoRunToFieldFightPosition returns false; that call is made only for idle fighters. With
	/// DisableWaitFighterReadyOnWin set, live fighters are snapped into place instead and never
	/// block. A dead fighter blocks until it is in DieFly or its DyingTime reaches 2. An empty list
	/// returns true.
	/// </summary>
	bool CheckAllFightersReady()
	{
		List<Fighter> fighters = mField.Fighters;
		for(int i = 0; i < fighters.Count; ++i) {
			if(fighters[i].IsDisposed) {
				continue;
			}

			if(fighters[i].IsAlive) {
				if(mField.DisableWaitFighterReadyOnWin) {
					ForceSetFighter(fighters[i]);
				} else if(!fighters[i].IsIdle || fighters[i].AutoRunToFieldFightPosition(Vector3.one * 0.01f)) {
					return false;
				}
			} else if(fighters[i].CurrentStateId != FighterStateType.DieFly
				&& fighters[i].DyingTime < 2) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Calls ForceIdle only when the fighter is not already idle, then places the fighter at the
	/// field's preferred position for it.
	/// </summary>
	void ForceSetFighter(Fighter fighter)
	{
		if(!fighter.IsIdle) {
			fighter.ForceIdle();
		}
		fighter.SetPosition(mField.GetFighterPreferPosition(fighter));
	}
}
