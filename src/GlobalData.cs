/// <summary>
/// Holds shared tuning values for camera placement, fighter hover height, battlefield size and
/// background names as mutable static fields, so any code can read or reassign them at run time
/// without an instance; the Min/Max pairs describe ranges, but nothing here enforces them.
/// </summary>
public class GlobalData
{
    public static float CameraMinView = 28f;
    public static float CameraMaxView = 40f;
    public static float MinFighterFloatHeight = 3.0f;
    public static float MaxFighterFloatHeight = 7.5f;

    public static float MinBattleFieldWidth = 12f;
    public static float MaxBattleFieldWidth = 20f;
	
	//摄像机初始摆放
    public static float CameraDefaultX = 18f;
    public static float CameraDefaultY = 6f;
    public static float CameraDefaultRX = 13.2f;
    public static float CameraDefaultRY = 270f;

    /// <summary>
    /// Lower bound for the camera's X rotation; the default of 13.2 sits above it.
    /// </summary>
    public static float CameraDefaultRXMin = 10f;

    // BOSS 战视角调整
    public static float BossCameraOffsetY = 2.05f;
    public static float BossCameraOffsetZ = -23f;
    public static float BossCameraOffsetRX = -5f;

    //上下镜头
    public static float DownShakeOffset = 0.5f;
    public static float DownShakeSpeed = 3.0f;

    //战场背景图名称
    public static string Boss_Fight_BG = "Boss_Fight_BG";
    public static string Menu_BG = "Menu_BG";
    public static string Fight_BG = "Fight_BG";
	
	//游戏胜利时的背景名
	public static string Victory = "Victory";

    public static float BattleFieldWidth = 10f; //战场宽度
    public static float BattleFieldLength = 20f;//战场长度 
    public static float BattleFieldHeight = 15f; //战场高度
}
