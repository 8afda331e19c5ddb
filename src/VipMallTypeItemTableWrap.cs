/*
 * Exposes VipMallTypeItemTable to Lua scripts. Register hands a method table and a read-only field
 * table to LuaScriptMgr.RegisterLib, with TableBase as the base type, and each entry points at one
 * of the static callbacks below. Every callback follows the Lua C function convention: it reads
 * its arguments from the Lua stack behind L and returns how many results it pushed. Field getters
 * read the instance at stack slot 1 and push one property. Instance methods fetch self and forward
 * to the object. Parser and Converter are static and push a whole int-keyed dictionary of
 * TableBase entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;

public class VipMallTypeItemTableWrap
{
	/// <summary>
	/// Lua-visible method names mapped to callbacks; "New" maps to the constructor callback, so
	/// scripts create instances with VipMallTypeItemTable.New() rather than through a method named
	/// after the type.
	/// </summary>
	private static LuaMethod[] methods = new LuaMethod[]
	{
		new LuaMethod("Dispose", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.Dispose)),
		new LuaMethod("Serialize", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.Serialize)),
		new LuaMethod("Deserialize", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.Deserialize)),
		new LuaMethod("Parser", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.Parser)),
		new LuaMethod("Converter", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.Converter)),
		new LuaMethod("New", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap._CreateVipMallTypeItemTable)),
		new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.GetClassType))
	};

	/// <summary>
	/// Each entry names a getter and passes null in the setter slot, so these ten names can be read
	/// from Lua but have no assignment callback.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("ShopId", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.get_ShopId), null),
		new LuaField("StoreId", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.get_StoreId), null),
		new LuaField("VipLevelMin", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.get_VipLevelMin), null),
		new LuaField("VipLevelMax", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.get_VipLevelMax), null),
		new LuaField("LevelMin", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.get_LevelMin), null),
		new LuaField("LevelMax", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.get_LevelMax), null),
		new LuaField("Price", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.get_Price), null),
		new LuaField("OrigPrice", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.get_OrigPrice), null),
		new LuaField("Title", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.get_Title), null),
		new LuaField("Desc", new LuaInterface.LuaCSFunction(VipMallTypeItemTableWrap.get_Desc), null)
	};

	/// <summary>
	/// Cached once per process and pushed unchanged by GetClassType.
	/// </summary>
	private static Type classType = typeof(VipMallTypeItemTable);

	/// <summary>
	/// Must run against the Lua state before any script uses VipMallTypeItemTable; passing
	/// typeof(TableBase) ties this registration to the base type's.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "VipMallTypeItemTable", typeof(VipMallTypeItemTable), VipMallTypeItemTableWrap.methods, VipMallTypeItemTableWrap.fields, typeof(TableBase));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateVipMallTypeItemTable(IntPtr L)
	{
		// lua_gettop gives the argument count, so only a call with no arguments builds an
		// instance; New(x) with any argument falls through to the error.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			VipMallTypeItemTable o = new VipMallTypeItemTable();
			// The new object is the single value left for the Lua caller, matching the return of
			// 1.
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: VipMallTypeItemTable.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// The System.Type of VipMallTypeItemTable, not an instance, is the one result.
		LuaScriptMgr.Push(L, VipMallTypeItemTableWrap.classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ShopId(IntPtr L)
	{
		// Slot 1 holds the indexed object. A direct cast throws InvalidCastException for an object
		// of another type, while a missing object arrives as null and reaches the error split
		// below.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)luaObject;
		if (vipMallTypeItemTable == null)
		{
			// A Lua table at slot 1 means the name was looked up on a plain table, so the message
			// reports an unknown member; any other type, such as nil, gets the nil-index message.
			// Every getter in this class repeats this split with its own member name.
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ShopId");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ShopId on a nil value");
			}
		}
		// Overload resolution picks the Push variant from ShopId's declared type, so changing that
		// property's type changes how the value reaches Lua.
		LuaScriptMgr.Push(L, vipMallTypeItemTable.ShopId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_StoreId(IntPtr L)
	{
		// Same lookup and table-versus-nil error split as get_ShopId, for StoreId.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)luaObject;
		if (vipMallTypeItemTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name StoreId");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index StoreId on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipMallTypeItemTable.StoreId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_VipLevelMin(IntPtr L)
	{
		// Same pattern as get_ShopId; VipLevelMin and VipLevelMax are read independently, and no
		// ordering between them is checked here.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)luaObject;
		if (vipMallTypeItemTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name VipLevelMin");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index VipLevelMin on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipMallTypeItemTable.VipLevelMin);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_VipLevelMax(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)luaObject;
		if (vipMallTypeItemTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name VipLevelMax");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index VipLevelMax on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipMallTypeItemTable.VipLevelMax);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_LevelMin(IntPtr L)
	{
		// Same pattern; LevelMin and LevelMax are pushed as stored, with no range check in the
		// wrapper.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)luaObject;
		if (vipMallTypeItemTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name LevelMin");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index LevelMin on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipMallTypeItemTable.LevelMin);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_LevelMax(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)luaObject;
		if (vipMallTypeItemTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name LevelMax");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index LevelMax on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipMallTypeItemTable.LevelMax);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Price(IntPtr L)
	{
		// Price and OrigPrice are separate reads; any comparison between them is left to the
		// script.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)luaObject;
		if (vipMallTypeItemTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Price");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Price on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipMallTypeItemTable.Price);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OrigPrice(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)luaObject;
		if (vipMallTypeItemTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name OrigPrice");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index OrigPrice on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipMallTypeItemTable.OrigPrice);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Title(IntPtr L)
	{
		// Title and Desc use the same lookup and push whatever value the property holds.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)luaObject;
		if (vipMallTypeItemTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Title");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Title on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipMallTypeItemTable.Title);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Desc(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)luaObject;
		if (vipMallTypeItemTable == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Desc");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Desc on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipMallTypeItemTable.Desc);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		// One argument is expected, the instance itself, so scripts call it as obj:Dispose(), with
		// colon syntax supplying self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipMallTypeItemTable");
		// Nothing is pushed, so the Lua call yields no value.
		vipMallTypeItemTable.Dispose();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		// Two arguments: self at slot 1 and a Stream at slot 2, as in obj:Serialize(stream).
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipMallTypeItemTable");
		Stream stream = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// Serialize takes the stream by ref, so the variable can hold a different stream after the
		// call; that current value is what gets pushed back as the single result.
		vipMallTypeItemTable.Serialize(ref stream);
		LuaScriptMgr.PushObject(L, stream);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipMallTypeItemTable vipMallTypeItemTable = (VipMallTypeItemTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipMallTypeItemTable");
		Stream stream = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// Unlike Serialize, the stream is passed by value and nothing is pushed back, so the call
		// returns zero results.
		vipMallTypeItemTable.Deserialize(stream);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Parser(IntPtr L)
	{
		// Static entry: slot 1 is the Stream itself, not an instance, so scripts call
		// VipMallTypeItemTable.Parser(stream) with a dot.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Stream stream_p = (Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(Stream));
		Dictionary<int, TableBase> o = VipMallTypeItemTable.Parser(stream_p);
		// The dictionary is pushed as one object, the single result, rather than being copied
		// entry by entry onto the stack.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value at slot 1, leaving VipMallTypeItemTable.Converter to
		// decide what input it can turn into the same kind of dictionary Parser returns.
		object vars_p = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = VipMallTypeItemTable.Converter(vars_p);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
