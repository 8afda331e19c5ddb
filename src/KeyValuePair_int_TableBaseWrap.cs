/*
 * Lets Lua scripts create and read KeyValuePair<int, TableBase> values. Register hands its method
 * list and the read-only Key and Value fields to LuaScriptMgr.RegisterLib along with TableBase's
 * type. Each callback reads its arguments from fixed stack positions, with the pair at index 1,
 * pushes its result and returns how many values it pushed. Errors are raised through luaL_error
 * instead of C# exceptions.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class KeyValuePair_int_TableBaseWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ToString", new LuaCSFunction(KeyValuePair_int_TableBaseWrap.ToString)),
			new LuaMethod("New", new LuaCSFunction(KeyValuePair_int_TableBaseWrap._CreateKeyValuePair_int_TableBase)),
			new LuaMethod("GetClassType", new LuaCSFunction(KeyValuePair_int_TableBaseWrap.GetClassType)),
			new LuaMethod("__tostring", new LuaCSFunction(KeyValuePair_int_TableBaseWrap.Lua_ToString))
		};
		// The setter slots are null, so scripts may read Key and Value but cannot assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Key", new LuaCSFunction(KeyValuePair_int_TableBaseWrap.get_Key), null),
			new LuaField("Value", new LuaCSFunction(KeyValuePair_int_TableBaseWrap.get_Value), null)
		};
		LuaScriptMgr.RegisterLib(L, "KeyValuePair_int_TableBase", typeof(KeyValuePair<int, TableBase>), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateKeyValuePair_int_TableBase(IntPtr L)
	{
		// Only two shapes are accepted. New(3, row) builds the pair (3, row), and New() pushes the
		// default pair with key 0 and a null value. One or three arguments fall through to the Lua
		// error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 2)
		{
			// The double from Lua is truncated to an int, so 3.7 becomes 3.
			int key = (int)LuaScriptMgr.GetNumber(L, 1);
			TableBase value = (TableBase)LuaScriptMgr.GetNetObject(L, 2, typeof(TableBase));
			KeyValuePair<int, TableBase> var = new KeyValuePair<int, TableBase>(key, value);
			LuaScriptMgr.PushValue(L, var);
			return 1;
		}
		if (count == 0)
		{
			LuaScriptMgr.PushValue(L, default(KeyValuePair<int, TableBase>));
			return 1;
		}
		// In standard Lua, luaL_error does not return, so the following return only completes the
		// C# signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: KeyValuePair<int,TableBase>.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, KeyValuePair_int_TableBaseWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Key(IntPtr L)
	{
		// A null result means slot 1 is not a wrapped .NET object. The Lua type then picks the
		// message: nil and other non-tables report indexing a nil value, while a Lua table reports
		// an unknown member.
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
		// Unboxing requires slot 1 to hold exactly a KeyValuePair<int, TableBase>.
		KeyValuePair<int, TableBase> keyValuePair = (KeyValuePair<int, TableBase>)luaObject;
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
		KeyValuePair<int, TableBase> keyValuePair = (KeyValuePair<int, TableBase>)luaObject;
		// The value goes through PushObject as a .NET reference, while the key above was pushed as
		// a number.
		LuaScriptMgr.PushObject(L, keyValuePair.Value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// A non-wrapped argument, such as the library table, gets the fixed descriptive string
		// instead.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject != null)
		{
			LuaScriptMgr.Push(L, luaObject.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: KeyValuePair_int_TableBase");
		}
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		// Requires exactly one argument. KeyValuePair.ToString renders the pair as "[key, value]",
		// for instance "[3, ...]".
		LuaScriptMgr.CheckArgsCount(L, 1);
		KeyValuePair<int, TableBase> keyValuePair = (KeyValuePair<int, TableBase>)LuaScriptMgr.GetNetObjectSelf(L, 1, "KeyValuePair<int,TableBase>");
		string s = keyValuePair.ToString();
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	/// <summary>
	/// The Type object GetClassType pushes to Lua.
	/// </summary>
	private static Type classType = typeof(KeyValuePair<int, TableBase>);
}
