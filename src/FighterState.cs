/*
 * Base class for one fighter's combat states, plus a static factory that builds them. On its first
 * call, Create fills a table that maps each state type to a creator delegate and initialises the
 * animator hashes. It then returns the cached instance for a fighter registered through
 * RegistCacheFighterState, or builds a fresh instance on every call. Subclasses store an animator
 * state hash in mAnimState. PlayAnimState and CheckAnimState play that hash, fetching the Animator
 * from the fighter's controller if it was missing at construction. States move between each other
 * by calling ChangeState on the shared FighterStateData.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class FighterState
{
	/// <summary>
	/// 状态创建器
	/// </summary>
	static Dictionary<FighterStateType, FighterStateCreator> creators;
	/// <summary>
	/// 已缓存的战斗模型的状态
	/// </summary>
	static Dictionary<Fighter, Dictionary<FighterStateType, FighterState>> cached_fighter_states;


	/// <summary>
	/// 注册缓存的战斗模型状态
	/// </summary>
	public static void RegistCacheFighterState(Fighter fighter)
	{
		// The cache dictionary is created by the first registration.
		if (cached_fighter_states == null)
		{
			cached_fighter_states = new Dictionary<Fighter, Dictionary<FighterStateType, FighterState>>();
		}

		// Registering the same fighter twice without unregistering makes Dictionary.Add throw an
		// ArgumentException.
		cached_fighter_states.Add(fighter, new Dictionary<FighterStateType, FighterState>());
	}
	/// <summary>
	/// 注销缓存的战斗模型
	/// </summary>
	public static void UnregistCacheFighterState(Fighter fighter)
	{
		// Unregistering an unknown fighter, or unregistering before any registration, does
		// nothing.
		if (cached_fighter_states != null && cached_fighter_states.ContainsKey(fighter))
		{
			cached_fighter_states.Remove(fighter);
		}
	}
	/// <summary>
	/// 创建一个FighterState
	/// </summary>
	public static FighterState Create(Fighter fighter, FighterStateType state)
	{
		if (creators == null)
		{
			// This runs before any creator is invoked, so FighterAnimatorHash.Init has set the
			// hash values before the state constructors read them.
			RegisterCreators();
		}

		// Only registered fighters reuse instances. Unregistered fighters get a new object on
		// every call, so their timers and parameters never carry over.
		bool cached = cached_fighter_states != null && cached_fighter_states.ContainsKey(fighter);
		//0 这个对象是否有状态缓存
		if (cached && cached_fighter_states[fighter].ContainsKey(state))
		{//1 如果缓存中存在这个状态
			// The same instance is returned on every entry, so each OnEnter must reset its own
			// per-entry fields.
			return cached_fighter_states[fighter][state];
		}
		else if (creators.ContainsKey(state))
		{ //2不存在会建一个新的
			FighterState newState = creators[state](fighter);
			if (cached)
			{//3 缓存这个状态
				cached_fighter_states[fighter].Add(state, newState);
			}
			return newState;
		}
		// A type with no creator yields null, and callers must handle it.
		return null;
	}

	/// <summary>
	/// 注册创建器
	/// </summary>
	static void RegisterCreators()
	{
		// Each state type may be added only once, because a duplicate key throws.
		creators = new Dictionary<FighterStateType, FighterStateCreator>();
		//普通状态
		creators.Add(FighterStateType.Idle, FighterStateIdle.Creator);
		creators.Add(FighterStateType.Attack, FighterStateAttack.Creator);
		creators.Add(FighterStateType.BeHit, FighterStateBeHit.Creator);
		creators.Add(FighterStateType.SBeHit, FighterStateSBeHit.Creator);
		creators.Add(FighterStateType.Die, FighterStateDie.Creator);
		//倒地状态
		creators.Add(FighterStateType.Down, FighterStateDown.Creator);
		creators.Add(FighterStateType.DownIdle, FighterStateDownIdle.Creator);
		creators.Add(FighterStateType.BeHitDown, FighterStateBeHitDown.Creator);
		creators.Add(FighterStateType.Resurrection, FighterStateResurrection.Creator);
		//被控制状态
		creators.Add(FighterStateType.Vertigo, FighterStateVertigo.Creator);
		creators.Add(FighterStateType.Stark, FighterStateStark.Creator);
		//其他状态
		creators.Add(FighterStateType.Run, FighterStateRun.Creator);
		creators.Add(FighterStateType.Jump, FighterStateJump.Creator);
		creators.Add(FighterStateType.Victory, FighterStateVictory.Creator);
		//死亡飞行
		creators.Add(FighterStateType.DieFly, FighterStateDieFly.Creator);
		
		//初始化状态的动画HASH值
		FighterAnimatorHash.Init();
	}

	/// <summary>
	/// 状态类型
	/// </summary>
	protected FighterStateType mState;
	/// <summary>
	/// 获取状态类型
	/// </summary>
	public FighterStateType State { get { return mState; } }

	/// <summary>
	/// 战斗模型[拥有这个状态]
	/// </summary>
	protected Fighter mFighter;
	/// <summary>
	/// 战斗模型状态数据
	/// </summary>
	protected FighterStateData mStateData;

	/// <summary>
	/// 状态是否能重复叠加
	/// </summary>
	public bool Reentrant { get; private set; }

	/* public 方法 */
	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="fighter">FighterState所属的Fighter</param>
	/// <param name="state">当前状态标识</param>
	/// <param name="reentrant">是否可重复叠加</param>
	protected FighterState(Fighter fighter, FighterStateType state, bool reentrant = false)
	{
		this.mFighter = fighter;
		this.mState = state;
		this.Reentrant = reentrant;

		// The state data reference is captured once, here, and all later transitions go through
		// it.
		this.mStateData = fighter.StateData;

		if (mFighter.Ctrl != null)
		{
			// If Ctrl is null now, mAnimator stays null and the play and check methods retry the
			// lookup later.
			this.mAnimator = mFighter.Ctrl.Animator;
		}

		// Zero means "no animation", and PlayAnimState skips playback for it. Subclasses overwrite
		// it in their constructor or in OnEnter.
		this.mAnimState = 0;
	}
	/// <summary>
	/// 进入状态
	/// </summary>
	/// <param name="fromState">前一个状态</param>
	/// <param name="param">外部参数</param>
	public abstract void OnEnter(FighterStateType fromState, object param);
	/// <summary>
	/// 离开状态
	/// </summary>
	public virtual void OnLeave() {}
	/// <summary>
	/// 每帧更新一次
	/// </summary>
	/// <param name="deltaTime">Delta Time</param>
	public virtual void Update(float deltaTime) {}
	/// <summary>
	/// 当FigtherStateData数据发生改变
	/// </summary>
	public abstract void OnDataChanged();
	/// <summary>
	/// 你触发状态事件,获得下一个状态
	/// </summary>
	/// <param name="triggerType">触发的状态事件</param>
	/// <returns>Next State</returns>
	public abstract FighterStateType GetTriggerNextState(FighterStateTriggerType triggerType, int checkVal = 0);

	/* 动画接口 */
	protected virtual int AnimState { get { return mAnimState; } }
	/// <summary>
	/// This is the animator state hash passed to PlayInFixedTime.
	/// </summary>
	protected int mAnimState;
	/// <summary>
	/// 动画组件是否有效
	/// </summary>
	public bool IsAnimValid { get { return mAnimator != null; } }
	/// <summary>
	/// 获得动画的进度
	/// </summary>
	public float AnimNormalizeTime
	{
		// Returns -1 when the fighter is invisible or has no animator, so that value never reads
		// as real progress.
		get { return mFighter.IsVisible && mAnimator != null ? mAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime : -1; }
	}
	/// <summary>
	/// 播放动画状态
	/// </summary>
	public void PlayAnimState()
	{
		// Reads the virtual AnimState, so a subclass's override is honoured (Idle swaps in a drunk
		// variant).
		if (AnimState == 0)
		{
			return;
		}

		if (mAnimator == null)
		{
			if (mFighter.Ctrl != null)
			{
				this.mAnimator = mFighter.Ctrl.Animator;
			}

			if (mAnimator == null)
			{
				return;
			}
		}

		mAnimator.PlayInFixedTime(AnimState);
	}
	/// <summary>
	/// 检查动画状态
	/// </summary>
	/// <returns>是当前状态则返回true,其余情况返回false</returns>
	public bool CheckAnimState()
	{
		if (AnimState == 0)
		{
			return false;
		}

		if (mAnimator == null)
		{
			if (mFighter.Ctrl != null)
			{
				this.mAnimator = mFighter.Ctrl.Animator;
			}

			if (mAnimator == null)
			{
				return false;
			}
		}

		// Compares against layer 0's short name hash. On a mismatch the state is restarted and
		// false is returned, so a per-frame caller sees true only once the animator is really in
		// this state.
		if (mAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash != AnimState)
		{
			mAnimator.PlayInFixedTime(AnimState);
			return false;
		}

		return true;
	}

	/* 动画Bug Hack处理*/
	Animator mAnimator;
}
