/*
 * Plays a fixed animation on a UI element over one second. Alpha goes through its CanvasGroup, and
 * anchored position and uniform scale go through its RectTransform. Each channel is driven by its
 * own array of (time in seconds, value) keys. OnEnable resets the pose, the clock and the segment
 * indices, so every enable replays the animation; Start builds the key arrays once and then
 * repeats that reset. Update interpolates each channel linearly inside its current segment, then
 * advances the clock. After the last keys every channel holds its final value.
 */
using UnityEngine;

public class UIBattleCritNumber : MonoBehaviour
{
    /// <summary>
    /// When true the clock uses Time.unscaledDeltaTime, so the animation keeps playing while
    /// Time.timeScale is 0.
    /// </summary>
    public bool unscaleTime;
    
    private CanvasGroup mCanGrp;
    private RectTransform mRt;
    /// <summary>
    /// Seconds since the last OnEnable. Update reads it before adding the frame time, so the first
    /// Update samples time 0.
    /// </summary>
    private float mElapsedTime;

    // key frames
    private Vector2[] mAlphaKeyFrames;
    private Vector2[] mPosXKeyFrames;
    /// <summary>
    /// Each index names the key that starts the segment being interpolated; it only grows, by at
    /// most one per frame, until OnEnable resets it.
    /// </summary>
    private int mCurXDurationIndex;
    private Vector2[] mPosYKeyFrames;
    private int mCurYDurationIndex;
    private Vector2[] mScaleKeyFrames;
    private int mCurScaleDurationIndex;

    void Start()
    {
        // Alpha is 1 until 0.875 s, then falls linearly to 0 at 1 s; at 0.9375 s, t is 0.5 and
        // alpha is 0.5.
        mAlphaKeyFrames = new Vector2[] {
            new Vector2(0.875f, 1f),
            new Vector2(1f, 0f)
        };
        // At 0.6666667 s the last segment gives t = (0.6666667 - 0.33333334) / 0.6666667 = 0.5, so
        // x = 58.4.
        mPosXKeyFrames = new Vector2[] {
            new Vector2(0.25f, 0f),
            new Vector2(0.29166666f, 1.21f),
            new Vector2(0.33333334f, 0f),
            new Vector2(1f, 116.8f),
        };
        mPosYKeyFrames = new Vector2[] {
            new Vector2(0.25f, 0f),
            new Vector2(0.29166666f, 2.51f),
            new Vector2(0.33333334f, 0f),
            new Vector2(0.5f, 62.92f),
            new Vector2(0.75f, 169.63f),
            new Vector2(1f, 202.5f)
        };
        // Scale rises from 0.5 to 1.8 by 0.0417 s, holds until 0.25 s, eases to 1.2 at 0.333 s and
        // ends at 0.85.
        mScaleKeyFrames = new Vector2[] {
            new Vector2(0f, 0.5f),
            new Vector2(0.041666668f, 1.8f),
            new Vector2(0.25f, 1.8f),
            new Vector2(0.33333334f, 1.2f),
            new Vector2(1f, 0.85f)
        };

        // Unity calls OnEnable before Start, so this second call repeats the reset once the arrays
        // exist.
        OnEnable();
    }

    void OnDestroy()
    {
        mAlphaKeyFrames = null;
        mPosXKeyFrames = null;
        mPosYKeyFrames = null;
        mScaleKeyFrames = null;
    }

    /// <summary>
    /// Key arrays are left alone, so re-enabling the object replays the same animation from scale
    /// 0.2 at the anchor.
    /// </summary>
    void OnEnable()
    {
        mCanGrp = gameObject.GetComponent<CanvasGroup>();
        mRt = gameObject.GetComponent<RectTransform>();

        mElapsedTime = 0f;
        mCurXDurationIndex = 0;
        mCurYDurationIndex = 0;
        mCurScaleDurationIndex = 0;

        if (mCanGrp != null)
        {
            mCanGrp.alpha = 1f;
        }
        if (mRt != null)
        {
            mRt.anchoredPosition = Vector2.zero;
            mRt.localScale = new Vector3(0.2f, 0.2f, 1f);
        }
    }

