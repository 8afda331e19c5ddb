// Stand-in for Unity's player loop (not Unity itself): the host (examples/Host, tests) calls PlayerLoop.Step()
// or Run(frames) to play frames. Each frame advances Time by a fixed step and sends, in Unity's order,
// FixedUpdate, Start, Update, the due Invokes and coroutines, LateUpdate, end-of-frame coroutines, then
// destroys what Destroy marked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal enum Phase { FixedUpdate, Update, EndOfFrame }

        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<MonoBehaviour.Invocation> s_Invokes = new List<MonoBehaviour.Invocation>();
        static readonly List<KeyValuePair<float, Action>> s_Timed = new List<KeyValuePair<float, Action>>();

        // The length of one frame, in seconds: 1 / Application.targetFrameRate when that is set, else 1/30.
        public static float FrameTime { get { return Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 30f; } }
        public static bool QuitRequested { get; internal set; }

        // Plays frames; stops early when Application.Quit was called (and then sends OnApplicationQuit).
        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
            if (QuitRequested) ApplicationQuit();
        }

        // Plays one frame.
        public static void Step()
        {
            Time.Advance(FrameTime);
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.m_InFixedStep = true;
                try { Send("FixedUpdate"); Resume(Phase.FixedUpdate); }
                finally { Time.m_InFixedStep = false; }
            }
            foreach (var b in Live())
                if (b.m_On && !b.m_Started && MonoBehaviour.Alive(b))
                {
                    b.m_Started = true;
                    if (b.Send("Start") is System.Collections.IEnumerator routine) b.StartCoroutine(routine);
                }
            Send("Update");
            RunInvokes();
            Resume(Phase.Update);
            RunTimed();
            Send("LateUpdate");
            Resume(Phase.EndOfFrame);
            Object.FlushDestroyed();
        }

        public static void ApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused); }
        public static void ApplicationFocus(bool focused) { Broadcast("OnApplicationFocus", focused); }
        public static void ApplicationQuit() { Broadcast("OnApplicationQuit", null); PlayerPrefs.Save(); }

        static MonoBehaviour[] Live() { return s_Behaviours.ToArray(); }

        static void Send(string message)
        {
            foreach (var b in Live())
                if (b.m_On && b.m_Started && MonoBehaviour.Alive(b)) b.Send(message);
        }
        static void Broadcast(string message, object arg)
        {
            foreach (var b in Live()) if (MonoBehaviour.Alive(b)) b.Send(message, arg);
        }

        static void Resume(Phase phase)
        {
            foreach (var c in s_Coroutines.ToArray())
                if (!c.m_Done && c.Ready(phase)) c.Resume();
        }

        static void RunInvokes()
        {
            foreach (var i in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(i) || Time.time < i.due) continue;
                if (!MonoBehaviour.Alive(i.owner)) { s_Invokes.Remove(i); continue; }
                if (i.rate > 0f) i.due += i.rate; else if (i.rate == 0f) i.due = Time.time + Time.deltaTime; else s_Invokes.Remove(i);
                if (MonoBehaviour.FindMethod(i.owner.GetType(), i.method) == null)
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else i.owner.Send(i.method);
            }
        }

        // Runs an action once the scaled time has passed (0: at the next frame); used by Destroy(obj, t) and loads.
        internal static void After(float seconds, Action action)
        {
            s_Timed.Add(new KeyValuePair<float, Action>(seconds <= 0f ? -1f : Time.time + seconds, action));
        }
        static void RunTimed()
        {
            foreach (var t in s_Timed.ToArray())
                if (t.Key <= Time.time)
                {
                    s_Timed.Remove(t);
                    try { t.Value(); } catch (Exception e) { Debug.LogException(e); }
                }
        }
    }
}
