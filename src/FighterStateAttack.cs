/*
 * Attack state, entered with an attack number from 1 to 6. It takes the skill at index number
 * minus 1, plays the matching attack animation, and returns to the idle-next state once the skill
 * reports a normal end, or at once when there is no skill. Attack 6 also shows a rage face and
 * ignores data changes. The trigger rules decide whether a stronger attack or a hit interrupts.
 */
using UnityEngine;

/// <summary>
/// 攻击几状态类
/// </summary>
public class FighterStateAttack : FighterState 
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public FighterStateAttack(Fighter fighter) : base(fighter, FighterStateType.Attack, true) { }
	/// <summary>
	/// 创建器
	/// </summary>
	public static FighterState Creator(Fighter fighter) { return new FighterStateAttack(fighter); }

	/// <summary>
	/// 攻击编号 1 ~ 6
	/// </summary>
	private int mAttackInt;
	/// <summary>
	/// 进入状态的技能
	/// </summary>
	private BaseSkill mSkill;
	/// <summary>
	/// 正在执行的技能
	/// </summary>
	public BaseSkill Skill { get { return mSkill; } }
	/// <summary>
	/// 当进入状态
	/// </summary>
	public override void OnEnter(FighterStateType fromState, object param)
	{
		// The param must be a boxed int, or the unboxing throws InvalidCastException.
		this.mAttackInt = (int)param;
		// Reset first, so a number outside 1–6 leaves 0 and PlayAnimState plays nothing.
		this.mAnimState = 0;
		var idx = mAttackInt - 1;

		// For example, attack 3 selects index 2. If the index is out of range, mSkill keeps its
		// current value, which OnLeave sets to null.
		if (mFighter.FightSkills != null && idx >= 0 && idx < mFighter.FightSkills.Length){
			this.mSkill = mFighter.FightSkills[idx];
		}

		if (mSkill != null)
		{
			mStateData.SkillStateData.OnEnter(mSkill);
			//不同攻击编号的攻击Animation不一样
		}

		switch (mAttackInt)
		{
		case 1:{ mAnimState = FighterAnimatorHash.StateAttack1; } break;
		case 2:{ mAnimState = FighterAnimatorHash.StateAttack2; } break;
		case 3:{ mAnimState = FighterAnimatorHash.StateAttack3; } break;
		case 4:{ mAnimState = FighterAnimatorHash.StateAttack4; } break;
		case 5:{ mAnimState = FighterAnimatorHash.StateAttack5; } break;
		case 6:
			{
				mAnimState = FighterAnimatorHash.StateAttack6;
				if (mFighter.Ctrl != null)
				{
					mFighter.Ctrl.SetFaceLook(AvatarFaceLook.FaceLook_Rage);
				}
			} break;
		}
	}
	/// <summary>
	/// 一帧更新一次
	/// </summary>
	public override void Update(float deltaTime) 
	{
		if (mSkill != null)
		{
			// The no-skill branch below leaves on the very first Update.
			if (mStateData.SkillStateData.IsNormalEnd)
			{//普通状态技能处理
				mStateData.ChangeState(mStateData.GetIdleNext());
			}
		}
		else
		{
			mStateData.ChangeState(mStateData.GetIdleNext());
		}
	}
	/// <summary>
	/// 当离开状态
	/// </summary>
	public override void OnLeave()
	{
		if (mSkill != null) 
		{
			// Pairs with the skill state OnEnter call, which only ran when a skill was found.
			mStateData.SkillStateData.OnLeave();
			mSkill = null;
		}
	}
	/// <summary>
	/// 当FigtherStateData数据发生改变
	/// </summary>
	public override void OnDataChanged()
	{
		// Attack 6 is not interrupted by stark, death or vertigo.
		if (mAttackInt == 6)
		{
			return;
		}
		
		if (mStateData.IsStark)
		{//眩晕
			mStateData.ChangeState(FighterStateType.Stark);
		}
		else if (!mStateData.IsAlive)
		{//死亡
			// A fighter who dies on the ground goes to Die; one who dies in the air goes to
			// BeHitDown.
			mStateData.ChangeState(mStateData.IsGround ? FighterStateType.Die :	FighterStateType.BeHitDown);
		}
		else if (mStateData.IsVertigo)
		{
			mStateData.ChangeState(mStateData.IsGround ? FighterStateType.Vertigo : FighterStateType.BeHitDown);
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
			{//如果检测值大于当前攻击值,则变更状态，否则无状态变更
				// Example: current 3 and check 5 gives Attack. Current 5 and check 5 gives None,
				// because the check is not greater. Current 3 and check 4 gives None, because the
				// check is below 5.
				return checkVal > mAttackInt && checkVal >= 5 ? FighterStateType.Attack : FighterStateType.None;
			}
		case FighterStateTriggerType.BeHit:
			{//1、当攻击小于5轻招时,检测值大于1时状态切换 2、当前攻击为5重招时, 在地上时检测值大于6 、在空中时检测值大于5 则状态切换
				// Example: during attack 2, a hit with check 2 gives BeHit on the ground or SBeHit
				// in the air. Attack 5 needs a check of at least 7 on the ground or at least 6 in
				// the air. Attack 6 always gives None.
				return (mAttackInt < 5 && checkVal > 1) || (mAttackInt == 5 && (mStateData.IsGround ? checkVal > 6 : checkVal > 5)) ? 
					(mStateData.IsGround ? FighterStateType.BeHit : FighterStateType.SBeHit) : FighterStateType.None;
			}
		}
		return FighterStateType.None;
	}
}
