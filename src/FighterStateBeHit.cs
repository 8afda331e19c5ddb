using UnityEngine;

/// <summary>
/// 被击打 战斗模型的状态参数
/// </summary>
public struct FighterStateBeHitParam
{
	/// <summary>
	/// 等级值
	/// </summary>
	public int     hitLevel;
	/// <summary>
	/// 强度值
	/// </summary>
	public Vector3 hitStrength;
	/// <summary>
	/// 僵直时间
	/// </summary>
	public float   stiffTime;
	/// <summary>
	/// 悬空时间
	/// </summary>
	public float   hoverTime;

	/// <summary>
	/// Every hit stuns for at least 0.2 seconds, even with a shorter or negative stiff time.
	/// </summary>
	public const float min_stiff_time = 0.2f;

	/// <summary>
	/// 战斗模型的状态参数
	/// </summary>
	/// <param name="level">等级值</param>
	/// <param name="strength">强度值</param>
	/// <param name="stiff">僵直时间</param>
	/// <param name="hover">悬空时间</param>
	public FighterStateBeHitParam(int level, Vector3 strength , float stiff, float hover)
	{
		this.hitLevel = level;
		this.hitStrength = strength;
		this.stiffTime   = stiff;
		this.hoverTime   = hover;

		// The clamp applies to the struct field, so default(FighterStateBeHitParam) bypasses it
		// with 0.
		if (stiffTime < min_stiff_time)
		{
			stiffTime = min_stiff_time;
		}

	}
}

/// <summary>
/// 战斗模型状态 [被击打] 类
/// </summary>
public class FighterStateBeHit : FighterState
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public FighterStateBeHit(Fighter fighter) : base(fighter, FighterStateType.BeHit, true)
	{
		mAnimState = FighterAnimatorHash.StateBeHit1;
	}
	/// <summary>
	/// 状态创建器
	/// </summary>
	public static FighterState Creator(Fighter fighter) { return new FighterStateBeHit(fighter); }

	/// <summary>
	/// 状态参数
	/// </summary>
	private FighterStateBeHitParam mParam;
	
	/// <summary>
	/// 当进入状态
	/// </summary>
	public override void OnEnter(FighterStateType fromState, object param)
	{
		mParam = (FighterStateBeHitParam)param;
		// Stiff time only grows, so a weaker hit never shortens a longer stun already in place.
		if (mStateData.StiffTime < mParam.stiffTime)
		{
			mStateData.StiffTime = mParam.stiffTime;
		}

		// The param must be a FighterStateBeHitParam; the cast throws on anything else.
		this.mFighter.PassiveMove.BeHitMove(mParam.hitStrength, mParam.hoverTime, true, true);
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
		this.mFighter.PassiveMove.Update(deltaTime);
		// Stiff time drops each frame and ends the state through OnDataChanged once IsStiff is
		// false.
		this.mStateData.StiffTime -= deltaTime;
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
		else if (!mStateData.IsGround)
		{//不在地上
			mStateData.ChangeState(FighterStateType.SBeHit);
		}
		else if (!mStateData.IsStiff)
		{//僵直结束
			mStateData.ChangeState(mStateData.GetIdleNext());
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
			{//轻招判定[0,1] 重招判定[0,6] 强招判定[7,∞)
				// A light attack breaks in below hit level 3, attack 5 below 7, and any attack
				// above 5 always breaks in.
				return (
					(checkVal < 5 && mParam.hitLevel < 3) ||
					(checkVal == 5 && mParam.hitLevel < 7) || 
					(checkVal > 5)) ? FighterStateType.Attack : FighterStateType.None;
			}
		case FighterStateTriggerType.BeHit:
			{//哪种招式都生效
				// Being hit again restarts this state, which is allowed because it is reentrant.
				return FighterStateType.BeHit;
			}
		}
		return FighterStateType.None;
	}
}
