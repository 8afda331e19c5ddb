/*
 * Exposes the BattleConfig component to Lua scripts by building one table of named methods and one
 * of named fields and handing both to LuaScriptMgr.RegisterLib under the global name
 * "BattleConfig". Each entry pairs the string that scripts will use with a static C# handler of
 * this class, so the Lua-visible name and the C# handler name are linked only by these arrays.
 * Register takes the native Lua state handle and does all of its work in a single call.
 */
using System;
using LuaInterface;

public partial class BattleConfigWrap
{
	/// <summary>
	/// Builds both binding tables and registers them against the Lua state passed in as L, so the
	/// names become available only in that state. Nothing else happens here: the handlers named
	/// below are not called during registration, only referenced. To expose another member, a
	/// maintainer adds an entry to the matching array before the RegisterLib call; an entry left
	/// out of these arrays cannot be reached from Lua by that name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Callable members seen by Lua, each mapping a script name to a handler. Most names match
		// their handler, but two do not: "New" runs _CreateBattleConfig, so scripts create objects
		// with BattleConfig.New, and "__eq" is the standard Lua metamethod for the == operator,
		// routed to Lua_Eq so that comparing two wrapped objects in a script goes through C# code.
		// Renaming the string changes the script-side name and leaves the C# handler unchanged.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("LoadConfig", LoadConfig),
			new LuaMethod("GetBeHitConfig", GetBeHitConfig),
			new LuaMethod("GetBehitSounds", GetBehitSounds),
			new LuaMethod("SetObjectShadow", SetObjectShadow),
			new LuaMethod("New", _CreateBattleConfig),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Property bindings: each entry gives the Lua name plus a getter and a setter, and the
		// handlers follow the get_ and set_ pattern with the same suffix as the string. For
		// example, a script that reads comboCD goes through get_comboCD, and one that assigns to
		// it goes through set_comboCD. The strings copy the C# spelling, including names such as
		// behitMeterialTime and deadImplusePower, so scripts must use that same spelling. The last
		// entry, Instance, gives null in place of a setter, so no setter handler exists for it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("dropDownConfig", get_dropDownConfig, set_dropDownConfig),
			new LuaField("fighterBehitConfig", get_fighterBehitConfig, set_fighterBehitConfig),
			new LuaField("castSkillOption", get_castSkillOption, set_castSkillOption),
			new LuaField("battlePosition", get_battlePosition, set_battlePosition),
			new LuaField("resourceBattlePosition", get_resourceBattlePosition, set_resourceBattlePosition),
			new LuaField("preloadSound", get_preloadSound, set_preloadSound),
			new LuaField("startBattleSound", get_startBattleSound, set_startBattleSound),
			new LuaField("behitMeterialTime", get_behitMeterialTime, set_behitMeterialTime),
			new LuaField("behitColor", get_behitColor, set_behitColor),
			new LuaField("onSkyColor", get_onSkyColor, set_onSkyColor),
			new LuaField("behitShakeValue", get_behitShakeValue, set_behitShakeValue),
			new LuaField("shakeCycleTime", get_shakeCycleTime, set_shakeCycleTime),
			new LuaField("defenseFactor", get_defenseFactor, set_defenseFactor),
			new LuaField("defenseConstant", get_defenseConstant, set_defenseConstant),
			new LuaField("defensePunishLevelThreshold", get_defensePunishLevelThreshold, set_defensePunishLevelThreshold),
			new LuaField("defenseLevelPunishFactor", get_defenseLevelPunishFactor, set_defenseLevelPunishFactor),
			new LuaField("magicDefenseFactor", get_magicDefenseFactor, set_magicDefenseFactor),
			new LuaField("magicDefenseConstant", get_magicDefenseConstant, set_magicDefenseConstant),
			new LuaField("magicDefensePunishLevelThreshold", get_magicDefensePunishLevelThreshold, set_magicDefensePunishLevelThreshold),
			new LuaField("magicDefenseLevelPunishFactor", get_magicDefenseLevelPunishFactor, set_magicDefenseLevelPunishFactor),
			new LuaField("comboBaseParam", get_comboBaseParam, set_comboBaseParam),
			new LuaField("comboModifyParam", get_comboModifyParam, set_comboModifyParam),
			new LuaField("comboModifyFactor", get_comboModifyFactor, set_comboModifyFactor),
			new LuaField("comboEncourageParam", get_comboEncourageParam, set_comboEncourageParam),
			new LuaField("comboEncourageFactor", get_comboEncourageFactor, set_comboEncourageFactor),
			new LuaField("absorbFactor", get_absorbFactor, set_absorbFactor),
			new LuaField("absorbConstant", get_absorbConstant, set_absorbConstant),
			new LuaField("comboCD", get_comboCD, set_comboCD),
			new LuaField("jumpWarningDistance", get_jumpWarningDistance, set_jumpWarningDistance),
			new LuaField("JumpSpeed", get_JumpSpeed, set_JumpSpeed),
			new LuaField("killRageAward", get_killRageAward, set_killRageAward),
			new LuaField("frontHurtManaRecovery", get_frontHurtManaRecovery, set_frontHurtManaRecovery),
			new LuaField("middleHurtManaRecovery", get_middleHurtManaRecovery, set_middleHurtManaRecovery),
			new LuaField("backHurtManaRecovery", get_backHurtManaRecovery, set_backHurtManaRecovery),
			new LuaField("frontHurtRageRecovery", get_frontHurtRageRecovery, set_frontHurtRageRecovery),
			new LuaField("middleHurtRageRecovery", get_middleHurtRageRecovery, set_middleHurtRageRecovery),
			new LuaField("backHurtRageRecovery", get_backHurtRageRecovery, set_backHurtRageRecovery),
			new LuaField("gravityAcceleration", get_gravityAcceleration, set_gravityAcceleration),
			new LuaField("runSpeed", get_runSpeed, set_runSpeed),
			new LuaField("walkSpeed", get_walkSpeed, set_walkSpeed),
			new LuaField("ultraSkillIgnoreDodge", get_ultraSkillIgnoreDodge, set_ultraSkillIgnoreDodge),
			new LuaField("noDodgeOnSky", get_noDodgeOnSky, set_noDodgeOnSky),
			new LuaField("startManaPercent", get_startManaPercent, set_startManaPercent),
			new LuaField("startRagePercent", get_startRagePercent, set_startRagePercent),
			new LuaField("waveMode", get_waveMode, set_waveMode),
			new LuaField("frontAttackDistance", get_frontAttackDistance, set_frontAttackDistance),
			new LuaField("middleAttackDistance", get_middleAttackDistance, set_middleAttackDistance),
			new LuaField("backAttackDistance", get_backAttackDistance, set_backAttackDistance),
			new LuaField("common_knife_hit_sound", get_common_knife_hit_sound, set_common_knife_hit_sound),
			new LuaField("common_bullet_hit_sound", get_common_bullet_hit_sound, set_common_bullet_hit_sound),
			new LuaField("speedResistanceRate", get_speedResistanceRate, set_speedResistanceRate),
			new LuaField("groundResist", get_groundResist, set_groundResist),
			new LuaField("dropReboundRate", get_dropReboundRate, set_dropReboundRate),
			new LuaField("dropReboundMinThreshold", get_dropReboundMinThreshold, set_dropReboundMinThreshold),
			new LuaField("dropReboundMaxThreshold", get_dropReboundMaxThreshold, set_dropReboundMaxThreshold),
			new LuaField("minBattleFieldHeight", get_minBattleFieldHeight, set_minBattleFieldHeight),
			new LuaField("ultraSkillDamageManaGainRate", get_ultraSkillDamageManaGainRate, set_ultraSkillDamageManaGainRate),
			new LuaField("ultraSkillHealManaGainRate", get_ultraSkillHealManaGainRate, set_ultraSkillHealManaGainRate),
			new LuaField("dodgeCountervail", get_dodgeCountervail, set_dodgeCountervail),
			new LuaField("weaponRotateSpeedRate", get_weaponRotateSpeedRate, set_weaponRotateSpeedRate),
			new LuaField("weaponRotateBackTime", get_weaponRotateBackTime, set_weaponRotateBackTime),
			new LuaField("maxHitFlyHeight", get_maxHitFlyHeight, set_maxHitFlyHeight),
			new LuaField("maxHitFlyHeightDecreaseRate", get_maxHitFlyHeightDecreaseRate, set_maxHitFlyHeightDecreaseRate),
			new LuaField("maxHitFlyHeightRecoverSpeed", get_maxHitFlyHeightRecoverSpeed, set_maxHitFlyHeightRecoverSpeed),
			new LuaField("defaultHoverTime", get_defaultHoverTime, set_defaultHoverTime),
			new LuaField("useFighterPhyxSimulate", get_useFighterPhyxSimulate, set_useFighterPhyxSimulate),
			new LuaField("attackShakeScale", get_attackShakeScale, set_attackShakeScale),
			new LuaField("defaultInterludeEffect", get_defaultInterludeEffect, set_defaultInterludeEffect),
			new LuaField("deadImplusePower", get_deadImplusePower, set_deadImplusePower),
			new LuaField("deadImpluseRot", get_deadImpluseRot, set_deadImpluseRot),
			new LuaField("fighterShadowMaterial", get_fighterShadowMaterial, set_fighterShadowMaterial),
			new LuaField("followCameraOffset", get_followCameraOffset, set_followCameraOffset),
			new LuaField("followCameraFov", get_followCameraFov, set_followCameraFov),
			new LuaField("teamMaxRage", get_teamMaxRage, set_teamMaxRage),
			new LuaField("hitFlyEffect", get_hitFlyEffect, set_hitFlyEffect),
			new LuaField("hitFlyImpulseEffect", get_hitFlyImpulseEffect, set_hitFlyImpulseEffect),
			new LuaField("comboAdjust1", get_comboAdjust1, set_comboAdjust1),
			new LuaField("comboAdjust2", get_comboAdjust2, set_comboAdjust2),
			new LuaField("comboAdjust3", get_comboAdjust3, set_comboAdjust3),
			new LuaField("comboAdjust4", get_comboAdjust4, set_comboAdjust4),
			new LuaField("comboAdjust5", get_comboAdjust5, set_comboAdjust5),
			new LuaField("enable_multi_combo_adjust", get_enable_multi_combo_adjust, set_enable_multi_combo_adjust),
			new LuaField("enable_skill_auto_delay", get_enable_skill_auto_delay, set_enable_skill_auto_delay),
			new LuaField("reliveUnbeatableTime", get_reliveUnbeatableTime, set_reliveUnbeatableTime),
			new LuaField("seabattle_speedup_level", get_seabattle_speedup_level, set_seabattle_speedup_level),
			new LuaField("battle_speedup_vip_level", get_battle_speedup_vip_level, set_battle_speedup_vip_level),
			new LuaField("battle_speedup_level", get_battle_speedup_level, set_battle_speedup_level),
			new LuaField("battle_speed_up_modes", get_battle_speed_up_modes, set_battle_speed_up_modes),
			new LuaField("battle_blood_modes", get_battle_blood_modes, set_battle_blood_modes),
			new LuaField("blood_mode_damage_rate", get_blood_mode_damage_rate, set_blood_mode_damage_rate),
			new LuaField("battle_speedup_need_pass_turn", get_battle_speedup_need_pass_turn, set_battle_speedup_need_pass_turn),
			new LuaField("max_fight_power_damage_add", get_max_fight_power_damage_add, set_max_fight_power_damage_add),
			new LuaField("fight_power_damage_add_factor", get_fight_power_damage_add_factor, set_fight_power_damage_add_factor),
			new LuaField("enable_shield_dot", get_enable_shield_dot, set_enable_shield_dot),
			new LuaField("enable_dot_recovery_mana_rage", get_enable_dot_recovery_mana_rage, set_enable_dot_recovery_mana_rage),
			new LuaField("loaded", get_loaded, set_loaded),
			new LuaField("Instance", get_Instance, null),
		};

		// Registers the two tables under the library name "BattleConfig", tied to
		// typeof(BattleConfig), and passes typeof(UnityEngine.MonoBehaviour) as the base type.
		// This is the only call that publishes the bindings; both arrays must be fully built
		// before it, since they are passed here as finished values.
		LuaScriptMgr.RegisterLib(L, "BattleConfig", typeof(BattleConfig), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
}
