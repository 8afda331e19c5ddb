/*
 * Provides the abstract base for battle-level states and a lazily built table from each
 * LogicBattleStateType to its creator delegate. Subclasses implement OnEnter, OnLeave and Update
 * and request transitions through ChangeState.
 */
using System.Collections.Generic;

public delegate LogicBattleState LogicBattleStateCreator(LogicBattle battle);

public abstract class LogicBattleState
{
	private static Dictionary<LogicBattleStateType, LogicBattleStateCreator> creators;

	protected LogicBattleStateType mState;
	protected LogicBattle mBattle;

	protected LogicBattleState(LogicBattle battle, LogicBattleStateType state)
	{
		mBattle = battle;
		mState = state;
	}

	/// <summary>
	/// The table is built on the first call. A type with no registered creator yields null.
	/// </summary>
	public static LogicBattleState Create(LogicBattle battle, LogicBattleStateType state)
	{
		if(creators == null) {
			RegisterCreators();
		}
		return creators.ContainsKey(state) ? creators[state](battle) : null;
	}

	static void RegisterCreators()
	{
		creators = new Dictionary<LogicBattleStateType, LogicBattleStateCreator>();
		creators.Add(LogicBattleStateType.Start, LogicBattleStateStart.Creator);
		creators.Add(LogicBattleStateType.Preloading, LogicBattleStatePreloading.Creator);
		creators.Add(LogicBattleStateType.Prepare, LogicBattleStatePrepare.Creator);
		creators.Add(LogicBattleStateType.Battle, LogicBattleStateBattle.Creator);
		creators.Add(LogicBattleStateType.DungeonWin, LogicBattleStateDungeonWin.Creator);
		creators.Add(LogicBattleStateType.DungeonFailed, LogicBattleStateDungeonFailed.Creator);
		creators.Add(LogicBattleStateType.End, LogicBattleStateEnd.Creator);
	}

	public abstract void OnEnter();

	public abstract void OnLeave();

	public abstract void Update(float deltaTime);

	public LogicBattleStateType State
	{
		get
		{
			return mState;
		}
	}

	/// <summary>
	/// Does nothing when no battle is set; otherwise it only assigns CurrentState, and LogicBattle
	/// handles the switch.
	/// </summary>
	protected void ChangeState(LogicBattleStateType state)
	{
		if(mBattle != null)
			mBattle.CurrentState = state;
	}
}
