/*
 * Exposes NewTurnTableRankRewardTable to Lua scripts through LuaInterface. Register builds
 * name-to-callback tables and hands them to LuaScriptMgr.RegisterLib with TableBase as the base
 * type. Every callback follows the Lua C-function contract: it reads its arguments from the Lua
 * stack (index 1 is the instance for member calls), calls the matching C# member, pushes the
 * result, and returns how many values it pushed. Parser, Converter and New take no instance, and
 * GetClassType ignores the stack.
 */
using System;
using LuaInterface;

public class NewTurnTableRankRewardTableWrap
{
	/// <summary>
	/// Each static field caches one delegate, created on the first Register call. Later calls reuse
	/// the same instance, and the static field keeps it reachable for as long as the type is
	/// loaded.
	/// </summary>
	private static LuaCSFunction mtc;
	private static LuaCSFunction mtd;
	private static LuaCSFunction mte;
	private static LuaCSFunction mtf;
	private static LuaCSFunction mtg;
	private static LuaCSFunction mth;
	private static LuaCSFunction mti;
	private static LuaCSFunction mtj;
	private static LuaCSFunction mtk;
	private static LuaCSFunction mtl;
	private static LuaCSFunction mtm;
	private static LuaCSFunction mtn;
	private static LuaCSFunction mto;

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetRewardByIndex", mtc ?? (mtc = new LuaCSFunction(GetRewardByIndex))),
			new LuaMethod("GetRewardByDoubleIndex", mtd ?? (mtd = new LuaCSFunction(GetRewardByDoubleIndex))),
			new LuaMethod("GetRewardLengthByIndex", mte ?? (mte = new LuaCSFunction(GetRewardLengthByIndex))),
			new LuaMethod("GetRankRangeByDoubleIndex", mtf ?? (mtf = new LuaCSFunction(GetRankRangeByDoubleIndex))),
			new LuaMethod("GetLengthByIndex", mtg ?? (mtg = new LuaCSFunction(GetLengthByIndex))),
			new LuaMethod("Dispose", mth ?? (mth = new LuaCSFunction(Dispose))),
			new LuaMethod("Serialize", mti ?? (mti = new LuaCSFunction(Serialize))),
			new LuaMethod("Deserialize", mtj ?? (mtj = new LuaCSFunction(Deserialize))),
			new LuaMethod("Parser", mtk ?? (mtk = new LuaCSFunction(Parser))),
			new LuaMethod("Converter", mtl ?? (mtl = new LuaCSFunction(Converter))),
			new LuaMethod("New", mtm ?? (mtm = new LuaCSFunction(_CreateNewTurnTableRankRewardTable))),
			new LuaMethod("GetClassType", mtn ?? (mtn = new LuaCSFunction(GetClassType))),
		};

		// The setter is null, so RechargeRewardList can only be read from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("RechargeRewardList", mto ?? (mto = new LuaCSFunction(get_RechargeRewardList)), null),
		};

		// Passing typeof(TableBase) as the base type links this library to the TableBase
		// registration.
		LuaScriptMgr.RegisterLib(L, "NewTurnTableRankRewardTable", typeof(NewTurnTableRankRewardTable), methods, fields, typeof(TableBase));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateNewTurnTableRankRewardTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an instance; any argument count other than zero is
		// reported as an error.
		if (count == 0)
		{
			NewTurnTableRankRewardTable obj = new NewTurnTableRankRewardTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: NewTurnTableRankRewardTable.New");
		}

		// Zero tells Lua that nothing was pushed.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type object held in classType, not an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RechargeRewardList(IntPtr L)
	{
		// Slot 1 holds the receiver of the field access; a failed cast leaves self as null.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		NewTurnTableRankRewardTable self = (NewTurnTableRankRewardTable)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// The message tells a Lua table that lacks this member apart from indexing nil or
			// another non-table value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RechargeRewardList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RechargeRewardList on a nil value");
			}
		}

		// The list object itself is pushed, so Lua works on the instance's list rather than a
		// snapshot.
		LuaScriptMgr.PushObject(L, self.RechargeRewardList);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRewardByIndex(IntPtr L)
	{
		// Two slots are required: the instance plus one index.
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewTurnTableRankRewardTable self = (NewTurnTableRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTableRankRewardTable");
		// The (int) cast truncates the Lua number toward zero, so 2.7 is passed as 2 and -1.5 as
		// -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData[] o = self.GetRewardByIndex(arg0);
		// The ItemData array is pushed as a single Lua value, so the callback returns 1.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRewardByDoubleIndex(IntPtr L)
	{
		// Three slots are required: the instance and two indices, which are read from slots 2 and
		// 3 in that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		NewTurnTableRankRewardTable self = (NewTurnTableRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTableRankRewardTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		ItemData o = self.GetRewardByDoubleIndex(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRewardLengthByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewTurnTableRankRewardTable self = (NewTurnTableRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTableRankRewardTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = self.GetRewardLengthByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRankRangeByDoubleIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		NewTurnTableRankRewardTable self = (NewTurnTableRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTableRankRewardTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The single int result is pushed with Push rather than PushObject.
		int o = self.GetRankRangeByDoubleIndex(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetLengthByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewTurnTableRankRewardTable self = (NewTurnTableRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTableRankRewardTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = self.GetLengthByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		NewTurnTableRankRewardTable self = (NewTurnTableRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTableRankRewardTable");
		// Dispose pushes nothing, so the Lua call yields no values.
		self.Dispose();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewTurnTableRankRewardTable self = (NewTurnTableRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTableRankRewardTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// The stream is passed by ref, and the variable is pushed back afterwards. Lua therefore
		// receives whatever stream Serialize left in it, which may be a different object from the
		// one passed in.
		self.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewTurnTableRankRewardTable self = (NewTurnTableRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTableRankRewardTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Deserialize returns no values to Lua; any effects stay in the instance and the stream.
		self.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Parser is static, so the stream is in slot 1 and no instance is read.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		System.Collections.Generic.Dictionary<int,TableBase> o = NewTurnTableRankRewardTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value, so what it may hold is left to Converter.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<int,TableBase> o = NewTurnTableRankRewardTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Set when the type is initialised, and read only by GetClassType.
	/// </summary>
	static Type classType = typeof(NewTurnTableRankRewardTable);
}
