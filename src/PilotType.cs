/// <summary>
/// Values read under this name (Adjutant.cs), numbered in declaration order.
/// </summary>
public enum PilotType
{
    PT_MONEY = 0,
}
