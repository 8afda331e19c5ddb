/// <summary>
/// The members have no explicit numbers, so they take 0 to 3 in declaration order.
/// </summary>
public enum CustomEventType
{
    ChangeTargetAnimatorState,
    SetFollowCamera,
    PlaySceneAnimation,
    ShowSceneObject
}
