/*
 * Exposes NewTurnTablePointRewardTable to Lua with the same registration and stack conventions as
 * the other wrapper: method callbacks only, no field accessors, TableBase as the base type. Four
 * lookup methods read int arguments from slots 2 and 3 after the self object in slot 1 and push an
 * ItemData array, a single ItemData or an int. The rest cover construction, disposal, stream
 * serialization and the static Parser and Converter that yield a dictionary keyed by int.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;

public class NewTurnTablePointRewardTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetRewardByIndex", GetRewardByIndex),
			new LuaMethod("GetRewardByDoubleIndex", GetRewardByDoubleIndex),
			new LuaMethod("GetRewardNum", GetRewardNum),
			new LuaMethod("GetPointByIndex", GetPointByIndex),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateNewTurnTablePointRewardTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Empty, so Lua reaches this type's data only through the methods in regs.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "NewTurnTablePointRewardTable", typeof(NewTurnTablePointRewardTable), regs, fields, typeof(TableBase));
	}

	/// <summary>
	/// Only a zero-argument call builds an object; any argument leads to a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateNewTurnTablePointRewardTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			NewTurnTablePointRewardTable obj = new NewTurnTablePointRewardTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: NewTurnTablePointRewardTable.New");
		return 0;
	}

	static Type classType = typeof(NewTurnTablePointRewardTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The count of 2 includes the self object, so Lua passes one index. The index is truncated to
	/// int, so 1.9 becomes 1, and the ItemData array goes out through PushArray rather than
	/// PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRewardByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewTurnTablePointRewardTable obj = (NewTurnTablePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTablePointRewardTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData[] o = obj.GetRewardByIndex(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Needs three stack values, self plus two indices, each truncated to int before the lookup;
	/// the single ItemData result is pushed as one object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRewardByDoubleIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		NewTurnTablePointRewardTable obj = (NewTurnTablePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTablePointRewardTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		ItemData o = obj.GetRewardByDoubleIndex(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and pushes the int the table returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRewardNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		NewTurnTablePointRewardTable obj = (NewTurnTablePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTablePointRewardTable");
		int o = obj.GetRewardNum();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as GetRewardByIndex but pushes an int instead of an array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPointByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewTurnTablePointRewardTable obj = (NewTurnTablePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTablePointRewardTable");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetPointByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		NewTurnTablePointRewardTable obj = (NewTurnTablePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTablePointRewardTable");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Same by-ref handling as elsewhere: arg0 is pushed after the call so Lua gets the stream as
	/// the method left it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewTurnTablePointRewardTable obj = (NewTurnTablePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTablePointRewardTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewTurnTablePointRewardTable obj = (NewTurnTablePointRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewTurnTablePointRewardTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		return 0;
	}

	/// <summary>
	/// Static, so the stream is read from slot 1 and no self object is taken.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		Dictionary<int, TableBase> o = NewTurnTablePointRewardTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Any Lua value is accepted and passed unchanged to the static Converter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = NewTurnTablePointRewardTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
