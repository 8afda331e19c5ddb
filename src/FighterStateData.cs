/*
 * Holds one fighter's combat state: life, mana, rage, ground contact and timed conditions, plus
 * the current FighterState and the skill-state and buff managers it creates. Setters for values
 * that states react to call the current state's OnDataChanged. If no state exists, or ChangeState
 * is running, they set IsStateDirty instead, and ValidateDirtyState replays one notification
 * during the next Update. Update runs in a fixed order: timers, animation check, dirty flush,
 * state, skills, buffs. Death flows from Life or IsUnead through IsAlive into OnDie, and Relive
 * reverses it.
 */
using System;
using UnityEngine;

public class FighterStateData
{
    private Fighter mFighter;
    private int mLife;
    private int mMana;
    private int mRage;
    private float mStarkTime = 0f;
    private float mVertigoTime = 0f;
    private float mDyingTime = 0f;
    private float mStiffTime = 0f;
    private float mAnimTime = 0f;
    private float mUnbeatableTime = 0f;
    /// <summary>
    /// Set to Time.time only when a BeHit trigger actually causes a transition. It stays 0 until
    /// then, so before the first such hit TimeFromLastBeHit counts from game start.
    /// </summary>
    private float mLastBeHitTime;
    private bool mIsUnead;
    private bool mIsAlive;
    /// <summary>
    /// Reset to 0 by ChangeState and incremented at the start of each Update.
    /// </summary>
    private int mStateFrame = 0;

    private bool mIsGround = true;
    private FighterState mState;
    private FighterSkillStateData mSkillStateData = null;
    private FighterBuffManager mBuffMgr = null;
    /// <summary>
    /// True only while ChangeState runs. While it is set, setters mark the state dirty instead of
    /// calling OnDataChanged, so the leaving or entering state cannot start a nested transition.
    /// </summary>
    private bool mIgnoreStateDataChange = false;

    public FighterStateData(Fighter fighter)
    {
        mFighter = fighter;
        mSkillStateData = new FighterSkillStateData(fighter);
        mBuffMgr = new FighterBuffManager(fighter);
    }

    public bool IsDisposed { get; private set; }

    public FighterState State
    {
        get
        {
            return mState;
        }
    }

    public FighterStateType StateId
    {
        get
        {
            return mState == null ? FighterStateType.None : mState.State;
        }
    }

    public FighterSkillStateData SkillStateData
    {
        get
        {
            return mSkillStateData;
        }
    }

    public FighterBuffManager BuffMgr
    {
        get
        {
            return mBuffMgr;
        }
    }

    public BaseSkill CurrentSkill
    {
        get
        {
            return mSkillStateData.Skill;
        }
    }

    public int ReliveCount { get; private set; }

    /// <summary>
    /// Set when a watched value changes while no state exists or during ChangeState.
    /// ValidateDirtyState clears it after one OnDataChanged call, however many changes were
    /// deferred.
    /// </summary>
    public bool IsStateDirty
    {
        get;
        private set;
    }

    #region Attributes

    public int Life
    {
        get
        {
            return mLife; 
        }
        set
        {
            // IsFixLife blocks every write, including damage, Relive and the clamp to zero.
            if(IsFixLife)
            {
                return;
            }

            // Negative values clamp to 0. For example, Life = -15 stores 0, which turns IsAlive
            // false unless IsUnead is set, and that runs OnDie.
            int newLife = Mathf.Max(value, 0);
            if(mLife != newLife)
            {
                int oldLife = mLife;
                mLife = newLife;
                if(mFighter.Ctrl != null)
                {
                    mFighter.Ctrl.OnLifeChanged();
                }
                IsAlive = mLife > 0 || mIsUnead;
                // Buffs hear about life changes only while the fighter stays alive. A fatal change
                // skips them and goes through OnDie instead.
                if (IsAlive)
                {
                    mFighter.BuffMgr.OnLifeChanged(oldLife, mLife);
                }
            }
        }
    }

    public bool IsFixLife
    {
        get;
        set;
    }

