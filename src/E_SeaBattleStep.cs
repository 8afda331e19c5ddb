/// <summary>
/// Sea battle step enum; ExchangeShip, zero, is its only member.
/// </summary>
public enum E_SeaBattleStep
{
    ExchangeShip = 0
}
