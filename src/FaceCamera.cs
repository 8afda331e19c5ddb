/*
 * Each frame, in edit mode too, turns this object so its forward points straight away from
 * cameraToLookAt, keeping world up.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FaceCamera : MonoBehaviour
{
	/// <summary>
	/// Camera to look at
	/// </summary>
	public Camera cameraToLookAt;
	void Update()
	{
		if (cameraToLookAt != null)
		{
			Vector3 v = cameraToLookAt.transform.position;

			transform.LookAt(transform.position - (v - transform.position), Vector3.up);
		}
	}
}
