/*
 * Reset works out this rect's bounds relative to where the world origin falls in its local space,
 * and writes them into the GreyWithMask2D material loaded from Resources. rect is set in Start, so
 * Reset needs Start to have run.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaskUI : RectMask2D
{

	public float minX;
	public float minY;

	public float maxX;
	public float maxY;

	public float x;
	public float y;
	public float z;
	public RectTransform rect;

	void Start ()
	{
		rect = GetComponent<RectTransform> ();
	}

	public void Reset ()
	{
		Vector3 v = transform.InverseTransformPoint (Vector3.zero);   
		// Bounds are plus or minus half the size, shifted by v. For width 200 and v.x 50, that
		// gives minX -150 and maxX 50.
		minX = rect.rect.width / 2 * -1 - v.x;
		maxX = rect.rect.width / 2 - v.x;

		minY = rect.rect.height / 2 * -1 - v.y;
		maxY = rect.rect.height / 2 - v.y;

		SetMeterial ();

		x = v.x;    
		y = v.y;
		z = v.z;  
	}

	void SetMeterial ()
	{
		// Resources.Load returns the asset itself, so these values reach every user of that
		// material.
		Material meterial = Resources.Load<Material> ("Res/UI/Material/GreyWithMask2D");
		if (meterial != null) {
			meterial.SetFloat ("_MinX", minX);
			meterial.SetFloat ("_MinY", minY);
			meterial.SetFloat ("_MaxX", maxX);
			meterial.SetFloat ("_MaxY", maxY);
		} else {
			Log.e ("Null Material");
		}   
	}
}
