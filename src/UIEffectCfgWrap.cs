/*
 * Exposes UIEffectCfg components to Lua under the global name UIEffectCfg. A static table maps Lua
 * names to static callbacks, and Register hands that table and the read-only Ready field to
 * LuaScriptMgr. Each callback reads its arguments from the Lua stack by position, calls the
 * matching instance method, pushes any result and returns how many values it pushed. Lua cannot
 * construct the type, so instances must already exist and be passed in as the receiver.
 */
using System;
using LuaInterface;

public class UIEffectCfgWrap {
	/// <summary>
	/// Pairs each Lua-visible name with its callback; New maps to a function that only raises an
	/// error, and __eq gives Lua equality through Unity's object comparison.
	/// </summary>
	static LuaMethod[] regs = new LuaMethod[] {
		new LuaMethod("CreateEffect", CreateEffect),
		new LuaMethod("ShowEffect", ShowEffect),
		new LuaMethod("ShowEffectAsync", ShowEffectAsync),
		new LuaMethod("New", _CreateUIEffectCfg),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq",Lua_Eq),
	};

	static LuaField[] fields = new LuaField[] {
		new LuaField("Ready", get_Ready, null),
	};

	static Type classType = typeof(UIEffectCfg);

	public static void Register(IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "UIEffectCfg", typeof(UIEffectCfg), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Lets this static method be handed to native Lua code as a callback, which ahead-of-time
	/// compiled platforms require.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIEffectCfg(IntPtr L) {
		LuaDLL.luaL_error(L, "UIEffectCfg class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Ready(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEffectCfg obj = (UIEffectCfg)o;

		// The receiver is missing or is not a UIEffectCfg; the error message tells a plain Lua
		// table apart from nil or any other value.
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Ready");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Ready on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Ready);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateEffect(IntPtr L)
    {
        // The count of four includes the receiver in slot 1, and the name, parent transform and
        // number follow in slots 2 to 4. The number is truncated, so 2.7 arrives as 2.
        LuaScriptMgr.CheckArgsCount(L, 4);
        UIEffectCfg obj = (UIEffectCfg)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIEffectCfg");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
        UnityEngine.GameObject o = obj.CreateEffect(arg0, arg1, arg2);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEffect(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        UIEffectCfg obj = (UIEffectCfg)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIEffectCfg");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
        UnityEngine.GameObject o = obj.ShowEffect(arg0, arg1, arg2);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowEffectAsync(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        UIEffectCfg obj = (UIEffectCfg)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIEffectCfg");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
        // Unlike ShowEffect, nothing is pushed back, so the callback reports zero results.
        obj.ShowEffectAsync(arg0, arg1, arg2);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not a UnityEngine.Object become null through the as cast, and Unity's
		// overloaded == then compares them, so two such values count as equal.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
