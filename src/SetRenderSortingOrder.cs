/*
 * Once at start, copies order to this object's renderer sorting order when a renderer exists.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetRenderSortingOrder : MonoBehaviour {

	public int order;
	void Start()
	{
		Renderer r = GetComponent<Renderer>();
		if(r != null)
		{
			r.sortingOrder = order;
		}
	}
}
