// Stand-in for UnityEngine's audio, particle, physics and navigation components (not Unity itself): AudioSource
// keeps its clip and flags (Play sets isPlaying until the clip's length has passed on the clock; nothing sounds);
// ParticleSystem keeps its settings and play state and emits nothing; colliders, Rigidbody and NavMeshAgent hold
// what is set and nothing moves or collides.
using System;

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemRenderMode { Billboard, Stretch, HorizontalBillboard, VerticalBillboard, Mesh, None }

    public sealed class AudioClip : Object
    {
        /// <summary>
        /// Unity only reads length from the loaded audio data; here it is set by hand and starts at
        /// 0, so a played clip stops playing at once unless it loops or a length is set.
        /// </summary>
        public float length { get; set; }
        public bool preloadAudioData { get; set; } = true;
        public bool UnloadAudioData() { return true; }
        public bool LoadAudioData() { return true; }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        float m_Started = -1f;
        bool m_Paused;
        float m_PausedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        // Playing from Play until the clip's length has passed (for ever when it loops), as a silent player would.
        public bool isPlaying
        {
            get
            {
                if (m_Started < 0f || m_Paused || clip == null) return false;
                if (!loop && Time.time - m_Started >= clip.length / Mathf.Max(Mathf.Abs(pitch), 0.0001f)) m_Started = -1f;
                return m_Started >= 0f;
            }
        }
        public float time { get { return m_Started < 0f ? 0f : (m_Paused ? m_PausedAt : Time.time) - m_Started; } set { if (m_Started >= 0f) m_Started = Time.time - value; } }

        public void Play() { m_Started = Time.time; m_Paused = false; }
        /// <summary>
        /// The delay is ignored and playing starts at once, whereas Unity starts the clip only
        /// after the delay.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        /// <summary>
        /// The delay is ignored here too, unlike Unity, which waits that many seconds before
        /// playing.
        /// </summary>
        public void PlayDelayed(float delay) { Play(); }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_Started = -1f; m_Paused = false; }
        public void Pause() { if (m_Started < 0f || m_Paused) return; m_Paused = true; m_PausedAt = Time.time; }
        public void UnPause() { if (!m_Paused) return; m_Paused = false; m_Started += Time.time - m_PausedAt; }
    }

    public sealed class ParticleSystem : Component
    {
        bool m_Playing, m_Paused;

        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public float playbackSpeed { get; set; } = 1f;
        public bool enableEmission { get; set; } = true;
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public float time { get; set; }
        public int particleCount { get { return 0; } }
        public bool isPlaying { get { return m_Playing && !m_Paused; } }
        public bool isPaused { get { return m_Paused; } }
        public bool isStopped { get { return !m_Playing; } }

        // Each call reaches the particle systems below too, unless told otherwise, as Unity's does.
        public void Play() { Play(true); }
        public void Play(bool withChildren) { Each(withChildren, p => { p.m_Playing = true; p.m_Paused = false; }); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Each(withChildren, p => { p.m_Playing = false; p.m_Paused = false; }); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { Each(withChildren, p => p.m_Paused = p.m_Playing); }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { Simulate(t, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
        public void Simulate(float t, bool withChildren, bool restart) { Each(withChildren, p => { p.time = restart ? t : p.time + t; p.m_Paused = true; p.m_Playing = true; }); }
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren) { bool alive = false; Each(withChildren, p => alive |= p.m_Playing); return alive; }

        void Each(bool withChildren, Action<ParticleSystem> act)
        {
            if (!withChildren) { act(this); return; }
            foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) act(p);
        }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; }
        public Mesh mesh { get; set; }
        public float maxParticleSize { get; set; } = 0.5f;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>
        /// Always a zero-size box at the transform's position, whatever the collider's shape,
        /// center or size; Unity's bounds enclose the collider in world space.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
    }

    public sealed class Rigidbody : Component
    {
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
    }
}

namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }

    // No navigation mesh exists here: a destination is kept, no path is found and the agent does not move.
    public sealed class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public bool autoBraking { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public bool isStopped { get; set; }
        public int avoidancePriority { get; set; } = 50;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public Vector3 destination { get; set; }
        public Vector3 velocity { get; set; }
        public bool hasPath { get { return false; } }
        public bool pathPending { get { return false; } }
        public float remainingDistance { get { return 0f; } }

        public bool SetDestination(Vector3 target) { destination = target; return false; }
        public void ResetPath() { }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; return true; }
    }
}
