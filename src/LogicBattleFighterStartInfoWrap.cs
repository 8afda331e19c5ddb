/*
 * Exposes LogicBattleFighterStartInfo to Lua through LuaInterface. Register builds a table of
 * method callbacks and a table of field getter/setter callbacks and hands both to
 * LuaScriptMgr.RegisterLib under the name "LogicBattleFighterStartInfo". Each callback receives
 * the Lua state L, reads its arguments from the Lua stack by index, and pushes results back. The
 * int it returns tells Lua how many values were pushed. Register must run on a state before Lua
 * code there can call New or touch the fields.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class LogicBattleFighterStartInfoWrap
{
	public static void Register(IntPtr L)
	{
		// Lua-visible names map to the static callbacks below; Lua's "New" is served by
		// _CreateLogicBattleFighterStartInfo.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ToJson", ToJson),
			new LuaMethod("ListToJson", ListToJson),
			new LuaMethod("ListFromJson", ListFromJson),
			new LuaMethod("New", _CreateLogicBattleFighterStartInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field here has both a getter and a setter, so all four are readable and writable
		// from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("actor", get_actor, set_actor),
			new LuaField("isCaptain", get_isCaptain, set_isCaptain),
			new LuaField("startLife", get_startLife, set_startLife),
			new LuaField("wave", get_wave, set_wave),
		};

		LuaScriptMgr.RegisterLib(L, "LogicBattleFighterStartInfo", typeof(LogicBattleFighterStartInfo), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLogicBattleFighterStartInfo(IntPtr L)
	{
		// Number of arguments Lua passed, used to pick the constructor overload.
		int count = LuaDLL.lua_gettop(L);

		// Overloads are chosen by type with exactly one argument, and JSONObject is tested before
		// PlayerActor. New(json) builds from JSON and New(actor) wraps an actor. New() or a
		// two-argument call falls through to the error.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject)))
		{
			JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
			LogicBattleFighterStartInfo o = new LogicBattleFighterStartInfo(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(PlayerActor)))
		{
			PlayerActor arg0 = (PlayerActor)LuaScriptMgr.GetNetObject(L, 1, typeof(PlayerActor));
			LogicBattleFighterStartInfo o = new LogicBattleFighterStartInfo(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Raised when no overload matched, so a Lua caller gets an error naming the method instead
		// of a nil result.
		LuaDLL.luaL_error(L, "invalid arguments to method: LogicBattleFighterStartInfo.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type from classType, so Lua can compare or inspect the C# type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_actor(IntPtr L)
	{
		// The getters and setters all take the instance from stack slot 1.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleFighterStartInfo obj = (LogicBattleFighterStartInfo)o;
		
		// On a null instance, the message depends on the Lua type in slot 1. A table gets "unknown
		// member name", and anything else gets "attempt to index ... on a nil value".
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name actor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index actor on a nil value");
			}
		}

		// actor is a reference type, so it goes through PushObject, while the other getters use
		// Push.
		LuaScriptMgr.PushObject(L, obj.actor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isCaptain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleFighterStartInfo obj = (LogicBattleFighterStartInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isCaptain");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isCaptain on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isCaptain);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_startLife(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleFighterStartInfo obj = (LogicBattleFighterStartInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name startLife");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index startLife on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.startLife);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_wave(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleFighterStartInfo obj = (LogicBattleFighterStartInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name wave");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index wave on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.wave);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_actor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleFighterStartInfo obj = (LogicBattleFighterStartInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name actor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index actor on a nil value");
			}
		}

		// Setters read the new value from slot 3 and leave slot 2 unread. The value is fetched as
		// a PlayerActor.
		obj.actor = (PlayerActor)LuaScriptMgr.GetNetObject(L, 3, typeof(PlayerActor));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isCaptain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleFighterStartInfo obj = (LogicBattleFighterStartInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isCaptain");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isCaptain on a nil value");
			}
		}

		// Slot 3 is read as a Lua boolean.
		obj.isCaptain = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_startLife(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleFighterStartInfo obj = (LogicBattleFighterStartInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name startLife");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index startLife on a nil value");
			}
		}

		// The number from Lua is cast to int, which drops any fraction, so 2.9 becomes 2.
		obj.startLife = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_wave(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LogicBattleFighterStartInfo obj = (LogicBattleFighterStartInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name wave");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index wave on a nil value");
			}
		}

		// Same truncating cast as startLife, so a wave of 1.5 is stored as 1.
		obj.wave = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToJson(IntPtr L)
	{
		// Requires exactly one argument, the instance itself. GetNetObjectSelf uses the class name
		// when it reports a wrong self argument.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LogicBattleFighterStartInfo obj = (LogicBattleFighterStartInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogicBattleFighterStartInfo");
		// Serialization happens in LogicBattleFighterStartInfo.ToJson, and the resulting
		// JSONObject is returned to Lua as a C# object.
		JSONObject o = obj.ToJson();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ListToJson(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The argument must be a C# List<LogicBattleFighterStartInfo> passed from Lua, not a Lua
		// table of instances.
		List<LogicBattleFighterStartInfo> arg0 = (List<LogicBattleFighterStartInfo>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<LogicBattleFighterStartInfo>));
		JSONObject o = LogicBattleFighterStartInfo.ListToJson(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ListFromJson(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		// The reverse of ListToJson: a JSONObject comes in and a C# list of instances goes back to
		// Lua.
		List<LogicBattleFighterStartInfo> o = LogicBattleFighterStartInfo.ListFromJson(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Cached once for GetClassType, so each call reuses the same Type object.
	/// </summary>
	static Type classType = typeof(LogicBattleFighterStartInfo);
}
