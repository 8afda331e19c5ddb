/*
 * Exposes the fields of a BattleConfig instance to Lua through static getter callbacks, one per
 * field. Each getter takes the indexed object from Lua stack slot 1, maps it back to its C# object
 * with LuaScriptMgr.GetLuaObject, casts it to BattleConfig, and pushes the named field as the
 * call's single result. When no BattleConfig is found, each getter raises a Lua error. The wording
 * of that error depends only on whether slot 1 holds a table. The getters keep no state of their
 * own and need no call order, so each reads its field's current value whenever Lua asks.
 */
using System;
using LuaInterface;

public partial class BattleConfigWrap
{
	/// <summary>
	/// The attribute marks this static method as callable from native code. Mono AOT and IL2CPP
	/// builds need this before a managed method can be handed to the Lua runtime as a
	/// LuaCSFunction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gravityAcceleration(IntPtr L)
	{
		// Stack index 1 is the call's first argument, the object whose member Lua is reading.
		// GetLuaObject maps that Lua value back to the C# object it stands for.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A null from GetLuaObject casts to a null BattleConfig without error, and the check below
		// handles it. A non-null object of some other type would make this C# cast throw
		// InvalidCastException, and no Lua message would be raised.
		BattleConfig obj = (BattleConfig)o;

		// In standard Lua, luaL_error raises an error and does not return. The Push below is
		// therefore meant to run only with a non-null obj.
		if (obj == null)
		{
			// The type of slot 1 only chooses the message text. For example, a plain Lua table
			// there gives unknown member name gravityAcceleration, while nil or a number gives the
			// nil-value message.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name gravityAcceleration");
			else
				LuaDLL.luaL_error(L, "attempt to index gravityAcceleration on a nil value");
		}

		// Push is an overload picked at compile time from the declared type of
		// gravityAcceleration. Changing a field's type therefore changes how the value reaches
		// Lua.
		LuaScriptMgr.Push(L, obj.gravityAcceleration);
		// Returning 1 tells Lua that exactly one value, the field just pushed, is the result of
		// this call.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_runSpeed(IntPtr L)
	{
		// Same lookup as the other getters: slot 1 is resolved to its C# object before runSpeed
		// can be read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		// Without this guard, obj.runSpeed below would throw a NullReferenceException inside a
		// native callback instead of producing a readable Lua error.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name runSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index runSpeed on a nil value");
		}

		// Reads runSpeed at call time, so Lua sees any change made to the shared BattleConfig
		// since the last read.
		LuaScriptMgr.Push(L, obj.runSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_walkSpeed(IntPtr L)
	{
		// Slot 1 must hold the BattleConfig itself. A table or nil there sends control into the
		// error branch below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name walkSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index walkSpeed on a nil value");
		}

		// One value is pushed and 1 is returned, matching the Lua C-function rule that the return
		// count equals the number of results left on the stack.
		LuaScriptMgr.Push(L, obj.walkSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ultraSkillIgnoreDodge(IntPtr L)
	{
		// The cast after this lookup is the only type check on slot 1, so an object of another
		// type fails there rather than in the null branch.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ultraSkillIgnoreDodge");
			else
				LuaDLL.luaL_error(L, "attempt to index ultraSkillIgnoreDodge on a nil value");
		}

		// Pushes ultraSkillIgnoreDodge through the overload matching its declared type.
		LuaScriptMgr.Push(L, obj.ultraSkillIgnoreDodge);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_noDodgeOnSky(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		// Both messages name noDodgeOnSky, so a Lua stack trace shows which member access failed.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name noDodgeOnSky");
			else
				LuaDLL.luaL_error(L, "attempt to index noDodgeOnSky on a nil value");
		}

		// The value is read fresh on each access and is never cached by this wrapper.
		LuaScriptMgr.Push(L, obj.noDodgeOnSky);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_startManaPercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		// A null here means GetLuaObject found no C# object for slot 1, whatever Lua value sits
		// there.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name startManaPercent");
			else
				LuaDLL.luaL_error(L, "attempt to index startManaPercent on a nil value");
		}

		// Pushes startManaPercent unchanged. Any scaling or range check on that value is not done
		// here.
		LuaScriptMgr.Push(L, obj.startManaPercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_startRagePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		// As in each getter, the table case and the non-table case differ only in message text,
		// and both stop the call.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name startRagePercent");
			else
				LuaDLL.luaL_error(L, "attempt to index startRagePercent on a nil value");
		}

		// Pushes startRagePercent. Lua receives one value per access.
		LuaScriptMgr.Push(L, obj.startRagePercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_waveMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 that GetLuaObject cannot map is reported as an unknown member, not
			// as a nil index.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name waveMode");
			else
				LuaDLL.luaL_error(L, "attempt to index waveMode on a nil value");
		}

		// waveMode is passed to Push as declared. Its conversion to a Lua value depends on which
		// Push overload its type selects.
		LuaScriptMgr.Push(L, obj.waveMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_frontAttackDistance(IntPtr L)
	{
		// Slot 1 is read but not removed, so the pushed field ends up above it and is the value
		// Lua takes as the result.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name frontAttackDistance");
			else
				LuaDLL.luaL_error(L, "attempt to index frontAttackDistance on a nil value");
		}

		// Returns frontAttackDistance as the single result of the field access.
		LuaScriptMgr.Push(L, obj.frontAttackDistance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_middleAttackDistance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		// The same null guard is repeated in each getter, so editing one copy of the message
		// leaves the others unchanged.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name middleAttackDistance");
			else
				LuaDLL.luaL_error(L, "attempt to index middleAttackDistance on a nil value");
		}

		// Pushes middleAttackDistance and reports one result.
		LuaScriptMgr.Push(L, obj.middleAttackDistance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_backAttackDistance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		// Reaching the next step requires a non-null BattleConfig, because luaL_error does not
		// return in standard Lua.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name backAttackDistance");
			else
				LuaDLL.luaL_error(L, "attempt to index backAttackDistance on a nil value");
		}

		// Pushes backAttackDistance. Like the other distance getters, it neither compares nor
		// orders it against the others.
		LuaScriptMgr.Push(L, obj.backAttackDistance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_common_knife_hit_sound(IntPtr L)
	{
		// Field names with underscores, such as common_knife_hit_sound, are used exactly as
		// declared in both the messages and the member access.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name common_knife_hit_sound");
			else
				LuaDLL.luaL_error(L, "attempt to index common_knife_hit_sound on a nil value");
		}

		// The field is pushed as it is stored. A null reference-type value reaches the Push
		// overload unchanged.
		LuaScriptMgr.Push(L, obj.common_knife_hit_sound);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_common_bullet_hit_sound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name common_bullet_hit_sound");
			else
				LuaDLL.luaL_error(L, "attempt to index common_bullet_hit_sound on a nil value");
		}

		// Pushes common_bullet_hit_sound with the overload chosen by its declared type.
		LuaScriptMgr.Push(L, obj.common_bullet_hit_sound);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_speedResistanceRate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		// A nil receiver, as when the BattleConfig value is missing in Lua, takes the else branch
		// and names speedResistanceRate in the nil-value message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name speedResistanceRate");
			else
				LuaDLL.luaL_error(L, "attempt to index speedResistanceRate on a nil value");
		}

		// Pushes speedResistanceRate as stored, with no clamping.
		LuaScriptMgr.Push(L, obj.speedResistanceRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_groundResist(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name groundResist");
			else
				LuaDLL.luaL_error(L, "attempt to index groundResist on a nil value");
		}

		// Pushes groundResist as one result.
		LuaScriptMgr.Push(L, obj.groundResist);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dropReboundRate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dropReboundRate");
			else
				LuaDLL.luaL_error(L, "attempt to index dropReboundRate on a nil value");
		}

		// Pushes dropReboundRate. It is read independently of the two threshold fields below, and
		// no relation between them is enforced here.
		LuaScriptMgr.Push(L, obj.dropReboundRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dropReboundMinThreshold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dropReboundMinThreshold");
			else
				LuaDLL.luaL_error(L, "attempt to index dropReboundMinThreshold on a nil value");
		}

		// Pushes dropReboundMinThreshold. Nothing here checks it against dropReboundMaxThreshold.
		LuaScriptMgr.Push(L, obj.dropReboundMinThreshold);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dropReboundMaxThreshold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dropReboundMaxThreshold");
			else
				LuaDLL.luaL_error(L, "attempt to index dropReboundMaxThreshold on a nil value");
		}

		// Pushes dropReboundMaxThreshold as stored.
		LuaScriptMgr.Push(L, obj.dropReboundMaxThreshold);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_minBattleFieldHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name minBattleFieldHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index minBattleFieldHeight on a nil value");
		}

