/// <summary>
/// One page name whose value copies UIPageIDs.PAGE_ID_GEM_DETAIL_INFO.
/// </summary>
public enum EGamePage
{
    GEM_WASH_STRENGTH = UIPageIDs.PAGE_ID_GEM_DETAIL_INFO
}
