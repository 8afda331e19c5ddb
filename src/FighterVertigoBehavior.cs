/*
 * Vertigo state behaviour: on entering it runs the base setup and shows the hurt face when an
 * AvatarController exists.
 */
using UnityEngine;

/// <summary>
/// 战斗眩晕
/// </summary>
public class FighterVertigoBehavior : FighterBehavior
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        if (fighterController.AvatarController != null)
        {
            fighterController.AvatarController.SetFaceLook(AvatarFaceLook.FaceLook_Hurt);
        }
    }
}
