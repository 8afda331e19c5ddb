/// <summary>
/// 被击倒 战斗模型状态 [倒地]
/// </summary>
public class FighterStateBeHitDown : FighterState
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public FighterStateBeHitDown(Fighter fighter) : base(fighter, FighterStateType.BeHitDown, false) 
	{
		mAnimState = FighterAnimatorHash.StateBeHitDown;
	}
	/// <summary>
	/// 状态创建器
	/// </summary>
	public static FighterState Creator(Fighter fighter) { return new FighterStateBeHitDown(fighter); }

	/// <summary>
	/// Seconds the fighter spends in this state before landing is checked.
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
		this.mFighter.PassiveMove.Update(deltaTime);

		mStateTime+= deltaTime;
		// The time must exceed 0.5 seconds; exactly 0.5 does not end the state.
		if (mStateTime > state_end_time)
		{
			if (mStateData.IsGround)
			{ //在地上
				// On landing, a fighter still alive gets up through Resurrection; otherwise it
				// goes to Die.
				mStateData.ChangeState(mStateData.IsAlive ? FighterStateType.Resurrection : FighterStateType.Die);
			}
			else if((this.mFighter.TeamSide == 1) && !IsSoloMode && 
				(!mFighter.IsRealAlive) && mFighter.PassiveMove.PositionHeight > 1.5f)
			{
				// Only a side-1 fighter outside solo mode, not really alive and higher than 1.5,
				// flies off. Any other airborne case stays here and is rechecked every frame.
				mStateData.ChangeState(FighterStateType.DieFly);
			}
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
			{//所有招式都有效
				// Any hit gives SBeHit, whatever the check value.
				return FighterStateType.SBeHit;
			}
		}
		return FighterStateType.None;
	}

	private bool IsSoloMode
	{
		get
		{
			// Solo mode means the fighter manager has a SoloFighter.
			return this.mFighter.FighterMgr.SoloFighter != null; 
		}
	}
}
