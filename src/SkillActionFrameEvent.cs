using UnityEngine;

public class SkillActionFrameEvent
{
}
