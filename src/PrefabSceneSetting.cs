using UnityEngine;

/// <summary>
/// Sits on the "Show" object of a pooled 3D UI prefab; the pool turns it on while the model is
/// shown and off while it is hidden.
/// </summary>
public class PrefabSceneSetting : MonoBehaviour
{
}
