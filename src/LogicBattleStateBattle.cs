/*
 * Implements the battle-level states from fighting to the end of a dungeon. Battle ticks the
 * current field and, when the field reaches End, either starts the next field or picks DungeonWin
 * or DungeonFailed, with swapped replays inverting the outcome. DungeonWin and DungeonFailed
 * compute the score, may run a map script and wait for it, and Win also plays a victory or escape
 * run before End. End records or evaluates the replay and then routes to a manager, an event or
 * the simple end page, depending on dungeon type and mode.
 */
using System.Collections.Generic;
using UnityEngine;

//战斗状态：战斗中
public class LogicBattleStateBattle : LogicBattleState
{
	public LogicBattleStateBattle(LogicBattle battle) : base(battle, LogicBattleStateType.Battle)
	{
	}

	public static LogicBattleState Creator(LogicBattle battle)
	{
		return new LogicBattleStateBattle(battle);
	}

	/// <summary>
	/// NextBattle is called on entry, so a field is started as soon as this state becomes current.
	/// </summary>
	public override void OnEnter()
	{
		NextBattle();
	}

	public override void OnLeave()
	{
	}

	/// <summary>
	/// With no current field, the dungeon counts as won. A win with more fields left starts the
	/// next one. A win on the last field goes to DungeonWin, or DungeonFailed in a swapped replay.
	/// A timeout goes to OnFightingTimeout. Any other result goes to DungeonFailed, or DungeonWin
	/// in a swapped replay.
	/// </summary>
	public override void Update(float deltaTime)
	{
		if(mBattle.CurrentBattleField != null) {
			mBattle.CurrentBattleField.Update(deltaTime);
			if(mBattle.CurrentBattleField.CurrentState == LogicBattleFieldStateType.End) {
				if(mBattle.CurrentBattleField.Result == LogicBattleField.FightingResult.Win) {
					if(mBattle.BattleScene.HasNextBattle) {
						NextBattle();
					} else {
						if(mBattle.IsPlayRecord && mBattle.Recorder.SwapReplay) {
							ChangeState(LogicBattleStateType.DungeonFailed);
						} else {
							ChangeState(LogicBattleStateType.DungeonWin);
						}
					}
				} else if(mBattle.CurrentBattleField.Result == LogicBattleField.FightingResult.Timeout) {
					OnFightingTimeout();
				} else {
					if(mBattle.IsPlayRecord && mBattle.Recorder.SwapReplay) {
						ChangeState(LogicBattleStateType.DungeonWin);
					} else {
						ChangeState(LogicBattleStateType.DungeonFailed);
					}
				}
			}
		} else {
			ChangeState(LogicBattleStateType.DungeonWin);
		}
	}

	/// <summary>
	/// Start is called only when the scene produces a non-null current field. The next-wave event
	/// is presentation-only and is not sent in logic-only battles.
	/// </summary>
	void NextBattle()
	{
		mBattle.BattleScene.NextBattle();
		if(mBattle.CurrentBattleField != null) {
			mBattle.CurrentBattleField.Start();
		}

		if(!mBattle.IsLogicOnly) {
			EventMgr.Instance.DispatchEvent(new CoreEvent(
				GameEventIDs.EID_BATTLE_NEW_NEXT_WAVE,
				null
			));
		}
	}

	/// <summary>
	/// For the four listed dungeon types, a timeout counts as a win; for all others it is a
	/// failure. Swapped replays invert either result.
	/// </summary>
	void OnFightingTimeout()
	{
		if(mBattle.DungeonType == (int)BattleDungeonType.GoldResource ||
			mBattle.DungeonType == (int)BattleDungeonType.ExpResource ||
			mBattle.DungeonType == (int)BattleDungeonType.MagicClash ||
			mBattle.DungeonType == (int)BattleDungeonType.GoldClash) {
			if(mBattle.IsPlayRecord && mBattle.Recorder.SwapReplay) {
				ChangeState(LogicBattleStateType.DungeonFailed);
			} else {
				ChangeState(LogicBattleStateType.DungeonWin);
			}
		} else {
			if(mBattle.IsPlayRecord && mBattle.Recorder.SwapReplay) {
				ChangeState(LogicBattleStateType.DungeonWin);
			} else {
				ChangeState(LogicBattleStateType.DungeonFailed);
			}
		}
	}
}
//战斗状态：副本结束，失败
public class LogicBattleStateDungeonFailed : LogicBattleState
{
	public LogicBattleStateDungeonFailed(LogicBattle battle) : base(battle, LogicBattleStateType.DungeonFailed)
	{
	}

