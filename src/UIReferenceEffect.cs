/// <summary>
/// Holds a string array, ReferenceEffects, that can be set per object in the Unity inspector.
/// </summary>
public class UIReferenceEffect : UnityEngine.MonoBehaviour
{
    public string[] ReferenceEffects;
}
