/*
 * Binds FundActivityGiftTable to Lua under that name, passing TableBase as the base type at
 * registration. Instance callbacks take the object at Lua index 1, while Parser and Converter call
 * static members, so their single argument sits at index 1 instead. Serialize and Deserialize move
 * a table's contents to and from a System.IO.Stream. Parser and Converter build a dictionary of
 * int keys to TableBase values, from a stream and from any object respectively.
 */
using System;
using LuaInterface;

public class FundActivityGiftTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateFundActivityGiftTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Passing null as the setter makes data read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("data", get_data, null),
		};

		LuaScriptMgr.RegisterLib(L, "FundActivityGiftTable", typeof(FundActivityGiftTable), methods, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFundActivityGiftTable(IntPtr L)
	{
		// Only New() with no arguments creates an instance; any argument leads to a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			FundActivityGiftTable obj = new FundActivityGiftTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FundActivityGiftTable.New");
		}

		return 0;
	}

	static Type classType = typeof(FundActivityGiftTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_data(IntPtr L)
	{
		// Same resolution as other field getters: a non-resolving slot gets an "unknown member"
		// message if it is a table, otherwise a nil-index message.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityGiftTable obj = (FundActivityGiftTable)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name data");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index data on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FundActivityGiftTable obj = (FundActivityGiftTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "FundActivityGiftTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		// Two slots, the object and the stream. Serialize takes the stream by ref, so the
		// reference after the call is pushed back as the single result, and callers should use the
		// returned stream.
		LuaScriptMgr.CheckArgsCount(L, 2);
		FundActivityGiftTable obj = (FundActivityGiftTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "FundActivityGiftTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		// Reads from the given stream into the object and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		FundActivityGiftTable obj = (FundActivityGiftTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "FundActivityGiftTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static, so index 1 holds the stream rather than a table object.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		System.Collections.Generic.Dictionary<int, TableBase> o = FundActivityGiftTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value without requiring a particular .NET type. The result
		// has the same dictionary shape as Parser's.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<int, TableBase> o = FundActivityGiftTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
