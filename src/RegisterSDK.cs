using UnityEngine;
using UnityEngine.SceneManagement;

public class RegisterSDK : MonoBehaviour
{
    private float fBeginTime;
	// Use this for initialization
	void Start () {
        fBeginTime = 0;
	}

	// Update is called once per frame
	void Update () {
        // fBeginTime stays 0, so Splash loads once game time passes 0.1 seconds.
        float fTime = Time.time - fBeginTime;
        if (fTime > 0.1f)
        {
            SceneManager.LoadScene("Splash");
        }
    }
}
