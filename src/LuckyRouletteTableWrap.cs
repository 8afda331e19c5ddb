/*
 * Makes LuckyRouletteTable available to Lua as a class registered with TableBase as its base type.
 * Register pairs two int properties with getter and setter callbacks and lists the callable
 * functions. These include the static Parser and Converter, which take no object. Property
 * callbacks find the object at stack index 1 and raise a Lua error naming the member when it is
 * missing. Instance methods fetch self at index 1 through GetNetObjectSelf, while Serialize,
 * Parser and Converter push their results back onto the stack.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using System.IO;

public class LuckyRouletteTableWrap
{
	private static Type classType = typeof(LuckyRouletteTable);

	public static void Register(IntPtr L)
	{
		// Both properties get a getter and a setter, so Lua can read and assign MaxWish and
		// RefreshCost.
		LuaField[] fs = new LuaField[]
		{
			new LuaField("MaxWish", get_MaxWish, set_MaxWish),
			new LuaField("RefreshCost", get_RefreshCost, set_RefreshCost),
		};

		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateLuckyRouletteTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaScriptMgr.RegisterLib(L, "LuckyRouletteTable", typeof(LuckyRouletteTable), regs, fs, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuckyRouletteTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds a table; New with any argument, including a
		// colon-style self, raises an error.
		if (count == 0)
		{
			LuckyRouletteTable obj = new LuckyRouletteTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LuckyRouletteTable.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxWish(IntPtr L)
	{
		// Index 1 holds the value the property was accessed on; a null result from the lookup
		// leads into the error branch below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuckyRouletteTable obj = (LuckyRouletteTable)o;

		if (obj == null)
		{
			// A Lua table here gets the unknown-member message, while any other value, such as
			// nil, gets the nil-index message.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxWish");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxWish on a nil value");
			}
		}

		// Pushes the int as a Lua number and reports one result.
		LuaScriptMgr.Push(L, obj.MaxWish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefreshCost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuckyRouletteTable obj = (LuckyRouletteTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RefreshCost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RefreshCost on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.RefreshCost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxWish(IntPtr L)
	{
		// Setters repeat the getters' null check before assigning.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuckyRouletteTable obj = (LuckyRouletteTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxWish");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxWish on a nil value");
			}
		}

		// A Lua assignment passes object, key and value, so the new value sits at index 3; the
		// cast truncates toward zero, so 4.7 stores 4 and -1.5 stores -1.
		obj.MaxWish = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RefreshCost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuckyRouletteTable obj = (LuckyRouletteTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RefreshCost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RefreshCost on a nil value");
			}
		}

		// Same truncation as MaxWish; no range check is made here, so zero or negative values are
		// stored as given.
		obj.RefreshCost = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuckyRouletteTable obj = (LuckyRouletteTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuckyRouletteTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		// Two slots: self at 1 and the stream at 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuckyRouletteTable obj = (LuckyRouletteTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuckyRouletteTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Serialize takes the stream by ref, so the value pushed next is whatever the call left in
		// arg0, which may be a different stream from the one Lua passed in.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuckyRouletteTable obj = (LuckyRouletteTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuckyRouletteTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		// No value is pushed back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		// Parser is static, so the stream is the only argument and sits at index 1 instead of
		// after a self object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		Dictionary<System.Int32,TableBase> o = LuckyRouletteTable.Parser(arg0);
		// The dictionary goes through PushObject like any other C# object instead of being built
		// into a Lua table here.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject reads the argument without requiring a type, unlike the typed GetNetObject
		// calls above.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<System.Int32,TableBase> o = LuckyRouletteTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
