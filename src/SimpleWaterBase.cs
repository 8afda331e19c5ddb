/*
 * Holds the material that companion water components, such as SimpleSpecularLighting, write shader
 * values into.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SimpleWaterBase : MonoBehaviour {
	
	public Material sharedMaterial;

	public void UpdateShader() {

	}
}
