/*
 * Turns this object every frame to align with the camera at CameraContainer/Camera. Start always
 * looks up that camera, replacing any inspector value.
 */
using LuaInterface;
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
    public Camera LookCamera;

    public bool forward;

    // Use this for initialization
    void Start()
    {
        LookCamera = GameObject.Find("CameraContainer/Camera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        if (null != LookCamera)
        {
            // With forward set, the object copies the camera's forward direction; otherwise it
            // points opposite to it.
            if (forward)
            {
                this.transform.LookAt(transform.position + LookCamera.transform.rotation * Vector3.forward, LookCamera.transform.rotation * Vector3.up);
            }
            else
            {
                this.transform.LookAt(transform.position + LookCamera.transform.rotation * Vector3.back, LookCamera.transform.rotation * Vector3.up);
            }
        }
    }
}
