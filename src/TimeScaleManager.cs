using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the game's time scale. Each owner (a slow-motion effect, an AutoTimeScale component)
/// starts and stops its own scale; the scales of all running owners multiply, times SpeedRate (the
/// battle's 1x/2x speed). While paused the time scale is 0. GameMgr calls LateUpdate each frame to
/// apply the result to Time.timeScale.
/// </summary>
public class TimeScaleManager
{
    static TimeScaleManager mInstance;
    Dictionary<object, float> mScales = new Dictionary<object, float>();
    float mSpeedRate = 1f;
    bool mPaused;

    public static TimeScaleManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new TimeScaleManager();
            }
            return mInstance;
        }
    }

    public float SpeedRate
    {
        get { return mSpeedRate; }
        set { mSpeedRate = value; Apply(); }
    }

    public void StartTimeScale(object owner, float scale)
    {
        mScales[owner] = scale;
        Apply();
    }

    public void StopTimeScale(object owner)
    {
        if (mScales.Remove(owner))
        {
            Apply();
        }
    }

    public void DoPause(bool pause)
    {
        mPaused = pause;
        Apply();
    }

    /// <summary>
    /// Drops every owner's scale, the pause and the speed rate.
    /// </summary>
    public void Reset()
    {
        mScales.Clear();
        mPaused = false;
        mSpeedRate = 1f;
        Apply();
    }

    public void LateUpdate()
    {
        Apply();
    }

    void Apply()
    {
        float scale = mPaused ? 0f : mSpeedRate;
        foreach (float s in mScales.Values)
        {
            scale *= s;
        }
        Time.timeScale = scale;
    }
}
