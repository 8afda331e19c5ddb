/*
 * Exposes the HotAssetsMgr component to Lua. Register builds the method and field tables and hands
 * them to LuaScriptMgr.RegisterLib under the Lua name HotAssetsMgr, with MonoBehaviour as the base
 * type. Each callback reads its arguments from the Lua stack, where slot 1 holds the wrapped
 * object. It then calls the matching member and returns how many results it pushed back. Lua code
 * cannot construct an instance, so it reaches the object through the static Instance field and
 * calls methods or reads and writes properties on it.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.IO.Compression;
using UnityEngine.Events;
using UnityEngine.UI;

public class HotAssetsMgrWrap
{
	/// <summary>
	/// Cached once and pushed by GetClassType.
	/// </summary>
	private static Type classType = typeof(HotAssetsMgr);

	public static void Register(IntPtr L)
	{
		// The strings are the keys Lua code uses. __eq is included so that == between two wrapped
		// managers goes through Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CanLoadAsset", CanLoadAsset),
			new LuaMethod("AddAssetName", AddAssetName),
			new LuaMethod("CheckDownloadHotAssets", CheckDownloadHotAssets),
			new LuaMethod("UpdateDownloadTask", UpdateDownloadTask),
			new LuaMethod("LoadHotAssetsDownloadInfo", LoadHotAssetsDownloadInfo),
			new LuaMethod("SaveHotAssetsDownloaded", SaveHotAssetsDownloaded),
			new LuaMethod("New", _CreateHotAssetsMgr),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter. IsWifiState, HotAssetNames,
		// HotAssetsDownloaded, DownloadProgress and Instance have no setter registered.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("EnableDowloadNotWifi", get_EnableDowloadNotWifi, set_EnableDowloadNotWifi),
			new LuaField("IsWifiState", get_IsWifiState, null),
			new LuaField("HotAssetNames", get_HotAssetNames, null),
			new LuaField("HotAssetsDownloaded", get_HotAssetsDownloaded, null),
			new LuaField("ServerResUrlRealy", get_ServerResUrlRealy, set_ServerResUrlRealy),
			new LuaField("ConfigLoaded", get_ConfigLoaded, set_ConfigLoaded),
			new LuaField("DownloadProgress", get_DownloadProgress, null),
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "HotAssetsMgr", typeof(HotAssetsMgr), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHotAssetsMgr(IntPtr L)
	{
		// HotAssetsMgr.New() from Lua always ends here with an error; instances are reached
		// through the Instance field.
		LuaDLL.luaL_error(L, "HotAssetsMgr class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableDowloadNotWifi(IntPtr L)
	{
		// Slot 1 is the value being indexed. The result is cast directly, so a null result reaches
		// the check below rather than failing the cast.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means the name was looked up on a plain Lua table and is reported
			// as an unknown member. Any other value is reported as indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableDowloadNotWifi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableDowloadNotWifi on a nil value");
			}
		}

		// Reached only with a non-null obj, because luaL_error raises a Lua error instead of
		// returning.
		LuaScriptMgr.Push(L, obj.EnableDowloadNotWifi);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsWifiState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsWifiState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsWifiState on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsWifiState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HotAssetNames(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HotAssetNames");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HotAssetNames on a nil value");
			}
		}

		// PushObject is used rather than Push, so the collection goes to Lua as a wrapped object.
		LuaScriptMgr.PushObject(L, obj.HotAssetNames);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HotAssetsDownloaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HotAssetsDownloaded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HotAssetsDownloaded on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HotAssetsDownloaded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ServerResUrlRealy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ServerResUrlRealy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ServerResUrlRealy on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ServerResUrlRealy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfigLoaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ConfigLoaded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ConfigLoaded on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ConfigLoaded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DownloadProgress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DownloadProgress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DownloadProgress on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DownloadProgress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// A static field, so nothing is read from the stack and no null check is needed.
		LuaScriptMgr.Push(L, HotAssetsMgr.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnableDowloadNotWifi(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableDowloadNotWifi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableDowloadNotWifi on a nil value");
			}
		}

		// A setter receives the object, the key and the new value, so the value sits in slot 3.
		obj.EnableDowloadNotWifi = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ServerResUrlRealy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ServerResUrlRealy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ServerResUrlRealy on a nil value");
			}
		}

		// The slot 3 value is read as a boolean, as in the other two setters.
		obj.ServerResUrlRealy = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ConfigLoaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ConfigLoaded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ConfigLoaded on a nil value");
			}
		}

		obj.ConfigLoaded = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanLoadAsset(IntPtr L)
	{
		// Two slots are expected: the manager in slot 1, passed by colon syntax such as
		// mgr:CanLoadAsset(name), and the asset name in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 is fetched as a Unity object, matching the MonoBehaviour base given in Register.
		// The string names the expected type.
		HotAssetsMgr obj = (HotAssetsMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HotAssetsMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.CanLoadAsset(arg0);
		// One boolean is pushed, so one result is reported to Lua.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAssetName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HotAssetsMgr obj = (HotAssetsMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HotAssetsMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Nothing is pushed back, so the count returned is 0.
		obj.AddAssetName(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckDownloadHotAssets(IntPtr L)
	{
		// Only self is expected. A dot-syntax call without the object, or a call with extra
		// arguments, fails this count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HotAssetsMgr");
		obj.CheckDownloadHotAssets();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateDownloadTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HotAssetsMgr");
		obj.UpdateDownloadTask();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadHotAssetsDownloadInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HotAssetsMgr");
		obj.LoadHotAssetsDownloadInfo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveHotAssetsDownloaded(IntPtr L)
	{
		// Same shape as the other no-argument methods: self only and no results.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HotAssetsMgr obj = (HotAssetsMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HotAssetsMgr");
		obj.SaveHotAssetsDownloaded();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any value that is not a UnityEngine.Object into null, so comparing two
		// such values yields true.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's overloaded == treats a destroyed object as equal to null. A
		// destroyed manager therefore compares equal to a null operand.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
