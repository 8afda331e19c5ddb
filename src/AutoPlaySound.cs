/*
 * Asks MusicMgr to play the named sound every time the component is enabled.
 */
using UnityEngine;

public class AutoPlaySound : MonoBehaviour
{
    public string soundName;

    void OnEnable()
    {
        MusicMgr.Instance.PlaySound(soundName);
    }
}
