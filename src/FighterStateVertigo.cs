/*
 * Stun state. Its own Update does nothing, because FighterStateData.Update counts VertigoTime down
 * and notifies OnDataChanged. OnDataChanged then checks stark first, then death, then vertigo
 * ending, which defers to GetIdleNext. A BeHit trigger moves the fighter to BeHit.
 */
using UnityEngine;

public class FighterStateVertigo : FighterState
{
    public FighterStateVertigo(Fighter fighter) :
        base(fighter, FighterStateType.Vertigo, false)
    {
        mAnimState = FighterAnimatorHash.StateVertigo;
    }

    public static FighterState Creator(Fighter fighter)
    {
        return new FighterStateVertigo(fighter);
    }

    public override void OnEnter(FighterStateType fromState, object param)
    {
    }

    public override void Update(float deltaTime)
    {
    }

    public override void OnDataChanged()
    {
        // Stark and death win over the end of vertigo. Death here always goes to Die, even when
        // airborne.
        if (mStateData.IsStark)
        {
            mStateData.ChangeState(FighterStateType.Stark);
        }
        else if (!mStateData.IsAlive)
        {
            mStateData.ChangeState(FighterStateType.Die);
        }
        else if (!mStateData.IsVertigo)
        {
            mStateData.ChangeState(mStateData.GetIdleNext());
        }
    }

    public override FighterStateType GetTriggerNextState(FighterStateTriggerType triggerType, int checkVal = 0)
    {
        switch (triggerType)
        {
            case FighterStateTriggerType.BeHit:
                return FighterStateType.BeHit;
        }
        return FighterStateType.None;
    }
}
