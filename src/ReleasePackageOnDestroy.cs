using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Put on an object loaded from a package: when the object is destroyed, its package is queued in
/// ToReleasePackages, and ResMgr releases each queued package a moment later.
/// </summary>
public class ReleasePackageOnDestroy : MonoBehaviour
{
    public static List<string> ToReleasePackages = new List<string>();

    public string PackageName;

    void OnDestroy()
    {
        if (!string.IsNullOrEmpty(PackageName))
        {
            ToReleasePackages.Add(PackageName);
        }
    }
}
