/// <summary>
/// Page ids read under this name (UICaptainExchangePage.cs, UIChangeCaptainPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIDefines
{
    public const int ANIM_TYPE_MIN = 100;
    public const int ANIM_TYPE_MOUT = 101;
}
