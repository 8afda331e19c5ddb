/*
 * Replaces the sibling Text's content with the current language's string for textName, on Start
 * and on each ReloadLanguage call.
 */
using UnityEngine;
using UnityEngine.UI;
 
[AddComponentMenu("多语言/MLLabel")]
public class MLLabel : MonoBehaviour {

    public string textName;

	void Start()
    {
        ReloadLanguage();
	}

    public void ReloadLanguage()
    {
        if (!string.IsNullOrEmpty(textName))
        {
            string text = MLManager.GetString(textName);
            // GetString returns the key itself when it is not found, so an untranslated key is
            // shown as is.
            if (!string.IsNullOrEmpty(text))
            {
                GetComponent<Text>().text = text;
            }
        }
    }
}
