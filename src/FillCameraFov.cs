/*
 * Scales this object by tan(fov/2) / tan(oneFov/2) of whichever camera renders its layer, so its
 * size follows the camera's fov relative to oneFov. With oneFov 60 and a 90° camera the scale is 1
 * / 0.577 ≈ 1.73. A oneFov below 1 turns this off, and without scaleZ the z scale stays 1.
 */
using UnityEngine;

public class FillCameraFov : MonoBehaviour
{
    public float oneFov;
    public bool scaleZ;
    
    private Camera myCamera;

    void Update()
    {
        if (oneFov < 1.0f)
            return;

        
        // The cached camera is kept only while it still renders this object's layer.
        if (myCamera == null || !IsCameraShowMe(myCamera))
            myCamera = SearchMyCamera();
            

        if (myCamera != null)
        {
            if (scaleZ)
            {
                transform.localScale = Vector3.one * Mathf.Tan(myCamera.fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Tan(oneFov * 0.5f * Mathf.Deg2Rad);
            }
            else
            {
                float scale = Mathf.Tan(myCamera.fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Tan(oneFov * 0.5f * Mathf.Deg2Rad);
                transform.localScale = new Vector3(scale, scale, 1);
            }
        }
    }

    /// <summary>
    /// Checks this object and its parents first, then everything under the parent, and takes the
    /// first enabled camera whose culling mask includes this layer.
    /// </summary>
    Camera SearchMyCamera()
    {
        Camera cam = GetComponentInParent<Camera>();
        if(cam != null && cam.enabled && IsCameraShowMe(cam))
        {
            return cam;
        }
        if(transform.parent != null)
        {
            foreach(Camera cm in transform.parent.GetComponentsInChildren<Camera>())
            {
                if(cm.enabled && IsCameraShowMe(cm))
                {
                    return cm;
                }
            }
        }
        return null;
    }

    bool IsCameraShowMe(Camera cam)
    {
        int bit = 1 << gameObject.layer;
        return (cam.cullingMask & bit) != 0;
    }
}
