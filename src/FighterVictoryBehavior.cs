/*
 * Animator state behaviour that, on entering its state, runs the base enter logic and then gives
 * the fighter's avatar the victory face.
 */
using UnityEngine;

public class FighterVictoryBehavior : FighterBehavior {
	
	public FighterVictoryBehavior():base() {
	
	}
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		base.OnStateEnter(animator, stateInfo, layerIndex);
        // Skipped when the fighter has no avatar controller.
        if (fighterController.AvatarController != null)
        {
            fighterController.AvatarController.SetFaceLook(AvatarFaceLook.FaceLook_Victory);
        }
    }
}
