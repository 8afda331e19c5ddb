/*
 * Exposes the NewShouChongTable class to Lua. Register builds a method table and a field table of
 * static callbacks and hands them to LuaScriptMgr.RegisterLib under the name NewShouChongTable,
 * with TableBase as the base type. Each callback receives the Lua state, reads its arguments from
 * fixed stack slots, calls the C# object, pushes any results and returns how many it pushed. Field
 * getters read the object at slot 1, and setters also read the new value at slot 3, following the
 * Lua (object, key, value) order of an index assignment. Register must run before Lua code can
 * call New or touch any field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;

public class NewShouChongTableWrap
{
	public static void Register(IntPtr L)
	{
		// The names on the left are the ones Lua scripts call; New maps to the constructor
		// wrapper, not to a C# method of that name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateNewShouChongTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter, so a field added to NewShouChongTable needs
		// both callbacks listed here before Lua can reach it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("chargeNum", get_chargeNum, set_chargeNum),
			new LuaField("valueNum", get_valueNum, set_valueNum),
			new LuaField("Items", get_Items, set_Items),
			new LuaField("startTime", get_startTime, set_startTime),
			new LuaField("endTime", get_endTime, set_endTime),
			new LuaField("iconTitle", get_iconTitle, set_iconTitle),
		};
		
		LuaScriptMgr.RegisterLib(L, "NewShouChongTable", typeof(NewShouChongTable), regs, fields, typeof(TableBase));
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateNewShouChongTable(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, so only a bare New() builds an
		// object; New(5) has a count of 1 and falls through to the error.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 0)
		{
			NewShouChongTable obj = new NewShouChongTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: NewShouChongTable.New");
		// luaL_error raises a Lua error, so this zero-result return is not the normal way out of a
		// bad call.
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type held in classType, so Lua receives the System.Type of
		// NewShouChongTable rather than an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_chargeNum(IntPtr L)
	{
		// Slot 1 holds the indexed object; a null cast result means the getter was reached with
		// something that is not a wrapped NewShouChongTable.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			// A plain Lua table at slot 1 gets the unknown member message, while nil or any other
			// value gets the nil-index message, so scripts can tell the two mistakes apart.
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chargeNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chargeNum on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.chargeNum);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_valueNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name valueNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index valueNum on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.valueNum);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Items(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Items");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Items on a nil value");
			}
		}
		
		// Items is an array, so it goes through PushArray instead of the Push used for the scalar
		// and string fields.
		LuaScriptMgr.PushArray(L, obj.Items);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_startTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name startTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index startTime on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.startTime);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_endTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name endTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index endTime on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.endTime);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_iconTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name iconTitle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index iconTitle on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.iconTitle);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_chargeNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chargeNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chargeNum on a nil value");
			}
		}
		
		// Slot 2 holds the field name, so the new value sits at slot 3. GetNumber yields a Lua
		// number and the int cast truncates toward zero: assigning 9.7 stores 9, and -2.5 stores
		// -2.
		obj.chargeNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_valueNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name valueNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index valueNum on a nil value");
			}
		}
		
		// Same truncation as chargeNum: a fractional Lua number loses its fraction when stored in
		// valueNum.
		obj.valueNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Items(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Items");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Items on a nil value");
			}
		}
		
		// The Lua value at slot 3 is read as an ItemData array and replaces the whole Items
		// reference rather than changing elements in place.
		obj.Items = LuaScriptMgr.GetArrayObject<ItemData>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_startTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name startTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index startTime on a nil value");
			}
		}
		
		// startTime and endTime are stored as strings; no date parsing or range check happens on
		// the way in.
		obj.startTime = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_endTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name endTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index endTime on a nil value");
			}
		}
		
		obj.endTime = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iconTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewShouChongTable obj = (NewShouChongTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name iconTitle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index iconTitle on a nil value");
			}
		}
		
		obj.iconTitle = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Exactly one argument, the object itself, is accepted, so scripts call it with colon
		// syntax as obj:Dispose().
		LuaScriptMgr.CheckArgsCount(L, 1);
		NewShouChongTable obj = (NewShouChongTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewShouChongTable");
		obj.Dispose();
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewShouChongTable obj = (NewShouChongTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewShouChongTable");
		// CheckArgsCount above demands exactly the object and the stream, and slot 2 is read as a
		// Stream.
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		obj.Serialize(ref arg0);
		// Serialize takes the stream by ref, so arg0 may point at a different Stream afterwards;
		// pushing it back hands Lua whichever stream the call left, as the single result.
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NewShouChongTable obj = (NewShouChongTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewShouChongTable");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// Unlike Serialize, the stream is passed by value and nothing is pushed, so Lua gets no
		// result and any effect is on obj or the stream.
		obj.Deserialize(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Parser is static on the C# side, so slot 1 is the stream itself with no self argument,
		// and the resulting dictionary returns to Lua as one object.
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(Stream));
		Dictionary<int, TableBase> o = NewShouChongTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value at slot 1, so which inputs Converter handles is
		// decided by NewShouChongTable.Converter, not here.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = NewShouChongTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Cached once for GetClassType so each call pushes the same Type object.
	/// </summary>
	static Type classType = typeof(NewShouChongTable);
}
