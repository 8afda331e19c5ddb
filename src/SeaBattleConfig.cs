/*
 * Serializable sea battle tuning values, so Unity can edit and store them on a component or asset;
 * the fields are plain defaults with no logic.
 */
using System;

[Serializable]
public class SeaBattleConfig
{
    public float minBombInterval = 0.3f;// 最小弹幕时间
    public float maxBombInterval = 1.5f;// 最大弹幕时间
    public float bombTriggerTime = 5f;

    /// <summary>
    /// The three automatic trigger rates sum to 0.98 with these defaults.
    /// </summary>
    public float autoTriggerPerfectRate = 0.2f;
    public float autoTriggerGoodRate = 0.5f;
    public float autoTriggerBadRate = 0.28f;


    public float recoil = 2f;// 后坐力
    public float recoilFadeinTime = 0.1f; // 恢复时间 
    public float hitStrength = 5f; // 受击
    public float hitFadeinTime = 0.1f; // 恢复时间 

    public float bulletMoveSpeed = 100f; // 子弹移动速度
    public float fieldFightingMoveSpeed = 10f; // 移动速度
    public float recoveryTransformSpeed = 15f; // 恢复速度

    public float attackParam = 0.3f; // 攻击参数

    public float seabattleTime = 90f;//海战总限时_

    public int triggerSpecialCount = 5; //战气触发点

    /// <summary>
    /// With these defaults, fullRage equals 20 perfect, 50 good or 200 bad rage points.
    /// </summary>
    public int perfectRage = 50;//战气点
    public int goodRage = 20; //战气点
    public int badRage = 5; //战气点
    public int fullRage = 1000; //暴怒条

    public float rageTime = 5f; //狂暴限时
    public float shipPositionHeight = 3.5f;//弹幕高度

    public float rageModeSpeedChange = 1.5f; //狂暴了子弹速度变化

    public float damage_phase_1 = 0.7f; // 皮损坏时伤害比
    public float damage_phase_2 = 0.4f; // 骨损坏时伤害比
    public float rage_bomb_interval = 0.1f; // 暴怒状态弹幕间隔

}
