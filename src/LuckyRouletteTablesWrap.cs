/*
 * Exposes the LuckyRouletteTables class to Lua scripts through the LuaInterface binding layer.
 * Register builds a list of callable methods and a list of three property accessors, then hands
 * both to LuaScriptMgr under the Lua name LuckyRouletteTables, with TableBase given as the base
 * type. Each callback reads its arguments from the Lua stack at L, calls the managed object or
 * static method, pushes any result back, and returns how many values it pushed. Property accessors
 * take the object from stack slot 1, and setters read the new value from slot 3.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;

public class LuckyRouletteTablesWrap
{
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua scripts call; New is bound to the zero-argument
		// constructor wrapper below.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateLuckyRouletteTables),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter, and each setter casts the incoming Lua number
		// to int.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("GoCost", get_GoCost, set_GoCost),
			new LuaField("StartTimes", get_StartTimes, set_StartTimes),
			new LuaField("EndTimes", get_EndTimes, set_EndTimes),
		};

		LuaScriptMgr.RegisterLib(L, "LuckyRouletteTables", typeof(LuckyRouletteTables), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuckyRouletteTables(IntPtr L)
	{
		// lua_gettop returns the argument count, so an object is built only when New is called
		// with no arguments.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LuckyRouletteTables obj = new LuckyRouletteTables();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 below is
			// only a formal fallback.
			LuaDLL.luaL_error(L, "invalid arguments to method: LuckyRouletteTables.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Cached Type object that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(LuckyRouletteTables);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoCost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuckyRouletteTables obj = (LuckyRouletteTables)o;

		// A null object gets a different message depending on whether slot 1 held a plain Lua
		// table or something else, such as nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoCost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoCost on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GoCost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuckyRouletteTables obj = (LuckyRouletteTables)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StartTimes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuckyRouletteTables obj = (LuckyRouletteTables)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EndTimes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GoCost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuckyRouletteTables obj = (LuckyRouletteTables)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoCost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoCost on a nil value");
			}
		}

		// The value sits in slot 3 because slots 1 and 2 hold the object and the key. The cast
		// truncates toward zero, so 2.9 becomes 2.
		obj.GoCost = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuckyRouletteTables obj = (LuckyRouletteTables)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTimes on a nil value");
			}
		}

		obj.StartTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EndTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuckyRouletteTables obj = (LuckyRouletteTables)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndTimes on a nil value");
			}
		}

		obj.EndTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Exactly one argument, the object itself, is required; GetNetObjectSelf fetches it from
		// slot 1.
		LuckyRouletteTables obj = (LuckyRouletteTables)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuckyRouletteTables");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuckyRouletteTables obj = (LuckyRouletteTables)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuckyRouletteTables");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// The stream is passed by ref, so Serialize may replace it, and the stream left in arg0
		// afterward is the one pushed back to Lua.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuckyRouletteTables obj = (LuckyRouletteTables)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuckyRouletteTables");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// Nothing is pushed; the results stay on obj.
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(Stream));
		// Parser is static, so there is no self argument and the stream sits in slot 1. The
		// resulting int-keyed dictionary is pushed to Lua as a managed object.
		Dictionary<int, TableBase> o = LuckyRouletteTables.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value in slot 1 with no type check, and
		// LuckyRouletteTables.Converter receives it as a plain object.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = LuckyRouletteTables.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
