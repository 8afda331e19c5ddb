using UnityEngine;

public class SkillActionMoveInfo
{
}
