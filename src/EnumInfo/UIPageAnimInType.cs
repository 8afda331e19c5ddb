/*
 * Page entry animation kinds in EnumInfo; Pop is zero.
 */
namespace EnumInfo
{
    public enum UIPageAnimInType
    {
        Pop = 0
    }
}
