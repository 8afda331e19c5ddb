/// <summary>
/// Page ids read under this name (UIBaseScreen.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class NGUIExt
{
    public class EPopType
    {
        public const int None = 120182;
        public const int WebError = 120181;
    }
}
