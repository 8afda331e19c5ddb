/*
 * On each enable, moves the object along offset by one random factor from -1 to 1, in world or
 * local space. Disabling restores the saved local position.
 */
using UnityEngine;

public class FX_RandomOffset : MonoBehaviour {
	public Vector3 offset = new Vector3 (0, 0, 0);
	public bool worldSpace = false;

	private Vector3 initLocalPosition;

	void OnEnable()
	{
		initLocalPosition = this.transform.localPosition;
		if (worldSpace) {
			this.transform.position += Random.Range (-1f, 1f) * offset;
		} else {
			this.transform.localPosition += Random.Range (-1f, 1f) * offset;
		}
	}

	void OnDisable()
	{
		this.transform.localPosition = initLocalPosition;
	}


}
