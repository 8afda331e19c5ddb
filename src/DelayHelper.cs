using UnityEngine;

/// <summary>
/// Empty component with no fields or behaviour of its own.
/// </summary>
public class DelayHelper : MonoBehaviour {
}
