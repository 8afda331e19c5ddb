/*
 * Lets Lua scripts read BattleConfig fields through getters, and also holds a constructor stub and
 * a class-type query. Every getter has the same shape. It takes the object Lua is indexing from
 * stack slot 1 and casts it to BattleConfig. When no object is there, it reports the problem
 * through luaL_error; otherwise it pushes the field's current value and returns 1 as the count of
 * results. The getters share no state and need no order of calls, and the constructor entry always
 * errors, so BattleConfig cannot be built from Lua through it.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

/// <summary>
/// The BattleConfig accessors and functions that Register lists and no other piece of the class holds.
/// </summary>
public partial class BattleConfigWrap
{
	/// <summary>
	/// The native-callback attribute lets the Lua runtime call this static method; an IntPtr state
	/// comes in and the count of pushed results goes out, as LuaCSFunction requires.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_JumpSpeed(IntPtr L)
	{
		// Stack slot 1 holds the object the script is reading JumpSpeed from.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name JumpSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index JumpSpeed on a nil value");
		}

		// The Push overload is picked by the static type of JumpSpeed; returning 1 tells Lua that
		// one value sits on the stack.
		LuaScriptMgr.Push(L, obj.JumpSpeed);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_absorbConstant(IntPtr L)
	{
		// If slot 1 holds an object of another type, the cast below throws InvalidCastException
		// and the nil check never runs.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name absorbConstant");
			else
				LuaDLL.luaL_error(L, "attempt to index absorbConstant on a nil value");
		}

		// absorbConstant is read at call time, so a script sees the field as it is now on the C#
		// side.
		LuaScriptMgr.Push(L, obj.absorbConstant);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_absorbFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		// Only a missing object gets here; the message depends on the Lua type still in slot 1.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 is reported as an unknown member name, and any other value as
			// indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name absorbFactor");
			else
				LuaDLL.luaL_error(L, "attempt to index absorbFactor on a nil value");
		}

		LuaScriptMgr.Push(L, obj.absorbFactor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_backHurtManaRecovery(IntPtr L)
	{
		// Each getter handles one fixed field, so every name Lua can read needs its own method
		// with this same body.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name backHurtManaRecovery");
			else
				LuaDLL.luaL_error(L, "attempt to index backHurtManaRecovery on a nil value");
		}

		// backHurtManaRecovery is pushed as the single result of the call.
		LuaScriptMgr.Push(L, obj.backHurtManaRecovery);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_backHurtRageRecovery(IntPtr L)
	{
		// The getters only read; none writes a value from the Lua stack back into the
		// BattleConfig.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name backHurtRageRecovery");
			else
				LuaDLL.luaL_error(L, "attempt to index backHurtRageRecovery on a nil value");
		}

		// Returning 1 must match the single Push above; a getter pushing two values would have to
		// return 2.
		LuaScriptMgr.Push(L, obj.backHurtRageRecovery);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_battlePosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// Both messages name battlePosition, so a script error points at the member that was
			// read.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name battlePosition");
			else
				LuaDLL.luaL_error(L, "attempt to index battlePosition on a nil value");
		}

		// However battlePosition is typed, exactly one value is left on the stack for Lua.
		LuaScriptMgr.Push(L, obj.battlePosition);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_behitColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// An explicit cast rather than an as-cast means a wrong type ends in a managed exception,
		// not in the nil branch.
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name behitColor");
			else
				LuaDLL.luaL_error(L, "attempt to index behitColor on a nil value");
		}

		// behitColor goes out through the Push overload for its declared type.
		LuaScriptMgr.Push(L, obj.behitColor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_behitMeterialTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		// obj is null only when GetLuaObject yields no object for slot 1.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name behitMeterialTime");
			else
				LuaDLL.luaL_error(L, "attempt to index behitMeterialTime on a nil value");
		}

		// The field is pushed as read, with no conversion in this method.
		LuaScriptMgr.Push(L, obj.behitMeterialTime);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_behitShakeValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			// lua_type reads the Lua type at slot 1, and that type alone decides which of the two
			// messages below is used.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name behitShakeValue");
			else
				LuaDLL.luaL_error(L, "attempt to index behitShakeValue on a nil value");
		}

		// behitShakeValue is the one result of this call.
		LuaScriptMgr.Push(L, obj.behitShakeValue);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_castSkillOption(IntPtr L)
	{
		// Only slot 1 is read; any further arguments on the stack are ignored.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name castSkillOption");
			else
				LuaDLL.luaL_error(L, "attempt to index castSkillOption on a nil value");
		}

		// castSkillOption is pushed at call time, so changes made on the C# side show up on the
		// next read.
		LuaScriptMgr.Push(L, obj.castSkillOption);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_comboBaseParam(IntPtr L)
	{
		// The combo getters below differ only in the field they read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name comboBaseParam");
			else
				LuaDLL.luaL_error(L, "attempt to index comboBaseParam on a nil value");
		}

		// comboBaseParam is returned as this call's only result.
		LuaScriptMgr.Push(L, obj.comboBaseParam);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_comboCD(IntPtr L)
	{
		// A missing object is reported through luaL_error, with comboCD named in the message.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name comboCD");
			else
				LuaDLL.luaL_error(L, "attempt to index comboCD on a nil value");
		}

		// comboCD is read afresh on every call.
		LuaScriptMgr.Push(L, obj.comboCD);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_comboEncourageFactor(IntPtr L)
	{
		// The object is fetched from slot 1 on each call; nothing is cached between calls.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name comboEncourageFactor");
			else
				LuaDLL.luaL_error(L, "attempt to index comboEncourageFactor on a nil value");
		}

		// One value, comboEncourageFactor, goes back to Lua.
		LuaScriptMgr.Push(L, obj.comboEncourageFactor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_comboEncourageParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table here is reported as an unknown member name comboEncourageParam.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name comboEncourageParam");
			else
				LuaDLL.luaL_error(L, "attempt to index comboEncourageParam on a nil value");
		}

		LuaScriptMgr.Push(L, obj.comboEncourageParam);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_comboModifyFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name comboModifyFactor");
			else
				LuaDLL.luaL_error(L, "attempt to index comboModifyFactor on a nil value");
		}

		// comboModifyFactor goes out through the Push overload matching its type.
		LuaScriptMgr.Push(L, obj.comboModifyFactor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_comboModifyParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name comboModifyParam");
			else
				LuaDLL.luaL_error(L, "attempt to index comboModifyParam on a nil value");
		}

		// Returns 1, because comboModifyParam is the only result.
		LuaScriptMgr.Push(L, obj.comboModifyParam);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_defenseConstant(IntPtr L)
	{
		// The defense getters from here on follow the same pattern, each bound to its own field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name defenseConstant");
			else
				LuaDLL.luaL_error(L, "attempt to index defenseConstant on a nil value");
		}

		// defenseConstant is read at call time and pushed as the only result.
		LuaScriptMgr.Push(L, obj.defenseConstant);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_defenseFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name defenseFactor");
			else
				LuaDLL.luaL_error(L, "attempt to index defenseFactor on a nil value");
		}

		// defenseFactor is pushed, and the count returned is 1.
		LuaScriptMgr.Push(L, obj.defenseFactor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_defenseLevelPunishFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name defenseLevelPunishFactor");
			else
				LuaDLL.luaL_error(L, "attempt to index defenseLevelPunishFactor on a nil value");
		}

		// defenseLevelPunishFactor is pushed as read; this getter does no arithmetic on it.
		LuaScriptMgr.Push(L, obj.defenseLevelPunishFactor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_defensePunishLevelThreshold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name defensePunishLevelThreshold");
			else
				LuaDLL.luaL_error(L, "attempt to index defensePunishLevelThreshold on a nil value");
		}

		// defensePunishLevelThreshold is returned as a single value.
		LuaScriptMgr.Push(L, obj.defensePunishLevelThreshold);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dropDownConfig(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dropDownConfig");
			else
				LuaDLL.luaL_error(L, "attempt to index dropDownConfig on a nil value");
		}

		// dropDownConfig goes out through whichever Push overload suits its declared type.
		LuaScriptMgr.Push(L, obj.dropDownConfig);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fighterBehitConfig(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name fighterBehitConfig");
			else
				LuaDLL.luaL_error(L, "attempt to index fighterBehitConfig on a nil value");
		}

		// fighterBehitConfig is returned as the call's only result.
		LuaScriptMgr.Push(L, obj.fighterBehitConfig);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_frontHurtManaRecovery(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name frontHurtManaRecovery");
			else
				LuaDLL.luaL_error(L, "attempt to index frontHurtManaRecovery on a nil value");
		}

		// frontHurtManaRecovery has its own getter, just as the back and middle fields do.
		LuaScriptMgr.Push(L, obj.frontHurtManaRecovery);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_frontHurtRageRecovery(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name frontHurtRageRecovery");
			else
				LuaDLL.luaL_error(L, "attempt to index frontHurtRageRecovery on a nil value");
		}

		// frontHurtRageRecovery is pushed at call time.
		LuaScriptMgr.Push(L, obj.frontHurtRageRecovery);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_jumpWarningDistance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name jumpWarningDistance");
			else
				LuaDLL.luaL_error(L, "attempt to index jumpWarningDistance on a nil value");
		}

		// jumpWarningDistance is read when Lua asks and returned as a single value.
		LuaScriptMgr.Push(L, obj.jumpWarningDistance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_killRageAward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name killRageAward");
			else
				LuaDLL.luaL_error(L, "attempt to index killRageAward on a nil value");
		}

		// killRageAward is pushed as the single result.
		LuaScriptMgr.Push(L, obj.killRageAward);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_magicDefenseConstant(IntPtr L)
	{
		// The magic-defense getters mirror the defense getters field for field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name magicDefenseConstant");
			else
				LuaDLL.luaL_error(L, "attempt to index magicDefenseConstant on a nil value");
		}

		// magicDefenseConstant is read afresh on each call.
		LuaScriptMgr.Push(L, obj.magicDefenseConstant);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_magicDefenseFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name magicDefenseFactor");
			else
				LuaDLL.luaL_error(L, "attempt to index magicDefenseFactor on a nil value");
		}

		// magicDefenseFactor is returned as one value.
		LuaScriptMgr.Push(L, obj.magicDefenseFactor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_magicDefenseLevelPunishFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name magicDefenseLevelPunishFactor");
			else
				LuaDLL.luaL_error(L, "attempt to index magicDefenseLevelPunishFactor on a nil value");
		}

		// magicDefenseLevelPunishFactor is pushed as read.
		LuaScriptMgr.Push(L, obj.magicDefenseLevelPunishFactor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_magicDefensePunishLevelThreshold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name magicDefensePunishLevelThreshold");
			else
				LuaDLL.luaL_error(L, "attempt to index magicDefensePunishLevelThreshold on a nil value");
		}

		// magicDefensePunishLevelThreshold is the single result.
		LuaScriptMgr.Push(L, obj.magicDefensePunishLevelThreshold);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_middleHurtManaRecovery(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name middleHurtManaRecovery");
			else
				LuaDLL.luaL_error(L, "attempt to index middleHurtManaRecovery on a nil value");
		}

		// middleHurtManaRecovery is pushed at call time.
		LuaScriptMgr.Push(L, obj.middleHurtManaRecovery);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_middleHurtRageRecovery(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name middleHurtRageRecovery");
			else
				LuaDLL.luaL_error(L, "attempt to index middleHurtRageRecovery on a nil value");
		}

		// middleHurtRageRecovery is returned as one value.
		LuaScriptMgr.Push(L, obj.middleHurtRageRecovery);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onSkyColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onSkyColor");
			else
				LuaDLL.luaL_error(L, "attempt to index onSkyColor on a nil value");
		}

		// onSkyColor goes out through the Push overload for its declared type.
		LuaScriptMgr.Push(L, obj.onSkyColor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_preloadSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name preloadSound");
			else
				LuaDLL.luaL_error(L, "attempt to index preloadSound on a nil value");
		}

		// preloadSound is pushed as the only result.
		LuaScriptMgr.Push(L, obj.preloadSound);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_resourceBattlePosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name resourceBattlePosition");
			else
				LuaDLL.luaL_error(L, "attempt to index resourceBattlePosition on a nil value");
		}

		// resourceBattlePosition is read when Lua asks and returned as one value.
		LuaScriptMgr.Push(L, obj.resourceBattlePosition);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_shakeCycleTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name shakeCycleTime");
			else
				LuaDLL.luaL_error(L, "attempt to index shakeCycleTime on a nil value");
		}

		// shakeCycleTime is pushed as read.
		LuaScriptMgr.Push(L, obj.shakeCycleTime);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_startBattleSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name startBattleSound");
			else
				LuaDLL.luaL_error(L, "attempt to index startBattleSound on a nil value");
		}

		// startBattleSound is the single value returned to Lua.
		LuaScriptMgr.Push(L, obj.startBattleSound);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBattleConfig(IntPtr L)
	{
		// Always raises a Lua error, so BattleConfig cannot be created from a script through this
		// entry.
		LuaDLL.luaL_error(L, "BattleConfig class does not have a constructor function");
		// Returns 0 results; the error call above carries the outcome.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the class's stored classType as the one result; no arguments are read from the
		// stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
