/*
 * Copies the Renderer sorting order of syncWith plus orderDiff onto this object's Renderer every
 * frame, in edit mode too. Both renderers are fetched once in Start, so syncWith must be set
 * before then; with an order of 5 and orderDiff 2 this renderer gets 7.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SyncRenderSortingOrder : MonoBehaviour {

    public Transform syncWith;

    public int orderDiff;

    //RenderQueue的类
    Renderer myRenderer;
    Renderer hisRenderer;

	// Use this for initialization
	void Start () {
        //有人要和我的order同步的时候
        if (syncWith != null)
        {
            //我的renderer
            myRenderer = GetComponent<Renderer>();
            //被同步对象的renderer
            hisRenderer = syncWith.GetComponent<Renderer>();
        }
	}
	
	// Update is called once per frame
	void Update () {
        //如果有被同步对象，并且被同步对象和自身renderer都存在才执行同步
        if (myRenderer !=null && hisRenderer!=null)
        {
            //判断自身和被同步对象的order是否有必要执行同步
            if(myRenderer.sortingOrder != hisRenderer.sortingOrder + orderDiff)
            {
                //符合条件的立即执行
                myRenderer.sortingOrder = hisRenderer.sortingOrder + orderDiff;
            }
        }
	}
}
