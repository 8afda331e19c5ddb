/*
 * Queues game-object load requests. LoadGameObject only records the package name, asset name and
 * callback in a shared static list. Nothing here loads an asset, calls a callback or removes an
 * entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AssetLoaderProxy
{
    public delegate void LoadAssetCb<T>(T asset) where T : UnityEngine.Object;

    public class GameObjectLoaderItem
    {
        public string packageName;
        public string assetName;
        public LoadAssetCb<UnityEngine.GameObject> cb;

        public GameObjectLoaderItem(string packageName, string assetName, LoadAssetCb<UnityEngine.GameObject> cb)
        {
            this.packageName = packageName;
            this.assetName = assetName;
            this.cb = cb;
        }
    }

    /// <summary>
    /// Shared by all callers; entries keep request order, duplicates included.
    /// </summary>
    public static List<GameObjectLoaderItem> gameObjectLoaderList = new List<GameObjectLoaderItem>();

    public static void LoadGameObject(string packageName, string assetName, LoadAssetCb<GameObject> cb)
    {
        gameObjectLoaderList.Add(
            new GameObjectLoaderItem(
                packageName, assetName, cb));
    }
}
