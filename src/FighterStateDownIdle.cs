/// <summary>
/// 战斗状态 倒地待起
/// </summary>
public class FighterStateDownIdle : FighterState
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public FighterStateDownIdle(Fighter fighter) : base(fighter, FighterStateType.DownIdle, false) 
	{
		mAnimState = FighterAnimatorHash.StateDownIdle;
	}
	/// <summary>
	/// 状态创建器
	/// </summary>
	public static FighterState Creator(Fighter fighter) { return new FighterStateDownIdle(fighter); }

	/// <summary>
	/// Seconds the fighter lies down before it gets up.
	/// </summary>
	private const float state_end_time = 0.5f;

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
		if (mStateTime > state_end_time)
		{
			// Fires on the first frame where the time exceeds 0.5 seconds.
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
				// Only checks of 5 or more interrupt. They give a grounded BeHit, not SBeHit.
				return checkVal >= 5 ? FighterStateType.BeHit : FighterStateType.None;
			}
		}
		return FighterStateType.None;
	}
}
