/// <summary>
/// Values read under this name (UISeaBattleCombatScreen.cs), numbered in declaration order.
/// </summary>
public enum SeaEventType
{
    XianHe = 0,
}
