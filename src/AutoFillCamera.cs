/*
 * Rescales an object each frame so the box between two local corner points spans the whole
 * viewport of a camera, by default the parent's camera. Scale is reset to one, the corners are
 * projected to viewport space, and each axis is scaled by the inverse of its projected span. The
 * object is also moved onto a layer the camera renders.
 */
using UnityEngine;

//通过自动计算使缩放，使得物体在屏幕下边的区域
public class AutoFillCamera : MonoBehaviour
{
    public Vector3 localLeftBottom;
    public Vector3 localRightTop;

    /// <summary>
    /// Start and OnEnable both look up the parent camera, so it is found by whichever runs first
    /// while fillCamera is unset.
    /// </summary>
    void Start()
    {
        if (fillCamera == null)
        {
            if (this.transform.parent)
            {
                fillCamera = this.transform.parent.GetComponent<Camera>();
            }
        }
    }

    void OnEnable()
    {
        if (fillCamera == null)
        {
            if (this.transform.parent != null)
            {
                fillCamera = this.transform.parent.GetComponent<Camera>();
            }
        }
        transform.localScale = Vector3.one;
    }

    public Camera fillCamera;

    void Update()
    {
        FillCamera(fillCamera);
    }

    /// <summary>
    /// If the object's layer is not in the mask, it moves to the lowest layer the mask contains; an
    /// empty mask leaves it unchanged.
    /// </summary>
    void CheckLayer(int layerMask)
    {
        int myLayer = 1 << gameObject.layer;
        if ((myLayer & layerMask) == 0)
        {
            for (int layerBitIdx = 0; layerBitIdx < 32; ++layerBitIdx)
            {
                if ((1 << layerBitIdx & layerMask) != 0)
                {
                    PocHelper.SetLayer(transform, layerBitIdx);
                    return;
                }
            }
        }
    }

    void FillCamera(Camera camera)
    {
        if (camera != null)
        {
            CheckLayer(camera.cullingMask);
            // Resetting first keeps the measurement independent of the previous frame's scale.
            transform.localScale = Vector3.one;
            var screenPositionLeftBottom = camera.WorldToViewportPoint(transform.TransformPoint(localLeftBottom));
            var screenPositionRightTop = camera.WorldToViewportPoint(transform.TransformPoint(localRightTop));

            if (screenPositionRightTop.x != screenPositionLeftBottom.x)
            {
                // Example: corners projected to x 0.25 and 0.75 span half the viewport, so the x
                // scale becomes 1 / 0.5 = 2. A zero span is skipped to avoid dividing by zero.
                transform.localScale = transform.localScale.SetX(1 / (screenPositionRightTop.x - screenPositionLeftBottom.x));
            }
            if (screenPositionRightTop.y != screenPositionLeftBottom.y)
            {
                transform.localScale = transform.localScale.SetY(1 / (screenPositionRightTop.y - screenPositionLeftBottom.y));
            }
        }
    }
}
