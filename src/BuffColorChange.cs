/*
 * Tints every skinned mesh under this object with the configurable color once per frame, by
 * raising the "_BeHited" shader flag and setting "_EffectColor" on each material. It does nothing
 * in a frame where an enabled BeHitColorChange sits on the same object. Disabling lowers the flag
 * again but leaves the color in place.
 */
using UnityEngine;

public class BuffColorChange
    : MonoBehaviour
{
    public Color color;
    SkinnedMeshRenderer[] mRenderers;
    // Use this for initialization
    void Start()
    {
        mRenderers = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
    }

    void SetColor()
    {
        // Fetches the renderers here too, in case SetColor runs before Start has filled the array.
        if (mRenderers == null)
            mRenderers = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        if (mRenderers != null)
        {
            for (int i = 0; i < mRenderers.Length; i++)
            {
                if (mRenderers[i] != null && mRenderers[i].material != null)
                {
                    // Renderer.material gives this renderer its own material instance, so other
                    // objects sharing the material are not tinted.
                    mRenderers[i].material.SetFloat("_BeHited", 1.0f);
                    mRenderers[i].material.SetColor("_EffectColor", color);
                }
            }
        }
    }

    void OnDisable()
    {
        if (mRenderers != null)
        {
            for (int i = 0; i < mRenderers.Length; i++)
            {
                if (mRenderers[i] != null && mRenderers[i].material != null)
                {
                    mRenderers[i].material.SetFloat("_BeHited", 0.0f);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The hit flash from BeHitColorChange has priority, so the buff tint is only applied when
        // that component is missing or disabled.
        BeHitColorChange behit = gameObject.GetComponent<BeHitColorChange>();
        if (behit != null && behit.enabled)
            return;
        SetColor();
    }
}
