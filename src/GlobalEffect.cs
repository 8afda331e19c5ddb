using UnityEngine;

/// <summary>
/// A scene-wide effect that a SceneSetting lists; the setting plays it on every physics step,
/// which keeps it shown while the scene runs.
/// </summary>
public class GlobalEffect : MonoBehaviour
{
    public void Play()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }
}
