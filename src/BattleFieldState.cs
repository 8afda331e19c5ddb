/// <summary>
/// Battlefield states; PrepareBattle is valued 3 though it is listed last, after End.
/// </summary>
public enum BattleFieldState
{
	BF_State_None		= 0,
	BF_State_Battle		= 1,
	BF_State_End		= 2,
    BF_State_PrepareBattle = 3,	//战斗前准备调入的战场状态
};
