/*
 * Exposes Unity's UnityEngine.EventSystems.AbstractEventData to Lua under its full dotted name,
 * with Reset and Use as methods and a read-only used field. The constructor entry only raises an
 * error, so scripts can work only with event data objects obtained elsewhere and cannot create
 * their own.
 */
using System;
using LuaInterface;
using UnityEngine.EventSystems;

public class UnityEngine_EventSystems_AbstractEventDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Reset", Reset),
			new LuaMethod("Use", Use),
			new LuaMethod("New", _CreateUnityEngine_EventSystems_AbstractEventData),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("used", get_used, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.EventSystems.AbstractEventData", typeof(AbstractEventData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_EventSystems_AbstractEventData(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.EventSystems.AbstractEventData class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(AbstractEventData);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// used reports whether Use has been called on this event since it was last reset; a nil or
	/// table receiver raises an error instead of returning false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_used(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AbstractEventData obj = (AbstractEventData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name used");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index used on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.used);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AbstractEventData obj = (AbstractEventData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.EventSystems.AbstractEventData");
		obj.Reset();
		return 0;
	}

	/// <summary>
	/// Use marks the event as consumed, so a later read of used returns true until Reset clears it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Use(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AbstractEventData obj = (AbstractEventData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.EventSystems.AbstractEventData");
		obj.Use();
		return 0;
	}
}
