/*
 * Animates a UI element over one second from hard-coded (time in seconds, value) keys. Alpha is
 * driven through its CanvasGroup, and anchored position and uniform scale through its
 * RectTransform. Each channel keeps its own segment index and is interpolated linearly inside its
 * current segment. OnEnable resets pose, clock and indices, so every enable replays the animation;
 * Start builds the keys once and repeats that reset, since Unity calls OnEnable first. Once the
 * last keys are reached the element stays fully transparent, at its final offset and scale.
 */
using UnityEngine;

public class UIBattleCritNumber1 : MonoBehaviour
{
    /// <summary>
    /// Selects Time.unscaledDeltaTime over Time.deltaTime, keeping the animation running while the
    /// game is paused by a zero time scale.
    /// </summary>
    public bool unscaleTime;
    
    private CanvasGroup mCanGrp;
    private RectTransform mRt;
    /// <summary>
    /// Accumulated seconds since the last enable; the frame's pose uses the value from before this
    /// frame's delta is added.
    /// </summary>
    private float mElapsedTime;

    // key frames
    private Vector2[] mAlphaKeyFrames;
    private Vector2[] mPosXKeyFrames;
    /// <summary>
    /// Index of the key that opens the current segment; it rises by at most one per frame.
    /// </summary>
    private int mCurXDurationIndex;
    private Vector2[] mPosYKeyFrames;
    private int mCurYDurationIndex;
    private Vector2[] mScaleKeyFrames;
    private int mCurScaleDurationIndex;

    void Start()
    {
        // Fully opaque until 0.875 s, then linear to transparent at 1 s.
        mAlphaKeyFrames = new Vector2[] {
            new Vector2(0.875f, 1f),
            new Vector2(1f, 0f)
        };
        // X wobbles near 0 between 0.25 s and 0.5 s, then travels left. At 0.75 s, t = 0.5 in the
        // last segment gives x = -1.82 + 0.5 × (-116.8 + 1.82) = -59.31.
        mPosXKeyFrames = new Vector2[] {
            new Vector2(0.25f, 0f),
            new Vector2(0.29166666f, 1.21f),
            new Vector2(0.33333334f, 0f),
            new Vector2(0.41666666f, 4.03f),
            new Vector2(0.5f, -1.82f),
            new Vector2(1f, -116.8f),
        };
        // At 0.625 s the 0.5 to 0.75 segment gives t = 0.5 and y = 62.92 + 0.5 × 106.71 ≈ 116.28.
        mPosYKeyFrames = new Vector2[] {
            new Vector2(0.25f, 0f),
            new Vector2(0.29166666f, 2.51f),
            new Vector2(0.33333334f, 0f),
            new Vector2(0.5f, 62.92f),
            new Vector2(0.75f, 169.63f),
            new Vector2(1f, 202.5f)
        };
        // Quick pop to 1.8 by 0.0417 s, then down to 1.2 at 0.333 s and 0.85 at 1 s.
        mScaleKeyFrames = new Vector2[] {
            new Vector2(0f, 0.5f),
            new Vector2(0.041666668f, 1.8f),
            new Vector2(0.25f, 1.8f),
            new Vector2(0.33333334f, 1.2f),
            new Vector2(1f, 0.85f)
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
    /// Restores alpha 1, zero offset and scale 0.2, and rewinds all indices; the key arrays
    /// survive, so a later enable replays them.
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
        // Update assumes both components exist, unlike OnEnable. Mathf.Lerp clamps t to [0, 1], so
        // alpha is 1 before 0.875 s is passed and 0 after 1 s.
        if (mElapsedTime >= mAlphaKeyFrames[0].x)
        {
            mCanGrp.alpha = Mathf.Lerp(
                mAlphaKeyFrames[0].y,
                mAlphaKeyFrames[1].y,
                (mElapsedTime - mAlphaKeyFrames[0].x) / (mAlphaKeyFrames[1].x - mAlphaKeyFrames[0].x));
        }

        // Position is untouched until either channel reaches its first key, 0.25 s for both here.
        if (mElapsedTime >= mPosXKeyFrames[mCurXDurationIndex].x ||
            mElapsedTime >= mPosYKeyFrames[mCurYDurationIndex].x)
        {
            Vector2 pos = mRt.anchoredPosition;

            var maxDurationIndexForPosX = mPosXKeyFrames.Length - 1;
            // Key times must strictly increase, or the lerp divisor is zero or negative. A long
            // frame steps only one segment, and the clamped t holds x at that segment's end until
            // the next frame.
            if (mCurXDurationIndex < maxDurationIndexForPosX &&
                mElapsedTime >= mPosXKeyFrames[mCurXDurationIndex + 1].x)
            {
                ++mCurXDurationIndex;
                // On reaching the last key the final value is written directly, since no lerp
                // follows for this channel.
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

            // After both channels finish, pos equals the current position and no write happens.
            if (pos != mRt.anchoredPosition)
            {
                mRt.anchoredPosition = pos;
            }
        }

        // Strict > leaves OnEnable's 0.2 scale on the first frame at time 0.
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

        // The clock is advanced after sampling, so each frame shows the pose for the time
        // accumulated before it.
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
