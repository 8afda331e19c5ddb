/*
 * Exposes VipChargeTable to Lua scripts. Register builds a list of seven methods and twelve
 * read-only fields from static callback delegates, then hands both to LuaScriptMgr.RegisterLib
 * under the Lua name VipChargeTable, with TableBase as the base type. Each callback receives the
 * Lua state pointer and reads its arguments from the Lua stack. It calls into VipChargeTable,
 * pushes any results back, and returns how many values it pushed. Instance callbacks expect the
 * object itself at stack index 1, which is where a colon call puts it. The delegate fields are
 * shared by every Register call and every callback.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

public class VipChargeTableWrap
{
	/// <summary>
	/// Each field caches one callback delegate. It is created on the first Register call and reused
	/// on later calls, so registering again builds no new delegates, and the static field keeps the
	/// delegate referenced while native Lua code may still call it.
	/// </summary>
	private static LuaInterface.LuaCSFunction disposeFunction;
	private static LuaInterface.LuaCSFunction serializeFunction;
	private static LuaInterface.LuaCSFunction deserializeFunction;
	private static LuaInterface.LuaCSFunction parserFunction;
	private static LuaInterface.LuaCSFunction converterFunction;
	private static LuaInterface.LuaCSFunction createFunction;
	private static LuaInterface.LuaCSFunction getClassTypeFunction;
	/// <summary>
	/// These are getter delegates for the twelve exposed properties. Register pairs each one with a
	/// null setter, so Lua can read these properties but cannot assign them.
	/// </summary>
	private static LuaInterface.LuaCSFunction productIdGetter;
	private static LuaInterface.LuaCSFunction baseCreditsGetter;
	private static LuaInterface.LuaCSFunction cntGetter;
	private static LuaInterface.LuaCSFunction discountGetter;
	private static LuaInterface.LuaCSFunction extraCreditsGetter;
	private static LuaInterface.LuaCSFunction insteadItemGetter;
	private static LuaInterface.LuaCSFunction isMonthGetter;
	private static LuaInterface.LuaCSFunction itemDesGetter;
	private static LuaInterface.LuaCSFunction itemNameGetter;
	private static LuaInterface.LuaCSFunction monthCreditsGetter;
	private static LuaInterface.LuaCSFunction priceGetter;
	private static LuaInterface.LuaCSFunction platformTypeGetter;
	/// <summary>
	/// Fills the method table and the field table, creating any delegate not yet cached, then
	/// registers both in one call. It must run before any script uses VipChargeTable.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// There are seven slots, one for each regs entry filled below. If the size grew without a
		// matching entry, that slot would stay null.
		LuaMethod[] regs = new LuaMethod[7];
		if (VipChargeTableWrap.disposeFunction == null)
		{
			VipChargeTableWrap.disposeFunction = new LuaInterface.LuaCSFunction(VipChargeTableWrap.Dispose);
		}
		regs[0] = new LuaMethod("Dispose", VipChargeTableWrap.disposeFunction);
		if (VipChargeTableWrap.serializeFunction == null)
		{
			VipChargeTableWrap.serializeFunction = new LuaInterface.LuaCSFunction(VipChargeTableWrap.Serialize);
		}
		regs[1] = new LuaMethod("Serialize", VipChargeTableWrap.serializeFunction);
		if (VipChargeTableWrap.deserializeFunction == null)
		{
			VipChargeTableWrap.deserializeFunction = new LuaInterface.LuaCSFunction(VipChargeTableWrap.Deserialize);
		}
		regs[2] = new LuaMethod("Deserialize", VipChargeTableWrap.deserializeFunction);
		if (VipChargeTableWrap.parserFunction == null)
		{
			VipChargeTableWrap.parserFunction = new LuaInterface.LuaCSFunction(VipChargeTableWrap.Parser);
		}
		regs[3] = new LuaMethod("Parser", VipChargeTableWrap.parserFunction);
		if (VipChargeTableWrap.converterFunction == null)
		{
			VipChargeTableWrap.converterFunction = new LuaInterface.LuaCSFunction(VipChargeTableWrap.Converter);
		}
		regs[4] = new LuaMethod("Converter", VipChargeTableWrap.converterFunction);
		if (VipChargeTableWrap.createFunction == null)
		{
			VipChargeTableWrap.createFunction = new LuaInterface.LuaCSFunction(VipChargeTableWrap._CreateVipChargeTable);
		}
		// Scripts create instances with VipChargeTable.New. The Lua name New maps to
		// _CreateVipChargeTable, not to a C# method called New.
		regs[5] = new LuaMethod("New", VipChargeTableWrap.createFunction);
		if (VipChargeTableWrap.getClassTypeFunction == null)
		{
			VipChargeTableWrap.getClassTypeFunction = new LuaInterface.LuaCSFunction(VipChargeTableWrap.GetClassType);
		}
		regs[6] = new LuaMethod("GetClassType", VipChargeTableWrap.getClassTypeFunction);
		// There are twelve slots, one for each property getter assigned below.
		LuaField[] fields = new LuaField[12];
		if (VipChargeTableWrap.productIdGetter == null)
		{
			VipChargeTableWrap.productIdGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_ProductId);
		}
		// The third LuaField argument is the setter. Passing null here, and for every other field,
		// leaves no Lua-side assignment path.
		fields[0] = new LuaField("ProductId", VipChargeTableWrap.productIdGetter, null);
		if (VipChargeTableWrap.baseCreditsGetter == null)
		{
			VipChargeTableWrap.baseCreditsGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_BaseCredits);
		}
		fields[1] = new LuaField("BaseCredits", VipChargeTableWrap.baseCreditsGetter, null);
		if (VipChargeTableWrap.cntGetter == null)
		{
			VipChargeTableWrap.cntGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_Cnt);
		}
		fields[2] = new LuaField("Cnt", VipChargeTableWrap.cntGetter, null);
		if (VipChargeTableWrap.discountGetter == null)
		{
			VipChargeTableWrap.discountGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_Discount);
		}
		fields[3] = new LuaField("Discount", VipChargeTableWrap.discountGetter, null);
		if (VipChargeTableWrap.extraCreditsGetter == null)
		{
			VipChargeTableWrap.extraCreditsGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_ExtraCredits);
		}
		fields[4] = new LuaField("ExtraCredits", VipChargeTableWrap.extraCreditsGetter, null);
		if (VipChargeTableWrap.insteadItemGetter == null)
		{
			VipChargeTableWrap.insteadItemGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_InsteadItem);
		}
		fields[5] = new LuaField("InsteadItem", VipChargeTableWrap.insteadItemGetter, null);
		if (VipChargeTableWrap.isMonthGetter == null)
		{
			VipChargeTableWrap.isMonthGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_IsMonth);
		}
		fields[6] = new LuaField("IsMonth", VipChargeTableWrap.isMonthGetter, null);
		if (VipChargeTableWrap.itemDesGetter == null)
		{
			VipChargeTableWrap.itemDesGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_ItemDes);
		}
		fields[7] = new LuaField("ItemDes", VipChargeTableWrap.itemDesGetter, null);
		if (VipChargeTableWrap.itemNameGetter == null)
		{
			VipChargeTableWrap.itemNameGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_ItemName);
		}
		fields[8] = new LuaField("ItemName", VipChargeTableWrap.itemNameGetter, null);
		if (VipChargeTableWrap.monthCreditsGetter == null)
		{
			VipChargeTableWrap.monthCreditsGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_MonthCredits);
		}
		fields[9] = new LuaField("MonthCredits", VipChargeTableWrap.monthCreditsGetter, null);
		if (VipChargeTableWrap.priceGetter == null)
		{
			VipChargeTableWrap.priceGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_Price);
		}
		fields[10] = new LuaField("Price", VipChargeTableWrap.priceGetter, null);
		if (VipChargeTableWrap.platformTypeGetter == null)
		{
			VipChargeTableWrap.platformTypeGetter = new LuaInterface.LuaCSFunction(VipChargeTableWrap.get_PlatformType);
		}
		fields[11] = new LuaField("PlatformType", VipChargeTableWrap.platformTypeGetter, null);
		// Both the concrete type and typeof(TableBase) are passed, so the library is registered
		// with TableBase as its base type.
		LuaScriptMgr.RegisterLib(L, "VipChargeTable", typeof(VipChargeTable), regs, fields, typeof(TableBase));
	}
	/// <summary>
	/// Only a call with no arguments is accepted. VipChargeTable.New() gives count 0, pushes one
	/// new instance and returns 1. VipChargeTable:New() passes the table itself, so count is 1 and
	/// the call falls through to the error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateVipChargeTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			VipChargeTable obj = new VipChargeTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// In the Lua C API luaL_error raises an error instead of returning, so the return 0 below
		// only satisfies the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: VipChargeTable.New");
		return 0;
	}
	/// <summary>
	/// Pushes the System.Type held in classType as the single result. It reads nothing from the
	/// stack, so any arguments are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, VipChargeTableWrap.classType);
		return 1;
	}
	/// <summary>
	/// Reads ProductId from the object at stack index 1 and pushes it as the single result.
	/// get_BaseCredits through get_PlatformType below follow the same steps for their own
	/// properties.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ProductId(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// A null luaObject casts to null without error. An object of another type makes this cast
		// throw InvalidCastException before the null check is reached.
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			// The Lua type at index 1 picks the message. A plain table gives the unknown-member
			// text, and any other type, such as nil, gives the nil-index text.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ProductId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ProductId on a nil value");
			}
		}
		// Because luaL_error raises a Lua error, this read is reached only with a non-null
		// instance.
		LuaScriptMgr.Push(L, vipChargeTable.ProductId);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BaseCredits(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BaseCredits");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BaseCredits on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipChargeTable.BaseCredits);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Cnt(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Cnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Cnt on a nil value");
			}
		}
		// Cnt goes through the same steps as ProductId. Only the property read and the error texts
		// differ.
		LuaScriptMgr.Push(L, vipChargeTable.Cnt);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Discount(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Discount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Discount on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipChargeTable.Discount);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ExtraCredits(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExtraCredits");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExtraCredits on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipChargeTable.ExtraCredits);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_InsteadItem(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InsteadItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InsteadItem on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipChargeTable.InsteadItem);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsMonth(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsMonth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsMonth on a nil value");
			}
		}
		// Push is chosen by C# overload resolution on the property's declared type, so each getter
		// may reach a different Push overload.
		LuaScriptMgr.Push(L, vipChargeTable.IsMonth);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ItemDes(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemDes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemDes on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipChargeTable.ItemDes);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ItemName(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemName on a nil value");
			}
		}
		// ItemName follows the same pattern. Its error texts name ItemName so a script failure
		// shows which member was read.
		LuaScriptMgr.Push(L, vipChargeTable.ItemName);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MonthCredits(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MonthCredits");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MonthCredits on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipChargeTable.MonthCredits);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Price(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Price");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Price on a nil value");
			}
		}
		LuaScriptMgr.Push(L, vipChargeTable.Price);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PlatformType(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)luaObject;
		if (vipChargeTable == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlatformType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlatformType on a nil value");
			}
		}
		// This is the last getter. Like the others it pushes exactly one value and reports 1.
		LuaScriptMgr.Push(L, vipChargeTable.PlatformType);
		return 1;
	}
	/// <summary>
	/// Checks for one argument, the instance, so scripts call it as obj:Dispose(). GetNetObjectSelf
	/// is given the type name for its error text. It returns 0 because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipChargeTable vipChargeTable = (VipChargeTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipChargeTable");
		vipChargeTable.Dispose();
		return 0;
	}
	/// <summary>
	/// Expects the instance at index 1 and a System.IO.Stream at index 2. Serialize takes the
	/// stream by ref and may replace the variable, and the wrapper pushes whatever the variable
	/// holds afterwards. Lua callers should therefore keep the returned stream, not the one they
	/// passed in.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipChargeTable vipChargeTable = (VipChargeTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipChargeTable");
		System.IO.Stream stream = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		vipChargeTable.Serialize(ref stream);
		LuaScriptMgr.PushObject(L, stream);
		return 1;
	}
	/// <summary>
	/// Takes the same two arguments as Serialize, but the stream is passed by value and nothing is
	/// pushed. The Lua call returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipChargeTable vipChargeTable = (VipChargeTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipChargeTable");
		System.IO.Stream stream = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		vipChargeTable.Deserialize(stream);
		return 0;
	}
	/// <summary>
	/// Called without an instance: the single argument, read from index 1, is the stream. The
	/// Dictionary&lt;int, TableBase&gt; that VipChargeTable.Parser returns is pushed as one object
	/// through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream stream = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		Dictionary<int, TableBase> o = VipChargeTable.Parser(stream);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object varObject = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = VipChargeTable.Converter(varObject);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	/// <summary>
	/// GetClassType reads this field. C# initializes it before that first read, so the pushed type
	/// is never null.
	/// </summary>
	static Type classType = typeof(VipChargeTable);
}
