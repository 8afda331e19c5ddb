/*
 * Scrolls one or two texture offsets on the renderer's material each frame, each at its own
 * per-second rate.
 */
using UnityEngine;

public class ScrollingUVs_Layers : MonoBehaviour {

	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	public string textureName2 = string.Empty;
	public Vector2 uvAnimationRate2 = new Vector2( 1.0f, 0.0f );
	
	Vector2 uvOffset = Vector2.zero;
	Vector2 uvOffset2 = Vector2.zero;
	
	void LateUpdate () 
	{
		// The first offset advances even while the renderer is disabled. The second advances only
		// while the renderer is enabled and textureName2 is set.
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if(GetComponent<Renderer>().enabled )
		{
			GetComponent<Renderer>().material.SetTextureOffset( textureName, uvOffset );
			if(textureName2!=string.Empty)
			{
				uvOffset2 += ( uvAnimationRate2 * Time.deltaTime );
				GetComponent<Renderer>().material.SetTextureOffset( textureName2, uvOffset2 );
			}
		}
	}
}
