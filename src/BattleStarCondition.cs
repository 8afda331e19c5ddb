/// <summary>
/// Conditions for awarding stars, valued 1 to 4 with no zero member.
/// </summary>
public enum BattleStarCondition
{
    Star_Condition_Player_Die_Count = 1,
    Star_Condition_Time = 2,
    Star_Condition_Enemy_Die_Count = 3,
    Star_Condition_Life_Scale = 4,
};
