/*
 * Moves the fighter along an arc to the CurrentMoveTarget set by JumpTo. On entry it works out the
 * flight time and the starting vertical speed, and picks a timing mode. During updates it moves
 * horizontally at CurrentMoveSpeed and vertically under jumpGravity until it lands within 0.1 of
 * the target. On landing it snaps to the target and resets the Animator speed to 1.
 */
using UnityEngine;

/// <summary>
/// 战斗单位跳跃
/// </summary>
public class FighterJumpBehavior : FighterBehavior
{
    private const float jumpGravity = 10.0f;

    [SerializeField]
    private float jumpStartTime = 0.3f;

    [SerializeField]
    private float jumpEndTime = 0.5f;

    private bool moveEnd = false;

    private float speedy = 0;

    private bool splitJumpStep = true;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        moveEnd = false;

        Vector3 relative = fighterController.CurrentMoveTarget - fighterController.Position;
        // The flight time is the larger of two values: the horizontal distance divided by the
        // speed, and the time to fall |dy| under jumpGravity. For example, a horizontal distance
        // of 10 at speed 10 with dy 0 gives maxTime 1.
        float gTime = relative.SetY(0f).magnitude / fighterController.CurrentMoveSpeed;
        float upTime = Mathf.Sqrt(Mathf.Abs(2 * relative.y) / jumpGravity);
        float maxTime = Mathf.Max(gTime, upTime);
        // A target that is practically reached is snapped to at once. The Animator is run at speed
        // 100 so the clip finishes almost immediately.
        if(maxTime < 0.001)
        {
            animator.speed = 100;
            fighterController.Position = fighterController.CurrentMoveTarget;
            moveEnd = true;
            return;
        }

        if(stateInfo.length > 0f && maxTime < 0.25f)
        {
            // For short jumps with a known clip length, the clip is stretched to last maxTime +
            // 0.1 and movement starts at once. For example, length 1 and maxTime 0.2 give speed 1
            // / 0.3, about 3.33.
            animator.speed = stateInfo.length / (maxTime + 0.1f);
            splitJumpStep = false;
        }
        else
        {
            splitJumpStep = true;
        }

        // The term 5 * maxTime is jumpGravity / 2 * maxTime. This makes speedy * T - jumpGravity *
        // T² / 2 equal dy. For example, dy 0 and T 1 give speedy 5.
        speedy = relative.y / maxTime + 5 * maxTime;
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);

        if (fighterController.CurrentState != stateInfo.shortNameHash)
        {
            return;
        }

        // Uses the delta that matches the Animator update mode, so movement keeps pace with the
        // clip.
        float deltaTime;
        if(animator.updateMode == AnimatorUpdateMode.Normal){
            deltaTime = Time.deltaTime;
        }else if(animator.updateMode == AnimatorUpdateMode.AnimatePhysics){
            deltaTime = Time.fixedDeltaTime;
        }else{
            deltaTime = Time.unscaledDeltaTime;
        }

        if(moveEnd == false)
        {
            if(splitJumpStep)
            {
                // In split mode the fighter stays put until the clip passes jumpStartTime.
                if(stateInfo.normalizedTime > jumpStartTime)
                {
                    // Horizontal step only: the target is flattened to the current height.
                    Vector3 rPosition = Vector3.MoveTowards(fighterController.Position, fighterController.CurrentMoveTarget.SetY(fighterController.Position.y), fighterController.CurrentMoveSpeed * deltaTime);
                    if(speedy < 0)
                    {
                        // Once the fighter is falling, it moves toward the target height and never
                        // overshoots it, so it cannot drop below the landing point.
                        rPosition = rPosition.SetY(Mathf.MoveTowards(rPosition.y, fighterController.CurrentMoveTarget.y, Mathf.Abs(speedy * deltaTime)));
                    }
                    else
                    {
                        rPosition = rPosition.SetY(rPosition.y + speedy * deltaTime);
                    }
                    speedy -= jumpGravity * deltaTime;
                    fighterController.Position = rPosition;
                    if(PocHelper.FEqual(fighterController.CurrentMoveTarget, fighterController.Position, 0.1f))
                    {
                        fighterController.Position = fighterController.CurrentMoveTarget;
                        moveEnd = true;
                        animator.speed = 1f;
                    }
                    else if(stateInfo.normalizedTime > jumpEndTime && animator.speed > 0.01f)
                    {
                        // Past jumpEndTime the clip is nearly frozen at 0.01 speed, holding the
                        // pose until the fighter lands and the speed is reset to 1.
                        animator.speed = 0.01f;
                    }
                }
            }else{
                // The unsplit mode uses the same step as above from the first frame, with no start
                // delay and no pose hold.
                Vector3 rPosition = Vector3.MoveTowards(fighterController.Position, fighterController.CurrentMoveTarget.SetY(fighterController.Position.y), fighterController.CurrentMoveSpeed * deltaTime);
                if (speedy < 0)
                {
                    rPosition = rPosition.SetY(Mathf.MoveTowards(rPosition.y, fighterController.CurrentMoveTarget.y, Mathf.Abs(speedy * deltaTime)));
                }
                else
                {
                    rPosition = rPosition.SetY(rPosition.y + speedy * deltaTime);
                }
                speedy -= jumpGravity * deltaTime;
                fighterController.Position = rPosition;
                if (PocHelper.FEqual(fighterController.CurrentMoveTarget, fighterController.Position, 0.1f))
                {
                    fighterController.Position = fighterController.CurrentMoveTarget;
                    moveEnd = true;
                    animator.speed = 1f;
                }
            }

        }
    }
}
