/*
 * Binds RechargeRankConfigTable for Lua. Register lists twelve callbacks by Lua name and registers
 * them under RechargeRankConfigTable, with TableBase as the parent and no exposed fields. Instance
 * callbacks check the exact argument count first, then take the object from stack index 1 through
 * GetNetObjectSelf. The lookup callbacks take one integer index at position 2 and push back either
 * a string (start and end time) or an int. Parser and Converter are static entry points that turn
 * a stream or an arbitrary value into a dictionary keyed by int, and every callback returns the
 * number of values it left on the Lua stack.
 */
using System;
using LuaInterface;

public class RechargeRankConfigTableWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("GetEndTimeByIndex", GetEndTimeByIndex),
			new LuaMethod("GetStartTimeByIndex", GetStartTimeByIndex),
			new LuaMethod("GetDayNumByIndex", GetDayNumByIndex),
			new LuaMethod("GetMinPointByIndex", GetMinPointByIndex),
			new LuaMethod("GetLength", GetLength),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateRechargeRankConfigTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// This table is empty, so no properties or fields of RechargeRankConfigTable are readable
		// from Lua; only the methods above are exposed.
		LuaField[] fields = new LuaField[]{
		};

		LuaScriptMgr.RegisterLib(L, "RechargeRankConfigTable", typeof(RechargeRankConfigTable), regs, fields, typeof(TableBase));
	}

	/// <summary>
	/// The Type handed to Lua by GetClassType, computed once when the wrapper class is initialized.
	/// </summary>
	static Type classType = typeof(RechargeRankConfigTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateRechargeRankConfigTable(IntPtr L) {
		// lua_gettop gives the argument count. New accepts none, so RechargeRankConfigTable.New(1)
		// gives a count of 1 and reaches the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			RechargeRankConfigTable obj = new RechargeRankConfigTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: RechargeRankConfigTable.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEndTimeByIndex(IntPtr L) {
		// Takes two arguments, self and the row index; a call with one or three arguments is
		// rejected by CheckArgsCount.
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargeRankConfigTable obj = (RechargeRankConfigTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankConfigTable");
		// Truncating cast from the Lua number, so an index of 3.9 arrives as 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String o = obj.GetEndTimeByIndex(arg0);
		// The string result reaches Lua as a Lua string value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStartTimeByIndex(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargeRankConfigTable obj = (RechargeRankConfigTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankConfigTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String o = obj.GetStartTimeByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDayNumByIndex(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargeRankConfigTable obj = (RechargeRankConfigTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankConfigTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetDayNumByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMinPointByIndex(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargeRankConfigTable obj = (RechargeRankConfigTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankConfigTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetMinPointByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLength(IntPtr L) {
		// GetLength takes only self, so the required count here is 1, while the ByIndex getters
		// require 2.
		LuaScriptMgr.CheckArgsCount(L, 1);
		RechargeRankConfigTable obj = (RechargeRankConfigTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankConfigTable");
		int o = obj.GetLength();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		RechargeRankConfigTable obj = (RechargeRankConfigTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankConfigTable");
		obj.Dispose();
		// Returns 0, so no value is pushed back to Lua after Dispose.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargeRankConfigTable obj = (RechargeRankConfigTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankConfigTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// ref lets Serialize replace the stream, and the push afterwards hands Lua the value arg0
		// holds once the call returns.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L,arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		RechargeRankConfigTable obj = (RechargeRankConfigTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RechargeRankConfigTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		// Returns 0, so the Lua call to Deserialize yields no values.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The stream is at index 1, not 2, because Parser is static and the stream is its only
		// argument.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		System.Collections.Generic.Dictionary<int,TableBase> o = RechargeRankConfigTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Any Lua value is accepted here as an object and handed to the static Converter
		// unchanged.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<int,TableBase> o = RechargeRankConfigTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
