/*
 * Exposes the C# VirtualItem type to Lua scripts as a library named "VirtualItem", with read/write
 * properties, read-only properties, static factories and instance methods. Register builds tables
 * that map Lua names to the static callbacks below and hands them to LuaScriptMgr.RegisterLib.
 * Each callback receives the Lua state, reads its arguments from the Lua stack, calls the matching
 * VirtualItem member, and pushes any result back. The property getters and setters share one
 * pattern: fetch the item from stack slot 1, raise a Lua error if none was found, then read or
 * assign the member. Scripts cannot construct items directly; "New" always raises an error, so
 * items come from the Creator overloads or CreateForRewardShow.
 */
using System;
using LuaInterface;

public class VirtualItemWrap
{
	/// <summary>
	/// Cached once per process so GetClassType can push the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(VirtualItem);

	/// <summary>
	/// Must run on a Lua state before any script touches VirtualItem, because the Lua-side names
	/// only exist after RegisterLib has bound them.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name scripts use with the callback that serves it; renaming a
		// string here changes the Lua API without changing the C# side.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("CreateForRewardShow", CreateForRewardShow),
			new LuaMethod("Creator", Creator),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("IsCanCombine", IsCanCombine),
			new LuaMethod("SellItem", SellItem),
			new LuaMethod("AddToBag", AddToBag),
			new LuaMethod("GetPosDes", GetPosDes),
			new LuaMethod("GetItemType", GetItemType),
			new LuaMethod("New", _CreateVirtualItem),
			new LuaMethod("GetClassType", GetClassType),
		};
		// A field with both a getter and a setter can be read and assigned from Lua; a field whose
		// setter slot is null has no setter registered and is exposed for reading only.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ID", get_ID, set_ID),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("Type", get_Type, set_Type),
			new LuaField("SortVal", get_SortVal, set_SortVal),
			new LuaField("InventoryType", get_InventoryType, null),
			new LuaField("Instruction", get_Instruction, null),
			new LuaField("Description", get_Description, null),
			new LuaField("IconID", get_IconID, null),
			new LuaField("IconName", get_IconName, null),
			new LuaField("Resource", get_Resource, null),
			new LuaField("Quality", get_Quality, set_Quality),
			new LuaField("Count", get_Count, set_Count),
			new LuaField("MaxCount", get_MaxCount, null),
			new LuaField("SellPrice", get_SellPrice, null),
			new LuaField("IsUsable", get_IsUsable, set_IsUsable),
			new LuaField("UseValue", get_UseValue, null),
			new LuaField("UseLevel", get_UseLevel, set_UseLevel),
			new LuaField("EnchantValue", get_EnchantValue, null),
			new LuaField("ChangeList", get_ChangeList, null),
			new LuaField("IsFragment", get_IsFragment, null),
			new LuaField("IsPlayerActor", get_IsPlayerActor, null),
			new LuaField("Location", get_Location, null),
			new LuaField("HasLocation", get_HasLocation, null),
			new LuaField("DropWays", get_DropWays, null),
			new LuaField("ItemShowTypeName", get_ItemShowTypeName, null),
			new LuaField("IsDisposed", get_IsDisposed, null),
			new LuaField("InstanceId", get_InstanceId, null),
		};

		// The last argument, typeof(object), is passed as the base type of the registered library.
		LuaScriptMgr.RegisterLib(L, "VirtualItem", typeof(VirtualItem), methods, fields, typeof(object));
	}

	/// <summary>
	/// Bound to "New" so that a script calling VirtualItem.New gets an explicit Lua error instead
	/// of an item; the factories registered above are the ways to obtain one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateVirtualItem(IntPtr L)
	{
		LuaDLL.luaL_error(L, "VirtualItem class does not have a constructor function");
		// Zero results are reported to Lua, matching the Lua C function convention of returning
		// the number of pushed values.
		return 0;
	}

	/// <summary>
	/// Returns the System.Type of VirtualItem to Lua as one value, taken from the cached classType
	/// field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Shared getter pattern: stack slot 1 holds the object being indexed, and the single pushed
	/// value becomes the result of the field read in Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// Looks up the C# object behind the Lua value at slot 1; a null here is what the check
		// below reacts to.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast, so a non-null object of another type would raise an InvalidCastException
		// rather than reach the null branch.
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			// The Lua type of slot 1 only chooses the wording of the error message.
			LuaTypes type = LuaDLL.lua_type(L, 1);

			// A plain Lua table at slot 1 means the script indexed a table that does not carry
			// this member, so the message names the member as unknown.
			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				// Any other non-item value, typically nil, gets the nil-index message instead.
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		// Reaching this push with a valid item leaves exactly one value on the stack for Lua to
		// read.
		LuaScriptMgr.Push(L, v.ID);
		// One result, the pushed ID, is returned to the caller.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// Name is pushed as a Lua string when the item is valid.
		LuaScriptMgr.Push(L, v.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.Type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SortVal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SortVal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SortVal on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.SortVal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InventoryType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InventoryType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InventoryType on a nil value");
			}
		}

		// InventoryType is exposed read-only; the Register table gives it no setter.
		LuaScriptMgr.Push(L, v.InventoryType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instruction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Instruction");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Instruction on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.Instruction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Description(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Description");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Description on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.Description);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IconID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IconID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IconID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.IconID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IconName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IconName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IconName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.IconName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Resource(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Resource");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Resource on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.Resource);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		// Quality is one of the few fields that Lua can also assign, through set_Quality further
		// down.
		LuaScriptMgr.Push(L, v.Quality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxCount on a nil value");
			}
		}

		// MaxCount has no setter, so scripts can read the cap but only Count is writable.
		LuaScriptMgr.Push(L, v.MaxCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SellPrice(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SellPrice");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SellPrice on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.SellPrice);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUsable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsUsable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsUsable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.IsUsable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UseValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UseValue on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.UseValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UseLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UseLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.UseLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnchantValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnchantValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnchantValue on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.EnchantValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChangeList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChangeList on a nil value");
			}
		}

		// ChangeList goes through PushArray rather than Push, so the array is handed to Lua by the
		// array-specific path.
		LuaScriptMgr.PushArray(L, v.ChangeList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFragment(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFragment");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFragment on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.IsFragment);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsPlayerActor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsPlayerActor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsPlayerActor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.IsPlayerActor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Location(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Location");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Location on a nil value");
			}
		}

		// Location, like ChangeList, is pushed through PushArray.
		LuaScriptMgr.PushArray(L, v.Location);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasLocation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasLocation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasLocation on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.HasLocation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DropWays(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DropWays");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DropWays on a nil value");
			}
		}

		// DropWays uses the general Push overload chosen for its C# type.
		LuaScriptMgr.Push(L, v.DropWays);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemShowTypeName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemShowTypeName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemShowTypeName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.ItemShowTypeName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDisposed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDisposed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDisposed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.IsDisposed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InstanceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InstanceId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InstanceId on a nil value");
			}
		}

		// Last getter in the file; all the getters above follow the same lookup, error and push
		// sequence.
		LuaScriptMgr.Push(L, v.InstanceId);
		return 1;
	}

	/// <summary>
	/// Shared setter pattern: slot 1 holds the item, slot 3 holds the value being assigned, after
	/// the object and the key; nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		// The Lua number is read as a double and cast to int, which truncates toward zero, so
		// assigning 7.9 stores 7 and assigning -2.5 stores -2.
		v.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		// Zero results, since an assignment produces no value in Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// Name takes the value at slot 3 as a string via GetString rather than as a number.
		v.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		// Same truncating number-to-int conversion as set_ID.
		v.Type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SortVal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SortVal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SortVal on a nil value");
			}
		}

		v.SortVal = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		v.Quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		// Count is written as given after truncation; this wrapper applies no comparison against
		// MaxCount.
		v.Count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsUsable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsUsable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsUsable on a nil value");
			}
		}

		// IsUsable is the only setter here that reads a boolean, through GetBoolean.
		v.IsUsable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VirtualItem v = (VirtualItem)o;

		if (v == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UseLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UseLevel on a nil value");
			}
		}

		// Last setter, with the same truncating conversion as the other numeric fields.
		v.UseLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Static factory taking exactly one numeric argument and returning the created item as one
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateForRewardShow(IntPtr L)
	{
		// Rejects calls that do not pass exactly one argument before anything is read from the
		// stack.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Truncated to int like the setters, so 1001.6 is passed on as 1001.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		VirtualItem o = VirtualItem.CreateForRewardShow(arg0);
		// PushObject wraps the returned C# item so later Lua calls can reach it through slot 1 in
		// the getters and methods above.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Chooses among four VirtualItem.Creator overloads by argument count and, for one argument, by
	/// the argument's type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Creator(IntPtr L)
	{
		// lua_gettop gives the number of arguments the script passed.
		int count = LuaDLL.lua_gettop(L);

		// The one-argument branches are tried in order ProtoItemInfo, ItemData, int, so an
		// argument matching an earlier type never reaches a later branch.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(ProtoItemInfo)))
		{
			ProtoItemInfo arg0 = (ProtoItemInfo)LuaScriptMgr.GetLuaObject(L, 1);
			VirtualItem o = VirtualItem.Creator(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(ItemData)))
		{
			// The object at slot 1 is cast to ItemData after CheckTypes has accepted it for that
			// type.
			ItemData arg0 = (ItemData)LuaScriptMgr.GetLuaObject(L, 1);
			VirtualItem o = VirtualItem.Creator(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			// Reads the number with lua_tonumber and truncates it, so Creator(1001) from Lua
			// reaches the int overload with 1001.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
			VirtualItem o = VirtualItem.Creator(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			// With three arguments no type check is made; each is read as a number and truncated,
			// so Creator(5, 2, 10) passes 5, 2 and 10.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			VirtualItem o = VirtualItem.Creator(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		// Reached for any argument count other than 1 or 3, or a single argument matching none of
		// the three types, for example Creator(1, 2).
		LuaDLL.luaL_error(L, "invalid arguments to method: VirtualItem.Creator");
		return 0;
	}

	/// <summary>
	/// Instance method, called from Lua with the item as self at slot 1 and no further arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches the self object at slot 1 and is given the type name
		// "VirtualItem".
		VirtualItem obj = (VirtualItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "VirtualItem");
		// Nothing is pushed back; afterwards scripts can still read the IsDisposed field through
		// its getter.
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Instance query returning one boolean to Lua; the only argument counted is self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsCanCombine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		VirtualItem obj = (VirtualItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "VirtualItem");
		bool o = obj.IsCanCombine();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Called as item:SellItem(n) from Lua, which puts self at slot 1 and n at slot 2, hence the
	/// count of two.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SellItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VirtualItem obj = (VirtualItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "VirtualItem");
		// The amount is truncated to int before being passed, so 3.7 sells with 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.SellItem(arg0);
		// The int result of the sale is pushed as the single return value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static method that takes the item as an ordinary argument, so it is read with GetNetObject
	/// and an explicit type instead of as self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddToBag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		VirtualItem obj = (VirtualItem)LuaScriptMgr.GetNetObject(L, 1, typeof(VirtualItem));
		// No value is returned to Lua.
		VirtualItem.AddToBag(obj);
		return 0;
	}

	/// <summary>
	/// Static lookup from a truncated int to a string, returned as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPosDes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = VirtualItem.GetPosDes(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static lookup from a truncated int to an EItemType value, pushed through the Push overload
	/// for that enum type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		EItemType o = VirtualItem.GetItemType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
