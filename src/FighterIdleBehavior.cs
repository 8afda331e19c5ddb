/*
 * Idle state behaviour: on entering it shows the fight-idle face when an AvatarController exists.
 * Its update only runs the base update and returns early when this is not the current state.
 */
using UnityEngine;

/// <summary>
/// 英雄站立状态
/// </summary>
public class FighterIdleBehavior : FighterBehavior
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);

        if (fighterController.AvatarController != null)
        {
            fighterController.AvatarController.SetFaceLook(AvatarFaceLook.FaceLook_FightIdle);
        }
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);

        if (fighterController.CurrentState != stateInfo.shortNameHash)
        {
            return;
        }
    }
}
