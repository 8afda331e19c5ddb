using UnityEngine;

public class SkillData
{
}
