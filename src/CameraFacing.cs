/*
 * Keeps this object turned to match a camera's orientation, in edit mode too. When the chosen
 * camera is inactive, it falls back to an active camera on its own layer.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraFacing : MonoBehaviour
{
    public Camera faceCamera;

    Camera[] layerCameras;

    // Use this for initialization
    void Start()
    {
        if (faceCamera == null)
        {
            faceCamera = Camera.main;
        }

        // The layer list holds only cameras enabled when Start runs.
        System.Collections.Generic.List<Camera> cameras = new System.Collections.Generic.List<Camera>();

        for (int i = 0; i < Camera.allCameras.Length; ++i)
        {
            if (Camera.allCameras[i].gameObject.layer == this.gameObject.layer)
            {
                cameras.Add(Camera.allCameras[i]);
            }
        }

        this.layerCameras = cameras.ToArray();
    }

    // Update is called once per frame
    void Update()
    {
        if (faceCamera != null && faceCamera.gameObject.activeSelf)
        {
            // Looking at the position minus the rotated back vector aligns this object's forward
            // and up with the camera's own.
            this.transform.LookAt(transform.position - faceCamera.transform.rotation * Vector3.back, faceCamera.transform.rotation * Vector3.up);
        }
        else if (layerCameras != null && layerCameras.Length > 0)
        {
            // If several are active, the last one in the list wins, and it is used from the next
            // frame.
            for (int i = 0; i < layerCameras.Length; ++i)
            {
                if (layerCameras[i].gameObject.activeSelf)
                {
                    faceCamera = layerCameras[i];
                }
            }
        }
    }
}
