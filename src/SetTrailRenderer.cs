/*
 * At start, gives this object's trail renderer the sorting layer and order of the renderer on
 * syncSortingWith, when that transform is set.
 */
using UnityEngine;

public class SetTrailRenderer : MonoBehaviour {

	public Transform syncSortingWith;
	void Start()
	{
		TrailRenderer r = GetComponent<TrailRenderer>();
		if(syncSortingWith != null)
		{
			Renderer r1 = syncSortingWith.GetComponent<Renderer>();
			r.sortingLayerName = r1.sortingLayerName;
			r.sortingOrder = r1.sortingOrder;
		}
	}
}
