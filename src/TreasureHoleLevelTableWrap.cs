/*
 * Exposes TreasureHoleLevelTable to Lua in the same shape as the activity wrapper. Register passes
 * seven methods and six read-only fields to LuaScriptMgr.RegisterLib, with TableBase as the base
 * type. Instance callbacks take their receiver from stack index 1, while the static ones (Parser,
 * Converter) start their arguments there, and each returns the count of values it pushed. Four
 * getters push through the typed Push call, while FinalAward and LuckyAward go through PushObject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Profiling;
using LuaInterface;

public class TreasureHoleLevelTableWrap
{
	/// <summary>
	/// Binds the Lua name "TreasureHoleLevelTable" to this class and its callbacks. Scripts can
	/// only call New, Parser and the rest after this has run on their state.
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
			new LuaMethod("New", _CreateTreasureHoleLevelTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every setter is null, so these six values are read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Groupid", get_Groupid, null),
			new LuaField("Level", get_Level, null),
			new LuaField("CreditsUpperLimit", get_CreditsUpperLimit, null),
			new LuaField("LuckyPlayers", get_LuckyPlayers, null),
			new LuaField("FinalAward", get_FinalAward, null),
			new LuaField("LuckyAward", get_LuckyAward, null),
		};

		LuaScriptMgr.RegisterLib(L, "TreasureHoleLevelTable", typeof(TreasureHoleLevelTable), regs, fields, typeof(TableBase));
	}

	/// <summary>
	/// Accepts zero arguments only. Count 0 builds and pushes a new TreasureHoleLevelTable; any
	/// other count raises a Lua error naming TreasureHoleLevelTable.New.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTreasureHoleLevelTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			TreasureHoleLevelTable obj = new TreasureHoleLevelTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TreasureHoleLevelTable.New");
		}

		return 0;
	}

	/// <summary>
	/// Returns the cached Type object as a single result, regardless of any arguments on the stack.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Uses the same receiver check and error choice as every getter in this class. A null receiver
	/// that is a Lua table yields "unknown member name"; any other value yields the nil-index
	/// message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Groupid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleLevelTable obj = (TreasureHoleLevelTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Groupid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Groupid on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Groupid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleLevelTable obj = (TreasureHoleLevelTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CreditsUpperLimit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleLevelTable obj = (TreasureHoleLevelTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CreditsUpperLimit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CreditsUpperLimit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CreditsUpperLimit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LuckyPlayers(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleLevelTable obj = (TreasureHoleLevelTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuckyPlayers");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuckyPlayers on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LuckyPlayers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FinalAward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleLevelTable obj = (TreasureHoleLevelTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FinalAward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FinalAward on a nil value");
			}
		}

		// Unlike the four getters above, this member is pushed with PushObject instead of a typed
		// Push overload.
		LuaScriptMgr.PushObject(L, obj.FinalAward);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LuckyAward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleLevelTable obj = (TreasureHoleLevelTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuckyAward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuckyAward on a nil value");
			}
		}

		// Also pushed with PushObject, matching FinalAward.
		LuaScriptMgr.PushObject(L, obj.LuckyAward);
		return 1;
	}

	/// <summary>
	/// Checks that only the receiver was passed, then calls the instance Dispose; 0 results go back
	/// to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TreasureHoleLevelTable obj = (TreasureHoleLevelTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasureHoleLevelTable");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Needs two arguments, the receiver and a Stream. The stream travels by ref and is pushed back
	/// afterwards as the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TreasureHoleLevelTable obj = (TreasureHoleLevelTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasureHoleLevelTable");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	/// <summary>
	/// Loads the receiver's values in place from the Stream at index 2 and returns no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TreasureHoleLevelTable obj = (TreasureHoleLevelTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasureHoleLevelTable");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		obj.Deserialize(arg0);
		return 0;
	}

	/// <summary>
	/// Builds the whole row dictionary from one Stream with no receiver, pushing the
	/// Dictionary&lt;int, TableBase&gt; as one object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(Stream));
		Dictionary<int, TableBase> o = TreasureHoleLevelTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Accepts any Lua value at index 1 and passes it unchanged to the static Converter, whose
	/// dictionary becomes the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = TreasureHoleLevelTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	/// <summary>
	/// Shared by all GetClassType calls for this wrapper.
	/// </summary>
	static Type classType = typeof(TreasureHoleLevelTable);
}
