using UnityEngine;

/// <summary>
/// Waves a ship's sail mesh in the wind while enabled; it is on only at the higher quality levels.
/// </summary>
public class WindMeshAnim : MonoBehaviour
{
}
