/// <summary>
/// The members have no explicit numbers, so they map to 0, 1 and 2 in declaration order.
/// </summary>
public enum DungeonWinCondition
{
    DungeonWinCondition_LastField_Or_HaveNoEnemy,
    DungeonWinCondition_LastField,
    DungeonWinCondition_HaveNoEnemy,
    
}
