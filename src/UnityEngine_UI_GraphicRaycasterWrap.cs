/*
 * Exposes Unity's GraphicRaycaster component to Lua through the same bridge pattern. Register
 * passes LuaScriptMgr.RegisterLib a method table and a field table under the type's full name,
 * with BaseRaycaster as the base type. Lua code calls the listed methods, and reading or writing a
 * listed field runs the matching get_ or set_ callback against the Lua stack L. sortOrderPriority,
 * renderOrderPriority and eventCamera register a null setter, so only ignoreReversedGraphics and
 * blockingObjects have setters. Every callback returns the number of values it left on the stack
 * for Lua.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_GraphicRaycasterWrap
{
	/// <summary>
	/// Cached callback delegates, created once by the ?? in Register and reused on later calls so
	/// each stays referenced for native callers.
	/// </summary>
	private static LuaCSFunction rdb;
	private static LuaCSFunction rdc;
	private static LuaCSFunction rdd;
	private static LuaCSFunction rde;
	private static LuaCSFunction rdf;
	private static LuaCSFunction rdg;
	private static LuaCSFunction rdh;
	private static LuaCSFunction rdi;
	private static LuaCSFunction rdj;
	private static LuaCSFunction rdk;
	private static LuaCSFunction rdl;

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] luaMethods = {new LuaMethod("Raycast", rdb ?? (rdb = Raycast)), new LuaMethod("New", rdc ?? (rdc = _CreateUnityEngine_UI_GraphicRaycaster)), new LuaMethod("GetClassType", rdd ?? (rdd = GetClassType)), new LuaMethod("__eq", rde ?? (rde = Lua_Eq))};
		// A null second delegate leaves a field without a setter, which makes sortOrderPriority,
		// renderOrderPriority and eventCamera read-only from Lua.
		LuaField[] luaFields = {new LuaField("sortOrderPriority", rdf ?? (rdf = get_sortOrderPriority), null), new LuaField("renderOrderPriority", rdg ?? (rdg = get_renderOrderPriority), null), new LuaField("ignoreReversedGraphics", rdh ?? (rdh = get_ignoreReversedGraphics), rdi ?? (rdi = set_ignoreReversedGraphics)), new LuaField("blockingObjects", rdj ?? (rdj = get_blockingObjects), rdk ?? (rdk = set_blockingObjects)), new LuaField("eventCamera", rdl ?? (rdl = get_eventCamera), null)};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.GraphicRaycaster", typeof(UnityEngine.UI.GraphicRaycaster), luaMethods, luaFields, typeof(UnityEngine.EventSystems.BaseRaycaster));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUnityEngine_UI_GraphicRaycaster(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so New always fails with this
		// message.
		LuaDLL.luaL_error(L, "UnityEngine.UI.GraphicRaycaster class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sortOrderPriority(IntPtr L)
	{
		// Argument 1 is the indexed object. A null result raises an error worded by lua_type:
		// "unknown member" for a table, "index on a nil value" otherwise. Neither branch returns,
		// so the push below only runs for a real component.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		UnityEngine.UI.GraphicRaycaster o = (UnityEngine.UI.GraphicRaycaster)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sortOrderPriority");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sortOrderPriority on a nil value");
			}
		}

		// Pushes the priority exactly as the component reports it, as one result.
		LuaScriptMgr.Push(L, o.sortOrderPriority);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_renderOrderPriority(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		UnityEngine.UI.GraphicRaycaster o = (UnityEngine.UI.GraphicRaycaster)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name renderOrderPriority");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index renderOrderPriority on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.renderOrderPriority);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ignoreReversedGraphics(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		UnityEngine.UI.GraphicRaycaster o = (UnityEngine.UI.GraphicRaycaster)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ignoreReversedGraphics");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ignoreReversedGraphics on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.ignoreReversedGraphics);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_blockingObjects(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		UnityEngine.UI.GraphicRaycaster o = (UnityEngine.UI.GraphicRaycaster)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blockingObjects");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blockingObjects on a nil value");
			}
		}

		// blockingObjects is pushed as its BlockingObjects enum value, and set_blockingObjects
		// converts it back with GetNetObject.
		LuaScriptMgr.Push(L, o.blockingObjects);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eventCamera(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		UnityEngine.UI.GraphicRaycaster o = (UnityEngine.UI.GraphicRaycaster)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name eventCamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index eventCamera on a nil value");
			}
		}

		// Pushes the Camera reference the component returns as the only result.
		LuaScriptMgr.Push(L, o.eventCamera);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ignoreReversedGraphics(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		UnityEngine.UI.GraphicRaycaster o = (UnityEngine.UI.GraphicRaycaster)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ignoreReversedGraphics");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ignoreReversedGraphics on a nil value");
			}
		}

		// GetBoolean reads index 3, the value slot after the object and the key name of the
		// assignment.
		o.ignoreReversedGraphics = LuaScriptMgr.GetBoolean(L, 3);

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_blockingObjects(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		UnityEngine.UI.GraphicRaycaster o = (UnityEngine.UI.GraphicRaycaster)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blockingObjects");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blockingObjects on a nil value");
			}
		}

		// Index 3 holds the assigned value, which GetNetObject fetches as a BlockingObjects before
		// the cast.
		o.blockingObjects = (UnityEngine.UI.GraphicRaycaster.BlockingObjects)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.UI.GraphicRaycaster.BlockingObjects));

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Raycast(IntPtr L)
	{
		// Exactly three arguments are required: the receiver, a PointerEventData and the result
		// list. Any other count fails here.
		LuaScriptMgr.CheckArgsCount(L, 3);

		UnityEngine.UI.GraphicRaycaster obj = (UnityEngine.UI.GraphicRaycaster)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.GraphicRaycaster");
		UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		// The list is the object the caller passed in, so hits that Raycast adds to it are visible
		// to Lua afterwards.
		System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult> arg1 = (System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult>));

		obj.Raycast(arg0, arg1);

		// Nothing is pushed, so Lua gets no return value and reads the hits from the list it
		// supplied.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);

		// Non-Unity values become null through the as casts, and Unity's == then treats a
		// destroyed raycaster as equal to nil.
		UnityEngine.Object lhs = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object rhs = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = lhs == rhs;
		
		LuaScriptMgr.Push(L, o);

		return 1;
	}

	/// <summary>
	/// Pushed by GetClassType so scripts can obtain the Type object for GraphicRaycaster.
	/// </summary>
	static Type classType = typeof(UnityEngine.UI.GraphicRaycaster);
}
