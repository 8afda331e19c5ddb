/// <summary>
/// AnimationType numbers BIG_POPUP as 0 and BIG_POPUP_OUT as 1.
/// </summary>
public class ConstUI
{
    public enum AnimationType
    {
        BIG_POPUP = 0,
        BIG_POPUP_OUT = 1
    }
}
