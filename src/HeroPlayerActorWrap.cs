/*
 * Exposes HeroPlayerActor to Lua scripts. Register builds one table of method entries and one of
 * property entries, each pairing a Lua-visible name with a static C# callback, and hands both to
 * LuaScriptMgr.RegisterLib. Every callback receives the raw Lua state and reads its arguments by
 * stack position, with the actor at index 1. It converts those arguments to C# types, calls the
 * matching HeroPlayerActor member, pushes any result back, and returns how many values it pushed.
 * The callback delegates are created inside Register and kept in static fields, so Register has to
 * run on a Lua state before scripts there can use these names.
 */
using System;
using System.Collections.Generic;
using LuaInterface;


/// <summary>
/// Holds no instance state: every member is static and only bridges Lua calls to HeroPlayerActor
/// objects that Lua already holds, or that New creates.
/// </summary>
public class HeroPlayerActorWrap {
	/// <summary>
	/// Each field keeps one callback delegate referenced from managed code. Native Lua holds only a
	/// function pointer, and a delegate with no managed reference could be garbage-collected while
	/// Lua still calls through that pointer. The fields start null and are filled during the first
	/// Register call; later Register calls reuse the same delegate objects.
	/// </summary>
	static LuaInterface.LuaCSFunction initializeFn = null;
	static LuaInterface.LuaCSFunction setAttributeFn = null;
	static LuaInterface.LuaCSFunction setAttributeWithFullSkillFn = null;
	static LuaInterface.LuaCSFunction levelUpFn = null;
	static LuaInterface.LuaCSFunction getRecommendEquipIDsFn = null;
	static LuaInterface.LuaCSFunction isARelationHeroFn = null;
	static LuaInterface.LuaCSFunction activatedRelationItemFn = null;
	static LuaInterface.LuaCSFunction getOwnAttrFn = null;
	static LuaInterface.LuaCSFunction saveCurrentAttrFn = null;
	static LuaInterface.LuaCSFunction calcDeltaAttrFn = null;
	static LuaInterface.LuaCSFunction wearEquipFn = null;
	static LuaInterface.LuaCSFunction wearEquipmentFn = null;
	static LuaInterface.LuaCSFunction dropAllEquipmentFn = null;
	static LuaInterface.LuaCSFunction dropEquipmentFn = null;
	static LuaInterface.LuaCSFunction equipGemFn = null;
	static LuaInterface.LuaCSFunction dropGemFn = null;
	static LuaInterface.LuaCSFunction starUpFn = null;
	static LuaInterface.LuaCSFunction starDownFn = null;
	static LuaInterface.LuaCSFunction canRequestQualityUpFn = null;
	static LuaInterface.LuaCSFunction canStarUpFn = null;
	static LuaInterface.LuaCSFunction disposeFn = null;
	static LuaInterface.LuaCSFunction toJsonFn = null;
	static LuaInterface.LuaCSFunction bookAttrToJsonFn = null;
	static LuaInterface.LuaCSFunction shipDataToJsonFn = null;
	static LuaInterface.LuaCSFunction parseShipDataFn = null;
	static LuaInterface.LuaCSFunction parseGroupShipDataFn = null;
	static LuaInterface.LuaCSFunction parseBookAttrFn = null;
	static LuaInterface.LuaCSFunction parseBookBuffFn = null;
	static LuaInterface.LuaCSFunction parsePotentialDataFn = null;
	static LuaInterface.LuaCSFunction requestAllEquipUpFn = null;
	static LuaInterface.LuaCSFunction requestStarUpFn = null;
	static LuaInterface.LuaCSFunction requestLevelUpFn = null;
	static LuaInterface.LuaCSFunction requestUsePotionFn = null;
	static LuaInterface.LuaCSFunction requestQualityUpFn = null;
	static LuaInterface.LuaCSFunction requestSkillUpFn = null;
	static LuaInterface.LuaCSFunction requestResetFn = null;
	/// <summary>
	/// Backs the Lua name New rather than a method named Create; the delegate wraps
	/// _CreateHeroPlayerActor.
	/// </summary>
	static LuaInterface.LuaCSFunction createFn = null;
	/// <summary>
	/// Backs GetClassType, which pushes the classType field declared at the bottom of the class.
	/// </summary>
	static LuaInterface.LuaCSFunction getClassTypeFn = null;
	/// <summary>
	/// From here down the fields back property entries. Fields named get... wrap get_ callbacks,
	/// and fields named set... wrap set_ callbacks.
	/// </summary>
	static LuaInterface.LuaCSFunction getFellowStateFreeFn = null;
	static LuaInterface.LuaCSFunction getFellowStateAsAdjutantFn = null;
	static LuaInterface.LuaCSFunction getFellowStateInTeamFn = null;
	static LuaInterface.LuaCSFunction getCurDeltaAttrsFn = null;
	static LuaInterface.LuaCSFunction getResetRewardsFn = null;
	static LuaInterface.LuaCSFunction getIsRequestingFn = null;
	/// <summary>
	/// One of the seven setter delegates: IsRequesting, PrepareFight, FellowState, Star, Cabin,
	/// ShipAdd and BookAdd. Every other property entry is registered with a null setter.
	/// </summary>
	static LuaInterface.LuaCSFunction setIsRequestingFn = null;
	static LuaInterface.LuaCSFunction getCombatPowerFn = null;
	static LuaInterface.LuaCSFunction getRequestingUsePotionFn = null;
	static LuaInterface.LuaCSFunction getPotentialDataFn = null;
	static LuaInterface.LuaCSFunction getGemFn = null;
	static LuaInterface.LuaCSFunction getPrepareFightFn = null;
	static LuaInterface.LuaCSFunction setPrepareFightFn = null;
	static LuaInterface.LuaCSFunction getFellowStateFn = null;
	static LuaInterface.LuaCSFunction setFellowStateFn = null;
	static LuaInterface.LuaCSFunction getStarFn = null;
	static LuaInterface.LuaCSFunction setStarFn = null;
	static LuaInterface.LuaCSFunction getCabinFn = null;
	static LuaInterface.LuaCSFunction setCabinFn = null;
	static LuaInterface.LuaCSFunction getSoulFn = null;
	static LuaInterface.LuaCSFunction getSoulMaxFn = null;
	static LuaInterface.LuaCSFunction getSoulToFellowFn = null;
	static LuaInterface.LuaCSFunction getResetDataFn = null;
	static LuaInterface.LuaCSFunction getFellowRelationFn = null;
	static LuaInterface.LuaCSFunction getEquipmentNewFn = null;
	static LuaInterface.LuaCSFunction getAdjutantDataFn = null;
	static LuaInterface.LuaCSFunction getShipAddFn = null;
	static LuaInterface.LuaCSFunction setShipAddFn = null;
	static LuaInterface.LuaCSFunction getBookAddFn = null;
	static LuaInterface.LuaCSFunction setBookAddFn = null;
	static LuaInterface.LuaCSFunction getExclusiveEquipFn = null;
	static LuaInterface.LuaCSFunction getCompareCombatPowerFn = null;
	static LuaInterface.LuaCSFunction getLevelUpedEquipPosFn = null;
	static LuaInterface.LuaCSFunction getPowerFn = null;
	static LuaInterface.LuaCSFunction getAgilityFn = null;
	static LuaInterface.LuaCSFunction getIntelligenceFn = null;
	static LuaInterface.LuaCSFunction getPhysiqueFn = null;
	static LuaInterface.LuaCSFunction getPerceptionFn = null;
	static LuaInterface.LuaCSFunction getLifeFn = null;
	static LuaInterface.LuaCSFunction getAttackFn = null;
	static LuaInterface.LuaCSFunction getDefenseFn = null;
	static LuaInterface.LuaCSFunction getMagicAttackFn = null;
	static LuaInterface.LuaCSFunction getMagicDefenseFn = null;
	static LuaInterface.LuaCSFunction getCritFn = null;
	static LuaInterface.LuaCSFunction getCritResistanceFn = null;
	static LuaInterface.LuaCSFunction getArmorPenetrationFn = null;
	static LuaInterface.LuaCSFunction getMagicCritFn = null;
	static LuaInterface.LuaCSFunction getLifestealFn = null;
	static LuaInterface.LuaCSFunction getAccuracyFn = null;
	static LuaInterface.LuaCSFunction getDodgeFn = null;
	static LuaInterface.LuaCSFunction getCounterFn = null;
	static LuaInterface.LuaCSFunction getHealFn = null;
	static LuaInterface.LuaCSFunction getManaRegenerationFn = null;
	static LuaInterface.LuaCSFunction getRageRegenerationFn = null;
	static LuaInterface.LuaCSFunction getMagicPenetrationFn = null;
	static LuaInterface.LuaCSFunction getSkillLvUpFn = null;
	static LuaInterface.LuaCSFunction getGetOperateFuncTypeFn = null;

