/*
 * Light hit-reaction state. Entering applies the hit's knockback and raises stiff time, to the
 * hit's value or to at least 0.2 s when no hit parameter is given. Update advances passive
 * movement and drains stiff time; each decrement notifies OnDataChanged. When stiffness ends, the
 * fighter goes to Die if dead and grounded, otherwise to BeHitDown. Stark takes priority. A
 * further BeHit trigger maps back to SBeHit.
 */
using UnityEngine;

public class FighterStateSBeHit : FighterState
{
    FighterStateBeHitParam mParam;

    public FighterStateSBeHit(Fighter fighter)
        : base(fighter, FighterStateType.SBeHit, true)
    {
        mAnimState = FighterAnimatorHash.StateSBeHit1;
    }

    public static FighterState Creator(Fighter fighter)
    {
        return new FighterStateSBeHit(fighter);
    }

    public override void OnEnter(FighterStateType fromState, object param)
    {
        if (param != null)
        {
            mParam = (FighterStateBeHitParam)param;
            // Only raises stiff time. A longer stiffness that is already running is kept.
            if (mStateData.StiffTime < mParam.stiffTime)
            {
                mStateData.StiffTime = mParam.stiffTime;
            }
            mFighter.PassiveMove.BeHitMove(mParam.hitStrength, mParam.hoverTime, true);
        }
        else if (mStateData.StiffTime < 0.2f)
        {
            mStateData.StiffTime = 0.2f;
        }

        if (mFighter.Ctrl != null)
        {
            mFighter.Ctrl.SetFaceLook(AvatarFaceLook.FaceLook_Hurt);
        }
    }

    public override void Update(float deltaTime)
    {
        mFighter.PassiveMove.Update(deltaTime);
        // The StiffTime setter calls OnDataChanged, so stiffness ending is detected during this
        // decrement.
        mStateData.StiffTime -= deltaTime;
    }

    public override void OnDataChanged()
    {
        if (mStateData.IsStark)
        {
            mStateData.ChangeState(FighterStateType.Stark);
        }
        else if (!mStateData.IsStiff)
        {
            if (!mStateData.IsAlive && mStateData.IsGround)
            {
                mStateData.ChangeState(FighterStateType.Die);
            }
            else
            {
                mStateData.ChangeState(FighterStateType.BeHitDown);
            }
        }
    }

    public override FighterStateType GetTriggerNextState(FighterStateTriggerType triggerType, int checkVal = 0)
    {
        switch (triggerType)
        {
            case FighterStateTriggerType.BeHit:
                return FighterStateType.SBeHit;
        }
        return FighterStateType.None;
    }
}
