using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 使用场景限制：Canvas和父canvas相同.
/// </summary>
[ExecuteInEditMode]
public class SyncCanvasOrderWithParent : MonoBehaviour {

    public bool autoEnableGraphicRayCaster = false;

    private Canvas myCanvas;

    private Canvas parentCanvas;

    public int orderBaseOnParentCanvas = 1;

    // Use this for initialization
    void Start () {
        //parent canvas member, we sync this canvas order with parent's
        parentCanvas = transform.parent != null ? transform.parent.GetComponentInParent<Canvas>() : null;
        if(parentCanvas!=null)
        {
            //get my canvas when binding parent canvas together
            myCanvas = GetComponent<Canvas>();
            //no have the canvas, auto add one
            if (myCanvas == null)
            {
                myCanvas = this.gameObject.AddComponent<Canvas>();
                if (autoEnableGraphicRayCaster)
                {
                    // Adding the canvas at runtime keeps it in the parent's hierarchy; the
                    // raycaster line only calls GetComponent and adds nothing.
                    this.gameObject.GetComponent<UnityEngine.UI.GraphicRaycaster>(true);
                }
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	    //we captured the parent canvas order changing, and then sync it.
        if(parentCanvas !=null && parentCanvas.enabled)
        {
            // Throws if a parent canvas exists but this object has no canvas of its own.
            if(myCanvas.sortingOrder != parentCanvas.sortingOrder + orderBaseOnParentCanvas)
            {
                // Override sorting must be on, otherwise a nested canvas takes its parent's order
                // and ignores its own.
                myCanvas.overrideSorting = true;
                myCanvas.sortingOrder = parentCanvas.sortingOrder + orderBaseOnParentCanvas;
            }
        }
	}
}
