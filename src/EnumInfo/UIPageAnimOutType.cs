/*
 * Page exit animation kinds in EnumInfo; PopOut is zero.
 */
namespace EnumInfo
{
    public enum UIPageAnimOutType
    {
        PopOut = 0
    }
}
