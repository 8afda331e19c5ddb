/*
 * Lua-callable setters and instance methods for the BattleConfig binding. Each function pulls its
 * arguments off the Lua stack, converts them to C# types, assigns to or calls the BattleConfig,
 * and returns how many results it pushed back. Setters follow the __newindex layout: the target
 * object is in slot 1 and the new value in slot 3. They report a missing object as a Lua error
 * whose wording depends on whether slot 1 held a table. Method wrappers check the exact argument
 * count first, with the BattleConfig itself counted as argument 1, as in a colon call.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public partial class BattleConfigWrap
{
	/// <summary>
	/// Assigns battle_speedup_level from Lua. Slot 2 would hold the key name and is not read. The
	/// value in slot 3 is truncated toward zero by the int cast, so 2.9 stores 2 and -1.5 stores
	/// -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_battle_speedup_level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		// If slot 1 maps to a non-null object of some other type, this cast throws
		// InvalidCastException before the null check is reached.
		BattleConfig battleConfig = (BattleConfig)obj;
		// Null means slot 1 did not resolve to a BattleConfig. A Lua table there gets the
		// unknown-member message; anything else, such as nil, gets the nil-index message.
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_speedup_level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_speedup_level on a nil value");
			}
		}
		battleConfig.battle_speedup_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces the list reference with the object GetNetObject converts from slot 3 as
	/// List&lt;int&gt;, rather than editing the list already stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_battle_speed_up_modes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)obj;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_speed_up_modes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_speed_up_modes on a nil value");
			}
		}
		battleConfig.battle_speed_up_modes = (List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<int>));
		return 0;
	}

	/// <summary>
	/// Same shape as the speed-up modes setter: the stored list reference is swapped for the one
	/// read from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_battle_blood_modes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)obj;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_blood_modes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_blood_modes on a nil value");
			}
		}
		battleConfig.battle_blood_modes = (List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<int>));
		return 0;
	}

	/// <summary>
	/// Narrowed to float rather than truncated to int, so a rate such as 1.5 keeps its fraction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_blood_mode_damage_rate(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)obj;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blood_mode_damage_rate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blood_mode_damage_rate on a nil value");
			}
		}
		battleConfig.blood_mode_damage_rate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stored by int truncation, the same as battle_speedup_level.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_battle_speedup_need_pass_turn(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)obj;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_speedup_need_pass_turn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_speedup_need_pass_turn on a nil value");
			}
		}
		battleConfig.battle_speedup_need_pass_turn = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Read as a float, like the other damage values, so fractional values survive.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_max_fight_power_damage_add(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)obj;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name max_fight_power_damage_add");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index max_fight_power_damage_add on a nil value");
			}
		}
		battleConfig.max_fight_power_damage_add = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fight_power_damage_add_factor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)obj;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fight_power_damage_add_factor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fight_power_damage_add_factor on a nil value");
			}
		}
		battleConfig.fight_power_damage_add_factor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Boolean flags are read from slot 3 through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enable_shield_dot(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)obj;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enable_shield_dot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enable_shield_dot on a nil value");
			}
		}
		battleConfig.enable_shield_dot = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enable_dot_recovery_mana_rage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)obj;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enable_dot_recovery_mana_rage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enable_dot_recovery_mana_rage on a nil value");
			}
		}
		battleConfig.enable_dot_recovery_mana_rage = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Only assigns the field; this setter does not invoke LoadConfig.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_loaded(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig battleConfig = (BattleConfig)obj;
		if (battleConfig == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name loaded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index loaded on a nil value");
			}
		}
		battleConfig.loaded = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// The count of 1 is the receiver alone. GetUnityObjectSelf resolves slot 1 to the
	/// BattleConfig, given the type name. The method returns 0 because nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleConfig battleConfig = (BattleConfig)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleConfig");
		battleConfig.LoadConfig();
		return 0;
	}

	/// <summary>
	/// Takes the receiver plus two IDs, each truncated to int. A Lua call cfg:GetBeHitConfig(1001,
	/// 2002) puts cfg in slot 1, 1001 in slot 2 and 2002 in slot 3, then pushes the one
	/// FighterBeHitConfig returned for that pair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBeHitConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BattleConfig battleConfig = (BattleConfig)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleConfig");
		int fromMonsterID = (int)LuaScriptMgr.GetNumber(L, 2);
		int toMonsterID = (int)LuaScriptMgr.GetNumber(L, 3);
		FighterBeHitConfig beHitConfig = battleConfig.GetBeHitConfig(fromMonsterID, toMonsterID);
		LuaScriptMgr.PushObject(L, beHitConfig);
		return 1;
	}

	/// <summary>
	/// The string array is pushed through PushArray as a single result, so the function returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBehitSounds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleConfig battleConfig = (BattleConfig)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleConfig");
		int monsterID = (int)LuaScriptMgr.GetNumber(L, 2);
		string[] behitSounds = battleConfig.GetBehitSounds(monsterID);
		LuaScriptMgr.PushArray(L, behitSounds);
		return 1;
	}

	/// <summary>
	/// Slot 2 must resolve to a GameObject, which is passed straight to SetObjectShadow; no result
	/// is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetObjectShadow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleConfig battleConfig = (BattleConfig)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleConfig");
		UnityEngine.GameObject fighter = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		battleConfig.SetObjectShadow(fighter);
		return 0;
	}

	/// <summary>
	/// Backs the Lua __eq metamethod. Any argument that is not a UnityEngine.Object becomes null
	/// through the as cast, so two such arguments compare equal. Unity's overloaded == is used,
	/// which also treats a destroyed object as equal to null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object o = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool b = o == obj;
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Type object for BattleConfig, kept in a static field so it is computed once rather than on
	/// each call.
	/// </summary>
	private static Type classType = typeof(BattleConfig);
}
