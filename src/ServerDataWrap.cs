/*
 * Exposes ServerData to Lua scripts. Register hands a method table and a field table to
 * LuaScriptMgr.RegisterLib under the name ServerData, and each entry points at one of the static
 * callbacks below. Every callback reads its arguments from the Lua stack passed as L, calls into
 * ServerData, pushes any result and returns how many values it pushed. Instance getters and the
 * ServerType setter find the object in slot 1 and raise a Lua error when none is found there.
 * NetType is read and written on the type itself, so its value is shared by all instances.
 */
using System;


using UnityEngine;

using LuaInterface;



public class ServerDataWrap

{

	/// <summary>
	/// Pairs the names Lua uses as keys with the callbacks they invoke; New maps to the constructor
	/// wrapper, and GetClassType returns the cached System.Type.
	/// </summary>
	private static LuaMethod[] methods = new LuaMethod[]

	{

		new LuaMethod("SaveServerData", SaveServerData),

		new LuaMethod("GetLocalCurServerData", GetLocalCurServerData),

		new LuaMethod("New", _CreateServerData),

		new LuaMethod("GetClassType", GetClassType),

	};



	/// <summary>
	/// Only NetType and ServerType are given a setter; every other entry passes null, so no write
	/// callback is registered for those names.
	/// </summary>
	private static LuaField[] fields = new LuaField[]

	{

		new LuaField("NetType", get_NetType, set_NetType),

		new LuaField("ServerType", get_ServerType, set_ServerType),

		new LuaField("ServerID", get_ServerID, null),

		new LuaField("ServerName", get_ServerName, null),

		new LuaField("ServerIP", get_ServerIP, null),

		new LuaField("ServerDomain", get_ServerDomain, null),

		new LuaField("ServerPort", get_ServerPort, null),

		new LuaField("ServerMemo", get_ServerMemo, null),

		new LuaField("ServerState", get_ServerState, null),

		new LuaField("ServerNew", get_ServerNew, null),

		new LuaField("ServerMaintain", get_ServerMaintain, null),

		new LuaField("ServerRecommed", get_ServerRecommed, null),

	};



	/// <summary>
	/// Computed once and pushed by GetClassType, so every call hands Lua the same Type object.
	/// </summary>
	private static Type classType = typeof(ServerData);



	public static void Register(IntPtr L)

	{

		// Passes System.Object as the base type, so ServerData is registered with object as its
		// base.
		LuaScriptMgr.RegisterLib(L, "ServerData", typeof(ServerData), methods, fields, typeof(System.Object));

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int _CreateServerData(IntPtr L)

	{

		// The argument count picks the constructor: 0 calls the parameterless one, 1 reads slot 1
		// as a JSONObject, and any other count, such as 2, falls through to the error below.
		int count = LuaDLL.lua_gettop(L);



		if (count == 0)

		{

			ServerData obj = new ServerData();

			LuaScriptMgr.PushObject(L, obj);

			// One value, the new object, is left on the stack as the result.
			return 1;

		}

		else if (count == 1)

		{

			JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));

			ServerData obj = new ServerData(arg0);

			LuaScriptMgr.PushObject(L, obj);

			return 1;

		}



		LuaDLL.luaL_error(L, "invalid arguments to method: ServerData.New");

		// Follows the raised error and reports zero results.
		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetClassType(IntPtr L)

	{

		LuaScriptMgr.Push(L, classType);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_NetType(IntPtr L)

	{

		// NetType is static, so this getter ignores the object in slot 1 and returns the value
		// shared by all instances.
		LuaScriptMgr.Push(L, ServerData.NetType);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_ServerType(IntPtr L)

	{

		// Slot 1 holds the Lua value being indexed; when GetLuaObject finds no object for it, obj
		// is null and the error branch below runs.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			// A table in slot 1 is a value that exists but has no such member, so the message
			// names an unknown member; anything else, such as nil, is reported as indexing a nil
			// value.
			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerType");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerType on a nil value");

		}



		LuaScriptMgr.Push(L, obj.ServerType);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_ServerID(IntPtr L)

	{

		// Uses the same lookup and error branches as get_ServerType; only the member name in the
		// messages and the property read differ.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerID");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerID on a nil value");

		}



		LuaScriptMgr.Push(L, obj.ServerID);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_ServerName(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerName");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerName on a nil value");

		}



		LuaScriptMgr.Push(L, obj.ServerName);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_ServerIP(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerIP");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerIP on a nil value");

		}



		LuaScriptMgr.Push(L, obj.ServerIP);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_ServerDomain(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerDomain");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerDomain on a nil value");

		}



		LuaScriptMgr.Push(L, obj.ServerDomain);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_ServerPort(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerPort");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerPort on a nil value");

		}



		// The port is pushed as whatever type ServerData declares for it; the stack conversion is
		// left to LuaScriptMgr.Push.
		LuaScriptMgr.Push(L, obj.ServerPort);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_ServerMemo(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerMemo");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerMemo on a nil value");

		}



		LuaScriptMgr.Push(L, obj.ServerMemo);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_ServerState(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerState");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerState on a nil value");

		}



		LuaScriptMgr.Push(L, obj.ServerState);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_ServerNew(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerNew");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerNew on a nil value");

		}



		LuaScriptMgr.Push(L, obj.ServerNew);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_ServerMaintain(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerMaintain");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerMaintain on a nil value");

		}



		LuaScriptMgr.Push(L, obj.ServerMaintain);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_ServerRecommed(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerRecommed");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerRecommed on a nil value");

		}



		LuaScriptMgr.Push(L, obj.ServerRecommed);

		return 1;

	}







	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int set_NetType(IntPtr L)

	{

		// Slot 3 holds the assigned value, after the object in slot 1 and the key in slot 2;
		// writing the static field changes NetType for every ServerData at once.
		ServerData.NetType = LuaScriptMgr.GetString(L, 3);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int set_ServerType(IntPtr L)

	{

		object o = LuaScriptMgr.GetLuaObject(L, 1);

		ServerData obj = (ServerData)o;



		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

				LuaDLL.luaL_error(L, "unknown member name ServerType");

			else

				LuaDLL.luaL_error(L, "attempt to index ServerType on a nil value");

		}



		// Unlike NetType, this stores the string from slot 3 on this one instance only.
		obj.ServerType = LuaScriptMgr.GetString(L, 3);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int SaveServerData(IntPtr L)

	{

		// The single counted argument is the object itself, which GetNetObjectSelf reads from slot
		// 1 and checks against the ServerData name.
		LuaScriptMgr.CheckArgsCount(L, 1);

		ServerData obj = (ServerData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ServerData");

		obj.SaveServerData();

		// Nothing is pushed, so the Lua call returns no values.
		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetLocalCurServerData(IntPtr L)

	{

		// A static call: Lua must pass no arguments, and the ServerData that GetLocalCurServerData
		// returns is pushed as the single result.
		LuaScriptMgr.CheckArgsCount(L, 0);

		ServerData ret = ServerData.GetLocalCurServerData();

		LuaScriptMgr.PushObject(L, ret);

		return 1;

	}

}
