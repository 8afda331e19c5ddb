using UnityEngine;

/// <summary>
/// The radial blur of the battle camera, on while a skill camera wants it; the blur itself is
/// drawn by the engine's image effect.
/// </summary>
public class RadialBlurEffectMgr : MonoBehaviour
{
}
