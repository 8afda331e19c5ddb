/*
 * Keeps a static reference count per Material. CleanAllMats drops materials whose count is zero or
 * below and whose name ResMgr does not report through ExistAssetBuild, clearing one texture slot
 * on each.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomMatMgr
{
    /// <summary>
    /// Maps each material to its reference count; AddReference starts an entry at 1, and
    /// RemoveReference can take it to zero or below.
    /// </summary>
    static Dictionary<Material, int> mCustomMatReferenceDict = new Dictionary<Material, int>();
    static Queue<Material> mUnusedMatQueue = new Queue<Material>();

    public static UseCustomMat[] FetchCustomMat(GameObject parent)
    {
        return null;
    }

    public static void RemoveCustomMat(UseCustomMat[] customMatList)
    {
    }

    public static void CleanAllMats()
    {
        // Candidates are queued first and removed afterwards, since removing from a Dictionary
        // while enumerating it throws.
        foreach(var kv in mCustomMatReferenceDict)
        {
            if(kv.Value <= 0 && !ResMgr.Instance.ExistAssetBuild(kv.Key.name))
            {
                mUnusedMatQueue.Enqueue(kv.Key);
            }
        }

        while(mUnusedMatQueue.Count > 0)
        {
            var mat = mUnusedMatQueue.Dequeue();
            mCustomMatReferenceDict.Remove(mat);
            // Only one slot is cleared: _SplitAlphaTex when the material has it, otherwise
            // _MainTex.
            if (mat.HasProperty("_SplitAlphaTex"))
            {
                mat.SetTexture("_SplitAlphaTex", null);
            }
            else if (mat.HasProperty("_MainTex"))
            {
                mat.SetTexture("_MainTex", null);
            }
        }
    }

    static void AddReference(Material mat)
    {
        if(mat == null)
        {
            return;
        }

        int refCount = 0;
        if(mCustomMatReferenceDict.TryGetValue(mat,out refCount))
        {
            ++refCount;
            mCustomMatReferenceDict[mat] = refCount;
        }
        else
        {
            mCustomMatReferenceDict.Add(mat,1);
        }
    }

    static void RemoveReference(Material mat)
    {
        if (mat == null)
        {
            return;
        }

        int refCount = 0;
        // Materials with no entry are ignored rather than added with a negative count.
        if (mCustomMatReferenceDict.TryGetValue(mat, out refCount))
        {
            --refCount;
            mCustomMatReferenceDict[mat] = refCount;
        }
    }
}
