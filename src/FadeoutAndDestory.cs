/*
 * Fades out every skinned mesh under this object over "time" seconds and then destroys the object.
 * Enabling marks each material with "_BeDead" and resets the clock; each Update lowers
 * "_AlphaCutoff" from 1 toward 0.
 */
using UnityEngine;

public class FadeoutAndDestory : MonoBehaviour
{
    public float time = 0f;

    float playTime = 0f;
    SkinnedMeshRenderer[] mRenderers;

    void OnEnable()
    {
        playTime = 0f;
        mRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();

        for (int i = 0; i < mRenderers.Length; i++)
        {
            if (mRenderers[i] != null && mRenderers[i].material != null)
            {
                mRenderers[i].material.SetFloat("_BeDead", 1.0f);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (mRenderers != null)
        {
            // Guards the division below. With time 0 the cutoff is never set, and the object is
            // destroyed on the first Update because playTime 0 >= 0.
            if (time > 0.0f)
            {
                for (int i = 0; i < mRenderers.Length; i++)
                {
                    if (mRenderers[i] != null && mRenderers[i].material != null)
                    {
                        // Example with time 2: at playTime 0.5 the cutoff is 1 - 0.5 / 2 = 0.75.
                        mRenderers[i].material.SetFloat("_AlphaCutoff", 1.0f - playTime / time);
                    }
                }
            }
        }
        playTime += Time.deltaTime;
        if (playTime >= time)
        {
            gameObject.Destroy();
        }
    }
}
