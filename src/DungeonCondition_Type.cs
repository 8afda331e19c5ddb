public enum DungeonCondition_Type
{
    /// <summary>
    /// Values are implicit from 0, and DCT_Null keeps 0 free as a placeholder, so new conditions
    /// must be appended.
    /// </summary>
    DCT_Null = 0,                           //用于星级条件占位
    DCT_FellowMaxDeath,                     // 作战队伍最多死亡 参数0	死亡数 
    DCT_ComboHigher,                        // 合体技大于等于 参数0	次数
    DCT_FinishedTime,                       // 通关时间内  参数0	时间内（S）
    DCT_FellowInBattle,                     // 作战队伍武将[参数0.参数1.参数2.参数3.参数4]出现在战斗中
    DCT_BossHurt,                           // 对BOSS造成单次大于等于百分之参数0的最大生命伤害
    DCT_SSkillSumLess,                      //发动大招次数小于X
    DCT_SSkillSumHigher,                    //发动大招次数大于x
    DCT_HighestSingleHurt,                  //最高单次伤害，参数0为伤害量
    DCT_AllFellowLevelSum,                  //全部武将等级总数,参数0为数量
    DCT_FellowSex,                          //多少个性别的武将在场，参数0=性别，参数1=数量
}

/// <summary>
/// Holds one dungeon condition: type is a DungeonCondition_Type value and the two arguments follow
/// that type's meaning.
/// </summary>
public struct ConditionParam
{
    public int type;
    public int argument;
    public int exArgument;
}
