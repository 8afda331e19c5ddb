/*
 * Down state behaviour: it runs the base update and returns early whenever this is not the
 * controller's current state.
 */
using UnityEngine;

/// <summary>
/// 角色倒地
/// </summary>
public class FighterDownBehavior : FighterBehavior
{
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);

        if (fighterController.CurrentState != stateInfo.shortNameHash)
        {
            return;
        }
    }
}
