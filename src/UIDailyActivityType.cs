/// <summary>
/// Integer codes for daily activity categories, with each constant's meaning given in its trailing
/// comment; the value 9 is not assigned, and the class holds only constants and an empty
/// constructor.
/// </summary>
public class UIDailyActivityType
{
    public const int ACTIVITY_TYPE_BADGE = 1;	//徽章远征(扫荡)，
    public const int ACTIVITY_TYPE_RESOURCE_GOLD = 2;	//金币资源矿
    public const int ACTIVITY_TYPE_RESOURCE_EXP = 3;	//除魔资源矿
    public const int ACTIVITY_TYPE_WORLDEXPLORE = 4;	//世界*探索
    public const int ACTIVITY_TYPE_TOWER = 5;	//魔塔攻防赛
    public const int ACTIVITY_TYPE_SEA_BATTLE = 6;	//海战
    public const int ACTIVITY_TYPE_TREASURE_SHIP_GAME = 7;	//寻*探宝
    public const int ACTIVITY_TYPE_GOLDCLASH = 8;   //金币掠夺
    public const int ACTIVITY_TYPE_MAGICCLASH = 10;  //魔晶掠夺

    
    public UIDailyActivityType()
    {

    }
}
