/*
 * Lets Lua scripts write the fields of a BattleConfig object, with one static callback for each
 * field that the native Lua runtime can call. Every callback takes the target from Lua stack slot
 * 1, casts it to BattleConfig, converts the value in slot 3 to the field's C# type and stores it.
 * Each returns 0, so nothing is pushed back to Lua. When slot 1 yields null, the callback reports
 * a Lua error whose text depends on whether slot 1 holds a Lua table or something else. Slot 2 is
 * never read: the field is chosen by which callback runs. No state is kept between calls; each
 * callback only assigns to the BattleConfig instance.
 */
using LuaInterface;
using System;
using UnityEngine;

public partial class BattleConfigWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks the method so ahead-of-time compiled Mono builds can hand it to
	/// native code as a LuaCSFunction. For that to work, the method must stay static with this
	/// exact IntPtr-to-int signature. All setters that follow use the same steps shown here and
	/// differ only in the field and the conversion used.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_speedResistanceRate(IntPtr L)
	{
		// GetLuaObject returns the managed object behind stack slot 1 of the Lua state L.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// The explicit cast lets null through as null, but it throws InvalidCastException if slot
		// 1 maps to an object of some other type.
		BattleConfig battleConfig = (BattleConfig)luaObject;
		// The branch below only chooses the error text. It tests the raw Lua type of slot 1, not
		// the managed object.
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				// A plain table in slot 1 gets the unknown-member message. A script that assigns
				// speedResistanceRate on an ordinary table therefore sees the field name instead
				// of a nil-index complaint.
				LuaDLL.luaL_error(L, "unknown member name speedResistanceRate");
			}
			else
			{
				// Any other type in slot 1, including nil, gets the nil-index message naming the
				// same field.
				LuaDLL.luaL_error(L, "attempt to index speedResistanceRate on a nil value");
			}
		}
		// Slot 3 holds the new value, and slot 2 is skipped. The float cast lowers the precision,
		// so a script value such as 0.1 is stored at single precision and may differ slightly from
		// what the script wrote.
		battleConfig.speedResistanceRate = (float)LuaScriptMgr.GetNumber(L, 3);
		// Returning 0 tells Lua that the call produced no results.
		return 0;
	}

	/// <summary>
	/// Same checks as set_speedResistanceRate. It stores slot 3 into groundResist as a float with
	/// no range or sign check, so a negative number is kept as given.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_groundResist(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name groundResist");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index groundResist on a nil value");
			}
		}
		battleConfig.groundResist = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes dropReboundRate from slot 3 after the slot 1 null check. A whole Lua number such as 2
	/// is stored as 2.0f.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dropReboundRate(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dropReboundRate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dropReboundRate on a nil value");
			}
		}
		battleConfig.dropReboundRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes dropReboundMinThreshold independently of dropReboundMaxThreshold. Nothing here
	/// compares the two, so a script may set them in either order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dropReboundMinThreshold(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dropReboundMinThreshold");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dropReboundMinThreshold on a nil value");
			}
		}
		battleConfig.dropReboundMinThreshold = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Counterpart of set_dropReboundMinThreshold for dropReboundMaxThreshold. Its error strings
	/// name this field, so a failing script can tell which of the two assignments went wrong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dropReboundMaxThreshold(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dropReboundMaxThreshold");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dropReboundMaxThreshold on a nil value");
			}
		}
		battleConfig.dropReboundMaxThreshold = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes minBattleFieldHeight as a float from slot 3. Apart from the target field, the field
	/// name in both error messages is the only difference from the other float setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_minBattleFieldHeight(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name minBattleFieldHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index minBattleFieldHeight on a nil value");
			}
		}
		battleConfig.minBattleFieldHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets ultraSkillDamageManaGainRate. This field and ultraSkillHealManaGainRate have separate
	/// callbacks, so changing one leaves the other untouched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ultraSkillDamageManaGainRate(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ultraSkillDamageManaGainRate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ultraSkillDamageManaGainRate on a nil value");
			}
		}
		battleConfig.ultraSkillDamageManaGainRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets ultraSkillHealManaGainRate from slot 3, narrowed by the float cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ultraSkillHealManaGainRate(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ultraSkillHealManaGainRate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ultraSkillHealManaGainRate on a nil value");
			}
		}
		battleConfig.ultraSkillHealManaGainRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets dodgeCountervail. As with the other numeric setters, the result for a non-number in
	/// slot 3 is decided inside LuaScriptMgr.GetNumber, not here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dodgeCountervail(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dodgeCountervail");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dodgeCountervail on a nil value");
			}
		}
		battleConfig.dodgeCountervail = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets weaponRotateSpeedRate. The callback does nothing beyond the assignment, so the new
	/// value matters only where other code reads the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_weaponRotateSpeedRate(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name weaponRotateSpeedRate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index weaponRotateSpeedRate on a nil value");
			}
		}
		battleConfig.weaponRotateSpeedRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets weaponRotateBackTime from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_weaponRotateBackTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name weaponRotateBackTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index weaponRotateBackTime on a nil value");
			}
		}
		battleConfig.weaponRotateBackTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets maxHitFlyHeight. maxHitFlyHeightDecreaseRate and maxHitFlyHeightRecoverSpeed have their
	/// own callbacks below, so a script that adjusts all three makes three separate calls.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxHitFlyHeight(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxHitFlyHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxHitFlyHeight on a nil value");
			}
		}
		battleConfig.maxHitFlyHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets maxHitFlyHeightDecreaseRate from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxHitFlyHeightDecreaseRate(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxHitFlyHeightDecreaseRate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxHitFlyHeightDecreaseRate on a nil value");
			}
		}
		battleConfig.maxHitFlyHeightDecreaseRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets maxHitFlyHeightRecoverSpeed from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxHitFlyHeightRecoverSpeed(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxHitFlyHeightRecoverSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxHitFlyHeightRecoverSpeed on a nil value");
			}
		}
		battleConfig.maxHitFlyHeightRecoverSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets defaultHoverTime from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_defaultHoverTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name defaultHoverTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index defaultHoverTime on a nil value");
			}
		}
		battleConfig.defaultHoverTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Unlike the float setters, this one reads slot 3 with GetBoolean and stores the result in
	/// useFighterPhyxSimulate directly, with no cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_useFighterPhyxSimulate(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name useFighterPhyxSimulate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index useFighterPhyxSimulate on a nil value");
			}
		}
		battleConfig.useFighterPhyxSimulate = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets attackShakeScale from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attackShakeScale(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attackShakeScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attackShakeScale on a nil value");
			}
		}
		battleConfig.attackShakeScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores an int in defaultInterludeEffect. The cast truncates toward zero, so a Lua value of
	/// 3.9 becomes 3 and -3.9 becomes -3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_defaultInterludeEffect(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name defaultInterludeEffect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index defaultInterludeEffect on a nil value");
			}
		}
		battleConfig.defaultInterludeEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets deadImplusePower from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_deadImplusePower(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name deadImplusePower");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index deadImplusePower on a nil value");
			}
		}
		battleConfig.deadImplusePower = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets deadImpluseRot from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_deadImpluseRot(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name deadImpluseRot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index deadImpluseRot on a nil value");
			}
		}
		battleConfig.deadImpluseRot = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Reads slot 3 with GetUnityObject, asking for typeof(Material), then casts the result to
	/// Material. This is the only setter here that stores a UnityEngine object reference instead of
	/// a number, flag or vector.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fighterShadowMaterial(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fighterShadowMaterial");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fighterShadowMaterial on a nil value");
			}
		}
		battleConfig.fighterShadowMaterial = (Material)LuaScriptMgr.GetUnityObject(L, 3, typeof(Material));
		return 0;
	}

	/// <summary>
	/// GetVector3 turns slot 3 into a Vector3. Because Vector3 is a struct, the field receives its
	/// own copy, and later changes to the Lua-side value do not reach followCameraOffset.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_followCameraOffset(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name followCameraOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index followCameraOffset on a nil value");
			}
		}
		battleConfig.followCameraOffset = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets followCameraFov from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_followCameraFov(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name followCameraFov");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index followCameraFov on a nil value");
			}
		}
		battleConfig.followCameraFov = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores an int in teamMaxRage. The cast drops any fractional part from Lua, so 100.5 becomes
	/// 100.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_teamMaxRage(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name teamMaxRage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index teamMaxRage on a nil value");
			}
		}
		battleConfig.teamMaxRage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores an int in hitFlyEffect using the same truncating cast, so 4.7 becomes 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hitFlyEffect(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hitFlyEffect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hitFlyEffect on a nil value");
			}
		}
		battleConfig.hitFlyEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores an int in hitFlyImpulseEffect, truncating toward zero like the other int setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hitFlyImpulseEffect(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hitFlyImpulseEffect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hitFlyImpulseEffect on a nil value");
			}
		}
		battleConfig.hitFlyImpulseEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// comboAdjust1 through comboAdjust5 each have their own callback with identical logic. Each
	/// callback writes a float from slot 3 into its own field only.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_comboAdjust1(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name comboAdjust1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index comboAdjust1 on a nil value");
			}
		}
		battleConfig.comboAdjust1 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets comboAdjust2 from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_comboAdjust2(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name comboAdjust2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index comboAdjust2 on a nil value");
			}
		}
		battleConfig.comboAdjust2 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets comboAdjust3 from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_comboAdjust3(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name comboAdjust3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index comboAdjust3 on a nil value");
			}
		}
		battleConfig.comboAdjust3 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets comboAdjust4 from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_comboAdjust4(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name comboAdjust4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index comboAdjust4 on a nil value");
			}
		}
		battleConfig.comboAdjust4 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets comboAdjust5 from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_comboAdjust5(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name comboAdjust5");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index comboAdjust5 on a nil value");
			}
		}
		battleConfig.comboAdjust5 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Boolean setter for enable_multi_combo_adjust. It is a separate field from comboAdjust1
	/// through comboAdjust5, and this callback does not touch them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enable_multi_combo_adjust(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enable_multi_combo_adjust");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enable_multi_combo_adjust on a nil value");
			}
		}
		battleConfig.enable_multi_combo_adjust = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Boolean setter for enable_skill_auto_delay, reading slot 3 with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enable_skill_auto_delay(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enable_skill_auto_delay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enable_skill_auto_delay on a nil value");
			}
		}
		battleConfig.enable_skill_auto_delay = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets reliveUnbeatableTime from slot 3 as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_reliveUnbeatableTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reliveUnbeatableTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reliveUnbeatableTime on a nil value");
			}
		}
		battleConfig.reliveUnbeatableTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores seabattle_speedup_level as an int, truncating any fraction, so 1.5 becomes 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_seabattle_speedup_level(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name seabattle_speedup_level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index seabattle_speedup_level on a nil value");
			}
		}
		battleConfig.seabattle_speedup_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores battle_speedup_vip_level as an int with the same truncation. It is set independently
	/// of seabattle_speedup_level.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_battle_speedup_vip_level(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)luaObject;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_speedup_vip_level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_speedup_vip_level on a nil value");
			}
		}
		battleConfig.battle_speedup_vip_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
