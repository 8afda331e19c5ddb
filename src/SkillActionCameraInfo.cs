using UnityEngine;

public class SkillActionCameraInfo
{
}
