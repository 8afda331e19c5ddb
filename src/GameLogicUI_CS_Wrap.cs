/*
 * Exposes two table-row classes, VipLevelActivityGiftTable and VipLevelActivityTable, to Lua
 * scripts through LuaInterface. Each wrapper's Register builds two lists, one of static method
 * callbacks and one of read-only field getters, and hands both to LuaScriptMgr.RegisterLib under
 * the class name with TableBase as the base type. When Lua calls one of these callbacks it passes
 * the state pointer L. The callback reads its arguments from the Lua stack, calls the matching C#
 * member, pushes any result back and returns how many values it pushed. Register must run against
 * a state before any of these names can be used from Lua.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for VipLevelActivityGiftTable, with seven methods and one read-only field, Gifts.
/// </summary>
public class VipLevelActivityGiftTableWrap
{
	/// <summary>
	/// Each delegate is created on the first Register and kept in a static field. Later
	/// registrations reuse the same instance, and the delegate stays referenced while native Lua
	/// may still call through it.
	/// </summary>
	private static LuaCSFunction _m0;
	private static LuaCSFunction _m1;
	private static LuaCSFunction _m2;
	private static LuaCSFunction _m3;
	private static LuaCSFunction _m4;
	private static LuaCSFunction _m5;
	private static LuaCSFunction _m6;
	private static LuaCSFunction _g_get_Gifts;

	/// <summary>
	/// GetClassType returns this unchanged, so Lua can get the System.Type of the wrapped class.
	/// </summary>
	private static Type classType = typeof(VipLevelActivityGiftTable);

	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua code calls. New maps to the constructor wrapper
		// rather than to a method on the class.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", _m0 ?? (_m0 = Dispose)),
			new LuaMethod("Serialize", _m1 ?? (_m1 = Serialize)),
			new LuaMethod("Deserialize", _m2 ?? (_m2 = Deserialize)),
			new LuaMethod("Parser", _m3 ?? (_m3 = Parser)),
			new LuaMethod("Converter", _m4 ?? (_m4 = Converter)),
			new LuaMethod("New", _m5 ?? (_m5 = _CreateVipLevelActivityGiftTable)),
			new LuaMethod("GetClassType", _m6 ?? (_m6 = GetClassType)),
		};

		// Passing null as the setter leaves Gifts readable from Lua but not assignable.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Gifts", _g_get_Gifts ?? (_g_get_Gifts = get_Gifts), null),
		};

		// Registers the methods and fields under the Lua name VipLevelActivityGiftTable, with
		// TableBase given as the base type.
		LuaScriptMgr.RegisterLib(L, "VipLevelActivityGiftTable", typeof(VipLevelActivityGiftTable), regs, fields, typeof(TableBase));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native code, which ahead-of-time
	/// platforms such as iOS need for reverse P/Invoke.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateVipLevelActivityGiftTable(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed, and New accepts only zero.
		// VipLevelActivityGiftTable.New() succeeds, while VipLevelActivityGiftTable.New(1) reaches
		// the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			VipLevelActivityGiftTable obj = new VipLevelActivityGiftTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// In the Lua C API, luaL_error raises an error and does not return to the caller, so
			// the return 0 below only gives every path a return value.
			LuaDLL.luaL_error(L, "invalid arguments to method: VipLevelActivityGiftTable.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter behind the Gifts field; argument 1 is the object being indexed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Gifts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipLevelActivityGiftTable obj = (VipLevelActivityGiftTable)o;

		// When argument 1 does not resolve to an object, obj is null and the branches below choose
		// the error text by the Lua type of that argument.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 means the member was looked up on a Lua table rather than on a
			// wrapped instance, so the message reports an unknown member. Any other type, such as
			// nil, reports indexing a nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Gifts");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Gifts on a nil value");
			}
		}

		// Gifts goes to Lua through PushObject as an object reference, whereas the getters in
		// VipLevelActivityTableWrap call Push.
		LuaScriptMgr.PushObject(L, obj.Gifts);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		// Lua's colon call obj:Dispose() passes the instance as the single argument this checks
		// for.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Argument 1 is the instance itself, fetched with the class name the method is registered
		// under.
		VipLevelActivityGiftTable obj = (VipLevelActivityGiftTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipLevelActivityGiftTable");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Called as obj:Serialize(stream), so self is argument 1 and the stream is argument 2, giving
	/// the count of 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipLevelActivityGiftTable obj = (VipLevelActivityGiftTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipLevelActivityGiftTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Serialize takes the stream by ref and may replace it. The value read after the call, not
		// the one passed in, is pushed back as the single result.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	/// <summary>
	/// Unlike Serialize, Deserialize returns nothing to Lua, so this method pushes no value and
	/// returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipLevelActivityGiftTable obj = (VipLevelActivityGiftTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipLevelActivityGiftTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		return 0;
	}

	/// <summary>
	/// Parser and Converter call static methods on the class, so there is no self: the input is
	/// argument 1 and the count is 1. Each pushes the resulting Dictionary&lt;int, TableBase&gt; to
	/// Lua as one object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		System.Collections.Generic.Dictionary<int, TableBase> o = VipLevelActivityGiftTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Converter reads argument 1 as a plain object with no type requirement, unlike Parser,
		// which reads it as a System.IO.Stream.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<int, TableBase> o = VipLevelActivityGiftTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
/// <summary>
/// Lua binding for VipLevelActivityTable, built the same way as the gift wrapper above, with the
/// same seven methods but nine read-only fields.
/// </summary>
public class VipLevelActivityTableWrap
{
	private static LuaCSFunction _m0;
	private static LuaCSFunction _m1;
	private static LuaCSFunction _m2;
	private static LuaCSFunction _m3;
	private static LuaCSFunction _m4;
	private static LuaCSFunction _m5;
	private static LuaCSFunction _m6;
	/// <summary>
	/// One cached getter delegate per exposed field, kept in a static field for the same reason as
	/// the method delegates.
	/// </summary>
	private static LuaCSFunction _g_get_ActivityCondition;
	private static LuaCSFunction _g_get_ActivityType;
	private static LuaCSFunction _g_get_SubGroupId;
	private static LuaCSFunction _g_get_VipLevel;
	private static LuaCSFunction _g_get_Enabled;
	private static LuaCSFunction _g_get_ActivityDescribe;
	private static LuaCSFunction _g_get_ActivityName;
	private static LuaCSFunction _g_get_StartTime;
	private static LuaCSFunction _g_get_EndTime;

	private static Type classType = typeof(VipLevelActivityTable);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", _m0 ?? (_m0 = Dispose)),
			new LuaMethod("Serialize", _m1 ?? (_m1 = Serialize)),
			new LuaMethod("Deserialize", _m2 ?? (_m2 = Deserialize)),
			new LuaMethod("Parser", _m3 ?? (_m3 = Parser)),
			new LuaMethod("Converter", _m4 ?? (_m4 = Converter)),
			new LuaMethod("New", _m5 ?? (_m5 = _CreateVipLevelActivityTable)),
			new LuaMethod("GetClassType", _m6 ?? (_m6 = GetClassType)),
		};

		// Every field here has a null setter, so Lua can read these fields but not assign them. A
		// property added to VipLevelActivityTable stays invisible to Lua until it gets a getter
		// and an entry here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ActivityCondition", _g_get_ActivityCondition ?? (_g_get_ActivityCondition = get_ActivityCondition), null),
			new LuaField("ActivityType", _g_get_ActivityType ?? (_g_get_ActivityType = get_ActivityType), null),
			new LuaField("SubGroupId", _g_get_SubGroupId ?? (_g_get_SubGroupId = get_SubGroupId), null),
			new LuaField("VipLevel", _g_get_VipLevel ?? (_g_get_VipLevel = get_VipLevel), null),
			new LuaField("Enabled", _g_get_Enabled ?? (_g_get_Enabled = get_Enabled), null),
			new LuaField("ActivityDescribe", _g_get_ActivityDescribe ?? (_g_get_ActivityDescribe = get_ActivityDescribe), null),
			new LuaField("ActivityName", _g_get_ActivityName ?? (_g_get_ActivityName = get_ActivityName), null),
			new LuaField("StartTime", _g_get_StartTime ?? (_g_get_StartTime = get_StartTime), null),
			new LuaField("EndTime", _g_get_EndTime ?? (_g_get_EndTime = get_EndTime), null),
		};

		// Uses the same TableBase base type as the gift table's registration.
		LuaScriptMgr.RegisterLib(L, "VipLevelActivityTable", typeof(VipLevelActivityTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateVipLevelActivityTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			VipLevelActivityTable obj = new VipLevelActivityTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: VipLevelActivityTable.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Each getter below repeats one pattern. It resolves argument 1 and raises an error whose text
	/// depends on whether that argument is a table. Otherwise it pushes the property value and
	/// returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityCondition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipLevelActivityTable obj = (VipLevelActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityCondition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityCondition on a nil value");
			}
		}

		// This getter and the others in this wrapper use Push rather than PushObject; the overload
		// chosen depends on the property's C# type.
		LuaScriptMgr.Push(L, obj.ActivityCondition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipLevelActivityTable obj = (VipLevelActivityTable)o;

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
	private static int get_SubGroupId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipLevelActivityTable obj = (VipLevelActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SubGroupId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SubGroupId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SubGroupId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_VipLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipLevelActivityTable obj = (VipLevelActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VipLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VipLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.VipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Enabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipLevelActivityTable obj = (VipLevelActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Enabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Enabled on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Enabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityDescribe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipLevelActivityTable obj = (VipLevelActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityDescribe");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityDescribe on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivityDescribe);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipLevelActivityTable obj = (VipLevelActivityTable)o;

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
	private static int get_StartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipLevelActivityTable obj = (VipLevelActivityTable)o;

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

		// StartTime and EndTime are pushed exactly as the property returns them, with no
		// conversion in this wrapper.
		LuaScriptMgr.Push(L, obj.StartTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipLevelActivityTable obj = (VipLevelActivityTable)o;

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

		LuaScriptMgr.Push(L, obj.EndTime);
		return 1;
	}

	/// <summary>
	/// Follows the same argument rules as the gift wrapper's Dispose: one argument, the instance,
	/// and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipLevelActivityTable obj = (VipLevelActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipLevelActivityTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipLevelActivityTable obj = (VipLevelActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipLevelActivityTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// As with the gift table, Lua receives the stream as it stands after the call, which may
		// be a replacement.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipLevelActivityTable obj = (VipLevelActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipLevelActivityTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		return 0;
	}

	/// <summary>
	/// Static call with the stream as argument 1; the resulting dictionary goes to Lua as one
	/// object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		System.Collections.Generic.Dictionary<int, TableBase> o = VipLevelActivityTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the dictionary that VipLevelActivityTable.Converter builds from whatever value Lua
	/// passes in.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<int, TableBase> o = VipLevelActivityTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
