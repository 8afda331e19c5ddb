/// <summary>
/// Values read under this name (UIPlayerLevelUp.cs), numbered in declaration order.
/// </summary>
public enum TaskTypeEnum
{
    Day_PlayerLevelUp = 0,
    Day_PlayerLevelUp2 = 1,
}
