/*
 * Exposes ArHelper to Lua scripts: Register hands a method table and a field table to
 * LuaScriptMgr.RegisterLib under the name "ArHelper". Each callback reads its arguments from the
 * Lua stack at L, calls into ArHelper, pushes any result and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class ArHelperWrap
{
	/// <summary>
	/// Names Lua scripts call, each bound to a callback below; "New" maps to _CreateArHelper.
	/// </summary>
	static LuaMethod[] methods = new LuaMethod[]
	{
		new LuaMethod("InitArUI", InitArUI),
		new LuaMethod("New", _CreateArHelper),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each field has a getter and no setter.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Instance", get_Instance, null),
		new LuaField("EnableAr", get_EnableAr, null),
		new LuaField("IsSupport", get_IsSupport, null),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ArHelper", typeof(ArHelper), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateArHelper(IntPtr L)
	{
		// New accepts only zero arguments: ArHelper.New() pushes one new object and returns 1,
		// while ArHelper.New(1) gives a count of 1 and raises the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ArHelper obj = new ArHelper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ArHelper.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(ArHelper);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static, so any stack arguments are ignored.
		LuaScriptMgr.PushObject(L, ArHelper.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableAr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ArHelper obj = (ArHelper)o;

		// When slot 1 holds no ArHelper, the message tells a table (unknown member) apart from any
		// other value (indexing nil).
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnableAr");
			else
				LuaDLL.luaL_error(L, "attempt to index EnableAr on a nil value");
		}

		LuaScriptMgr.Push(L, obj.EnableAr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSupport(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ArHelper obj = (ArHelper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsSupport");
			else
				LuaDLL.luaL_error(L, "attempt to index IsSupport on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsSupport);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitArUI(IntPtr L)
	{
		// Expects exactly three stack values: the ArHelper self at index 1, then a UIBasePage and
		// a GameObject; nothing is pushed, so it returns 0.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ArHelper obj = (ArHelper)LuaScriptMgr.GetNetObjectSelf(L, 1, "ArHelper");
		UIBasePage arg0 = (UIBasePage)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIBasePage));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		obj.InitArUI(arg0, arg1);
		return 0;
	}
}
