/*
 * Registers this GameObject with RealTimeShadowManager's casters while the component is enabled
 * and removes it on disable, skipping both when no manager exists; this also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoRealTimeShadow : MonoBehaviour 
{
    void OnEnable()
    {
        if (null != RealTimeShadowManager.Instance)
        {
            RealTimeShadowManager.Instance.AddCaster(gameObject);
        }
    }

    void OnDisable()
    {
        if (null != RealTimeShadowManager.Instance)
        {
            RealTimeShadowManager.Instance.RemoveCaster(gameObject);
        }
    }
}
