/*
 * Exposes the ProtoDalmaCardRankItem type to Lua through the LuaInterface bridge. Register builds
 * two tables and passes both to LuaScriptMgr.RegisterLib under the name "ProtoDalmaCardRankItem".
 * The first holds callable functions: JSON parsing, a constructor and a type query. The second
 * holds five properties, each pairing a getter and a setter callback. Every callback takes the Lua
 * state pointer, reads its arguments from the Lua stack by index, and returns how many values it
 * pushed back. The setters and ParseFromJSON change the object taken from stack slot 1 and then
 * write it back into that slot.
 */
using System;
using LuaInterface;

public class ProtoDalmaCardRankItemWrap
{
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua scripts call, so "New" here maps to the private
		// _CreateProtoDalmaCardRankItem callback.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("ParseFromJSON", new LuaCSFunction(ProtoDalmaCardRankItemWrap.ParseFromJSON)),
			new LuaMethod("ParseArray", new LuaCSFunction(ProtoDalmaCardRankItemWrap.ParseArray)),
			new LuaMethod("New", new LuaCSFunction(ProtoDalmaCardRankItemWrap._CreateProtoDalmaCardRankItem)),
			new LuaMethod("GetClassType", new LuaCSFunction(ProtoDalmaCardRankItemWrap.GetClassType))
		};
		// Each entry binds one script-visible property name to its getter and setter; renaming the
		// string changes what Lua code must index, not the C# member.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("cost_time", new LuaCSFunction(ProtoDalmaCardRankItemWrap.get_cost_time), new LuaCSFunction(ProtoDalmaCardRankItemWrap.set_cost_time)),
			new LuaField("server_id", new LuaCSFunction(ProtoDalmaCardRankItemWrap.get_server_id), new LuaCSFunction(ProtoDalmaCardRankItemWrap.set_server_id)),
			new LuaField("cid", new LuaCSFunction(ProtoDalmaCardRankItemWrap.get_cid), new LuaCSFunction(ProtoDalmaCardRankItemWrap.set_cid)),
			new LuaField("head_icon_id", new LuaCSFunction(ProtoDalmaCardRankItemWrap.get_head_icon_id), new LuaCSFunction(ProtoDalmaCardRankItemWrap.set_head_icon_id)),
			new LuaField("nick_name", new LuaCSFunction(ProtoDalmaCardRankItemWrap.get_nick_name), new LuaCSFunction(ProtoDalmaCardRankItemWrap.set_nick_name))
		};
		LuaScriptMgr.RegisterLib(L, "ProtoDalmaCardRankItem", typeof(ProtoDalmaCardRankItem), methods, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateProtoDalmaCardRankItem(IntPtr L)
	{
		// New accepts no arguments, and CheckArgsCount with 0 rejects calls that pass any; one
		// value, the fresh instance, is pushed, hence return 1.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScriptMgr.PushValue(L, new ProtoDalmaCardRankItem());
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type held in classType rather than calling typeof on each call; the
		// one pushed value gives return 1.
		LuaScriptMgr.Push(L, ProtoDalmaCardRankItemWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cost_time(IntPtr L)
	{
		// Getters find the target object at stack slot 1. If it does not resolve to a C# object,
		// the message depends on the slot's Lua type: a plain table gets "unknown member name",
		// anything else, such as nil, gets "attempt to index ... on a nil value".
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cost_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cost_time on a nil value");
			}
		}
		ProtoDalmaCardRankItem protoDalmaCardRankItem = (ProtoDalmaCardRankItem)luaObject;
		// Pushes the int field; returning 1 tells Lua that one result is on the stack.
		LuaScriptMgr.Push(L, protoDalmaCardRankItem.cost_time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_server_id(IntPtr L)
	{
		// Same lookup and error pattern as get_cost_time, differing only in the field name used in
		// messages and pushed.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name server_id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index server_id on a nil value");
			}
		}
		ProtoDalmaCardRankItem protoDalmaCardRankItem = (ProtoDalmaCardRankItem)luaObject;
		LuaScriptMgr.Push(L, protoDalmaCardRankItem.server_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cid(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cid on a nil value");
			}
		}
		ProtoDalmaCardRankItem protoDalmaCardRankItem = (ProtoDalmaCardRankItem)luaObject;
		LuaScriptMgr.Push(L, protoDalmaCardRankItem.cid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_head_icon_id(IntPtr L)
	{
		// Same pattern again, for head_icon_id.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name head_icon_id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index head_icon_id on a nil value");
			}
		}
		ProtoDalmaCardRankItem protoDalmaCardRankItem = (ProtoDalmaCardRankItem)luaObject;
		LuaScriptMgr.Push(L, protoDalmaCardRankItem.head_icon_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_nick_name(IntPtr L)
	{
		// Same pattern; here the pushed value is the string field nick_name.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name nick_name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index nick_name on a nil value");
			}
		}
		ProtoDalmaCardRankItem protoDalmaCardRankItem = (ProtoDalmaCardRankItem)luaObject;
		LuaScriptMgr.Push(L, protoDalmaCardRankItem.nick_name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cost_time(IntPtr L)
	{
		// Setters take the object from slot 1 and the new value from slot 3; slot 2 is never read.
		// The null check and error messages match the getters.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cost_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cost_time on a nil value");
			}
		}
		ProtoDalmaCardRankItem protoDalmaCardRankItem = (ProtoDalmaCardRankItem)luaObject;
		// GetNumber returns a double, and the (int) cast truncates toward zero, so assigning 12.9
		// from Lua stores 12 and -3.7 stores -3.
		protoDalmaCardRankItem.cost_time = (int)LuaScriptMgr.GetNumber(L, 3);
		// Stores the updated object back into slot 1. The setter pushes nothing, so it returns 0.
		LuaScriptMgr.SetValueObject(L, 1, protoDalmaCardRankItem);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_server_id(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name server_id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index server_id on a nil value");
			}
		}
		ProtoDalmaCardRankItem protoDalmaCardRankItem = (ProtoDalmaCardRankItem)luaObject;
		// Same truncating conversion as cost_time: 7.5 becomes 7.
		protoDalmaCardRankItem.server_id = (int)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, protoDalmaCardRankItem);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cid(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cid on a nil value");
			}
		}
		ProtoDalmaCardRankItem protoDalmaCardRankItem = (ProtoDalmaCardRankItem)luaObject;
		protoDalmaCardRankItem.cid = (int)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, protoDalmaCardRankItem);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_head_icon_id(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name head_icon_id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index head_icon_id on a nil value");
			}
		}
		ProtoDalmaCardRankItem protoDalmaCardRankItem = (ProtoDalmaCardRankItem)luaObject;
		// Same truncating conversion as the other integer setters.
		protoDalmaCardRankItem.head_icon_id = (int)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, protoDalmaCardRankItem);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_nick_name(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name nick_name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index nick_name on a nil value");
			}
		}
		ProtoDalmaCardRankItem protoDalmaCardRankItem = (ProtoDalmaCardRankItem)luaObject;
		// nick_name is the only string property, so it is read with GetString instead of going
		// through a number conversion and cast.
		protoDalmaCardRankItem.nick_name = LuaScriptMgr.GetString(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, protoDalmaCardRankItem);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ParseFromJSON(IntPtr L)
	{
		// Exactly two arguments are required: the item as self in slot 1 and a JSONObject in slot
		// 2. This matches Lua's colon call form item:ParseFromJSON(json).
		LuaScriptMgr.CheckArgsCount(L, 2);
		ProtoDalmaCardRankItem protoDalmaCardRankItem = (ProtoDalmaCardRankItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "ProtoDalmaCardRankItem");
		JSONObject json = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		// Fills the item's fields in place from the JSON via the C# method; the next line stores
		// the changed item back into slot 1, and nothing is returned to Lua.
		protoDalmaCardRankItem.ParseFromJSON(json);
		LuaScriptMgr.SetValueObject(L, 1, protoDalmaCardRankItem);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ParseArray(IntPtr L)
	{
		// Unlike ParseFromJSON, this takes no self: its single argument is the JSONObject to
		// parse. The resulting C# array is pushed as one Lua value, hence return 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject arr = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		ProtoDalmaCardRankItem[] arrRet = ProtoDalmaCardRankItem.ParseArray(arr);
		LuaScriptMgr.PushArray(L, arrRet);
		return 1;
	}

	/// <summary>
	/// Cached Type pushed by GetClassType and passed to RegisterLib alongside the method and field
	/// tables.
	/// </summary>
	private static Type classType = typeof(ProtoDalmaCardRankItem);
}
