using UnityEngine;

public class ModelViewController : MonoBehaviour {
	
	public Camera viewCamera;
	
	// Use this for initialization
	void Start () {
		if (viewCamera != null){
			// Disabled so the camera renders only through the manual Render call each LateUpdate,
			// with a square aspect.
			viewCamera.enabled = false;
			viewCamera.aspect = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	// must late update for correct position
	void LateUpdate(){
		if (viewCamera != null){
			viewCamera.Render();
		}
	}
}
