/*
 * Exposes ItemTable to Lua scripts. Register gives LuaScriptMgr one array of callable methods and
 * one array of read-only fields, with TableBase passed as the parent type. Each static callback
 * receives the Lua state and reads its arguments from the Lua stack by position. It then calls the
 * matching ItemTable member, pushes any result and returns how many values it pushed. Instance
 * callbacks find the object at stack index 1, while Parser and Converter call static ItemTable
 * members and take their single argument at index 1.
 */
using System;
using LuaInterface;

public class ItemTableWrap
{
	/// <summary>
	/// The string in each entry is the name scripts use, and it is paired with the static callback
	/// below that serves it, so renaming one side alone breaks that lookup.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Scripts reach the constructor as ItemTable.New, which maps to _CreateItemTable, and
		// GetClassType hands back the Type stored in the classType field.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("Translate", Translate),
			new LuaMethod("New", _CreateItemTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// All nineteen fields pass null in the setter slot, so no write callback is registered and
		// these members are read-only from Lua through this binding.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("BagType", get_BagType, null),
			new LuaField("ChangeList", get_ChangeList, null),
			new LuaField("Description", get_Description, null),
			new LuaField("EnchantValue", get_EnchantValue, null),
			new LuaField("Icon", get_Icon, null),
			new LuaField("IsUsed", get_IsUsed, null),
			new LuaField("ItemType", get_ItemType, null),
			new LuaField("Location", get_Location, null),
			new LuaField("MaxCount", get_MaxCount, null),
			new LuaField("Name", get_Name, null),
			new LuaField("IsFragment", get_IsFragment, null),
			new LuaField("Price", get_Price, null),
			new LuaField("Quality", get_Quality, null),
			new LuaField("Resource", get_Resource, null),
			new LuaField("SortVal", get_SortVal, null),
			new LuaField("UseLevel", get_UseLevel, null),
			new LuaField("Value", get_Value, null),
			new LuaField("DropWays", get_DropWays, null),
			new LuaField("ItemShowTypeName", get_ItemShowTypeName, null),
		};

