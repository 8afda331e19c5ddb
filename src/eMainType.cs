/// <summary>
/// Its only member, SHIP, is 0, so default(eMainType) is SHIP.
/// </summary>
public enum eMainType
{
    SHIP = 0
}
