public enum eCurrencyType
{
    Item = 0,
    CURRENCY_GEM = 1
}
