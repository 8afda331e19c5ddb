/*
 * Lets Lua scripts create and inspect KeyValuePair<int, VipChargeTable> values. Register gives
 * LuaScriptMgr.RegisterLib four callable methods, the read-only Key and Value fields, and
 * VipChargeTable's type. All callbacks take their inputs by stack position, with the pair always
 * at index 1. Each pushes its results and returns their count to Lua. Bad input is reported with
 * luaL_error.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class KeyValuePair_int_VipChargeTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ToString", new LuaCSFunction(KeyValuePair_int_VipChargeTableWrap.ToString)),
			new LuaMethod("New", new LuaCSFunction(KeyValuePair_int_VipChargeTableWrap._CreateKeyValuePair_int_VipChargeTable)),
			new LuaMethod("GetClassType", new LuaCSFunction(KeyValuePair_int_VipChargeTableWrap.GetClassType)),
			new LuaMethod("__tostring", new LuaCSFunction(KeyValuePair_int_VipChargeTableWrap.Lua_ToString))
		};
		// Each field has a getter and a null setter, so Key and Value are readable from Lua but
		// not writable.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Key", new LuaCSFunction(KeyValuePair_int_VipChargeTableWrap.get_Key), null),
			new LuaField("Value", new LuaCSFunction(KeyValuePair_int_VipChargeTableWrap.get_Value), null)
		};
		LuaScriptMgr.RegisterLib(L, "KeyValuePair_int_VipChargeTable", typeof(KeyValuePair<int, VipChargeTable>), regs, fields, typeof(VipChargeTable));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateKeyValuePair_int_VipChargeTable(IntPtr L)
	{
		// The argument count selects the overload. New(7, charge) yields the pair (7, charge), and
		// New() yields the default pair whose key is 0 and whose value is null. Every other count
		// raises an error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 2)
		{
			// The Lua number is cast to int, truncating any fraction: 7.9 becomes 7.
			int key = (int)LuaScriptMgr.GetNumber(L, 1);
			VipChargeTable value = (VipChargeTable)LuaScriptMgr.GetNetObject(L, 2, typeof(VipChargeTable));
			KeyValuePair<int, VipChargeTable> var = new KeyValuePair<int, VipChargeTable>(key, value);
			LuaScriptMgr.PushValue(L, var);
			return 1;
		}
		if (count == 0)
		{
			LuaScriptMgr.PushValue(L, default(KeyValuePair<int, VipChargeTable>));
			return 1;
		}
		// luaL_error does not return in standard Lua; the return 0 below exists for the C# method.
		LuaDLL.luaL_error(L, "invalid arguments to method: KeyValuePair<int,VipChargeTable>.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, KeyValuePair_int_VipChargeTableWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Key(IntPtr L)
	{
		// With no .NET object behind slot 1, the message depends on the Lua type. A non-table such
		// as nil gives an index-on-nil error, and a plain table gives an unknown-member error.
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
		// The unboxing cast succeeds only when slot 1 holds exactly a KeyValuePair<int,
		// VipChargeTable>.
		KeyValuePair<int, VipChargeTable> keyValuePair = (KeyValuePair<int, VipChargeTable>)luaObject;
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
		KeyValuePair<int, VipChargeTable> keyValuePair = (KeyValuePair<int, VipChargeTable>)luaObject;
		// The VipChargeTable reference is pushed with PushObject as a .NET object, unlike the
		// numeric key in get_Key.
		LuaScriptMgr.PushObject(L, keyValuePair.Value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// When slot 1 is not a wrapped object, as with the library table, the fixed name string is
		// returned instead.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject != null)
		{
			LuaScriptMgr.Push(L, luaObject.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: KeyValuePair_int_VipChargeTable");
		}
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		// Exactly one argument, the pair, is required. KeyValuePair.ToString produces "[key,
		// value]", e.g. "[7, ...]".
		LuaScriptMgr.CheckArgsCount(L, 1);
		KeyValuePair<int, VipChargeTable> keyValuePair = (KeyValuePair<int, VipChargeTable>)LuaScriptMgr.GetNetObjectSelf(L, 1, "KeyValuePair<int,VipChargeTable>");
		string s = keyValuePair.ToString();
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	/// <summary>
	/// Pushed to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(KeyValuePair<int, VipChargeTable>);
}
