/*
 * Exposes DataMgr to Lua scripts. Register builds one table of method callbacks and one of
 * property getter and setter callbacks, then passes both to LuaScriptMgr.RegisterLib under the
 * name "DataMgr". Each callback reads its arguments from the Lua stack at L, converts them to .NET
 * values and calls DataMgr. It then pushes any result and returns how many values it pushed.
 * Methods and accessors take the DataMgr object from stack slot 1, and setters take the new value
 * from slot 3. Lua scripts cannot construct a DataMgr and reach it through the static Instance
 * field.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class DataMgrWrap
{
	public static void Register(IntPtr L)
	{        
		// Each entry pairs the name Lua sees with its callback, so renaming a string changes the
		// script-facing API.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("LoadCache", LoadCache),
			new LuaMethod("SaveCache", SaveCache),
			new LuaMethod("LoadLocalConfig", LoadLocalConfig),
			new LuaMethod("LoadCurrentServerConfig", LoadCurrentServerConfig),
			new LuaMethod("New", _CreateDataMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Instance and LoadedLocalCfg get a null setter, which leaves them read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
			new LuaField("TempExchangeTexture2D", get_TempExchangeTexture2D, set_TempExchangeTexture2D),
			new LuaField("ConfigHost", get_ConfigHost, set_ConfigHost),
			new LuaField("ConfigPort", get_ConfigPort, set_ConfigPort),
			new LuaField("LoadedLocalCfg", get_LoadedLocalCfg, null),
		};

		LuaScriptMgr.RegisterLib(L, "DataMgr", typeof(DataMgr), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDataMgr(IntPtr L)
	{
		// Any Lua call to DataMgr.New ends in this error.
		LuaDLL.luaL_error(L, "DataMgr class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// The Type is looked up once and kept, so GetClassType pushes the same object on every call.
	/// </summary>
	static Type classType = typeof(DataMgr);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returning 1 tells Lua that one value, the Type, was pushed as the result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, DataMgr.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TempExchangeTexture2D(IntPtr L)
	{
		// Slot 1 holds the object the property was indexed on.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		// A null here has two cases: a Lua table that lacks this member, or a nil receiver. Each
		// case gets its own error message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TempExchangeTexture2D");
			else
				LuaDLL.luaL_error(L, "attempt to index TempExchangeTexture2D on a nil value");
		}

		// The cast to UnityEngine.Object selects the Unity-object Push overload rather than the
		// plain object one.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.TempExchangeTexture2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfigHost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ConfigHost");
			else
				LuaDLL.luaL_error(L, "attempt to index ConfigHost on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ConfigHost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfigPort(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ConfigPort");
			else
				LuaDLL.luaL_error(L, "attempt to index ConfigPort on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ConfigPort);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoadedLocalCfg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LoadedLocalCfg");
			else
				LuaDLL.luaL_error(L, "attempt to index LoadedLocalCfg on a nil value");
		}

		LuaScriptMgr.Push(L, obj.LoadedLocalCfg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TempExchangeTexture2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TempExchangeTexture2D");
			else
				LuaDLL.luaL_error(L, "attempt to index TempExchangeTexture2D on a nil value");
		}

		// A Lua assignment passes (object, key, value), so the key in slot 2 is skipped and the
		// new value is read from slot 3.
		obj.TempExchangeTexture2D = (UnityEngine.Texture2D)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Texture2D));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ConfigHost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ConfigHost");
			else
				LuaDLL.luaL_error(L, "attempt to index ConfigHost on a nil value");
		}

		obj.ConfigHost = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ConfigPort(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ConfigPort");
			else
				LuaDLL.luaL_error(L, "attempt to index ConfigPort on a nil value");
		}

		// GetNumber yields a double, and the int cast truncates toward zero, so assigning 8080.9
		// from Lua stores 8080.
		obj.ConfigPort = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Exactly one argument, self, is required, which matches colon-call syntax such as
		// DataMgr.Instance:Dispose().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The receiver is fetched from slot 1 by the type name "DataMgr".
		DataMgr obj = (DataMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataMgr");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataMgr obj = (DataMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataMgr");
		obj.LoadCache();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataMgr obj = (DataMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataMgr");
		obj.SaveCache();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLocalConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataMgr obj = (DataMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataMgr");
		// The enumerator is pushed to Lua without being stepped here, so the caller is responsible
		// for driving it.
		System.Collections.IEnumerator o = obj.LoadLocalConfig();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadCurrentServerConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataMgr obj = (DataMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataMgr");
		// Same shape as LoadLocalConfig: one self argument and one pushed enumerator.
		System.Collections.IEnumerator o = obj.LoadCurrentServerConfig();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
