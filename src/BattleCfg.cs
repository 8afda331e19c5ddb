/*
 * Holds battle tuning values as serializable public fields. They cover engine feel (hit flashes,
 * stiffness, falling, weapon sway) and formula parameters (defense, combos, mana and rage gain,
 * movement, knock-up and attack reach). The field initializers are only defaults: serialization
 * can replace them, and LoadServerCfg overwrites a subset from the server battle config table.
 * Other code reaches the values through the static Instance, which points at whichever BattleCfg
 * was constructed most recently.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class BattleCfg
{
    #region 引擎配置
    /// <summary>
    /// Set by the constructor rather than created lazily, so Instance stays null until a BattleCfg
    /// has been built, and each new construction replaces it.
    /// </summary>
    private static BattleCfg mInstance;
    public BattleCfg() { mInstance = this; }
    /// <summary>
    /// There is no fallback here; reading this before any instance exists yields null.
    /// </summary>
    public static BattleCfg Instance { get { return mInstance; } }

    /// <summary>  /// 预加载的声音  /// </summary>  
    public string[] preloadSound ;

    //角色下落配置
    public DropDownConfig dropDownConfig = new DropDownConfig();

    //受击配置
    public List<FighterBeHitConfig> fighterBehitConfig = new List<FighterBeHitConfig>();

    //技能释放相关内型

    public CastSkillOption castSkillOption = new CastSkillOption();

    /// <summary>
    /// Like the other nested configs here, this is created by its initializer, so a freshly
    /// constructed instance never holds null for it.
    /// </summary>
    public BattlePositionConfig battlePosition = new BattlePositionConfig();

    public ResourceBattlePositionConfig resourceBattlePosition = new ResourceBattlePositionConfig();

    //开始战斗的声音
    public string startBattleSound = "Audio_FightBegin";

    //是否使用角色物理模拟（角色死亡后出现布娃娃效果）
    public bool useFighterPhyxSimulate ;

    /// <summary>
    /// Has no initializer, so it is 0 unless serialized data or other code sets it; LoadServerCfg
    /// does not touch it.
    /// </summary>
    public int defaultInterludeEffect;

    //角色受击材质闪烁的淡入时间/材质时间
    public float behitMeterialFadeinTime = 0.05f;

    //角色受击材质闪烁的材质时间
    public float behitMeterialTime =0.2f;
    
    //角色受击材质闪烁的淡入时间/材质时间
    public float behitMeterialFadeoutTime =0.1f;

    //角色受击材质闪烁振动大小
    public float behitShakeValue = 0.5f;

    //角色受击材质颜色
    public Color behitColor = Color.red;

    //默认硬直时间
    public float defaultStiffTime = 0.2f;

    //最小硬直时间
    public float minStiffTime = 0.1f;

    //受击摇晃周期
    public float shakeCycleTime = 0.05f;

    //武器旋转恢复速度
    public float weaponRotateSpeedRate = 10f;

    //武器摆动最大值
    public float weaponRotateBackTime = 0.1f;
   

    #endregion

    #region 公式参数
    //物防系数
    public float defenseFactor = 85f;
    //物防常量
    public float defenseConstant = 400f;
    //物防惩罚等级界限
    public float defensePunishLevelThreshold = 60f;
    //物防惩罚等级系数
    public float defenseLevelPunishFactor = 4.5f;

    //法防系数
    public float magicDefenseFactor = 85f;
    //法防常量
    public float magicDefenseConstant = 400f;
    //法防惩罚等级界限
    public float magicDefensePunishLevelThreshold = 60f;
    //法防惩罚等级系数
    public float magicDefenseLevelPunishFactor = 3.8f;

    //连击基础常量
    public float comboBaseParam = 1f;
    //连击修正常量
    public float comboModifyParam = 5f;
    //连击修正系数
    public float comboModifyFactor = 0.75f;
    //连击奖励常量
    public float comboEncourageParam = 20f;
    //连击奖励系数
    public float comboEncourageFactor = 2.9f;
    //吸收伤害常量
    public float absorbFactor = 3.7f;
    //吸收伤害系数
    public float absorbConstant = 235f;
    //一套连击打击判定间隔
    public float comboCD = 2.0f;

    //落水预警距离
    public float jumpWarningDistance = 0.5f;

    //JUMP速度常量
    public float JumpSpeed = 12f;

    //击杀获得怒气奖励
    public int killRageAward = 350;

    //前排受击回蓝
    public int frontHurtManaRecovery = 61;

    //中排受击回蓝
    public int middleHurtManaRecovery = 85;

    //后排受击回蓝
    public int backHurtManaRecovery = 121;

    //前排受击回怒
    public int frontHurtRageRecovery = 151;

    //中排受击回怒
    public int middleHurtRageRecovery = 151;

    //后排受击回怒
    public int backHurtRageRecovery = 151;

    //重力加速度
    public float gravityAcceleration = 9.81f;

    //跑的速度
    public float runSpeed = 8f;

    //走的速度
    public float walkSpeed = 3f;

    //是否允许瞬步技能闪避（忽略闪避）
    public bool ultraSkillIgnoreDodge = true;

    //在空中时无法闪避
    public bool noDodgeOnSky = true;

    //初始蓝量
    public int startManaPercent = 2000;



    //初始怒气
    public int startRagePercent = 2000;

    //击飞时冲力速度
    public float maxHitFlyHeight = 3f;

    //每次击飞衰减的比例
    public float maxHitFlyHeightDecreaseRate = 0.6f;
    //击飞时冲力速度恢复
    public float maxHitFlyHeightRecoverSpeed = 1f;

    //击飞悬空时间
    public float defaultHoverTime = 0.3f;

    //技能受击摇晃振幅
    public float attackShakeScale = 0.25f;

    //是否允许技能闪避
    public bool enableSkillDodge = true;

    //布娃娃死亡撞击力
    public float deadImplusePower = 30f;

    //布娃娃死亡撞击力旋转力
    public float deadImpluseRot = 30f;


    //=== 战斗波次模式
    public int waveMode = 1;

    //前后排攻击距离配置
    public float frontAttackDistance = 3.5f;

    /// <summary>
    /// Attack reach grows by 3 units per row: front 3.5, middle 6.5, back 9.5.
    /// </summary>
    public float middleAttackDistance = 6.5f;

    public float backAttackDistance = 9.5f;


    //刀打中时候的声音
    public string common_knife_hit_sound = "Audio_Common_KnifeHit";

    //子弹打中时候的声音
    public string common_bullet_hit_sound = "Audio_Common_GunHit";

    //速度阻力
    public float speedResistanceRate = 0.05f;

    //地面阻力
    public float groundResist = 20;

    //下落反弹
    public float dropReboundRate = 0.3f;
    //下落反弹下限
    public float dropReboundMinThreshold = 5f;
    //下落反弹上限
    public float dropReboundMaxThreshold = 30f;

    //不是--水上
    public float minBattleFieldHeight = 10f;

    //瞬步技能--怒气获得系数
    public float ultraSkillDamageManaGainRate = 1.5f;
    //瞬步技能--蓝气获得系数
    public float ultraSkillHealManaGainRate = 1;

    //闪避抵消
    public float dodgeCountervail = 0.2f;

    // 跟随相机偏移位置
    public Vector3 followCameraOffset = new Vector3(15, 5, -5);
    // 跟随相机视角
    public float followCameraFov = 35;


    #endregion

    /// <summary>
    /// Color division scales every channel including alpha, so this is (0.5, 0, 0, 0.5):
    /// half-intensity red at half alpha.
    /// </summary>
    public Color onSkyColor = Color.red/2;

    /// <summary>
    /// It is null unless serialized data or other code assigns it.
    /// </summary>
    public Material fighterShadowMaterial;

	/// <summary>
	/// 服务器配置值
	/// </summary>
	public void LoadServerCfg()
	{
		// Without a table, every field keeps its current value, whether that is the default or one
		// loaded earlier.
		BattleConfigTable table = DataTableMgr.Instance.GetBattleConfigTable ();
		if (table != null) {
			// The table stores most ratios as integers scaled by 10000, so 850000 becomes 85.0 and
			// 45000 becomes 4.5.
			this.defenseFactor = table.DefenseFactor / 10000.0f;
			this.defenseConstant = table.DefenseConstant / 10000.0f;
			// Level thresholds are copied unscaled, unlike the factors around them.
			this.defensePunishLevelThreshold = table.DefensePunishLevelThreshold;
			this.defenseLevelPunishFactor = table.DefenseLevelPunishFactor / 10000.0f;
			this.magicDefenseFactor = table.MagicDefenseFactor / 10000.0f;
			this.magicDefenseConstant = table.MagicDefenseConstant / 10000.0f;
			this.magicDefensePunishLevelThreshold = table.MagicDefensePunishLevelThreshold;
			this.magicDefenseLevelPunishFactor = table.MagicDefenseLevelPunishFactor / 10000.0f;
			this.comboBaseParam = table.ComboBaseParam / 10000.0f;
			this.comboModifyParam = table.ComboModifyParam / 10000.0f;
			this.comboModifyFactor = table.ComboModifyFactor / 10000.0f;
			this.comboEncourageParam = table.ComboEncourageParam / 10000.0f;
			this.comboEncourageFactor = table.ComboEncourageFactor / 10000.0f;
			this.absorbFactor = table.AbsorbFactor / 10000.0f;
			this.absorbConstant = table.AbsorbConstant / 10000.0f;
			// Distances and speeds use a scale of 100 instead: 1200 becomes 12.0 and 50 becomes
			// 0.5.
			this.jumpWarningDistance = table.JumpWarningDistance / 100.0f;
			this.JumpSpeed = table.JumpSpeed / 100.0f;
			// Rewards, recovery amounts and the boolean switches below are copied as-is, with no
			// scaling.
			this.killRageAward = table.KillRageAward;
			this.frontHurtManaRecovery = table.FrontHurtManaRecovery;
			this.middleHurtManaRecovery = table.MiddleHurtManaRecovery;
			this.backHurtManaRecovery = table.BackHurtManaRecovery;
			this.frontHurtRageRecovery = table.FrontHurtRageRecovery;
			this.middleHurtRageRecovery = table.MiddleHurtRageRecovery;
			this.backHurtRageRecovery = table.BackHurtRageRecovery;
			this.runSpeed = table.RunSpeed / 100.0f;
			this.walkSpeed = table.WalkSpeed / 100.0f;
			this.ultraSkillIgnoreDodge = table.UltraSkillIgnoreDodge;
			this.noDodgeOnSky = table.NoDodgeOnSky;
			// Starting mana and rage stay in the table's integer units; no division happens here.
			this.startManaPercent = table.StartManaPercent;
			this.startRagePercent = table.StartRagePercent;
			this.dodgeCountervail = table.DodgeCountervail / 10000.0f;
            // teamMaxRage is declared further down but is still overwritten here; the hit-fly
            // effect ids declared after it are not loaded from the table.
            this.teamMaxRage = table.TeamMaxRage;
		}
	}

    public int teamMaxRage = 3000;

    public int hitFlyEffect = 2189;
    public int hitFlyImpulseEffect = 2189;
}