	public static LogicBattleState Creator(LogicBattle battle)
	{
		return new LogicBattleStateDungeonFailed(battle);
	}

	/// <summary>
	/// The score is computed as a loss before the map's failure script runs. The script is skipped
	/// when empty or logic-only, and Update then moves to End on its first tick.
	/// </summary>
	public override void OnEnter()
	{
		mBattle.CalculateScore(false);
		if(!string.IsNullOrEmpty(mBattle.BattleScene.MapData.script_failed) && !mBattle.IsLogicOnly) {
			BattleSystemNew.Instance.DoScript(mBattle.BattleScene.MapData.script_failed);
		}
	}

	public override void OnLeave()
	{
	}

	public override void Update(float deltaTime)
	{
		if(BattleShareData.IsDoingScript) {
			return;
		}
		ChangeState(LogicBattleStateType.End);
	}
}
//战斗状态：副本结束，胜利
public class LogicBattleStateDungeonWin : LogicBattleState
{
	public LogicBattleStateDungeonWin(LogicBattle battle) : base(battle, LogicBattleStateType.DungeonWin)
	{
	}

	public static LogicBattleState Creator(LogicBattle battle)
	{
		return new LogicBattleStateDungeonWin(battle);
	}

	/// <summary>
	/// Seconds left before End. DoVictoryAction sets it to 10 in escape mode and 1 otherwise, and
	/// it only counts down while no script is running.
	/// </summary>
	float mWaitTime;

	/// <summary>
	/// If a script is still running after DoScript, DoVictoryAction is not called, mWaitTime keeps
	/// its default 0, and Update moves to End on the first tick after the script ends.
	/// </summary>
	public override void OnEnter()
	{
		mBattle.CalculateScore(true);
		if(!string.IsNullOrEmpty(mBattle.BattleScene.MapData.script_win) && !mBattle.IsLogicOnly) {
			BattleSystemNew.Instance.DoScript(mBattle.BattleScene.MapData.script_win);
		}

		if(!BattleShareData.IsDoingScript) {
			DoVictoryAction();
		}
	}

	public override void OnLeave()
	{
	}
	//Show Victory Animation
	public override void Update(float deltaTime)
	{
		if(BattleShareData.IsDoingScript) {
			return;
		}
		mBattle.FighterMgr.FixedUpdate(deltaTime);

		//Escape Type Dungeon
		//龙门事件有个逃跑动画，逃跑时需要检查场景触发器
		if(mBattle.GameMode == GameMode.GameMode_Escape) {
			UpdateTriggers();
		}

		// With mWaitTime 1 and deltaTime 0.25, End is requested on the fourth tick.
		mWaitTime -= deltaTime;
		if(mWaitTime <= 0) {
			ChangeState(LogicBattleStateType.End);
		}
	}

	/// <summary>
	/// Only LeftGroup fighters act. In escape mode each faces the current field's Forward and runs,
	/// so a current field is needed here; otherwise each plays Victory. Camera changes are skipped
	/// for logic-only battles.
	/// </summary>
	void DoVictoryAction()
	{
		if(mBattle.GameMode == GameMode.GameMode_Escape) {
			List<Fighter> leftFighters = mBattle.FighterMgr.LeftGroup;
			for(int i = 0; i < leftFighters.Count; i++) {
				leftFighters[i].LookForward(mBattle.CurrentBattleField.Forward);
				leftFighters[i].RunForward();
			}

			if(!mBattle.IsLogicOnly) {
				BattleSystemNew.Instance.SetFollowCamera();
			}
			mWaitTime = 10f;
		} else {
			List<Fighter> leftFighters = mBattle.FighterMgr.LeftGroup;
			for(int i = 0; i < leftFighters.Count; i++) {
				leftFighters[i].Victory();
			}
			if(!mBattle.IsLogicOnly) {
				BattleSystemNew.Instance.SetVictoryCamera();
			}
			mWaitTime = 1f;
		}

	}

