/*
 * Page scroll animation kinds: ScroolLeft is zero, ScroolUp is one.
 */
namespace EnumInfo
{
    public enum UIPageAnimType
    {
        ScroolLeft = 0,
        ScroolUp = 1
    }
}
