using UnityEngine;

/// <summary>
/// Sits on a local space particle system whose material was swapped for a scalable particle
/// shader; it holds what the effect scales with, how it mirrors and whether it turns with it.
/// </summary>
public class RunningParticleScaler : MonoBehaviour
{
    public Transform syncScaleWith;
    public EffectMirrorMode mirrorMode;
    public bool enableSelfRoate;
}
