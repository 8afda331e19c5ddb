/*
 * Registers DateTimeUtil's static helpers as a Lua library named DateTimeUtil and converts values
 * between the Lua stack and each C# call. Register must run before any script uses the library; it
 * binds each Lua name to its callback and declares no fields. The helpers are static, so arguments
 * start at stack slot 1 with no self object. DateTime values cross as .NET objects, not Lua
 * numbers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

public class DateTimeUtilWrap
{
	public static void Register(IntPtr L)
	{
		// Each Lua name matches its C# method except New, which maps to the constructor wrapper
		// and is called as DateTimeUtil.New().
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("toUTP", toUTP),
			new LuaMethod("fromUTP", fromUTP),
			new LuaMethod("GetPastDayCountByTs", GetPastDayCountByTs),
			new LuaMethod("convertTime", convertTime),
			new LuaMethod("compareCurrentTo", compareCurrentTo),
			new LuaMethod("compareTime", compareTime),
			new LuaMethod("convertSeconds2TimeStr", convertSeconds2TimeStr),
			new LuaMethod("calcLeftDay", calcLeftDay),
			new LuaMethod("DateTime2LinuxTimeStamp", DateTime2LinuxTimeStamp),
			new LuaMethod("DateTime2UtcTimeStamp", DateTime2UtcTimeStamp),
			new LuaMethod("NewDateTime", NewDateTime),
			new LuaMethod("New", _CreateDateTimeUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Empty because the library exposes only methods to Lua.
		LuaField[] fields = new LuaField[]
		{
		};

		// typeof(object) is passed as the base type for the registered library.
		LuaScriptMgr.RegisterLib(L, "DateTimeUtil", typeof(DateTimeUtil), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDateTimeUtil(IntPtr L)
	{
		// Only the parameterless constructor is exposed: a stack of size 0 creates and pushes an
		// instance, and any other size raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			DateTimeUtil obj = new DateTimeUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: DateTimeUtil.New");
		}

		// Reached only after luaL_error, which C# treats as a call that may return.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the static classType so scripts can obtain the System.Type of DateTimeUtil.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int toUTP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The cast unboxes the fetched object, so slot 1 must hold a DateTime.
		DateTime arg0 = (DateTime)LuaScriptMgr.GetNetObject(L, 1, typeof(DateTime));
		long o = DateTimeUtil.toUTP(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int fromUTP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Timestamps arrive as Lua doubles, and the cast to long drops any fraction, so 1234.9
		// becomes 1234.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
		DateTime o = DateTimeUtil.fromUTP(arg0);
		// DateTime results are pushed with PushValue, while numeric and string results use Push.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPastDayCountByTs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
		int o = DateTimeUtil.GetPastDayCountByTs(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int convertTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		DateTime o = DateTimeUtil.convertTime(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int compareCurrentTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int o = DateTimeUtil.compareCurrentTo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int compareTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		int o = DateTimeUtil.compareTime(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int convertSeconds2TimeStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The cast truncates toward zero, so -2.5 seconds becomes -2 before conversion.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = DateTimeUtil.convertSeconds2TimeStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int calcLeftDay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DateTime arg0 = (DateTime)LuaScriptMgr.GetNetObject(L, 1, typeof(DateTime));
		int o = DateTimeUtil.calcLeftDay(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DateTime2LinuxTimeStamp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DateTime arg0 = (DateTime)LuaScriptMgr.GetNetObject(L, 1, typeof(DateTime));
		long o = DateTimeUtil.DateTime2LinuxTimeStamp(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DateTime2UtcTimeStamp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DateTime arg0 = (DateTime)LuaScriptMgr.GetNetObject(L, 1, typeof(DateTime));
		long o = DateTimeUtil.DateTime2UtcTimeStamp(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewDateTime(IntPtr L)
	{
		// Six numbers are read from slots 1 to 6, each truncated to int and passed in the same
		// order.
		LuaScriptMgr.CheckArgsCount(L, 6);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
		DateTime o = DateTimeUtil.NewDateTime(arg0,arg1,arg2,arg3,arg4,arg5);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// The Type pushed by GetClassType.
	/// </summary>
	static Type classType = typeof(DateTimeUtil);
}
