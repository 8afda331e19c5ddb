/*
 * At Start, gives every Image under this object, this one included, the texture of this object's
 * Image as the material's "_MaskTex".
 */
using UnityEngine;
using UnityEngine.UI;

public class MaskCover : Mask
{
	protected override void Start ()
	{
		Image[] images = transform.gameObject.GetComponentsInChildren<Image> ();
		foreach (var temp in images) {
			temp.material.SetTexture ("_MaskTex", GetComponent<Image> ().mainTexture);

		}
        
	}

}
