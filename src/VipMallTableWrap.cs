/*
 * Binds VipMallTable to Lua in the same way as the item table binding: Register builds method and
 * read-only field tables and registers them under the name VipMallTable, with TableBase as the
 * base type. Callbacks take arguments from the Lua stack behind L, call into VipMallTable, push
 * results and return how many they pushed. Instance callbacks expect the object in slot 1, while
 * Parser and Converter take only their single input.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class VipMallTableWrap
{
	public static void Register(IntPtr L)
	{
		// Lua-facing names for the callbacks; New creates an empty VipMallTable and refuses any
		// arguments.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateVipMallTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Getter-only fields: a null setter leaves StoreId, the time values, Enable, Title and
		// Desc readable but not writable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("StoreId", get_StoreId, null),
			new LuaField("ShowTime", get_ShowTime, null),
			new LuaField("StartTime", get_StartTime, null),
			new LuaField("EndTime", get_EndTime, null),
			new LuaField("Enable", get_Enable, null),
			new LuaField("Title", get_Title, null),
			new LuaField("Desc", get_Desc, null),
		};

		LuaScriptMgr.RegisterLib(L, "VipMallTable", typeof(VipMallTable), methods, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateVipMallTable(IntPtr L)
	{
		// Any argument at all, as in New(1), makes the count nonzero and raises the
		// invalid-arguments error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			VipMallTable obj = new VipMallTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: VipMallTable.New");
		}

		return 0;
	}

	/// <summary>
	/// Shared Type instance returned to Lua on every GetClassType call.
	/// </summary>
	private static Type classType = typeof(VipMallTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StoreId(IntPtr L)
	{
		// The receiver comes from slot 1; a null result triggers the error branch, and an object
		// of another type fails the cast.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTable obj = (VipMallTable)o;

		if (obj == null)
		{
			// Chooses the message by Lua type: a table without a wrapped object reads as an
			// unknown member name, and every other type as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StoreId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StoreId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StoreId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShowTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTable obj = (VipMallTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowTime on a nil value");
			}
		}

		// Push converts the member's .NET value into the matching Lua value; one result is
		// returned.
		LuaScriptMgr.Push(L, obj.ShowTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTable obj = (VipMallTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StartTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTable obj = (VipMallTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTable obj = (VipMallTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Enable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
			}
		}

		// Same pattern as the other getters; one value goes back to Lua.
		LuaScriptMgr.Push(L, obj.Enable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Title(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTable obj = (VipMallTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Title");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Title on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Title);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTable obj = (VipMallTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Desc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Desc on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Desc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Requires exactly one argument, the receiver, as in obj:Dispose().
		VipMallTable obj = (VipMallTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipMallTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipMallTable obj = (VipMallTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipMallTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// The stream goes in by ref, and the pushed result is the stream variable as it stands
		// after Serialize returns.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipMallTable obj = (VipMallTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipMallTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Reads the stream into the receiver and returns zero results to Lua.
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		// Static entry: only the stream is taken from slot 1, and the int-keyed TableBase
		// dictionary is pushed back as one object.
		Dictionary<int, TableBase> obj = VipMallTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 may hold any Lua value; VipMallTable.Converter alone decides what it accepts.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> obj = VipMallTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}
}
