using UnityEngine;

/// <summary>
/// Shakes its object around where it stood when the shake began, for a number of cycles of
/// cycleTime seconds, fading out. Enabling it (or Restart) starts a shake; at the end the object
/// is put back, the component turns itself off when autoDisable is set, and onShakeStopCb runs.
/// </summary>
public class Shake : MonoBehaviour
{
    public delegate void ShakeStopCallback(Shake shake);

    public Vector3 positionShake;
    public Vector3 angleShake;
    public float cycleTime = 0.2f;
    public int cycleCount = 1;
    /// <summary>A fractional cycle count; the larger of it and cycleCount is used.</summary>
    public float fCycleCount;
    /// <summary>Both directions: out to one side and on to the other; else out and back on one side.</summary>
    public bool bothDir = true;
    public bool unscaleTime;
    public bool autoDisable;
    public ShakeStopCallback onShakeStopCb;

    private Vector3 m_OriginPosition;
    private Vector3 m_OriginAngles;
    private float m_Time;
    private bool m_Shaking;

    void OnEnable()
    {
        Restart();
    }

    void OnDisable()
    {
        Stop(false);
    }

    public void Restart()
    {
        if (m_Shaking)
        {
            transform.localPosition = m_OriginPosition;
            transform.localEulerAngles = m_OriginAngles;
        }
        m_OriginPosition = transform.localPosition;
        m_OriginAngles = transform.localEulerAngles;
        m_Time = 0f;
        m_Shaking = true;
        enabled = true;
    }

    void Update()
    {
        if (!m_Shaking)
        {
            return;
        }
        m_Time += unscaleTime ? Time.unscaledDeltaTime : Time.deltaTime;
        float total = Mathf.Max(cycleCount, fCycleCount) * cycleTime;
        if (cycleTime <= 0f || m_Time >= total)
        {
            Stop(true);
            return;
        }
        float phase = m_Time / cycleTime;
        float wave = bothDir ? Mathf.Sin(phase * 2f * Mathf.PI) : Mathf.Abs(Mathf.Sin(phase * Mathf.PI));
        float strength = wave * (1f - m_Time / total);
        transform.localPosition = m_OriginPosition + positionShake * strength;
        transform.localEulerAngles = m_OriginAngles + angleShake * strength;
    }

    private void Stop(bool finished)
    {
        if (!m_Shaking)
        {
            return;
        }
        m_Shaking = false;
        transform.localPosition = m_OriginPosition;
        transform.localEulerAngles = m_OriginAngles;
        if (finished && autoDisable)
        {
            enabled = false;
        }
        if (finished && onShakeStopCb != null)
        {
            onShakeStopCb(this);
        }
    }
}
