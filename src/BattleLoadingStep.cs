/// <summary>
/// 战场加载步骤
/// </summary>
public enum BattleLoadingStep
{
	/// <summary>
	/// Values run from 0 to 9 with no gaps. None, at 0, is the default of an unset field.
	/// </summary>
	BattleLoadingStep_None = 0,				//加载未进行
	BattleLoadingStep_FlyWord = 1,			//对战对话	
	BattleLoadingStep_Fighter = 2,			//加载角色	
	BattleLoadingStep_Effect = 3,			//加载场景特效（速度特效）
    BattleLoadingStep_SecondActor = 4,			//加载Asset的角色
    BattleLoadingStep_Sound = 5,       //加载声音
    BattleLoadingStep_SceneObjects = 6,       //加载场景物件
    BattleLoadingStep_Map = 7,        //加载地图
    BattleLoadingStep_PreloadFightSound = 8,       //预加载声音
    BattleLoadingStep_Guide = 9,       //加载新手引导

};
