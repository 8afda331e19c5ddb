/*
 * Pulses the Image's color: over each period of duration seconds, the sine weight goes 0 to 1 to
 * 0, so the color fades from breathColor to color and back; OnDisable restores color.
 */
using UnityEngine.UI;
using UnityEngine;

public class SpriteBreathEffect : MonoBehaviour
{
	float time = 0;
	Image image = null;

	public Color color = Color.white;
	public Color breathColor = new Color (0.9f, 0.1f, 0);
	public float duration = 2;

	void Start ()
	{
		image = GetComponent<Image> ();
	}

	void Update ()
	{
		if (image == null) {
			return;
		}

		time += Time.deltaTime;
		if (time > duration) {
			time = 0;
		}

		// color changing
		image.color = Color.Lerp (breathColor, color, Mathf.Sin (time * Mathf.PI / duration));
	}

	void OnDisable ()
	{
		if (image != null) {
			image.color = color;
		}
	}
}
