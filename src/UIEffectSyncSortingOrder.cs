/*
 * Sets the sorting order of the particle renderers under this object to one above the nearest
 * parent Canvas. OnEnable caches the canvas and collects the renderers. It then starts a coroutine
 * that assigns the order after 0.1 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEffectSyncSortingOrder : MonoBehaviour
{
	private Canvas mCanvas;
	private List<Renderer> renders;
	private int sortingOrder;
	private void OnEnable()
	{
		if(mCanvas == null)
		{
			mCanvas = gameObject.GetComponentInParent<Canvas>();
		}

		if(mCanvas == null)
		{
			return;
		}

		if(mCanvas != null)
		{
			// Example: a canvas with sortingOrder 5 gives the particles 6. The value is read again
			// on every enable, although the canvas stays cached.
			sortingOrder = mCanvas.sortingOrder+1;
		}
		ParticleSystem[] ps = gameObject.GetComponentsInChildren<ParticleSystem>();

		if(ps != null)
		{
			renders = new List<Renderer>();
			for (int i = 0; i < ps.Length; i++)
			{
				Renderer render = ps[i].GetComponent<Renderer>();
				renders.Add(render);
			}
		}

		StartCoroutine(DelaySyncSortingOrder());
	}

	private System.Collections.IEnumerator DelaySyncSortingOrder()
	{
		if(renders == null || renders.Count == 0)
		{
			yield break;
		}
		yield return new WaitForSeconds(0.1f);
		
		for (int i = 0; i < renders.Count; i++)
		{
			renders[i].sortingOrder = sortingOrder;
		}
	}
}
