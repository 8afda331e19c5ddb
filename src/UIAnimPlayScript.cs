/// <summary>
/// Page animation kinds that UIBasePage has no ANIM_* value for; numbered from 100, where
/// UIBasePage plays none.
/// </summary>
public class UIAnimPlayScript
{
    public enum EAnimType
    {
        LOOK_AT_TWO_SIDE = 100,
        RESIZE_BIG = 101,
    }
}
