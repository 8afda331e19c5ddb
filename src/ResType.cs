/// <summary>
/// Values read under this name (UIBattleVictoryPage.cs), numbered in declaration order.
/// </summary>
public enum ResType
{
    RES_EQUIP = 0,
    RES_FELLOW = 1,
}
