/*
 * Run state, entered with a target, an optional queue of paths and an offset. Each queued path is
 * dequeued and started at speed 6, and Update waits while it is moving the fighter. When the queue
 * is empty, the fighter turns once toward the target and moves straight at 6 units per second. It
 * snaps to the target and changes to the idle-next state once PocHelper.FEqual reports arrival.
 * Stark, death and vertigo interrupt the run.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 跑动 状态参数
/// </summary>
public struct FighterStateRunParam
{
	/// <summary>
	/// 跑动目标
	/// </summary>
	public Vector3 runTarget;
	/// <summary>
	/// 跑动路径
	/// </summary>
	public Queue<MovePath> runPaths;
	/// <summary>
	/// 跑动路径和便宜
	/// </summary>
	public Vector3 pathOffset;

	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="target">跑动目标</param>
	/// <param name="paths">跑动路径</param>
	/// <param name="offset">跑动偏移</param>
	public FighterStateRunParam(Vector3 target , Queue<MovePath> paths = null , Vector3 offset = default(Vector3)) 
	{
		this.runTarget = target;
		this.runPaths = paths;
		this.pathOffset = offset;
	}
}

/// <summary>
/// 战斗模型状态 [跑动]
/// </summary>
public class FighterStateRun : FighterState
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public FighterStateRun(Fighter fighter) : base(fighter, FighterStateType.Run, false) 
	{
		mAnimState = FighterAnimatorHash.StateRun;
	}
	/// <summary>
	/// 状态创建器
	/// </summary>
	public static FighterState Creator(Fighter fighter) { return new FighterStateRun(fighter); }

	private const float run_speed = 6;//跑动速度

	private FighterStateRunParam mParam;
	private bool mHasTurn;


	private MovePath mCurrentRunningPath;
	/// <summary>
	/// 当进入状态
	/// </summary>
	public override void OnEnter(FighterStateType fromState, object param)
	{
		// The param must be a boxed FighterStateRunParam, or the cast throws InvalidCastException.
		this.mParam = (FighterStateRunParam)param;
		// Reset so the turn toward the target happens once per entry, not once per frame.
		this.mHasTurn = false;

		// Dequeue empties the caller's own Queue object, so the same queue cannot be replayed
		// afterwards.
		if (mParam.runPaths != null && mParam.runPaths.Count > 0)
		{
			this.mCurrentRunningPath = mParam.runPaths.Dequeue();
			this.mCurrentRunningPath.StartMoveTarget(this.mFighter, run_speed, true, true, mParam.pathOffset);
		}
	}
	/// <summary>
	/// 一帧更新一次
	/// </summary>
	public override void Update(float deltaTime)
	{	
		// While the current path is still moving the fighter, nothing else runs this frame.
		if (mCurrentRunningPath != null && mCurrentRunningPath.IsTargetMove(mFighter))
		{//当前站立点存在并且正在站立点位移
			return;
		}
		
		if (mParam.runPaths != null && mParam.runPaths.Count > 0)
		{   
			this.mCurrentRunningPath = mParam.runPaths.Dequeue();
			this.mCurrentRunningPath.StartMoveTarget(this.mFighter, run_speed, true, true, mParam.pathOffset);
			// Returning here gives the new path a frame of its own before it is checked.
			return;
		}

		if (!mHasTurn)
		{
			mFighter.LookAt(mParam.runTarget, default(Vector3));
			this.mHasTurn = true;
		}
		
		// Example: with deltaTime 0.02 the fighter steps 0.12 units, and MoveTowards never
		// overshoots the target.
		mFighter.SetPosition(Vector3.MoveTowards(mFighter.Position, mParam.runTarget, run_speed * deltaTime));
		if (PocHelper.FEqual(mFighter.Position, mParam.runTarget))
		{
			// Snaps exactly onto the target so no small gap remains after the tolerance check.
			mFighter.SetPosition(mParam.runTarget);
			mStateData.ChangeState(mStateData.GetIdleNext());
		}
	}
	/// <summary>
	/// 当FigtherStateData数据发生改变
	/// </summary>
	public override void OnDataChanged()
	{
		if (mStateData.IsStark)
		{//眩晕
			mStateData.ChangeState(FighterStateType.Stark);
		}
		else if (!mStateData.IsAlive)
		{//死亡
			// Unlike Idle, death and vertigo here ignore the ground flag and go straight to Die or
			// Vertigo.
			mStateData.ChangeState(FighterStateType.Die);
		}
		else if (mStateData.IsVertigo)
		{//眩晕状态
			mStateData.ChangeState(FighterStateType.Vertigo);
		}
	}
	/// <summary>
	/// 你触发状态事件,获得下一个状态
	/// </summary>
	public override FighterStateType GetTriggerNextState(FighterStateTriggerType triggerType, int checkVal = 0)
	{
		switch(triggerType)
		{
		case FighterStateTriggerType.BeHit:
			{
				// Only hits with a check of 5 or more stop the run.
				return checkVal >= 5 ? FighterStateType.BeHit : FighterStateType.None;
			}
		}
		return FighterStateType.None;
	}
}
