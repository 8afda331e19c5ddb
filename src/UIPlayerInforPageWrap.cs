/*
 * Exposes UIPlayerInforPage to Lua under that name, with UIBasePage as its registered base. Lua
 * gets a static Creator factory, GetClassType, an __eq based on Unity object equality, and a New
 * that always raises an error.
 */
using System;
using UnityEngine;
using LuaInterface;

public class UIPlayerInforPageWrap
{
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Creator", Creator),
		new LuaMethod("New", _CreateUIPlayerInforPage),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	static Type classType = typeof(UIPlayerInforPage);

	/// <summary>
	/// Bound to New in regs. It raises a Lua error, so Lua scripts obtain pages through Creator
	/// instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIPlayerInforPage(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIPlayerInforPage class does not have a constructor function");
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
		LuaScriptMgr.RegisterLib(L, "UIPlayerInforPage", typeof(UIPlayerInforPage), regs, fields, typeof(UIBasePage));
	}

	/// <summary>
	/// Takes no arguments, so it is called with dot syntax, and pushes the page the static factory
	/// builds as its one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Creator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		UIBasePage o = UIPlayerInforPage.Creator();
		LuaScriptMgr.Push(L, o);
		return 1;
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
