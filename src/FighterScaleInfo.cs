/*
 * Pulses an object's uniform scale from 1 to scaleValue and back over fade-in, hold and fade-out
 * phases, then disables itself. It starts disabled and runs each time something enables it.
 */
using UnityEngine;

public class FighterScaleInfo : MonoBehaviour
{

	public float scaleValue;
	public float fadeInTime;
	public float continueTime;
	public float fadeOutTime;

	public bool unscaleTimeMode = true;

	private float currentTime;
	private bool hasSet;

	void Awake()
	{
		enabled = false;
	}

	void OnEnable()
	{
		transform.localScale = Vector3.one;
		currentTime = 0;
		hasSet = false;
	}
	void OnDisable()
	{
		transform.localScale = Vector3.one;
	}
	void Update()
	{
		if (currentTime < fadeInTime)
		{
			// Linear ramp: with scaleValue 2 and fadeInTime 0.5, the scale at 0.25 seconds is 1.5;
			// a zero fadeInTime skips this branch.
			transform.localScale = Vector3.one * (1 + (scaleValue - 1) * currentTime / fadeInTime);
		}
		else if (currentTime <= fadeInTime + continueTime)
		{
			if (!hasSet)
			{
				transform.localScale = Vector3.one * scaleValue;

				hasSet = true;
			}

		}
		else if (currentTime <= fadeInTime + continueTime + fadeOutTime)
		{
			transform.localScale = Vector3.one * (scaleValue + (1 - scaleValue) * (currentTime - fadeInTime - continueTime) / fadeOutTime);
		}
		else
		{
			enabled = false;
           
			return;
		}

		currentTime += unscaleTimeMode ? Time.unscaledDeltaTime : Time.deltaTime;
	}


}
