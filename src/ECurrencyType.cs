/// <summary>
/// Each currency takes the number of its EItemID item, cast to int.
/// </summary>
public enum ECurrencyType
{
    ECT_Gold = (int)EItemID.GOLD,
    ECT_Cash = (int)EItemID.DIAMOND,
    ECT_Stamina = (int)EItemID.STAMINA
}
