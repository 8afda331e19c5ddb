/*
 * Exposes the static FilterKeyWords API to Lua as a plain library table. Each wrapper reads its
 * arguments from the Lua stack by position, calls the matching static method, pushes the results
 * back, and returns how many values it pushed.
 */
using UnityEngine;
using System;
using LuaInterface;

public class FilterKeyWordsWrap
{
	public static void Register(IntPtr L)
	{
		// The string keys are the names Lua scripts call. "New" is mapped to a function that only
		// raises an error, so FilterKeyWords.New() fails with a message instead of creating an
		// instance.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("Find", Find),
			new LuaMethod("Contain", Contain),
			new LuaMethod("ReplaceKeywords", ReplaceKeywords),
			new LuaMethod("New", _CreateFilterKeyWords),
			new LuaMethod("GetClassType", GetClassType),
		};

		// This overload registers functions only, with no type, fields or base type, unlike the
		// FrameItem registration.
		LuaScriptMgr.RegisterLib(L, "FilterKeyWords", regs);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFilterKeyWords(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FilterKeyWords class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Argument 1 must be a Lua array of strings.
		string[] arg0 = LuaScriptMgr.GetArrayString(L, 1);
		FilterKeyWords.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Find(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string[] arg1 = null;
		// The out array is pushed after the bool, so Lua receives two results, as in local found,
		// words = FilterKeyWords.Find(s).
		bool o = FilterKeyWords.Find(arg0, out arg1);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushArray(L, arg1);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Contain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = FilterKeyWords.Contain(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReplaceKeywords(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = FilterKeyWords.ReplaceKeywords(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The Type object that GetClassType hands back to Lua.
	/// </summary>
	static Type classType = typeof(FilterKeyWords);
}
