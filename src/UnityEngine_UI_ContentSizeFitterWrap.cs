/*
 * Exposes Unity's ContentSizeFitter component to Lua scripts through the LuaInterface bridge.
 * Register builds a table of named methods and a table of fields with getter and setter callbacks.
 * It hands both to LuaScriptMgr.RegisterLib under the type's full name, with UIBehaviour as the
 * base type. Each callback reads its arguments from the Lua stack L, calls the component, pushes
 * any result and returns how many values it pushed. Register has to run on a live Lua state before
 * scripts can use the type by that name.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_ContentSizeFitterWrap
{
	/// <summary>
	/// Each static field caches one callback delegate. The ?? in Register creates it on the first
	/// call and reuses the same instance afterwards, so it stays referenced while native code may
	/// call it.
	/// </summary>
	private static LuaCSFunction rcs;
	private static LuaCSFunction rct;
	private static LuaCSFunction rcu;
	private static LuaCSFunction rcv;
	private static LuaCSFunction rcw;
	private static LuaCSFunction rcx;
	private static LuaCSFunction rcy;
	private static LuaCSFunction rcz;
	private static LuaCSFunction rda;

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] luaMethods = {new LuaMethod("SetLayoutHorizontal", rcs ?? (rcs = SetLayoutHorizontal)), new LuaMethod("SetLayoutVertical", rct ?? (rct = SetLayoutVertical)), new LuaMethod("New", rcu ?? (rcu = _CreateUnityEngine_UI_ContentSizeFitter)), new LuaMethod("GetClassType", rcv ?? (rcv = GetClassType)), new LuaMethod("__eq", rcw ?? (rcw = Lua_Eq))};
		// Each field pairs a getter with a setter, so both horizontalFit and verticalFit can be
		// read and assigned from Lua.
		LuaField[] luaFields = {new LuaField("horizontalFit", rcx ?? (rcx = get_horizontalFit), rcy ?? (rcy = set_horizontalFit)), new LuaField("verticalFit", rcz ?? (rcz = get_verticalFit), rda ?? (rda = set_verticalFit))};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.ContentSizeFitter", typeof(UnityEngine.UI.ContentSizeFitter), luaMethods, luaFields, typeof(UnityEngine.EventSystems.UIBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUnityEngine_UI_ContentSizeFitter(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so a script calling New always gets
		// this message; the return below is never reached.
		LuaDLL.luaL_error(L, "UnityEngine.UI.ContentSizeFitter class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalFit(IntPtr L)
	{
		// Argument 1 is the indexed object. When it yields no component, lua_type picks the
		// message: a table means the member lookup fell through, and anything else is reported as
		// indexing nil. Both branches raise, so the push is never reached with a null receiver.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		UnityEngine.UI.ContentSizeFitter o = (UnityEngine.UI.ContentSizeFitter)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name horizontalFit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index horizontalFit on a nil value");
			}
		}

		// Pushes the FitMode value as the single result, which is why the method returns 1.
		LuaScriptMgr.Push(L, o.horizontalFit);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_verticalFit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		UnityEngine.UI.ContentSizeFitter o = (UnityEngine.UI.ContentSizeFitter)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name verticalFit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index verticalFit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.verticalFit);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalFit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		UnityEngine.UI.ContentSizeFitter o = (UnityEngine.UI.ContentSizeFitter)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name horizontalFit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index horizontalFit on a nil value");
			}
		}

		// During a field assignment the stack holds object, key, value, so the new FitMode is read
		// from index 3; index 2 holds the field name and is not read.
		o.horizontalFit = (UnityEngine.UI.ContentSizeFitter.FitMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.UI.ContentSizeFitter.FitMode));

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_verticalFit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		UnityEngine.UI.ContentSizeFitter o = (UnityEngine.UI.ContentSizeFitter)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name verticalFit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index verticalFit on a nil value");
			}
		}

		o.verticalFit = (UnityEngine.UI.ContentSizeFitter.FitMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.UI.ContentSizeFitter.FitMode));

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLayoutHorizontal(IntPtr L)
	{
		// Only the receiver is expected, so a call with missing or extra arguments fails here
		// before the component is touched.
		LuaScriptMgr.CheckArgsCount(L, 1);

		UnityEngine.UI.ContentSizeFitter obj = (UnityEngine.UI.ContentSizeFitter)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.ContentSizeFitter");
		obj.SetLayoutHorizontal();

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLayoutVertical(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);

		UnityEngine.UI.ContentSizeFitter obj = (UnityEngine.UI.ContentSizeFitter)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.ContentSizeFitter");
		obj.SetLayoutVertical();

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);

		// The as casts turn anything that is not a UnityEngine.Object into null, and == is Unity's
		// overloaded operator. A destroyed component therefore compares equal to nil, and two
		// non-Unity values compare equal to each other.
		UnityEngine.Object lhs = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object rhs = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = lhs == rhs;

		LuaScriptMgr.Push(L, o);

		return 1;
	}

	/// <summary>
	/// Read by GetClassType. Static initializers run before any static method, so this field being
	/// declared last does not matter.
	/// </summary>
	static Type classType = typeof(UnityEngine.UI.ContentSizeFitter);
}
