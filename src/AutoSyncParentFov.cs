/*
 * Copies the parent camera's field of view onto this camera every frame. At Start, a parent field
 * of view of zero is replaced with 30. Later, a zero or NaN parent value is ignored and this
 * camera keeps its last value.
 */
using UnityEngine;

public class AutoSyncParentFov : MonoBehaviour
{

    private Camera myCamera;
    private Camera parentCamera;
    private const float defaultFov = 30f;
    void Start()
    {
        myCamera = GetComponent<Camera>();
        if (transform.parent != null)
        {
            parentCamera = transform.parent.GetComponent<Camera>();
        }
        if (parentCamera != null && parentCamera.fieldOfView == 0f)
        {
            parentCamera.fieldOfView = defaultFov;
        }
    }

    void Update()
    {
        if (myCamera != null && parentCamera != null)
        {
            if (parentCamera.fieldOfView == 0 || float.IsNaN(parentCamera.fieldOfView))
            {
                return;
            }
            if (myCamera.fieldOfView != parentCamera.fieldOfView)
            {
                myCamera.fieldOfView = parentCamera.fieldOfView;
            }
        }
    }
}
