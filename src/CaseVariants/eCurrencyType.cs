/// <summary>
/// Item takes the number of EItemID.Dice cast to int, and CURRENCY_GEM is fixed at 1.
/// </summary>
public enum eCurrencyType
{
    Item = (int)EItemID.Dice,
    CURRENCY_GEM = 1
}
