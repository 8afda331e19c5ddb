public enum ECurrencyType
{
    ECT_Gold = 0,
    ECT_Cash = 1,
    ECT_Stamina = 2
}
