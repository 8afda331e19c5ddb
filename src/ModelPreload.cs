using UnityEngine;

/// <summary>
/// Holds a list of model names set in the inspector. This component does nothing with them itself.
/// </summary>
public class ModelPreload : MonoBehaviour {

    public string[] PreloadModels = new string[0];
	// Use this for initialization
	void Start () {
	}
}
