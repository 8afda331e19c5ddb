/*
 * Exposes System.TimeSpan to Lua scripts through LuaInterface. Register builds one table of method
 * callbacks and one of field getters, then hands both to LuaScriptMgr.RegisterLib under the name
 * "System.TimeSpan". Callbacks read their arguments from the Lua stack at L, call the matching
 * TimeSpan member, push the result and return how many values they pushed. Instance members expect
 * the TimeSpan itself at stack index 1, while static members read only their own arguments. The
 * double-underscore entries are metamethods, so Lua's tostring, +, -, unary minus and == work on
 * TimeSpan values.
 */
using System;
using LuaInterface;

public class TimeSpanWrap
{
	public static void Register(IntPtr L)
	{
		// Keys are the names Lua code uses. "New" is routed to _CreateTimeSpan, and the __ entries
		// are metamethods that Lua calls for operators rather than by name.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Add", Add),
			new LuaMethod("Compare", Compare),
			new LuaMethod("CompareTo", CompareTo),
			new LuaMethod("Equals", Equals),
			new LuaMethod("Duration", Duration),
			new LuaMethod("FromDays", FromDays),
			new LuaMethod("FromHours", FromHours),
			new LuaMethod("FromMinutes", FromMinutes),
			new LuaMethod("FromSeconds", FromSeconds),
			new LuaMethod("FromMilliseconds", FromMilliseconds),
			new LuaMethod("FromTicks", FromTicks),
			new LuaMethod("GetHashCode", GetHashCode),
			new LuaMethod("Negate", Negate),
			new LuaMethod("Parse", Parse),
			new LuaMethod("TryParse", TryParse),
			new LuaMethod("Subtract", Subtract),
			new LuaMethod("ToString", ToString),
			new LuaMethod("New", _CreateTimeSpan),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
			new LuaMethod("__add", Lua_Add),
			new LuaMethod("__sub", Lua_Sub),
			new LuaMethod("__eq", Lua_Eq),
			new LuaMethod("__unm", Lua_Neg),
		};
		// Every field gets a getter and a null setter. Static constants and per-value properties
		// share this table; the per-value ones read the TimeSpan from stack index 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TicksPerDay", get_TicksPerDay, null),
			new LuaField("TicksPerHour", get_TicksPerHour, null),
			new LuaField("TicksPerMillisecond", get_TicksPerMillisecond, null),
			new LuaField("TicksPerMinute", get_TicksPerMinute, null),
			new LuaField("TicksPerSecond", get_TicksPerSecond, null),
			new LuaField("MaxValue", get_MaxValue, null),
			new LuaField("MinValue", get_MinValue, null),
			new LuaField("Zero", get_Zero, null),
			new LuaField("Days", get_Days, null),
			new LuaField("Hours", get_Hours, null),
			new LuaField("Milliseconds", get_Milliseconds, null),
			new LuaField("Minutes", get_Minutes, null),
			new LuaField("Seconds", get_Seconds, null),
			new LuaField("Ticks", get_Ticks, null),
			new LuaField("TotalDays", get_TotalDays, null),
			new LuaField("TotalHours", get_TotalHours, null),
			new LuaField("TotalMilliseconds", get_TotalMilliseconds, null),
			new LuaField("TotalMinutes", get_TotalMinutes, null),
			new LuaField("TotalSeconds", get_TotalSeconds, null),
		};
		LuaScriptMgr.RegisterLib(L, "System.TimeSpan", typeof(TimeSpan), methods, fields, null);
	}


	/// <summary>
	/// The MonoPInvokeCallback attribute on each callback lets it be passed to native Lua as a
	/// LuaCSFunction under ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTimeSpan(IntPtr L)
	{
		// The overload is chosen only by argument count, not by argument type. Counts of 2 and
		// above 5 fall through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// A single number is taken as a tick count. The cast to long drops any fraction, so
			// New(15.9) gives 15 ticks.
			long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
			TimeSpan obj = new TimeSpan(arg0);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			// Three numbers are hours, minutes and seconds, so New(1, 30, 0) gives 01:30:00, which
			// is 5400 seconds. Each number is cast to int, dropping fractions.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			TimeSpan obj = new TimeSpan(arg0, arg1, arg2);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 4)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			// The constructor throws ArgumentOutOfRangeException if the total falls outside the
			// TimeSpan range. Out-of-range parts are otherwise allowed: New(0, 25, 0, 0) carries
			// over to 1.01:00:00.
			TimeSpan obj = new TimeSpan(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 5)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
			// The fifth number is milliseconds.
			TimeSpan obj = new TimeSpan(arg0, arg1, arg2, arg3, arg4);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 0)
		{
			// With no arguments the value is the default TimeSpan, which has zero ticks.
			LuaScriptMgr.PushValue(L, new TimeSpan());
			return 1;
		}
		// No value is pushed on this path; the return of 0 only satisfies the signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: TimeSpan.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type object stored in classType, not a TimeSpan value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TicksPerDay(IntPtr L)
	{
		// The static constants read no arguments and push plain numbers.
		LuaScriptMgr.Push(L, TimeSpan.TicksPerDay);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TicksPerHour(IntPtr L)
	{
		LuaScriptMgr.Push(L, TimeSpan.TicksPerHour);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TicksPerMillisecond(IntPtr L)
	{
		LuaScriptMgr.Push(L, TimeSpan.TicksPerMillisecond);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TicksPerMinute(IntPtr L)
	{
		LuaScriptMgr.Push(L, TimeSpan.TicksPerMinute);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TicksPerSecond(IntPtr L)
	{
		LuaScriptMgr.Push(L, TimeSpan.TicksPerSecond);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaxValue(IntPtr L)
	{
		// TimeSpan results go through PushValue, while numbers, strings and bools go through Push.
		LuaScriptMgr.PushValue(L, TimeSpan.MaxValue);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MinValue(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, TimeSpan.MinValue);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Zero(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, TimeSpan.Zero);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Days(IntPtr L)
	{
		// Index 1 holds the receiver. If it isn't a CLR object, a table there is reported as an
		// unknown member, which covers reading Days off a table such as the class table. Anything
		// else is reported as indexing nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if(type == LuaInterface.LuaTypes.LUA_TTABLE) 
			    LuaDLL.luaL_error(L, "unknown member name Days");
			else
                LuaDLL.luaL_error(L, "attempt to index Days on a nil value");
		}
		// This is an unboxing cast, so a CLR object of another type throws InvalidCastException.
		TimeSpan obj = (TimeSpan)o;
		// Days is the whole-day part only: for 1.12:00:00 it is 1, while TotalDays gives 1.5.
		LuaScriptMgr.Push(L, obj.Days);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Hours(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if(type == LuaInterface.LuaTypes.LUA_TTABLE) 
			    LuaDLL.luaL_error(L, "unknown member name Hours");
			else
                LuaDLL.luaL_error(L, "attempt to index Hours on a nil value");
		}
		TimeSpan obj = (TimeSpan)o;
		// Hours is the hour part, from -23 to 23, and not the total hours.
		LuaScriptMgr.Push(L, obj.Hours);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Milliseconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if(type == LuaInterface.LuaTypes.LUA_TTABLE) 
			    LuaDLL.luaL_error(L, "unknown member name Milliseconds");
			else
                LuaDLL.luaL_error(L, "attempt to index Milliseconds on a nil value");
		}
		TimeSpan obj = (TimeSpan)o;
		// Milliseconds is the part from -999 to 999 left after whole seconds.
		LuaScriptMgr.Push(L, obj.Milliseconds);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Minutes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if(type == LuaInterface.LuaTypes.LUA_TTABLE) 
			    LuaDLL.luaL_error(L, "unknown member name Minutes");
			else
                LuaDLL.luaL_error(L, "attempt to index Minutes on a nil value");
		}
		TimeSpan obj = (TimeSpan)o;
		// Minutes is the minute part, from -59 to 59.
		LuaScriptMgr.Push(L, obj.Minutes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Seconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if(type == LuaInterface.LuaTypes.LUA_TTABLE) 
			    LuaDLL.luaL_error(L, "unknown member name Seconds");
			else
                LuaDLL.luaL_error(L, "attempt to index Seconds on a nil value");
		}
		TimeSpan obj = (TimeSpan)o;
		// Seconds is the second part, from -59 to 59.
		LuaScriptMgr.Push(L, obj.Seconds);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Ticks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if(type == LuaInterface.LuaTypes.LUA_TTABLE) 
			    LuaDLL.luaL_error(L, "unknown member name Ticks");
			else
                LuaDLL.luaL_error(L, "attempt to index Ticks on a nil value");
		}
		TimeSpan obj = (TimeSpan)o;
		// Ticks is the full length as a long, with 10,000 ticks per millisecond.
		LuaScriptMgr.Push(L, obj.Ticks);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TotalDays(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if(type == LuaInterface.LuaTypes.LUA_TTABLE) 
			    LuaDLL.luaL_error(L, "unknown member name TotalDays");
			else
                LuaDLL.luaL_error(L, "attempt to index TotalDays on a nil value");
		}
		TimeSpan obj = (TimeSpan)o;
		// The Total* getters push doubles that include fractions; for 12:00:00, TotalDays is 0.5.
		LuaScriptMgr.Push(L, obj.TotalDays);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TotalHours(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if(type == LuaInterface.LuaTypes.LUA_TTABLE) 
			    LuaDLL.luaL_error(L, "unknown member name TotalHours");
			else
                LuaDLL.luaL_error(L, "attempt to index TotalHours on a nil value");
		}
		TimeSpan obj = (TimeSpan)o;
		// For 01:30:00, TotalHours is 1.5.
		LuaScriptMgr.Push(L, obj.TotalHours);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TotalMilliseconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if(type == LuaInterface.LuaTypes.LUA_TTABLE) 
			    LuaDLL.luaL_error(L, "unknown member name TotalMilliseconds");
			else
                LuaDLL.luaL_error(L, "attempt to index TotalMilliseconds on a nil value");
		}
		TimeSpan obj = (TimeSpan)o;
		// For 00:00:01.5, TotalMilliseconds is 1500.
		LuaScriptMgr.Push(L, obj.TotalMilliseconds);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TotalMinutes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if(type == LuaInterface.LuaTypes.LUA_TTABLE) 
			    LuaDLL.luaL_error(L, "unknown member name TotalMinutes");
			else
                LuaDLL.luaL_error(L, "attempt to index TotalMinutes on a nil value");
		}
		TimeSpan obj = (TimeSpan)o;
		// For 01:30:00, TotalMinutes is 90.
		LuaScriptMgr.Push(L, obj.TotalMinutes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TotalSeconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if(type == LuaInterface.LuaTypes.LUA_TTABLE) 
			    LuaDLL.luaL_error(L, "unknown member name TotalSeconds");
			else
                LuaDLL.luaL_error(L, "attempt to index TotalSeconds on a nil value");
		}
		TimeSpan obj = (TimeSpan)o;
		// For 00:01:30, TotalSeconds is 90.
		LuaScriptMgr.Push(L, obj.TotalSeconds);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// A TimeSpan prints in the form "01:30:00". When index 1 holds no CLR object, such as the
		// class table, fixed text is pushed instead of raising an error.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o != null) LuaScriptMgr.Push(L, o.ToString()); else LuaScriptMgr.Push(L, "Table: System.TimeSpan");
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The receiver is read with GetNetObjectSelf and the argument with GetNetObject. Add
		// returns a new value and throws OverflowException past MaxValue.
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(TimeSpan));
		TimeSpan o = obj.Add(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Compare(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(TimeSpan));
		TimeSpan arg1 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(TimeSpan));
		// Pushes a negative number, zero or a positive number as arg0 is shorter than, equal to or
		// longer than arg1.
		int o = TimeSpan.Compare(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CompareTo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The TimeSpan-typed branch is tested first so that a TimeSpan argument uses
		// CompareTo(TimeSpan). The second branch passes any other value to CompareTo(object),
		// which returns 1 for null and throws ArgumentException for a non-TimeSpan.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TimeSpan), typeof(TimeSpan)))
		{
			TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
			TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetLuaObject(L, 2);
			int o = obj.CompareTo(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TimeSpan), typeof(object)))
		{
			TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
			object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			int o = obj.CompareTo(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: TimeSpan.CompareTo");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TimeSpan), typeof(TimeSpan)))
		{
			// The receiver is read with GetVarObject here, unlike CompareTo, which uses
			// GetNetObjectSelf.
			TimeSpan obj = (TimeSpan)LuaScriptMgr.GetVarObject(L, 1);
			TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetLuaObject(L, 2);
			bool o = obj.Equals(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TimeSpan), typeof(object)))
		{
			TimeSpan obj = (TimeSpan)LuaScriptMgr.GetVarObject(L, 1);
			object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			// Equals(object) gives false for null or a value that isn't a TimeSpan, rather than
			// throwing.
			bool o = obj.Equals(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: TimeSpan.Equals");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Duration(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		// Duration is the absolute value: -00:05:00 becomes 00:05:00. It throws OverflowException
		// for MinValue, which has no positive counterpart.
		TimeSpan o = obj.Duration();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FromDays(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The number may be fractional, so FromDays(1.5) gives 1.12:00:00. Values outside the
		// TimeSpan range throw OverflowException.
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 1);
		TimeSpan o = TimeSpan.FromDays(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FromHours(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 1);
		TimeSpan o = TimeSpan.FromHours(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FromMinutes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 1);
		TimeSpan o = TimeSpan.FromMinutes(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FromSeconds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 1);
		TimeSpan o = TimeSpan.FromSeconds(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FromMilliseconds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 1);
		TimeSpan o = TimeSpan.FromMilliseconds(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FromTicks(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The number is cast to long before the call, so any fraction of a tick is dropped.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
		TimeSpan o = TimeSpan.FromTicks(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		// The hash is derived from the tick count, so equal TimeSpans give equal hashes.
		int o = obj.GetHashCode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Negate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		// Negate flips the sign and throws OverflowException for MinValue.
		TimeSpan o = obj.Negate();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Parse(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Parse reads text such as "1.02:30:00" (1 day, 2 hours, 30 minutes) and throws
		// FormatException or OverflowException on bad input.
		TimeSpan o = TimeSpan.Parse(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TryParse(IntPtr L)
	{
		// Lua callers pass a second argument where the out parameter sits; only index 1 is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		TimeSpan arg1;
		bool o = TimeSpan.TryParse(arg0,out arg1);
		LuaScriptMgr.Push(L, o);
		// Pushes two results: the success flag, then the parsed value. On failure the value is
		// zero ticks, so callers must check the flag first.
		LuaScriptMgr.PushValue(L, arg1);
		return 2;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Subtract(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(TimeSpan));
		// Subtract returns receiver minus argument, so 01:00:00 minus 00:15:00 is 00:45:00. It
		// throws OverflowException out of range.
		TimeSpan o = obj.Subtract(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		// ToString gives the same text as tostring on a TimeSpan value.
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(TimeSpan));
		TimeSpan arg1 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(TimeSpan));
		// The operator throws OverflowException when the sum leaves the TimeSpan range.
		TimeSpan o = arg0 + arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are read with GetVarObject and unboxed, and == compares tick counts.
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetVarObject(L, 1);
		TimeSpan arg1 = (TimeSpan)LuaScriptMgr.GetVarObject(L, 2);
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Sub(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(TimeSpan));
		TimeSpan arg1 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(TimeSpan));
		// Order matters here: a - b is pushed, not b - a.
		TimeSpan o = arg0 - arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Neg(IntPtr L)
	{
		// Lua passes the operand of unary minus to __unm twice, which is why two arguments are
		// required while only index 1 is read. Negating MinValue throws OverflowException.
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(TimeSpan));
		TimeSpan o = -arg0;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// GetClassType pushes this field.
	/// </summary>
	static Type classType = typeof(TimeSpan);
}
