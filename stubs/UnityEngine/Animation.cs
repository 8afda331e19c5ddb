// Stand-in for UnityEngine's animation types (not Unity itself): Animator keeps its parameters and the state
// each layer plays (Play/CrossFade set it, GetCurrentAnimatorStateInfo reports it, its normalized time running
// with the clock as a one-second state without a clip does); the legacy Animation keeps its states and what plays;
// AnimationCurve evaluates its keys. No pose is sampled, nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public struct AnimatorStateInfo
    {
        internal string m_Name;
        public int fullPathHash { get; internal set; }
        public int shortNameHash { get; internal set; }
        public int nameHash { get { return fullPathHash; } }
        public int tagHash { get; internal set; }
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        public float speed { get; internal set; }
        /// <summary>
        /// This is fixed at 1 here, while Unity reports the multiplier parameter set for the state.
        /// </summary>
        public float speedMultiplier { get { return 1f; } }
        public bool loop { get; internal set; }
        // The state's own name or its path under the layer ("Base Layer.Idle").
        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == fullPathHash || h == shortNameHash; }
        public bool IsTag(string tag) { return Animator.StringToHash(tag) == tagHash; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public class RuntimeAnimatorController : Object
    {
        /// <summary>
        /// This is always empty here, while Unity lists the clips that the controller uses.
        /// </summary>
        public virtual AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> m_Overrides = new Dictionary<string, AnimationClip>();

        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name]
        {
            get { AnimationClip c; return m_Overrides.TryGetValue(name, out c) ? c : null; }
            set { m_Overrides[name] = value; }
        }
        public AnimationClip this[AnimationClip clip] { get { return clip == null ? null : this[clip.name]; } set { if (clip != null) this[clip.name] = value; } }
        public override AnimationClip[] animationClips { get { return runtimeAnimatorController != null ? runtimeAnimatorController.animationClips : new AnimationClip[0]; } }
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        // What one layer plays: the state, and its time in seconds, folded in whenever the speed changes.
        class Layer
        {
            public string name;
            public int hash;
            public float seconds;
            public float since;
        }

        [NonSerialized] readonly Dictionary<int, object> m_Parameters = new Dictionary<int, object>();
        [NonSerialized] readonly Dictionary<int, Layer> m_Layers = new Dictionary<int, Layer>();
        float m_Speed = 1f;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public bool applyRootMotion { get; set; }
        public bool logWarnings { get; set; } = true;
        public bool isInitialized { get { return isActiveAndEnabled; } }
        /// <summary>
        /// This is fixed at 1 here, while Unity reports the number of layers in the assigned
        /// controller.
        /// </summary>
        public int layerCount { get { return 1; } }
        public float speed
        {
            get { return m_Speed; }
            set { foreach (var l in m_Layers.Values) Fold(l); m_Speed = value; }
        }

        // CRC-32 of the name, so the same name always gives the same id.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }

        // ---- parameters ----
        T Get<T>(int id) { object v; return m_Parameters.TryGetValue(id, out v) ? (T)v : default(T); }
        public void SetBool(string name, bool value) { m_Parameters[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_Parameters[id] = value; }
        public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
        public bool GetBool(int id) { return Get<bool>(id); }
        public void SetInteger(string name, int value) { m_Parameters[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_Parameters[id] = value; }
        public int GetInteger(string name) { return Get<int>(StringToHash(name)); }
        public int GetInteger(int id) { return Get<int>(id); }
        public void SetFloat(string name, float value) { m_Parameters[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_Parameters[id] = value; }
        /// <summary>
        /// The damping is ignored, so the value is set at once. Unity moves the parameter toward
        /// the value over dampTime.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public void SetFloat(int id, float value, float dampTime, float deltaTime) { SetFloat(id, value); }
        public float GetFloat(string name) { return Get<float>(StringToHash(name)); }
        public float GetFloat(int id) { return Get<float>(id); }
        /// <summary>
        /// A trigger is stored as true and stays true until ResetTrigger. Unity also clears a
        /// trigger when a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) { m_Parameters[StringToHash(name)] = true; }
        public void SetTrigger(int id) { m_Parameters[id] = true; }
        public void ResetTrigger(string name) { m_Parameters[StringToHash(name)] = false; }
        public void ResetTrigger(int id) { m_Parameters[id] = false; }

        // ---- states ----
        float Now { get { return updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledTime : Time.time; } }
        void Fold(Layer l) { float now = Now; l.seconds += (now - l.since) * m_Speed; l.since = now; }

        // Without a time, a state that already plays keeps playing; with one, it starts there.
        void Enter(int layer, string name, int hash, float normalizedTime)
        {
            if (layer < 0) layer = 0;
            Layer playing;
            if (float.IsNegativeInfinity(normalizedTime) && m_Layers.TryGetValue(layer, out playing) && playing.hash == hash) return;
            var l = new Layer { name = name, hash = hash, since = Now };
            if (!float.IsInfinity(normalizedTime) && !float.IsNaN(normalizedTime)) l.seconds = normalizedTime;
            m_Layers[layer] = l;
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { Enter(layer, stateName, StringToHash(stateName), normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { Enter(layer, null, stateNameHash, normalizedTime); }
        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = float.NegativeInfinity) { Play(stateName, layer, fixedTime); }
        public void PlayInFixedTime(int stateNameHash, int layer = -1, float fixedTime = float.NegativeInfinity) { Play(stateNameHash, layer, fixedTime); }
        /// <summary>
        /// The state is entered at once and transitionDuration is ignored. Unity blends from the
        /// old state over that duration.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName, -1, 0f); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer, 0f); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
        public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash, -1, 0f); }
        public void CrossFade(int stateNameHash, float transitionDuration, int layer) { Play(stateNameHash, layer, 0f); }
        public void CrossFade(int stateNameHash, float transitionDuration, int layer, float normalizedTime) { Play(stateNameHash, layer, normalizedTime); }
        /// <summary>
        /// This is fixed at false here, because no crossfade ever blends. Unity reports true while
        /// a transition runs.
        /// </summary>
        public bool IsInTransition(int layerIndex) { return false; }

        // Advances every layer by that many seconds, as a manual update does.
        public void Update(float deltaTime) { foreach (var l in m_Layers.Values) l.seconds += deltaTime * m_Speed; }
        public void Rebind() { m_Layers.Clear(); }
        public void StopPlayback() { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Layer l;
            // A layer that has played nothing gives a blank state of length 1 here. Unity reports
            // the controller's default state. For a played state, the length is also fixed at 1,
            // so normalizedTime equals the seconds played. The full path always uses "Base
            // Layer.", whatever the layer index.
            if (!m_Layers.TryGetValue(layerIndex, out l)) return new AnimatorStateInfo { length = 1f, speed = m_Speed };
            Fold(l);
            return new AnimatorStateInfo
            {
                m_Name = l.name,
                shortNameHash = l.hash,
                fullPathHash = l.name != null ? StringToHash("Base Layer." + l.name) : l.hash,
                normalizedTime = l.seconds,
                length = 1f,
                speed = m_Speed,
            };
        }
        /// <summary>
        /// There are no transitions here, so this is always blank. Unity reports the target state
        /// while a transition runs.
        /// </summary>
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        /// <summary>
        /// This is always empty here, while Unity lists the clips of the current state with their
        /// weights.
        /// </summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }
    }

    public sealed class AnimationClip : Motion
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
        /// <summary>
        /// This does nothing here, while Unity poses the GameObject at that time of the clip.
        /// </summary>
        public void SampleAnimation(GameObject go, float time) { }
    }

    public class Motion : Object { }

    public sealed class AnimationState
    {
        internal float m_Since;
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public int layer { get; set; }
        public float weight { get; set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float time { get; set; }
        public float normalizedTime { get { return length > 0f ? time / length : 1f; } set { time = value * length; } }
        public float normalizedSpeed { get { return length > 0f ? speed / length : speed; } set { speed = value * length; } }
    }

    // The legacy animation component: its clips as named states, each playing from Play until its length has passed
    // on the clock (forever when it loops).
    public sealed class Animation : Behaviour, IEnumerable
    {
        [NonSerialized] readonly List<AnimationState> m_States = new List<AnimationState>();
        AnimationClip m_Clip;

        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; if (value != null && this[value.name] == null) AddClip(value, value.name); } }

        public AnimationState this[string name] { get { return m_States.Find(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
        public int GetClipCount() { return m_States.Count; }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_States.Add(new AnimationState { clip = clip, name = newName, weight = 1f, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default });
        }
        public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }

        void Advance()
        {
            float now = Time.time;
            foreach (var s in m_States)
            {
                if (!s.enabled) continue;
                s.time += (now - s.m_Since) * s.speed;
                s.m_Since = now;
                var wrap = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                if (s.time >= s.length && wrap != WrapMode.Loop && wrap != WrapMode.PingPong && wrap != WrapMode.ClampForever) s.enabled = false;
            }
        }

        public bool isPlaying { get { Advance(); return m_States.Exists(s => s.enabled); } }
        public bool IsPlaying(string name) { Advance(); var s = this[name]; return s != null && s.enabled; }

        public bool Play() { return m_Clip != null && Play(m_Clip.name); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            var state = this[animation];
            if (state == null) return false;
            foreach (var s in m_States) if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) s.enabled = false;
            state.enabled = true;
            state.time = 0f;
            state.m_Since = Time.time;
            return true;
        }
        /// <summary>
        /// There is no fade here, and the state starts at full weight. Unity blends it in over
        /// fadeLength.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }
        /// <summary>
        /// The state plays at once here and the named state itself is returned. Unity returns a
        /// copy of the state that starts only after the others finish.
        /// </summary>
        public AnimationState PlayQueued(string animation, QueueMode queue) { Play(animation); return this[animation]; }
        public void Stop() { foreach (var s in m_States) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { var s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
        public void Rewind() { foreach (var s in m_States) { s.time = 0f; s.m_Since = Time.time; } }
        public void Rewind(string name) { var s = this[name]; if (s != null) { s.time = 0f; s.m_Since = Time.time; } }
        /// <summary>
        /// This does nothing here, while Unity applies the current pose of every enabled state.
        /// </summary>
        public void Sample() { }
    }

    [Serializable]
    public struct Keyframe
    {
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
    }

    [Serializable]
    public class AnimationCurve
    {
        Keyframe[] m_Keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public Keyframe[] keys
        {
            get { return (Keyframe[])m_Keys.Clone(); }
            set { m_Keys = value == null ? new Keyframe[0] : (Keyframe[])value.Clone(); Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time)); }
        }
        public int length { get { return m_Keys.Length; } }
        public Keyframe this[int index] { get { return m_Keys[index]; } }

        // Cubic Hermite between the two keys around the time, from their values and tangents; clamped at the ends.
        public float Evaluate(float time)
        {
            if (m_Keys.Length == 0) return 0f;
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            var last = m_Keys[m_Keys.Length - 1];
            if (time >= last.time) return last.value;
            int i = 1;
            while (m_Keys[i].time < time) i++;
            Keyframe a = m_Keys[i - 1], b = m_Keys[i];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * a.outTangent * dt + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * b.inTangent * dt;
        }
    }
}
