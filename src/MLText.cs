/*
 * A Text whose assigned value is treated as a string key. What it shows is the key's translation
 * from MLManager, and ReloadLanguage refreshes it after a language change.
 */
using UnityEngine;
using UnityEngine.UI;

public class MLText : Text
{
    protected string m_SetText;

    /// <summary>
    /// Text that's being displayed by the Text.
    /// </summary>

    public override string text
    {
        get
        {
            return m_Text;
        }
        set
        {
            // The key is kept separately from m_Text, so a language reload can translate it again.
            // A sibling MLLabel is disabled so it does not overwrite the text with its own key.
            m_SetText = value;
            ReloadLanguage();
            if (GetComponent<MLLabel>() != null)
            {
                GetComponent<MLLabel>().enabled = false;
            }
        }
    }

    protected override void Start()
    {
        base.Start();
        // The text saved in the scene becomes the initial key.
        m_SetText = text;
        ReloadLanguage();
    }

    public void ReloadLanguage()
    {
        string text = MLManager.GetString(m_SetText);
        // GetString gives an empty result only for a null or empty key, which clears the display.
        if (string.IsNullOrEmpty(text))
        {
            if (!string.IsNullOrEmpty(m_Text))
            {
                m_Text = string.Empty;
                SetVerticesDirty();
            }
        }
        else if (m_Text != text)
        {
            m_Text = text;
            SetVerticesDirty();
            SetLayoutDirty();
        }
    }
}
