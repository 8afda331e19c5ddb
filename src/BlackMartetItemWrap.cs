/*
 * Exposes BlackMartetItem to Lua scripts through LuaInterface. Register installs a library named
 * BlackMartetItem whose methods (New, Dispose, GetClassType) and eight property accessors are
 * static callbacks in this class. Each callback receives the Lua state pointer, reads its
 * arguments from the Lua stack and returns how many results it pushed. Getters and setters take
 * the target object from stack slot 1 and raise a Lua error when it resolves to no object.
 * Otherwise they copy one property across the boundary, and list properties go through the array
 * helpers. Setters and Dispose write the object back into slot 1 after changing it.
 */
using System;
using LuaInterface;

public class BlackMartetItemWrap
{
	public BlackMartetItemWrap()
		: base()
	{
	}

	/// <summary>
	/// Called once per Lua state to bind the type. The strings given to LuaMethod and LuaField are
	/// the names Lua code uses, so renaming one here breaks scripts that use it. The final argument
	/// is null, where BossBaseConfigTableWrap passes typeof(TableBase) in the same position.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(
			L,
			"BlackMartetItem",
			typeof(BlackMartetItem),
			new LuaMethod[]
			{
				new LuaMethod("Dispose", Dispose),
				new LuaMethod("New", _CreateBlackMartetItem),
				new LuaMethod("GetClassType", GetClassType),
			},
			new LuaField[]
			{
				new LuaField("ActivityId", get_ActivityId, set_ActivityId),
				new LuaField("ItemId", get_ItemId, set_ItemId),
				new LuaField("ChangeNum", get_ChangeNum, set_ChangeNum),
				new LuaField("ConsumeItemList", get_ConsumeItemList, set_ConsumeItemList),
				new LuaField("ExchangeItemList", get_ExchangeItemList, set_ExchangeItemList),
				new LuaField("ShowType", get_ShowType, set_ShowType),
				new LuaField("WeekLoopList", get_WeekLoopList, set_WeekLoopList),
				new LuaField("HasChangeNum", get_HasChangeNum, set_HasChangeNum),
			},
			null
		);
	}

	/// <summary>
	/// Lua-facing constructor: CheckArgsCount requires New to be called with no arguments. A fresh
	/// default BlackMartetItem is then pushed with PushValue, and the returned 1 tells Lua that one
	/// result is on the stack.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBlackMartetItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScriptMgr.PushValue(L, new BlackMartetItem());
		return 1;
	}

	/// <summary>
	/// Cached Type handed out by GetClassType, so each call pushes the same Type object.
	/// </summary>
	static Type classType = typeof(BlackMartetItem);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// All eight getters share this pattern. Slot 1 is resolved to the wrapped object; if that
	/// yields null, a Lua table in slot 1 produces an unknown-member error and any other value
	/// produces a nil-index error. luaL_error raises a Lua error and does not return, so the cast
	/// below never runs on null.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ActivityId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityId on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		LuaScriptMgr.Push(L, obj.ActivityId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ItemId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemId on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		LuaScriptMgr.Push(L, obj.ItemId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ChangeNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChangeNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChangeNum on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		LuaScriptMgr.Push(L, obj.ChangeNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ConsumeItemList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ConsumeItemList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ConsumeItemList on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		// List properties are pushed with PushArray instead of Push, and ExchangeItemList and
		// WeekLoopList follow the same path.
		LuaScriptMgr.PushArray(L, obj.ConsumeItemList);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExchangeItemList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExchangeItemList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExchangeItemList on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		LuaScriptMgr.PushArray(L, obj.ExchangeItemList);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShowType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowType on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		LuaScriptMgr.Push(L, obj.ShowType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WeekLoopList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeekLoopList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeekLoopList on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		LuaScriptMgr.PushArray(L, obj.WeekLoopList);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HasChangeNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasChangeNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasChangeNum on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		LuaScriptMgr.Push(L, obj.HasChangeNum);
		return 1;
	}

	/// <summary>
	/// All eight setters share this pattern: the object comes from slot 1 and the new value from
	/// slot 3, while slot 2 is not read. Unlike the getters, the setters query the Lua type of slot
	/// 1 only after the object has turned out to be null.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ActivityId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		BlackMartetItem obj = (BlackMartetItem)o;
		// The number from slot 3 is cast explicitly to Int32 before assignment, and ItemId,
		// ChangeNum, ShowType and HasChangeNum are set the same way.
		obj.ActivityId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// Writes the modified obj back into slot 1. Every setter here and Dispose do this, while
		// the BossBaseConfigTable setters assign the property and stop.
		LuaScriptMgr.SetValueObject(L, 1, obj);
		// Returns 0 because a setter leaves no results for Lua.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ItemId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemId on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		obj.ItemId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ChangeNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChangeNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChangeNum on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		obj.ChangeNum = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ConsumeItemList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ConsumeItemList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ConsumeItemList on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		// Item lists are read from slot 3 as arrays of ItemData through GetArrayObject, and the
		// assignment replaces the whole array rather than editing entries in place.
		obj.ConsumeItemList = LuaScriptMgr.GetArrayObject<ItemData>(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ExchangeItemList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExchangeItemList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExchangeItemList on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		obj.ExchangeItemList = LuaScriptMgr.GetArrayObject<ItemData>(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ShowType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowType on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		obj.ShowType = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_WeekLoopList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeekLoopList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeekLoopList on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		// WeekLoopList is the only list of plain numbers, so it is read with GetArrayNumber<Int32>
		// instead of GetArrayObject.
		obj.WeekLoopList = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HasChangeNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasChangeNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasChangeNum on a nil value");
			}
		}

		BlackMartetItem obj = (BlackMartetItem)o;
		// HasChangeNum is read with GetNumber and cast to Int32 like the other scalar fields.
		obj.HasChangeNum = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	/// <summary>
	/// Dispose requires exactly one argument, the instance, which is fetched with GetNetObjectSelf
	/// and the type name BlackMartetItem. After obj.Dispose() the object is written back into slot
	/// 1 as in the setters, and nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BlackMartetItem obj = (BlackMartetItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "BlackMartetItem");
		obj.Dispose();
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}
}