	/// <summary>
	/// Gives every fighter to each scene trigger and does nothing when the scene has no trigger
	/// list.
	/// </summary>
	void UpdateTriggers()
	{
		if(mBattle.BattleScene.SceneTriggers != null) {
			foreach(SceneTrigger trigger in mBattle.BattleScene.SceneTriggers) {
				foreach(var fighter in mBattle.FighterMgr.Fighters) {
					trigger.TryTriggerFighter(fighter);
				}
			}
		}
	}
}
//战斗状态：副本结束
public class LogicBattleStateEnd : LogicBattleState
{
	public LogicBattleStateEnd(LogicBattle battle) : base(battle, LogicBattleStateType.End)
	{
	}

	public static LogicBattleState Creator(LogicBattle battle)
	{
		return new LogicBattleStateEnd(battle);
	}

	/// <summary>
	/// Render-texture battles return at once, so nothing is recorded or reported for them. For
	/// other battles that are not logic-only, the UI is hidden, speed-up is turned off, and escape
	/// mode also blacks the screen.
	/// </summary>
	public override void OnEnter()
	{
		if(mBattle.IsShowToRenderTexture) {
			return;
		}
		if(!mBattle.IsLogicOnly) {
			if(mBattle.GameMode == GameMode.GameMode_Escape) {
				BattleSystemNew.Instance.BlackScreen();
			}
			BattleSystemNew.Instance.HideBattleUI();
			BattleSystemNew.SetSpeedUp(false);

			// The AR log notification is sent only for a non-auto arena battle with AR enabled and
			// supported and a local player present.
			if(mBattle.DungeonType == DungeonType.Arena &&
				!mBattle.StartInfo.isPlayingAutoBattle &&
				ArHelper.Instance.EnableAr &&
				ArHelper.Instance.IsSupport &&
				GameMgr.Instance.LocalPlayerInfo != null) {
				ProtocolProxy.Notify("save_ar_model_log", null);
			}
		}

		//Record Explore Battle Result
		if(mBattle.DungeonType == 7) {
			WorldExploreData.Instance.SetExploreBattleResult(mBattle.BattleScore);
		}

		// Live battles record their end; replays compute the replay result instead.
		if(!mBattle.IsPlayRecord) {
			mBattle.Recorder.RecordBattleEnd();
		} else {
			mBattle.Recorder.CalculateReplayResult();
		}

		// ForceSimpleEnd takes priority over all routing below, even in logic-only battles. Apart
		// from that, logic-only battles stop here.
		if(BattleShareData.ForceSimpleEnd) {
			BattleShareData.SimpleQuitBattle();
		} else if(!mBattle.IsLogicOnly) {
			// The first matching branch wins. Online battles and some non-auto offline types
			// report to BattleStartEndMgr; replays of types 19 and 18 open the end page after 2 s,
			// type 19 with autoclose false; anything unmatched also opens that page after 2 s.
			if(!mBattle.IsOfflineBattle) {
				GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr.LeaveBattleField(
					mBattle.BattleScore > 0,
					mBattle.BattleScore
				);
			} else if(mBattle.DungeonType == DungeonType.Arena && !mBattle.StartInfo.isPlayingAutoBattle) {
				GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr.LeaveBattleField(
					mBattle.BattleScore > 0,
					mBattle.BattleScore
				);
			} else if(mBattle.IsPlayRecord && mBattle.DungeonType == 19) {
				var json = JSONObject.Create((j) => {
					j.AddBoolField("autoclose", false);
				});
				BattleSystemNew.Instance.DelayDoSomething(DelayOpenSimpleBattleEndPage, 2f, json);
			} else if(mBattle.IsPlayRecord && mBattle.DungeonType == 18) {
				BattleSystemNew.Instance.DelayDoSomething(DelayOpenSimpleBattleEndPage, 2f);
			} else if(mBattle.DungeonType == 19 && !mBattle.StartInfo.isPlayingAutoBattle) {
				GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr.LeaveBattleField(
					mBattle.BattleScore > 0,
					mBattle.BattleScore
				);
			} else if(mBattle.DungeonType == 13
				&& !mBattle.StartInfo.isPlayingAutoBattle) {
				SeaBattleManager.Instance.OnCombatEnd(mBattle.BattleScore > 0 ? 1 : -1);
			} else if(mBattle.StartInfo.isPlayingAutoBattle && mBattle.StartInfo.dispatchAutoBattleEnd) {
				// Only fighters whose Life fell below StartLife add damage: side 0 goes into
				// realDamage and lostLifePercent, other sides into the Other totals. A side-0
				// fighter with StartLife 800, Life 500 and MaxLife 1000 adds 300 and 0.3, and 0.3
				// is sent as 0.06 after division by 5.
				float realDamage = 0f;
				float totalDamage = 0f;
				long totalLifeSelf = 0;
				long totalLifeOther = 0;
				float lostLifePercent = 0;
				float lostLifePercentOther = 0;
				foreach(var f in mBattle.FighterMgr.AllFighters) {
					if(f == null) {
						continue;
					}
					if(f.StartLife > f.Life) {
						if(f.TeamSide == 0) {
							realDamage += (f.StartLife - f.Life);
							lostLifePercent += (float)(f.StartLife - f.Life) / (float)f.MaxLife;
						} else {
							totalDamage += (f.StartLife - f.Life);
							lostLifePercentOther += (float)(f.StartLife - f.Life) / (float)f.MaxLife;
						}

					}
					if(f.TeamSide == 0) {
						totalLifeSelf += f.MaxLife;
					} else {
						totalLifeOther += f.MaxLife;
					}
				}
				// For type 22 a world-boss event with the same payload is sent before the general
				// auto-battle event.
				if(mBattle.DungeonType == 22) {
					EventMgr.Instance.DispatchEvent(new CoreEvent(
						GameEventIDs.EID_WORLD_BOSS_BATTLE_NEW_AUTO_BATTLE_END,
						new object[] {
							mBattle.DungeonId,
							mBattle.BattleScore,
							LogicBattleRecorder.LastBattleLeftLifeMillionPercents,
							LogicBattleRecorder.LastBattleRightLifeMillionPercents,
							totalDamage,
							realDamage,
							lostLifePercentOther / 5f,
							lostLifePercent / 5f
						}
					));
				}
				EventMgr.Instance.DispatchEvent(new CoreEvent(
					GameEventIDs.EID_BATTLE_NEW_AUTO_BATTLE_END,
					new object[] {
						mBattle.DungeonId,
						mBattle.BattleScore,
						LogicBattleRecorder.LastBattleLeftLifeMillionPercents,
						LogicBattleRecorder.LastBattleRightLifeMillionPercents,
						totalDamage,
						realDamage,
						lostLifePercentOther / 5f,
						lostLifePercent / 5f
					}
				));
			} else {
				BattleSystemNew.Instance.DelayDoSomething(DelayOpenSimpleBattleEndPage, 2f);
			}
		}
	}

	public override void OnLeave()
	{
	}

	public override void Update(float deltaTime)
	{

	}

	/// <summary>
	/// Reuses the JSONObject passed as arg, or creates a new one. result is true only when
	/// BattleScore is above 0. Types 7 and 8 also add fields to stay out of the main scene and open
	/// a follow-up page.
	/// </summary>
	void DelayOpenSimpleBattleEndPage(object arg)
	{
		JSONObject jobj = null;
		if(arg != null)
			jobj = arg as JSONObject;

		if(jobj == null) {
			jobj = new JSONObject();
		}
		jobj.AddField("result", mBattle.BattleScore > 0);

		if(mBattle.DungeonType == 7) {
			jobj.AddField("quit_to_main_scene", false);
			jobj.AddField("openPage", UIPageIDs.PAGE_ID_WORLD_EXPLORE);
		} else if(mBattle.DungeonType == 8) {
			jobj.AddField("quit_to_main_scene", false);
			jobj.AddField("openPage", UIUtility.LuaPageId("PID_GUILD_FIGHT_NEW"));
		}

		UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SIMPLE_BATTLE_END, jobj);
	}
}
