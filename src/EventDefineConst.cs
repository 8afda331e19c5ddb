public enum EventDefineConst
{
    ReqBuyDice2 = 7310192,
    ReqBuyEnergy = 7310193
}
