/*
 * Fades the renderer's material out over fadeoutTime seconds of unscaled time. The fade starts
 * once the current non-looping animation ends, or at once when waitAnimation is off.
 */
using UnityEngine;

public class SpineFadeout : MonoBehaviour
{
    Animator animator;
    Renderer mRenderer;
    public float fadeoutTime = 0.5f;
    public bool waitAnimation = true;
    /// <summary>
    /// A value of -1 means waiting to start; from 0 it counts seconds into the fade. OnEnable
    /// resets it to -1 and the alpha to 1.
    /// </summary>
    float currentFadeoutTime = -1;

    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        if (mRenderer == null)
        {
        	mRenderer = GetComponent<Renderer>();
        }
    }

    void OnEnable()
    {
        if (mRenderer == null)
        {
            mRenderer = GetComponent<Renderer>();
        }
        SetSpineAlpha(1.0f);
        currentFadeoutTime = -1;
    }

    // Update is called once per frame
    void Update()
    {
        if (currentFadeoutTime < 0)
        {
            if (waitAnimation)
            {
                if (animator != null && animator.enabled)
                {
                    AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
                    // Watches layer 0 only, and only states that do not loop; a looping state
                    // never starts the fade.
                    if (info.length > 0 && !info.loop && info.normalizedTime >= 1)
                    {
                        //fadeout
                        currentFadeoutTime = 0;
                    }
                }
            }
            else
            {
                //fadeout
                currentFadeoutTime = 0;
            }
        }
        else if (currentFadeoutTime <= fadeoutTime)
        {
            // Alpha is (fadeoutTime - elapsed) / fadeoutTime; e.g. a 0.5 s fade, 0.2 s in, gives
            // 0.6.
            SetSpineAlpha((fadeoutTime - currentFadeoutTime) / fadeoutTime);
            currentFadeoutTime += Time.unscaledDeltaTime;
        }
    }


    void SetSpineAlpha(float value)
    {
        // Multiplying white by value scales all four channels, so RGB darkens along with alpha.
        mRenderer.material.color = Color.white * value;
    }

    /// <summary>
    /// False while waiting, because the counter is then -1.
    /// </summary>
    public bool IsFadeoutEnd
    {
        get
        {
            return currentFadeoutTime >= fadeoutTime; 
        }
    }

}
