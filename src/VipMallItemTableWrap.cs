/*
 * Binds VipMallItemTable to Lua scripts. Register collects the callbacks below into method and
 * field tables and passes them to LuaScriptMgr.RegisterLib with TableBase as the base type. Each
 * callback reads its arguments from the Lua stack behind L, calls the matching member on the .NET
 * side, pushes any result back and returns how many values it pushed. The field getters all share
 * one pattern: take the receiver from stack slot 1, raise a Lua error when it yields no object,
 * and otherwise push the member's value.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class VipMallItemTableWrap
{
	public static void Register(IntPtr L)
	{
		// Names Lua code calls, each paired with its callback; instances are created from Lua
		// through the New entry.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateVipMallItemTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field gets a getter and a null setter, so Lua can read these values but cannot
		// assign them through this binding.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ShopId", get_ShopId, null),
			new LuaField("ShopSubId", get_ShopSubId, null),
			new LuaField("ShopSize", get_ShopSize, null),
			new LuaField("ShopColor", get_ShopColor, null),
			new LuaField("PictureList", get_PictureList, null),
			new LuaField("IconList", get_IconList, null),
			new LuaField("Num", get_Num, null),
			new LuaField("OrderIndex", get_OrderIndex, null),
		};

		LuaScriptMgr.RegisterLib(L, "VipMallItemTable", typeof(VipMallItemTable), methods, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateVipMallItemTable(IntPtr L)
	{
		// lua_gettop gives the argument count, and New accepts only zero arguments; a call such as
		// New(5) sees a count of 1 and takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			VipMallItemTable obj = new VipMallItemTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: VipMallItemTable.New");
		}

		// A callback's return value is the number of results it pushed; zero here means Lua
		// receives nothing.
		return 0;
	}

	/// <summary>
	/// Cached once and pushed by GetClassType, so every call hands Lua the same Type object.
	/// </summary>
	private static Type classType = typeof(VipMallItemTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShopId(IntPtr L)
	{
		// Slot 1 holds the object being indexed from Lua; a non-null value of another type makes
		// the cast throw, while null goes to the error branch below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallItemTable obj = (VipMallItemTable)o;

		if (obj == null)
		{
			// The message depends on what slot 1 holds: a plain Lua table with no wrapped object
			// is reported as an unknown member, and anything else, such as nil, as indexing a nil
			// value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShopId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShopId on a nil value");
			}
		}

		// One value is pushed, matching the return of 1.
		LuaScriptMgr.Push(L, obj.ShopId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShopSubId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallItemTable obj = (VipMallItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShopSubId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShopSubId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ShopSubId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShopSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallItemTable obj = (VipMallItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShopSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShopSize on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ShopSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShopColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallItemTable obj = (VipMallItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShopColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShopColor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ShopColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PictureList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallItemTable obj = (VipMallItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PictureList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PictureList on a nil value");
			}
		}

		// Array members go through PushArray instead of Push, so Lua receives the array through
		// the array conversion path.
		LuaScriptMgr.PushArray(L, obj.PictureList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IconList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallItemTable obj = (VipMallItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IconList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IconList on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.IconList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallItemTable obj = (VipMallItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Num");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Num on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Num);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OrderIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallItemTable obj = (VipMallItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OrderIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OrderIndex on a nil value");
			}
		}

		// Same read-only getter pattern as the other fields: receiver from slot 1, one pushed
		// result.
		LuaScriptMgr.Push(L, obj.OrderIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Exactly one argument is required, and it must be the receiver itself, so Lua calls this
		// as obj:Dispose().
		VipMallItemTable obj = (VipMallItemTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipMallItemTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipMallItemTable obj = (VipMallItemTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipMallItemTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// The stream is passed by ref, so what gets pushed back is whatever arg0 holds after the
		// call, whether the same stream or one the method assigned.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipMallItemTable obj = (VipMallItemTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipMallItemTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Fills obj from the stream and pushes nothing, so Lua gets no results.
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		// No receiver here: the only argument is the stream in slot 1, and the resulting int-keyed
		// dictionary of TableBase rows goes back to Lua as a single object.
		Dictionary<int, TableBase> obj = VipMallItemTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value in slot 1, leaving all type checking to
		// VipMallItemTable.Converter.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> obj = VipMallItemTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}
}
