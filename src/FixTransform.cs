/*
 * Pins this object to fixed world position and Euler angles in Start and again every Update,
 * whatever its parent does, and applies fixWOrldScale through SetLossyScale.
 */
using UnityEngine;

public class FixTransform : MonoBehaviour 
{
	public Vector3 fixWorldPosition = Vector3.zero;
	public Vector3 fixWorldAngles = Vector3.zero;
	public Vector3 fixWOrldScale = Vector3.one;

	void Start()
	{
		transform.position = fixWorldPosition;
		transform.eulerAngles = fixWorldAngles;
		transform.SetLossyScale(fixWOrldScale);
	}

	void Update()
	{
		transform.position = fixWorldPosition;
		transform.eulerAngles = fixWorldAngles;
		transform.SetLossyScale(fixWOrldScale);
	}

}
