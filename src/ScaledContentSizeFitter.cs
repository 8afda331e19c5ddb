/*
 * Copies the on-screen size of another RectTransform (its rect size times its local scale) into
 * this object's LayoutElement preferred sizes. This runs every frame, in edit mode too, so layout
 * groups reserve room for scaled content.
 */
using UnityEngine;

[RequireComponent(typeof(UnityEngine.UI.LayoutElement))]
[ExecuteInEditMode]
public class ScaledContentSizeFitter : MonoBehaviour
{
    public GameObject ScaledGameObject;

    public bool ScaledWidth;
    public bool ScaledHeight;
    
    RectTransform rectTrans;
    UnityEngine.UI.LayoutElement layoutElement;

	// Use this for initialization
	void Start ()
	{
	    rectTrans = ScaledGameObject.GetComponent<RectTransform>();
        layoutElement = GetComponent<UnityEngine.UI.LayoutElement>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (rectTrans != null)
	    {
	        // Example: a rect 200 high with a y scale of 0.5 gives a preferred height of 100.
	        float preferedWidth = rectTrans.rect.width*rectTrans.localScale.x;
	        float preferedHeight = rectTrans.rect.height*rectTrans.localScale.y;

            if (ScaledHeight && layoutElement.preferredHeight != preferedHeight)
                layoutElement.preferredHeight = preferedHeight;
            if (ScaledWidth && layoutElement.preferredWidth != preferedWidth)
                layoutElement.preferredWidth = preferedWidth;
	    }
	}
}
