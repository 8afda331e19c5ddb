/*
 * Attack-state behaviour. On top of the base entry work, it shows the fight-idle face and resolves
 * its skill once from attackIdx through the fighter.
 */
using UnityEngine;

public class FighterAttackBehavior : FighterBehavior
{
    public int attackIdx;
    public int seq;
    public int next;
    private SkillActionMoveInfo currentSkillMoveInfo;

    public BaseSkill Skill
    {
        get;
        set;
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        if (fighterController.AvatarController != null)
        {
            fighterController.AvatarController.SetFaceLook(AvatarFaceLook.FaceLook_FightIdle);
        }
        if (Skill == null && fighterController.Fighter != null)
        {
            // Looked up only while Skill is null, so a skill assigned from outside or found on an
            // earlier entry is kept on later entries.
            Skill = fighterController.Fighter.GetSkillByType(attackIdx);
        }
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);
        // Nothing follows this check, so the method does no more than the base update.
        if (fighterController.CurrentState != stateInfo.shortNameHash)
        {
            return;
        }
    }

    /// <summary>
    /// Empty override: leaving the state changes nothing.
    /// </summary>
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
