/*
 * These static callbacks let Lua scripts assign fields on a BattleConfig object, covering defense,
 * combo, absorb, movement, rage and mana recovery, attack distance and hit-sound settings. Every
 * setter follows one pattern: it takes the target from Lua stack slot 1 and casts it to
 * BattleConfig. If that gives null, it raises a Lua error whose text depends on slot 1's Lua type.
 * Otherwise it converts the value in slot 3 to the field's C# type, writes it, and returns 0. The
 * setters share no state, and the order in which they are called does not matter; each one touches
 * a single field.
 */
using System;
using LuaInterface;
using UnityEngine;

public partial class BattleConfigWrap {
	/// <summary>
	/// The attribute lets this static method be handed to native Lua code as a C callback under
	/// ahead-of-time compilation, so the signature must stay a static int method taking one IntPtr.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defensePunishLevelThreshold(IntPtr L)
	{
		// Slot 1 holds the object being assigned to. The C# cast passes null through unchanged,
		// but an object of any other type throws InvalidCastException here before the null check
		// runs.
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		// A null target cannot take the assignment, so this branch reports it to Lua instead of
		// letting C# fail on the field write.
		if (arg0==null)
		{
			// Only the Lua type of slot 1 is inspected, and it serves solely to choose between the
			// two error texts below.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				// When slot 1 is a Lua table but no BattleConfig was obtained from it, the message
				// names the field as an unknown member.
				LuaDLL.luaL_error(L, "unknown member name defensePunishLevelThreshold");
			}
			else 
			{
				// Any non-table value in slot 1, such as nil or a number, gets this nil-index
				// message. In the Lua C API luaL_error raises an error and does not return
				// normally, so the field write below runs only with a non-null target.
				LuaDLL.luaL_error(L, "attempt to index defensePunishLevelThreshold on a nil value");
			}
		}
		// The new value is read from slot 3, and slot 2 is never read, which matches Lua's object,
		// key, value order for an assignment. The number is narrowed to float, so any extra
		// precision it carries is lost.
		arg0.defensePunishLevelThreshold = (float)LuaScriptMgr.GetNumber(L, 3);
		// A Lua C function returns how many results it pushed, and a setter pushes none.
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defenseLevelPunishFactor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name defenseLevelPunishFactor");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index defenseLevelPunishFactor on a nil value");
			}
		}
		// The same slot 1 and slot 3 layout applies to every setter that follows, so a new field
		// setter only needs to copy this pattern and change the name in both error strings and the
		// assignment.
		arg0.defenseLevelPunishFactor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_magicDefenseFactor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name magicDefenseFactor");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index magicDefenseFactor on a nil value");
			}
		}
		// The float conversion applies equally to the magic-defense factor and constant, so values
		// set from Lua keep float precision here.
		arg0.magicDefenseFactor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_magicDefenseConstant(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name magicDefenseConstant");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index magicDefenseConstant on a nil value");
			}
		}
		arg0.magicDefenseConstant = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_magicDefensePunishLevelThreshold(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name magicDefensePunishLevelThreshold");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index magicDefensePunishLevelThreshold on a nil value");
			}
		}
		arg0.magicDefensePunishLevelThreshold = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_magicDefenseLevelPunishFactor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name magicDefenseLevelPunishFactor");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index magicDefenseLevelPunishFactor on a nil value");
			}
		}
		// A value of 1.5 from Lua is stored as 1.5f, since the float cast keeps the fraction.
		arg0.magicDefenseLevelPunishFactor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_comboBaseParam(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name comboBaseParam");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index comboBaseParam on a nil value");
			}
		}
		// The combo parameters are stored as plain floats, so a negative or zero value from Lua is
		// written as it is.
		arg0.comboBaseParam = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_comboModifyParam(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name comboModifyParam");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index comboModifyParam on a nil value");
			}
		}
		arg0.comboModifyParam = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_comboModifyFactor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name comboModifyFactor");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index comboModifyFactor on a nil value");
			}
		}
		arg0.comboModifyFactor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_comboEncourageParam(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name comboEncourageParam");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index comboEncourageParam on a nil value");
			}
		}
		arg0.comboEncourageParam = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_comboEncourageFactor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name comboEncourageFactor");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index comboEncourageFactor on a nil value");
			}
		}
		arg0.comboEncourageFactor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_absorbFactor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name absorbFactor");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index absorbFactor on a nil value");
			}
		}
		// The absorb factor gets the same narrowing as every other float field, and no range check
		// is applied to it.
		arg0.absorbFactor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_absorbConstant(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name absorbConstant");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index absorbConstant on a nil value");
			}
		}
		arg0.absorbConstant = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_comboCD(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name comboCD");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index comboCD on a nil value");
			}
		}
		// The combo cooldown is written directly, so a script can set it to any float, including
		// zero or a negative value.
		arg0.comboCD = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_jumpWarningDistance(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name jumpWarningDistance");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index jumpWarningDistance on a nil value");
			}
		}
		arg0.jumpWarningDistance = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_JumpSpeed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				// The error text keeps the field's capital J so that the message shows the exact
				// member name the script used.
				LuaDLL.luaL_error(L, "unknown member name JumpSpeed");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index JumpSpeed on a nil value");
			}
		}
		arg0.JumpSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_killRageAward(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name killRageAward");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index killRageAward on a nil value");
			}
		}
		// This int field truncates toward zero, so 2.9 from Lua becomes 2 and -2.9 becomes -2.
		arg0.killRageAward = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_frontHurtManaRecovery(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name frontHurtManaRecovery");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index frontHurtManaRecovery on a nil value");
			}
		}
		// Mana recovery for front hits is an int, so a fractional amount such as 4.5 is cut to 4.
		arg0.frontHurtManaRecovery = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_middleHurtManaRecovery(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name middleHurtManaRecovery");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index middleHurtManaRecovery on a nil value");
			}
		}
		arg0.middleHurtManaRecovery = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_backHurtManaRecovery(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name backHurtManaRecovery");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index backHurtManaRecovery on a nil value");
			}
		}
		arg0.backHurtManaRecovery = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_frontHurtRageRecovery(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name frontHurtRageRecovery");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index frontHurtRageRecovery on a nil value");
			}
		}
		// Rage recovery values are truncated to whole numbers in the same way as the mana recovery
		// fields above.
		arg0.frontHurtRageRecovery = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_middleHurtRageRecovery(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name middleHurtRageRecovery");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index middleHurtRageRecovery on a nil value");
			}
		}
		arg0.middleHurtRageRecovery = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_backHurtRageRecovery(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name backHurtRageRecovery");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index backHurtRageRecovery on a nil value");
			}
		}
		arg0.backHurtRageRecovery = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gravityAcceleration(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name gravityAcceleration");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index gravityAcceleration on a nil value");
			}
		}
		// Gravity acceleration is stored as a float and written without any sign check, so its
		// sign is whatever the script passes.
		arg0.gravityAcceleration = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_runSpeed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name runSpeed");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index runSpeed on a nil value");
			}
		}
		// Run and walk speeds are set independently, and no ordering between the two is enforced
		// here.
		arg0.runSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_walkSpeed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name walkSpeed");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index walkSpeed on a nil value");
			}
		}
		arg0.walkSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ultraSkillIgnoreDodge(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name ultraSkillIgnoreDodge");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index ultraSkillIgnoreDodge on a nil value");
			}
		}
		// The value in slot 3 is read with GetBoolean instead of GetNumber, because this field is
		// a bool.
		arg0.ultraSkillIgnoreDodge = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_noDodgeOnSky(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name noDodgeOnSky");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index noDodgeOnSky on a nil value");
			}
		}
		// This flag is set like the one above, replacing the current value on every call.
		arg0.noDodgeOnSky = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_startManaPercent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name startManaPercent");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index startManaPercent on a nil value");
			}
		}
		// Start percentages are truncated ints, so 49.9 is stored as 49. Nothing here limits them
		// to a 0 to 100 range.
		arg0.startManaPercent = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_startRagePercent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name startRagePercent");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index startRagePercent on a nil value");
			}
		}
		arg0.startRagePercent = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_waveMode(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name waveMode");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index waveMode on a nil value");
			}
		}
		// The wave mode is stored as a plain int, so a fractional value from Lua is truncated and
		// any number is accepted.
		arg0.waveMode = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_frontAttackDistance(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name frontAttackDistance");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index frontAttackDistance on a nil value");
			}
		}
		// The front, middle and back attack distances are separate float fields, and each is
		// written on its own with no cross-check between them.
		arg0.frontAttackDistance = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_middleAttackDistance(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name middleAttackDistance");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index middleAttackDistance on a nil value");
			}
		}
		arg0.middleAttackDistance = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_backAttackDistance(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name backAttackDistance");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index backAttackDistance on a nil value");
			}
		}
		arg0.backAttackDistance = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_common_knife_hit_sound(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name common_knife_hit_sound");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index common_knife_hit_sound on a nil value");
			}
		}
		// This field is a string, so slot 3 is read with GetString and its result is assigned
		// without further checks.
		arg0.common_knife_hit_sound = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_common_bullet_hit_sound(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1); BattleConfig arg0 = (BattleConfig)obj;
		if (arg0==null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
			{
				LuaDLL.luaL_error(L, "unknown member name common_bullet_hit_sound");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index common_bullet_hit_sound on a nil value");
			}
		}
		// The bullet hit sound mirrors the knife hit sound setter, differing only in the target
		// field and the error text.
		arg0.common_bullet_hit_sound = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
}
