/*
 * Plain data structs for rank skill, crew and weapon displays, shop entries and resource ship star
 * bonuses. None of them has methods. As value types, each copy is independent, and every field
 * starts at zero or null.
 */
using UnityEngine;

///所有新加的结构体尽量放在这个文件里
public struct RankSkillInfo
{
    public string name;     //技能名字
    public int level;       //技能等级
    public int damageType;  //物理，魔法，治疗
    public bool isMultyTarget; //单体 或者群体
    public string desc;     //描述
    public string icon;

    public int skillIdx;
}

public struct RankFellowInfo
{
    public int id;          //副将自己的ID
    public string name;     //副将名称
    public string icon;     //副将头像ICON
    public int level;       //副将等级
    public int star;        //副将星级
    public int quality;     //副将品阶
    public bool isCaptain;  //是否为船长
    public int fightingValue;//战斗力
}

public struct RankWeaponInfo
{
    public int weaponId;    //船员的武器ID
    public string icon;
    public int quality;     //武器品阶
    public int level;
}

public struct ShopInfoStruct
{
    public int shopType;
    public int shopGroupID;
    public int shopIndex;
    public int shopOpenFunctionID;
    public string shopName;
}

/// <summary>
/// All three values are plain ints with no range enforced here.
/// </summary>
public struct ResourceShipStarAttributeStruct
{
    public int RewardPlusID;
    public int RewardPlusValue;
    public int ScorePlusValue;
}
