/*
 * Handles the death animation state. On entry it shows the hurt face, raises IsDying and resets
 * its counters. While this state is the controller's current one, it clears IsDying once the clip
 * has played past 85% and adds each frame's time to dyingTime. FighterController.DyingTime exposes
 * that value. On exit IsDying is cleared if the update never cleared it.
 */
using UnityEngine;

/// <summary>
/// 战斗单位死亡
/// </summary>
public class FighterDieBehavior : FighterBehavior
{
    /// <summary>
    /// 播放死亡动作的时长
    /// </summary>
    public float dyingTime;

    /// <summary>
    /// 是否已经播放死亡动作
    /// </summary>
    bool hasSetDying;

    /// <summary>
    /// 进入
    /// </summary>
    /// <param name="animator"></param>
    /// <param name="stateInfo"></param>
    /// <param name="layerIndex"></param>
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        if (fighterController.AvatarController != null)
        {
            fighterController.AvatarController.SetFaceLook(AvatarFaceLook.FaceLook_Hurt);
        }
        animator.SetBool(FighterAnimatorHash.IsDying, true);
        // Both are reset on every entry, so a later death counts from zero again.
        hasSetDying = false;
        dyingTime = 0f;
    }

    /// <summary>
    /// 更新
    /// </summary>
    /// <param name="animator"></param>
    /// <param name="stateInfo"></param>
    /// <param name="layerIndex"></param>
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);

        // Skips frames when another state is the controller's current one, for example during a
        // transition out of this state.
        if (fighterController.CurrentState != stateInfo.shortNameHash)
        {
            return;
        }

        if (!hasSetDying)
        {
            // normalizedTime above 0.85 means the clip has played more than 85% of one loop.
            // IsDying is cleared only once, guarded by hasSetDying.
            if (stateInfo.normalizedTime > 0.85f)
            {
                animator.SetBool(FighterAnimatorHash.IsDying, false);
                hasSetDying = true;
            }

        }

        // Picks the delta that matches the Animator's update mode, so dyingTime follows the same
        // clock as the animation.
        if (animator.updateMode == AnimatorUpdateMode.Normal)
        {
            dyingTime += Time.deltaTime;
        }
        else if (animator.updateMode == AnimatorUpdateMode.AnimatePhysics)
        {
            dyingTime += Time.fixedDeltaTime;
        }
        else
        {
            dyingTime += Time.unscaledDeltaTime;
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Makes sure IsDying is never left raised when the state is left before the 85% point.
        if (!hasSetDying)
        {
            animator.SetBool(FighterAnimatorHash.IsDying, false);
        }
    }
}
