/// <summary>
/// 战场状态
/// </summary>
public enum BattleState
{
	/// <summary>
	/// Values run contiguously from 0 to 10, each set explicitly, so any int from 0 to 10 casts to
	/// a named state.
	/// </summary>
	BattleState_None		= 0,
	BattleState_Begin		= 1,
	BattleState_Loading		= 2, 
	BattleState_Start		= 3,
	BattleState_Win			= 4,
	BattleState_Fail		= 5,
	BattleState_End			= 6,
	BattleState_Pause		= 7,
	BattleState_Reset		= 8,
    BattleState_Interlude = 9,//剧情关卡，播放剧情或者自动巡线过场
    BattleState_ReadyForStart = 10, //场景已经加载完成，演员完成将要开始战斗的准备
};
