/*
 * Shows a language-specific sprite on the sibling Image through MLManager.SetImage, keyed by
 * spriteName and an optional sub-path.
 */
using UnityEngine;
using UnityEngine.UI;
 
[AddComponentMenu("多语言/MLImage")]
public class MLImage : MonoBehaviour {

    public string spritePath;
    public string spriteName;
    public bool preserveAspect = true;

    void Start()
    {
        // With no name set, the current sprite's name becomes the key; if the Image or sprite is
        // missing, the name stays empty and ReloadLanguage does nothing.
        if (string.IsNullOrEmpty(spriteName))
        {
            try
            {
                spriteName = GetComponent<Image>().sprite.name;
            }
            catch
            {
                Log.E("get sprite name error!");
            }
        }

        ReloadLanguage();
    }
	
	public void ReloadLanguage()
    {
        if (!string.IsNullOrEmpty(spriteName))
            MLManager.SetImage(GetComponent<Image>(), spriteName, spritePath, preserveAspect);
    }
}
