/*
 * Plays a hard-coded animation of about 0.83 seconds on a UI element. It moves the element up and
 * to the right, pops its scale up then shrinks it, and fades its CanvasGroup from 0.4167 s to 0.75
 * s. Each channel is a (time in seconds, value) key array with its own segment index, interpolated
 * linearly inside the current segment. OnEnable resets the pose, clock and indices so each enable
 * replays the animation; Start builds the arrays once and repeats the reset, because Unity calls
 * OnEnable before Start. After the last keys the channels hold their end values.
 */
using UnityEngine;

public class UIBattleHitNumber : MonoBehaviour
{
    /// <summary>
    /// True makes the clock follow Time.unscaledDeltaTime, so the animation plays even at a
    /// Time.timeScale of 0.
    /// </summary>
    public bool unscaleTime;
    
    private CanvasGroup mCanGrp;
    private RectTransform mRt;
    /// <summary>
    /// Seconds since enable, added to after sampling, so the first frame samples time 0.
    /// </summary>
    private float mElapsedTime;

    // key frames
    private Vector2[] mAlphaKeyFrames;
    private Vector2[] mPosXKeyFrames;
    /// <summary>
    /// Current segment index per channel; it only increases, by at most one per frame.
    /// </summary>
    private int mCurXDurationIndex;
    private Vector2[] mPosYKeyFrames;
    private int mCurYDurationIndex;
    private Vector2[] mScaleKeyFrames;
    private int mCurScaleDurationIndex;

    void Start()
    {
        // At 0.5833333 s, t = (0.5833333 - 0.41666666) / 0.33333334 = 0.5 gives alpha 0.5.
        mAlphaKeyFrames = new Vector2[] {
            new Vector2(0.41666666f, 1f),
            new Vector2(0.75f, 0f)
        };
        // At 0.4375 s the 0.375 to 0.5 segment gives t = 0.5 and x = 12.15 + 0.5 × 10.8 = 17.55.
        mPosXKeyFrames = new Vector2[] {
            new Vector2(0f, 0f),
            new Vector2(0.125f, 2.37f),
            new Vector2(0.25f, 5.85f),
            new Vector2(0.375f, 12.15f),
            new Vector2(0.5f, 22.95f),
            new Vector2(0.625f, 39.96f),
            new Vector2(0.75f, 64.87f),
            new Vector2(0.8333333f, 86.7f)
        };
        // Two keys make y one straight segment: at 0.41666665 s, y = 99.5.
        mPosYKeyFrames = new Vector2[] {
            new Vector2(0f, 0f),
            new Vector2(0.8333333f, 199f)
        };
        // At 0.375 s, t = (0.375 - 0.041666668) / 0.6666666 = 0.5 gives scale 0.85 + 0.5 × (0.5 -
        // 0.85) = 0.675.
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
    /// Resets everything Update advances; the arrays built in Start are kept for later enables.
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
        // Update uses both components without the null checks made in OnEnable. Mathf.Lerp clamps
        // t, so alpha is 0 from 0.75 s on.
        if (mElapsedTime >= mAlphaKeyFrames[0].x)
        {
            mCanGrp.alpha = Mathf.Lerp(
                mAlphaKeyFrames[0].y,
                mAlphaKeyFrames[1].y,
                (mElapsedTime - mAlphaKeyFrames[0].x) / (mAlphaKeyFrames[1].x - mAlphaKeyFrames[0].x));
        }

        // Both first keys are at time 0, so this block runs every frame.
        if (mElapsedTime >= mPosXKeyFrames[mCurXDurationIndex].x ||
            mElapsedTime >= mPosYKeyFrames[mCurYDurationIndex].x)
        {
            Vector2 pos = mRt.anchoredPosition;

            var maxDurationIndexForPosX = mPosXKeyFrames.Length - 1;
            // A long frame steps only one segment; the clamped t holds x at that segment's end
            // until the next frame.
            if (mCurXDurationIndex < maxDurationIndexForPosX &&
                mElapsedTime >= mPosXKeyFrames[mCurXDurationIndex + 1].x)
            {
                ++mCurXDurationIndex;
                // The last key is written exactly because no lerp runs for a channel past its last
                // segment.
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

            // Skips the assignment once both channels have stopped changing.
            if (pos != mRt.anchoredPosition)
            {
                mRt.anchoredPosition = pos;
            }
        }

        // Strict > skips time 0, leaving OnEnable's 0.2 scale, which equals the first key value
        // here.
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

        // Chooses unscaled or scaled frame time, as set by unscaleTime.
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
