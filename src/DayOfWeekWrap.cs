/*
 * Exposes System.DayOfWeek to Lua: Register passes the enums table to LuaScriptMgr.RegisterLib,
 * and each entry binds a Lua-visible name to a callback that pushes one DayOfWeek value onto the
 * Lua stack and returns 1, the number of results.
 */
using UnityEngine;
using System;
using LuaInterface;

public class DayOfWeekWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.DayOfWeek", typeof(DayOfWeek), enums);
	}

	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Sunday", GetSunday),
		new LuaMethod("Monday", GetMonday),
		new LuaMethod("Tuesday", GetTuesday),
		new LuaMethod("Wednesday", GetWednesday),
		new LuaMethod("Thursday", GetThursday),
		new LuaMethod("Friday", GetFriday),
		new LuaMethod("Saturday", GetSaturday),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	/// <summary>
	/// The attribute lets native Lua code invoke this static method as a LuaCSFunction on
	/// ahead-of-time compiled platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSunday(IntPtr L)
	{
		LuaScriptMgr.Push(L, DayOfWeek.Sunday);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMonday(IntPtr L)
	{
		LuaScriptMgr.Push(L, DayOfWeek.Monday);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTuesday(IntPtr L)
	{
		LuaScriptMgr.Push(L, DayOfWeek.Tuesday);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetWednesday(IntPtr L)
	{
		LuaScriptMgr.Push(L, DayOfWeek.Wednesday);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetThursday(IntPtr L)
	{
		LuaScriptMgr.Push(L, DayOfWeek.Thursday);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFriday(IntPtr L)
	{
		LuaScriptMgr.Push(L, DayOfWeek.Friday);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSaturday(IntPtr L)
	{
		LuaScriptMgr.Push(L, DayOfWeek.Saturday);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, and the cast truncates it: 2.9 becomes 2, giving Tuesday.
		// A non-numeric argument reads as 0, giving Sunday.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// No range check is done, so 9 produces an unnamed DayOfWeek value.
		DayOfWeek o = (DayOfWeek)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
