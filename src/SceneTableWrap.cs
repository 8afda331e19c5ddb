/*
 * Exposes SceneTable to Lua scripts through LuaInterface. Register binds each Lua-facing name to a
 * static callback, a constructor and two read-only properties under the library name "SceneTable",
 * with TableBase as the base type. Each callback reads its arguments from the Lua stack at L,
 * calls the matching SceneTable member, pushes any result and returns how many values it pushed.
 * Instance callbacks expect the SceneTable itself at stack index 1.
 */
using System;
using LuaInterface;
 
public class SceneTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("Translate", Translate),
			new LuaMethod("New", _CreateSceneTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The setters are null, so Lua can read Items and ArrItems but cannot assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Items", get_Items, null),
			new LuaField("ArrItems", get_ArrItems, null),
		};
        
		LuaScriptMgr.RegisterLib(L, "SceneTable", typeof(SceneTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSceneTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts no arguments: SceneTable.New() pushes one new object and returns 1, while
		// any argument raises a Lua error instead of constructing.
		if (count == 0)
		{
			SceneTable obj = new SceneTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else 
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SceneTable.New");
		}

		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Items(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneTable obj = (SceneTable)o;
		
		// A null self means index 1 did not hold a SceneTable. A Lua table there gets the "unknown
		// member" message, and any other value gets the nil-index message.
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

		LuaScriptMgr.PushObject(L, obj.Items);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArrItems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneTable obj = (SceneTable)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ArrItems");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ArrItems on a nil value");
			}
		}

		// Unlike Items, which goes through PushObject, ArrItems is handed to Lua through
		// PushArray.
		LuaScriptMgr.PushArray(L, obj.ArrItems);
		return 1;
	}
		
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SceneTable obj = (SceneTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneTable");
		obj.Dispose();
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneTable obj = (SceneTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneTable");
		// Serialize takes the stream by ref, so the value pushed back to Lua is whatever the call
		// left in arg0, which may not be the object passed in.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneTable obj = (SceneTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Deserialize fills the existing object and pushes nothing, hence the return of 0.
		obj.Deserialize(arg0);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		// Parser is static, so index 1 is the input stream rather than a SceneTable, and the
		// result is a dictionary keyed by int.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		System.Collections.Generic.Dictionary<int,TableBase> o = SceneTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject lets Converter take a Lua value of any type as its input.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<int,TableBase> o = SceneTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Translate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SceneTable obj = (SceneTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "SceneTable");
		obj.Translate();
		return 0;
	}
		
	/// <summary>
	/// Cached Type that GetClassType pushes to Lua on each call.
	/// </summary>
	static Type classType = typeof(SceneTable);
}
