using UnityEngine;

public class SkillActionAttackInfo
{
}
