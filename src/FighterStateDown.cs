/// <summary>
/// 战斗模型状态倒地
/// </summary>
public class FighterStateDown : FighterState
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public FighterStateDown(Fighter fighter) : base(fighter, FighterStateType.Down, false) 
	{
		mAnimState = FighterAnimatorHash.StateDown;
	}
	/// <summary>
	/// 状态创建器
	/// </summary>
	public static FighterState Creator(Fighter fighter) { return new FighterStateDown(fighter); }

	/// <summary>
	/// 当进入状态
	/// </summary>
	public override void OnEnter(FighterStateType fromState, object param){}

	/// <summary>
	/// 一帧更新一次
	/// </summary>
	public override void Update(float deltaTime)
	{
		// The fall is driven only by passive movement. The exit comes from OnDataChanged.
		this.mFighter.PassiveMove.Update(deltaTime);
	}
	/// <summary>
	/// 当FigtherStateData数据发生改变
	/// </summary>
	public override void OnDataChanged()
	{
		// Checks run in priority order: stark first, then death, then landing.
		if (mStateData.IsStark)
		{//眩晕
			mStateData.ChangeState(FighterStateType.Stark);
		}
		else if (!mStateData.IsAlive)
		{//死亡
			mStateData.ChangeState(FighterStateType.BeHitDown);
		}
		else if (mStateData.IsGround)
		{//状态切换
			// A living fighter that lands lies down in DownIdle.
			mStateData.ChangeState(FighterStateType.DownIdle);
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
				// A check of 2 or more knocks the falling fighter into SBeHit.
				return checkVal > 1 ? FighterStateType.SBeHit : FighterStateType.None;
			}
		}
		return FighterStateType.None;
	}
}
