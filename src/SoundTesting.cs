/*
 * A component whose Start and Update are empty.
 */
using UnityEngine;

public class SoundTesting : MonoBehaviour {

    void Start ()
    {
        
    }
	
	void Update ()
    {
	
	}
}
