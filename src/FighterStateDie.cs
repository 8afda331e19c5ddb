/// <summary>
/// 死亡 [战斗模型状态]
/// </summary>
public class FighterStateDie : FighterState
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public FighterStateDie(Fighter fighter) : base(fighter, FighterStateType.Die, false) 
	{
		mAnimState = FighterAnimatorHash.StateDie;
	}
	/// <summary>
	/// 状态创建器
	/// </summary>
	public static FighterState Creator(Fighter fighter) { return new FighterStateDie(fighter); }

	/// <summary>
	/// 当进入状态
	/// </summary>
	public override void OnEnter(FighterStateType fromState, object param)
	{
		// Reset on each entry. Update only adds to it while the fighter is dead.
		mStateData.DyingTime = 0;
		if (mFighter.Ctrl != null)
		{
			mFighter.Ctrl.SetFaceLook(AvatarFaceLook.FaceLook_Hurt);
		}
	}
	/// <summary>
	/// 一帧更新一次
	/// </summary>
	public override void Update(float deltaTime)
	{
		// While the fighter is alive the timer stops, and OnDataChanged moves the fighter to
		// Resurrection.
		if (mStateData.IsAlive)
		{//当战斗模型活的时候不做处理
			return;
		}

		mStateData.DyingTime += deltaTime;
		//可以显示死亡动画一段时间
		if (mStateData.DyingTime > 4 && mFighter.IsRealAlive == false && !mFighter.IsDisposed)
		{
			// After more than 4 seconds dead, the fighter is disposed. The IsDisposed check stops
			// a second disposal on later frames.
			mFighter.Dispose(false);
		}
	}
	/// <summary>
	/// 当FigtherStateData数据发生改变
	/// </summary>
	public override void OnDataChanged()
	{
		if (mStateData.IsAlive)
		{//战斗模型复活
			mStateData.ChangeState(FighterStateType.Resurrection);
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
			{//任何招式超过轻招都有效
				// A check of 2 or more gives SBeHit; 0 or 1 is ignored.
				return checkVal > 1 ? FighterStateType.SBeHit : FighterStateType.None;
			}
		}
		return FighterStateType.None;
	}
}
