/*
 * Exposes two game types to Lua scripts through LuaInterface by building tables of named C#
 * callbacks and handing them to LuaScriptMgr.RegisterLib. Each callback reads its arguments from
 * the Lua stack behind the IntPtr state and reports how many results it pushed back. MapElement
 * gets field getters and setters plus equality, while MapEndDragEvent gets only a constructor and
 * a type query. Register must run on a state before scripts use either name.
 */
using System;
using LuaInterface;

public class MapElementWrap
{
	public static void Register(IntPtr L)
	{
		// Scripts calling MapElement.New get an error instead of an instance, and the "__eq" entry
		// makes Lua's == use Lua_Eq.
		LuaMethod[] funcs = new LuaMethod[]
        {
			new LuaMethod("New", _CreateMapElement),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		// Each field pairs a getter and a setter, so scripts can both read and assign ElementID,
		// ElementType and PathsEnter.
		LuaField[] fields = new LuaField[]
        {
			new LuaField("ElementID", get_ElementID, set_ElementID),
			new LuaField("ElementType", get_ElementType, set_ElementType),
			new LuaField("PathsEnter", get_PathsEnter, set_PathsEnter),
		};
		
		// MonoBehaviour is passed as the base type for the registered MapElement library.
		LuaScriptMgr.RegisterLib(L, "MapElement", typeof(MapElement), funcs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMapElement(IntPtr L)
	{
		LuaDLL.luaL_error(L, "MapElement class does not have a constructor function");
		return 0;
	}
	
	static Type classType = typeof(MapElement);
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementID(IntPtr L)
	{
		// Slot 1 holds the object whose member is being read, which is the first argument Lua
		// passes to an index lookup.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapElement obj = (MapElement)o;
		
		if (obj == null)
		{
			// A table in slot 1 gets an "unknown member" message, and anything else is reported as
			// indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementID");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementID on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.ElementID);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapElement obj = (MapElement)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementType");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementType on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.ElementType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PathsEnter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapElement obj = (MapElement)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PathsEnter");
			else
				LuaDLL.luaL_error(L, "attempt to index PathsEnter on a nil value");
		}
		
		// PathsEnter is pushed with PushArray rather than Push, which the other getters use.
		LuaScriptMgr.PushArray(L, obj.PathsEnter);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapElement obj = (MapElement)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementID");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementID on a nil value");
		}
		
		// For an assignment, Lua passes object, key and value, so the new value sits in slot 3;
		// the number is cast to Int32, so 2.9 becomes 2.
		obj.ElementID = (Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ElementType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapElement obj = (MapElement)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ElementType");
			else
				LuaDLL.luaL_error(L, "attempt to index ElementType on a nil value");
		}
		
		obj.ElementType = (Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PathsEnter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MapElement obj = (MapElement)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PathsEnter");
			else
				LuaDLL.luaL_error(L, "attempt to index PathsEnter on a nil value");
		}
		
		// Slot 3 is read as an array of Transform to replace the whole PathsEnter array.
		obj.PathsEnter = LuaScriptMgr.GetArrayObject<global::UnityEngine.Transform>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		
		// The `as` casts give null for values that are not Unity objects, and Unity's == overload
		// then decides equality, so two such values compare as true.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		
		bool o = left == right;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}

/// <summary>
/// Lets scripts build a MapEndDragEvent from pointer data; it adds no fields of its own.
/// </summary>
public class MapEndDragEventWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] funcs = new LuaMethod[]
        {
			new LuaMethod("New", _CreateMapEndDragEvent),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		LuaField[] fields = new LuaField[0];
		
		// CoreEvent is registered as the base type, and the empty field array adds no fields.
		LuaScriptMgr.RegisterLib(L, "MapEndDragEvent", typeof(MapEndDragEvent), funcs, fields, typeof(CoreEvent));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMapEndDragEvent(IntPtr L)
	{
		// New accepts exactly one argument, the PointerEventData, and any other count raises an
		// error.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 1)
		{
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.EventSystems.PointerEventData));
			MapEndDragEvent obj = new MapEndDragEvent(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MapEndDragEvent.New");
			return 0;
		}
	}
	
	static Type classType = typeof(MapEndDragEvent);
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
