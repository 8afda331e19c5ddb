/*
 * Hides all nine background objects when the component starts. Start uses each referenced
 * Transform, so all of them must be set before then.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitBgController : MonoBehaviour {
    public Transform commBg;
    public Transform youwoBg;
    public Transform liukwBg;
    public Transform qingfengBg;
    public Transform youwoXXHDBg;

    public Transform youwoHDWBg;
    public Transform youwoHDCQBg;
    public Transform youwoTTHDBg;
	public Transform extraBagBg;

	// Use this for initialization
	void Start () 
    {
        // This array is empty, so the loop below enables no images.
        Image[] imgs = new Image[0];
        liukwBg.gameObject.SetActive(false);
        commBg.gameObject.SetActive(false);
        youwoBg.gameObject.SetActive(false);
        qingfengBg.gameObject.SetActive(false);
        youwoXXHDBg.gameObject.SetActive(false);
        youwoHDWBg.gameObject.SetActive(false);
        youwoHDCQBg.gameObject.SetActive(false);
        youwoTTHDBg.gameObject.SetActive(false);
		extraBagBg.gameObject.SetActive (false);

        if (imgs != null)
        {
            for (int i = 0; i < imgs.Length; i++)
            {
                imgs[i].enabled = true;
            }

        }
	}


	// Update is called once per frame
	void Update () {
	
	}
}
