using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types its content into the Text on its object a few characters at a time, as dialogs show a
/// line; ShowImmediately shows the rest at once, and IsEnd tells when the whole line shows.
/// </summary>
public class TextShowController : MonoBehaviour
{
    public float charsPerSecond = 20f;

    private string m_Content = string.Empty;
    private float m_Time;
    private int m_Shown;

    public string content
    {
        get { return m_Content; }
        set
        {
            m_Content = value ?? string.Empty;
            Restart();
        }
    }

    public bool IsEnd
    {
        get { return m_Shown >= m_Content.Length; }
    }

    void OnEnable()
    {
        Restart();
    }

    public void ShowImmediately()
    {
        m_Shown = m_Content.Length;
        Refresh();
    }

    void Update()
    {
        if (IsEnd)
        {
            return;
        }
        m_Time += Time.deltaTime;
        m_Shown = Mathf.Min(m_Content.Length, (int)(m_Time * charsPerSecond));
        Refresh();
    }

    private void Restart()
    {
        m_Time = 0f;
        m_Shown = 0;
        Refresh();
    }

    private void Refresh()
    {
        Text text = GetComponent<Text>();
        if (text != null)
        {
            text.text = m_Content.Substring(0, m_Shown);
        }
    }
}
