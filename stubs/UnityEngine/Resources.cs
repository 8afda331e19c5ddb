// Stand-in for UnityEngine.Resources, TextAsset and ResourceRequest (not Unity itself): assets are read from
// the files of a folder (Assets/Resources, or an asset bundle's folder). Text and bytes come from the file;
// art (prefabs, textures, sprites, materials, clips) is a blank placeholder of the asked type; a placeholder
// GameObject has a RectTransform, and it and its copies make blank children on Find(path) and add a T on
// GetComponent<T> (Transform.cs, GameObject.cs), so a page's own code can fill it. Text and bytes that aren't
// there stay absent (null).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] m_Bytes = new byte[0];
        public TextAsset() { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }
        public byte[] bytes { get { return m_Bytes; } }
        public string text
        {
            get
            {
                int bom = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, bom, m_Bytes.Length - bom);
            }
        }
        public override string ToString() { return text; }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        internal static string Folder { get { return Path.Combine(Application.dataPath, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance) { return AssetFiles.Load(Folder, path, systemTypeInstance); }
        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest { asset = Load(path, type) };
            request.FinishNextFrame();
            return request;
        }
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation().FinishNextFrame(); }
    }

    // Finds and reads assets among the files of a folder.
    internal static class AssetFiles
    {
        static readonly HashSet<string> s_TextExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".txt", ".bytes", ".json", ".xml", ".csv", ".lua", ".html", ".htm", ".yaml", ".fnt", ".tsv" };

        // The file an asset name stands for: its path inside the folder, its file name, or its name without extension.
        internal static string Find(string folder, string name)
        {
            if (string.IsNullOrEmpty(name) || !Directory.Exists(folder)) return null;
            name = name.Replace('\\', '/');
            string direct = Path.Combine(folder, name);
            if (File.Exists(direct)) return direct;
            string file = Path.GetFileName(name);
            string bare = Path.GetFileNameWithoutExtension(name);
            string byBare = null;
            foreach (var f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                string rel = f.Substring(folder.Length).TrimStart('/', '\\').Replace('\\', '/');
                if (rel.Equals(name, StringComparison.OrdinalIgnoreCase) || Path.ChangeExtension(rel, null).Equals(name, StringComparison.OrdinalIgnoreCase)) return f;
                if (Path.GetFileName(f).Equals(file, StringComparison.OrdinalIgnoreCase)) return f;
                if (byBare == null && Path.GetFileNameWithoutExtension(f).Equals(bare, StringComparison.OrdinalIgnoreCase)) byBare = f;
            }
            return byBare;
        }

        internal static Object Load(string folder, string name, Type type)
        {
            string file = Find(folder, name);
            return file == null ? Placeholder(type, name) : Read(file, type);
        }

        internal static Object Read(string file, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            bool text = s_TextExtensions.Contains(Path.GetExtension(file));
            if (type.IsAssignableFrom(typeof(TextAsset)) && (text || type == typeof(TextAsset)))
                return new TextAsset(name, File.ReadAllBytes(file));
            if (type == typeof(Object) && Path.GetExtension(file).Equals(".prefab", StringComparison.OrdinalIgnoreCase))
                type = typeof(GameObject);
            return Placeholder(type, name);
        }

        // A blank object of the asked type for art that isn't here; none for text that isn't here.
        internal static Object Placeholder(Type type, string name)
        {
            if (type == typeof(TextAsset) || !typeof(Object).IsAssignableFrom(type) || type.IsAbstract && type != typeof(Object)) return null;
            name = Path.GetFileNameWithoutExtension(name ?? "");
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                var go = new GameObject(name, typeof(RectTransform)) { m_IsAsset = true, m_IsPlaceholder = true };
                GameObject.s_Live.Remove(go);
                return go;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                var go = (GameObject)Placeholder(typeof(GameObject), name);
                return go.AddComponent(type);
            }
            Object o;
            try { o = (Object)Activator.CreateInstance(type, true); }
            catch (MissingMethodException) { o = (Object)FormatterServices.GetUninitializedObject(type); }
            o.name = name;
            return o;
        }
    }
}