    public bool IsUnead
    {
        get
        {
            return mIsUnead;
        }
        set
        {
            if(mIsUnead != value)
            {
                mIsUnead = value;
                // Undead keeps a fighter alive at zero life. Clearing it while life is 0 turns
                // IsAlive false and runs OnDie.
                IsAlive = mLife > 0 || mIsUnead;
            }
        }
    }

    public bool IsAlive
    {
        get
        {
            return mIsAlive;
        }
        // Only Life and IsUnead change this value. The state is notified before OnDie runs, so it
        // sees the death before buffs are cleared.
        private set
        {
            if (mIsAlive != value)
            {
                mIsAlive = value;
                if (mState != null && !mIgnoreStateDataChange)
                {
                    mState.OnDataChanged();
                }
                else
                {
                    IsStateDirty = true;
                }
                if (!IsAlive)
                {
                    OnDie();
                }
            }
        }
    }
    
    public int Mana
    {
        get 
        { 
            return mMana;
        }
        set
        {
            if (IsFixMana)
            {
                return;
            }
            int newMana = Mathf.Max(value, 0);
            if(mMana != newMana)
            {
                mMana = newMana;
                if(mFighter.Ctrl != null)
                {
                    mFighter.Ctrl.OnManaChanged();
                }
            }
        }
    }

    public bool IsFixMana
    {
        get;
        set;
    }

    public int Rage
    {
        get
        {
            return mRage;
        }
        set
        {
            if (IsFixRage)
            {
                return;
            }
            int newRage = Mathf.Max(value, 0);
            if (mRage != newRage)
            {
                // The controller receives the signed change. Going from 30 to 10 passes -20.
                int diff = newRage - mRage;
                mRage = newRage;
                if (mFighter.Ctrl != null)
                {
                    mFighter.Ctrl.OnRageChanged(diff);
                }
            }
        }
    }

    public bool IsFixRage
    {
        get;
        set;
    }

    public bool IsGround
    {
        get
        {
            return mIsGround;
        }
        set
        {
            if(mIsGround != value)
            {
                mIsGround = value;
                if (mState != null && !mIgnoreStateDataChange)
                {
                    mState.OnDataChanged();
                }
                else
                {
                    IsStateDirty = true;
                }
            }
        }
    }

    public float StarkTime
    {
        get
        {
            return mStarkTime;
        }
        set
        {
            // The epsilon test skips notification when a write leaves the value effectively
            // unchanged. StiffTime, VertigoTime and DyingTime use the same pattern.
            if(Math.Abs(mStarkTime - value) > Mathf.Epsilon)
            {
                mStarkTime = value;
                if (mState != null && !mIgnoreStateDataChange)
                {
                    mState.OnDataChanged();
                }
                else
                {
                    IsStateDirty = true;
                }
            }
        }
    }

    public bool IsStark
    {
        get
        {
            return mStarkTime > 0f;
        }
    }

    /// <summary>
    /// Counted down by Update and refreshed by SyncBuffTime. Like CharmedTime and ConfusedTime, it
    /// keeps going below zero, and only a positive value counts as active.
    /// </summary>
    public float SilenceTime { get; private set; }

    public bool IsSilence
    {
        get
        {
            return SilenceTime > 0f;
        }
    }

    public float CharmedTime { get; private set; }

    public bool IsCharmed
    {
        get
        {
            return CharmedTime > 0f;
        }
    }

    public float ConfusedTime { get; private set; }

    public bool IsConfused
    {
        get
        {
            return ConfusedTime > 0f;
        }
    }

    public float StiffTime
    {
        get
        {
            return mStiffTime;
        }
        set
        {
            if(Math.Abs(mStiffTime - value) > Mathf.Epsilon)
            {
                mStiffTime = value;
                if (mState != null && !mIgnoreStateDataChange)
                {
                    mState.OnDataChanged();
                }
                else
                {
                    IsStateDirty = true;
                }
            }
        }
    }

    public bool IsStiff
    {
        get
        {
            return StiffTime > 0f;
        }
    }

