/*
 * Hides the assigned child on start and on each later enable, then shows it once more than
 * delayTime seconds of unpaused frames have passed. Pause and Resume freeze and continue that
 * count.
 */
using UnityEngine;

public class DelayActiveChild : MonoBehaviour {

	public Transform child;
	public float delayTime = 0;

	private float time = 0;
	private bool paused = false;
	private bool invoked = false;
	bool bStart = false;

	// Use this for initialization
	void Start () {
		bStart = true;
		DisActiveChild ();
	}

	void OnEnable() {

		// The first enable comes before Start, so it is skipped here and Start does the hiding.
		if (bStart) {
			DisActiveChild();
		}
	}

	void DisActiveChild() {
		if (child != null && child != transform) {
			child.gameObject.SetActive (false);
		}
		
		
		time = 0;
		invoked = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (paused) {
			return;
		}

		if (invoked) {
			return;
		}
		time += Time.deltaTime;
		if (time > delayTime) {
			if (child != null && child != transform) {
				child.gameObject.SetActive (true);
			}
				
			invoked = true;
		}
		
	}
	
	
	public void Pause() {
		paused = true;
	}
	
	
	public void Resume() {
		paused = false;
	}
}
