/*
 * Fires the Animator's SIdle trigger at start and again after each random wait from
 * RandUtils.Rand(5, 10) seconds; each coroutine starts the next before ending, so one chain runs
 * at a time.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class ModelView : MonoBehaviour {

    public Animator modelAnimator;

    int mAnimTime = 5;

    void Start()
    {
        if (modelAnimator != null)
        {
            modelAnimator.SetTrigger("SIdle");
        }

        mAnimTime = RandUtils.Rand(5, 10);
        StartCoroutine(startSIdle(mAnimTime));
    }

    IEnumerator startSIdle(int waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        if (modelAnimator != null)
        {
            modelAnimator.SetTrigger("SIdle");
        }

        StartCoroutine(startSIdle(RandUtils.Rand(5, 10)));
    }
}
