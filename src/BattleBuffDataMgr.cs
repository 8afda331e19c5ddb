/// <summary>
/// The buff type categories a Remove_Buff or ImmueBuff value names (FighterBuffManager): up to
/// 200 a value is one buff type; types 1-100 are harmful and 101-200 helpful, so 201 names every
/// helpful type and 202 every harmful one.
/// </summary>
public static class BattleBuffDataMgr
{
    public const int NegativeMax = 100;
    public const int PositiveMax = 200;
    public const int AnyPositive = 201;
    public const int AnyNegative = 202;

    public static bool IsNegative(int buffType)
    {
        return buffType > 0 && buffType <= NegativeMax;
    }

    public static bool IsPositive(int buffType)
    {
        return buffType > NegativeMax && buffType <= PositiveMax;
    }

    public static bool IsMatchType(int buffType, int value)
    {
        switch (value)
        {
            case AnyPositive:
                return IsPositive(buffType);
            case AnyNegative:
                return IsNegative(buffType);
            default:
                return buffType != 0 && buffType == value;
        }
    }
}
