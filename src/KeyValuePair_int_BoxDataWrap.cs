/*
 * Lets Lua scripts create and read KeyValuePair<int, BoxData> values. Register passes the callable
 * methods and two read-only fields, Key and Value, to LuaScriptMgr.RegisterLib together with
 * BoxData's type. Each field has a null setter slot. Every callback reads its arguments by stack
 * position, with the pair itself at index 1. Each pushes its result and returns the number of
 * values pushed.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class KeyValuePair_int_BoxDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ToString", new LuaCSFunction(KeyValuePair_int_BoxDataWrap.ToString)),
			new LuaMethod("New", new LuaCSFunction(KeyValuePair_int_BoxDataWrap._CreateKeyValuePair_int_BoxData)),
			new LuaMethod("GetClassType", new LuaCSFunction(KeyValuePair_int_BoxDataWrap.GetClassType)),
			new LuaMethod("__tostring", new LuaCSFunction(KeyValuePair_int_BoxDataWrap.Lua_ToString))
		};
		// The null third argument leaves Key and Value without setters, so Lua can read them but
		// not assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Key", new LuaCSFunction(KeyValuePair_int_BoxDataWrap.get_Key), null),
			new LuaField("Value", new LuaCSFunction(KeyValuePair_int_BoxDataWrap.get_Value), null)
		};
		LuaScriptMgr.RegisterLib(L, "KeyValuePair_int_BoxData", typeof(KeyValuePair<int, BoxData>), regs, fields, typeof(BoxData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateKeyValuePair_int_BoxData(IntPtr L)
	{
		// lua_gettop is the argument count. New(5, box) builds the pair (5, box), New() yields the
		// default pair with key 0 and a null value, and any other count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 2)
		{
			// The Lua number is truncated toward zero to form the int key.
			int key = (int)LuaScriptMgr.GetNumber(L, 1);
			BoxData value = (BoxData)LuaScriptMgr.GetNetObject(L, 2, typeof(BoxData));
			KeyValuePair<int, BoxData> var = new KeyValuePair<int, BoxData>(key, value);
			LuaScriptMgr.PushValue(L, var);
			return 1;
		}
		if (count == 0)
		{
			LuaScriptMgr.PushValue(L, default(KeyValuePair<int, BoxData>));
			return 1;
		}
		// In standard Lua, luaL_error does not return; the return statement only completes the C#
		// method.
		LuaDLL.luaL_error(L, "invalid arguments to method: KeyValuePair<int,BoxData>.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, KeyValuePair_int_BoxDataWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Key(IntPtr L)
	{
		// GetLuaObject maps stack slot 1 to its .NET object. When none is found, a non-table such
		// as nil reports an index-on-nil error, while a plain Lua table reports an unknown member.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Key on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Key");
			}
		}
		// An unboxing cast, so slot 1 must hold exactly a KeyValuePair<int, BoxData>.
		KeyValuePair<int, BoxData> keyValuePair = (KeyValuePair<int, BoxData>)luaObject;
		LuaScriptMgr.Push(L, keyValuePair.Key);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Value(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "attempt to index Value on a nil value");
			}
			else
			{
				LuaDLL.luaL_error(L, "unknown member name Value");
			}
		}
		KeyValuePair<int, BoxData> keyValuePair = (KeyValuePair<int, BoxData>)luaObject;
		// The key is pushed as a plain number, but the BoxData value goes through PushObject so
		// Lua receives a wrapped .NET object.
		LuaScriptMgr.PushObject(L, keyValuePair.Value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// The fallback string is used when slot 1 is not a wrapped object, for example the library
		// table itself.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject != null)
		{
			LuaScriptMgr.Push(L, luaObject.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: KeyValuePair_int_BoxData");
		}
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Exactly one argument, the pair, is accepted. KeyValuePair.ToString formats it as "[key,
		// value]", e.g. "[5, ...]".
		KeyValuePair<int, BoxData> keyValuePair = (KeyValuePair<int, BoxData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "KeyValuePair<int,BoxData>");
		string s = keyValuePair.ToString();
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	/// <summary>
	/// Returned to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(KeyValuePair<int, BoxData>);
}
