/// <summary>
/// 动作调度类型
/// </summary>
public enum FighterStateTriggerType
{
    /// <summary>
    /// Values are implicit from 0; keep the order if they are stored.
    /// </summary>
    Attack = 0,
    BeHit,
    Run,
    Jump,
    Victory,
}

/// <summary>
/// 技能类型
/// </summary>
public enum SKillType
{
    /// <summary>
    /// Explicit values start at 1; 0 is not a valid skill type.
    /// </summary>
    ComBo = 1,// 技能合体
    Small = 2,// 小技能
    Big = 3,  // 大技能
    AtOnce = 4,// 瞬发技
    XieShouJi = 5,// 协手技
    Domain = 6,   // 领域
    Relive = 7,// 复活技
    LevelEnd = 8,// 关卡结束封状态
    FunSkill = 9,// 娱乐技
    Dead = 10,// 死亡
}

/// <summary>
/// 技能释放模式
/// </summary>
public enum CastSkillMode
{
    CastMode_A = 0,
    CastMode_B = 1,
    CastMode_C = 2,
    CastMode_D = 3,
    /// <summary>
    /// 9999 marks no mode and sits far away from the real modes 0 to 3.
    /// </summary>
    CastMode_NONE = 9999,
}

/// <summary>
/// 技能行为第一行人类型
/// </summary>
public enum SkillAction_FirstTargetType
{
    Team_A = 1,             //自己所在队伍
    Team_B = 2,              //敌方队伍
    Efffect_A = 3,          //自己所在效果
    Efffect_B = 4,           //敌方队伍效果
    Efffect_AB = 5,         //两方队伍效果
    Fighter_A = 6,               //自己
    Fighter_B = 7,              //敌方
    Bullet_Start = 8,           //子弹
    Bullet_End = 9,             //子弹
    Effect_A = 10,       
    Domain_A = 11,              //自己领域作用目标
    Domain_B = 12,              //敌方领域作用目标
    Sprite_Self = 13,           //蓄力自己
    Sprite_Fighter = 14,        //蓄力状态下作用目标
    Queue_Fighter = 15,          //预备职屋下作用目标
    /// <summary>
    /// Board targets start at 100, apart from the battle targets 1 to 15.
    /// </summary>
    Board_Team_A_Player = 100,  //船队A玩家
    Board_Team_B_Player = 101,  //船队B玩家
    Effect_ABPlayer = 102,      //玩家船队效果
    Effect_Board_Self = 103,    //自己职屋效果
    Monster_Board = 104,        //职屋怪物
    /// <summary>
    /// Event-driven target, kept at 121 outside the other ranges.
    /// </summary>
    When_Event = 121,
}

/// <summary>
/// 触发方式
/// </summary>
public enum SkillTriggerType
{
    /// <summary>
    /// 点击战斗技能按钮
    /// </summary>
    CLICKSKILLBTN = 0,

    /// <summary>
    /// 通常的触发方式
    /// </summary>
    COMMON = 1,

    /// <summary>
    /// buff必须被动
    /// </summary>
    PASSIVE = 2,

    /// <summary>
    /// 极限火力侧翻
    /// </summary>
    BLASTUP = 3,
}

public enum EffectHitType
{
    /// <summary>
    /// Implicit values from 0; reordering changes which behaviour stored data selects.
    /// </summary>
    EffectHitType_Destroy,       //消失
    EffectHitType_Boom,            //爆炸
    EffectHitType_Bebound,        //反弹
    EffectHitType_Through,        //穿透
}

public enum EffectType
{
    EffectType_None,               //单独释放
    EffectType_Fly,                //飞行
    EffectType_Summon,             //召唤
    EffectType_Ball,               //跳弹
    EffectType_Common,             //通用
}

public enum EffectTargetType
{
    /// <summary>
    /// The value 3 is skipped, since Bullet is pinned at 4 and the entries after it continue at 5
    /// onward.
    /// </summary>
    Effect_Target_None,             //单独释放
    Effect_Target_Self,             //自己
    Effect_Target_Target,           //目标
    Effect_Target_Bullet = 4,           //子弹
    Effect_Target_Self_Floor,           //自己（绕过effect man按照原始的计算方式）
    Effect_Target_Target_Floor,         //自己（绕过effect man按照原始的计算方式）
    Effect_Target_To_Self,          //目标指向自己
	Effect_Self_To_Target,          //自己指向目标
}


public enum EffectTargetPosType
{
    Foot,           //脚底  
    Body,           //身体
    Head,           //头部
    LHand,          //左手
    RHand,          //右手
    LWeapon,        //左武器
    RWeapon,        //右武器
}

public enum EffectFollowType
{
    Effect_Follow_None,             //静止
    Effect_Follow_Self,             //跟随自己
    Effect_Follow_Target,           //跟随目标
    Effect_Follow_Camera_Back,      //跟随摄像机后方
    Effect_Follow_Bullet,           //跟随子弹
    Effect_Follow_Camera_Normal,    //跟随摄像机平行方向
    Effect_Follow_Self_Bloodbar,    //跟随自己血条 
    Effect_Follow_Target_Bloodbar,  //跟随目标血条
    Effect_Follow_Self_Floor,       //跟随自己脚下
    Effect_Follow_Target_Floor,     //跟随目标脚下
}

public enum EffectFlyType
{
    EffectFlyType_None,
}

public enum EffectMirrorMode
{
    /// <summary>
    /// 0 means no mirroring; each other value mirrors along a single axis.
    /// </summary>
    None = 0,           //none
    Left_Right = 1,     //左右镜像
    Up_Down = 2,        //上下镜像
    Forward_Backward = 3//前后镜像
}

public enum CommonEffectID
{
    /// <summary>
    /// The built-in ids 100 to 106 and the 2000+ ids are separate blocks; ids must stay unique.
    /// </summary>
    CommonEffectID_RunSmoke = 100,
    CommonEffectID_CommonBeHurt1 = 101,
    CommonEffectID_CommonBeHurt2 = 102,
    CommonEffectID_MoveShadow = 103,
    CommonEffectID_FloorShadow = 104,
    CommonEffectID_PabodyDestroy = 105,
    CommonEffectID_SkillStart = 106,

    CommonEffectID_Boss_Aura = 2414,
    CommonEffectID_Boss_Warning = 2417,
    CommonEffectID_FollowShadowBlack = 2039,
    CommonEffectID_DropDownFloor = 2038,
    CommonEffectID_FollowShadowWhite = 2040,
    CommonEffectID_FollowShadowLeftRight = 2041,
    CommonEffectID_FollowShadowUpDown = 2042,
    CommonEffectID_Relive = 2312,  // 武将复活蓄力段
}
