using UnityEngine;
/// <summary>
/// An empty MonoBehaviour with no state or behaviour.
/// </summary>
public class AudioDataMgr:MonoBehaviour {
	// Use this for initialization
    
    public AudioDataMgr()
    {
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
