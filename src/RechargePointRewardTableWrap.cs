/*
 * Exposes RechargePointRewardTable to Lua scripts. Register builds a table mapping Lua names to
 * callbacks and a table of field getters, then registers both under the global name
 * RechargePointRewardTable with TableBase as the parent type. Each callback reads its arguments
 * from the Lua stack (for instance calls, the target object is at index 1), forwards them to the
 * matching C# member, pushes any result, and returns how many values it pushed. Register must run
 * on a Lua state before scripts can call New or any of these members.
 */
using System;
using LuaInterface;

public class RechargePointRewardTableWrap {
	public static void Register(IntPtr L) {
		// Each Lua name is bound to its callback here. New is routed to the constructor wrapper,
		// and Parser and Converter are called without a self argument.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("GetReturnPercentByIndex", GetReturnPercentByIndex),
			new LuaMethod("GetPointRangeByDoubleIndex", GetPointRangeByDoubleIndex),
			new LuaMethod("GetLengthByIndex", GetLengthByIndex),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateRechargePointRewardTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// RechargeRewardList is read-only from Lua because its setter slot is null.
		LuaField[] fields = new LuaField[]{
			new LuaField("RechargeRewardList", get_RechargeRewardList, null),
		};

		LuaScriptMgr.RegisterLib(L, "RechargePointRewardTable", typeof(RechargePointRewardTable), regs, fields, typeof(TableBase));
	}

	/// <summary>
	/// Cached once so that GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(RechargePointRewardTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateRechargePointRewardTable(IntPtr L) {
		// Only a call with no arguments creates an object; New(x) with any argument falls through
		// to the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			RechargePointRewardTable obj = new RechargePointRewardTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: RechargePointRewardTable.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RechargeRewardList(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RechargePointRewardTable obj = (RechargePointRewardTable)o;

		// luaL_error raises a Lua error and does not return, so the push below runs only with a
		// non-null object. The message separates a table that lacks the field from any other value
		// found at index 1.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RechargeRewardList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RechargeRewardList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.RechargeRewardList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReturnPercentByIndex(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargePointRewardTable obj = (RechargePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargePointRewardTable");
		// The Lua number is cast to int, so a fractional index such as 2.7 arrives as 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetReturnPercentByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPointRangeByDoubleIndex(IntPtr L) {
		// Expects self plus two indices; CheckArgsCount rejects any other argument count before
		// the object is read.
		LuaScriptMgr.CheckArgsCount(L, 3);
		RechargePointRewardTable obj = (RechargePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargePointRewardTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetPointRangeByDoubleIndex(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLengthByIndex(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargePointRewardTable obj = (RechargePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargePointRewardTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetLengthByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		RechargePointRewardTable obj = (RechargePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargePointRewardTable");
		obj.Dispose();
		// Returns 0 because nothing is pushed back to Lua after Dispose.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargePointRewardTable obj = (RechargePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargePointRewardTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// The stream is passed by ref and then pushed, so Lua gets back whatever stream arg0 holds
		// after the call, which may be one Serialize assigned.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L,arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargePointRewardTable obj = (RechargePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargePointRewardTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		// This is a static call, so the stream is argument 1 because there is no self. The result
		// maps int keys to TableBase rows.
		System.Collections.Generic.Dictionary<int,TableBase> o = RechargePointRewardTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject takes the argument as a plain object with no type check here and hands it
		// to the static Converter.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<int,TableBase> o = RechargePointRewardTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