    public float VertigoTime
    {
        get
        {
            return mVertigoTime; 
        }
        private set
        {
            if(Math.Abs(mVertigoTime - value) > Mathf.Epsilon)
            {
                mVertigoTime = value;
                if (mState != null && !mIgnoreStateDataChange)
                {
                    mState.OnDataChanged();
                }
                else
                {
                    IsStateDirty = true;
                }
            }
        }
    }

    public bool IsVertigo
    {
        get
        {
            return mVertigoTime > 0f;
        }
    }

    public float DyingTime
    {
        get
        {
            return mDyingTime; 
        }
        set
        {
            if(Math.Abs(mDyingTime - value) > Mathf.Epsilon)
            {
                mDyingTime = value;
                if (mState != null && !mIgnoreStateDataChange)
                {
                    mState.OnDataChanged();
                }
                else
                {
                    IsStateDirty = true;
                }
            }
        }
    }

    public float TimeFromLastBeHit
    {
        get
        {
            // mLastBeHitTime starts at 0, so before any BeHit transition this equals Time.time.
            return Time.time - mLastBeHitTime;
        }
    }

    public float CommonCd
    {
        get
        {
            return mSkillStateData.CommonCd;
        }
    }

    public float UnbeatableTime
    {
        get
        {
            return mUnbeatableTime;
        }
    }
    
    #endregion
    /// <summary>
    /// Priority is stark, then death, then vertigo, then idle. IsGround picks between the standing
    /// form and the falling form of each.
    /// </summary>
    public FighterStateType GetIdleNext()
    {
        if (IsStark)
        {
            return FighterStateType.Stark;
        }
        else if(!IsAlive)
        {
            return IsGround ? FighterStateType.Die : FighterStateType.BeHitDown;
        }
        else if(IsVertigo)
        {
            // A dizzy fighter that is in the air falls (BeHitDown) rather than Vertigo.
            return IsGround ? FighterStateType.Vertigo : FighterStateType.BeHitDown;
        }
        return IsGround ? FighterStateType.Idle : FighterStateType.Down;
    }

    /// <summary>
    /// Does nothing without a state. Otherwise it flushes notifications that setters deferred.
    /// </summary>
    public void ValidateDirtyState()
    {
        if(State != null && IsStateDirty)
        {
            State.OnDataChanged();
            IsStateDirty = false;
        }
    }

    public void Update(float deltaTime)
    {
        if (IsDisposed)
        {
            return;
        }
        mStateFrame += 1;

        // The unbeatable timer and the control timers below count down only while no solo fighter
        // is set. Otherwise they freeze.
        if (mFighter.FighterMgr.SoloFighter == null)
        {
            mUnbeatableTime -= deltaTime;
        }

        UpdateStateAnim(deltaTime);

        if (mFighter.FighterMgr.SoloFighter == null)
        {
            // VertigoTime changes by deltaTime on each such frame, so its setter notifies the
            // current state every frame, not only when vertigo ends.
            VertigoTime -= deltaTime;
            ConfusedTime -= deltaTime;
            CharmedTime -= deltaTime;
            SilenceTime -= deltaTime;
        }

        // Runs before the state's own Update, so a state created by the last ChangeState first
        // reacts to changes made during its enter or leave.
        ValidateDirtyState();
        
        if(mStateFrame > 0 && mState != null)
        {
            mState.Update(deltaTime);
        }

        if(mSkillStateData != null)
        {
            mSkillStateData.Update(deltaTime);
        }

        if(mBuffMgr != null)
        {
            mBuffMgr.Update(deltaTime);
        }
    }

    public void UpdateStateAnim(float deltaTime)
    {
        if (mState != null)
        {
            mState.CheckAnimState();
        }
        mAnimTime += deltaTime;
    }

