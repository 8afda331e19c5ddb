/*
 * Exposes TimeLimitActivityDetailTable to Lua scripts through LuaInterface. Register builds a list
 * of callable methods and a list of read-only fields, then hands both to LuaScriptMgr.RegisterLib
 * under the Lua name TimeLimitActivityDetailTable. Each callback receives the Lua state, reads its
 * arguments from the Lua stack, calls into the wrapped object, pushes any result back and returns
 * how many values it pushed. In every getter the indexed object sits at stack slot 1, and every
 * method takes that same object as self in slot 1, with any further arguments after it.
 */
using System;
using LuaInterface;

public class TimeLimitActivityDetailTableWrap
{
	public static void Register(IntPtr L)
	{
		// These are the Lua-callable methods. New maps to the constructor callback rather than to
		// a method of the wrapped type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("New", _CreateTimeLimitActivityDetailTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field passes null as its setter, so Lua can read these members but has no
		// assignment callback for them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ActivityId", get_ActivityId, null),
			new LuaField("ActivitySubId", get_ActivitySubId, null),
			new LuaField("ActivitySubType", get_ActivitySubType, null),
			new LuaField("Price", get_Price, null),
			new LuaField("OrigPrice", get_OrigPrice, null),
			new LuaField("Cost", get_Cost, null),
			new LuaField("Duration", get_Duration, null),
			new LuaField("Icon", get_Icon, null),
			new LuaField("Rewards", get_Rewards, null),
		};

		// TableBase is passed as the parent type, and the name string is what Lua code uses to
		// reach this class.
		LuaScriptMgr.RegisterLib(L, "TimeLimitActivityDetailTable", typeof(TimeLimitActivityDetailTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTimeLimitActivityDetailTable(IntPtr L)
	{
		// New accepts no arguments because lua_gettop counts the values on the stack.
		// TimeLimitActivityDetailTable.New() gives 0 and builds an object, while New(5) gives 1
		// and takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			TimeLimitActivityDetailTable obj = new TimeLimitActivityDetailTable();
			LuaScriptMgr.PushObject(L, obj);
			// One value, the new object, is left on the stack for Lua.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TimeLimitActivityDetailTable.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in classType instead of evaluating typeof on each call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityId(IntPtr L)
	{
		// Slot 1 holds the value being indexed, which is mapped back to the wrapped C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)o;

		// A null object is reported by looking at the raw Lua type. A plain table means the member
		// name was looked up on something that is not a wrapped object, while any other type is
		// reported as indexing nil.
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

		// Returning 1 tells Lua that exactly one value, the member, was pushed.
		LuaScriptMgr.Push(L, obj.ActivityId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivitySubId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivitySubId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivitySubId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivitySubId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivitySubType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivitySubType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivitySubType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivitySubType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Price(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Price");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Price on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Price);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OrigPrice(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OrigPrice");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OrigPrice on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OrigPrice);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Cost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Cost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Cost on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Cost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Duration");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Duration on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Duration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Icon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Rewards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Rewards");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Rewards on a nil value");
			}
		}

		// Rewards is pushed with PushArray instead of Push, the only member in this class that
		// goes through the array path.
		LuaScriptMgr.PushArray(L, obj.Rewards);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Only the receiver is allowed, so a call with extra arguments fails the count check
		// before the object is touched.
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeLimitActivityDetailTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeLimitActivityDetailTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// The stream is passed by ref, so whatever reference Serialize leaves in arg0, possibly a
		// different stream, is pushed back to Lua as the single result.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeLimitActivityDetailTable obj = (TimeLimitActivityDetailTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeLimitActivityDetailTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Unlike Serialize, nothing is pushed here and 0 results are returned, so Lua gets no
		// value from this call.
		obj.Deserialize(arg0);
		return 0;
	}

	/// <summary>
	/// This Type is cached for GetClassType and is set once when the wrapper class is initialised.
	/// </summary>
	static Type classType = typeof(TimeLimitActivityDetailTable);
}
