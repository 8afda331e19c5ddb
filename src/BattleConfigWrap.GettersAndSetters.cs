/*
 * Exposes fields of a BattleConfig to Lua scripts through static callbacks of the LuaCSFunction
 * shape: each takes the Lua state pointer, works on its stack, and returns the number of values it
 * leaves as results. Getters resolve the target object from stack slot 1, report an error through
 * luaL_error when it is null, then push one field and return 1. Setters resolve the target the
 * same way, convert the value in slot 3 to the field's C# type, assign it and return 0.
 * get_Instance ignores the stack and pushes the static BattleConfig.Instance. The callbacks keep
 * no state of their own; they only read and write the BattleConfig objects handed to them.
 */
using System;
using LuaInterface;

public partial class BattleConfigWrap
{
	/// <summary>
	/// The attribute lets this static method be passed to native Lua code as a LuaCSFunction, which
	/// matters under ahead-of-time compilation; every callback in this file carries it for the same
	/// reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hitFlyEffect(IntPtr L)
	{
		// Slot 1 holds the object being indexed; GetLuaObject maps it back to its C# object, and
		// the explicit cast below throws InvalidCastException if that object is some other C#
		// type, while a null result simply stays null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		// A null target gets one of two messages, chosen by the Lua type of slot 1: a plain Lua
		// table yields "unknown member name hitFlyEffect", while nil or any other non-table value
		// yields "attempt to index hitFlyEffect on a nil value". Each accessor except get_Instance
		// repeats this check with its own member name.
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hitFlyEffect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hitFlyEffect on a nil value");
			}
		}

		// Push chooses its overload from the field's static C# type, and returning 1 tells Lua
		// that exactly one value was pushed as the result.
		LuaScriptMgr.Push(L, self.hitFlyEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hitFlyImpulseEffect(IntPtr L)
	{
		// The field is read at call time, not cached, so a change made on the C# side shows up on
		// the next Lua read of hitFlyImpulseEffect.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hitFlyImpulseEffect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hitFlyImpulseEffect on a nil value");
			}
		}

		// One value pushed, so the count returned to Lua is 1.
		LuaScriptMgr.Push(L, self.hitFlyImpulseEffect);
		return 1;
	}

	/// <summary>
	/// comboAdjust1 through comboAdjust5 are five separate fields, each with its own getter; Lua
	/// reads them by name, and there is no indexed access across them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_comboAdjust1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name comboAdjust1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index comboAdjust1 on a nil value");
			}
		}

		// Pushes comboAdjust1 by its static type and reports one result.
		LuaScriptMgr.Push(L, self.comboAdjust1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_comboAdjust2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name comboAdjust2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index comboAdjust2 on a nil value");
			}
		}

		// Same contract as comboAdjust1: one value on the stack, return count 1.
		LuaScriptMgr.Push(L, self.comboAdjust2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_comboAdjust3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name comboAdjust3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index comboAdjust3 on a nil value");
			}
		}

		// Pushes comboAdjust3; a null target never reaches this line without first going through
		// the error branch above.
		LuaScriptMgr.Push(L, self.comboAdjust3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_comboAdjust4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name comboAdjust4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index comboAdjust4 on a nil value");
			}
		}

		// Pushes comboAdjust4 and reports one result.
		LuaScriptMgr.Push(L, self.comboAdjust4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_comboAdjust5(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name comboAdjust5");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index comboAdjust5 on a nil value");
			}
		}

		// Pushes comboAdjust5, the last of the five numbered fields.
		LuaScriptMgr.Push(L, self.comboAdjust5);
		return 1;
	}

	/// <summary>
	/// Reads the enable_multi_combo_adjust field from the target in slot 1 and returns it as the
	/// single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable_multi_combo_adjust(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enable_multi_combo_adjust");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enable_multi_combo_adjust on a nil value");
			}
		}

		// The pushed value has whatever Lua type the matching Push overload produces for this
		// field's C# type.
		LuaScriptMgr.Push(L, self.enable_multi_combo_adjust);
		return 1;
	}

	/// <summary>
	/// Same getter contract for enable_skill_auto_delay: target in slot 1, one value out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable_skill_auto_delay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enable_skill_auto_delay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enable_skill_auto_delay on a nil value");
			}
		}

		// Pushes the current enable_skill_auto_delay value and reports one result.
		LuaScriptMgr.Push(L, self.enable_skill_auto_delay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reliveUnbeatableTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reliveUnbeatableTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reliveUnbeatableTime on a nil value");
			}
		}

		// Pushes reliveUnbeatableTime as stored on this BattleConfig instance; no conversion or
		// scaling happens here.
		LuaScriptMgr.Push(L, self.reliveUnbeatableTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_seabattle_speedup_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name seabattle_speedup_level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index seabattle_speedup_level on a nil value");
			}
		}

		// Pushes seabattle_speedup_level unchanged.
		LuaScriptMgr.Push(L, self.seabattle_speedup_level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battle_speedup_vip_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_speedup_vip_level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_speedup_vip_level on a nil value");
			}
		}

		// Pushes battle_speedup_vip_level unchanged and reports one result.
		LuaScriptMgr.Push(L, self.battle_speedup_vip_level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battle_speedup_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_speedup_level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_speedup_level on a nil value");
			}
		}

		// Pushes battle_speedup_level, which has its own field separate from
		// battle_speedup_vip_level above.
		LuaScriptMgr.Push(L, self.battle_speedup_level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battle_speed_up_modes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_speed_up_modes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_speed_up_modes on a nil value");
			}
		}

		// Uses PushObject rather than a typed Push overload, so this field reaches Lua as a
		// general object reference rather than through a type-specific push.
		LuaScriptMgr.PushObject(L, self.battle_speed_up_modes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battle_blood_modes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_blood_modes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_blood_modes on a nil value");
			}
		}

		// Like battle_speed_up_modes, this field goes through PushObject rather than a typed Push
		// overload.
		LuaScriptMgr.PushObject(L, self.battle_blood_modes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_blood_mode_damage_rate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blood_mode_damage_rate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blood_mode_damage_rate on a nil value");
			}
		}

		// Pushes blood_mode_damage_rate through the ordinary typed Push path.
		LuaScriptMgr.Push(L, self.blood_mode_damage_rate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battle_speedup_need_pass_turn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_speedup_need_pass_turn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_speedup_need_pass_turn on a nil value");
			}
		}

		// Pushes battle_speedup_need_pass_turn unchanged.
		LuaScriptMgr.Push(L, self.battle_speedup_need_pass_turn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_max_fight_power_damage_add(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name max_fight_power_damage_add");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index max_fight_power_damage_add on a nil value");
			}
		}

		// Pushes max_fight_power_damage_add as stored; any capping or scaling is left to whoever
		// reads it.
		LuaScriptMgr.Push(L, self.max_fight_power_damage_add);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fight_power_damage_add_factor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fight_power_damage_add_factor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fight_power_damage_add_factor on a nil value");
			}
		}

		// Pushes fight_power_damage_add_factor unchanged.
		LuaScriptMgr.Push(L, self.fight_power_damage_add_factor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable_shield_dot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enable_shield_dot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enable_shield_dot on a nil value");
			}
		}

		// Pushes enable_shield_dot and reports one result.
		LuaScriptMgr.Push(L, self.enable_shield_dot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable_dot_recovery_mana_rage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enable_dot_recovery_mana_rage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enable_dot_recovery_mana_rage on a nil value");
			}
		}

		// Pushes enable_dot_recovery_mana_rage unchanged.
		LuaScriptMgr.Push(L, self.enable_dot_recovery_mana_rage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name loaded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index loaded on a nil value");
			}
		}

		// Pushes the loaded field; reading it through Lua has no side effect on the object.
		LuaScriptMgr.Push(L, self.loaded);
		return 1;
	}

	/// <summary>
	/// The only getter that does not touch slot 1: it neither resolves a target nor raises the
	/// nil-index error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// The cast to UnityEngine.Object selects the Push overload for Unity objects at compile
		// time; one result is returned whatever Instance currently holds.
		LuaScriptMgr.Push(L, (UnityEngine.Object)BattleConfig.Instance);
		return 1;
	}

	/// <summary>
	/// Setters read the target from slot 1 like the getters, take the new value from slot 3, and
	/// leave slot 2 unread.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dropDownConfig(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dropDownConfig");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dropDownConfig on a nil value");
			}
		}

		// GetNetObject fetches slot 3 as a DropDownConfig and the result is cast and assigned;
		// returning 0 means nothing is pushed back to Lua.
		self.dropDownConfig = (DropDownConfig)LuaScriptMgr.GetNetObject(L, 3, typeof(DropDownConfig));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fighterBehitConfig(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fighterBehitConfig");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fighterBehitConfig on a nil value");
			}
		}

		// The assignment replaces the whole list reference with the object taken from slot 3; no
		// elements are merged into the previous list.
		self.fighterBehitConfig = (System.Collections.Generic.List<FighterBeHitConfig>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<FighterBeHitConfig>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_castSkillOption(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name castSkillOption");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index castSkillOption on a nil value");
			}
		}

		// Slot 3 is read as a CastSkillOption and assigned directly, with no checks beyond the
		// cast.
		self.castSkillOption = (CastSkillOption)LuaScriptMgr.GetNetObject(L, 3, typeof(CastSkillOption));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_battlePosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battlePosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battlePosition on a nil value");
			}
		}

		// Assigns the BattlePositionConfig taken from slot 3 to battlePosition, replacing the
		// previous reference.
		self.battlePosition = (BattlePositionConfig)LuaScriptMgr.GetNetObject(L, 3, typeof(BattlePositionConfig));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_resourceBattlePosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name resourceBattlePosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index resourceBattlePosition on a nil value");
			}
		}

		// Same as battlePosition, but for the separate resourceBattlePosition field and its
		// ResourceBattlePositionConfig type.
		self.resourceBattlePosition = (ResourceBattlePositionConfig)LuaScriptMgr.GetNetObject(L, 3, typeof(ResourceBattlePositionConfig));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_preloadSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name preloadSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index preloadSound on a nil value");
			}
		}

		// GetArrayString converts the Lua value in slot 3 into a string array, which replaces
		// preloadSound as a whole.
		self.preloadSound = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_startBattleSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name startBattleSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index startBattleSound on a nil value");
			}
		}

		// GetString reads slot 3 as a single string for startBattleSound.
		self.startBattleSound = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_behitMeterialTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name behitMeterialTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index behitMeterialTime on a nil value");
			}
		}

		// GetNumber returns a double and the cast narrows it to float, so the nearest float is
		// stored: 0.1 becomes about 0.100000001, and a magnitude beyond the float range becomes
		// infinity.
		self.behitMeterialTime = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_behitColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name behitColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index behitColor on a nil value");
			}
		}

		// GetColor converts slot 3 into the color value assigned to behitColor.
		self.behitColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onSkyColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onSkyColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onSkyColor on a nil value");
			}
		}

		// Same conversion as behitColor, stored in the separate onSkyColor field.
		self.onSkyColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_behitShakeValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name behitShakeValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index behitShakeValue on a nil value");
			}
		}

		// The double from slot 3 is narrowed to float before assignment, with the same rounding as
		// behitMeterialTime.
		self.behitShakeValue = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shakeCycleTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name shakeCycleTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index shakeCycleTime on a nil value");
			}
		}

		// Stores shakeCycleTime as a float narrowed from the Lua number, with no range check, so
		// zero or negative values are stored as given.
		self.shakeCycleTime = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defenseFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name defenseFactor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index defenseFactor on a nil value");
			}
		}

		// defenseFactor is narrowed from double to float exactly as the other numeric setters do.
		self.defenseFactor = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defenseConstant(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig self = (BattleConfig)o;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name defenseConstant");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index defenseConstant on a nil value");
			}
		}

		// defenseConstant is set the same way: the slot 3 number is cast to float, and 0 is
		// returned because nothing is pushed.
		self.defenseConstant = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
