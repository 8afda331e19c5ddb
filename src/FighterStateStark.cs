/*
 * Freeze state. Entering pauses the controller's animation and leaving resumes it, while passive
 * movement keeps running. OnDataChanged is empty and every trigger maps to None, so this state
 * never starts a transition itself.
 */
using UnityEngine;

public class FighterStateStark : FighterState
{
    public FighterStateStark(Fighter fighter) :
        base(fighter, FighterStateType.Stark, false)
    {
    }

    public static FighterState Creator(Fighter fighter)
    {
        return new FighterStateStark(fighter);
    }

    public override void OnEnter(FighterStateType fromState, object param)
    {
        if (mFighter.Ctrl != null)
        {
            mFighter.Ctrl.PauseAnim();
        }
    }

    public override void Update(float deltaTime)
    {
        mFighter.PassiveMove.Update(deltaTime);
        mStateData.StiffTime -= deltaTime;
    }

    public override void OnDataChanged()
    {
    }

    public override void OnLeave()
    {
        base.OnLeave();
        if (mFighter.Ctrl != null)
        {
            // Resumes on any exit, so a paused animation is never left behind when another state
            // replaces this one.
            mFighter.Ctrl.ResumeAnim();
        }
    }

    public override FighterStateType GetTriggerNextState(FighterStateTriggerType triggerType, int checkVal = 0)
    {
        return FighterStateType.None;
    }
}
