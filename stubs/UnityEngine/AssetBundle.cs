// Stand-in for UnityEngine.AssetBundle and its requests (not Unity itself): Unity's packed bundle format is not
// rebuilt; a bundle is a folder of that name, whose text and bytes files load as TextAssets for real, and whose
// art loads as a blank placeholder (see AssetFiles in Resources.cs). A bundle that comes as one file (a download of the
// update, saved by the game as name.bin) is that folder packed as a zip archive: it is unpacked to a temporary folder.
// A bundle that isn't shipped at all (art only) opens empty: its art loads as blank placeholders, its text and
// bytes are absent (null).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly string m_Folder;
        AssetBundle(string folder) { m_Folder = folder; name = Path.GetFileName(folder.TrimEnd('/', '\\')); }

        public static AssetBundle LoadFromFile(string path)
        {
            if (path != null && Directory.Exists(path)) return new AssetBundle(path);
            if (path != null && File.Exists(path)) return Unpack(path);
            if (string.IsNullOrEmpty(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            return new AssetBundle(path);
        }
        static AssetBundle Unpack(string file)
        {
            string folder = Path.Combine(Path.GetTempPath(), "unity-bundles", Guid.NewGuid().ToString("N"), Path.GetFileName(file));
            try
            {
                using (var zip = ZipFile.OpenRead(file))
                    foreach (var entry in zip.Entries)
                    {
                        string target = Path.Combine(folder, entry.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        if (entry.Name.Length > 0) using (var from = entry.Open()) using (var to = File.Create(target)) from.CopyTo(to);
                    }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Unable to read archive file: " + file);
                return null;
            }
            return new AssetBundle(folder);
        }
        /// <summary>
        /// The crc is ignored in this stub, unlike Unity, which fails the load when the bundle's
        /// checksum does not match.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path); }
        /// <summary>
        /// The bundle is opened at once, before the request is returned, unlike Unity, which loads
        /// it in the background.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var request = new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) };
            request.FinishNextFrame();
            return request;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type) { return AssetFiles.Load(m_Folder, name, type); }
        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return Request(LoadAsset(name, type)); }
        public Object[] LoadAssetWithSubAssets(string name) { return LoadAssetWithSubAssets(name, typeof(Object)); }
        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object { return Array.ConvertAll(LoadAssetWithSubAssets(name, typeof(T)), o => (T)o); }
        /// <summary>
        /// Gives at most the main asset in this stub, unlike Unity, which also returns the asset's
        /// sub-assets.
        /// </summary>
        public Object[] LoadAssetWithSubAssets(string name, Type type) { var a = LoadAsset(name, type); return a == null ? new Object[0] : new[] { a }; }
        public AssetBundleRequest LoadAssetWithSubAssetsAsync(string name) { return LoadAssetWithSubAssetsAsync(name, typeof(Object)); }
        public AssetBundleRequest LoadAssetWithSubAssetsAsync(string name, Type type) { return Request(LoadAssetWithSubAssets(name, type)); }

        public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
        public T[] LoadAllAssets<T>() where T : Object { return Array.ConvertAll(LoadAllAssets(typeof(T)), o => (T)o); }
        public Object[] LoadAllAssets(Type type)
        {
            var all = new List<Object>();
            if (!Directory.Exists(m_Folder)) return all.ToArray();
            foreach (var f in Directory.GetFiles(m_Folder, "*", SearchOption.AllDirectories))
            {
                var o = AssetFiles.Read(f, type);
                if (o != null && type.IsInstanceOfType(o)) all.Add(o);
            }
            return all.ToArray();
        }
        public AssetBundleRequest LoadAllAssetsAsync() { return Request(LoadAllAssets()); }
        /// <summary>
        /// Names are paths relative to the bundle folder here, unlike Unity, which gives the asset
        /// paths the bundle was built from.
        /// </summary>
        public string[] GetAllAssetNames()
        {
            if (!Directory.Exists(m_Folder)) return new string[0];
            return Array.ConvertAll(Directory.GetFiles(m_Folder, "*", SearchOption.AllDirectories),
                f => f.Substring(m_Folder.Length).TrimStart('/', '\\').Replace('\\', '/').ToLowerInvariant());
        }

        public bool Contains(string name) { return AssetFiles.Find(m_Folder, name) != null; }
        /// <summary>
        /// The argument is ignored and assets already loaded stay alive here, unlike Unity, where
        /// true destroys them too.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }

        static AssetBundleRequest Request(params Object[] assets)
        {
            var request = new AssetBundleRequest { allAssets = assets, asset = assets.Length > 0 ? assets[0] : null };
            request.FinishNextFrame();
            return request;
        }
        static AssetBundleRequest Request(Object asset) { return Request(asset == null ? new Object[0] : new[] { asset }); }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
        public Object[] allAssets { get; internal set; }
    }
}
