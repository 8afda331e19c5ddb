/*
 * Death flight state. On entry it launches the fighter with the field's forward times 15 plus up
 * times 7.5. It advances passive movement every frame and disposes the fighter after more than 2
 * seconds. It ignores data changes and every trigger.
 */
using UnityEngine;

/// <summary>
/// 死亡飞行 战斗模型状态 [飞起来死亡]
/// </summary>
public class FighterStateDieFly : FighterState
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public FighterStateDieFly(Fighter fighter) : base(fighter, FighterStateType.DieFly, false) 
	{
		mAnimState = FighterAnimatorHash.StateSBeHit1;
	}
	/// <summary>
	/// 状态创建器
	/// </summary>
	public static FighterState Creator(Fighter fighter) { return new FighterStateDieFly(fighter); }


	private float mStateTime;
	/// <summary>
	/// 当进入状态
	/// </summary>
	public override void OnEnter(FighterStateType fromState, object param)
	{
		mStateTime = 0;
		// Without a Field there is no launch, but the fighter is still disposed after 2 seconds.
		if (mFighter.PassiveMove.Field != null)
		{
			mFighter.PassiveMove.BeHitMove(mFighter.PassiveMove.Field.Forward * 15 + Vector3.up * 7.5f,0,true,false);
		}
	}
	/// <summary>
	/// 一帧更新一次
	/// </summary>
	public override void Update(float deltaTime)
	{
		mStateTime += deltaTime;

		mFighter.PassiveMove.Update(deltaTime);
		//飞行2秒钟消失
		if (mStateTime > 2 && !mFighter.IsDisposed)
		{
			mFighter.Dispose(true);
		}
	}
	/// <summary>
	/// 当FigtherStateData数据发生改变
	/// </summary>
	public override void OnDataChanged(){}
	/// <summary>
	/// 你触发状态事件,获得下一个状态
	/// </summary>
	public override FighterStateType GetTriggerNextState(FighterStateTriggerType triggerType, int checkVal = 0)
	{
		return FighterStateType.None;
	}
}
