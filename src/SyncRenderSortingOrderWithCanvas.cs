/*
 * Sets the sorting order of this object's Renderer, or by default of every Renderer in its
 * children, to a Canvas's order plus orderDiff. Without an assigned canvas, Start uses the nearest
 * Canvas above the parent, and Update writes only when that sum differs from the last one written.
 */
using UnityEngine;

/// <summary>
/// 作用：同步RenderTexture的层级和canvas的层级
/// 使用场景：在RenderTexture层级要落到Canvas时
/// </summary>
[ExecuteInEditMode]
public class SyncRenderSortingOrderWithCanvas : MonoBehaviour {

    public Canvas canvas;

    public int orderDiff;

    public bool includeChildren = true;

    /// <summary>
    /// Holds the last sum written; Renderers added later keep their own order until the canvas
    /// order or orderDiff changes.
    /// </summary>
    int lastSyncOrder = -1;

	// Use this for initialization
	void Start () {
        //要同步的Canvas为null时取父节点往上的第一个canvas
        if(canvas == null)
        {
            canvas = transform.parent != null ? transform.parent.GetComponentInParent<Canvas>() : null;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (canvas != null && canvas.enabled)
        {
            if (lastSyncOrder != canvas.sortingOrder + orderDiff)
            {
                SyncSortingOrder();
            }
        }
	}

    //执行同步sortingOrder的方法
    void SyncSortingOrder()
    {
        //标配是需要对它的所有子进行修改，classic usage：修改Model的Order
        if (includeChildren)
        {
            //对所有子节点的Renderer进行设置，parentcanvas.sortingOrder ，然后在加上被给定的期望order
            foreach (Renderer r in transform.gameObject.GetComponentsInChildren<Renderer>())
            {
                r.sortingOrder = canvas.sortingOrder + orderDiff;
            }
        }
        else
        {
            Renderer r = gameObject.GetComponent<Renderer>();
            if (r != null)
            {
                r.sortingOrder = canvas.sortingOrder + orderDiff;
            }
        }
        lastSyncOrder = canvas.sortingOrder + orderDiff;
    }
}
