using UnityEngine;

/// <summary>
/// The voice a hero model says when it is shown; replayed with the model's showcase animation.
/// </summary>
public class HeroVoice : MonoBehaviour
{
    public string voice;

    public void PlaySound()
    {
        if (!string.IsNullOrEmpty(voice))
        {
            MusicMgr.Instance.PlaySound(voice);
        }
    }
}
