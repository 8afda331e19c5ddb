using UnityEngine;

/// <summary>
/// Marks an effect whose particles run on unscaled time, so they keep playing while the game's
/// time scale is slowed or stopped.
/// </summary>
public class UnscaleTimeEffect : MonoBehaviour
{
}
