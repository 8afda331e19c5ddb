/*
 * Base behaviour for fighter animator states. On entry it resets animator speed, fixes its state
 * ID, finds or adds the FighterController and registers itself as the controller's current
 * behaviour. It then mirrors the state's normalized time into the NormalizeTime parameter.
 * FighterAnimatorHash.Init must have run so that hash is set.
 */
using UnityEngine;

public class FighterBehavior : StateMachineBehaviour
{
    public FighterController fighterController;
    public int stateID = 0;
    public bool enablePassiveMove = false;

    protected Animator currentAnimator;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentAnimator = animator;
        animator.speed = 1;
        // A non-zero stateID set beforehand is kept; otherwise the short name hash of the first
        // entered state is used.
        if (stateID == 0)
        {
            stateID = stateInfo.shortNameHash;
        }
        // Finds the FighterController on the animator's object or adds one, so fighterController
        // is set after any entry; OnStateUpdate relies on this.
        if (fighterController == null)
        {
            fighterController = animator.GetComponent<FighterController>();
            if (fighterController == null)
            {
                fighterController = animator.gameObject.AddComponent<FighterController>();
            }
        }
        fighterController.CurrentBehavior = this;
        animator.SetFloat(FighterAnimatorHash.NormalizeTime, stateInfo.normalizedTime);
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Writes normalized time only while the controller reports this state as current, so
        // during a transition only that state updates the parameter.
        if (fighterController.CurrentState != stateInfo.shortNameHash)
        {
            return;
        }
        animator.SetFloat(FighterAnimatorHash.NormalizeTime, stateInfo.normalizedTime);
    }
}
