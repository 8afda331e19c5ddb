/// <summary>
/// It has one member, PlayEffect, with the value zero.
/// </summary>
public enum FighterAnimationEventType
{
    PlayEffect = 0,
}
