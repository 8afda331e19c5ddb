/*
 * Publishes a music name in a shared static field: enterMusic on enable, leaveMusic on disable,
 * with the last instance to change winning.
 */
using UnityEngine;

public class AutoMusicSwitch : MonoBehaviour {

    static public string toPlayMusic;

    public string enterMusic;
    public string leaveMusic;

    void OnEnable()
    {
        toPlayMusic = enterMusic;
    }

    void OnDisable()
    {
        toPlayMusic = leaveMusic;
    }
}