		// Registers both arrays under the Lua name ItemTable, together with the ItemTable type and
		// TableBase as its parent type.
		LuaScriptMgr.RegisterLib(L, "ItemTable", typeof(ItemTable), methods, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateItemTable(IntPtr L)
	{
		// lua_gettop returns the number of arguments on the stack. Only a call with zero arguments
		// builds an object, so ItemTable.New() succeeds and ItemTable.New(x) raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ItemTable obj = new ItemTable();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that exactly one value, the new object, was pushed.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ItemTable.New");
		}

		// This return satisfies C#'s rule that every path yields a value, since luaL_error raises
		// a Lua error and in standard Lua does not return normally.
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the static classType without checking the stack, so any arguments a script passes
        // are ignored.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BagType(IntPtr L)
	{
		// Slot 1 holds the value being indexed. A null result passes through the cast to the check
		// below, while a different .NET type there would make the cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		// When no object is found, the Lua type of slot 1 picks the message. A plain Lua table is
		// reported as lacking the member name, and any other value as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BagType");
			else
				LuaDLL.luaL_error(L, "attempt to index BagType on a nil value");
		}

		// Push picks the Lua representation from the static type of BagType, and the single pushed
		// value is reported by returning 1.
		LuaScriptMgr.Push(L, obj.BagType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ChangeList");
			else
				LuaDLL.luaL_error(L, "attempt to index ChangeList on a nil value");
		}

		// ChangeList goes through PushArray instead of Push. Location is the only other getter
		// here that does the same.
		LuaScriptMgr.PushArray(L, obj.ChangeList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Description(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Description");
			else
				LuaDLL.luaL_error(L, "attempt to index Description on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Description);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnchantValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnchantValue");
			else
				LuaDLL.luaL_error(L, "attempt to index EnchantValue on a nil value");
		}

		LuaScriptMgr.Push(L, obj.EnchantValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Icon");
			else
				LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUsed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsUsed");
			else
				LuaDLL.luaL_error(L, "attempt to index IsUsed on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsUsed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ItemType");
			else
				LuaDLL.luaL_error(L, "attempt to index ItemType on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ItemType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Location(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Location");
			else
				LuaDLL.luaL_error(L, "attempt to index Location on a nil value");
		}

		// Location is pushed with PushArray, the same as ChangeList, so changing its element type
		// on ItemTable must keep it usable by PushArray.
		LuaScriptMgr.PushArray(L, obj.Location);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MaxCount");
			else
				LuaDLL.luaL_error(L, "attempt to index MaxCount on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MaxCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Name");
			else
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFragment(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsFragment");
			else
				LuaDLL.luaL_error(L, "attempt to index IsFragment on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsFragment);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Price(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Price");
			else
				LuaDLL.luaL_error(L, "attempt to index Price on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Price);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Quality");
			else
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Quality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Resource(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Resource");
			else
				LuaDLL.luaL_error(L, "attempt to index Resource on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Resource);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SortVal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SortVal");
			else
				LuaDLL.luaL_error(L, "attempt to index SortVal on a nil value");
		}

		LuaScriptMgr.Push(L, obj.SortVal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UseLevel");
			else
				LuaDLL.luaL_error(L, "attempt to index UseLevel on a nil value");
		}

		LuaScriptMgr.Push(L, obj.UseLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Value");
			else
				LuaDLL.luaL_error(L, "attempt to index Value on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DropWays(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DropWays");
			else
				LuaDLL.luaL_error(L, "attempt to index DropWays on a nil value");
		}

		// DropWays uses plain Push, unlike ChangeList and Location, so it goes through the same
		// path as the scalar fields.
		LuaScriptMgr.Push(L, obj.DropWays);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemShowTypeName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemTable obj = (ItemTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ItemShowTypeName");
			else
				LuaDLL.luaL_error(L, "attempt to index ItemShowTypeName on a nil value");
		}

		// ItemShowTypeName follows the same pattern as every getter above: read slot 1, report a
		// missing object, push one value and return 1.
		LuaScriptMgr.Push(L, obj.ItemShowTypeName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Exactly one stack value is allowed, the object itself, which fits the colon form
		// obj:Dispose(). Passing an extra argument fails the count check before anything is
		// disposed.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads self from index 1 and is given the name "ItemTable" along with
		// the slot.
		ItemTable obj = (ItemTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		// Two stack values are required, self at index 1 and a Stream at index 2, as in
		// obj:Serialize(stream).
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemTable obj = (ItemTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// The stream is passed by ref, so ItemTable.Serialize may replace it. Whatever arg0 holds
		// afterwards is what gets pushed back, and a caller should use that returned stream rather
		// than assume it is the one passed in.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemTable obj = (ItemTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Nothing is pushed, and returning 0 means the script receives no values; any effect of
		// reading the stream stays on the C# object.
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Parser is reached as ItemTable.Parser(stream) with no self, so the stream sits at index
		// 1 rather than 2, and CheckArgsCount above rejects any other argument count.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		// The Dictionary<int, TableBase> returned by ItemTable.Parser is pushed as one object
		// through PushObject, so the script receives a single value.
		System.Collections.Generic.Dictionary<int, TableBase> o = ItemTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject takes whatever value sits at index 1 without requiring a particular .NET
		// type, unlike Parser, which demands a Stream.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		// The Dictionary from ItemTable.Converter is pushed whole, the same way as Parser's
		// result, so both entry points give scripts the same kind of value.
		System.Collections.Generic.Dictionary<int, TableBase> o = ItemTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Translate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Translate uses the same self lookup as Dispose and needs exactly one argument.
		ItemTable obj = (ItemTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemTable");
		// ItemTable.Translate returns nothing here, so no value is pushed and the callback reports
		// 0 results.
		obj.Translate();
		return 0;
	}

    /// <summary>
    /// Holds the Type that GetClassType pushes, and its static initialiser sets it before any
    /// member of this class is first used.
    /// </summary>
    static Type classType = typeof(ItemTable);
}
