using System;
using System.Collections.Generic;

/// <summary>
/// The banned words of chat and names. ChatDataMgr hands the list in with Init; input is then
/// checked with Contain or Find, and shown text has each banned word masked with '*'.
/// </summary>
public static class FilterKeyWords
{
    private static string[] m_KeyWords = new string[0];

    public static void Init(string[] keyWords)
    {
        List<string> words = new List<string>();
        if (keyWords != null)
        {
            foreach (string word in keyWords)
            {
                if (!string.IsNullOrEmpty(word) && !words.Contains(word))
                {
                    words.Add(word);
                }
            }
        }
        // Longer words first, so a word is masked whole before a shorter word inside it.
        words.Sort((a, b) => b.Length.CompareTo(a.Length));
        m_KeyWords = words.ToArray();
    }

    /// <summary>
    /// True when the text holds a banned word; found lists each banned word it holds.
    /// </summary>
    public static bool Find(string text, out string[] found)
    {
        List<string> list = new List<string>();
        if (!string.IsNullOrEmpty(text))
        {
            foreach (string word in m_KeyWords)
            {
                if (text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    list.Add(word);
                }
            }
        }
        found = list.ToArray();
        return found.Length > 0;
    }

    public static bool Contain(string text)
    {
        string[] found;
        return Find(text, out found);
    }

    public static string ReplaceKeywords(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }
        foreach (string word in m_KeyWords)
        {
            int index = text.IndexOf(word, StringComparison.OrdinalIgnoreCase);
            while (index >= 0)
            {
                text = text.Substring(0, index) + new string('*', word.Length) + text.Substring(index + word.Length);
                index = text.IndexOf(word, index + word.Length, StringComparison.OrdinalIgnoreCase);
            }
        }
        return text;
    }
}
