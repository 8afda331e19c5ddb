/// <summary>
/// Test commands for battles, numbered 0 to 15 with 9 unused, covering reloading, clearing, scripts
/// and ending battles.
/// </summary>
public enum BattleTestControlFlag
{
	None				= 0,
	Reload_Config		= 1,
	Reload_Scene		= 2,
	Reload_Triggers		= 3,
	Reload_Fighters		= 4,
	Clear_Scene			= 5,
	Clear_Triggers		= 6,
	Clear_Fighters		= 7,
	Do_Script			= 8,
	/// <summary>
	/// Value 9 is skipped, so Do_Battle is 10.
	/// </summary>
	Do_Battle			= 10,
	Kill_Right_Fighters = 11,

    Test_Dispose        = 12,//测试dispose时候的内存情况

	/// <summary>
	/// 测试专用的功能,在DoTestFunction函数中实现
	/// </summary>
	DoTestFunction		= 13,

	/// <summary>
	/// 结束当前战场
	/// </summary>
	EndCurrentBattle	= 14,

    /// <summary>
    /// 是否等比缩放Model
    /// </summary>
    SwithAutoAdjustPosition = 15,	
};
