/*
 * Exposes RechargeRankRewardTable to Lua scripts through LuaInterface. Register binds twelve named
 * methods and one read-only field to static callbacks, then registers them under the Lua name
 * "RechargeRankRewardTable" with TableBase as the base type. Each callback reads its arguments
 * from the Lua stack, with self at index 1 for instance methods, and converts numeric arguments to
 * int. It then calls the matching member of the table object, pushes any result and returns the
 * number of values it pushed. Scripts can use these names only after Register has run on their
 * state.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class RechargeRankRewardTableWrap
{
	/// <summary>
	/// Each _fnN field holds one callback delegate, filled lazily with ??=. Repeated Register calls
	/// reuse the same instance, and the static field keeps a reference alive while Lua may still
	/// call it.
	/// </summary>
	private static LuaCSFunction _fn0;
	private static LuaCSFunction _fn1;
	private static LuaCSFunction _fn2;
	private static LuaCSFunction _fn3;
	private static LuaCSFunction _fn4;
	private static LuaCSFunction _fn5;
	private static LuaCSFunction _fn6;
	private static LuaCSFunction _fn7;
	private static LuaCSFunction _fn8;
	private static LuaCSFunction _fn9;
	private static LuaCSFunction _fn10;
	private static LuaCSFunction _fn11;
	private static LuaCSFunction _fn12;
	/// <summary>
	/// Returned to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(RechargeRankRewardTable);

	public RechargeRankRewardTableWrap()
	{
	}

	public static void Register(IntPtr L)
	{
		// The array length must equal the number of entries filled below. An unfilled slot would
		// be passed on as null.
		LuaMethod[] methods = new LuaMethod[12];
		methods[0] = new LuaMethod("GetRewardByIndex", _fn0 ?? (_fn0 = new LuaCSFunction(RechargeRankRewardTableWrap.GetRewardByIndex)));
		methods[1] = new LuaMethod("GetRewardByDoubleIndex", _fn1 ?? (_fn1 = new LuaCSFunction(RechargeRankRewardTableWrap.GetRewardByDoubleIndex)));
		methods[2] = new LuaMethod("GetRewardLengthByIndex", _fn2 ?? (_fn2 = new LuaCSFunction(RechargeRankRewardTableWrap.GetRewardLengthByIndex)));
		methods[3] = new LuaMethod("GetRankRangeByDoubleIndex", _fn3 ?? (_fn3 = new LuaCSFunction(RechargeRankRewardTableWrap.GetRankRangeByDoubleIndex)));
		methods[4] = new LuaMethod("GetLengthByIndex", _fn4 ?? (_fn4 = new LuaCSFunction(RechargeRankRewardTableWrap.GetLengthByIndex)));
		methods[5] = new LuaMethod("Dispose", _fn5 ?? (_fn5 = new LuaCSFunction(RechargeRankRewardTableWrap.Dispose)));
		methods[6] = new LuaMethod("Serialize", _fn6 ?? (_fn6 = new LuaCSFunction(RechargeRankRewardTableWrap.Serialize)));
		methods[7] = new LuaMethod("Deserialize", _fn7 ?? (_fn7 = new LuaCSFunction(RechargeRankRewardTableWrap.Deserialize)));
		methods[8] = new LuaMethod("Parser", _fn8 ?? (_fn8 = new LuaCSFunction(RechargeRankRewardTableWrap.Parser)));
		methods[9] = new LuaMethod("Converter", _fn9 ?? (_fn9 = new LuaCSFunction(RechargeRankRewardTableWrap.Converter)));
		methods[10] = new LuaMethod("New", _fn10 ?? (_fn10 = new LuaCSFunction(RechargeRankRewardTableWrap._CreateRechargeRankRewardTable)));
		methods[11] = new LuaMethod("GetClassType", _fn11 ?? (_fn11 = new LuaCSFunction(RechargeRankRewardTableWrap.GetClassType)));
		LuaField[] fields = new LuaField[1];
		// The setter slot is null, so Lua can read RechargeRewardMap but has no way to assign it
		// through this binding.
		fields[0] = new LuaField("RechargeRewardMap", _fn12 ?? (_fn12 = new LuaCSFunction(RechargeRankRewardTableWrap.get_RechargeRewardMap)), null);
		LuaScriptMgr.RegisterLib(L, "RechargeRankRewardTable", typeof(RechargeRankRewardTable), methods, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateRechargeRankRewardTable(IntPtr L)
	{
		// New accepts only an empty argument list. For example, RechargeRankRewardTable.New(5)
		// sees a count of 1 and raises a Lua error instead of building an object.
		int count = LuaDLL.lua_gettop(L);
		int result;
		if (count == 0)
		{
			RechargeRankRewardTable o = new RechargeRankRewardTable();
			LuaScriptMgr.PushObject(L, o);
			result = 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: RechargeRankRewardTable.New");
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RechargeRewardMap(IntPtr L)
	{
		// Self is taken from stack index 1 without a type check by name, unlike the method
		// callbacks.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		RechargeRankRewardTable rechargeRankRewardTable = (RechargeRankRewardTable)luaObject;
		if (rechargeRankRewardTable == null)
		{
			// When no object is found, the error text depends on the Lua type. A plain Lua table
			// gets an unknown-member message, and anything else, such as nil, gets an index-on-nil
			// message.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RechargeRewardMap");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RechargeRewardMap on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, rechargeRankRewardTable.RechargeRewardMap);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRewardByIndex(IntPtr L)
	{
		// The count of 4 includes self, so the Lua call passes actID, dayNum and idx. Lua numbers
		// are cast to int, which truncates toward zero: 2.7 becomes 2 and -1.5 becomes -1.
		LuaScriptMgr.CheckArgsCount(L, 4);
		RechargeRankRewardTable rechargeRankRewardTable = (RechargeRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankRewardTable");
		int actID = (int)LuaScriptMgr.GetNumber(L, 2);
		int dayNum = (int)LuaScriptMgr.GetNumber(L, 3);
		int idx = (int)LuaScriptMgr.GetNumber(L, 4);
		ItemData[] rewardByIndex = rechargeRankRewardTable.GetRewardByIndex(actID, dayNum, idx);
		// The whole ItemData array is pushed as one return value.
		LuaScriptMgr.PushArray(L, rewardByIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRewardByDoubleIndex(IntPtr L)
	{
		// This takes five arguments: self, actID, dayNum, idx and jdx, which selects one entry
		// inside the list that idx picks.
		LuaScriptMgr.CheckArgsCount(L, 5);
		RechargeRankRewardTable rechargeRankRewardTable = (RechargeRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankRewardTable");
		int actID = (int)LuaScriptMgr.GetNumber(L, 2);
		int dayNum = (int)LuaScriptMgr.GetNumber(L, 3);
		int idx = (int)LuaScriptMgr.GetNumber(L, 4);
		int jdx = (int)LuaScriptMgr.GetNumber(L, 5);
		ItemData rewardByDoubleIndex = rechargeRankRewardTable.GetRewardByDoubleIndex(actID, dayNum, idx, jdx);
		// Only a single ItemData is pushed here, where GetRewardByIndex pushes the full array.
		LuaScriptMgr.PushObject(L, rewardByDoubleIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRewardLengthByIndex(IntPtr L)
	{
		// This uses the same three-key lookup as GetRewardByIndex but returns only an int count.
		LuaScriptMgr.CheckArgsCount(L, 4);
		RechargeRankRewardTable rechargeRankRewardTable = (RechargeRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankRewardTable");
		int actID = (int)LuaScriptMgr.GetNumber(L, 2);
		int dayNum = (int)LuaScriptMgr.GetNumber(L, 3);
		int idx = (int)LuaScriptMgr.GetNumber(L, 4);
		int rewardLengthByIndex = rechargeRankRewardTable.GetRewardLengthByIndex(actID, dayNum, idx);
		LuaScriptMgr.Push(L, rewardLengthByIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRankRangeByDoubleIndex(IntPtr L)
	{
		// This reads the same five arguments as GetRewardByDoubleIndex and returns an int.
		LuaScriptMgr.CheckArgsCount(L, 5);
		RechargeRankRewardTable rechargeRankRewardTable = (RechargeRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankRewardTable");
		int actID = (int)LuaScriptMgr.GetNumber(L, 2);
		int dayNum = (int)LuaScriptMgr.GetNumber(L, 3);
		int idx = (int)LuaScriptMgr.GetNumber(L, 4);
		int jdx = (int)LuaScriptMgr.GetNumber(L, 5);
		int rankRangeByDoubleIndex = rechargeRankRewardTable.GetRankRangeByDoubleIndex(actID, dayNum, idx, jdx);
		LuaScriptMgr.Push(L, rankRangeByDoubleIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLengthByIndex(IntPtr L)
	{
		// This takes only self, actID and dayNum, one key fewer than the reward lookups.
		LuaScriptMgr.CheckArgsCount(L, 3);
		RechargeRankRewardTable rechargeRankRewardTable = (RechargeRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankRewardTable");
		int actID = (int)LuaScriptMgr.GetNumber(L, 2);
		int dayNum = (int)LuaScriptMgr.GetNumber(L, 3);
		int lengthByIndex = rechargeRankRewardTable.GetLengthByIndex(actID, dayNum);
		LuaScriptMgr.Push(L, lengthByIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		// No value is pushed, so the Lua call returns nothing.
		LuaScriptMgr.CheckArgsCount(L, 1);
		RechargeRankRewardTable rechargeRankRewardTable = (RechargeRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankRewardTable");
		rechargeRankRewardTable.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargeRankRewardTable rechargeRankRewardTable = (RechargeRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankRewardTable");
		// The stream is passed by ref, so the table's Serialize may replace it. The stream pushed
		// back after the call is the one Lua should keep using.
		System.IO.Stream writer = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		rechargeRankRewardTable.Serialize(ref writer);
		LuaScriptMgr.PushObject(L, writer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargeRankRewardTable rechargeRankRewardTable = (RechargeRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankRewardTable");
		System.IO.Stream reader = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// The object reads its state from the stream in place and nothing is returned to Lua.
		rechargeRankRewardTable.Deserialize(reader);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Parser(IntPtr L)
	{
		// This is a static call with no self. The stream is the only argument, at index 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream reader = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		Dictionary<int, TableBase> obj = RechargeRankRewardTable.Parser(reader);
		// The whole Dictionary<int, TableBase> returned by the table's Parser is pushed as a
		// single value.
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value here, not just a stream. How that value becomes a
		// dictionary is decided by the table's Converter.
		object varObject = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> obj = RechargeRankRewardTable.Converter(varObject);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}
}
