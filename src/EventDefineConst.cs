public enum EventDefineConst
{
    ReqBuyDice2 = 7310152,
    ReqBuyEnergy = 7310153
}
