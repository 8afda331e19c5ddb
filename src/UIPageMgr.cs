/// <summary>
/// Page ids read under this name (UIUnionSetPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageMgr
{
    public class UIPageAnimationType
    {
        public const int RIGHT = 100;
    }
}
