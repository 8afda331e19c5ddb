/*
 * Exposes ServerNameDesTable to Lua in the same way: Register lists its methods and two read-only
 * fields and names TableBase as the base type. Instance callbacks read the table object from slot
 * 1. Parser and Converter are static and each build a dictionary of TableBase entries keyed by
 * Int32, which Lua receives as a single object. Serialize hands the stream back to Lua after the
 * call because it takes the stream by reference.
 */
using System;

using System.Collections.Generic;

using UnityEngine;

using LuaInterface;



public class ServerNameDesTableWrap

{

	private static LuaMethod[] methods = new LuaMethod[]

	{

		new LuaMethod("Dispose", Dispose),

		new LuaMethod("Serialize", Serialize),

		new LuaMethod("Deserialize", Deserialize),

		new LuaMethod("Parser", Parser),

		new LuaMethod("Converter", Converter),

		new LuaMethod("New", _CreateServerNameDesTable),

		new LuaMethod("GetClassType", GetClassType),

	};



	/// <summary>
	/// Name and Des have null setters, so Lua can read these members but no write callback is
	/// registered for them.
	/// </summary>
	private static LuaField[] fields = new LuaField[]

	{

		new LuaField("Name", get_Name, null),

		new LuaField("Des", get_Des, null),

	};



	private static Type classType = typeof(ServerNameDesTable);



	public static void Register(IntPtr L)

	{

		// TableBase is given as the base type here, where ServerData used System.Object.
		LuaScriptMgr.RegisterLib(L, "ServerNameDesTable", typeof(ServerNameDesTable), methods, fields, typeof(TableBase));

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int _CreateServerNameDesTable(IntPtr L)

	{

		int count = LuaDLL.lua_gettop(L);



		// Only the no-argument form is accepted; passing even one argument leads to the error
		// below.
		if (count == 0)

		{

			ServerNameDesTable obj = new ServerNameDesTable();

			LuaScriptMgr.PushObject(L, obj);

			return 1;

		}



		LuaDLL.luaL_error(L, "invalid arguments to method: ServerNameDesTable.New");

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetClassType(IntPtr L)

	{

		LuaScriptMgr.Push(L, classType);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_Name(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerNameDesTable obj = (ServerNameDesTable)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			// A table in slot 1 lacks this member; any other value, such as nil, is reported as
			// indexing a nil value.
			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name Name");

			else

				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");

		}



		LuaScriptMgr.Push(L, obj.Name);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_Des(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerNameDesTable obj = (ServerNameDesTable)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name Des");

			else

				LuaDLL.luaL_error(L, "attempt to index Des on a nil value");

		}



		LuaScriptMgr.Push(L, obj.Des);

		return 1;

	}







	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int Dispose(IntPtr L)

	{

		// The count of 1 is the object itself, read from slot 1 and checked against the
		// ServerNameDesTable name.
		LuaScriptMgr.CheckArgsCount(L, 1);

		ServerNameDesTable obj = (ServerNameDesTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ServerNameDesTable");

		obj.Dispose();

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int Serialize(IntPtr L)

	{

		// Expects two arguments: the table object in slot 1 and the stream in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);

		ServerNameDesTable obj = (ServerNameDesTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ServerNameDesTable");

		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));

		// Serialize takes the stream by ref, so arg0 may refer to a different stream afterwards;
		// that value, not necessarily the one Lua passed, is pushed as the result.
		obj.Serialize(ref arg0);

		LuaScriptMgr.PushObject(L, arg0);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int Deserialize(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		ServerNameDesTable obj = (ServerNameDesTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ServerNameDesTable");

		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));

		// Reads from the stream into this object; nothing is pushed, so Lua gets no result.
		obj.Deserialize(arg0);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int Parser(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 1);

		// Static method, so slot 1 is the stream and there is no self argument.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));

		Dictionary<System.Int32, TableBase> o = ServerNameDesTable.Parser(arg0);

		LuaScriptMgr.PushObject(L, o);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int Converter(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 1);

		// GetVarObject takes slot 1 as a plain object, with no type check before Converter
		// receives it.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);

		Dictionary<System.Int32, TableBase> o = ServerNameDesTable.Converter(arg0);

		LuaScriptMgr.PushObject(L, o);

		return 1;

	}

}
