/// <summary>
/// Battle outcome: -1 for none, 0 for failed, and 1 to 3 for the star count.
/// </summary>
public enum BattleResult
{
	BattleResult_None	= -1,
	BattleResult_Failed = 0,
	BattleResult_Star_1 = 1,
	BattleResult_Star_2 = 2,
	BattleResult_Star_3 = 3,
};
