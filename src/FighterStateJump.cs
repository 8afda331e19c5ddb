/*
 * Jump state, entered with a target position. The flight time is the larger of the horizontal time
 * at 10 units per second and the vertical time under gravity 10. Each frame moves the fighter
 * horizontally toward the target, applies the vertical speed, then reduces that speed by gravity.
 * Once the elapsed time reaches the predicted time, the fighter snaps to the target.
 */
using UnityEngine;

/// <summary>
/// 跳跃 战斗模型状态
/// </summary>
public class FighterStateJump : FighterState
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public FighterStateJump(Fighter fighter) : base(fighter, FighterStateType.Jump, false) 
	{
		mAnimState = FighterAnimatorHash.StateJump;
	}
	/// <summary>
	/// 状态创建器
	/// </summary>
	public static FighterState Creator(Fighter fighter) { return new FighterStateJump(fighter); }

	private const float jump_speed_x = 10;//跳跃速度X轴
	private const float jump_gravity = 10;//跳跃重力

	private Vector3 mTargetPosition;
	private float mPredictTime;

	private float mTime;
	private float mSpeedY;

	/// <summary>
	/// 当进入状态
	/// </summary>
	public override void OnEnter(FighterStateType fromState, object param)
	{
		this.mTargetPosition = (Vector3)param;
		mTime = 0;
		
		var offset = mTargetPosition - mFighter.Position;
		// Example: an offset of (20, 0, 0) gives 2 seconds horizontally.
		var predictTimeH = offset.SetY(0).magnitude / jump_speed_x;

		// Example: offset.y = 5 gives sqrt(10 / 10) = 1 second.
		var predictTimeV = Mathf.Sqrt(Mathf.Abs(2 * offset.y ) / jump_gravity);
		this.mPredictTime = Mathf.Max(predictTimeH, predictTimeV);

		if (mPredictTime > 0.01f)
		{
			// 5 is half of jump_gravity, so vy·t − 5t² equals offset.y at the predicted time.
			// Example: offset.y 0 and t 2 give vy 10, which rises and returns to the start height
			// at 2 seconds. At 0.01 or below the speed is not recomputed, and the first frame at
			// least that long snaps to the target.
			this.mSpeedY = offset.y / mPredictTime + 5 * mPredictTime;
		}
	}
	/// <summary>
	/// 一帧更新一次
	/// </summary>
	public override void Update(float deltaTime)
	{
		this.mTime += deltaTime;
		//和精确的时间相比同时乘以10000 带入的误差小
		if ((int)(this.mTime * 10000) >= (int)(mPredictTime * 10000))
		{
			mFighter.SetPosition(mTargetPosition);
			mStateData.ChangeState(mStateData.GetIdleNext());
		}
		else
		{
			Vector3 pos = mFighter.Position;
			// Moves only in the horizontal plane, keeping the current height. The vertical speed
			// is added on the next line.
			pos = Vector3.MoveTowards(pos, mTargetPosition.SetY(pos.y), jump_speed_x * deltaTime);
			pos = pos.SetY(pos.y + mSpeedY * deltaTime);
			mFighter.SetPosition(pos);
			this.mSpeedY -= jump_gravity * deltaTime;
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
	}
	/// <summary>
	/// 你触发状态事件,获得下一个状态
	/// </summary>
	public override FighterStateType GetTriggerNextState(FighterStateTriggerType triggerType, int checkVal = 0)
	{
		switch (triggerType)
		{
		case FighterStateTriggerType.BeHit:
			{
				return checkVal >= 5 ? FighterStateType.SBeHit : FighterStateType.None;
			}
		}
		return FighterStateType.None;
	}
}
