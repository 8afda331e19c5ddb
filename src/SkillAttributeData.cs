using UnityEngine;

public class SkillAttributeData
{
}