		// Pushes minBattleFieldHeight, with no bound applied by this getter.
		LuaScriptMgr.Push(L, obj.minBattleFieldHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ultraSkillDamageManaGainRate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ultraSkillDamageManaGainRate");
			else
				LuaDLL.luaL_error(L, "attempt to index ultraSkillDamageManaGainRate on a nil value");
		}

		// Pushes ultraSkillDamageManaGainRate as a single result.
		LuaScriptMgr.Push(L, obj.ultraSkillDamageManaGainRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ultraSkillHealManaGainRate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ultraSkillHealManaGainRate");
			else
				LuaDLL.luaL_error(L, "attempt to index ultraSkillHealManaGainRate on a nil value");
		}

		// Pushes ultraSkillHealManaGainRate. It is read separately from the damage rate above, so
		// Lua may see the two values from different moments.
		LuaScriptMgr.Push(L, obj.ultraSkillHealManaGainRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dodgeCountervail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dodgeCountervail");
			else
				LuaDLL.luaL_error(L, "attempt to index dodgeCountervail on a nil value");
		}

		// Pushes dodgeCountervail as stored.
		LuaScriptMgr.Push(L, obj.dodgeCountervail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_weaponRotateSpeedRate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name weaponRotateSpeedRate");
			else
				LuaDLL.luaL_error(L, "attempt to index weaponRotateSpeedRate on a nil value");
		}

