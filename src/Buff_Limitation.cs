public enum Buff_Limitation
{
    /// <summary>
    /// Values 1 to 14 take effect arguments; the 100+ range holds pre-checks that take none.
    /// </summary>
    Buff_Limit_None = 0, // 默认没有限制
    Buff_Limit_Attacher_SSkill = 1,//释放者释放了大招
    Buff_Limit_Eneymy_SSkill = 2,//目标释放了大招
    Buff_Limit_Attacher_NoSSkill = 3,//释放者没有释放大招
    Buff_Limit_Eneymy_NoSSkill = 4,//目标没有释放大招
    Buff_Limit_Attacher_Life_More_Than_Percent = 5,//施法者生命大于等于
    Buff_Limit_Attacher_Life_Less_Than_Percent = 6,//施法者生命小于等于
    Buff_Limit_AttackTarget_Life_More_Than_Percent = 7,//目标生命大于等于
    Buff_Limit_AttackTarget_Life_Less_Than_Percent = 8,//目标生命小于等于
    Buff_Limit_AttackTarget_Zhengyin = 9,//目标有共鸣
    Buff_Limit_AttackTarget_BuffType = 10,//目标是否身上有buff类型检查 
    Buff_Limit_AttackTarget_Speical_NegativeBuff_1 = 11,//目标有指定负面状态，或带有show参数
    Buff_Limit_AttackTarget_PositionType = 12,//目标位置行为判定
    Buff_Limit_MyTeam_OnlyOne_PositionRole = 13,//我方场上唯一定位干员
    Buff_Limit_MyTeam_Captain = 14,//我方领袖干员
    //No effect args fblimits
    PreCheck_Buff_Limit_MyTeam_Captain = 101,//我方领袖干员
    PreCheck_Buff_Limit_MyTeam_OnlyOne_PositionRole = 102,//我方场上唯一定位干员
}
