/*
 * Exposes PlayerActor to Lua through static callbacks, each marked MonoPInvokeCallback with the
 * LuaCSFunction delegate type so native Lua code can call it. Getters fetch the actor through
 * GetActor, passing the name of the member they touch, push that member's current value and return
 * 1. Setters fetch the actor the same way, read the new value from stack index 3, convert it to
 * the member's type and return 0 because they push nothing. The static SortType skips GetActor,
 * and the three factories read plain arguments from index 1 upward and push the actor they create.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

/// <summary>
/// The PlayerActor accessors and factories that Register lists and no other piece of the class holds.
/// </summary>
public partial class PlayerActorWrap
{
	/// <summary>
	/// Every getter below has this same shape: fetch the actor, push one member, return the pushed
	/// count.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Accuracy(IntPtr L)
	{
		// The string names the very property read on the next line, and each accessor in this
		// class keeps that pairing.
		PlayerActor obj = GetActor(L, "Accuracy");
		// The Push overload is chosen by the compile-time type of obj.Accuracy. Changing that
		// property's type on PlayerActor therefore changes what Lua receives, with no edit here.
		LuaScriptMgr.Push(L, obj.Accuracy);
		// The 1 is the number of results handed back to the Lua caller. A second pushed value
		// would not be seen unless this number were raised.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ActiveUltraFellowID(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "ActiveUltraFellowID");
		LuaScriptMgr.Push(L, obj.ActiveUltraFellowID);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ActiveUltraLevel(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "ActiveUltraLevel");
		LuaScriptMgr.Push(L, obj.ActiveUltraLevel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AdvanceSkill(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "AdvanceSkill");
		LuaScriptMgr.Push(L, obj.AdvanceSkill);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmorPenetration(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "ArmorPenetration");
		LuaScriptMgr.Push(L, obj.ArmorPenetration);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Attack(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Attack");
		LuaScriptMgr.Push(L, obj.Attack);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoSkill04(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "AutoSkill04");
		LuaScriptMgr.Push(L, obj.AutoSkill04);
		return 1;
	}

	/// <summary>
	/// Cabin also has set_Cabin further down, which assigns an AdjutantCabinItem taken from the Lua
	/// side.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Cabin(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Cabin");
		LuaScriptMgr.Push(L, obj.Cabin);
		return 1;
	}

	/// <summary>
	/// CombatPower and CompareCombatPower are separate properties with separate getters, and each
	/// call reads its property afresh.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CombatPower(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "CombatPower");
		LuaScriptMgr.Push(L, obj.CombatPower);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CompareCombatPower(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "CompareCombatPower");
		LuaScriptMgr.Push(L, obj.CompareCombatPower);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Counter(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Counter");
		LuaScriptMgr.Push(L, obj.Counter);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Crit(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Crit");
		LuaScriptMgr.Push(L, obj.Crit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CritResistance(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "CritResistance");
		LuaScriptMgr.Push(L, obj.CritResistance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Defense(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Defense");
		LuaScriptMgr.Push(L, obj.Defense);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Dodge(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Dodge");
		LuaScriptMgr.Push(L, obj.Dodge);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExclusiveEquip(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "ExclusiveEquip");
		LuaScriptMgr.Push(L, obj.ExclusiveEquip);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FellowABS(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "FellowABS");
		LuaScriptMgr.Push(L, obj.FellowABS);
		return 1;
	}

	/// <summary>
	/// set_FellowState below writes this same property from a Lua number truncated to int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FellowState(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "FellowState");
		LuaScriptMgr.Push(L, obj.FellowState);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GhostReliveBuffId(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "GhostReliveBuffId");
		LuaScriptMgr.Push(L, obj.GhostReliveBuffId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Heal(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Heal");
		LuaScriptMgr.Push(L, obj.Heal);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Intelligence(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Intelligence");
		LuaScriptMgr.Push(L, obj.Intelligence);
		return 1;
	}

	/// <summary>
	/// Among the Is getters here, only IsRequesting has a matching setter in this class. The others
	/// can only be read through these callbacks.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsBoss(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsBoss");
		LuaScriptMgr.Push(L, obj.IsBoss);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsDisableMove(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsDisableMove");
		LuaScriptMgr.Push(L, obj.IsDisableMove);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsElite(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsElite");
		LuaScriptMgr.Push(L, obj.IsElite);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsImmunityHitBack(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsImmunityHitBack");
		LuaScriptMgr.Push(L, obj.IsImmunityHitBack);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsImmunityHitFly(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsImmunityHitFly");
		LuaScriptMgr.Push(L, obj.IsImmunityHitFly);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsNpc(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsNpc");
		LuaScriptMgr.Push(L, obj.IsNpc);
		return 1;
	}

	/// <summary>
	/// This pairs with set_IsRequesting, which stores the result of GetBoolean on index 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsRequesting(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsRequesting");
		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LevelUpedEquipPos(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "LevelUpedEquipPos");
		LuaScriptMgr.Push(L, obj.LevelUpedEquipPos);
		return 1;
	}

	/// <summary>
	/// Stat getters such as Life, Lifesteal and the Magic ones read their property at the moment
	/// Lua asks; the wrapper caches nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Life(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Life");
		LuaScriptMgr.Push(L, obj.Life);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Lifesteal(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Lifesteal");
		LuaScriptMgr.Push(L, obj.Lifesteal);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MagicAttack(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "MagicAttack");
		LuaScriptMgr.Push(L, obj.MagicAttack);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MagicCrit(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "MagicCrit");
		LuaScriptMgr.Push(L, obj.MagicCrit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MagicDefense(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "MagicDefense");
		LuaScriptMgr.Push(L, obj.MagicDefense);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MagicPenetration(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "MagicPenetration");
		LuaScriptMgr.Push(L, obj.MagicPenetration);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ManaRegeneration(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "ManaRegeneration");
		LuaScriptMgr.Push(L, obj.ManaRegeneration);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NPCID(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "NPCID");
		LuaScriptMgr.Push(L, obj.NPCID);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Perception(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Perception");
		LuaScriptMgr.Push(L, obj.Perception);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Physique(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Physique");
		LuaScriptMgr.Push(L, obj.Physique);
		return 1;
	}

	/// <summary>
	/// This pairs with set_PrepareFight, which stores a Lua boolean into the same property.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PrepareFight(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "PrepareFight");
		LuaScriptMgr.Push(L, obj.PrepareFight);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RageRegeneration(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "RageRegeneration");
		LuaScriptMgr.Push(L, obj.RageRegeneration);
		return 1;
	}

	/// <summary>
	/// This pairs with set_RemoteActorExpeditionShipId, which writes the same property from a Lua
	/// number truncated to int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RemoteActorExpeditionShipId(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "RemoteActorExpeditionShipId");
		LuaScriptMgr.Push(L, obj.RemoteActorExpeditionShipId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RequestingUsePotion(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "RequestingUsePotion");
		LuaScriptMgr.Push(L, obj.RequestingUsePotion);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RoleMarkStr(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "RoleMarkStr");
		LuaScriptMgr.Push(L, obj.RoleMarkStr);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SkillInSeq(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "SkillInSeq");
		LuaScriptMgr.Push(L, obj.SkillInSeq);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SkillLvUp(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "SkillLvUp");
		LuaScriptMgr.Push(L, obj.SkillLvUp);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Soul(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Soul");
		LuaScriptMgr.Push(L, obj.Soul);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SoulMax(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "SoulMax");
		LuaScriptMgr.Push(L, obj.SoulMax);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SoulToFellow(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "SoulToFellow");
		LuaScriptMgr.Push(L, obj.SoulToFellow);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UltraSkill(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "UltraSkill");
		LuaScriptMgr.Push(L, obj.UltraSkill);
		return 1;
	}

	/// <summary>
	/// All setters share one shape: fetch the actor by name, read index 3, convert, assign, and
	/// return 0 because nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Angle(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Angle");
		// The cast to int drops any fraction toward zero, so a Lua 45.9 is stored as 45 and -45.9
		// as -45.
		obj.Angle = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BadgeItem(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "BadgeItem");
		// The same GetNetObject-and-cast pattern serves BookAdd, Cabin, ShipAdd and
		// NpcBadgeItemList. Each names its exact type in both the typeof and the cast, so a
		// property type change means editing both.
		obj.BadgeItem = (BadgeItem)LuaScriptMgr.GetNetObject(L, 3, typeof(BadgeItem));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BookAdd(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "BookAdd");
		obj.BookAdd = (BookForFellow)LuaScriptMgr.GetNetObject(L, 3, typeof(BookForFellow));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Cabin(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Cabin");
		obj.Cabin = (AdjutantCabinItem)LuaScriptMgr.GetNetObject(L, 3, typeof(AdjutantCabinItem));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CanNotSkillUpDes(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "CanNotSkillUpDes");
		// GetString reads index 3 as text, and set_ConditionNotEnoughDes below does the same for
		// its field.
		obj.CanNotSkillUpDes = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ConditionNotEnoughDes(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "ConditionNotEnoughDes");
		obj.ConditionNotEnoughDes = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_DataDirty(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "DataDirty");
		// DataDirty and the Is flags below take GetBoolean on index 3, so each property receives a
		// C# bool.
		obj.DataDirty = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Exp(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Exp");
		// Exp and ExpMax are written by separate calls, with no check between the two values in
		// this wrapper.
		obj.Exp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ExpMax(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "ExpMax");
		obj.ExpMax = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FellowState(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "FellowState");
		obj.FellowState = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsCaptain(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsCaptain");
		obj.IsCaptain = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsDropBox(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsDropBox");
		obj.IsDropBox = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsHaving(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsHaving");
		obj.IsHaving = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsNew(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsNew");
		obj.IsNew = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsRequesting(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsRequesting");
		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsShowBoss(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsShowBoss");
		obj.IsShowBoss = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsTempAddToTeam(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "IsTempAddToTeam");
		obj.IsTempAddToTeam = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Level(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Level");
		obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_NpcBadgeItemList(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "NpcBadgeItemList");
		// The typeof asks for the generic List<BadgeItem> type, and the object returned is
		// assigned to the property as one list.
		obj.NpcBadgeItemList = (List<BadgeItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<BadgeItem>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_PrepareFight(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "PrepareFight");
		obj.PrepareFight = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Quality(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Quality");
		obj.Quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RemoteActorExpeditionShipId(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "RemoteActorExpeditionShipId");
		obj.RemoteActorExpeditionShipId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ShipAdd(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "ShipAdd");
		obj.ShipAdd = (ShipForFellow)LuaScriptMgr.GetNetObject(L, 3, typeof(ShipForFellow));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SortType(IntPtr L)
	{
		// SortType is static, so there is no GetActor lookup. The value is set on PlayerActor as a
		// type and shared by every actor, not set on one instance.
		PlayerActor.SortType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Star(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "Star");
		obj.Star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__remoteActiveUltraLevel(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "_remoteActiveUltraLevel");
		// The field is assigned directly under its underscore name, while ActiveUltraLevel has
		// only a getter in this class.
		obj._remoteActiveUltraLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_valid(IntPtr L)
	{
		PlayerActor obj = GetActor(L, "valid");
		obj.valid = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Factories are called without an object, so their arguments start at stack index 1 instead of
	/// 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateForRewardShow(IntPtr L)
	{
		// The argument count is checked against 1 before index 1 is read and truncated to int. The
		// returned actor is pushed as an object and counted as one result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaScriptMgr.PushObject(L, PlayerActor.CreateForRewardShow((int)LuaScriptMgr.GetNumber(L, 1)));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateNpcPlayerActor(IntPtr L)
	{
		// Two arguments are read from indices 1 and 2 in that order, and each is truncated to int
		// before the call.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaScriptMgr.PushObject(L, PlayerActor.CreateNpcPlayerActor((int)LuaScriptMgr.GetNumber(L, 1), (int)LuaScriptMgr.GetNumber(L, 2)));
		return 1;
	}

	/// <summary>
	/// Picks one of the PlayerActor.CreatePlayerActor overloads at run time from the Lua argument
	/// count and argument types.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreatePlayerActor(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack, which decides between the one-
		// and two-argument forms.
		int count = LuaDLL.lua_gettop(L);
		PlayerActor o = null;

		// Tests run in order and the first match wins. With one argument, an int is tried before a
		// PlayerActor and then a JSONObject; with two, (int, int) is tried before (int,
		// NpcBaseData), so reordering these lines can change which overload a call reaches. When
		// none match, luaL_error reports the bad call by method name and o stays null.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
			o = PlayerActor.CreatePlayerActor((int)LuaDLL.lua_tonumber(L, 1));
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(PlayerActor)))
			o = PlayerActor.CreatePlayerActor((PlayerActor)LuaScriptMgr.GetLuaObject(L, 1));
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject)))
			o = PlayerActor.CreatePlayerActor((JSONObject)LuaScriptMgr.GetLuaObject(L, 1));
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(int)))
			o = PlayerActor.CreatePlayerActor((int)LuaDLL.lua_tonumber(L, 1), (int)LuaDLL.lua_tonumber(L, 2));
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(NpcBaseData)))
			o = PlayerActor.CreatePlayerActor((int)LuaDLL.lua_tonumber(L, 1), (NpcBaseData)LuaScriptMgr.GetLuaObject(L, 2));
		else
			LuaDLL.luaL_error(L, "invalid arguments to method: PlayerActor.CreatePlayerActor");

		// Pushes the new actor as an object and reports one result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
