/*
 * Get-up state that lasts just over 1 second, then changes to the idle-next state. Stark
 * interrupts it, and hits with a check of 5 or more knock the fighter into SBeHit.
 */
using UnityEngine;

/// <summary>
/// 战斗模型状态 [复活]
/// </summary>
public class FighterStateResurrection : FighterState
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public FighterStateResurrection(Fighter fighter) : base(fighter, FighterStateType.Resurrection, false) 
	{
		mAnimState = FighterAnimatorHash.StateResurrection;
	}
	/// <summary>
	/// 状态创建器
	/// </summary>
	public static FighterState Creator(Fighter fighter) { return new FighterStateResurrection(fighter); }

	private const float state_end_time = 1.0f;
	private float mStateTime;

	/// <summary>
	/// 当进入状态
	/// </summary>
	public override void OnEnter(FighterStateType fromState, object param)
	{
		// Reset on each entry because the instance may be reused from the cache.
		mStateTime = 0;
	}
	/// <summary>
	/// 一帧更新一次
	/// </summary>
	public override void Update(float deltaTime)
	{
		mStateTime+= deltaTime;
		//持续一段时间
		if (mStateTime > state_end_time)
		{
			mStateData.ChangeState(mStateData.GetIdleNext());
		}
	}
	/// <summary>
	/// 当FigtherStateData数据发生改变
	/// </summary>
	public override void OnDataChanged()
	{
		if (mStateData.IsStark)
		{//被眩晕
			mStateData.ChangeState(FighterStateType.Stark);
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
				return checkVal >= 5 ? FighterStateType.SBeHit : FighterStateType.None;
			}
		}
		return FighterStateType.None;
	}
}