	/// <summary>
	/// Registers the HeroPlayerActor library on the Lua state L. Each entry uses the idiom field ??
	/// (field = new ...). The first call creates and stores the delegate, and later calls pass the
	/// stored one, so the same delegate instance is always registered and stays referenced by its
	/// static field.
	/// </summary>
	public static void Register(IntPtr L) {
		// Method entries. Lua calls these with colon syntax, as in actor:LevelUp(3), which puts
		// the actor at stack index 1 and the explicit arguments after it. The argument counts
		// checked below therefore include the actor. New is the exception: it is called without a
		// self value.
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("Initialize", initializeFn ?? (initializeFn = new LuaInterface.LuaCSFunction(Initialize))), 
			new LuaMethod("SetAttribute", setAttributeFn ?? (setAttributeFn = new LuaInterface.LuaCSFunction(SetAttribute))), 
			new LuaMethod("SetAttributeWithFullSkill", setAttributeWithFullSkillFn ?? (setAttributeWithFullSkillFn = new LuaInterface.LuaCSFunction(SetAttributeWithFullSkill))), 
			new LuaMethod("LevelUp", levelUpFn ?? (levelUpFn = new LuaInterface.LuaCSFunction(LevelUp))), 
			new LuaMethod("GetRecommendEquipIDs", getRecommendEquipIDsFn ?? (getRecommendEquipIDsFn = new LuaInterface.LuaCSFunction(GetRecommendEquipIDs))), 
			new LuaMethod("IsARelationHero", isARelationHeroFn ?? (isARelationHeroFn = new LuaInterface.LuaCSFunction(IsARelationHero))), 
			new LuaMethod("ActivatedRelationItem", activatedRelationItemFn ?? (activatedRelationItemFn = new LuaInterface.LuaCSFunction(ActivatedRelationItem))), 
			new LuaMethod("GetOwnAttr", getOwnAttrFn ?? (getOwnAttrFn = new LuaInterface.LuaCSFunction(GetOwnAttr))), 
			new LuaMethod("SaveCurrentAttr", saveCurrentAttrFn ?? (saveCurrentAttrFn = new LuaInterface.LuaCSFunction(SaveCurrentAttr))), 
			new LuaMethod("CalcDeltaAttr", calcDeltaAttrFn ?? (calcDeltaAttrFn = new LuaInterface.LuaCSFunction(CalcDeltaAttr))), 
			new LuaMethod("WearEquip", wearEquipFn ?? (wearEquipFn = new LuaInterface.LuaCSFunction(WearEquip))), 
			new LuaMethod("WearEquipment", wearEquipmentFn ?? (wearEquipmentFn = new LuaInterface.LuaCSFunction(WearEquipment))), 
			new LuaMethod("DropAllEquipment", dropAllEquipmentFn ?? (dropAllEquipmentFn = new LuaInterface.LuaCSFunction(DropAllEquipment))), 
			new LuaMethod("DropEquipment", dropEquipmentFn ?? (dropEquipmentFn = new LuaInterface.LuaCSFunction(DropEquipment))), 
			new LuaMethod("EquipGem", equipGemFn ?? (equipGemFn = new LuaInterface.LuaCSFunction(EquipGem))), 
			new LuaMethod("DropGem", dropGemFn ?? (dropGemFn = new LuaInterface.LuaCSFunction(DropGem))), 
			new LuaMethod("StarUp", starUpFn ?? (starUpFn = new LuaInterface.LuaCSFunction(StarUp))), 
			new LuaMethod("StarDown", starDownFn ?? (starDownFn = new LuaInterface.LuaCSFunction(StarDown))), 
			new LuaMethod("CanRequestQualityUp", canRequestQualityUpFn ?? (canRequestQualityUpFn = new LuaInterface.LuaCSFunction(CanRequestQualityUp))), 
			new LuaMethod("CanStarUp", canStarUpFn ?? (canStarUpFn = new LuaInterface.LuaCSFunction(CanStarUp))), 
			new LuaMethod("Dispose", disposeFn ?? (disposeFn = new LuaInterface.LuaCSFunction(Dispose))), 
			new LuaMethod("ToJson", toJsonFn ?? (toJsonFn = new LuaInterface.LuaCSFunction(ToJson))), 
			new LuaMethod("BookAttrToJson", bookAttrToJsonFn ?? (bookAttrToJsonFn = new LuaInterface.LuaCSFunction(BookAttrToJson))), 
			new LuaMethod("ShipDataToJson", shipDataToJsonFn ?? (shipDataToJsonFn = new LuaInterface.LuaCSFunction(ShipDataToJson))), 
			new LuaMethod("ParseShipData", parseShipDataFn ?? (parseShipDataFn = new LuaInterface.LuaCSFunction(ParseShipData))), 
			new LuaMethod("ParseGroupShipData", parseGroupShipDataFn ?? (parseGroupShipDataFn = new LuaInterface.LuaCSFunction(ParseGroupShipData))), 
			new LuaMethod("ParseBookAttr", parseBookAttrFn ?? (parseBookAttrFn = new LuaInterface.LuaCSFunction(ParseBookAttr))), 
			new LuaMethod("ParseBookBuff", parseBookBuffFn ?? (parseBookBuffFn = new LuaInterface.LuaCSFunction(ParseBookBuff))), 
			new LuaMethod("ParsePotentialData", parsePotentialDataFn ?? (parsePotentialDataFn = new LuaInterface.LuaCSFunction(ParsePotentialData))), 
			new LuaMethod("RequestAllEquipUp", requestAllEquipUpFn ?? (requestAllEquipUpFn = new LuaInterface.LuaCSFunction(RequestAllEquipUp))), 
			new LuaMethod("RequestStarUp", requestStarUpFn ?? (requestStarUpFn = new LuaInterface.LuaCSFunction(RequestStarUp))), 
			new LuaMethod("RequestLevelUp", requestLevelUpFn ?? (requestLevelUpFn = new LuaInterface.LuaCSFunction(RequestLevelUp))), 
			new LuaMethod("RequestUsePotion", requestUsePotionFn ?? (requestUsePotionFn = new LuaInterface.LuaCSFunction(RequestUsePotion))), 
			new LuaMethod("RequestQualityUp", requestQualityUpFn ?? (requestQualityUpFn = new LuaInterface.LuaCSFunction(RequestQualityUp))), 
			new LuaMethod("RequestSkillUp", requestSkillUpFn ?? (requestSkillUpFn = new LuaInterface.LuaCSFunction(RequestSkillUp))), 
			new LuaMethod("RequestReset", requestResetFn ?? (requestResetFn = new LuaInterface.LuaCSFunction(RequestReset))), 
			new LuaMethod("New", createFn ?? (createFn = new LuaInterface.LuaCSFunction(_CreateHeroPlayerActor))), 
			new LuaMethod("GetClassType", getClassTypeFn ?? (getClassTypeFn = new LuaInterface.LuaCSFunction(GetClassType))), 
		};
		// Property entries take a name, a getter and an optional setter; a null setter leaves the
		// property with no write callback. The three FELLOW_STATE_ entries are constants whose
		// getters never look at the stack.
		LuaField[] fields = new LuaField[] {
			new LuaField("FELLOW_STATE_FREE", getFellowStateFreeFn ?? (getFellowStateFreeFn = new LuaInterface.LuaCSFunction(get_FELLOW_STATE_FREE)), null), 
			new LuaField("FELLOW_STATE_AS_ADJUTANT", getFellowStateAsAdjutantFn ?? (getFellowStateAsAdjutantFn = new LuaInterface.LuaCSFunction(get_FELLOW_STATE_AS_ADJUTANT)), null), 
			new LuaField("FELLOW_STATE_IN_TEAM", getFellowStateInTeamFn ?? (getFellowStateInTeamFn = new LuaInterface.LuaCSFunction(get_FELLOW_STATE_IN_TEAM)), null), 
			new LuaField("CurDeltaAttrs", getCurDeltaAttrsFn ?? (getCurDeltaAttrsFn = new LuaInterface.LuaCSFunction(get_CurDeltaAttrs)), null), 
			new LuaField("ResetRewards", getResetRewardsFn ?? (getResetRewardsFn = new LuaInterface.LuaCSFunction(get_ResetRewards)), null), 
			new LuaField("IsRequesting", getIsRequestingFn ?? (getIsRequestingFn = new LuaInterface.LuaCSFunction(get_IsRequesting)), setIsRequestingFn ?? (setIsRequestingFn = new LuaInterface.LuaCSFunction(set_IsRequesting))), 
			new LuaField("CombatPower", getCombatPowerFn ?? (getCombatPowerFn = new LuaInterface.LuaCSFunction(get_CombatPower)), null), 
			new LuaField("RequestingUsePotion", getRequestingUsePotionFn ?? (getRequestingUsePotionFn = new LuaInterface.LuaCSFunction(get_RequestingUsePotion)), null), 
			new LuaField("PotentialData", getPotentialDataFn ?? (getPotentialDataFn = new LuaInterface.LuaCSFunction(get_PotentialData)), null), 
			new LuaField("Gem", getGemFn ?? (getGemFn = new LuaInterface.LuaCSFunction(get_Gem)), null), 
			new LuaField("PrepareFight", getPrepareFightFn ?? (getPrepareFightFn = new LuaInterface.LuaCSFunction(get_PrepareFight)), setPrepareFightFn ?? (setPrepareFightFn = new LuaInterface.LuaCSFunction(set_PrepareFight))), 
			new LuaField("FellowState", getFellowStateFn ?? (getFellowStateFn = new LuaInterface.LuaCSFunction(get_FellowState)), setFellowStateFn ?? (setFellowStateFn = new LuaInterface.LuaCSFunction(set_FellowState))), 
			new LuaField("Star", getStarFn ?? (getStarFn = new LuaInterface.LuaCSFunction(get_Star)), setStarFn ?? (setStarFn = new LuaInterface.LuaCSFunction(set_Star))), 
			new LuaField("Cabin", getCabinFn ?? (getCabinFn = new LuaInterface.LuaCSFunction(get_Cabin)), setCabinFn ?? (setCabinFn = new LuaInterface.LuaCSFunction(set_Cabin))), 
			new LuaField("Soul", getSoulFn ?? (getSoulFn = new LuaInterface.LuaCSFunction(get_Soul)), null), 
			new LuaField("SoulMax", getSoulMaxFn ?? (getSoulMaxFn = new LuaInterface.LuaCSFunction(get_SoulMax)), null), 
			new LuaField("SoulToFellow", getSoulToFellowFn ?? (getSoulToFellowFn = new LuaInterface.LuaCSFunction(get_SoulToFellow)), null), 
			new LuaField("ResetData", getResetDataFn ?? (getResetDataFn = new LuaInterface.LuaCSFunction(get_ResetData)), null), 
			new LuaField("FellowRelation", getFellowRelationFn ?? (getFellowRelationFn = new LuaInterface.LuaCSFunction(get_FellowRelation)), null), 
			new LuaField("EquipmentNew", getEquipmentNewFn ?? (getEquipmentNewFn = new LuaInterface.LuaCSFunction(get_EquipmentNew)), null), 
			new LuaField("AdjutantData", getAdjutantDataFn ?? (getAdjutantDataFn = new LuaInterface.LuaCSFunction(get_AdjutantData)), null), 
			new LuaField("ShipAdd", getShipAddFn ?? (getShipAddFn = new LuaInterface.LuaCSFunction(get_ShipAdd)), setShipAddFn ?? (setShipAddFn = new LuaInterface.LuaCSFunction(set_ShipAdd))), 
			new LuaField("BookAdd", getBookAddFn ?? (getBookAddFn = new LuaInterface.LuaCSFunction(get_BookAdd)), setBookAddFn ?? (setBookAddFn = new LuaInterface.LuaCSFunction(set_BookAdd))), 
			new LuaField("ExclusiveEquip", getExclusiveEquipFn ?? (getExclusiveEquipFn = new LuaInterface.LuaCSFunction(get_ExclusiveEquip)), null), 
			new LuaField("CompareCombatPower", getCompareCombatPowerFn ?? (getCompareCombatPowerFn = new LuaInterface.LuaCSFunction(get_CompareCombatPower)), null), 
			new LuaField("LevelUpedEquipPos", getLevelUpedEquipPosFn ?? (getLevelUpedEquipPosFn = new LuaInterface.LuaCSFunction(get_LevelUpedEquipPos)), null), 
			new LuaField("Power", getPowerFn ?? (getPowerFn = new LuaInterface.LuaCSFunction(get_Power)), null), 
			new LuaField("Agility", getAgilityFn ?? (getAgilityFn = new LuaInterface.LuaCSFunction(get_Agility)), null), 
			new LuaField("Intelligence", getIntelligenceFn ?? (getIntelligenceFn = new LuaInterface.LuaCSFunction(get_Intelligence)), null), 
			new LuaField("Physique", getPhysiqueFn ?? (getPhysiqueFn = new LuaInterface.LuaCSFunction(get_Physique)), null), 
			new LuaField("Perception", getPerceptionFn ?? (getPerceptionFn = new LuaInterface.LuaCSFunction(get_Perception)), null), 
			new LuaField("Life", getLifeFn ?? (getLifeFn = new LuaInterface.LuaCSFunction(get_Life)), null), 
			new LuaField("Attack", getAttackFn ?? (getAttackFn = new LuaInterface.LuaCSFunction(get_Attack)), null), 
			new LuaField("Defense", getDefenseFn ?? (getDefenseFn = new LuaInterface.LuaCSFunction(get_Defense)), null), 
			new LuaField("MagicAttack", getMagicAttackFn ?? (getMagicAttackFn = new LuaInterface.LuaCSFunction(get_MagicAttack)), null), 
			new LuaField("MagicDefense", getMagicDefenseFn ?? (getMagicDefenseFn = new LuaInterface.LuaCSFunction(get_MagicDefense)), null), 
			new LuaField("Crit", getCritFn ?? (getCritFn = new LuaInterface.LuaCSFunction(get_Crit)), null), 
			new LuaField("CritResistance", getCritResistanceFn ?? (getCritResistanceFn = new LuaInterface.LuaCSFunction(get_CritResistance)), null), 
			new LuaField("ArmorPenetration", getArmorPenetrationFn ?? (getArmorPenetrationFn = new LuaInterface.LuaCSFunction(get_ArmorPenetration)), null), 
			new LuaField("MagicCrit", getMagicCritFn ?? (getMagicCritFn = new LuaInterface.LuaCSFunction(get_MagicCrit)), null), 
			new LuaField("Lifesteal", getLifestealFn ?? (getLifestealFn = new LuaInterface.LuaCSFunction(get_Lifesteal)), null), 
			new LuaField("Accuracy", getAccuracyFn ?? (getAccuracyFn = new LuaInterface.LuaCSFunction(get_Accuracy)), null), 
			new LuaField("Dodge", getDodgeFn ?? (getDodgeFn = new LuaInterface.LuaCSFunction(get_Dodge)), null), 
			new LuaField("Counter", getCounterFn ?? (getCounterFn = new LuaInterface.LuaCSFunction(get_Counter)), null), 
			new LuaField("Heal", getHealFn ?? (getHealFn = new LuaInterface.LuaCSFunction(get_Heal)), null), 
			new LuaField("ManaRegeneration", getManaRegenerationFn ?? (getManaRegenerationFn = new LuaInterface.LuaCSFunction(get_ManaRegeneration)), null), 
			new LuaField("RageRegeneration", getRageRegenerationFn ?? (getRageRegenerationFn = new LuaInterface.LuaCSFunction(get_RageRegeneration)), null), 
			new LuaField("MagicPenetration", getMagicPenetrationFn ?? (getMagicPenetrationFn = new LuaInterface.LuaCSFunction(get_MagicPenetration)), null), 
			new LuaField("SkillLvUp", getSkillLvUpFn ?? (getSkillLvUpFn = new LuaInterface.LuaCSFunction(get_SkillLvUp)), null), 
			new LuaField("GetOperateFuncType", getGetOperateFuncTypeFn ?? (getGetOperateFuncTypeFn = new LuaInterface.LuaCSFunction(get_GetOperateFuncType)), null), 
		};

