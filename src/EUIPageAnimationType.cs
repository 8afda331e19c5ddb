/// <summary>
/// Page animation kinds as an enum whose only member, EAT_FADE_OUT_NONE, is zero.
/// </summary>
public enum EUIPageAnimationType
{
    EAT_FADE_OUT_NONE = 0
}
