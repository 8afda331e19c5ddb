/*
 * Crops an image like a fill bar by sizing this object's Mask rect to Value times the child
 * image's width, or its height when Horizontal is false. Update resizes only when Value differs
 * from the last applied value, and looks up a child named Img if none is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIImageSlider : MonoBehaviour{
	public Transform SliderRect;
	public bool Horizontal = true;

	[Range(0, 1)]
	public float Value = 1.0f;
	/// <summary>
	/// This starts equal to Value's default, so nothing is resized until Value moves away from 1.
	/// </summary>
	private float mInternalValue = 1.0f;

	// Use this for initialization
	void Start () {
		if (SliderRect == null)
		{
			SliderRect = transform.Find("Img");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (mInternalValue != Value)
		{
			mInternalValue = Value;
			if(SliderRect == null)
			{
				SliderRect = transform.Find("Img");
			}
			if (Horizontal && SliderRect != null)
			{
				var img = SliderRect.GetComponent<Image>();
				if(img != null){
					// A 200-wide image at Value 0.25 gives a 50-wide mask, and the mask's height
					// is left as it is.
					float width = img.rectTransform.rect.width * mInternalValue;
					var rectMask = GetComponent<Mask>().rectTransform;
					rectMask.sizeDelta = new Vector2(width, rectMask.sizeDelta.y);
				}
			}
			else if(SliderRect != null){
				var img = SliderRect.GetComponent<Image>();
				if (img != null)
				{
					float height = img.rectTransform.rect.height * mInternalValue;
					var rectMask = GetComponent<Mask>().rectTransform;
					rectMask.sizeDelta = new Vector2(rectMask.sizeDelta.x, height);
				}
			}
		}
	}
}
