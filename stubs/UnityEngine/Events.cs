// Stand-in for UnityEngine.Events (not Unity itself): UnityAction delegates and UnityEvents that keep
// their runtime listeners and call them, in the order added, on Invoke. No persistent (inspector) listeners
// exist here, since no scene or prefab is loaded from Unity's files.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Calls = new List<Delegate>();

        public void RemoveAllListeners() { m_Calls.Clear(); }
        public int GetPersistentEventCount() { return 0; }

        // A copy, so a listener may add or remove listeners while the event runs.
        internal Delegate[] Calls() { return m_Calls.ToArray(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { if (call != null) m_Calls.Add(call); }
        public void RemoveListener(UnityAction call) { m_Calls.Remove(call); }
        public void Invoke() { foreach (UnityAction call in Calls()) call(); }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { if (call != null) m_Calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { m_Calls.Remove(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in Calls()) call(arg0); }
    }

}
