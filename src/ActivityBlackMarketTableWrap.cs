/*
 * Registers ActivityBlackMarketTable with Lua under that name, deriving from TableBase's binding.
 * It binds a constructor, a type query, Dispose, stream Serialize/Deserialize, and the static
 * Parser and Converter. One field, BlackMarketData, is both readable and writable from Lua as an
 * array. Each callback reads from and writes to the Lua stack of L and returns the number of
 * results pushed.
 */
using System;
using LuaInterface;

public class ActivityBlackMarketTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateActivityBlackMarketTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Unlike the open-table binding, this field has a setter, so Lua assignment to
		// BlackMarketData replaces the managed array.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("BlackMarketData", get_BlackMarketData, set_BlackMarketData),
		};

		LuaScriptMgr.RegisterLib(L, "ActivityBlackMarketTable", typeof(ActivityBlackMarketTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateActivityBlackMarketTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ActivityBlackMarketTable obj = new ActivityBlackMarketTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: ActivityBlackMarketTable.New");
		}
	}

	static Type classType = typeof(ActivityBlackMarketTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The array is pushed with PushArray, not PushObject, so Lua receives it through the array
	/// binding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BlackMarketData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketTable obj = (ActivityBlackMarketTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name BlackMarketData");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BlackMarketData on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.BlackMarketData);
		return 1;
	}

	/// <summary>
	/// Uses the same null handling and error messages as the getter. The value is read from slot 3
	/// because an assignment obj.BlackMarketData = v arrives as the object, the key and the value.
	/// Slots 1 and 2 are therefore never the new value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BlackMarketData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketTable obj = (ActivityBlackMarketTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name BlackMarketData");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index BlackMarketData on a nil value");
			}
		}

		// GetArrayObject converts slot 3 to a BlackMartetItem array, and the converted array
		// replaces the object's previous reference.
		obj.BlackMarketData = LuaScriptMgr.GetArrayObject<BlackMartetItem>(L, 3);
		return 0;
	}

	/// <summary>
	/// Expects exactly the object itself as the only argument. It calls the managed Dispose and
	/// pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ActivityBlackMarketTable obj = (ActivityBlackMarketTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivityBlackMarketTable");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// The stream is passed by ref and may be replaced. The stream pushed back is the one callers
	/// should keep using.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ActivityBlackMarketTable obj = (ActivityBlackMarketTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivityBlackMarketTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ActivityBlackMarketTable obj = (ActivityBlackMarketTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivityBlackMarketTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		System.Collections.Generic.Dictionary<int, TableBase> o = ActivityBlackMarketTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<int, TableBase> o = ActivityBlackMarketTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
