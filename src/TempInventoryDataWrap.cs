/*
 * Exposes TempInventoryData to Lua scripts through the LuaInterface binding layer. Register
 * gathers method callbacks and getter/setter pairs and hands them to LuaScriptMgr.RegisterLib
 * under the Lua name "TempInventoryData", so it must run on a Lua state before any script uses
 * that name. Each callback reads the instance from stack index 1 and its arguments from the
 * following indices. It forwards the call to the C# object, pushes any result, and returns the
 * number of values it pushed. Overloads are chosen only by how many values are on the stack.
 */
using System;
using LuaInterface;

public class TempInventoryDataWrap
{
	/// <summary>
	/// Installs the bindings on the Lua state L; "New" maps to _CreateTempInventoryData, so scripts
	/// construct instances through that name rather than a constructor of their own.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("GetAllItems", GetAllItems),
			new LuaMethod("GetItem", GetItem),
			new LuaMethod("GetItemQuantity", GetItemQuantity),
			new LuaMethod("AddItem", AddItem),
			new LuaMethod("ClearAllItem", ClearAllItem),
			new LuaMethod("RemoveItemMax", RemoveItemMax),
			new LuaMethod("RemoveItem", RemoveItem),
			new LuaMethod("SetItem", SetItem),
			new LuaMethod("ContainsID", ContainsID),
			new LuaMethod("ContainsNum", ContainsNum),
			new LuaMethod("RequestItemList", RequestItemList),
			new LuaMethod("RequestGetTempItem", RequestGetTempItem),
			new LuaMethod("New", _CreateTempInventoryData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter and a setter callback; the setters below take the new value
		// from stack index 3, not index 2.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mbRequesting", get_mbRequesting, set_mbRequesting),
			new LuaField("IsShowTempInventory", get_IsShowTempInventory, set_IsShowTempInventory),
		};

		// Registers the class under its Lua name with its method and field tables, passing
		// typeof(object) as the base type.
		LuaScriptMgr.RegisterLib(L, "TempInventoryData", typeof(TempInventoryData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTempInventoryData(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, so zero means New was called with no
		// arguments.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			TempInventoryData obj = new TempInventoryData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument count other than zero raises a Lua error instead of constructing an
			// object.
			LuaDLL.luaL_error(L, "invalid arguments to method: TempInventoryData.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type from the classType field at the end of the class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mbRequesting(IntPtr L)
	{
		// Uses GetLuaObject instead of GetNetObjectSelf, so a missing instance is turned into a
		// readable Lua error below rather than failing in the cast.
		object o = LuaScriptMgr.GetLuaObject(L, 1); TempInventoryData obj = (TempInventoryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 is reported as an unknown member; any other type, such as nil, is
			// reported as indexing a nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mbRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mbRequesting on a nil value");
			}
		}

		// Reached with a non-null obj only because luaL_error raises a Lua error in both branches
		// above.
		LuaScriptMgr.Push(L, obj.mbRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowTempInventory(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1); TempInventoryData obj = (TempInventoryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowTempInventory");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowTempInventory on a nil value");
			}
		}

		// Pushes the current boolean state of IsShowTempInventory back to Lua.
		LuaScriptMgr.Push(L, obj.IsShowTempInventory);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mbRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1); TempInventoryData obj = (TempInventoryData)o;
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

		// Index 3 holds the assigned value; GetBoolean converts it to a C# bool.
		obj.mbRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowTempInventory(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1); TempInventoryData obj = (TempInventoryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowTempInventory");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowTempInventory on a nil value");
			}
		}

		// Same null handling as the mbRequesting setter, then stores the boolean from index 3.
		obj.IsShowTempInventory = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// The count includes the instance, so 1 means Dispose takes no further arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllItems(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
		// The list is pushed back to Lua as a single value.
		System.Collections.Generic.List<VirtualItem> o = obj.GetAllItems();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
		// The Lua number is cast to int, so a fractional argument such as 3.7 becomes 3 before the
		// lookup.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		VirtualItem o = obj.GetItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemQuantity(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The quantity comes back as an int and is pushed as one Lua number.
		int o = obj.GetItemQuantity(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddItem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Two values means the instance plus one VirtualItem; four means the instance plus three
		// integers, matching the two C# overloads.
		if (count == 2)
		{
			TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
			VirtualItem arg0 = (VirtualItem)LuaScriptMgr.GetNetObject(L, 2, typeof(VirtualItem));
			obj.AddItem(arg0);
			return 0;
		}
		else if (count == 4)
		{
			TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.AddItem(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// Any other count, for example three values, is rejected with a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: TempInventoryData.AddItem");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAllItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
		obj.ClearAllItem();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveItemMax(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Removes by a single integer argument, so the call needs exactly two stack values.
		obj.RemoveItemMax(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveItem(IntPtr L)
	{
		// Three values: the instance and two integers, each truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RemoveItem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Uses the same count-based overload dispatch as AddItem: one VirtualItem or three
		// integers after the instance.
		if (count == 2)
		{
			TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
			VirtualItem arg0 = (VirtualItem)LuaScriptMgr.GetNetObject(L, 2, typeof(VirtualItem));
			obj.SetItem(arg0);
			return 0;
		}
		else if (count == 4)
		{
			TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.SetItem(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TempInventoryData.SetItem");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Returns a boolean membership test on the given integer.
		bool o = obj.ContainsID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Unlike ContainsID, this returns an int from the C# method rather than a bool.
		int o = obj.ContainsNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestItemList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
		// Takes no arguments besides the instance; the int returned by the C# method is pushed to
		// Lua.
		int o = obj.RequestItemList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetTempItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TempInventoryData obj = (TempInventoryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TempInventoryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Both integer arguments are truncated from Lua numbers, and the int result is pushed
		// back.
		int o = obj.RequestGetTempItem(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Holds typeof(TempInventoryData) once, so GetClassType can return it without repeating the
	/// typeof lookup.
	/// </summary>
	static Type classType = typeof(TempInventoryData);
}
