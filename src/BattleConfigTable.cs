/*
 * Holds the single row of global battle tuning numbers and moves it between three forms: a binary
 * stream, a flat dictionary of field names, and the typed properties here. Serialize and
 * Deserialize walk the fields in one fixed sequence, so the binary layout follows that sequence
 * rather than the order the properties are declared in, and the two methods must be edited
 * together. Parser reads a count-prefixed run of rows into a dictionary keyed by id. Converter
 * builds exactly one row, with id 1, from a dictionary keyed by field name. In Converter the
 * earlier fields are required, while the later ones fall back to fixed values when their key is
 * absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
/// <summary>
/// BattleConfigTable
/// </summary>
public class BattleConfigTable : TableBase
{
	/// <summary>
	/// 生命值中和常数项
	/// </summary>
	public int AbsorbConstant { get; private set; }
	/// <summary>
	/// 生命值中和系数项
	/// </summary>
	public int AbsorbFactor { get; private set; }
	/// <summary>
	/// 敏捷对防御力系数
	/// </summary>
	public int Agility2Defence { get; private set; }
	/// <summary>
	/// 背后伤害_恢复法力
	/// </summary>
	public int BackHurtManaRecovery { get; private set; }
	/// <summary>
	/// 背后伤害_恢复2方怒气
	/// </summary>
	public int BackHurtRageRecovery { get; private set; }
	/// <summary>
	/// 基础伤害参数修正连击计算公式[参数]
	/// </summary>
	public int ComboBaseParam { get; private set; }
	/// <summary>
	/// 连击间隔
	/// </summary>
	public int ComboCD { get; private set; }
	/// <summary>
	/// 基础伤害参数修正连击计算公式[鼓励系数]
	/// </summary>
	public int ComboEncourageFactor { get; private set; }
	/// <summary>
	/// 基础伤害参数修正连击计算公式[倍数]
	/// </summary>
	public int ComboEncourageParam { get; private set; }
	/// <summary>
	/// 基础伤害参数修正连击计算公式[修正系数]
	/// </summary>
	public int ComboModifyFactor { get; private set; }
	/// <summary>
	/// 基础伤害参数修正连击计算公式[倍数]
	/// </summary>
	public int ComboModifyParam { get; private set; }
	/// <summary>
	/// 物理伤害承受系数计算公式[常数项]
	/// </summary>
	public int DefenseConstant { get; private set; }
	/// <summary>
	/// 物理伤害承受系数计算公式[系数项]
	/// </summary>
	public int DefenseFactor { get; private set; }
	/// <summary>
	/// 等级差惩罚系数
	/// </summary>
	public int DefenseLevelPunishFactor { get; private set; }
	/// <summary>
	/// 生效的等级阈值
	/// </summary>
	public int DefensePunishLevelThreshold { get; private set; }
	/// <summary>
	/// 敏捷对物攻附加免疫暴击
	/// </summary>
	public int ExAgility2Attack { get; private set; }
	/// <summary>
	/// 正面伤害_恢复法力
	/// </summary>
	public int FrontHurtManaRecovery { get; private set; }
	/// <summary>
	/// 正面伤害_恢复2方怒气
	/// </summary>
	public int FrontHurtRageRecovery { get; private set; }
	/// <summary>
	/// 重力加速度
	/// </summary>
	public int GravityAcceleration { get; private set; }
	/// <summary>
	/// 灵力对法术攻击力系数
	/// </summary>
	public int Intelligence2MagicAttack { get; private set; }
	/// <summary>
	/// 灵力对法术防御力系数
	/// </summary>
	public int Intelligence2MagicDefence { get; private set; }
	/// <summary>
	/// 跳起初速度
	/// </summary>
	public int JumpSpeed { get; private set; }
	/// <summary>
	/// 上跳预警距离
	/// </summary>
	public int JumpWarningDistance { get; private set; }
	/// <summary>
	/// 击杀方增加怒气值
	/// </summary>
	public int KillRageAward { get; private set; }
	/// <summary>
	/// 法术防护承受系数计算公式[常数项]
	/// </summary>
	public int MagicDefenseConstant { get; private set; }
	/// <summary>
	/// 法术防护承受系数计算公式[系数项]
	/// </summary>
	public int MagicDefenseFactor { get; private set; }
	/// <summary>
	/// 等级差惩罚系数
	/// </summary>
	public int MagicDefenseLevelPunishFactor { get; private set; }
	/// <summary>
	/// 生效的等级阈值
	/// </summary>
	public int MagicDefensePunishLevelThreshold { get; private set; }
	/// <summary>
	/// 对应主属性1点到物理攻击力的转换系数
	/// </summary>
	public int MainAttr2PhysicAttack { get; private set; }
	/// <summary>
	/// 远程伤害_恢复法力
	/// </summary>
	public int MiddleHurtManaRecovery { get; private set; }
	/// <summary>
	/// 远程伤害_恢复怒气
	/// </summary>
	public int MiddleHurtRageRecovery { get; private set; }
	/// <summary>
	/// 力量对物理防御力系数
	/// </summary>
	public int Power2Defence { get; private set; }
	/// <summary>
	/// 力量对气血系数
	/// </summary>
	public int Power2Life { get; private set; }
	/// <summary>
	/// 跑移动速度
	/// </summary>
	public int RunSpeed { get; private set; }
	/// <summary>
	/// 初始法力值
	/// </summary>
	public int StartManaPercent { get; private set; }
	/// <summary>
	/// 初始怒气_百分比
	/// </summary>
	public int StartRagePercent { get; private set; }
	/// <summary>
	/// 队伍最大怒气
	/// </summary>
	public int TeamMaxRage { get; private set; }
	/// <summary>
	/// 走移动速度
	/// </summary>
	public int WalkSpeed { get; private set; }
	/// <summary>
	/// 闪避反制比例
	/// </summary>
	public int DodgeCountervail { get; private set; }
	/// <summary>
	/// 必杀技无视闪避
	/// </summary>
	public bool UltraSkillIgnoreDodge { get; private set; }
	/// <summary>
	/// 天上打击禁用闪避buff
	/// </summary>
	public bool NoDodgeOnSky { get; private set; }
	/// <summary>
	/// 敏捷对物理攻击力的转换系数
	/// </summary>
	public int Agility2PhysicAttack { get; private set; }
	/// <summary>
	/// 体质对物理防御力的转换系数
	/// </summary>
	public int Physique2PhysicDefence { get; private set; }
	/// <summary>
	/// 定力对法术防御力的转换系数
	/// </summary>
	public int Perception2MagicDefence { get; private set; }
	/// <summary>
	/// 复活后无敌时间
	/// </summary>
	public int ReliveUnbeatableTime { get; private set; }
	/// <summary>
	/// 海战战斗加速所需等级
	/// </summary>
	public int SeaBattleSpeedUpLevel { get; private set; }
	/// <summary>
	/// 战斗加速功能需要VIP等级
	/// </summary>
	public int BattleSpeedUpVipLevel { get; private set; }
	/// <summary>
	/// 多少级开启战斗加速
	/// </summary>
	public int BattleSpeedUpLevel { get; private set; }
	/// <summary>
	/// 不能开启加速的玩法
	/// </summary>
	public int BattleSpeedUpGameModes { get; private set; }
	/// <summary>
	/// 战斗加速需要通关的章节id
	/// </summary>
	public int BattleSpeedUpNeedPassTurn { get; private set; }
	/// <summary>
	/// 是否开启伤害加深
	/// </summary>
	public int BattleBloodModes { get; private set; }
	/// <summary>
	/// 伤害加深比例
	/// </summary>
	public int BloodModeDamageRate { get; private set; }
	/// <summary>
	/// 玩家战力最大加成系数
	/// </summary>
	public int MaxFightPowerDamageAdd { get; private set; }
	/// <summary>
	/// 玩家战力加成系数
	/// </summary>
	public int FightPowerDamageAddFactor { get; private set; }
	/// <summary>
	/// BattleSpeedUpGameModeList
	/// </summary>
	public List<int> BattleSpeedUpGameModeList { get; private set; }
	/// <summary>
	/// 护盾无视持续伤害
	/// </summary>
	public int EnableShieldDot { get; private set; }
	/// <summary>
	/// DOT是否回蓝回气
	/// </summary>
	public int EnableDotRecoveryManaRage { get; private set; }

	/// <summary>
	/// Nothing is released here; every field is a value or a plain list.
	/// </summary>
	public override void Dispose()
	{
	}

	/// <summary>
	/// Writes every field in the order Deserialize reads it back. Adding, removing or reordering
	/// one write without the matching read shifts every later field in the stream.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		// The stream is stored on the instance before any write, since the writes below do not
		// pass a stream of their own.
		this.stream = stream;
		// The row id comes first, matching the first read in Deserialize and the key Parser uses.
		this.WriteInteger(id);
		this.WriteInteger(AbsorbConstant);
		this.WriteInteger(AbsorbFactor);
		this.WriteInteger(Agility2Defence);
		this.WriteInteger(BackHurtManaRecovery);
		this.WriteInteger(BackHurtRageRecovery);
		this.WriteInteger(ComboBaseParam);
		this.WriteInteger(ComboCD);
		this.WriteInteger(ComboEncourageFactor);
		this.WriteInteger(ComboEncourageParam);
		this.WriteInteger(ComboModifyFactor);
		this.WriteInteger(ComboModifyParam);
		this.WriteInteger(DefenseConstant);
		this.WriteInteger(DefenseFactor);
		this.WriteInteger(DefenseLevelPunishFactor);
		this.WriteInteger(DefensePunishLevelThreshold);
		this.WriteInteger(ExAgility2Attack);
		this.WriteInteger(FrontHurtManaRecovery);
		this.WriteInteger(FrontHurtRageRecovery);
		this.WriteInteger(GravityAcceleration);
		this.WriteInteger(Intelligence2MagicAttack);
		this.WriteInteger(Intelligence2MagicDefence);
		this.WriteInteger(JumpSpeed);
		this.WriteInteger(JumpWarningDistance);
		this.WriteInteger(KillRageAward);
		this.WriteInteger(MagicDefenseConstant);
		this.WriteInteger(MagicDefenseFactor);
		this.WriteInteger(MagicDefenseLevelPunishFactor);
		this.WriteInteger(MagicDefensePunishLevelThreshold);
		this.WriteInteger(MainAttr2PhysicAttack);
		this.WriteInteger(MiddleHurtManaRecovery);
		this.WriteInteger(MiddleHurtRageRecovery);
		this.WriteInteger(Power2Defence);
		this.WriteInteger(Power2Life);
		this.WriteInteger(RunSpeed);
		this.WriteInteger(StartManaPercent);
		this.WriteInteger(StartRagePercent);
		this.WriteInteger(TeamMaxRage);
		this.WriteInteger(WalkSpeed);
		this.WriteInteger(DodgeCountervail);
		// These two flags are written with the boolean writer, not as integers, and Deserialize
		// reads them back with ReadBoolean at the same position.
		WriteBoolean(UltraSkillIgnoreDodge);
		WriteBoolean(NoDodgeOnSky);
		this.WriteInteger(Agility2PhysicAttack);
		this.WriteInteger(Physique2PhysicDefence);
		this.WriteInteger(Perception2MagicDefence);
		this.WriteInteger(ReliveUnbeatableTime);
		this.WriteInteger(SeaBattleSpeedUpLevel);
		this.WriteInteger(BattleSpeedUpVipLevel);
		this.WriteInteger(BattleSpeedUpLevel);
		// From here the order differs from the property declarations: BattleBloodModes and
		// BloodModeDamageRate come before BattleSpeedUpNeedPassTurn, and Deserialize follows this
		// order, not the declaration order.
		this.WriteInteger(BattleSpeedUpGameModes);
		this.WriteInteger(BattleBloodModes);
		this.WriteInteger(BloodModeDamageRate);
		this.WriteInteger(BattleSpeedUpNeedPassTurn);
		this.WriteInteger(MaxFightPowerDamageAdd);
		this.WriteInteger(FightPowerDamageAddFactor);
		// A null list is written as a zero count, so it reads back as an empty list rather than
		// null.
		if (BattleSpeedUpGameModeList == null)
		{
			this.WriteVariant(0);
		}
		else
		{
			// The count uses the variant writer and each element uses WriteInteger, and
			// Deserialize reads the count with ReadVariant before the elements. Example: the list
			// [3, 7] is written as count 2, then 3, then 7.
			this.WriteVariant(BattleSpeedUpGameModeList.Count);
			for (int i = 0; i < BattleSpeedUpGameModeList.Count; ++i)
			{
				this.WriteInteger(BattleSpeedUpGameModeList[i]);
			}
		}
		// These two fields follow the list, so where they sit in the stream depends on the list
		// length written just above.
		this.WriteInteger(EnableShieldDot);
		this.WriteInteger(EnableDotRecoveryManaRage);
	}

	/// <summary>
	/// Reads fields in exactly the sequence Serialize writes them. There are no field tags, so only
	/// the position of each value decides which property it lands in.
	/// </summary>
	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		AbsorbConstant = ReadInteger(stream);
		AbsorbFactor = ReadInteger(stream);
		Agility2Defence = ReadInteger(stream);
		BackHurtManaRecovery = ReadInteger(stream);
		BackHurtRageRecovery = ReadInteger(stream);
		ComboBaseParam = ReadInteger(stream);
		ComboCD = ReadInteger(stream);
		ComboEncourageFactor = ReadInteger(stream);
		ComboEncourageParam = ReadInteger(stream);
		ComboModifyFactor = ReadInteger(stream);
		ComboModifyParam = ReadInteger(stream);
		DefenseConstant = ReadInteger(stream);
		DefenseFactor = ReadInteger(stream);
		DefenseLevelPunishFactor = ReadInteger(stream);
		DefensePunishLevelThreshold = ReadInteger(stream);
		ExAgility2Attack = ReadInteger(stream);
		FrontHurtManaRecovery = ReadInteger(stream);
		FrontHurtRageRecovery = ReadInteger(stream);
		GravityAcceleration = ReadInteger(stream);
		Intelligence2MagicAttack = ReadInteger(stream);
		Intelligence2MagicDefence = ReadInteger(stream);
		JumpSpeed = ReadInteger(stream);
		JumpWarningDistance = ReadInteger(stream);
		KillRageAward = ReadInteger(stream);
		MagicDefenseConstant = ReadInteger(stream);
		MagicDefenseFactor = ReadInteger(stream);
		MagicDefenseLevelPunishFactor = ReadInteger(stream);
		MagicDefensePunishLevelThreshold = ReadInteger(stream);
		MainAttr2PhysicAttack = ReadInteger(stream);
		MiddleHurtManaRecovery = ReadInteger(stream);
		MiddleHurtRageRecovery = ReadInteger(stream);
		Power2Defence = ReadInteger(stream);
		Power2Life = ReadInteger(stream);
		RunSpeed = ReadInteger(stream);
		StartManaPercent = ReadInteger(stream);
		StartRagePercent = ReadInteger(stream);
		TeamMaxRage = ReadInteger(stream);
		WalkSpeed = ReadInteger(stream);
		DodgeCountervail = ReadInteger(stream);
		// The two booleans sit at this point in the sequence and are read with ReadBoolean,
		// matching the two WriteBoolean calls.
		UltraSkillIgnoreDodge = ReadBoolean(stream);
		NoDodgeOnSky = ReadBoolean(stream);
		Agility2PhysicAttack = ReadInteger(stream);
		Physique2PhysicDefence = ReadInteger(stream);
		Perception2MagicDefence = ReadInteger(stream);
		ReliveUnbeatableTime = ReadInteger(stream);
		SeaBattleSpeedUpLevel = ReadInteger(stream);
		BattleSpeedUpVipLevel = ReadInteger(stream);
		BattleSpeedUpLevel = ReadInteger(stream);
		// Mirrors Serialize: BattleSpeedUpGameModes, then BattleBloodModes, then
		// BloodModeDamageRate, then BattleSpeedUpNeedPassTurn.
		BattleSpeedUpGameModes = ReadInteger(stream);
		BattleBloodModes = ReadInteger(stream);
		BloodModeDamageRate = ReadInteger(stream);
		BattleSpeedUpNeedPassTurn = ReadInteger(stream);
		MaxFightPowerDamageAdd = ReadInteger(stream);
		FightPowerDamageAddFactor = ReadInteger(stream);
		// This is the count prefix of the game-mode list, read with ReadVariant to match
		// WriteVariant in Serialize.
		int BattleSpeedUpGameModeListLength = ReadVariant(stream);
		// A fresh list is always created, so after deserializing the property is never null, and a
		// count of 0 gives an empty list.
		BattleSpeedUpGameModeList = new List<int>();
		for (int i = 0; i < BattleSpeedUpGameModeListLength; ++i)
		{
			BattleSpeedUpGameModeList.Add(ReadInteger(stream));
		}
		// These are read after the list elements, so a wrong list count misaligns both values.
		EnableShieldDot = ReadInteger(stream);
		EnableDotRecoveryManaRage = ReadInteger(stream);
	}

	/// <summary>
	/// Reads a variant-encoded row count, then deserializes that many rows back to back from the
	/// same stream, keying each row by its id.
	/// </summary>
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = ReadVariant(stream);
		// The count serves only as the dictionary's initial capacity.
		var dic = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; ++i)
		{
			BattleConfigTable element = new BattleConfigTable();
			element.Deserialize(stream);
			// Dictionary.Add throws on a repeated id. There is no catch here, so the exception
			// leaves Parser and the partly filled dictionary is never returned.
			dic.Add(element.id, element);
		}
		return dic;
	}

	/// <summary>
	/// Builds the table from a flat dictionary whose keys are field names. It returns null for null
	/// input and otherwise a dictionary holding at most the one row with id 1.
	/// </summary>
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		// The input must be a Dictionary<object, object>. Any other type throws
		// InvalidCastException here, outside the try block, so the exception reaches the caller.
		var dic = (Dictionary<object, object>)jsonData;
		var ret = new Dictionary<int, TableBase>(dic.Count);
		try
		{
			BattleConfigTable element = new BattleConfigTable();
			// Only one row is produced, and it gets id 1 whatever the input holds.
			element.id = 1;
			// Each (int) cast unboxes, so the value must be a boxed Int32. A missing key throws
			// KeyNotFoundException, and a boxed long, double or string throws
			// InvalidCastException. Either exception is caught below, and the method then returns
			// an empty dictionary.
			element.AbsorbConstant = (int)dic["AbsorbConstant"];
			element.AbsorbFactor = (int)dic["AbsorbFactor"];
			element.Agility2Defence = (int)dic["Agility2Defence"];
			element.BackHurtManaRecovery = (int)dic["BackHurtManaRecovery"];
			element.BackHurtRageRecovery = (int)dic["BackHurtRageRecovery"];
			element.ComboBaseParam = (int)dic["ComboBaseParam"];
			element.ComboCD = (int)dic["ComboCD"];
			element.ComboEncourageFactor = (int)dic["ComboEncourageFactor"];
			element.ComboEncourageParam = (int)dic["ComboEncourageParam"];
			element.ComboModifyFactor = (int)dic["ComboModifyFactor"];
			element.ComboModifyParam = (int)dic["ComboModifyParam"];
			element.DefenseConstant = (int)dic["DefenseConstant"];
			element.DefenseFactor = (int)dic["DefenseFactor"];
			element.DefenseLevelPunishFactor = (int)dic["DefenseLevelPunishFactor"];
			element.DefensePunishLevelThreshold = (int)dic["DefensePunishLevelThreshold"];
			element.ExAgility2Attack = (int)dic["ExAgility2Attack"];
			element.FrontHurtManaRecovery = (int)dic["FrontHurtManaRecovery"];
			element.FrontHurtRageRecovery = (int)dic["FrontHurtRageRecovery"];
			element.GravityAcceleration = (int)dic["GravityAcceleration"];
			element.Intelligence2MagicAttack = (int)dic["Intelligence2MagicAttack"];
			element.Intelligence2MagicDefence = (int)dic["Intelligence2MagicDefence"];
			element.JumpSpeed = (int)dic["JumpSpeed"];
			element.JumpWarningDistance = (int)dic["JumpWarningDistance"];
			element.KillRageAward = (int)dic["KillRageAward"];
			element.MagicDefenseConstant = (int)dic["MagicDefenseConstant"];
			element.MagicDefenseFactor = (int)dic["MagicDefenseFactor"];
			element.MagicDefenseLevelPunishFactor = (int)dic["MagicDefenseLevelPunishFactor"];
			element.MagicDefensePunishLevelThreshold = (int)dic["MagicDefensePunishLevelThreshold"];
			element.MainAttr2PhysicAttack = (int)dic["MainAttr2PhysicAttack"];
			element.MiddleHurtManaRecovery = (int)dic["MiddleHurtManaRecovery"];
			element.MiddleHurtRageRecovery = (int)dic["MiddleHurtRageRecovery"];
			element.Power2Defence = (int)dic["Power2Defence"];
			element.Power2Life = (int)dic["Power2Life"];
			element.RunSpeed = (int)dic["RunSpeed"];
			element.StartManaPercent = (int)dic["StartManaPercent"];
			element.StartRagePercent = (int)dic["StartRagePercent"];
			element.TeamMaxRage = (int)dic["TeamMaxRage"];
			element.WalkSpeed = (int)dic["WalkSpeed"];
			element.Agility2PhysicAttack = (int)dic["Agility2PhysicAttack"];
			element.Physique2PhysicDefence = (int)dic["Physique2PhysicDefence"];
			element.Perception2MagicDefence = (int)dic["Perception2MagicDefence"];
			// From here on each field is optional: an absent key gets the fixed value in the else
			// branch, and a present key is unboxed as above.
			if (dic.ContainsKey("DodgeCountervail"))
			{
				element.DodgeCountervail = (int)dic["DodgeCountervail"];
			}
			else
			{
				element.DodgeCountervail = 0;
			}
			// The flag is stored as an integer in the source, and any nonzero value becomes true.
			// Example: 2 gives true, 0 gives false, and no key gives false.
			if (dic.ContainsKey("UltraSkillIgnoreDodge"))
			{
				element.UltraSkillIgnoreDodge = (int)dic["UltraSkillIgnoreDodge"] == 0 ? false : true;
			}
			else
			{
				element.UltraSkillIgnoreDodge = false;
			}
			if (dic.ContainsKey("NoDodgeOnSky"))
			{
				element.NoDodgeOnSky = (int)dic["NoDodgeOnSky"] == 0 ? false : true;
			}
			else
			{
				element.NoDodgeOnSky = false;
			}
			if (dic.ContainsKey("ReliveUnbeatableTime"))
			{
				element.ReliveUnbeatableTime = (int)dic["ReliveUnbeatableTime"];
			}
			else
			{
				element.ReliveUnbeatableTime = 3500;
			}
			if (dic.ContainsKey("SeaBattleSpeedUpLevel"))
			{
				element.SeaBattleSpeedUpLevel = (int)dic["SeaBattleSpeedUpLevel"];
			}
			else
			{
				element.SeaBattleSpeedUpLevel = 40;
			}
			if (dic.ContainsKey("BattleSpeedUpVipLevel"))
			{
				element.BattleSpeedUpVipLevel = (int)dic["BattleSpeedUpVipLevel"];
			}
			else
			{
				element.BattleSpeedUpVipLevel = 5;
			}
			if (dic.ContainsKey("BattleSpeedUpLevel"))
			{
				element.BattleSpeedUpLevel = (int)dic["BattleSpeedUpLevel"];
			}
			else
			{
				element.BattleSpeedUpLevel = 30;
			}
			if (dic.ContainsKey("BattleSpeedUpGameModes"))
			{
				element.BattleSpeedUpGameModes = (int)dic["BattleSpeedUpGameModes"];
			}
			else
			{
				element.BattleSpeedUpGameModes = 66066;
			}
			if (dic.ContainsKey("BattleBloodModes"))
			{
				element.BattleBloodModes = (int)dic["BattleBloodModes"];
			}
			else
			{
				element.BattleBloodModes = 0;
			}
			if (dic.ContainsKey("BloodModeDamageRate"))
			{
				element.BloodModeDamageRate = (int)dic["BloodModeDamageRate"];
			}
			else
			{
				element.BloodModeDamageRate = 20000;
			}
			// The source key is BattleSpeedUpNeedPassDungeon, not the property name, so a key
			// named BattleSpeedUpNeedPassTurn is not read here.
			if (dic.ContainsKey("BattleSpeedUpNeedPassDungeon"))
			{
				element.BattleSpeedUpNeedPassTurn = (int)dic["BattleSpeedUpNeedPassDungeon"];
			}
			else
			{
				element.BattleSpeedUpNeedPassTurn = 29;
			}
			if (dic.ContainsKey("MaxFightPowerDamageAdd"))
			{
				element.MaxFightPowerDamageAdd = (int)dic["MaxFightPowerDamageAdd"];
			}
			else
			{
				element.MaxFightPowerDamageAdd = 15000;
			}
			if (dic.ContainsKey("FightPowerDamageAddFactor"))
			{
				element.FightPowerDamageAddFactor = (int)dic["FightPowerDamageAddFactor"];
			}
			else
			{
				element.FightPowerDamageAddFactor = 10000;
			}
			// The property always gets a list, possibly empty, as in Deserialize.
			element.BattleSpeedUpGameModeList = new List<int>();
			// Reads the numbered keys BattleSpeedUpGameMode0, BattleSpeedUpGameMode1 and so on,
			// stopping at the first missing index. Example: keys for indexes 0, 1 and 3 give a
			// two-element list, and index 3 is never reached. The key BattleSpeedUpGameModes never
			// matches this pattern, because an index always follows the prefix.
			for (int i = 0; dic.ContainsKey("BattleSpeedUpGameMode" + i); ++i)
			{
				element.BattleSpeedUpGameModeList.Add((int)dic["BattleSpeedUpGameMode" + i]);
			}
			if (dic.ContainsKey("EnableShieldDot"))
			{
				element.EnableShieldDot = (int)dic["EnableShieldDot"];
			}
			else
			{
				element.EnableShieldDot = 1;
			}
			if (dic.ContainsKey("EnableDotRecoveryManaRage"))
			{
				element.EnableDotRecoveryManaRage = (int)dic["EnableDotRecoveryManaRage"];
			}
			else
			{
				element.EnableDotRecoveryManaRage = 1;
			}
			// The row is added only after every assignment succeeds, so an exception at any
			// earlier step leaves ret empty.
			ret.Add(1, element);
		}
		catch (Exception ex)
		{
			// The logged id is the constant 1, since only that row exists. The stack trace is
			// logged and the row is dropped.
			Log.e("解析 BattleConfigTable 表格失败：{0}, {1}", 1, ex.StackTrace);
		}
		// On failure this is an empty dictionary that is not null, unlike the null returned for
		// null input.
		return ret;
	}
}
