/// <summary>
/// Page ids read under this name (RelicFightMgr.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageTable
{
    public class eTID
    {
        public const int UIRelicFightMTii = 120461;
    }
}
