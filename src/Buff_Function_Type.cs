/// <summary>
/// Values are explicit and may be stored in data tables, so never renumber an existing entry;
/// append new ones after 131.
/// </summary>
public enum Buff_Function_Type
{
    /// <summary>
    /// Entries 0 to 17 pair up: value n is a percent change and n + 9 is the flat change of the
    /// same stat.
    /// </summary>
    Phyx_Damage_Change_Percent = 0,//改变物理伤害的百分比
    Magic_Damage_Change_Percent = 1,//改变魔法伤害的百分比
    Comobo_Damage_Change_Percent = 2,//改变合体技伤害的百分比
    Be_Hurt_Phyx_Change_Percent = 3,//改变受到物理伤害的百分比
    Be_Hurt_Magic_Change_Percent = 4,//改变受到魔法伤害的百分比
    Be_Hurt_Combo_Change_Percent = 5,//改变受到合体技伤害的百分比
    Power_Change_Percent = 6,//改变力量的百分比
    Magic_Change_Percent = 7,//改变智力的百分比
    Agility_Change_Percent = 8,//改变敏捷的百分比
    Phyx_Damage_Change_Value = 9,//改变物理伤害的值
    Magic_Damage_Change_Value = 10,//改变魔法伤害的值
    Comobo_Damage_Change_Value = 11,//改变合体技伤害的值
    Be_Hurt_Phyx_Change_Value = 12,//改变受到物理伤害的值
    Be_Hurt_Magic_Change_Value = 13,//改变受到魔法伤害的值
    Be_Hurt_Combo_Change_Value = 14,//改变受到合体技伤害的值
    Power_Change_Value = 15,//改变力量的值
    Magic_Change_Value = 16,//改变智力的值
    Agility_Change_Value = 17,//改变敏捷的值
    Hit_Fly_Ratio_Change = 18,//改变击飞抗性
    Break_Ratio_Change = 19,//改变硬直抗性
    Attack_CD_Change = 20,//改变技能CD倍数
    Life_Change_Per_Sec = 21,//每秒回血
    Mana_Change_Per_Sec = 22,//每秒回蓝
    UnAction = 23, //不能行动
    SkillDisable = 24,//技能禁用
    Force_Target_Random = 25,//强制目标为随机
    Force_Target_Self_Team = 26,//强制目标为自己
    /// <summary>
    /// Unlike the other entries, the creator field here carries a buff id.
    /// </summary>
    Remove_Buff = 27,//buff 移除, creator为buffid
    Relive_After_Dead = 28,//死亡后复活一次
    Absort_Level_Change_Value = 29,//改变破盾等级值
    Dodge_Rate_Change_Value = 30,//改变闪避率
    CastBuff_After_Dead = 31,//死亡后释放buff
    Crit_Change_Value = 32,//改变暴击率
    Consume_Mana_Change = 33,//改变消耗量
    Get_Mana_Change = 34,//改变获取蓝量
    Explode_After_Dead = 35,//死亡后爆炸伤害
    Rage_Change_Per_Sec = 36,//每秒回怒气值
    Shield_From_Attack = 37,//物理攻击吸收值
    Shield_From_MagicAttack = 38,//魔法攻击吸收值
    Shield_From_MaxLife = 39,//护盾值，按照血量计算来吸收
    Attack_Change_Value = 40,//增加进攻值
    Attack_Change_Percent = 41,//增加进攻百分比
    Magic_Attack_Change_Value = 42, // 增加技能伤害值
    Magic_Attack_Change_Percent = 43,//增加技能伤害百分比
    Denfense_Change_Value = 44,//增加防御值
    Denfense_Change_Percent = 45,//增加防御百分比
    Magic_Denfense_Change_Value = 46, // 增加技能防御值
    Magic_Denfense_Change_Percent = 47,//增加技能防御百分比
    Crit_Change_Percent = 48,//增加暴击百分比
    Crit_Resist_Change_Percent = 49,//增加反暴击百分比
    Attack_Random_Trigger = 50,//随机一个目标监控到buff则触发一次
    Absort_Change_Value = 51,//破盾值
    Absort_Change_Percent = 52,//破盾百分比
    Bullet_BeHurt_Change_Value = 53,//子弹固定丢失值
    Bullet_BeHurt_Change_Percent = 54,//子弹减伤
    ImmueBuff = 55,//免疫同类BUFF
    Heal_Change_Percent = 56,//治疗加成(百分比)
    BeHit_Random_Trigger = 57,//随机一个攻击者监控到会触发一次
    /// <summary>
    /// Per mille of current life, so 5 heals 0.5% of current life each second.
    /// </summary>
    Life_Change_Per_Sec_Cur_Life = 58,//每秒回血当前血量千分比
    Force_Target_Caster = 59,//强制目标为释放人
    Team_Shield_From_Attack = 60,//受击时扣血护盾，作用到己方全体
    Team_Shield_From_MagicAttack = 61,//受击法术扣血护盾, 作用到己方全体
    Team_Shield_From_MaxLife = 62,//受击时扣血护盾, 作用到己方全体
    Kill_Mana_Add = 63,//击杀增加蓝量
    Kill_Rage_Add = 64,//击杀增加怒气
    Accurate_Add_Percent = 65,//增加命中（百分比）
    Accurate_Add_Value = 66,//增加命中数值
    Crit_Resist_Change_Value = 67,//减少暴击数值
    /// <summary>
    /// Entries 68 to 83 come in blocks of four following the FellowCampID_Type order (Caribbean,
    /// Navy, SeaMonster, Other).
    /// </summary>
    Be_Hurt_Change_Percent_Pirate = 68,//改变受到的加勒比角色的伤害值
    Be_Hurt_Change_Percent_Navy = 69,//改变受到的海军角色的伤害值
    Be_Hurt_Change_Percent_SeaMonster = 70,//改变受到的海怪角色的伤害值
    Be_Hurt_Change_Percent_Other = 71,//改变受到的其他势力伤害值
    Be_Hurt_Change_Value_Pirate = 72,//改变受到加勒比角色的伤害值（数值）
    Be_Hurt_Change_Value_Navy = 73,//改变受到海军角色的伤害值（数值）
    Be_Hurt_Change_Value_SeaMonster = 74,//改变受到海怪角色的伤害值（数值）
    Be_Hurt_Change_Value_Other = 75,//改变受到的其他势力伤害值（数值）
    Damage_Change_Percent_Pirate = 76,//改变加勒比角色的伤害值
    Damage_Change_Percent_Navy = 77,//改变海军角色的伤害值
    Damage_Change_Percent_SeaMonster = 78,//改变海怪角色的伤害值
    Damage_Change_Percent_Other = 79,//改变其他势力伤害值
    Damage_Change_Value_Pirate = 80,//改变增加加勒比角色的伤害值（数值）
    Damage_Change_Value_Navy = 81,//改变增加海军角色的伤害值（数值）
    Damage_Change_Value_SeaMonster = 82,//改变增加海怪角色的伤害值（数值）
    Damage_Change_Value_Other = 83,//改变增加其他势力伤害值（数值）
    Life_Change_Per_Sec_Max_Life = 84,//每秒增加血量为最大血量的百分比
    /// <summary>
    /// Entries 85 to 108 repeat the same pattern per captain, non-captain and mark grades A, S, S+
    /// and SS.
    /// </summary>
    Be_Hurt_Change_Percent_Captain = 85,//减少受到领袖的伤害值（百分比）
    Be_Hurt_Change_Percent_NoneCaptain = 86,//减少受到非领袖的伤害值（百分比）
    Be_Hurt_Change_Percent_A = 87,//减少受到A类的伤害值（百分比）
    Be_Hurt_Change_Percent_S = 88,//减少受到S类的伤害值（百分比）
    Be_Hurt_Change_Percent_SPLUS = 89, //减少受到S+类的伤害值（百分比）
    Be_Hurt_Change_Percent_SS = 90, //减少受到SS类的伤害值（百分比）
    Be_Hurt_Change_Value_Captain = 91,//减少受到领袖的伤害值（数值）
    Be_Hurt_Change_Value_NoneCaptain = 92,//减少受到非领袖的伤害值（数值）
    Be_Hurt_Change_Value_A = 93,//减少受到A类的伤害值（数值）
    Be_Hurt_Change_Value_S = 94,//减少受到S类的伤害值（数值）
    Be_Hurt_Change_Value_SPLUS = 95,//减少受到S+类的伤害值（数值）
    Be_Hurt_Change_Value_SS = 96,//减少受到SS类的伤害值（数值）
    Damage_Change_Percent_Captain = 97,//增加领袖的伤害值（百分比）
    Damage_Change_Percent_NoneCaptain = 98,//增加非领袖的伤害值（百分比）
    Damage_Change_Percent_A = 99,//增加A类的伤害值（百分比）
    Damage_Change_Percent_S = 100,//增加S类的伤害值（百分比）
    Damage_Change_Percent_SPLUS = 101,//增加S+类的伤害值（百分比）
    Damage_Change_Percent_SS = 102,//增加SS类的伤害值（百分比）
    Damage_Change_Value_Captain = 103,//增加领袖的伤害值（数值）
    Damage_Change_Value_NoneCaptain = 104,//增加非领袖的伤害值（数值）
    Damage_Change_Value_A = 105,//增加A类的伤害值（数值）
    Damage_Change_Value_S = 106,//增加S类的伤害值（数值）
    Damage_Change_Value_SPLUS = 107,//增加S+类的伤害值（数值）
    Damage_Change_Value_SS = 108,//增加SS类的伤害值（数值）
    Be_Hurt_Change_Percent_Male = 109,//减少受到男性的伤害值（百分比）
    Be_Hurt_Change_Percent_Female = 110,//减少受到女生的伤害值（百分比）
    Be_Hurt_Change_Value_Male = 111,//减少受到男性的伤害值（数值）
    Be_Hurt_Change_Value_Female = 112,//减少受到女性的伤害值（数值）
    Damage_Change_Percent_Male = 113,//增加男性的伤害值（百分比）
    Damage_Change_Percent_Female = 114,//增加女性的伤害值（百分比）
    Damage_Change_Value_Male = 115,//增加男性的伤害值（数值）
    Damage_Change_Value_Female = 116,//增加女性的伤害值（数值）
    Absorb_By_Attack = 117,//Absorb a percentage during attack
    Shield_From_MaxLife_MultiBy_Enemy_SeaMonster_Cnt = 118, //Shield based on maxlife while multi by seamonster count in enemy (no terminate)
    Forbidden_Relive = 119, //禁止复活
    Damage_On_Advance_Skill_Start = 120,//某技能释放前造成最大生命值的伤害
    Extra_Damage_On_Target_TeamMate = 121, //对目标所在队伍所有干员造成的伤害额外提高
    Extra_Damage_On_Target_Enemy = 122, //对目标造成额外伤害
    Disable_Buff_Limit = 123, //Buff限制的buff type, 指定type, 可以part的方式
    Life_Change_Trigger = 124, //生命值触发器（buff_limit转为效果）
    Buff_Damage_Change_Percent = 125,//改变buff伤害的百分比
    Buff_Damage_Change_Value = 126,//改变buff伤害的值
    Life_Change_Per_Sec_Phyx = 127, //每秒加速恢复魔法、力量属性的血
    Life_Change_Per_Sec_Value = 128, //真实伤害,value_0 = value , 减少血量
    /// <summary>
    /// The exceptionality argument chooses the variant, 0 to 3, as listed in the trailing comment.
    /// </summary>
    Drunk = 129,//醉酒，每3s随机改变角色朝向，exceptionality=0对自己狂暴酒桶,=1群攻狂暴酒桶,=2对自己醉酒效果,=3群体醉酒
    Extra_Damage_On_Target_Enemy_Less_Life = 130,//对血量小于等于一定数值额外伤害
    Buff_Color = 131,//buff颜色（容器）
}
