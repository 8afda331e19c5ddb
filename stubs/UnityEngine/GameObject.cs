// Stand-in for UnityEngine.GameObject (not Unity itself): a named object holding components, with its own
// Transform, active state, layer and tag, found by GameObject.Find over the live objects.
// A blank placeholder (art that isn't shipped, see AssetFiles in Resources.cs) and its copies answer
// GetComponent<T> with a T added to them, so a page's own code can fill them; real objects never do. A search among
// children that finds no T and passes a placeholder answers as GetComponent<T> on the first such placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        internal static readonly List<GameObject> s_Live = new List<GameObject>();
        internal static int s_Suspend;  // while > 0 (copying a hierarchy), no messages are sent
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;  // a prefab loaded from a bundle or Resources: not in the scene, copied by Instantiate
        internal bool m_IsPlaceholder;  // blank art standing in for an asset that isn't shipped, or a child made on demand under it
        internal int m_Scene = SceneManagement.SceneManager.ActiveHandle;
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        /// <summary>
        /// A RectTransform that is not the first type is skipped by the loop below, so the object
        /// keeps a plain Transform unless a listed component requires one; in Unity a RectTransform
        /// anywhere in the list replaces the Transform.
        /// </summary>
        public GameObject(string name, params Type[] components) : this(name, components.Length > 0 && components[0] == typeof(RectTransform))
        {
            foreach (var t in components) if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }
        GameObject(string name, bool rect)
        {
            this.name = name;
            m_Transform = rect ? new RectTransform() : new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            s_Live.Add(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is kept here, unlike Unity, which accepts only layers 0 to 31 and logs an error
        /// for others.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// A tag that is not defined just gives false here, unlike Unity, which reports the tag as
        /// not defined.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }
        public SceneManagement.Scene scene { get { return new SceneManagement.Scene(m_Transform.root.gameObject.m_Scene); } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return !m_Destroyed && !m_IsAsset && m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            // On a destroyed object this returns silently, unlike Unity, where using a destroyed
            // GameObject throws MissingReferenceException.
            if (m_ActiveSelf == value || m_Destroyed) return;
            m_ActiveSelf = value;
            RefreshTree();
        }

        // Sends Awake/OnEnable/OnDisable to the behaviours of this object and its children whose state changed.
        internal void RefreshTree()
        {
            if (s_Suspend > 0 || m_Destroyed) return;
            foreach (var c in m_Components.ToArray()) if (Alive(c)) c.Refresh();
            foreach (var child in m_Transform.m_Children.ToArray()) child.gameObject.RefreshTree();
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            foreach (var go in s_Live.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (name.StartsWith("/") && go.transform.parent != null) continue;
                int slash = path.IndexOf('/');
                if (slash < 0) { if (go.name == path) return go; continue; }
                if (go.transform.parent == null && go.name == path.Substring(0, slash))
                {
                    var t = go.transform.Find(path.Substring(slash + 1), false);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            if (name.IndexOf('/') > 0)  // a path may also start below the root
                foreach (var go in s_Live.ToArray())
                {
                    var t = go.activeInHierarchy ? go.transform.Find(path, false) : null;
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            return null;
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return null;
            if (type == typeof(RectTransform))
            {
                if (m_Transform is RectTransform) return m_Transform;
                var rt = new RectTransform();
                rt.m_GameObject = this;
                m_Transform.MoveTo(rt);
                m_Components[0] = m_Transform = rt;
                return rt;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var need in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (need != null && GetComponent(need) == null) AddComponent(need);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (s_Suspend == 0) c.Refresh();
            return c;
        }
        internal Component AddCopyOf(Component src)
        {
            if (src is Transform) return m_Transform;
            var c = (Component)Activator.CreateInstance(src.GetType(), true);
            c.m_GameObject = this;
            m_Components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components) if (type.IsInstanceOfType(c) && Alive(c)) return c;
            if (m_IsPlaceholder && !m_Destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !s_Bases.Contains(type)) return AddComponent(type);
            return null;
        }
        static readonly HashSet<Type> s_Bases = new HashSet<Type> { typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };
        public Component GetComponent(string type)
        {
            foreach (var c in m_Components) if ((c.GetType().Name == type || c.GetType().FullName == type) && Alive(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return GetComponents<T>(false, false, false); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
        public Component[] GetComponents(Type type) { return Array.ConvertAll(Collect(type, false, false, false).ToArray(), o => (Component)o); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            var all = Collect(type, true, false, includeInactive);
            if (all.Count > 0) return (Component)all[0];
            var holder = FirstPlaceholder(this, includeInactive);
            return holder != null ? holder.GetComponent(type) : null;
        }
        // The first placeholder the search among children passes (this object or a child): it answers as GetComponent does.
        static GameObject FirstPlaceholder(GameObject go, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return null;
            if (go.m_IsPlaceholder) return go;
            foreach (var child in go.m_Transform.m_Children)
            {
                var found = FirstPlaceholder(child.gameObject, includeInactive);
                if (found != null) return found;
            }
            return null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponents<T>(true, false, false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponents<T>(true, false, includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponents<T>(true, false, includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return Array.ConvertAll(Collect(type, true, false, includeInactive).ToArray(), o => (Component)o); }
        public T GetComponentInParent<T>() { var all = GetComponents<T>(false, true, false); return all.Length > 0 ? all[0] : default(T); }
        public Component GetComponentInParent(Type type) { var all = Collect(type, false, true, false); return all.Count > 0 ? (Component)all[0] : null; }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return GetComponents<T>(false, true, includeInactive); }

        T[] GetComponents<T>(bool children, bool parents, bool includeInactive)
        {
            return Collect(typeof(T), children, parents, includeInactive).ConvertAll(o => (T)o).ToArray();
        }
        List<object> Collect(Type type, bool children, bool parents, bool includeInactive)
        {
            var found = new List<object>();
            Walk(this, type, children, parents, includeInactive || !(children || parents), found);
            return found;
        }
        static void Walk(GameObject go, Type type, bool children, bool parents, bool includeInactive, List<object> found)
        {
            if (includeInactive || go.activeInHierarchy)
                foreach (var c in go.m_Components) if (type.IsInstanceOfType(c) && Alive(c)) found.Add(c);
            if (children) foreach (var child in go.m_Transform.m_Children) Walk(child.gameObject, type, true, false, includeInactive, found);
            if (parents && go.m_Transform.m_Parent != null) Walk(go.m_Transform.m_Parent.gameObject, type, false, true, includeInactive, found);
        }

        // ---- copying and destroying ----
        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            s_Suspend++;
            try
            {
                var copy = new GameObject(name, m_Transform is RectTransform) { layer = layer, tag = tag, hideFlags = hideFlags };
                copy.m_ActiveSelf = m_ActiveSelf;
                copy.m_IsPlaceholder = m_IsPlaceholder;
                map[this] = copy;
                foreach (var c in m_Components) if (Alive(c)) map[c] = copy.AddCopyOf(c);
                foreach (var child in m_Transform.m_Children)
                {
                    var cc = child.gameObject.CloneTree(map);
                    cc.m_Transform.m_Parent = copy.m_Transform;
                    copy.m_Transform.m_Children.Add(cc.m_Transform);
                }
                return copy;
            }
            finally { s_Suspend--; }
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            m_ActiveSelf = false;
            RefreshTree();  // OnDisable
            DestroyTree();
            m_Transform.SetParent(null, false);
        }
        void DestroyTree()
        {
            foreach (var c in m_Components.ToArray()) c.DestroyNow();
            foreach (var child in m_Transform.m_Children.ToArray()) child.gameObject.DestroyTree();
            m_Destroyed = true;
            m_Transform.DestroyNow();  // the object's Transform goes with it
            s_Live.Remove(this);
        }
    }
}
