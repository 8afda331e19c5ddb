/*
 * Holds a time-scale request with TimeScaleManager while enabled, keyed by this component. Update
 * resends the request when scale changes by more than 0.0001, and OnDisable withdraws it.
 */
using UnityEngine;

public class AutoTimeScale : MonoBehaviour
{
    public float scale = 1;
    private float lastSetScale = 1f;

    void OnEnable()
    {
        TimeScaleManager.Instance.StartTimeScale(this, scale);
        lastSetScale = scale;
    }

    void Update()
    {
        if (Mathf.Abs(lastSetScale - scale) > 0.0001f)
        {
            TimeScaleManager.Instance.StartTimeScale(this, scale);
            lastSetScale = scale;
        }
    }

    void OnDisable()
    {
        TimeScaleManager.Instance.StopTimeScale(this);
    }
}
