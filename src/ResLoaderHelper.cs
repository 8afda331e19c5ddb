/*
 * Loads prefab assets keyed by "package:asset", keeps the loaded prefabs as templates, and hands
 * callers inactive clones of them. A request is tried in this order: the local template cache,
 * then an already pending load for the same key, then a prefab taken synchronously from
 * CacheResPoolMgr, and finally a new async ResMgr load whose completion serves every queued
 * callback. Three dictionaries share the same full-name keys: templates, pending callback lists,
 * and a registry holding at most one kept instance per key. An optional short-name index maps the
 * asset part back to full names for the single-argument lookups. Clear and
 * DestoryOneInstanceGameObject remove entries, so a load still in flight finds no pending list and
 * drops its result.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResLoaderHelper
{
    /// <summary>
    /// A key is present from the moment an async load starts until its completion runs, and any new
    /// request for that key is queued here instead of starting another load. IsLoading is true
    /// while any key is present.
    /// </summary>
    private Dictionary<string, List<ResMgr.GameObjectLoaderCallback>> mLoadingAssetsCbMap =
        new Dictionary<string, List<ResMgr.GameObjectLoaderCallback>>();

    /// <summary>
    /// Prefab templates, which are not handed out directly; callers receive clones made by
    /// InstantiateFromGameObjectRef.
    /// </summary>
    private Dictionary<string, GameObject> mGameObjectRefCache = new Dictionary<string, GameObject>();

    /// <summary>
    /// Instances kept per key by LoadOneInstanceGameObject. Unlike the clones given to
    /// LoadGameObject callbacks, these are held here and destroyed by Clear and
    /// DestoryOneInstanceGameObject.
    /// </summary>
    private Dictionary<string, GameObject> mOneInstanceOnlyGos = new Dictionary<string, GameObject>();

    /// <summary>
    ///   短名 => 长名[]的映射
    /// </summary>
    private Dictionary<string, List<string>> mShortNameMap;

    public ResLoaderHelper(bool enableShortName = false)
    {
        EnableShortName = enableShortName;
    }


    public bool EnableShortName
    {
        // Short names count as enabled exactly when the map exists, so the flag needs no field of
        // its own.
        get { return mShortNameMap != null; }

        set
        {
            if (value)
            {
                // Enabling rebuilds the index from scratch out of both registries, using the
                // segment after the first colon as the short name, e.g. "ui:MainPanel" is indexed
                // under "MainPanel". Setting true again discards the old index and rebuilds it.
                mShortNameMap = new Dictionary<string, List<string>>();
                foreach (var name in mGameObjectRefCache.Keys)
                {
                    var shortName = name.Split(':')[1];
                    if (!mShortNameMap.ContainsKey(shortName))
                    {
                        mShortNameMap.Add(shortName, new List<string>());
                    }
                    mShortNameMap[shortName].Add(name);
                }
                foreach (var name in mOneInstanceOnlyGos.Keys)
                {
                    var shortName = name.Split(':')[1];
                    if (!mShortNameMap.ContainsKey(shortName))
                    {
                        mShortNameMap.Add(shortName, new List<string>());
                    }
                    // A key present in both registries is listed only once because of this check;
                    // the template loop above needs no check because dictionary keys are unique.
                    if (!mShortNameMap[shortName].Contains(name))
                    {
                        mShortNameMap[shortName].Add(name);
                    }
                }
            }
            else
            {
                // With the index dropped, the single-argument lookups return null or false.
                mShortNameMap = null;
            }
            
        }
    }

    public bool IsLoading { get { return mLoadingAssetsCbMap.Count > 0; } }

    public void Clear()
    {
        // Dropping the pending lists makes async loads still in progress find no entry on
        // completion, so they discard their result and their queued callbacks never run.
        mLoadingAssetsCbMap.Clear();
        mGameObjectRefCache.Clear();
        // Only the kept single instances are destroyed here; clones already passed to callbacks
        // are not tracked by this class.
        foreach (var go in mOneInstanceOnlyGos.Values)
        {
            if (go != null)
            {
                go.Destroy();
            }
        }
        mOneInstanceOnlyGos.Clear();
        if (mShortNameMap != null) mShortNameMap.Clear();
    }

    /// <summary>
    /// Fires the callback once, after every asset has reported, with results in the same order as
    /// assetNames; e.g. for three names it waits until loadedCount reaches 3, even if the third
    /// arrives first. An empty array never fires it, and neither does a batch whose pending load is
    /// dropped by Clear.
    /// </summary>
    public void LoadMultiGameObjects(string packageName, string[] assetNames, ResMgr.MultiGameObjectLoaderCallback callback,
                                     bool autoCacheRef = true)
    {
        int loadedCount = 0;
        var loadedObjs = new GameObject[assetNames.Length];
        for (int i = 0; i < assetNames.Length; i++)
        {
            // Copy of i for the closure: the for-loop variable is shared by all iterations, so
            // async completions capturing i would all see its final value, which is out of range.
            int index = i;
            LoadGameObject(packageName, assetNames[i],
                           go =>
                           {
                               loadedCount += 1;
                               loadedObjs[index] = go;
                               // LoadGameObject may invoke callbacks synchronously, so when every
                               // asset is cached the whole batch completes before this method
                               // returns.
                               if (loadedCount == assetNames.Length && callback != null)
                               {
                                   callback(loadedObjs);
                               }
                           }, autoCacheRef);
        }
    }

    /// <summary>
    /// Each callback receives its own new inactive clone rather than the template.
    /// </summary>
    public void LoadGameObject(string packageName, string assetName, ResMgr.GameObjectLoaderCallback callback,
                               bool autoCacheRef = true)
    {
        string fullName = packageName + ":" + assetName;
        // Cache hit: the clone is made and delivered synchronously.
        if (mGameObjectRefCache.ContainsKey(fullName))
        {
            if (callback != null)
            {
                callback(InstantiateFromGameObjectRef(mGameObjectRefCache[fullName]));
            }
        }
        else if (mLoadingAssetsCbMap.ContainsKey(fullName))
        {
            // A load for this key is already running, and this callback is served by that load's
            // completion. If LoadOneInstanceGameObject started it, the callback receives the
            // shared kept instance.
            if (callback != null)
            {
                mLoadingAssetsCbMap[fullName].Add(callback);
            }
        }
        else
        {
            // A prefab the pool already holds is used at once, and no pending entry is created.
            GameObject prefabRes = CacheResPoolMgr.Instance.GetCachePrefab(packageName, assetName);
            if (prefabRes != null)
            {
                // With autoCacheRef false the prefab is not remembered here, so a later request
                // goes back to the pool or the loader.
                if (autoCacheRef)
                {
                    mGameObjectRefCache.Add(fullName, prefabRes);
                    AddShortName(assetName, fullName);
                }
                if (callback != null)
                {
                    callback(InstantiateFromGameObjectRef(prefabRes));
                }
            }
            else
            {
                // The pending list is registered before the async call starts, so a loader that
                // completes synchronously still finds it, and requests arriving meanwhile queue
                // instead of loading twice. A null callback (CacheAsset) still creates the entry.
                mLoadingAssetsCbMap.Add(fullName, new List<ResMgr.GameObjectLoaderCallback>());
                if (callback != null)
                {
                    mLoadingAssetsCbMap[fullName].Add(callback);
                }
                ResMgr.Instance.LoadGameObjectRefAsset(packageName, assetName,
                                                       (package, asset, go) =>
                                                       {
                                                           // A missing entry means Clear or
                                                           // DestoryOneInstanceGameObject ran after the load
                                                           // started; the loaded asset is then ignored.
                                                           if (mLoadingAssetsCbMap.ContainsKey(fullName))
                                                           {
                                                               if (autoCacheRef)
                                                               {
                                                                   mGameObjectRefCache.Add(fullName, go);
                                                                   AddShortName(assetName, fullName);
                                                               }
                                                               var callbackList = mLoadingAssetsCbMap[fullName];
                                                               // The entry is removed before the callbacks run, so
                                                               // a callback that requests the same key again does
                                                               // not append to the list being iterated; it hits the
                                                               // template cache or starts a fresh load.
                                                               mLoadingAssetsCbMap.Remove(fullName);
                                                               foreach (var c in callbackList)
                                                               {
                                                                   // Each queued callback gets a separate clone, and a
                                                                   // null result reaches them as null.
                                                                   if (c != null) c(InstantiateFromGameObjectRef(go));
                                                               }
                                                           }
                                                       });
            }
        }
    }

    /// <summary>
    /// Does nothing unless a kept single instance exists for the key. When one does, the key's
    /// template, pending list and short-name entry are also forgotten, so the next request reloads
    /// from the pool or the loader.
    /// </summary>
    public void DestoryOneInstanceGameObject(string packageName, string assetName)
    {
        var fullName = packageName + ":" + assetName;
        if (mOneInstanceOnlyGos.ContainsKey(fullName))
        {
            if (mOneInstanceOnlyGos[fullName] != null)
            {
                mOneInstanceOnlyGos[fullName].Destroy();
            }
            mOneInstanceOnlyGos.Remove(fullName);
            if (mGameObjectRefCache.ContainsKey(fullName))
            {
                mGameObjectRefCache.Remove(fullName);
            }
            if (mLoadingAssetsCbMap.ContainsKey(fullName))
            {
                // Removing the pending list makes an in-flight load for this key discard its
                // result when it completes.
                mLoadingAssetsCbMap.Remove(fullName);
            }
            if (mShortNameMap != null && mShortNameMap.ContainsKey(assetName))
            {
                List<string> names = mShortNameMap[assetName];
                // Walks backwards so that RemoveAt does not shift entries not yet visited.
                for (int i = names.Count - 1; i >= 0; i--)
                {
                    if (names[i] == fullName)
                    {
                        names.RemoveAt(i);
                    }
                }
                // Empty lists are removed because the short-name lookups read names[0].
                if (names.Count == 0)
                {
                    mShortNameMap.Remove(assetName);
                }
            }
        }
    }

    /// <summary>
    /// Keeps at most one instance per key, and a repeated call returns that same instance instead
    /// of cloning. autoCacheRef defaults to false here, so the template is not cached and only the
    /// instance is kept.
    /// </summary>
    public void LoadOneInstanceGameObject(string packageName, string assetName, ResMgr.GameObjectLoaderCallback callback = null,
                                          bool autoCacheRef = false)
    {
        string fullName = packageName + ":" + assetName;
        if (mOneInstanceOnlyGos.ContainsKey(fullName))
        {
            if (callback != null)
            {
                callback(mOneInstanceOnlyGos[fullName]);
            }
            return; // 如果存在，那么不做任何改动
        }
        // The template is already cached: clone it once and register the clone as the kept
        // instance.
        if (mGameObjectRefCache.ContainsKey(fullName))
        {
            mOneInstanceOnlyGos.Add(fullName, InstantiateFromGameObjectRef(mGameObjectRefCache[fullName]));
            AddShortName(assetName, fullName);
            if (callback != null)
            {
                callback(mOneInstanceOnlyGos[fullName]);
            }
        }
        else if (mLoadingAssetsCbMap.ContainsKey(fullName))
        {
            // Joins a load already in progress. If LoadGameObject started it, this callback
            // receives an ordinary clone and no kept instance is registered.
            if (callback != null)
            {
                mLoadingAssetsCbMap[fullName].Add(callback);
            }
        }
        else
        {
            GameObject prefabRes = CacheResPoolMgr.Instance.GetCachePrefab(packageName, assetName);
            if (prefabRes != null)
            {
                if (autoCacheRef)
                {
                    mGameObjectRefCache.Add(fullName, prefabRes);
                    AddShortName(assetName, fullName);
                }

                mOneInstanceOnlyGos.Add(fullName, InstantiateFromGameObjectRef(prefabRes));
                AddShortName(assetName, fullName);
                if (callback != null)
                {
                    callback(mOneInstanceOnlyGos[fullName]);
                }
            }
            else
            {
                mLoadingAssetsCbMap.Add(fullName, new List<ResMgr.GameObjectLoaderCallback>());
                if (callback != null)
                {
                    mLoadingAssetsCbMap[fullName].Add(callback);
                }
                ResMgr.Instance.LoadGameObjectRefAsset(packageName, assetName,
                                                       (package, asset, go) =>
                                                       {
                                                           if (mLoadingAssetsCbMap.ContainsKey(fullName))
                                                           {
                                                               if (autoCacheRef)
                                                               {
                                                                   mGameObjectRefCache.Add(fullName, go);
                                                                   AddShortName(assetName, fullName);
                                                               }
                                                               var callbackList = mLoadingAssetsCbMap[fullName];

                                                               mLoadingAssetsCbMap.Remove(fullName);
                                                               // One clone is made and shared by every queued
                                                               // callback, unlike LoadGameObject, which makes one
                                                               // clone per callback.
                                                               var ins = InstantiateFromGameObjectRef(go);
                                                               mOneInstanceOnlyGos.Add(fullName, ins);
                                                               AddShortName(assetName, fullName);
                                                               foreach (var c in callbackList)
                                                               {
                                                                   if (c != null) c(ins);
                                                               }
                                                           }
                                                       });
            }
        }
    }

    public GameObject InstantiateCachedGameObject(string packageName, string assetName)
    {
        // Returns null when the key has no cached template, since InstantiateFromGameObjectRef
        // maps null to null.
        return InstantiateFromGameObjectRef(GetCachedAsset(packageName, assetName));
    }

    public GameObject InstantiateCachedGameObject(string assetName)
    {
        return InstantiateFromGameObjectRef(GetCachedAsset(assetName));
    }

    /// <summary>
    ///   将资源载入到内存中并一直存在
    /// </summary>
    public void CacheAsset(string packageName, string assetName)
    {
        // A null callback still starts or joins a load. If the key is already pending, the
        // template is kept only if that earlier request asked for caching.
        LoadGameObject(packageName, assetName, null, true);
    }

    public bool HasCachedAsset(string packageName, string assetName)
    {
        return mGameObjectRefCache.ContainsKey(packageName + ":" + assetName);
    }

    public bool HasCachedAsset(string assetName)
    {
        // When the short-name index is disabled, the answer is always false.
        if (EnableShortName)
        {
            if (!mShortNameMap.ContainsKey(assetName)) return false;
            var names = mShortNameMap[assetName];
            // When several full names share a short name, a warning is logged and only the first
            // one registered is checked.
            if (names.Count > 1)
            {
                Log.W("asset short name {0}, more than one asset", assetName);
            }
            return mGameObjectRefCache.ContainsKey(names[0]);
        }
        return false;
    }

    public GameObject GetCachedAsset(string packageName, string assetName)
    {
        string name = packageName + ":" + assetName;
        return mGameObjectRefCache.ContainsKey(name) == false ? null : mGameObjectRefCache[name];
    }

    public GameObject GetCachedAsset(string assetName)
    {
        if (EnableShortName)
        {
            if (!mShortNameMap.ContainsKey(assetName)) return null;
            var names = mShortNameMap[assetName];
            if (names.Count > 1)
            {
                Log.W("asset short name {0}, more than one asset", assetName);
            }
            return mGameObjectRefCache.ContainsKey(names[0]) == false ? null : mGameObjectRefCache[names[0]];
        }
        return null;
    }

    public bool HasOneInstanceGo(string packageName, string assetName)
    {
        string name = packageName + ":" + assetName;
        return mOneInstanceOnlyGos.ContainsKey(name);
    }

    public GameObject GetOneInstanceGo(string packageName, string assetName)
    {
        string name = packageName + ":" + assetName;
        return mOneInstanceOnlyGos.ContainsKey(name) == false ? null : mOneInstanceOnlyGos[name];
    }

    public GameObject GetOneInstanceGo(string assetName)
    {
        if (EnableShortName)
        {
            if (!mShortNameMap.ContainsKey(assetName)) return null;
            var names = mShortNameMap[assetName];
            if (names.Count > 1)
            {
                Log.W("asset short name {0}, more than one asset", assetName);
            }
            return mOneInstanceOnlyGos.ContainsKey(names[0]) == false ? null : mOneInstanceOnlyGos[names[0]];
        }
        return null;
    }

    public bool IsLoadingAsset(string packageName, string assetName)
    {
        return mLoadingAssetsCbMap.ContainsKey(packageName + ":" + assetName);
    }
    
    

    /// <summary>
    /// Called after every insert into either registry; the Contains check stops a full name from
    /// being listed twice when both registries add it.
    /// </summary>
    void AddShortName(string assetName, string fullName)
    {
        if (EnableShortName)
        {
            if (!mShortNameMap.ContainsKey(assetName))
            {
                mShortNameMap.Add(assetName, new List<string>());
            }
            if (!mShortNameMap[assetName].Contains(fullName))
            {
                mShortNameMap[assetName].Add(fullName);
            }
        }
    }

    public static GameObject InstantiateFromGameObjectRef(GameObject goRef)
    {
        if (goRef != null)
        {
            GameObject go = GameObject.Instantiate(goRef) as GameObject;
            // Copying the name drops the "(Clone)" suffix that Unity appends to instantiated
            // objects.
            go.name = goRef.name;
            // Clones start inactive, and callers must activate them themselves.
            go.SetActive(false);
            return go;
        }
        return null;
    }
}
