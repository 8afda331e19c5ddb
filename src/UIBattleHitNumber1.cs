/*
 * Plays a hard-coded animation of about 0.83 seconds on a UI element. It moves the element up and
 * to the left, pops its scale up then shrinks it, and fades its CanvasGroup between 0.4167 s and
 * 0.75 s. Each channel is an array of (time in seconds, value) keys with its own segment index,
 * interpolated linearly inside the current segment. OnEnable puts the element back at scale 0.2,
 * alpha 1 and zero offset and rewinds the clock. Start builds the arrays once and repeats that
 * reset, since Unity runs OnEnable before Start. The end values hold once every channel has passed
 * its last key.
 */
using UnityEngine;

public class UIBattleHitNumber1 : MonoBehaviour
{
    /// <summary>
    /// With this set, elapsed time follows Time.unscaledDeltaTime and ignores Time.timeScale.
    /// </summary>
    public bool unscaleTime;
    
    private CanvasGroup mCanGrp;
    private RectTransform mRt;
    /// <summary>
    /// Elapsed seconds since enable; the current frame samples the value from before this frame's
    /// delta.
    /// </summary>
    private float mElapsedTime;

    // key frames
    private Vector2[] mAlphaKeyFrames;
    private Vector2[] mPosXKeyFrames;
    /// <summary>
    /// Segment indices rise by at most one per frame and return to 0 only in OnEnable.
    /// </summary>
    private int mCurXDurationIndex;
    private Vector2[] mPosYKeyFrames;
    private int mCurYDurationIndex;
    private Vector2[] mScaleKeyFrames;
    private int mCurScaleDurationIndex;

    void Start()
    {
        // Only these two keys are read: opaque until 0.41666666 s, transparent from 0.75 s.
        mAlphaKeyFrames = new Vector2[] {
            new Vector2(0.41666666f, 1f),
            new Vector2(0.75f, 0f)
        };
        // X nudges right to 0.58 at 0.125 s, then accelerates left. At 0.5625 s, t = 0.5 in the
        // 0.5 to 0.625 segment gives x = -23.22 + 0.5 × (-18.78) = -32.61.
        mPosXKeyFrames = new Vector2[] {
            new Vector2(0f, 0f),
            new Vector2(0.125f, 0.58f),
            new Vector2(0.25f, -2.85f),
            new Vector2(0.375f, -10.66f),
            new Vector2(0.5f, -23.22f),
            new Vector2(0.625f, -42f),
            new Vector2(0.75f, -66.63f),
            new Vector2(0.8333333f, -86.7f)
        };
        // Y rises in one straight segment, reaching 99.5 at 0.41666665 s.
        mPosYKeyFrames = new Vector2[] {
            new Vector2(0f, 0f),
            new Vector2(0.8333333f, 199f)
        };
        // Scale pops from 0.2 to 0.85 by 0.0417 s, then shrinks to 0.5 by 0.7083 s.
        mScaleKeyFrames = new Vector2[] {
            new Vector2(0f, 0.2f),
            new Vector2(0.041666668f, 0.85f),
            new Vector2(0.7083333f, 0.5f)
        };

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
    /// Restores the starting pose and rewinds all indices, leaving the key arrays for reuse on the
    /// next enable.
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
        // Update needs both components, as it dereferences them without OnEnable's checks. Clamped
        // t keeps alpha at 1 when sampled at the 0.41666666 s boundary and 0 after 0.75 s.
        if (mElapsedTime >= mAlphaKeyFrames[0].x)
        {
            mCanGrp.alpha = Mathf.Lerp(
                mAlphaKeyFrames[0].y,
                mAlphaKeyFrames[1].y,
                (mElapsedTime - mAlphaKeyFrames[0].x) / (mAlphaKeyFrames[1].x - mAlphaKeyFrames[0].x));
        }

        // Both position channels start at time 0, so this condition is always true.
        if (mElapsedTime >= mPosXKeyFrames[mCurXDurationIndex].x ||
            mElapsedTime >= mPosYKeyFrames[mCurYDurationIndex].x)
        {
            Vector2 pos = mRt.anchoredPosition;

            var maxDurationIndexForPosX = mPosXKeyFrames.Length - 1;
            // Key times must strictly increase, or the lerp divisor is zero or negative. Only one
            // segment step per frame, so after a long frame x sits at the segment end until the
            // next step.
            if (mCurXDurationIndex < maxDurationIndexForPosX &&
                mElapsedTime >= mPosXKeyFrames[mCurXDurationIndex + 1].x)
            {
                ++mCurXDurationIndex;
                // This is the channel's last update, so the exact final key value is used.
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

            // Avoids writing the RectTransform on frames where neither channel changed it.
            if (pos != mRt.anchoredPosition)
            {
                mRt.anchoredPosition = pos;
            }
        }

        // Time 0 fails this strict test, so the first frame keeps 0.2, the same as the first scale
        // key.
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

        // Advancing after sampling means each frame shows the pose for the time accumulated before
        // it.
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
