/// <summary>
/// Loss conditions valued 0 to 2, matching BattleWinCondition member for member.
/// </summary>
public enum BattleLoseCondition
{
    BattleLoseCondition_All_Die = 0,
    BattleLoseCondition_Life_Less = 1,
    BattleLoseCondition_Timeout = 2,
}
