/*
 * Handles the run state in two ways. When the controller has a NavMeshAgent, entering sets
 * IsRunning, chooses obstacle avoidance and resumes the agent. Updates then watch for arrival, and
 * exit stops the agent unless it has already arrived. Without an agent, entering starts the
 * controller's MovePath if there is one. Updates then move straight toward CurrentMoveTarget
 * whenever there is no path. The fighter faces the target once, and movement ends within 0.01 of
 * it.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 战斗单位行走
/// </summary>
public class FighterRunBehavior : FighterBehavior
{
    bool moveEnd;

    bool hasLookAt;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        if(fighterController.NavAgent != null)
        {
            animator.SetBool(FighterAnimatorHash.IsRunning, true);
            // Group moves turn obstacle avoidance off. Single moves use medium-quality avoidance.
            if(fighterController.IsGroupMoving)
                fighterController.NavAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
            else
                fighterController.NavAgent.obstacleAvoidanceType = ObstacleAvoidanceType.MedQualityObstacleAvoidance;
            fighterController.NavAgent.Resume();
        }
        else
        {
            animator.SetBool(FighterAnimatorHash.IsRunning, true);
            if(fighterController.CurrentMovePath != null)
            {
                fighterController.CurrentMovePath.StartMoveTarget(fighterController.Fighter, fighterController.CurrentMoveSpeed, true, true, fighterController.MovePathOffset);
            }
            // These flags are reset only in the mode without an agent, the only mode that reads
            // them.
            moveEnd = false;
            hasLookAt = false;
        }        
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);

        if (fighterController.NavAgent != null)
        {
            // The arrival check runs only while this is the current state. The agent mode never
            // reaches the manual movement below.
            if (fighterController.CurrentState == stateInfo.shortNameHash)
            {
                CheckNavPathEnd(animator);
            }

            return;
        }

        if (fighterController.CurrentState != stateInfo.shortNameHash)
        {
            return;
        }
        
        float deltaTime;
        if (animator.updateMode == AnimatorUpdateMode.UnscaledTime)
        {
            deltaTime = Time.unscaledDeltaTime;
        }
        else if (animator.updateMode == AnimatorUpdateMode.AnimatePhysics)
        {
            deltaTime = Time.fixedDeltaTime;
        }
        else
        {
            deltaTime = Time.deltaTime;
        }

        if (moveEnd == false)
        {
            // A path that no longer reports a target move for this fighter is dropped. The same
            // frame then falls through to straight-line movement.
            if(fighterController.CurrentMovePath != null && !fighterController.CurrentMovePath.IsTargetMove(fighterController.Fighter)){
                fighterController.ResetMovePath();
            }

            if (fighterController.CurrentMovePath == null)
            {
                // Steps at most speed × delta toward the target. For example, speed 6 and delta
                // 0.02 give a step of 0.12.
                fighterController.Position = Vector3.MoveTowards(fighterController.Position, fighterController.CurrentMoveTarget, fighterController.CurrentMoveSpeed * deltaTime);

                if (PocHelper.FEqual(fighterController.CurrentMoveTarget, fighterController.Position, 0.01f))
                {
                    fighterController.Position = fighterController.CurrentMoveTarget;
                    moveEnd = true;
                    animator.SetBool(FighterAnimatorHash.IsRunning, false);
                }
                else if (!hasLookAt && fighterController.Fighter != null)
                {
                    fighterController.Fighter.LookAt(fighterController.CurrentMoveTarget, Vector3.zero);
                    hasLookAt = true;
                }
            }
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(fighterController == null)
        {
            // Logs the missing controller and does nothing else.
            Log.d("null fighterController");
            return;
        }
        if (fighterController.NavAgent != null)
        {
            // On arrival CheckNavPathEnd has already cleared the path. Otherwise the agent is
            // halted so it does not keep moving outside the run state.
            if (!CheckNavPathEnd(animator))
            {
                fighterController.NavAgent.Stop();
            }
        }
        else if (moveEnd == false)
        {
            // Leaving before arrival clears IsRunning. On arrival the update has already cleared
            // it.
            animator.SetBool(FighterAnimatorHash.IsRunning, false);
        }
    }

    bool CheckNavPathEnd(Animator animator)
    {
        var nav = fighterController.NavAgent;
        // Arrival means the path is computed and the remaining distance is within the stopping
        // distance. It then ends the group move, clears IsRunning and drops the path.
        if (!nav.pathPending && nav.remainingDistance <= nav.stoppingDistance)
        {
            if (fighterController.IsGroupMoving)
            {
                fighterController.IsGroupMoving = false;
            }
            animator.SetBool(FighterAnimatorHash.IsRunning, false);
            nav.ResetPath();
            return true;
        }
        return false;
    }
}
