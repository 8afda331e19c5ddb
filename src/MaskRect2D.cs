/*
 * Clips child images using the Sprites/RectMask shader to the world rectangle of maskRect,
 * refreshed whenever the Slider on the parent or grandparent changes value. Start finds that
 * Slider, subscribes and runs one update at once; each update writes the rectangle into the
 * material's _Rect and sets its render queue.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[ExecuteInEditMode]
public class MaskRect2D : MonoBehaviour
{
    public RectTransform maskRect;

    private int mChildCount;

    private Slider mHostSlider = null;
    private Canvas mRootCanvas = null;

    void Start()
    {
        Transform trans = transform;
        if (maskRect == null)
        {
            maskRect = GetComponent<RectTransform>();
        }
        if (maskRect != null)
        {
            GameObject gobj = GameObject.Find("GameUIRoot");
            if (gobj != null)
            {
                mRootCanvas = gobj.GetComponent<Canvas>();
            }
        }
        Slider sl = trans.parent.GetComponent<Slider>();
        if (sl == null)
        {
            sl = trans.parent.parent.GetComponent<Slider>();
        }
        if (sl != null)
        {
            sl.onValueChanged.AddListener(OnValueChanged);
            // The value argument is ignored; the rectangle is always read from maskRect.
            OnValueChanged(1f);
            mHostSlider = sl;
        }
    }

    void OnValueChanged(float val)
    {
        Transform trans = transform;
        Image[] childimages = trans.GetComponentsInChildren<Image>();

        Material mat = null;

        if (mRootCanvas == null)
        {
            GameObject gobj = GameObject.Find("GameUIRoot");
            if (gobj != null)
            {
                mRootCanvas = gobj.GetComponent<Canvas>();
            }
            // Nothing is written while no GameUIRoot canvas can be found.
            if (mRootCanvas == null)
                return;
        }

        Vector3[] corners = new Vector3[4];
        maskRect.GetWorldCorners(corners);
        // GetWorldCorners puts bottom-left at index 0 and top-right at index 2, so _Rect holds
        // (minX, minY, maxX, maxY), each scaled by 360.
        var sizerect = new Vector4(corners[0].x, corners[0].y, corners[2].x, corners[2].y) * 360f;
    
        for (int i = 0; i < childimages.Length; ++i)
        {
            mat = childimages[i].material;
            if (mat != null && mat.shader.name == "Sprites/RectMask")
            {
                mat.SetVector("_Rect", sizerect);
                mat.renderQueue = 3000;
            }
        }
    }
}
