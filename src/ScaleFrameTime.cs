using UnityEngine;

/// <summary>
/// Plays the animation on its object at timeScale; a dialog pauses and resumes it.
/// </summary>
public class ScaleFrameTime : MonoBehaviour
{
    public float timeScale = 1f;

    private bool m_Paused;

    void OnEnable()
    {
        Apply();
    }

    public void Pause()
    {
        m_Paused = true;
        Apply();
    }

    public void Resume()
    {
        m_Paused = false;
        Apply();
    }

    private void Apply()
    {
        Animator anim = GetComponent<Animator>();
        if (anim != null)
        {
            anim.speed = m_Paused ? 0f : timeScale;
        }
    }
}
