/// <summary>
/// Page animation style enum; STYLE2, zero, is its only member.
/// </summary>
public enum E_PAGE_ANIM_TYPE
{
    STYLE2 = 0
}
