/*
 * Clones its GameObject once a second, forever, and removes this component from each clone.
 */
using UnityEngine;
using System.Collections;

public class FS_AddSome : MonoBehaviour {
	void Start () {
		StartCoroutine (MakeSomeNewOnes ());
	}

	IEnumerator MakeSomeNewOnes () {
		while (true) {
			GameObject go = Object.Instantiate (gameObject) as GameObject;
			Destroy (go.GetComponent<FS_AddSome> ());
			yield return new WaitForSeconds (1);
		}
	}
}
