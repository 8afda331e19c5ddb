/*
 * Exposes ActivitiesSummaryTable to Lua scripts through the LuaInterface binding layer. Register
 * builds one table of callable methods and one of read-only fields, and hands both to
 * LuaScriptMgr.RegisterLib. Each entry in those tables maps a Lua name to a static callback in
 * this class. Every callback takes the Lua state pointer, reads its arguments from the Lua stack
 * by index (index 1 is the receiver for instance members), calls the matching
 * ActivitiesSummaryTable member and returns how many values it pushed back. Register must run
 * against a state before Lua code can use the ActivitiesSummaryTable name, and the cached
 * classType is the only shared state.
 */
using System;
using LuaInterface;

/// <summary>
/// A static-only adapter that holds no per-object state, so one registration serves every
/// ActivitiesSummaryTable instance seen from Lua.
/// </summary>
public class ActivitiesSummaryTableWrap
{
	/// <summary>
	/// The name strings in both tables are what Lua code writes, so renaming one changes the
	/// script-facing API without touching the C# member it calls.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "New" maps to _CreateActivitiesSummaryTable, so Lua code builds instances with
		// ActivitiesSummaryTable.New() rather than through a C# constructor name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", ActivitiesSummaryTableWrap.Dispose),
			new LuaMethod("Serialize", ActivitiesSummaryTableWrap.Serialize),
			new LuaMethod("Deserialize", ActivitiesSummaryTableWrap.Deserialize),
			new LuaMethod("Parser", ActivitiesSummaryTableWrap.Parser),
			new LuaMethod("Converter", ActivitiesSummaryTableWrap.Converter),
			new LuaMethod("New", ActivitiesSummaryTableWrap._CreateActivitiesSummaryTable),
			new LuaMethod("GetClassType", ActivitiesSummaryTableWrap.GetClassType)
		};
		// Each of the sixteen fields passes a getter and null for the setter, so this class gives
		// Lua a read path for these values and no write path.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ActivityDescribe", ActivitiesSummaryTableWrap.get_ActivityDescribe, null),
			new LuaField("ActivityIcon", ActivitiesSummaryTableWrap.get_ActivityIcon, null),
			new LuaField("ActivityName", ActivitiesSummaryTableWrap.get_ActivityName, null),
			new LuaField("ActivityTable", ActivitiesSummaryTableWrap.get_ActivityTable, null),
			new LuaField("ActivityType", ActivitiesSummaryTableWrap.get_ActivityType, null),
			new LuaField("ActivityGroupId", ActivitiesSummaryTableWrap.get_ActivityGroupId, null),
			new LuaField("StartTime", ActivitiesSummaryTableWrap.get_StartTime, null),
			new LuaField("EndTime", ActivitiesSummaryTableWrap.get_EndTime, null),
			new LuaField("Level", ActivitiesSummaryTableWrap.get_Level, null),
			new LuaField("VipLevel", ActivitiesSummaryTableWrap.get_VipLevel, null),
			new LuaField("ServerOpenInterval", ActivitiesSummaryTableWrap.get_ServerOpenInterval, null),
			new LuaField("Enable", ActivitiesSummaryTableWrap.get_Enable, null),
			new LuaField("ActivityBG", ActivitiesSummaryTableWrap.get_ActivityBG, null),
			new LuaField("ActivityLabel", ActivitiesSummaryTableWrap.get_ActivityLabel, null),
			new LuaField("ActivityContentBG", ActivitiesSummaryTableWrap.get_ActivityContentBG, null),
			new LuaField("Announce", ActivitiesSummaryTableWrap.get_Announce, null)
		};
		// The last argument names TableBase as the base type of the library registered under the
		// Lua name ActivitiesSummaryTable.
		LuaScriptMgr.RegisterLib(L, "ActivitiesSummaryTable", typeof(ActivitiesSummaryTable), regs, fields, typeof(TableBase));
	}

	/// <summary>
	/// The attribute lets this static method be called back from native Lua code on ahead-of-time
	/// compiled platforms, and every callback in the class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateActivitiesSummaryTable(IntPtr L)
	{
		// On entry, lua_gettop returns the number of values on the stack, which is the number of
		// arguments the Lua call passed.
		int count = LuaDLL.lua_gettop(L);
		// Only an argument-free call is accepted. ActivitiesSummaryTable.New() pushes one new
		// object and returns 1, while New(5) gives a count of 1 and goes to the error.
		if (count == 0)
		{
			ActivitiesSummaryTable obj = new ActivitiesSummaryTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// luaL_error raises a Lua error that carries this message back to the calling script.
		LuaDLL.luaL_error(L, "invalid arguments to method: ActivitiesSummaryTable.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type object, so Lua receives the same Type on every call.
		LuaScriptMgr.Push(L, ActivitiesSummaryTableWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityDescribe(IntPtr L)
	{
		// Index 1 is the receiver: a Lua expression obj.ActivityDescribe arrives with obj as the
		// first stack value.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		// A null object casts to null and reaches the check below, while an object of another type
		// makes the cast throw InvalidCastException.
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			// When no object was found, the Lua type of the receiver picks the message. A plain
			// Lua table means the field was looked up on a table that lacks it, and anything else
			// is reported as indexing a nil value.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityDescribe");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityDescribe on a nil value");
			}
		}
		// Returning 1 tells Lua that the getter produced exactly one value, the property pushed
		// here.
		LuaScriptMgr.Push(L, activitiesSummaryTable.ActivityDescribe);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityIcon(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityIcon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityIcon on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.ActivityIcon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.ActivityName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityTable(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityTable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityTable on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.ActivityTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.ActivityType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityGroupId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityGroupId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityGroupId on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.ActivityGroupId);
		return 1;
	}

	/// <summary>
	/// StartTime, EndTime and the getters after them repeat the get_ActivityDescribe steps, with
	/// only the property and the member name in the messages changed. A new getter is reached from
	/// Lua only once it is also added to the field table in Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StartTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.StartTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EndTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.EndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.Level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_VipLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VipLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VipLevel on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.VipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ServerOpenInterval(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ServerOpenInterval");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ServerOpenInterval on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.ServerOpenInterval);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Enable(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Enable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.Enable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityBG(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityBG");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityBG on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.ActivityBG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityLabel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityLabel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityLabel on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.ActivityLabel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityContentBG(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityContentBG");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityContentBG on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.ActivityContentBG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Announce(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)obj;
		if (activitiesSummaryTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Announce");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Announce on a nil value");
			}
		}
		LuaScriptMgr.Push(L, activitiesSummaryTable.Announce);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		// Requires exactly one value on the stack, the receiver, before disposing it.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivitiesSummaryTable");
		activitiesSummaryTable.Dispose();
		// Returns 0 because nothing is pushed back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		// Expects two arguments: the receiver at index 1 and a Stream at index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivitiesSummaryTable");
		global::System.IO.Stream stream = (global::System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(global::System.IO.Stream));
		// Serialize takes the stream by ref, so it may replace the reference. Pushing stream
		// afterwards hands Lua whatever stream the method left in the variable, which may differ
		// from the argument it passed in.
		activitiesSummaryTable.Serialize(ref stream);
		LuaScriptMgr.PushObject(L, stream);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ActivitiesSummaryTable activitiesSummaryTable = (ActivitiesSummaryTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivitiesSummaryTable");
		global::System.IO.Stream stream = (global::System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(global::System.IO.Stream));
		// Fills the existing receiver from the stream and returns 0 results. Unlike Serialize, the
		// stream is not passed by ref and is not pushed back.
		activitiesSummaryTable.Deserialize(stream);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Parser(IntPtr L)
	{
		// Parser is called statically: the single argument at index 1 is the stream, and there is
		// no receiver.
		LuaScriptMgr.CheckArgsCount(L, 1);
		global::System.IO.Stream stream = (global::System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(global::System.IO.Stream));
		// The result is a dictionary from int keys to TableBase entries, pushed to Lua as one
		// object.
		global::System.Collections.Generic.Dictionary<int, TableBase> obj = ActivitiesSummaryTable.Parser(stream);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject takes the argument without a declared type, so any Lua value is passed on
		// to ActivitiesSummaryTable.Converter as an object.
		object obj = LuaScriptMgr.GetVarObject(L, 1);
		global::System.Collections.Generic.Dictionary<int, TableBase> o = ActivitiesSummaryTable.Converter(obj);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Computed once when the class initializes, so GetClassType pushes this stored value instead
	/// of evaluating typeof on each call.
	/// </summary>
	private static Type classType = typeof(ActivitiesSummaryTable);
}
