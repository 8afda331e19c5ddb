/*
 * Exposes InventoryData to Lua scripts through static callbacks with the Lua stack signature.
 * Register gathers them into a method table and a field table and passes both, with the type, to
 * LuaScriptMgr.RegisterLib. Each method callback reads the instance from stack slot 1 and its
 * arguments from the following slots, casting Lua numbers to int. It then calls the InventoryData
 * member of the same name, pushes any result, and returns how many values it pushed. Methods with
 * two overloads choose one by the number of values on the stack, and the field accessors share one
 * null-reporting pattern.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class InventoryDataWrap
{
	/// <summary>
	/// The string in each LuaMethod or LuaField entry is the name Lua code sees, so renaming one of
	/// these strings changes the script-facing API even if InventoryData itself is unchanged.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The entries map names to callbacks. "New" and "GetClassType" go to wrapper-only
		// callbacks, and every other name is served by a callback that calls the InventoryData
		// member with that name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("GetAllItems", GetAllItems),
			new LuaMethod("GetClassifiedItemsForShow", GetClassifiedItemsForShow),
			new LuaMethod("GetItem", GetItem),
			new LuaMethod("GetItemQuantity", GetItemQuantity),
			new LuaMethod("SimulateCostItem", SimulateCostItem),
			new LuaMethod("AddItem", AddItem),
			new LuaMethod("ClearAllItem", ClearAllItem),
			new LuaMethod("RemoveItemMax", RemoveItemMax),
			new LuaMethod("RemoveInventoryItem", RemoveInventoryItem),
			new LuaMethod("RemoveItem", RemoveItem),
			new LuaMethod("SetItem", SetItem),
			new LuaMethod("CheckRedPoint", CheckRedPoint),
			new LuaMethod("ContainsID", ContainsID),
			new LuaMethod("ContainsNum", ContainsNum),
			new LuaMethod("GetItemsByInventoryType", GetItemsByInventoryType),
			new LuaMethod("GetCrystalItemListByCamp", GetCrystalItemListByCamp),
			new LuaMethod("SortItemByQuaily", SortItemByQuaily),
			new LuaMethod("GenerateInvertoryItem", GenerateInvertoryItem),
			new LuaMethod("SyncItemList", SyncItemList),
			new LuaMethod("RequestItemList", RequestItemList),
			new LuaMethod("RequestUseItem", RequestUseItem),
			new LuaMethod("RequestSellItem", RequestSellItem),
			new LuaMethod("RequestUseChestItem", RequestUseChestItem),
			new LuaMethod("RequestSelectiveChestItem", RequestSelectiveChestItem),
			new LuaMethod("RequestUseLevelBox", RequestUseLevelBox),
			new LuaMethod("New", _CreateInventoryData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field entry pairs a getter and a setter that read or write the InventoryData member
		// directly, so there is no validation between Lua and the object.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mHornSpeakTime", get_mHornSpeakTime, set_mHornSpeakTime),
			new LuaField("mbRequesting", get_mbRequesting, set_mbRequesting),
			new LuaField("IsGotItemList", get_IsGotItemList, set_IsGotItemList),
			new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
		};

		// System.Object is passed as the base type alongside typeof(InventoryData) and the two
		// tables built above.
		LuaScriptMgr.RegisterLib(L, "InventoryData", typeof(InventoryData), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateInventoryData(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs anything. For example, InventoryData.New()
		// pushes one new object and returns 1, while InventoryData.New(5) has a count of 1 and
		// goes to the error branch.
		if (count == 0)
		{
			InventoryData obj = new InventoryData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: InventoryData.New");
		}

		// Reached only if luaL_error returns; it reports that no values were pushed.
		return 0;
	}

	/// <summary>
	/// Resolved once and shared by every GetClassType call.
	/// </summary>
	static Type classType = typeof(InventoryData);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type object itself rather than an InventoryData instance, and needs no
		// arguments from the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mHornSpeakTime(IntPtr L)
	{
		// GetLuaObject fetches whatever is in slot 1 without a type-name check. The cast that
		// follows throws if slot 1 holds a different .NET type, instead of giving a null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InventoryData obj = (InventoryData)o;

		if (obj == null)
		{
			// With no InventoryData found, the Lua type of slot 1 picks the message. A plain table
			// gets "unknown member name", and anything else, nil included, gets "attempt to index
			// ... on a nil value".
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mHornSpeakTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mHornSpeakTime on a nil value");
			}
		}

		// The getter returns 1 because it leaves exactly one value, the field's current value, on
		// the stack.
		LuaScriptMgr.Push(L, obj.mHornSpeakTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mbRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InventoryData obj = (InventoryData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mbRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mbRequesting on a nil value");
			}
		}

		// Same getter shape as mHornSpeakTime, pushing a bool instead of a number.
		LuaScriptMgr.Push(L, obj.mbRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsGotItemList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InventoryData obj = (InventoryData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsGotItemList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsGotItemList on a nil value");
			}
		}

		// Same getter shape, pushing the IsGotItemList flag.
		LuaScriptMgr.Push(L, obj.IsGotItemList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InventoryData obj = (InventoryData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// Same getter shape, pushing the IsRequesting flag.
		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mHornSpeakTime(IntPtr L)
	{
		// Setters take the object from slot 1 and the new value from slot 3; slot 2 is not read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InventoryData obj = (InventoryData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mHornSpeakTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mHornSpeakTime on a nil value");
			}
		}

		// The Lua number arrives as a double and is narrowed to float. For example, 0.1 is stored
		// as the nearest float, which is not exactly the double 0.1.
		obj.mHornSpeakTime = (float)LuaScriptMgr.GetNumber(L, 3);
		// Returns 0 because a setter pushes nothing back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mbRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InventoryData obj = (InventoryData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mbRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mbRequesting on a nil value");
			}
		}

		// GetBoolean reads slot 3 for the new flag value.
		obj.mbRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsGotItemList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InventoryData obj = (InventoryData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsGotItemList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsGotItemList on a nil value");
			}
		}

		// The Lua value in slot 3 is converted with GetBoolean before it is assigned.
		obj.IsGotItemList = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InventoryData obj = (InventoryData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// The same slot-3 boolean read as the other flag setters.
		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// CheckArgsCount demands exactly one value, the instance, so passing any extra argument is
		// reported by LuaScriptMgr.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf is given the type name "InventoryData", which is the name used when the
		// self slot holds the wrong thing.
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllItems(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		// The list is pushed with PushObject, the same call used for the single VirtualItem in
		// GetItem.
		System.Collections.Generic.List<VirtualItem> o = obj.GetAllItems();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassifiedItemsForShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		// The (int) cast truncates toward zero. A Lua value of 2.9 becomes 2 and -2.9 becomes -2,
		// so fractional numbers pick a different key than a script might expect.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<InventoryItem> o = obj.GetClassifiedItemsForShow(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The VirtualItem for the truncated key is pushed as one result.
		VirtualItem o = obj.GetItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemQuantity(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetItemQuantity(arg0);
		// The count is pushed back to Lua as a number.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SimulateCostItem(IntPtr L)
	{
		// Expects the instance plus two numbers. Both are truncated to int before the call, and
		// the bool result is pushed.
		LuaScriptMgr.CheckArgsCount(L, 3);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.SimulateCostItem(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddItem(IntPtr L)
	{
		// AddItem has two shapes chosen by stack size. A count of 2 means self plus a VirtualItem,
		// and a count of 4 means self plus three numbers; any other count, such as 3, errors.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
			// GetNetObject is given typeof(VirtualItem) as the expected type for slot 2.
			VirtualItem arg0 = (VirtualItem)LuaScriptMgr.GetNetObject(L, 2, typeof(VirtualItem));
			obj.AddItem(arg0);
			return 0;
		}
		else if (count == 4)
		{
			InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			// All three numbers are truncated to int in stack order, so slot 2 becomes the first
			// parameter.
			obj.AddItem(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: InventoryData.AddItem");
		}

		// Reached only if luaL_error returns.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAllItem(IntPtr L)
	{
		// Takes no arguments besides the instance and pushes nothing.
		LuaScriptMgr.CheckArgsCount(L, 1);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		obj.ClearAllItem();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveItemMax(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The truncated number from slot 2 is the only argument; nothing is pushed back.
		obj.RemoveItemMax(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveInventoryItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Same marshalling as RemoveItem: two truncated ints in slot order.
		obj.RemoveInventoryItem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Same marshalling as RemoveInventoryItem. The two bindings differ only in which
		// InventoryData member they call.
		obj.RemoveItem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItem(IntPtr L)
	{
		// Dispatch matches AddItem: 2 values select the VirtualItem form and 4 select the
		// three-int form.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
			// Slot 2 must hold a VirtualItem object for this form.
			VirtualItem arg0 = (VirtualItem)LuaScriptMgr.GetNetObject(L, 2, typeof(VirtualItem));
			obj.SetItem(arg0);
			return 0;
		}
		else if (count == 4)
		{
			InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			// Slots 2, 3 and 4 map to the first, second and third parameters after truncation.
			obj.SetItem(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: InventoryData.SetItem");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckRedPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Both values are passed as ints, and nothing is returned to Lua, so the result is visible
		// only through side effects on the instance.
		obj.CheckRedPoint(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes a bool, while ContainsNum below pushes an int for the same kind of key.
		bool o = obj.ContainsID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes an int count rather than a bool.
		int o = obj.ContainsNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemsByInventoryType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int from slot 2 picks which items are returned as a list.
		System.Collections.Generic.List<VirtualItem> o = obj.GetItemsByInventoryType(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCrystalItemListByCamp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Takes two ints in slot order and returns a list of CrystalItem.
		System.Collections.Generic.List<CrystalItem> o = obj.GetCrystalItemListByCamp(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortItemByQuaily(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		// Slot 2 must already be a List<VirtualItem> object; the InventoryData method's return
		// value is pushed as the result.
		System.Collections.Generic.List<VirtualItem> arg0 = (System.Collections.Generic.List<VirtualItem>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<VirtualItem>));
		System.Collections.Generic.List<VirtualItem> o = obj.SortItemByQuaily(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GenerateInvertoryItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Takes one truncated int and pushes nothing.
		obj.GenerateInvertoryItem(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncItemList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		// Slot 2 must hold a JSONObject instance.
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.SyncItemList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestItemList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		// The int returned by RequestItemList is pushed as the single result.
		int o = obj.RequestItemList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestUseItem(IntPtr L)
	{
		// RequestUseItem chooses by count. Five values give four ints, and six values add a string
		// in slot 6 that is passed to the five-parameter overload.
		int count = LuaDLL.lua_gettop(L);

		if (count == 5)
		{
			InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			int o = obj.RequestUseItem(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 6)
		{
			InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			// GetLuaString reads slot 6; only this overload reads a sixth slot.
			string arg4 = LuaScriptMgr.GetLuaString(L, 6);
			int o = obj.RequestUseItem(arg0, arg1, arg2, arg3, arg4);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Counts other than 5 or 6 end here with an error.
			LuaDLL.luaL_error(L, "invalid arguments to method: InventoryData.RequestUseItem");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSellItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		// Slot 2 must hold a List<ItemData> object.
		System.Collections.Generic.List<ItemData> arg0 = (System.Collections.Generic.List<ItemData>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<ItemData>));
		int o = obj.RequestSellItem(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestUseChestItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// Three truncated ints from slots 2 to 4 are passed, and the int result is pushed.
		int o = obj.RequestUseChestItem(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSelectiveChestItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Slot 4 is read as an array of int arrays through GetArrayObject, while the ints on
		// either side come from slots 3 and 5.
		int[][] arg2 = LuaScriptMgr.GetArrayObject<int[]> (L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int o = obj.RequestSelectiveChestItem(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestUseLevelBox(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		InventoryData obj = (InventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "InventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// One truncated int in, one int pushed back.
		int o = obj.RequestUseLevelBox(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
