/// <summary>
/// Values read under this name (UIFellowAttrPage.cs), numbered in declaration order.
/// </summary>
public enum POTENTAIL_ENUM
{
    POTENTIAL_ATTACK = 0,
    POTENTIAL_CRIT = 1,
}
