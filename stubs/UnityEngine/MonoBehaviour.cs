// Stand-in for UnityEngine.MonoBehaviour (not Unity itself): the script component. Its messages (Awake, OnEnable,
// Start, Update, ...) are found by name at any access level and sent by the player loop (PlayerLoop.cs);
// coroutines and Invoke are kept here and resumed by the loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_On, m_Started;

        public bool useGUILayout { get; set; } = true;
        public static void print(object message) { Debug.Log(message); }

        // ---- messages ----
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (s_Messages)
            {
                if (!s_Messages.TryGetValue(type, out var byName)) s_Messages[type] = byName = new Dictionary<string, MethodInfo>();
                if (byName.TryGetValue(name, out var found)) return found;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == 0))
                            found = m;
                return byName[name] = found;
            }
        }

        // Calls the message or method of that name if the script has one; an exception is logged, as Unity does.
        internal object Send(string name, object arg = null)
        {
            var m = FindMethod(GetType(), name);
            if (m == null) return null;
            try
            {
                var ps = m.GetParameters();
                return m.Invoke(this, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal override void Refresh()
        {
            if (m_Destroyed || m_GameObject == null) return;
            bool active = m_GameObject.activeInHierarchy;
            if (!m_Awoken)
            {
                if (!active) return;
                m_Awoken = true;
                PlayerLoop.s_Behaviours.Add(this);
                Send("Awake");
                if (m_Destroyed) return;
                active = m_GameObject.activeInHierarchy;
            }
            bool on = active && m_Enabled;
            if (on && !m_On) { m_On = true; Send("OnEnable"); }
            else if (!on && m_On) { m_On = false; Send("OnDisable"); }
            if (!active) StopAllCoroutines();
        }

        internal override void OnRemoved()
        {
            if (m_On) { m_On = false; Send("OnDisable"); }
            StopAllCoroutines();
            CancelInvoke();
            if (m_Awoken) Send("OnDestroy");
            PlayerLoop.s_Behaviours.Remove(this);
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            PlayerLoop.s_Coroutines.Add(c);
            c.Resume();
            return c;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = FindMethod(GetType(), methodName);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var c = StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
            if (c != null) c.m_MethodName = methodName;
            return c;
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        public void StopCoroutine(Coroutine routine) { routine?.Stop(); }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in PlayerLoop.s_Coroutines.ToArray()) if (c.m_Owner == this && c.m_Routine == routine) c.Stop();
        }
        public void StopCoroutine(string methodName)
        {
            foreach (var c in PlayerLoop.s_Coroutines.ToArray()) if (c.m_Owner == this && c.m_MethodName == methodName) c.Stop();
        }
        public void StopAllCoroutines()
        {
            foreach (var c in PlayerLoop.s_Coroutines.ToArray()) if (c.m_Owner == this) c.Stop();
        }

        // ---- Invoke ----
        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due, rate;
        }

        public void Invoke(string methodName, float time) { PlayerLoop.s_Invokes.Add(new Invocation { owner = this, method = methodName, due = Time.time + time, rate = -1f }); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // repeatRate is not checked here; Unity throws a UnityException for a rate at or below
            // 0.00001 other than 0.
            PlayerLoop.s_Invokes.Add(new Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }
        public void CancelInvoke() { PlayerLoop.s_Invokes.RemoveAll(i => i.owner == this); }
        public void CancelInvoke(string methodName) { PlayerLoop.s_Invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
        public bool IsInvoking() { return PlayerLoop.s_Invokes.Exists(i => i.owner == this); }
        public bool IsInvoking(string methodName) { return PlayerLoop.s_Invokes.Exists(i => i.owner == this && i.method == methodName); }
    }
}
