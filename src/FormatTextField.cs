/*
 * ValidateArgs writes string.Format(formatString, args) into the Text on this object, fetching the
 * Text if Start has not cached it. Null args leave the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class FormatTextField : MonoBehaviour
{
	public string formatString;
	public string[] args;
	Text mText;

	// Use this for initialization
	void Start () {
		mText = GetComponent<Text>();
	}

	public void ValidateArgs()
	{
		if(mText == null)
		{
			mText = GetComponent<Text>();
		}
		if(mText != null)
		{
			if(args != null)
			mText.text = string.Format(formatString, args);
		}
	}
}
