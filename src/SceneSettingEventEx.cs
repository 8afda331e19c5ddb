using UnityEngine;

public class SceneSettingEventEx
{
}
