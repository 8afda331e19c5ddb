using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a page's UI effects under the page's element at rootPath (or a given parent), above the
/// page by an order difference, for a time or until the page goes; Dispose removes them.
/// </summary>
public class PageEffectMgr
{
    private UIBasePage m_Page;
    private string m_RootPath;
    private List<GameObject> m_Effects = new List<GameObject>();

    public PageEffectMgr(UIBasePage page, string rootPath)
    {
        m_Page = page;
        m_RootPath = rootPath;
    }

    /// <summary>
    /// Shows the effect; with a duration above zero it is hidden again after that many seconds.
    /// </summary>
    public GameObject ShowEffect(string name, Transform parent, float duration, int orderDiff)
    {
        if (m_Page == null || m_Page.EffectCfg == null)
        {
            return null;
        }
        if (parent == null)
        {
            GameObject root = m_Page.FindElementGo(m_RootPath);
            parent = root == null ? m_Page.transform : root.transform;
        }
        GameObject go = m_Page.EffectCfg.ShowEffect(name, parent, m_Page.SortingOrder + orderDiff);
        if (go == null)
        {
            return null;
        }
        if (!m_Effects.Contains(go))
        {
            m_Effects.Add(go);
        }
        if (duration > 0f)
        {
            m_Page.StartCoroutine(HideLater(go, duration));
        }
        return go;
    }

    private IEnumerator HideLater(GameObject go, float duration)
    {
        yield return new WaitForSeconds(duration);
        if (go != null)
        {
            go.SetActive(false);
        }
    }

    public void Dispose()
    {
        foreach (GameObject go in m_Effects)
        {
            if (go != null)
            {
                GameObject.Destroy(go);
            }
        }
        m_Effects.Clear();
        m_Page = null;
    }
}
