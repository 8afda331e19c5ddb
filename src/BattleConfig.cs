/*
 * Holds battle tuning values on a singleton MonoBehaviour that survives scene loads, plus the
 * settings types it stores. The inspector defaults act until LoadConfig copies values from the
 * battle config table. Integer table values are turned into floats by dividing by 10000, 100 or
 * 1000. If the table is not ready in Awake, loading waits for the all-configs-loaded event and
 * then runs once. The class also answers hit-reaction lookups by fighter id and hit type, and sets
 * up fighter shadows according to the graphics level.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Each position array has five offsets. Front and middle points lie on circles of radius 2 and 4,
/// at 0, ±30 and ±60 degrees from the negative x axis.
/// </summary>
[Serializable]
public class ResourceBattlePositionConfig
{
	public Vector2[] front = new Vector2[5] { new Vector2(-2f, 0f), new Vector2(-1.732f, -1f), new Vector2(-1.732f, 1f), new Vector2(-1f, -1.732f), new Vector2(-1f, 1.732f) };
	public Vector2[] middle = new Vector2[5] { new Vector2(-4f, 0f), new Vector2(-3.464f, -2f), new Vector2(-3.464f, 2f), new Vector2(-2f, -3.464f), new Vector2(-2f, 3.464f) };
	public Vector2[] back = new Vector2[5] { new Vector2(-6f, 0f), new Vector2(-5.796f, -3f), new Vector2(-5.796f, 3f), new Vector2(-3f, -5.796f), new Vector2(-3f, 5.796f) };
	public Vector2[] enemy = new Vector2[5] { new Vector2(0f, 0f), new Vector2(0f, 0f), new Vector2(0f, 0f), new Vector2(0f, 0f), new Vector2(0f, 0f) };
	/// <summary>
	/// new int[1] is zero-filled, so slotSelect1 defaults to {0}. Each slotSelectN holds N indices,
	/// all within 0..4, so each one points into the five-element position arrays.
	/// </summary>
	public int[] slotSelect1 = new int[1];
	public int[] slotSelect2 = new int[2] { 1, 2 };
	public int[] slotSelect3 = new int[3] { 0, 3, 4 };
	public int[] slotSelect4 = new int[4] { 0, 2, 3, 4 };
	public int[] slotSelect5 = new int[5] { 0, 1, 2, 3, 4 };
}

/// <summary>
/// Entries are grouped by id and then behitTypeId in ResetFighterBeHitConfigMap. An id of 0 serves
/// as the fallback set in GetBeHitConfig.
/// </summary>
[Serializable]
public class FighterBeHitConfig
{
	public int id;
	public int behitTypeId;
	public string voiceName;
	public string animStateName;
	public int effectId;
}

[Serializable]
public class DropDownConfig
{
	public float downEffectSpeedThreshold = 20f;

	public int downEffect = 2040;

	public string downSound = string.Empty;

	public float downFloorEffectSpeedThreshold = 20f;

	public int downFloorEffect = 2038;

	public string downFloorSound = "Audio_Ragati_Hit";

	public string beHurtDownFloorSound = string.Empty;

	public float shakeSpeedThreshold = 20f;

	public float shakeRate = 0.015f;

	public float shakeTime = 0.5f;

	public float shakeCycle = 0.2f;

	public float autoStartDownSpeed = 15f;
}

public class BattleConfig : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it stays null until some instance has woken, and the latest Awake
	/// wins.
	/// </summary>
	private static BattleConfig mInstance;

	public string[] preloadSound;

	public bool useFighterPhyxSimulate;

	public int defaultInterludeEffect;

	public Material fighterShadowMaterial;

	public bool enable_multi_combo_adjust;

	public bool enable_skill_auto_delay;

	/// <summary>
	/// Set only after the table has been applied, so LoadConfig returns at once on every later
	/// call.
	/// </summary>
	public bool loaded;

	public DropDownConfig dropDownConfig = new DropDownConfig();

	public List<FighterBeHitConfig> fighterBehitConfig = new List<FighterBeHitConfig>();

	/// <summary>
	/// Built lazily from fighterBehitConfig on the first lookup and rebuilt only while null. Later
	/// edits to the list are not seen by lookups.
	/// </summary>
	private Dictionary<int, Dictionary<int, FighterBeHitConfig>> fighterBeHitConfigMap;

	public CastSkillOption castSkillOption = new CastSkillOption();

	public BattlePositionConfig battlePosition = new BattlePositionConfig();

	public ResourceBattlePositionConfig resourceBattlePosition = new ResourceBattlePositionConfig();

	public string startBattleSound = "Audio_FightBegin";

	public float behitMeterialTime = 0.2f;

	public Color behitColor = Color.red;

	public Color onSkyColor = Color.red * 0.5f;

	public float behitShakeValue = 0.5f;

	public float shakeCycleTime = 0.15f;

	/// <summary>
	/// This default and many of the values below are replaced by scaled table values once
	/// LoadConfig succeeds. A table value of 850000 divided by 10000 gives 85.
	/// </summary>
	public float defenseFactor = 85f;

	public float defenseConstant = 400f;

	public float defensePunishLevelThreshold = 60f;

	public float defenseLevelPunishFactor = 4.5f;

	public float magicDefenseFactor = 85f;

	public float magicDefenseConstant = 400f;

	public float magicDefensePunishLevelThreshold = 60f;

	public float magicDefenseLevelPunishFactor = 3.8f;

	public float comboBaseParam = 1f;

	public float comboModifyParam = 5f;

	public float comboModifyFactor = 0.75f;

	public float comboEncourageParam = 20f;

	public float comboEncourageFactor = 2.9f;

	public float absorbFactor = 3.7f;

	public float absorbConstant = 235f;

	public float comboCD = 2f;

	public float jumpWarningDistance = 0.5f;

	public float JumpSpeed = 12f;

	public int killRageAward = 350;

	public int frontHurtManaRecovery = 61;

	public int middleHurtManaRecovery = 85;

	public int backHurtManaRecovery = 121;

	public int frontHurtRageRecovery = 151;

	public int middleHurtRageRecovery = 151;

	public int backHurtRageRecovery = 151;

	public float gravityAcceleration = 9.81f;

	public float runSpeed = 8f;

	public float walkSpeed = 3f;

	public bool ultraSkillIgnoreDodge = true;

	public bool noDodgeOnSky = true;

	public int startManaPercent = 2000;

	public int startRagePercent = 2000;

	public int waveMode = 1;

	public float frontAttackDistance = 3.5f;

	public float middleAttackDistance = 6.5f;

	public float backAttackDistance = 9.5f;

	public string common_knife_hit_sound = "Audio_Common_KnifeHit";

	public string common_bullet_hit_sound = "Audio_Common_GunHit";

	public float speedResistanceRate = 0.05f;

	public float groundResist = 20f;

	public float dropReboundRate = 0.3f;

	public float dropReboundMinThreshold = 5f;

	public float dropReboundMaxThreshold = 30f;

	public float minBattleFieldHeight = 10f;

	public float ultraSkillDamageManaGainRate = 1.5f;

	public float ultraSkillHealManaGainRate = 1f;

	public float dodgeCountervail = 0.2f;

	public float weaponRotateSpeedRate = 10f;

	public float weaponRotateBackTime = 0.1f;

	public float maxHitFlyHeight = 3f;

	public float maxHitFlyHeightDecreaseRate = 0.6f;

	public float maxHitFlyHeightRecoverSpeed = 1f;

	public float defaultHoverTime = 0.3f;

	public float attackShakeScale = 0.25f;

	public float deadImplusePower = 30f;

	public float deadImpluseRot = 30f;

	public Vector3 followCameraOffset = new Vector3(15f, 5f, -5f);

	public float followCameraFov = 35f;

	public int teamMaxRage = 3000;

	public int hitFlyEffect = 2189;

	public int hitFlyImpulseEffect = 2189;

	public float comboAdjust1 = 0.4f;

	public float comboAdjust2 = 0.8f;

	public float comboAdjust3 = 0.9f;

	public float comboAdjust4 = 1f;

	public float comboAdjust5 = 1.2f;

	public float reliveUnbeatableTime = 3.5f;

	public int seabattle_speedup_level = 40;

	public int battle_speedup_vip_level = 2;

	public int battle_speedup_level = 30;

	/// <summary>
	/// LoadConfig replaces this with the table's own list object instead of filling this one.
	/// </summary>
	public List<int> battle_speed_up_modes = new List<int>();

	/// <summary>
	/// LoadConfig appends one entry per byte unpacked from the table's packed integer.
	/// </summary>
	public List<int> battle_blood_modes = new List<int>();

	public float blood_mode_damage_rate = 2f;

	public int battle_speedup_need_pass_turn = 29;

	public float max_fight_power_damage_add = 1.5f;

	public float fight_power_damage_add_factor = 1f;

	public bool enable_shield_dot = true;

	public bool enable_dot_recovery_mana_rage = true;

	/// <summary>
	/// Returns null if no BattleConfig has run Awake yet.
	/// </summary>
	public static BattleConfig Instance
	{
		get
		{
			return mInstance;
		}
	}

	/// <summary>
	/// The instance is published before LoadConfig runs, and DontDestroyOnLoad keeps it alive
	/// across scenes. LoadConfig may deactivate the object straight away.
	/// </summary>
	private void Awake()
	{
		mInstance = this;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		LoadConfig();
	}

	/// <summary>
	/// Event callback that retries loading once all data tables are reported loaded.
	/// </summary>
	private void OnAllConfigLoaded(CoreEvent ev)
	{
		LoadConfig();
	}

	public void LoadConfig()
	{
		if (loaded)
		{
			return;
		}
		BattleConfigTable battleConfigTable = DataTableMgr.Instance.GetBattleConfigTable();
		// With no table yet, the defaults stay in place and loading is deferred to the
		// all-configs-loaded event.
		if (battleConfigTable == null)
		{
			EventMgr.Instance.AddEventListener(GameEventIDs.EID_Data_AllConfigLoaded, OnAllConfigLoaded);
			return;
		}
		// Unsubscribes so later all-configs-loaded events do not call back into a finished load.
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Data_AllConfigLoaded, OnAllConfigLoaded);
		defenseFactor = (float)battleConfigTable.DefenseFactor / 10000f;
		defenseConstant = (float)battleConfigTable.DefenseConstant / 10000f;
		defensePunishLevelThreshold = battleConfigTable.DefensePunishLevelThreshold;
		defenseLevelPunishFactor = (float)battleConfigTable.DefenseLevelPunishFactor / 10000f;
		magicDefenseFactor = (float)battleConfigTable.MagicDefenseFactor / 10000f;
		magicDefenseConstant = (float)battleConfigTable.MagicDefenseConstant / 10000f;
		magicDefensePunishLevelThreshold = battleConfigTable.MagicDefensePunishLevelThreshold;
		magicDefenseLevelPunishFactor = (float)battleConfigTable.MagicDefenseLevelPunishFactor / 10000f;
		comboBaseParam = (float)battleConfigTable.ComboBaseParam / 10000f;
		comboModifyParam = (float)battleConfigTable.ComboModifyParam / 10000f;
		comboModifyFactor = (float)battleConfigTable.ComboModifyFactor / 10000f;
		comboEncourageParam = (float)battleConfigTable.ComboEncourageParam / 10000f;
		comboEncourageFactor = (float)battleConfigTable.ComboEncourageFactor / 10000f;
		absorbFactor = (float)battleConfigTable.AbsorbFactor / 10000f;
		absorbConstant = (float)battleConfigTable.AbsorbConstant / 10000f;
		// These values are stored in hundredths, so a stored 1200 becomes 12.
		jumpWarningDistance = (float)battleConfigTable.JumpWarningDistance / 100f;
		JumpSpeed = (float)battleConfigTable.JumpSpeed / 100f;
		killRageAward = battleConfigTable.KillRageAward;
		frontHurtManaRecovery = battleConfigTable.FrontHurtManaRecovery;
		middleHurtManaRecovery = battleConfigTable.MiddleHurtManaRecovery;
		backHurtManaRecovery = battleConfigTable.BackHurtManaRecovery;
		frontHurtRageRecovery = battleConfigTable.FrontHurtRageRecovery;
		middleHurtRageRecovery = battleConfigTable.MiddleHurtRageRecovery;
		backHurtRageRecovery = battleConfigTable.BackHurtRageRecovery;
		runSpeed = (float)battleConfigTable.RunSpeed / 100f;
		walkSpeed = (float)battleConfigTable.WalkSpeed / 100f;
		ultraSkillIgnoreDodge = battleConfigTable.UltraSkillIgnoreDodge;
		noDodgeOnSky = battleConfigTable.NoDodgeOnSky;
		startManaPercent = battleConfigTable.StartManaPercent;
		startRagePercent = battleConfigTable.StartRagePercent;
		dodgeCountervail = (float)battleConfigTable.DodgeCountervail / 10000f;
		teamMaxRage = battleConfigTable.TeamMaxRage;
		// Scaled by 1/1000, so a stored 3500 becomes 3.5.
		reliveUnbeatableTime = (float)battleConfigTable.ReliveUnbeatableTime / 1000f;
		seabattle_speedup_level = battleConfigTable.SeaBattleSpeedUpLevel;
		battle_speedup_vip_level = battleConfigTable.BattleSpeedUpVipLevel;
		battle_speedup_level = battleConfigTable.BattleSpeedUpLevel;
		battle_speed_up_modes = battleConfigTable.BattleSpeedUpGameModeList;
		// Unpacks base-256 digits, low byte first. For example, 770 gives 770 % 256 = 2, then 770
		// / 256 = 3, so modes 2 and 3 are added. A zero or negative value adds nothing, while 256
		// adds 0 and then 1.
		int packedModes = battleConfigTable.BattleBloodModes;
		while (packedModes > 0)
		{
			int mode = packedModes % 256;
			battle_blood_modes.Add(mode);
			packedModes /= 256;
		}
		// Multiplying by 0.0001 gives the same scale as dividing by 10000.
		blood_mode_damage_rate = (float)battleConfigTable.BloodModeDamageRate * 0.0001f;
		battle_speedup_need_pass_turn = battleConfigTable.BattleSpeedUpNeedPassTurn;
		max_fight_power_damage_add = (float)battleConfigTable.MaxFightPowerDamageAdd * 0.0001f;
		fight_power_damage_add_factor = (float)battleConfigTable.FightPowerDamageAddFactor * 0.0001f;
		// Only a stored value of exactly 1 turns these flags on; any other value turns them off.
		enable_shield_dot = battleConfigTable.EnableShieldDot == 1;
		enable_dot_recovery_mana_rage = battleConfigTable.EnableDotRecoveryManaRage == 1;
		loaded = true;
		// The object is deactivated once loading is done, but Instance still returns it and its
		// fields can still be read.
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Groups entries by id and then by behitTypeId. If two entries share the same pair, the first
	/// one in list order is kept and the later ones are skipped.
	/// </summary>
	private void ResetFighterBeHitConfigMap()
	{
		if (fighterBeHitConfigMap == null)
		{
			fighterBeHitConfigMap = new Dictionary<int, Dictionary<int, FighterBeHitConfig>>();
		}
		fighterBeHitConfigMap.Clear();
		foreach (FighterBeHitConfig item in fighterBehitConfig)
		{
			if (!fighterBeHitConfigMap.ContainsKey(item.id))
			{
				fighterBeHitConfigMap.Add(item.id, new Dictionary<int, FighterBeHitConfig>());
			}
			if (!fighterBeHitConfigMap[item.id].ContainsKey(item.behitTypeId))
			{
				fighterBeHitConfigMap[item.id].Add(item.behitTypeId, item);
			}
		}
	}

	/// <summary>
	/// Looks for the exact (fighterid, hittype) pair first, then retries with fighter id 0. For
	/// example, if (7, 3) is missing, the method tries (0, 3) and returns null if that is missing
	/// too. Once the id is 0 it stops, so the recursion goes at most one level deep.
	/// </summary>
	public FighterBeHitConfig GetBeHitConfig(int fighterid, int hittype)
	{
		if (fighterBeHitConfigMap == null)
		{
			ResetFighterBeHitConfigMap();
		}
		if (fighterBeHitConfigMap.ContainsKey(fighterid) && fighterBeHitConfigMap[fighterid].ContainsKey(hittype))
		{
			return fighterBeHitConfigMap[fighterid][hittype];
		}
		if (fighterid != 0)
		{
			return GetBeHitConfig(0, hittype);
		}
		return null;
	}

	/// <summary>
	/// Unlike GetBeHitConfig, this does not fall back to id 0. An unknown id, or one whose entries
	/// have no voiceName, gives an empty array. Order follows dictionary enumeration.
	/// </summary>
	public string[] GetBehitSounds(int fighterid)
	{
		if (fighterBeHitConfigMap == null)
		{
			ResetFighterBeHitConfigMap();
		}
		List<string> list = new List<string>();
		if (fighterBeHitConfigMap.ContainsKey(fighterid))
		{
			foreach (FighterBeHitConfig value in fighterBeHitConfigMap[fighterid].Values)
			{
				if (!string.IsNullOrEmpty(value.voiceName))
				{
					list.Add(value.voiceName);
				}
			}
		}
		return list.ToArray();
	}

	public void SetObjectShadow(GameObject go)
	{
		// At graphics level 2, objects on the Fighter layer use real mesh shadows that they cast
		// but do not receive.
		if (GameSettings.Instance.GraphicLevel == 2 && go.layer == LayerMask.NameToLayer("Fighter"))
		{
			SkinnedMeshRenderer[] componentsInChildren = go.GetComponentsInChildren<SkinnedMeshRenderer>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].receiveShadows = false;
				componentsInChildren[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
			}
		}
		else
		{
			// Every other case uses a simple shadow component with the shared fighter shadow
			// material, cast onto the Background layer. An existing component is reused, so
			// repeated calls do not stack components.
			FS_ShadowSimple fS_ShadowSimple = go.GetComponent<FS_ShadowSimple>();
			if (fS_ShadowSimple == null)
			{
				fS_ShadowSimple = go.AddComponent<FS_ShadowSimple>();
			}
			fS_ShadowSimple.shadowMaterial = fighterShadowMaterial;
			fS_ShadowSimple.layerMask = LayerMask.GetMask("Background");
			// Also moves the shadow manager's own object onto the Background layer.
			FS_ShadowManager.Manager().gameObject.layer = LayerMask.NameToLayer("Background");
		}
	}
}
