using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each LateUpdate, keeps this UI element over a world-space target, after the target has moved
/// that frame.
/// </summary>
public class UIFollowTarget : MonoBehaviour
{
    public Transform followTarget;
    public Camera camera3D;

    public Vector2 offset = Vector2.zero;

    private RectTransform mRt;
    private Vector2 mResolution;
    private RectTransform mCanvasRt;
    void OnEnable()
    {
        mRt = this.gameObject.GetComponent<RectTransform>();
        mCanvasRt = UIManager.Instance.GetComponent<CanvasScaler>().GetComponent<RectTransform>();
    }

    void LateUpdate()
    {
        if (followTarget == null || camera3D == null || mRt == null)
            return;
        Vector3 screenPos = camera3D.WorldToViewportPoint(followTarget.position);
        mResolution = mCanvasRt.rect.size;
        // Viewport (0..1) is shifted to centre and scaled by the canvas's actual size. With
        // 1920x1080, viewport (0.75, 0.5) gives (480, 0) plus offset. This assumes the element is
        // anchored at the canvas centre.
        mRt.anchoredPosition = offset + new Vector2((screenPos.x - 0.5f) * mResolution.x, (screenPos.y - 0.5f) * mResolution.y);
    }

}
