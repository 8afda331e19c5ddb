/// <summary>
/// Values read under this name (ShipForFellow.cs, ShipPartItem.cs), numbered in declaration order.
/// </summary>
public enum ShipAttrType
{
    CriLadder = 0,
    PhantomAtk = 1,
    ResilAtk = 2,
    ParryAtk = 3,
    ResilAvg = 4,
    ParryAvg = 5,
    PhantomAvg = 6,
}
