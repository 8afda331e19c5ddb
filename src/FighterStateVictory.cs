using UnityEngine;

/// <summary>
/// Victory pose that sets the controller's face look when the state is created and then ignores
/// data changes and triggers.
/// </summary>
public class FighterStateVictory : FighterState
{
    public FighterStateVictory(Fighter fighter) :
        base(fighter, FighterStateType.Victory, false)
    {
        mAnimState = FighterAnimatorHash.StateVictory;

        if (mFighter.Ctrl != null)
        {
            mFighter.Ctrl.SetFaceLook(AvatarFaceLook.FaceLook_Victory);
        }
    }

    public static FighterState Creator(Fighter fighter)
    {
        return new FighterStateVictory(fighter);
    }

    public override void OnEnter(FighterStateType fromState, object param)
    {
    }

    public override void OnDataChanged()
    {
    }

    public override FighterStateType GetTriggerNextState(FighterStateTriggerType triggerType, int checkVal = 0)
    {
        return FighterStateType.None;
    }
}
