/*
 * Counts down the animator's StiffTime parameter while this state runs: it is read on entry, then
 * lowered by each frame's time and written back every update.
 */
using UnityEngine;

public class BeHurtBehavior : StateMachineBehaviour {
	private float stiffTime; // 为了让代码更简洁，只考虑这一个角色的动画
	
	// OnStateEnter 在进入一个状态的时候调用一次
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		stiffTime = animator.GetFloat("StiffTime");
	}
	
	// OnStateUpdate 在状态更新时调用，顾名思义您应该明白是什么时候了
	override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		stiffTime -= Time.deltaTime;
		animator.SetFloat("StiffTime", stiffTime);
	}
}