    public void ChangeState(FighterStateType state, object param = null)
    {
        // A request for the current state is ignored unless that state is reentrant. With no
        // state, StateId is None, so a request for None is also ignored.
        if (StateId == state && (mState == null || !mState.Reentrant))
        {
            return;
        }
        FighterStateType oldState = StateId;
        mIgnoreStateDataChange = true;
        if (mState != null)
        {
            mState.OnLeave();
        }
        // If Create returns null, the fighter is left with no state. StateId then reports None,
        // and later data changes only set the dirty flag.
        mState = FighterState.Create(mFighter, state);
        if(mState != null)
        {
            mState.OnEnter(oldState, param);
            mState.PlayAnimState();
            // The frame and animation counters restart. Update(0f) gives the new state an
            // immediate tick before the next frame.
            mStateFrame = 0;
            mAnimTime = 0f;
            mState.Update(0f);
        }
        mIgnoreStateDataChange = false;
    }

    /// <summary>
    /// Returns true only when the current state maps the trigger to a state other than None.
    /// checkVal goes unchanged into that mapping.
    /// </summary>
    public bool ProcessTrigger(FighterStateTriggerType triggerType, object param = null, int checkVal = 0)
    {
        if (mState == null)
        {
            return false;
        }
        FighterStateType nextState = mState.GetTriggerNextState(triggerType, checkVal);
        if (nextState == FighterStateType.None)
        {
            return false;
        }
        if (triggerType == FighterStateTriggerType.BeHit)
        {
            mLastBeHitTime = Time.time;
        }
        ChangeState(nextState, param);
        return true;
    }

    public void StartUnbeatable(float time)
    {
        // Only extends the timer. With 1.5 s left, StartUnbeatable(1.0) leaves 1.5.
        if (mUnbeatableTime < time)
        {
            mUnbeatableTime = time;
        }
    }

    /// <summary>
    /// Copies the remaining buff durations into the timers. VertigoTime goes through its setter and
    /// may notify the state; the other three are plain stores.
    /// </summary>
    public void SyncBuffTime()
    {
        VertigoTime = mBuffMgr.GetBuffTime(Buff_Function_Type.UnAction);
        SilenceTime = mBuffMgr.GetBuffTime(Buff_Function_Type.SkillDisable);
        CharmedTime = mBuffMgr.GetBuffTime(Buff_Function_Type.Force_Target_Self_Team);
        ConfusedTime = mBuffMgr.GetBuffTime(Buff_Function_Type.Force_Target_Random);
    }

    #region dispose
    public void Dispose()
    {
        // Repeat calls do nothing, and Update returns at once after disposal.
        if (IsDisposed)
        {
            return;
        }
        IsDisposed = true;
        mBuffMgr.Dispose();
        mBuffMgr = null;
        mSkillStateData.Dispose();
        mSkillStateData = null;
        mFighter = null;
    }
    #endregion

    #region callback
    public void OnDie()
    {
        // These writes are still blocked by IsFixMana and IsFixRage.
        Mana = 0;
        Rage = 0;
        mBuffMgr.TriggerDeadBuff();
        // With a relive buff and no forbid buff, only alive-only buffs are cleared, so the relive
        // buff survives until Relive removes it. Otherwise all buffs are cleared.
        if (mBuffMgr.HasBuffFunction(Buff_Function_Type.Relive_After_Dead) && !mBuffMgr.HasBuffFunction(Buff_Function_Type.Forbidden_Relive))
        {
            mBuffMgr.ClearAliveOnlyBuff();
        }
        else
        {
            mBuffMgr.Clear();
        }
        mFighter.OnDie();
    }

    public void Relive(int lifeValue)
    {
        // A dead fighter has life 0, so Relive(0) leaves 0 and the next step sets 1. A negative
        // value also clamps to 0 and then becomes 1. Life turning positive makes IsAlive true and
        // notifies the state.
        Life += lifeValue;
        if (Life == 0)
        {
            Life = 1;
        }
        mBuffMgr.RemoveBuffByFunctionType(Buff_Function_Type.Relive_After_Dead);
        // Relive grants unbeatable time from the battle config, but StartUnbeatable only extends
        // an existing timer.
        StartUnbeatable(BattleConfig.Instance.reliveUnbeatableTime);
        ReliveCount++;
        SkillStateData.OnRelive();
    }
    #endregion

    public void OnFightingStart()
    {
        // Clears the relive count before the skill state data gets its own fight-start call.
        ReliveCount = 0;
        SkillStateData.OnFightingStart();
    }
}
