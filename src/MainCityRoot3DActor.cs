using UnityEngine;

/// <summary>
/// Starts main city setup once this object's Start runs; relies on GameMgr.Instance already
/// existing.
/// </summary>
public class MainCityRoot3DActor : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GameMgr.Instance.InitMainCity();
	}
}
