/*
 * Pans the camera named MapCamera, found under the hierarchy root at start, along its local z as
 * the pointer drags sideways; if that camera is absent, drags do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragCameraHelper : MonoBehaviour,IDragHandler
{

    Camera mCamera = null;
    float mSpeed = 0.033f;
    
    // Use this for initialization
    void Start()
    {
        Transform cameraTf = transform.root.Find("MapCamera");
        if(cameraTf != null)
        {
            mCamera = cameraTf.GetComponent<Camera>();
        }
    }
    #region IDragHandler implementation
    
    public void OnDrag (PointerEventData eventData)
    {
        if(mCamera == null) return;

        Vector2 d = eventData.delta;
        Vector3 pos = mCamera.transform.localPosition;
        // Example: a delta.x of 30 pixels moves z by -0.99, and the result is then clamped to the
        // range -24 to 0.
        pos.z -= d.x * mSpeed;
        pos.z = pos.z > 0f?0f:pos.z;
        pos.z = pos.z < -24f?-24f:pos.z;
        mCamera.transform.localPosition = pos;
    }
    #endregion
}
