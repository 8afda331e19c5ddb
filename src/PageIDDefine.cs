/// <summary>
/// Page ids read under this name (UIEquipListPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class PageIDDefine
{
    public const int UIEquipItem = 120225;
}
