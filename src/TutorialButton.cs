using UnityEngine;

/// <summary>
/// Marks a button that the tutorial scripts can point at: its id, whether it is a back button,
/// and where the pointing flag sits beside it. Pages list the enabled ones on their body.
/// </summary>
public class TutorialButton : MonoBehaviour
{
    public int BtnId;
    public bool IsBackButton;
    public Vector2 FlagOffset;
    public Vector3 FlagRotation;
}
