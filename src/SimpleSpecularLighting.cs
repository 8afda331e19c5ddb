/*
 * Once at start, writes the specular light's forward direction into the water base's material as
 * _WorldLightDir, when both are set; later rotations are not picked up.
 */
using UnityEngine;

[RequireComponent(typeof(SimpleWaterBase))]
[ExecuteInEditMode]
public class SimpleSpecularLighting : MonoBehaviour {

	public Transform specularLight;
	private SimpleWaterBase waterBase;
	
	public void Start () {
		waterBase = (SimpleWaterBase)gameObject.GetComponent(typeof(SimpleWaterBase));
		if (specularLight && waterBase.sharedMaterial)
			waterBase.sharedMaterial.SetVector("_WorldLightDir", specularLight.transform.forward);
	}
}
