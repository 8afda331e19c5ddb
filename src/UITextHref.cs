using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A label whose text may hold links written as &lt;a href=NAME&gt;label&lt;/a&gt;. SetText shows the
/// labels and keeps the link names; a click on the label calls onHrefClick with its first link.
/// </summary>
public class UITextHref : Text, IPointerClickHandler
{
    [Serializable]
    public class HrefClickEvent : UnityEvent<string> { }

    private static readonly Regex s_HrefRegex = new Regex(@"<a href=([^>\n\s]+)>(.*?)(</a>)", RegexOptions.Singleline);

    public HrefClickEvent onHrefClick = new HrefClickEvent();

    private List<string> m_Hrefs = new List<string>();

    public void SetText(string content)
    {
        m_Hrefs.Clear();
        text = Parse(content, m_Hrefs);
    }

    public void Clear()
    {
        m_Hrefs.Clear();
        text = string.Empty;
    }

    /// <summary>
    /// The width the content takes on one line, links shown as their labels.
    /// </summary>
    public float CalcWidth(string content)
    {
        string old = text;
        text = Parse(content, null);
        float width = preferredWidth;
        text = old;
        return width;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (m_Hrefs.Count > 0)
        {
            onHrefClick.Invoke(m_Hrefs[0]);
        }
    }

    private static string Parse(string content, List<string> hrefs)
    {
        if (string.IsNullOrEmpty(content))
        {
            return string.Empty;
        }
        return s_HrefRegex.Replace(content, (m) =>
        {
            if (hrefs != null)
            {
                hrefs.Add(m.Groups[1].Value);
            }
            return m.Groups[2].Value;
        });
    }
}
