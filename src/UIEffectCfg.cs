using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI effects a page prefab uses. They are preloaded into CacheResPoolMgr when the page wakes;
/// the page waits for Ready, then shows an effect as a child named after its asset.
/// </summary>
public class UIEffectCfg : MonoBehaviour
{
    [Serializable]
    public class stUIEffect
    {
        public string assetName;
    }

    public stUIEffect[] UsedEffect;

    private List<GameObject> m_Effects = new List<GameObject>();

    /// <summary>
    /// True once every used effect is in the cache.
    /// </summary>
    public bool Ready
    {
        get
        {
            if (UsedEffect == null)
            {
                return true;
            }
            for (int i = 0; i < UsedEffect.Length; i++)
            {
                if (!CacheResPoolMgr.Instance.HasUIEffect(UsedEffect[i].assetName))
                {
                    return false;
                }
            }
            return true;
        }
    }

    void Awake()
    {
        CacheResPoolMgr.Instance.PreloadUIEffect(UsedEffect);
    }

    /// <summary>
    /// A new instance of a cached effect under parent, or null when it is not cached.
    /// </summary>
    public GameObject CreateEffect(string name, Transform parent, int sortingOrder = 0)
    {
        GameObject go = CacheResPoolMgr.Instance.LoadUIEffect(name);
        if (go != null)
        {
            Attach(go, name, parent, sortingOrder);
        }
        return go;
    }

    /// <summary>
    /// Shows the effect under parent again when it is already there; otherwise creates it.
    /// </summary>
    public GameObject ShowEffect(string name, Transform parent, int sortingOrder = 0)
    {
        if (parent == null)
        {
            return null;
        }
        Transform old = parent.Find(name);
        if (old != null)
        {
            EffectUtility.Instance.SetEffectSortingOrder(old, sortingOrder);
            old.gameObject.SetActive(false);
            old.gameObject.SetActive(true);
            return old.gameObject;
        }
        return CreateEffect(name, parent, sortingOrder);
    }

    /// <summary>
    /// As ShowEffect, loading the effect first when it is not cached.
    /// </summary>
    public void ShowEffectAsync(string name, Transform parent, int sortingOrder = 0)
    {
        if (parent == null)
        {
            return;
        }
        if (parent.Find(name) != null || CacheResPoolMgr.Instance.HasUIEffect(name))
        {
            ShowEffect(name, parent, sortingOrder);
            return;
        }
        CacheResPoolMgr.Instance.LoadUIEffectAsync(name, (go) =>
        {
            if (go == null)
            {
                return;
            }
            if (parent == null)
            {
                GameObject.Destroy(go);
                return;
            }
            Attach(go, name, parent, sortingOrder);
        });
    }

    /// <summary>
    /// Hides every effect this config has shown.
    /// </summary>
    public void DisactiveAll()
    {
        for (int i = m_Effects.Count - 1; i >= 0; i--)
        {
            if (m_Effects[i] == null)
            {
                m_Effects.RemoveAt(i);
                continue;
            }
            m_Effects[i].SetActive(false);
        }
    }

    private void Attach(GameObject go, string name, Transform parent, int sortingOrder)
    {
        go.name = name;
        go.transform.SetParent(parent, false);
        go.SetActive(true);
        EffectUtility.Instance.SetEffectSortingOrder(go.transform, sortingOrder);
        m_Effects.Add(go);
    }
}
