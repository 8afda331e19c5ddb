/*
 * Holds shared constants for slot counts, colour ranks, scene load codes and common icon names.
 * Because they are const, callers build the values into their own code at compile time, so a
 * change here needs every dependent assembly rebuilt.
 */
using UnityEngine;

//常量配置
public static class ConstantInfo
{

    // 装备栏上限
    public const int EQUIPMENT_NUM = 6;
   
    public const int EQUIP_METERIAL_NUM = 6;

    public const int Fellow_Attr_Count = 20;

    // 装备最大星级
    public const int MAX_EQUIP_LEVEL = 9;
    
    // 武将星级
    public const int STAR_NUM = 18;

    // 武将星宿角度
    public const int ANGLE_MAX = 5;

    public const int SKILL_NUM = 4;

    // 免费抽卡次数
    public const int LOTTERY_FREE_NUM = 5;

    // 阵容最大人数
    public const int TEAM_MEMBER_NUM = 5;

    //探险耐久上限
    public const int EXPLORE_DURABILITY_MAX = 5;

    //寻路最大个数
    public const int PATH_FINDING_NUM = 8;

    public const int QUALITY = 5;

    public const int FELLOWQUALITY = 12;

    public const int PotiontTypeCount = 5;

    public const int TIME_DELAY = 1;

    public const int SkillPointUpTime = 600;

    //颜色配置
    public const int White = 1;
    /// <summary>
    /// Colour values rise by one, from White at 1 to Orange at 5, so comparing two values orders
    /// them.
    /// </summary>
    public const int Green = 2;
    public const int Blue = 3;
    public const int Purple = 4;
    public const int Orange = 5;

    /// <summary>
    /// Load-from codes are negative and load-to codes are positive, so the sign alone tells the two
    /// kinds apart.
    /// </summary>
    public const int CODE_LOADFROM_MAINCITY = -1;
    public const int CODE_LOADFROM_WORLDMAP = -100;
    public const int CODE_LOADTO_MAINCITY = 1;
    public const int CODE_LOADTO_WORLDMAP = 2;

    /// <summary>
    /// Path of the common atlas; the two icon names below are bare strings with no path.
    /// </summary>
    public const string common_icon_package = "res/atlas_common";
    public const string common_icon_gold = "icon_gold";
    public const string common_icon_diamond = "icon_diamond";
}
