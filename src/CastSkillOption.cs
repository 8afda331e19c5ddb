/*
 * Holds tuning values for skill-cast presentation: the cast mode, the single-fighter zoom and its
 * timing for manual and ultra skills, their start effect IDs, what to hide while one fighter is
 * shown alone, the normal attack speed rate, fallback lock times used when the skill table has no
 * entry, and whether manual skills exclude each other within a team.
 */
using System;
/// <summary>
/// Serializable lets Unity store these public fields inside a serialized owner, so the initializers
/// below only fill fresh instances.
/// </summary>
[Serializable]
public class CastSkillOption
{
	//任意时刻技能攻击施法速度都是x2倍（x4倍是双倍速）
	public CastSkillMode castSkillMode=CastSkillMode.CastMode_NONE;					//施放技能的模式
	public float manualSkillFighterScale;								//手动技第一段开始播放单角色放大
	public float manualSkillFighterScaleTime;							//手动技第一段开始播放单角色放大到施法结束播放受击之间的时间
	public float manualSkillFighterScaleFadeinTime;					//手动技第一段开始播放单角色放大fadein时间
	public float manualSkillFighterScaleFadeoutTime;					//手动技第一段开始播放单角色放大fadeout时间
	public int manualSkillStartEffect;								//手动技第一段开始播放的特效ID

	public float ultraSkillFighterScale;								//终结技第一段开始播放单角色放大
	public float ultraSkillFighterScaleTime;							//终结技第一段开始播放单角色放大结束时间
	public float ultraSkillFighterScaleFadeinTime;						//终结技第一段开始播放单角色放大fadein时间
	public float ultraSkillFighterScaleFadeoutTime;					//终结技第一段开始播放单角色放大fadeout时间
	public bool hideSceneWhenSolo=true;										//单角色时，隐藏场景
	public int ultraSkillStartEffect;								//终结技第一段开始播放的特效ID
	
	public float attackSpeedRate=2.0f;               						//普通攻击做了倍速，防止单机逻辑与真实延时上所在的差异，还是恢复之前的倍速	
	
	public bool disableSceneWhenSolo=false;									//单角色时，隐藏场景
	public bool hideFightersWhenSolo=false;									//单角色时，隐藏战士
	public bool disableFightersWhenSolo=false;								//单角色时，隐藏战士
	public bool hideUIWhenSolo=false;										//单角色时，隐藏UI
	
	//技能配置表读不到配置时，用的默认配置
	public float defaultSkillTypeLevelLockTime0=0.2f;						//没有第二、三段表演时的锁定时间
	public float defaultSkillTypeLevelLockTime1=0.3f;						//没有第三段表演时的锁定时间
	public float defaultSkillTypeLevelLockTime2=0.5f;						//技能等级为1时结束技能时的锁定时间
	public float defaultSkillTypeLevelLockTime3=0.5f;						//技能等级为2时结束技能时的锁定时间
	
	public bool mutexTeamManualSkill=true;									//互斥手动技，一个队伍中的一个人在手动技时，另一个人不能放手动技
}
