/*
 * Feeds a grey-mask material the sprite's centre in texture UV space and the texture's
 * height/width ratio. Relocation runs on OnEnable, and ResetRect passes rectangle bounds to the
 * same material.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaskGrey : MonoBehaviour
{
	private float Hight = 512;
	private float Width = 512;
	public float Radius = 0.07f;

	private float wr;
	private float hr;
	private float offX;
	private float offY;

	private Image s_temp;

	void Awake ()
	{

	}

	public void Relocation ()
	{
		s_temp = transform.GetComponent<Image> ();
		if (s_temp == null || s_temp.sprite == null || s_temp.sprite.texture == null)
			return;
		// Texture size replaces the 512 defaults.
		Width = s_temp.sprite.texture.width;
		Hight = s_temp.sprite.texture.height;
		
		if (s_temp == null || s_temp.sprite == null)
			return;
		// For a 128-wide sprite at x 256 in a 512x512 texture, wr = 0.25 and offX = 0.5, so
		// _Pivotx is 0.625. With s = 1, _Test equals Radius and _Scale is 1.
		wr = s_temp.sprite.rect.width * 1.0f / Width;
		offX = s_temp.sprite.textureRect.x * 1.0f / Width;
		var s = Hight / Width;
		
		hr = s_temp.sprite.rect.height * 1.0f / Hight;
		offY = s_temp.sprite.textureRect.y * 1.0f / Hight;
		
		s_temp.material.SetFloat ("_Test", Radius * s);
		s_temp.material.SetFloat ("_Scale", s * s);
		s_temp.material.SetFloat ("_Pivotx", offX + wr / 2);
		s_temp.material.SetFloat ("_Pivoty", offY + hr / 2);
	}

	private void OnEnable ()
	{
		Relocation ();
	}

	//track official UI's pos
	public void ResetRect (float x_left, float x_right, float y_up, float y_down)
	{
		// Does nothing until Relocation has found an Image with a sprite.
		if (s_temp == null) {
			return;   
		}

		s_temp.material.SetFloat ("_RectX_Min", x_left);
		s_temp.material.SetFloat ("_RectX_Max", x_right);
		s_temp.material.SetFloat ("_RectY_Min", y_up);
		s_temp.material.SetFloat ("_RectY_Max", y_down);
	}
}
