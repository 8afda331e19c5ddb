using System;

/// <summary>
/// An event a scene queues on its SceneSetting for the battle to handle, with its text argument
/// (the sound to play for PlayEffect).
/// </summary>
[Serializable]
public class SceneSettingEventEx
{
    public int eventType;
    public string strData;
}
