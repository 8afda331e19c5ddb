/// <summary>
/// Values read under this name (SeaBattleBombClick.cs), numbered in declaration order.
/// </summary>
public enum SeaBattleBombType
{
    Normal = 0,
}
