/// <summary>
/// Win conditions valued 0 to 2, using the same names as BattleLoseCondition.
/// </summary>
public enum BattleWinCondition
{
    BattleWinCondition_All_Die = 0,
    BattleWinCondition_Life_Less = 1,
    BattleWinCondition_Timeout = 2,
}
