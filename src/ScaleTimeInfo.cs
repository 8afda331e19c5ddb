/*
 * Runs one slow-motion effect at a time through a lazily created singleton. Start records the
 * target scale and the fade-in, hold and fade-out times. Update, called from an update loop,
 * computes the elapsed time, pushes CurrentScale to TimeScaleManager until the effect ends, and
 * then calls Stop to release it. The scale ramps linearly from 1 to the target over fade-in,
 * holds, then ramps back to 1 over fade-out. A running effect that was started without
 * canInterrupt makes new Start calls return early.
 */
using System;
using UnityEngine;

/// <summary>
/// 慢镜头记录类
/// </summary>
public class ScaleTimeInfo
{
    private static ScaleTimeInfo mInstance = null;
	private float scale; //慢放比例
    private float fadeinTime; //渐变时间（渐入）
	private float continueTime; //持续时间
    private float fadeoutTime; //渐变时间（渐出）
	private bool canInterrupt;
    private float currentTime; //当前已进行时间
	private bool isEnabled;
    float startTime;

    public static ScaleTimeInfo Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new ScaleTimeInfo();
            }
            return mInstance;
        }
    }

    //update中进行调用，进行慢放和恢复正常速度的机制
    public void Update() {
        if (isEnabled)
        {
            // Elapsed time uses unscaled time so the slowdown does not stretch it, then is
            // multiplied by SpeedRate. For example, 0.5 s of real time at rate 2 counts as 1 s.
            currentTime = Mathf.Max(Time.unscaledTime - startTime, 0f) * TimeScaleManager.Instance.SpeedRate;

            if (currentTime < fadeinTime + continueTime + fadeoutTime)
            {
                TimeScaleManager.Instance.StartTimeScale(this, CurrentScale);
            }
            else
            {
                Stop();
            }
        }
    }

    //记录"慢动作"的持续时间，供各个模块使用（可以打断）
    public void Start(float scale, float continueTime, float fadeinSpeed, float fadeoutSpeed, bool canInterrupt)
    {
        // A non-interruptible effect ignores new requests until it ends; an interruptible one is
        // replaced and restarts from zero.
        if (isEnabled && !this.canInterrupt)
        {
            return;
        }

        this.scale = scale;
		this.continueTime = continueTime;
        // Fade durations are the inverse of the speeds, e.g. speed 4 gives 0.25 s; speeds at or
        // below 0.00001 mean no fade.
        this.fadeinTime = fadeinSpeed > 0.00001 ? 1 / fadeinSpeed : 0;
        this.fadeoutTime = fadeoutSpeed > 0.00001 ? 1 / fadeoutSpeed : 0;
        this.canInterrupt = canInterrupt;

        // With no fade-in the target scale applies at once; otherwise the effect starts at normal
        // speed 1 and Update ramps it down.
        TimeScaleManager.Instance.StartTimeScale(
            this, Math.Abs(fadeinTime) < Mathf.Epsilon ? scale : 1f);

        currentTime = 0;
        startTime = Time.unscaledTime;
        isEnabled = true;
    }

    public void Stop()
    {
        isEnabled = false;
        TimeScaleManager.Instance.StopTimeScale(this);
    }

    public bool Enable
    {
        get { return isEnabled; }
    }

    public float CurrentScale
    {
        get
        {
            if (isEnabled)
            {
                if (currentTime < fadeinTime)
                {
                    // Reached only while currentTime is below fadeinTime, so fadeinTime is
                    // positive here. For example, with scale 0.2 and fadeinTime 0.5, at 0.25 s
                    // this gives 1 - 0.8*0.5 = 0.6.
                    return 1f + (scale - 1) * currentTime / fadeinTime;
                }
                else if (currentTime <= fadeinTime + continueTime)
                {
                    return scale;
                }
                else if (currentTime < fadeinTime + continueTime + fadeoutTime)
                {
                    // Reached only while currentTime is below the fade-out end, so fadeoutTime is
                    // positive and the ramp runs from scale back up to 1.
                    return scale + (1 - scale) * (currentTime - (fadeinTime + continueTime)) / fadeoutTime;
                }
                else
                {
                    return 1f;
                }
            }

            return 1f;
        }
    }
}
