/*
 * Hit-reaction state behaviour. After the base entry setup, it switches the avatar to the hurt
 * face when an avatar controller exists.
 */
using UnityEngine;

public class FighterBeHitBehavior : FighterBehavior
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
