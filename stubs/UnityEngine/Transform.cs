// Stand-in for UnityEngine.Transform (not Unity itself): the parent/child hierarchy of GameObjects with
// local and world position, rotation and scale computed for real.
// Find(path) and GetChild(index) on a blank placeholder (art that isn't shipped, see AssetFiles in Resources.cs) or
// its copy answer a missing child with a blank placeholder child made on demand; on real objects a missing child is
// null (GetChild throws, as Unity's does). A
// placeholder is named after the asked asset, whose case Unity ignores, so Find matches its name in any case.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public partial class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        Vector3 m_LocalPosition;
        Quaternion m_LocalRotation = Quaternion.identity;
        Vector3 m_LocalScale = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
                return m_Parent == null ? local : m_Parent.localToWorldMatrix * local;
            }
        }
        public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + m_LocalPosition;
            return m_Parent == null ? v : m_Parent.TransformPoint(v);
        }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_Parent != null) p = m_Parent.InverseTransformPoint(p);
            return DivideScale(Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition), m_LocalScale);
        }
        public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
        public Vector3 TransformVector(Vector3 v)
        {
            var w = m_LocalRotation * Vector3.Scale(m_LocalScale, v);
            return m_Parent == null ? w : m_Parent.TransformVector(w);
        }
        public Vector3 InverseTransformVector(Vector3 v)
        {
            if (m_Parent != null) v = m_Parent.InverseTransformVector(v);
            return DivideScale(Quaternion.Inverse(m_LocalRotation) * v, m_LocalScale);
        }
        static Vector3 DivideScale(Vector3 v, Vector3 s)
        {
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.World ? translation : TransformDirection(translation); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }
        public void Translate(Vector3 translation, Transform relativeTo) { position += relativeTo != null ? relativeTo.TransformDirection(translation) : translation; }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) m_LocalRotation = m_LocalRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            var q = Quaternion.AngleAxis(angle, relativeTo == Space.Self ? TransformDirection(axis) : axis);
            rotation = q * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var dir = worldPosition - position;
            if (dir.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(dir, worldUp);
        }

        // ---- hierarchy ----
        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
        public Transform root { get { var t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount { get { return m_Children.Count; } }
        public int GetChildCount() { return m_Children.Count; }
        // Below a placeholder a missing child is made on demand, as Find makes one.
        public Transform GetChild(int index)
        {
            while (index >= m_Children.Count && index < MaxPlaceholderChildren && m_GameObject.m_IsPlaceholder) MakePlaceholderChild(this, "GameObject");
            return m_Children[index];
        }
        /// <summary>
        /// A root object always reports 0 here, whereas Unity gives its index among its scene's
        /// root objects.
        /// </summary>
        public int GetSiblingIndex() { return m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            // Does nothing for a root object, whereas Unity reorders it among its scene's roots.
            if (m_Parent == null) return;
            var list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public bool IsChildOf(Transform parent)
        {
            for (var t = this; t != null; t = t.m_Parent) if (t == parent) return true;
            return false;
        }
        public void DetachChildren() { foreach (var c in m_Children.ToArray()) c.SetParent(null, true); }
        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

        public void SetParent(Transform parent) { SetParent(parent, true); }
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == m_Parent) return;
            if ((object)parent != null && parent.IsChildOf(this)) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            m_Parent?.m_Children.Remove(this);
            m_Parent = (object)parent != null && !parent.m_Destroyed ? parent : null;
            m_Parent?.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                m_LocalScale = m_Parent == null ? scale : DivideScale(scale, m_Parent.lossyScale);
            }
            m_GameObject?.RefreshTree();
        }

        // Finds a child by name, or a descendant by a path of names separated by '/'; below a placeholder, a missing
        // child is made on demand (makeMissing; GameObject.Find makes none).
        public Transform Find(string name) { return Find(name, true); }
        internal Transform Find(string name, bool makeMissing)
        {
            if (name == null) return null;
            var t = this;
            foreach (var part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                if (part == "..") { t = t.m_Parent; if (t == null) return null; continue; }
                Transform next = null;
                foreach (var c in t.m_Children) if (c.name == part || c.m_GameObject.m_IsPlaceholder && string.Equals(c.name, part, StringComparison.OrdinalIgnoreCase)) { next = c; break; }
                if (next == null && makeMissing && t.m_GameObject.m_IsPlaceholder && t.m_Children.Count < MaxPlaceholderChildren) next = MakePlaceholderChild(t, part);
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string name) { return Find(name); }

        // A placeholder makes at most this many children, so code that looks for "pos1", "pos2"... until one is
        // missing comes to an end.
        const int MaxPlaceholderChildren = 100;
        static Transform MakePlaceholderChild(Transform parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform)) { m_IsPlaceholder = true };
            if (parent.root.gameObject.m_IsAsset) GameObject.s_Live.Remove(go);
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        // The RectTransform that an AddComponent<RectTransform> puts in this one's place takes over its state.
        internal virtual void MoveTo(Transform other)
        {
            other.m_LocalPosition = m_LocalPosition;
            other.m_LocalRotation = m_LocalRotation;
            other.m_LocalScale = m_LocalScale;
            other.m_Parent = m_Parent;
            if (m_Parent != null) m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = other;
            other.m_Children.AddRange(m_Children);
            foreach (var c in m_Children) c.m_Parent = other;
            m_Children.Clear();
            m_Destroyed = true;
        }
        internal override void CopyFieldsFrom(Component src, Dictionary<Object, Object> map)
        {
            var s = (Transform)src;
            m_LocalPosition = s.m_LocalPosition;
            m_LocalRotation = s.m_LocalRotation;
            m_LocalScale = s.m_LocalScale;
            base.CopyFieldsFrom(src, map);
        }
    }
}
