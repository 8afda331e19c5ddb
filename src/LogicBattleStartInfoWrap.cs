/*
 * Exposes LogicBattleStartInfo to Lua scripts by registering one static C# callback per method and
 * per field with LuaScriptMgr. Register builds the method and field tables, and it must run before
 * any Lua code touches the LogicBattleStartInfo library. Each callback receives the Lua state
 * pointer and reads its arguments from fixed stack slots: the instance is at slot 1, and a written
 * value is at slot 3 for setters. It converts those arguments to C# types, calls or accesses the
 * member on the instance, and pushes any result back. The wrapper keeps no state of its own beyond
 * the cached Type object.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class LogicBattleStartInfoWrap
{
	/// <summary>
	/// Cached Type returned by GetClassType. It is computed once when the wrapper type is
	/// initialised, so every call pushes the same Type object.
	/// </summary>
	private static Type classType = typeof(LogicBattleStartInfo);

	/// <summary>
	/// Must be called with a live Lua state before scripts use the library. It binds the method and
	/// field tables under the global name LogicBattleStartInfo.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Six callable entries. Lua constructs instances through New, which is routed to
		// _CreateLogicBattleStartInfo rather than to a method with the same name.
		LuaMethod[] methods = new LuaMethod[6]
		{
			new LuaMethod("GetLeftStartFighters", GetLeftStartFighters),
			new LuaMethod("GetRightStartFighters", GetRightStartFighters),
			new LuaMethod("ToJson", ToJson),
			new LuaMethod("InitStartLifeByMillionPercent", InitStartLifeByMillionPercent),
			new LuaMethod("New", _CreateLogicBattleStartInfo),
			new LuaMethod("GetClassType", GetClassType)
		};
		// Twenty-one properties. The first twelve pair a getter with a setter, while the last nine
		// pass null as their setter, so those nine are read-only from Lua through this wrapper.
		LuaField[] fields = new LuaField[21]
		{
			new LuaField("forceRandomValue", get_forceRandomValue, set_forceRandomValue),
			new LuaField("sceneItem", get_sceneItem, set_sceneItem),
			new LuaField("dungeonItem", get_dungeonItem, set_dungeonItem),
			new LuaField("leftPlayerName", get_leftPlayerName, set_leftPlayerName),
			new LuaField("rightPlayerName", get_rightPlayerName, set_rightPlayerName),
			new LuaField("leftForce", get_leftForce, set_leftForce),
			new LuaField("rightForce", get_rightForce, set_rightForce),
			new LuaField("isPlayingAutoBattle", get_isPlayingAutoBattle, set_isPlayingAutoBattle),
			new LuaField("dispatchAutoBattleEnd", get_dispatchAutoBattleEnd, set_dispatchAutoBattleEnd),
			new LuaField("leftRelicBuff", get_leftRelicBuff, set_leftRelicBuff),
			new LuaField("rightRelicBuff", get_rightRelicBuff, set_rightRelicBuff),
			new LuaField("allowDraw", get_allowDraw, set_allowDraw),
			new LuaField("isOffline", get_isOffline, null),
			new LuaField("leftUltraActorID", get_leftUltraActorID, null),
			new LuaField("leftUltraLevel", get_leftUltraLevel, null),
			new LuaField("rightUltraActorID", get_rightUltraActorID, null),
			new LuaField("rightUltraLevel", get_rightUltraLevel, null),
			new LuaField("SceneId", get_SceneId, null),
			new LuaField("DungeonId", get_DungeonId, null),
			new LuaField("DungeonType", get_DungeonType, null),
			new LuaField("IsDungeonPassed", get_IsDungeonPassed, null)
		};
		// The library name, the wrapped type and both tables go in one call, and the last argument
		// names object as the parent type.
		LuaScriptMgr.RegisterLib(L, "LogicBattleStartInfo", typeof(LogicBattleStartInfo), methods, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks each static callback so native Lua code can call it in
	/// ahead-of-time compiled builds. Removing the attribute can break those builds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLogicBattleStartInfo(IntPtr L)
	{
		// The argument count picks the constructor: 0 means the parameterless one and 2 means the
		// JSON form. Any other count, such as 1 or 3, falls through to the error below.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			LogicBattleStartInfo o = new LogicBattleStartInfo();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 2)
		{
			// Slot 1 must hold a JSONObject and slot 2 a boolean used as the offline flag. Both
			// are forwarded in that order to the two-argument constructor.
			JSONObject json = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
			bool offline = LuaScriptMgr.GetBoolean(L, 2);
			LogicBattleStartInfo o = new LogicBattleStartInfo(json, offline);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Reached for any other argument count. luaL_error raises a Lua error carrying this
		// message, and the return value 0 states that no result was pushed.
		LuaDLL.luaL_error(L, "invalid arguments to method: LogicBattleStartInfo.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type for LogicBattleStartInfo, not an instance. The callback returns 1
		// because exactly one value goes on the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_forceRandomValue(IntPtr L)
	{
		// Property callbacks take the receiver from slot 1 via GetLuaObject. The cast yields null
		// when that call returns null, and it throws InvalidCastException if slot 1 holds a C#
		// object of another type.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			// With no instance, the message depends on what slot 1 holds. A plain Lua table gets
			// an unknown-member error, and any other value, nil included, gets an index-on-nil
			// error.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name forceRandomValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index forceRandomValue on a nil value");
			}
		}
		// forceRandomValue is an int, as its setter's cast shows, and it goes out through Push.
		// The callback returns 1 for that single result.
		LuaScriptMgr.Push(L, logicBattleStartInfo.forceRandomValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sceneItem(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sceneItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sceneItem on a nil value");
			}
		}
		// sceneItem goes through PushObject, the call this class uses for reference results. Lua
		// therefore receives the same SceneItem value that set_sceneItem stores.
		LuaScriptMgr.PushObject(L, logicBattleStartInfo.sceneItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dungeonItem(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dungeonItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dungeonItem on a nil value");
			}
		}
		// dungeonItem is pushed the same way as sceneItem, so a script reading it gets the
		// DungeonItem that set_dungeonItem last stored.
		LuaScriptMgr.PushObject(L, logicBattleStartInfo.dungeonItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_leftPlayerName(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name leftPlayerName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index leftPlayerName on a nil value");
			}
		}
		// Returns the left name as a Lua string. It is the same field that set_leftPlayerName
		// fills from slot 3.
		LuaScriptMgr.Push(L, logicBattleStartInfo.leftPlayerName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rightPlayerName(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rightPlayerName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rightPlayerName on a nil value");
			}
		}
		// Right-side mirror of get_leftPlayerName. The two sides use separate fields, so changing
		// one name never changes the other.
		LuaScriptMgr.Push(L, logicBattleStartInfo.rightPlayerName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_leftForce(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name leftForce");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index leftForce on a nil value");
			}
		}
		// leftForce is an int that set_leftForce fills with a truncated number, so Lua always
		// reads back a whole number here.
		LuaScriptMgr.Push(L, logicBattleStartInfo.leftForce);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rightForce(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rightForce");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rightForce on a nil value");
			}
		}
		// rightForce mirrors leftForce: a value written as 12.8 from Lua is stored and read back
		// as 12.
		LuaScriptMgr.Push(L, logicBattleStartInfo.rightForce);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isPlayingAutoBattle(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPlayingAutoBattle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPlayingAutoBattle on a nil value");
			}
		}
		// isPlayingAutoBattle is a flag that its setter fills with GetBoolean, so Lua sees true or
		// false here.
		LuaScriptMgr.Push(L, logicBattleStartInfo.isPlayingAutoBattle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dispatchAutoBattleEnd(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dispatchAutoBattleEnd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dispatchAutoBattleEnd on a nil value");
			}
		}
		// Read the same way as isPlayingAutoBattle, but the two flags are independent members of
		// the instance.
		LuaScriptMgr.Push(L, logicBattleStartInfo.dispatchAutoBattleEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_leftRelicBuff(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name leftRelicBuff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index leftRelicBuff on a nil value");
			}
		}
		// leftRelicBuff is an int array, so it goes through PushArray instead of Push.
		// set_leftRelicBuff writes the matching int[].
		LuaScriptMgr.PushArray(L, logicBattleStartInfo.leftRelicBuff);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rightRelicBuff(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rightRelicBuff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rightRelicBuff on a nil value");
			}
		}
		// Right-side counterpart of get_leftRelicBuff, and each side holds its own int array.
		LuaScriptMgr.PushArray(L, logicBattleStartInfo.rightRelicBuff);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_allowDraw(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name allowDraw");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index allowDraw on a nil value");
			}
		}
		// allowDraw is the last writable property in the field table. Every getter after this one
		// has no registered setter.
		LuaScriptMgr.Push(L, logicBattleStartInfo.allowDraw);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isOffline(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOffline");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOffline on a nil value");
			}
		}
		// isOffline has no setter registered. The only path shown here that hands an offline
		// boolean in from Lua is the two-argument New.
		LuaScriptMgr.Push(L, logicBattleStartInfo.isOffline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_leftUltraActorID(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name leftUltraActorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index leftUltraActorID on a nil value");
			}
		}
		// Read-only from Lua, because the field table registers null as its setter and writes
		// never reach this class.
		LuaScriptMgr.Push(L, logicBattleStartInfo.leftUltraActorID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_leftUltraLevel(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name leftUltraLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index leftUltraLevel on a nil value");
			}
		}
		// Pairs with leftUltraActorID. Neither has a setter, so Lua can only read the values the
		// instance already holds.
		LuaScriptMgr.Push(L, logicBattleStartInfo.leftUltraLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rightUltraActorID(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rightUltraActorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rightUltraActorID on a nil value");
			}
		}
		// Right-side counterpart of get_leftUltraActorID, with the same read-only registration.
		LuaScriptMgr.Push(L, logicBattleStartInfo.rightUltraActorID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rightUltraLevel(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rightUltraLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rightUltraLevel on a nil value");
			}
		}
		// Right-side counterpart of get_leftUltraLevel, paired with rightUltraActorID.
		LuaScriptMgr.Push(L, logicBattleStartInfo.rightUltraLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SceneId(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneId on a nil value");
			}
		}
		// SceneId is read-only from Lua, even though sceneItem is writable through its setter.
		// This getter only reads the member.
		LuaScriptMgr.Push(L, logicBattleStartInfo.SceneId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DungeonId(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DungeonId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DungeonId on a nil value");
			}
		}
		// DungeonId is read-only from Lua, even though dungeonItem can be replaced through
		// set_dungeonItem.
		LuaScriptMgr.Push(L, logicBattleStartInfo.DungeonId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DungeonType(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DungeonType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DungeonType on a nil value");
			}
		}
		// DungeonType is pushed with Push like the other scalar getters. It has no setter in the
		// field table.
		LuaScriptMgr.Push(L, logicBattleStartInfo.DungeonType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsDungeonPassed(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDungeonPassed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDungeonPassed on a nil value");
			}
		}
		// The last getter in the field table. Like the eight before it, it has no setter, so
		// IsDungeonPassed can only be read.
		LuaScriptMgr.Push(L, logicBattleStartInfo.IsDungeonPassed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_forceRandomValue(IntPtr L)
	{
		// Setters find the instance exactly as the getters do, so a missing receiver raises the
		// same two messages.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name forceRandomValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index forceRandomValue on a nil value");
			}
		}
		// The new value comes from slot 3, and slot 2 is not read. Lua numbers arrive as double
		// and the cast truncates toward zero, so 7.9 stores 7 and -7.9 stores -7. In an unchecked
		// context, a double outside the int range gives an unspecified result.
		logicBattleStartInfo.forceRandomValue = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_sceneItem(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sceneItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sceneItem on a nil value");
			}
		}
		// Slot 3 is fetched with SceneItem as the expected type and then cast. A null result is
		// stored as is, while an object of another type fails the cast.
		logicBattleStartInfo.sceneItem = (SceneItem)LuaScriptMgr.GetNetObject(L, 3, typeof(SceneItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dungeonItem(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dungeonItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dungeonItem on a nil value");
			}
		}
		// Same conversion as set_sceneItem but with DungeonItem. The previous dungeonItem is
		// simply replaced.
		logicBattleStartInfo.dungeonItem = (DungeonItem)LuaScriptMgr.GetNetObject(L, 3, typeof(DungeonItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_leftPlayerName(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name leftPlayerName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index leftPlayerName on a nil value");
			}
		}
		// The name is replaced by whatever GetString returns for slot 3, with no length or empty
		// check made here.
		logicBattleStartInfo.leftPlayerName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rightPlayerName(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rightPlayerName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rightPlayerName on a nil value");
			}
		}
		// Writes only the right name, so the left name set through set_leftPlayerName is left
		// untouched.
		logicBattleStartInfo.rightPlayerName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_leftForce(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name leftForce");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index leftForce on a nil value");
			}
		}
		// Same truncating conversion as forceRandomValue: 100.6 from Lua stores 100.
		logicBattleStartInfo.leftForce = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rightForce(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rightForce");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rightForce on a nil value");
			}
		}
		// Right-side force, converted with the same int cast as set_leftForce.
		logicBattleStartInfo.rightForce = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isPlayingAutoBattle(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPlayingAutoBattle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPlayingAutoBattle on a nil value");
			}
		}
		// The flag is taken from slot 3 with GetBoolean and stored directly, with no other member
		// changed.
		logicBattleStartInfo.isPlayingAutoBattle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dispatchAutoBattleEnd(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dispatchAutoBattleEnd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dispatchAutoBattleEnd on a nil value");
			}
		}
		// Sets only dispatchAutoBattleEnd. isPlayingAutoBattle is written separately by its own
		// setter.
		logicBattleStartInfo.dispatchAutoBattleEnd = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_leftRelicBuff(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name leftRelicBuff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index leftRelicBuff on a nil value");
			}
		}
		// The field takes the int[] that GetArrayObject returns for slot 3. This replaces the
		// previous array whole rather than merging entries.
		logicBattleStartInfo.leftRelicBuff = LuaScriptMgr.GetArrayObject<int[]>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rightRelicBuff(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rightRelicBuff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rightRelicBuff on a nil value");
			}
		}
		// Replaces the right-side array in the same way. The left-side array is unaffected.
		logicBattleStartInfo.rightRelicBuff = LuaScriptMgr.GetArrayObject<int[]>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_allowDraw(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)luaObject;
		if (logicBattleStartInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name allowDraw");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index allowDraw on a nil value");
			}
		}
		// The value comes from slot 3 with GetBoolean, like the other flag setters.
		logicBattleStartInfo.allowDraw = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLeftStartFighters(IntPtr L)
	{
		// CheckArgsCount counts the receiver, so 1 means no Lua arguments beyond the instance. Any
		// other count is rejected before the instance is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Methods fetch the receiver with GetNetObjectSelf and the type name, unlike properties,
		// which use GetLuaObject and their own nil checks.
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogicBattleStartInfo");
		List<LogicBattleFighterStartInfo> o = logicBattleStartInfo.GetLeftStartFighters();
		// The returned List is pushed with PushObject, the same call used for the other reference
		// results in this class.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRightStartFighters(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogicBattleStartInfo");
		// Same shape as GetLeftStartFighters, but it returns the right side's list.
		List<LogicBattleFighterStartInfo> o = logicBattleStartInfo.GetRightStartFighters();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToJson(IntPtr L)
	{
		// Needs exactly two slots: the instance, then the forceConvertFighter flag, which is
		// passed straight through to ToJson.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogicBattleStartInfo");
		bool forceConvertFighter = LuaScriptMgr.GetBoolean(L, 2);
		JSONObject o = logicBattleStartInfo.ToJson(forceConvertFighter);
		// The JSONObject pushed here is of the type that the two-argument New reads from slot 1.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitStartLifeByMillionPercent(IntPtr L)
	{
		// Needs three slots: the instance, then a left and a right array of ints read with
		// GetArrayNumber<int>. The left array must come first.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LogicBattleStartInfo logicBattleStartInfo = (LogicBattleStartInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogicBattleStartInfo");
		int[] leftMillionPercent = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		int[] rightMillionPercent = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		// The callback returns 0 because this call changes the instance and pushes nothing back to
		// Lua.
		logicBattleStartInfo.InitStartLifeByMillionPercent(leftMillionPercent, rightMillionPercent);
		return 0;
	}
}
