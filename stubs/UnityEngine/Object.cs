// Stand-in for UnityEngine.Object (not Unity itself): names, instance ids, Instantiate (copies a hierarchy),
// Destroy at the end of the frame, DestroyImmediate, DontDestroyOnLoad, FindObject(s)OfType and Unity's
// "== null after destroy" comparison.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public partial class Object
    {
        static int s_NextId;
        static readonly List<Object> s_PendingDestroy = new List<Object>();
        internal readonly int m_InstanceID = ++s_NextId;
        internal bool m_Destroyed;
        string m_Name;

        public virtual string name { get { return m_Name ?? ""; } set { m_Name = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return m_InstanceID; }
        public override int GetHashCode() { return m_InstanceID; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        internal static bool Alive(Object o) { return (object)o != null && !o.m_Destroyed; }
        public static implicit operator bool(Object exists) { return Alive(exists); }
        public static bool operator ==(Object x, Object y)
        {
            if ((object)x == null || (object)y == null) return !Alive(x) && !Alive(y);
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            if (t > 0f) { PlayerLoop.After(t, () => Destroy(obj)); return; }
            if (!s_PendingDestroy.Contains(obj)) s_PendingDestroy.Add(obj);
        }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (Alive(obj)) obj.DestroyNow(); }
        /// <summary>
        /// The allowDestroyingAssets flag is ignored here, and anything still alive is destroyed.
        /// Unity refuses to destroy an asset through DestroyImmediate unless this flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }
        internal static void FlushDestroyed()
        {
            while (s_PendingDestroy.Count > 0)
            {
                var o = s_PendingDestroy[0];
                s_PendingDestroy.RemoveAt(0);
                if (Alive(o)) o.DestroyNow();
            }
        }
        internal virtual void DestroyNow() { m_Destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_Scene = SceneManagement.SceneManager.DontDestroyOnLoadHandle;
        }

        // ---- Find ----
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { var all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in GameObject.s_Live.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (var c in go.m_Components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
            }
            return found.ToArray();
        }

        // ---- Instantiate ----
        public static Object Instantiate(Object original) { return Instantiate(original, null, false); }
        public static Object Instantiate(Object original, Transform parent) { return Instantiate(original, parent, false); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return Clone(original, parent, instantiateInWorldSpace, null, null);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // An object that belongs to no GameObject is copied member by member, so its
                // lists, arrays and class instances stay shared with the original. Unity instead
                // copies serialized fields in depth. Only the destroyed flag, the instance id and
                // the name are reset on the copy.
                var copy = (Object)original.MemberwiseClone();
                copy.m_Destroyed = false;
                typeof(Object).GetField(nameof(m_InstanceID), BindingFlags.Instance | BindingFlags.NonPublic).SetValue(copy, ++s_NextId);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var clone = srcGo.CloneTree(map);
            foreach (var pair in map) (pair.Value as Component)?.CopyFieldsFrom((Component)pair.Key, map);
            var t = clone.transform;
            GameObject.s_Suspend++;  // Awake and OnEnable come once the copy is placed and named
            try
            {
                t.SetParent(parent, worldStays);
                if (position.HasValue) t.position = position.Value;
                if (rotation.HasValue) t.rotation = rotation.Value;
                clone.name = srcGo.name + "(Clone)";
            }
            finally { GameObject.s_Suspend--; }
            clone.RefreshTree();
            return map[original];
        }

        // What Instantiate's copy puts in a field: Unity copies what it serializes. References to objects inside
        // the copied hierarchy point at the copies; arrays, lists and the [Serializable] classes of the project
        // and the engine are copied in depth; any other class is not serialized, so the copy keeps its own value (Keep).
        internal static readonly object Keep = new object();
        internal static object Remap(object v, Dictionary<Object, Object> map, int depth = 0)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : v;
            if (depth > 7 || v is Delegate) return Keep;
            var type = v.GetType();
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) { var e = Remap(copy.GetValue(i), map, depth + 1); copy.SetValue(e == Keep ? null : e, i); }
                return copy;
            }
            if (v is IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var e in list) { var r = Remap(e, map, depth + 1); copy.Add(r == Keep ? null : r); }
                return copy;
            }
            if (!type.IsSerializable || type.Assembly == typeof(object).Assembly || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return Keep;
            var clone = Activator.CreateInstance(type, true);
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    var r = Remap(f.GetValue(v), map, depth + 1);
                    if (r != Keep) f.SetValue(clone, r);
                }
            return clone;
        }
    }
}
