/*
 * Binds UIRelicWarPage into Lua under that name, with UIBasePage as base. Creator and
 * OpenBattlePage are static and take no arguments, ConnectionLost is called on an instance with an
 * integer, New raises an error, and __eq uses Unity object equality.
 */
using System;
using UnityEngine;
using LuaInterface;

public class UIRelicWarPageWrap
{
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Creator", Creator),
		new LuaMethod("OpenBattlePage", OpenBattlePage),
		new LuaMethod("ConnectionLost", ConnectionLost),
		new LuaMethod("New", _CreateUIRelicWarPage),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	static Type classType = typeof(UIRelicWarPage);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIRelicWarPage(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIRelicWarPage class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UIRelicWarPage", typeof(UIRelicWarPage), regs, fields, typeof(UIBasePage));
	}

	/// <summary>
	/// Dot call with no arguments. It pushes the UIBasePage the factory returns as the single
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Creator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		UIBasePage o = UIRelicWarPage.Creator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static call with zero arguments. It pushes nothing, so Lua sees no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenBattlePage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		UIRelicWarPage.OpenBattlePage();
		return 0;
	}

	/// <summary>
	/// Expects the instance in slot 1 and a number in slot 2. The number is cast to int with
	/// truncation toward zero, so 2.8 arrives as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConnectionLost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIRelicWarPage obj = (UIRelicWarPage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIRelicWarPage");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ConnectionLost(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = left == right;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
