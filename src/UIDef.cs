/// <summary>
/// Page ids read under this name (UINewDalmCardRole.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIDef
{
    public const int UINewDalmCardRole = 120297;
}