		// Pushes weaponRotateSpeedRate.
		LuaScriptMgr.Push(L, obj.weaponRotateSpeedRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_weaponRotateBackTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name weaponRotateBackTime");
			else
				LuaDLL.luaL_error(L, "attempt to index weaponRotateBackTime on a nil value");
		}

		// Pushes weaponRotateBackTime, with no unit conversion done here.
		LuaScriptMgr.Push(L, obj.weaponRotateBackTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxHitFlyHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxHitFlyHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index maxHitFlyHeight on a nil value");
		}

		// Pushes maxHitFlyHeight. It is read apart from its decrease-rate and recover-speed
		// fields, which have their own getters.
		LuaScriptMgr.Push(L, obj.maxHitFlyHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxHitFlyHeightDecreaseRate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxHitFlyHeightDecreaseRate");
			else
				LuaDLL.luaL_error(L, "attempt to index maxHitFlyHeightDecreaseRate on a nil value");
		}

		// Pushes maxHitFlyHeightDecreaseRate as one result.
		LuaScriptMgr.Push(L, obj.maxHitFlyHeightDecreaseRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxHitFlyHeightRecoverSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxHitFlyHeightRecoverSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index maxHitFlyHeightRecoverSpeed on a nil value");
		}

		// Pushes maxHitFlyHeightRecoverSpeed as stored.
		LuaScriptMgr.Push(L, obj.maxHitFlyHeightRecoverSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defaultHoverTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name defaultHoverTime");
			else
				LuaDLL.luaL_error(L, "attempt to index defaultHoverTime on a nil value");
		}

		// Pushes defaultHoverTime.
		LuaScriptMgr.Push(L, obj.defaultHoverTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useFighterPhyxSimulate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name useFighterPhyxSimulate");
			else
				LuaDLL.luaL_error(L, "attempt to index useFighterPhyxSimulate on a nil value");
		}

		// Pushes useFighterPhyxSimulate through the overload for its declared type.
		LuaScriptMgr.Push(L, obj.useFighterPhyxSimulate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attackShakeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name attackShakeScale");
			else
				LuaDLL.luaL_error(L, "attempt to index attackShakeScale on a nil value");
		}

		// Pushes attackShakeScale as stored.
		LuaScriptMgr.Push(L, obj.attackShakeScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defaultInterludeEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name defaultInterludeEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index defaultInterludeEffect on a nil value");
		}

		// Pushes defaultInterludeEffect. Whatever value it holds, null included, is handed to Push
		// unchanged.
		LuaScriptMgr.Push(L, obj.defaultInterludeEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_deadImplusePower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name deadImplusePower");
			else
				LuaDLL.luaL_error(L, "attempt to index deadImplusePower on a nil value");
		}

		// Pushes deadImplusePower, with the field name used exactly as declared.
		LuaScriptMgr.Push(L, obj.deadImplusePower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_deadImpluseRot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name deadImpluseRot");
			else
				LuaDLL.luaL_error(L, "attempt to index deadImpluseRot on a nil value");
		}

		// Pushes deadImpluseRot. Its Lua form depends on the Push overload for its declared type.
		LuaScriptMgr.Push(L, obj.deadImpluseRot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fighterShadowMaterial(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name fighterShadowMaterial");
			else
				LuaDLL.luaL_error(L, "attempt to index fighterShadowMaterial on a nil value");
		}

		// Pushes fighterShadowMaterial. How Lua can use the result depends on how LuaScriptMgr
		// wraps that type.
		LuaScriptMgr.Push(L, obj.fighterShadowMaterial);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_followCameraOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name followCameraOffset");
			else
				LuaDLL.luaL_error(L, "attempt to index followCameraOffset on a nil value");
		}

		// Pushes followCameraOffset, converted according to the overload its type selects.
		LuaScriptMgr.Push(L, obj.followCameraOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_followCameraFov(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name followCameraFov");
			else
				LuaDLL.luaL_error(L, "attempt to index followCameraFov on a nil value");
		}

		// Pushes followCameraFov as stored.
		LuaScriptMgr.Push(L, obj.followCameraFov);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_teamMaxRage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleConfig obj = (BattleConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name teamMaxRage");
			else
				LuaDLL.luaL_error(L, "attempt to index teamMaxRage on a nil value");
		}

		// Pushes teamMaxRage and, like every getter here, reports exactly one result to Lua.
		LuaScriptMgr.Push(L, obj.teamMaxRage);
		return 1;
	}
}
