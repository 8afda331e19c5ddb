/// <summary>
/// 战斗模型状态 [空闲]
/// </summary>
public class FighterStateIdle : FighterState
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public FighterStateIdle(Fighter fighter) : base(fighter, FighterStateType.Idle, false) 
	{
		// This is the base idle hash; the AnimState getter may replace it.
		mAnimState = FighterAnimatorHash.StateIdle;
	}
	/// <summary>
	/// 状态构造器
	/// </summary>
	public static FighterState Creator(Fighter fighter) { return new FighterStateIdle(fighter); }

	/// <summary>
	/// 获取当前动画状态(是否有Buff导致的不同的空闲状态)
	/// </summary>
	protected override int AnimState
	{
		get
		{
			// Evaluated every time AnimState is read, so gaining or losing the Drunk buff changes
			// the next PlayAnimState.
			return mFighter != null && mFighter.HaveBuffFunction(Buff_Function_Type.Drunk) ? FighterAnimatorHash.StateDrunk : mAnimState;
		}
	}

	/// <summary>
	/// 当进入状态
	/// </summary>
	public override void OnEnter(FighterStateType fromState, object param)
	{
		if (mFighter.Ctrl != null)
		{
			mFighter.Ctrl.SetFaceLook(AvatarFaceLook.FaceLook_FightIdle);
		}
	}
	/// <summary>
	/// 当FigtherStateData数据发生改变
	/// </summary>
	public override void OnDataChanged()
	{
		// Checks run in priority order: stark, death, vertigo, then leaving the ground. For death
		// and vertigo, the ground flag picks the grounded state or BeHitDown.
		if (mStateData.IsStark)
		{//眩晕
			mStateData.ChangeState(FighterStateType.Stark);
		}
		else if (!mStateData.IsAlive)
		{//死亡
			mStateData.ChangeState(mStateData.IsGround ? FighterStateType.Die : FighterStateType.BeHitDown);
		}
		else if (mStateData.IsVertigo)
		{//眩晕状态
			mStateData.ChangeState(mStateData.IsGround ? FighterStateType.Vertigo : FighterStateType.BeHitDown);
		}
		else if (!mStateData.IsGround)
		{//不在地上
			// A living fighter off the ground with no control effect starts falling in Down.
			mStateData.ChangeState(FighterStateType.Down);
		}
	}
	/// <summary>
	/// 你触发状态事件,获得下一个状态
	/// </summary>
	public override FighterStateType GetTriggerNextState(FighterStateTriggerType triggerType, int checkVal = 0)
	{
		switch(triggerType)
		{
		case FighterStateTriggerType.Attack:
			{
				// From idle, an attack is always accepted whatever the check value. Jump, Run and
				// Victory are accepted the same way.
				return FighterStateType.Attack;
			}
		case FighterStateTriggerType.BeHit:
			{
				// Light hits with a check of 0 or 1 leave idle untouched.
				return checkVal > 1 ? FighterStateType.BeHit : FighterStateType.None;
			}
		case FighterStateTriggerType.Jump:
			{
				return FighterStateType.Jump;
			}
		case FighterStateTriggerType.Run:
			{
				return FighterStateType.Run;
			}
		case FighterStateTriggerType.Victory:
			{
				return FighterStateType.Victory;
			}
		}
		return FighterStateType.None;
	}
}
