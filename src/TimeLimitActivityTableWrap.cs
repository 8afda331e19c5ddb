/*
 * Binds TimeLimitActivityTable to Lua the same way as the detail-table wrapper. Register publishes
 * Dispose, Serialize, Deserialize, New and GetClassType as methods and six members as read-only
 * fields, with TableBase as the parent type. Every callback takes the Lua state, reads arguments
 * from the stack, works on the wrapped object and returns the number of values it pushed. Unlike
 * the detail-table wrapper, every member here goes through the Push path and none uses PushArray.
 */
using System;
using LuaInterface;

public class TimeLimitActivityTableWrap
{
	public static void Register(IntPtr L)
	{
		// New is wired to the constructor callback. GetClassType returns the cached Type, and the
		// other names map to instance methods of the wrapped class.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("New", _CreateTimeLimitActivityTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Setters are null, so these six members can only be read from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ActivityId", get_ActivityId, null),
			new LuaField("ActivityType", get_ActivityType, null),
			new LuaField("Enable", get_Enable, null),
			new LuaField("ActivityName", get_ActivityName, null),
			new LuaField("StartTime", get_StartTime, null),
			new LuaField("EndTime", get_EndTime, null),
		};

		LuaScriptMgr.RegisterLib(L, "TimeLimitActivityTable", typeof(TimeLimitActivityTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTimeLimitActivityTable(IntPtr L)
	{
		// Any argument makes the call invalid. New() leaves 0 values on the stack and succeeds,
		// while New(x) leaves 1 and raises the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			TimeLimitActivityTable obj = new TimeLimitActivityTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TimeLimitActivityTable.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the Type cached in classType as one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityId(IntPtr L)
	{
		// The indexed value at slot 1 is mapped back to its C# object before the member is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityTable obj = (TimeLimitActivityTable)o;

		// When no object is found, a table in slot 1 is reported as an unknown member, and any
		// other Lua type is reported as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivityId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityTable obj = (TimeLimitActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivityType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityTable obj = (TimeLimitActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Enable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Enable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityTable obj = (TimeLimitActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivityName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityTable obj = (TimeLimitActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StartTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityTable obj = (TimeLimitActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
			}
		}

		// Returning 1 tells Lua that one value, EndTime, is on the stack.
		LuaScriptMgr.Push(L, obj.EndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Dispose accepts only the receiver, and the count check runs before the object is
		// fetched.
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeLimitActivityTable obj = (TimeLimitActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeLimitActivityTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeLimitActivityTable obj = (TimeLimitActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeLimitActivityTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Serialize may replace the stream through ref, and the value in arg0 afterwards is what
		// Lua receives.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeLimitActivityTable obj = (TimeLimitActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeLimitActivityTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// No results are pushed, so Lua gets nothing back from Deserialize.
		obj.Deserialize(arg0);
		return 0;
	}

	/// <summary>
	/// This is set once at class initialisation and shared by every GetClassType call.
	/// </summary>
	static Type classType = typeof(TimeLimitActivityTable);
}
