/*
 * Copies the field of view of syncCamera, or of the parent's camera when none is set, onto this
 * object's camera every frame.
 */
using UnityEngine;

public class CameraFovSync : MonoBehaviour
{
    public Camera syncCamera;

    private Camera currCamera;

    // Use this for initialization
    void Start()
    {
        currCamera = this.GetComponent<Camera>();

        if (syncCamera == null)
        {
            syncCamera = this.transform.parent.GetComponent<Camera>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The lookup repeats each frame until a parent camera is found.
        if (syncCamera == null)
        {
            syncCamera = this.transform.parent.GetComponent<Camera>();
        }

        if (syncCamera != null && currCamera != null)
        {
            // A zero or NaN FOV is ignored, so the last valid value stays.
            if (syncCamera.fieldOfView == 0 || float.IsNaN(syncCamera.fieldOfView))
            {
                return;
            }

            if (currCamera.fieldOfView != syncCamera.fieldOfView)
            {
                currCamera.fieldOfView = syncCamera.fieldOfView;
            }
        }
    }
}
