/*
 * Exposes NewTurnTableBaseConfigTable to Lua: Register builds method callbacks plus get/set pairs
 * for the int fields cost, playPoint and freeTimes, and hands both to LuaScriptMgr.RegisterLib
 * under the type's name with TableBase as base type. Each callback reads its arguments from the
 * Lua stack of L, calls the matching C# member and returns how many values it pushed back.
 * Instance calls take the object from slot 1, while Parser and Converter are static and read their
 * single input from slot 1 instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;

public class NewTurnTableBaseConfigTableWrap
{
	/// <summary>
	/// Must run on a state before Lua code uses the name NewTurnTableBaseConfigTable; the Lua name
	/// need not match the callback, as New maps to _CreateNewTurnTableBaseConfigTable.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateNewTurnTableBaseConfigTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField couples a Lua member name with its getter and setter, so reading or
		// assigning cost in Lua runs get_cost or set_cost.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("cost", get_cost, set_cost),
			new LuaField("playPoint", get_playPoint, set_playPoint),
			new LuaField("freeTimes", get_freeTimes, set_freeTimes),
		};

		LuaScriptMgr.RegisterLib(L, "NewTurnTableBaseConfigTable", typeof(NewTurnTableBaseConfigTable), regs, fields, typeof(TableBase));
	}

	/// <summary>
	/// Only a call with no arguments builds an object: lua_gettop gives the number of stack values,
	/// so New(5) has count 1 and reports a Lua error instead. Returning 1 tells Lua one value was
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateNewTurnTableBaseConfigTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			NewTurnTableBaseConfigTable obj = new NewTurnTableBaseConfigTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: NewTurnTableBaseConfigTable.New");
		return 0;
	}

	/// <summary>
	/// Held once so GetClassType pushes the same Type on every call.
	/// </summary>
	static Type classType = typeof(NewTurnTableBaseConfigTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// When slot 1 yields null, the error text tells a Lua table, reported as an unknown member,
	/// apart from any other value, reported as indexing nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewTurnTableBaseConfigTable obj = (NewTurnTableBaseConfigTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cost on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.cost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewTurnTableBaseConfigTable obj = (NewTurnTableBaseConfigTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playPoint");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playPoint on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.playPoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_freeTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewTurnTableBaseConfigTable obj = (NewTurnTableBaseConfigTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name freeTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index freeTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.freeTimes);
		return 1;
	}

	/// <summary>
	/// Setters share the getters' null check but read the new value from slot 3, after the object
	/// in slot 1 and the member name in slot 2, the order Lua uses for assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewTurnTableBaseConfigTable obj = (NewTurnTableBaseConfigTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cost on a nil value");
			}
		}

		// The cast to int drops the fraction toward zero: assigning 2.7 stores 2 and -2.7 stores
		// -2. Nothing is pushed, so the result is 0.
		obj.cost = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewTurnTableBaseConfigTable obj = (NewTurnTableBaseConfigTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playPoint");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playPoint on a nil value");
			}
		}

		obj.playPoint = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_freeTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewTurnTableBaseConfigTable obj = (NewTurnTableBaseConfigTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name freeTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index freeTimes on a nil value");
			}
		}

		obj.freeTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// CheckArgsCount requires exactly one value, the self object fetched from slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		NewTurnTableBaseConfigTable obj = (NewTurnTableBaseConfigTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTableBaseConfigTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewTurnTableBaseConfigTable obj = (NewTurnTableBaseConfigTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTableBaseConfigTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Serialize takes the stream by ref, so arg0 is pushed after the call and Lua receives the
		// stream as the method left it.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewTurnTableBaseConfigTable obj = (NewTurnTableBaseConfigTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTableBaseConfigTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Deserialize fills the existing object and pushes nothing, hence the 0.
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		// No self object here: the stream sits in slot 1 and the resulting dictionary is pushed as
		// one object.
		Dictionary<int, TableBase> o = NewTurnTableBaseConfigTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value rather than a fixed C# type, leaving its
		// interpretation to Converter.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = NewTurnTableBaseConfigTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
