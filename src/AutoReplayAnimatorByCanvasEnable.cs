/*
 * Pauses the Animator while a Canvas is disabled and restarts its current state from the beginning
 * when the Canvas is enabled again. The check for a change runs every frame. Start finds the
 * Canvas and Animator on this object when needed and disables the component if either is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoReplayAnimatorByCanvasEnable : MonoBehaviour
{

    public Canvas canvas;

    Animator animator ;

    void Start()
    {

        if (canvas == null)
        {
            canvas = GetComponent<Canvas>();
        }
        if (canvas == null)
        {
            enabled = false;
            return;
        }

        animator = GetComponent<Animator>();
        if (animator == null)
        {
            enabled = false;
            return;
        }
        if (animator.enabled == false)
        {
            animator.enabled = true;
        }

        // The initial state is recorded so that Update reacts only to a real change.
        lastCheckState = canvas.enabled;
        if (canvas.enabled == false)
        {
            animator.speed = 0;
        }
    }
    bool lastCheckState;

    void Update()
    {
        if (canvas.enabled != lastCheckState)
        {
            if (canvas.enabled == true)
            {
                animator.speed = 1;

                // Replays the current layer-0 state from normalized time 0.
                animator.Play(animator.GetCurrentAnimatorStateInfo(0).shortNameHash, 0, 0);
            }
            else
            {
                animator.speed = 0;
            }
            lastCheckState = canvas.enabled;
        }
    }
}