    void Update()
    {
        // Update dereferences both components without the null checks OnEnable makes. Only the
        // first two alpha keys are used, and Mathf.Lerp clamps t to [0, 1], so alpha stays 0 after
        // 1 s.
        if (mElapsedTime >= mAlphaKeyFrames[0].x)
        {
            mCanGrp.alpha = Mathf.Lerp(
                mAlphaKeyFrames[0].y,
                mAlphaKeyFrames[1].y,
                (mElapsedTime - mAlphaKeyFrames[0].x) / (mAlphaKeyFrames[1].x - mAlphaKeyFrames[0].x));
        }

        if (mElapsedTime >= mPosXKeyFrames[mCurXDurationIndex].x ||
            mElapsedTime >= mPosYKeyFrames[mCurYDurationIndex].x)
        {
            // Starting from the current position keeps a channel that has already reached its last
            // key at that value.
            Vector2 pos = mRt.anchoredPosition;

            var maxDurationIndexForPosX = mPosXKeyFrames.Length - 1;
            // One segment step per frame: after a long frame the clamped t leaves x at the
            // segment's end value until the next frame advances again.
            if (mCurXDurationIndex < maxDurationIndexForPosX &&
                mElapsedTime >= mPosXKeyFrames[mCurXDurationIndex + 1].x)
            {
                ++mCurXDurationIndex;
                // The last key gets its exact value here because no further lerp runs for this
                // channel.
                if (mCurXDurationIndex == maxDurationIndexForPosX)
                {
                    pos.x = mPosXKeyFrames[mCurXDurationIndex].y;
                }
            }
            if (mCurXDurationIndex < maxDurationIndexForPosX)
            {
                pos.x = Mathf.Lerp(
                    mPosXKeyFrames[mCurXDurationIndex].y,
                    mPosXKeyFrames[mCurXDurationIndex + 1].y,
                    (mElapsedTime - mPosXKeyFrames[mCurXDurationIndex].x) / (mPosXKeyFrames[mCurXDurationIndex + 1].x - mPosXKeyFrames[mCurXDurationIndex].x));
            }

            var maxDurationIndexForPosY = mPosYKeyFrames.Length - 1;
            if (mCurYDurationIndex < maxDurationIndexForPosY &&
                mElapsedTime >= mPosYKeyFrames[mCurYDurationIndex + 1].x)
            {
                ++mCurYDurationIndex;
                if (mCurYDurationIndex == maxDurationIndexForPosY)
                {
                    pos.y = mPosYKeyFrames[mCurYDurationIndex].y;
                }
            }
            if (mCurYDurationIndex < maxDurationIndexForPosY)
            {
                pos.y = Mathf.Lerp(
                    mPosYKeyFrames[mCurYDurationIndex].y,
                    mPosYKeyFrames[mCurYDurationIndex + 1].y,
                    (mElapsedTime - mPosYKeyFrames[mCurYDurationIndex].x) / (mPosYKeyFrames[mCurYDurationIndex + 1].x - mPosYKeyFrames[mCurYDurationIndex].x));
            }

            // This skips the write on every frame after both channels have finished.
            if (pos != mRt.anchoredPosition)
            {
                mRt.anchoredPosition = pos;
            }
        }

        // Strict > keeps OnEnable's 0.2 scale on the first frame, at time 0; the next frame lerps
        // from 0.5.
        if (mElapsedTime > mScaleKeyFrames[mCurScaleDurationIndex].x)
        {
            var maxDurationIndex = mScaleKeyFrames.Length - 1;
            if (mCurScaleDurationIndex < maxDurationIndex &&
                mElapsedTime >= mScaleKeyFrames[mCurScaleDurationIndex + 1].x)
            {
                ++mCurScaleDurationIndex;
                if (mCurScaleDurationIndex == maxDurationIndex)
                {
                    mRt.localScale = new Vector3(mScaleKeyFrames[maxDurationIndex].y, mScaleKeyFrames[maxDurationIndex].y, 1f);
                }
            }
            if (mCurScaleDurationIndex < maxDurationIndex)
            {
                float scale = Mathf.Lerp(
                    mScaleKeyFrames[mCurScaleDurationIndex].y,
                    mScaleKeyFrames[mCurScaleDurationIndex + 1].y,
                    (mElapsedTime - mScaleKeyFrames[mCurScaleDurationIndex].x) / (mScaleKeyFrames[mCurScaleDurationIndex + 1].x - mScaleKeyFrames[mCurScaleDurationIndex].x));
                mRt.localScale = new Vector3(scale, scale, 1f);
            }
        }

        if (unscaleTime)
        {
            mElapsedTime += Time.unscaledDeltaTime;
        }
        else
        {
            mElapsedTime += Time.deltaTime;
        }
    }
}