		// Publishes everything under the Lua name HeroPlayerActor with PlayerActor as the parent
		// type argument. No PlayerActor member is listed in regs or fields.
		LuaScriptMgr.RegisterLib(L, "HeroPlayerActor", typeof(HeroPlayerActor), regs, fields, typeof(PlayerActor));
	}

	/// <summary>
	/// Backs HeroPlayerActor.New. The MonoPInvokeCallback attribute marks a static method as
	/// callable from native code, which ahead-of-time compiled Mono and IL2CPP builds need for any
	/// method handed to Lua as a function pointer. The method takes one Lua number, converts it to
	/// int, passes it to the HeroPlayerActor(int) constructor and pushes the new object as its
	/// single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateHeroPlayerActor(IntPtr L) {
		// At entry lua_gettop equals the number of arguments Lua passed, because the stack holds
		// nothing else yet.
		int count = LuaDLL.lua_gettop(L);

		// HeroPlayerActor.New(7) gives a count of 1 and succeeds. Calling it with a colon, with no
		// argument or with extra arguments gives some other count and falls through to the error
		// branch.
		if (count == 1) {
			// Lua numbers arrive as double, and the cast truncates toward zero: 7.9 becomes 7 and
			// -2.5 becomes -2. A double outside int's range gives an unspecified result under C#'s
			// default unchecked conversion.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			HeroPlayerActor obj = new HeroPlayerActor(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message. In the Lua C API it does not
			// return to its caller, so the return 0 that follows is there only to satisfy the C#
			// compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: HeroPlayerActor.New");
			return 0;
		}
	}

	/// <summary>
	/// Ignores any arguments and pushes the System.Type for HeroPlayerActor stored in classType,
	/// reporting one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Pushes the fixed number 0 without reading the stack, so no object is needed at index 1.
	/// get_FELLOW_STATE_AS_ADJUTANT and get_FELLOW_STATE_IN_TEAM work the same way and push 1 and
	/// 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FELLOW_STATE_FREE(IntPtr L) {
		LuaScriptMgr.Push(L, 0);
		return 1;
	}

	/// <summary>
	/// Pushes 1 without any object lookup. Values written through set_FellowState are not compared
	/// against these constants.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FELLOW_STATE_AS_ADJUTANT(IntPtr L) {
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	/// <summary>
	/// Pushes 2, the highest of the three fixed state numbers defined here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FELLOW_STATE_IN_TEAM(IntPtr L) {
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	/// <summary>
	/// Reads CurDeltaAttrs from the actor at stack index 1. All the property getters from here
	/// through get_GetOperateFuncType follow the same shape: fetch the object, raise a Lua error if
	/// none came back, otherwise push the property value and report one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurDeltaAttrs(IntPtr L) {
		// For a property read, Lua passes the indexed object at index 1 and the key at index 2.
		// Only index 1 is used, because the key is already fixed by which callback was registered.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A non-null object of some other C# type makes this cast throw InvalidCastException; a
		// null result passes through the cast as null.
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		// Picks the error text from the Lua type at index 1, so the message tells a plain table
		// apart from nil or another value.
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table for which GetLuaObject produced nothing is reported as an unknown
			// member. Anything else, nil included, gets the nil-index message.
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurDeltaAttrs");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurDeltaAttrs on a nil value");
			}
		}

		// Runs only when obj is non-null, because luaL_error does not return. This getter hands
		// the value over with PushObject; getters further down use Push or PushArray.
		LuaScriptMgr.PushObject(L, obj.CurDeltaAttrs);
		// A Lua C function returns the number of results it left on the stack: here the one pushed
		// value.
		return 1;
	}

	/// <summary>
	/// Same shape as get_CurDeltaAttrs, for ResetRewards. It is read-only from Lua because its
	/// entry has no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ResetRewards(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ResetRewards");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ResetRewards on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ResetRewards);
		return 1;
	}

	/// <summary>
	/// Reads IsRequesting with Push. It is one of the seven writable properties; set_IsRequesting
	/// stores a Lua boolean into it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsRequesting(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	/// <summary>
	/// Reads CombatPower with Push. This wrapper caches nothing, so every Lua access to the field
	/// reads the C# property again.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CombatPower(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CombatPower");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CombatPower on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CombatPower);
		return 1;
	}

	/// <summary>
	/// Read-only access to RequestingUsePotion, pushed with Push. RequestUsePotion is the shown
	/// method with a related name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RequestingUsePotion(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name RequestingUsePotion");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index RequestingUsePotion on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.RequestingUsePotion);
		return 1;
	}

	/// <summary>
	/// Pushes PotentialData with PushObject, with no setter. The shown methods that take potential
	/// input are ParsePotentialData (a JSONObject) and the eight-value SetAttribute overload (a
	/// RolePotentialData).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PotentialData(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name PotentialData");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index PotentialData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.PotentialData);
		return 1;
	}

	/// <summary>
	/// Pushes Gem with PushObject and has no setter. EquipGem and DropGem are the gem methods
	/// registered in this class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Gem(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Gem");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Gem on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Gem);
		return 1;
	}

	/// <summary>
	/// Reads PrepareFight with Push; set_PrepareFight writes it from the boolean at index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PrepareFight(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name PrepareFight");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index PrepareFight on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PrepareFight);
		return 1;
	}

	/// <summary>
	/// Pushes the FellowState number. The FELLOW_STATE_ properties expose 0, 1 and 2 for Lua code
	/// to compare it with.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FellowState(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FellowState");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FellowState on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FellowState);
		return 1;
	}

	/// <summary>
	/// Reads Star with Push. set_Star can also assign Star directly and truncates the value to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Star(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Star");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Star);
		return 1;
	}

	/// <summary>
	/// Pushes Cabin with PushObject; set_Cabin accepts a value converted as AdjutantCabinItem.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Cabin(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Cabin");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Cabin on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Cabin);
		return 1;
	}

	/// <summary>
	/// Reads Soul with Push. SoulMax and SoulToFellow below are separate read-only getters with the
	/// same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Soul(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Soul");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Soul on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Soul);
		return 1;
	}

	/// <summary>
	/// Read-only getter for SoulMax, pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SoulMax(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SoulMax");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index SoulMax on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SoulMax);
		return 1;
	}

	/// <summary>
	/// Read-only getter for SoulToFellow, pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SoulToFellow(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SoulToFellow");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index SoulToFellow on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SoulToFellow);
		return 1;
	}

	/// <summary>
	/// Pushes ResetData with PushObject. RequestReset and ResetRewards are the other reset-named
	/// members registered here, and each has its own callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ResetData(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ResetData");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ResetData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ResetData);
		return 1;
	}

	/// <summary>
	/// Read-only getter for FellowRelation, pushed with PushObject. IsARelationHero and
	/// ActivatedRelationItem are the relation methods.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FellowRelation(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FellowRelation");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FellowRelation on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.FellowRelation);
		return 1;
	}

	/// <summary>
	/// Read-only getter for EquipmentNew, pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EquipmentNew(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name EquipmentNew");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index EquipmentNew on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.EquipmentNew);
		return 1;
	}

	/// <summary>
	/// Read-only getter for AdjutantData, pushed with PushObject. The Cabin property is the
	/// adjutant-related member that Lua can assign.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AdjutantData(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AdjutantData");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index AdjutantData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.AdjutantData);
		return 1;
	}

	/// <summary>
	/// Pushes ShipAdd with PushObject; set_ShipAdd accepts a value converted as ShipForFellow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ShipAdd(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ShipAdd");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ShipAdd on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ShipAdd);
		return 1;
	}

	/// <summary>
	/// Pushes BookAdd with PushObject; set_BookAdd accepts a value converted as BookForFellow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BookAdd(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BookAdd");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index BookAdd on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.BookAdd);
		return 1;
	}

	/// <summary>
	/// Read-only getter for ExclusiveEquip, pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExclusiveEquip(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ExclusiveEquip");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ExclusiveEquip on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ExclusiveEquip);
		return 1;
	}

	/// <summary>
	/// Read-only getter for CompareCombatPower, pushed with Push like CombatPower.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CompareCombatPower(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CompareCombatPower");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CompareCombatPower on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CompareCombatPower);
		return 1;
	}

	/// <summary>
	/// Read-only getter for LevelUpedEquipPos. It is the only property in this class handed over
	/// with PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LevelUpedEquipPos(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name LevelUpedEquipPos");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index LevelUpedEquipPos on a nil value");
			}
		}

		// PushArray is used here instead of PushObject or Push, so the value goes to Lua through
		// the library's array helper.
		LuaScriptMgr.PushArray(L, obj.LevelUpedEquipPos);
		return 1;
	}

	/// <summary>
	/// The stat getters from Power through MagicPenetration differ only in the property name. Each
	/// pushes its value with Push and has no setter, so Lua cannot assign these stats through this
	/// wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Power(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Power");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Power on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Power);
		return 1;
	}

	/// <summary>
	/// Stat getter for Agility; same shape as get_Power.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Agility(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Agility");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Agility on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Agility);
		return 1;
	}

	/// <summary>
	/// Stat getter for Intelligence; same shape as get_Power.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Intelligence(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Intelligence");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Intelligence on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Intelligence);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Physique(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Physique");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Physique on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Physique);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Perception(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Perception");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Perception on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Perception);
		return 1;
	}

	/// <summary>
	/// Stat getter for Life, pushed with Push and read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Life(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Life");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Life on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Life);
		return 1;
	}

	/// <summary>
	/// Attack getter. MagicAttack, Defense and MagicDefense follow as separate getters of the same
	/// form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Attack(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Attack");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Attack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Attack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Defense(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Defense");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Defense on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Defense);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MagicAttack(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MagicAttack");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index MagicAttack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MagicAttack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MagicDefense(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MagicDefense");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index MagicDefense on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MagicDefense);
		return 1;
	}

	/// <summary>
	/// Crit getter. CritResistance and MagicCrit are separate properties with their own callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Crit(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Crit");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Crit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Crit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CritResistance(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CritResistance");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CritResistance on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CritResistance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ArmorPenetration(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ArmorPenetration");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ArmorPenetration on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ArmorPenetration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MagicCrit(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MagicCrit");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index MagicCrit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MagicCrit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Lifesteal(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Lifesteal");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Lifesteal on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Lifesteal);
		return 1;
	}

	/// <summary>
	/// Accuracy getter, read-only like the other stats.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Accuracy(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Accuracy");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Accuracy on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Accuracy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Dodge(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Dodge");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Dodge on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Dodge);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Counter(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Counter");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Counter on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Counter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Heal(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Heal");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Heal on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Heal);
		return 1;
	}

	/// <summary>
	/// ManaRegeneration getter. RageRegeneration right below is a separate read-only property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ManaRegeneration(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ManaRegeneration");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ManaRegeneration on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ManaRegeneration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RageRegeneration(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name RageRegeneration");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index RageRegeneration on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.RageRegeneration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MagicPenetration(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MagicPenetration");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index MagicPenetration on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MagicPenetration);
		return 1;
	}

	/// <summary>
	/// Read-only getter for SkillLvUp, pushed with Push. RequestSkillUp is the method that takes
	/// skill input as an int array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SkillLvUp(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SkillLvUp");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index SkillLvUp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SkillLvUp);
		return 1;
	}

	/// <summary>
	/// Although its name begins with Get, GetOperateFuncType is registered as a property, not a
	/// method. Lua reads it as actor.GetOperateFuncType, without a call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GetOperateFuncType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GetOperateFuncType");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index GetOperateFuncType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GetOperateFuncType);
		return 1;
	}

	/// <summary>
	/// Setter for IsRequesting. For an assignment Lua passes the object at index 1, the key at
	/// index 2 and the new value at index 3, which is why the value is read from 3. The null check
	/// is the same as in the getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsRequesting(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// GetBoolean converts the value at index 3. The method returns 0 because an assignment
		// gives no Lua results.
		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PrepareFight; same stack layout as set_IsRequesting, with the boolean at index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_PrepareFight(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name PrepareFight");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index PrepareFight on a nil value");
			}
		}

		obj.PrepareFight = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for FellowState, reading a number from index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_FellowState(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FellowState");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FellowState on a nil value");
			}
		}

		// Truncated to int with no range check: assigning 2.7 stores 2, and assigning 5 stores 5
		// even though only 0, 1 and 2 have named constants.
		obj.FellowState = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for Star, reading a number from index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Star(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Star");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
			}
		}

		// Same truncation as FellowState: 3.9 stores 3.
		obj.Star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for Cabin. The new value is fetched as an object rather than as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Cabin(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Cabin");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index Cabin on a nil value");
			}
		}

		// GetNetObject reads index 3, and the AdjutantCabinItem type argument names the type it is
		// expected to yield.
		obj.Cabin = (AdjutantCabinItem)LuaScriptMgr.GetNetObject(L, 3, typeof(AdjutantCabinItem));
		return 0;
	}

	/// <summary>
	/// Setter for ShipAdd; the value at index 3 is fetched as ShipForFellow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ShipAdd(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ShipAdd");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ShipAdd on a nil value");
			}
		}

		obj.ShipAdd = (ShipForFellow)LuaScriptMgr.GetNetObject(L, 3, typeof(ShipForFellow));
		return 0;
	}

	/// <summary>
	/// Setter for BookAdd; the value at index 3 is fetched as BookForFellow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BookAdd(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)o;
		
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BookAdd");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index BookAdd on a nil value");
			}
		}

		obj.BookAdd = (BookForFellow)LuaScriptMgr.GetNetObject(L, 3, typeof(BookForFellow));
		return 0;
	}

	/// <summary>
	/// Lua form actor:Initialize(a, b). CheckArgsCount requires exactly three stack values, the
	/// actor plus two numbers. Each number is truncated to int before HeroPlayerActor.Initialize
	/// runs. No value is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Initialize(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetNetObjectSelf reads the actor from index 1 and is given the type name
		// HeroPlayerActor. The method wrappers below get their self value the same way.
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.Initialize(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Two overloads, chosen by stack size alone. Five values select actor, three ints and an int
	/// array; eight values add a RolePotentialData and two more int arrays. For example,
	/// actor:SetAttribute(1, 2, 3, {4, 5}) has count 5 and takes the first branch. Any other count
	/// raises the invalid-arguments error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetAttribute(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 5) {
			HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			// GetArrayNumber<int> converts the value at index 5 into an int array.
			int[] arg3 = LuaScriptMgr.GetArrayNumber<int>(L, 5);
			obj.SetAttribute(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 8) {
			HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int[] arg3 = LuaScriptMgr.GetArrayNumber<int>(L, 5);
			// Index 6 is fetched as an object of type RolePotentialData, not as a number.
			RolePotentialData arg4 = (RolePotentialData)LuaScriptMgr.GetNetObject(L, 6, typeof(RolePotentialData));
			// Indexes 7 and 8 become two further int arrays, in the order they are passed to the
			// seven-argument SetAttribute.
			int[] arg5 = LuaScriptMgr.GetArrayNumber<int>(L, 7);
			int[] arg6 = LuaScriptMgr.GetArrayNumber<int>(L, 8);
			obj.SetAttribute(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: HeroPlayerActor.SetAttribute");
			return 0;
		}
	}

	/// <summary>
	/// Lua form actor:SetAttributeWithFullSkill(a, b, c): four stack values in all, each number
	/// truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetAttributeWithFullSkill(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetAttributeWithFullSkill(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Lua form actor:LevelUp(n): exactly two stack values. n is truncated to int, so LevelUp(2.5)
	/// passes 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LevelUp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.LevelUp(arg0);
		return 0;
	}

	/// <summary>
	/// Takes two numbers after the actor and returns the List&lt;int&gt; from GetRecommendEquipIDs
	/// to Lua with PushObject, not PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRecommendEquipIDs(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		List<int> o = obj.GetRecommendEquipIDs(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one int after the actor and pushes the bool result of IsARelationHero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsARelationHero(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsARelationHero(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one int after the actor and pushes the bool result of ActivatedRelationItem.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ActivatedRelationItem(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.ActivatedRelationItem(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one int after the actor and pushes the float that GetOwnAttr returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetOwnAttr(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float o = obj.GetOwnAttr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only the actor and pushes nothing. This wrapper imposes no order between
	/// SaveCurrentAttr, CalcDeltaAttr and the CurDeltaAttrs getter; each forwards on its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SaveCurrentAttr(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		obj.SaveCurrentAttr();
		return 0;
	}

	/// <summary>
	/// Takes only the actor and forwards to CalcDeltaAttr, returning no Lua values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CalcDeltaAttr(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		obj.CalcDeltaAttr();
		return 0;
	}

	/// <summary>
	/// Both overloads take two stack values, so the count cannot choose between them. CheckTypes
	/// tests the actor and argument types, trying List&lt;EquipItemNew&gt; first and EquipItemNew[]
	/// second. An argument that matches neither raises the error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int WearEquip(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroPlayerActor), typeof(List<EquipItemNew>))) {
			HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
			// The List branch casts the object GetLuaObject returns, while the array branch below
			// builds its array through GetArrayObject.
			List<EquipItemNew> arg0 = (List<EquipItemNew>)LuaScriptMgr.GetLuaObject(L, 2);
			obj.WearEquip(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroPlayerActor), typeof(EquipItemNew[]))) {
			HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
			EquipItemNew[] arg0 = LuaScriptMgr.GetArrayObject<EquipItemNew>(L, 2);
			obj.WearEquip(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: HeroPlayerActor.WearEquip");
			return 0;
		}
	}

	/// <summary>
	/// Lua form actor:WearEquipment(a, b), where both a and b are converted to int arrays.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int WearEquipment(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		obj.WearEquipment(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes only the actor and forwards to DropAllEquipment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DropAllEquipment(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		obj.DropAllEquipment();
		return 0;
	}

	/// <summary>
	/// Takes one number after the actor and forwards it as long.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DropEquipment(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		// The value arrives as a double, so ids are exact only up to 2^53 in magnitude before the
		// cast to long.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		obj.DropEquipment(arg0);
		return 0;
	}

	/// <summary>
	/// Takes one GemItem after the actor, fetched as an object from index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int EquipGem(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		GemItem arg0 = (GemItem)LuaScriptMgr.GetNetObject(L, 2, typeof(GemItem));
		obj.EquipGem(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only the actor; DropGem receives no gem argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DropGem(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		obj.DropGem();
		return 0;
	}

	/// <summary>
	/// Takes only the actor and forwards to StarUp with no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StarUp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		obj.StarUp();
		return 0;
	}

	/// <summary>
	/// Takes only the actor and forwards to StarDown with no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StarDown(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		obj.StarDown();
		return 0;
	}

	/// <summary>
	/// Takes only the actor and pushes the bool that CanRequestQualityUp returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CanRequestQualityUp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		bool o = obj.CanRequestQualityUp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one boolean after the actor, passes it to CanStarUp and pushes the bool result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CanStarUp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool o = obj.CanStarUp(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards to HeroPlayerActor.Dispose. The Lua value at index 1 is left as it is, so Lua code
	/// still holding it can pass the disposed actor to later calls.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Pushes the JSONObject from ToJson with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToJson(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		JSONObject o = obj.ToJson();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the JSONObject from BookAttrToJson with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int BookAttrToJson(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		JSONObject o = obj.BookAttrToJson();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the JSONObject from ShipDataToJson with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShipDataToJson(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		JSONObject o = obj.ShipDataToJson();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one JSONObject after the actor, fetched from index 2, and forwards it to
	/// ParseShipData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ParseShipData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.ParseShipData(arg0);
		return 0;
	}

	/// <summary>
	/// Same argument handling as ParseShipData, forwarding to ParseGroupShipData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ParseGroupShipData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.ParseGroupShipData(arg0);
		return 0;
	}

	/// <summary>
	/// Takes a JSONObject from index 2 for ParseBookAttr.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ParseBookAttr(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.ParseBookAttr(arg0);
		return 0;
	}

	/// <summary>
	/// Takes a JSONObject from index 2 for ParseBookBuff.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ParseBookBuff(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.ParseBookBuff(arg0);
		return 0;
	}

	/// <summary>
	/// Takes a JSONObject from index 2 for ParsePotentialData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ParsePotentialData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.ParsePotentialData(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only the actor and pushes the int that RequestAllEquipUp returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestAllEquipUp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int o = obj.RequestAllEquipUp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only the actor and pushes the int that RequestStarUp returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestStarUp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int o = obj.RequestStarUp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Lua form actor:RequestLevelUp(a, b, items, c): five stack values in all. The list at index 4
	/// is fetched as List&lt;VirtualItem&gt; through GetNetObject, unlike RequestUsePotion, which
	/// builds an array. The int result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestLevelUp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 5);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		List<VirtualItem> arg2 = (List<VirtualItem>)LuaScriptMgr.GetNetObject(L, 4, typeof(List<VirtualItem>));
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int o = obj.RequestLevelUp(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one value after the actor, converted by GetArrayObject into a VirtualItem array, and
	/// pushes the int result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestUsePotion(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		VirtualItem[] arg0 = LuaScriptMgr.GetArrayObject<VirtualItem>(L, 2);
		int o = obj.RequestUsePotion(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only the actor and pushes the int that RequestQualityUp returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestQualityUp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int o = obj.RequestQualityUp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one int array after the actor and pushes the int result of RequestSkillUp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestSkillUp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		int o = obj.RequestSkillUp(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes two numbers after the actor, each truncated to int, and pushes the int result of
	/// RequestReset.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RequestReset(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		HeroPlayerActor obj = (HeroPlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroPlayerActor");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.RequestReset(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The Type pushed by GetClassType. As a static field initializer it is set before any static
	/// method of this class runs.
	/// </summary>
	static Type classType = typeof(HeroPlayerActor);
}
