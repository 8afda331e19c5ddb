/*
 * Exposes UnityEngine.UI.LoopHorizontalScrollRect to Lua under that name, with LoopScrollRect as
 * its base type. Scripts get three functions: New, which always raises an error; GetClassType,
 * which returns the type; and __eq, which compares two values as UnityEngine.Object.
 */
using LuaInterface;

public class UnityEngine_UI_LoopHorizontalScrollRectWrap
{
	public UnityEngine_UI_LoopHorizontalScrollRectWrap() { }

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_UI_LoopHorizontalScrollRect),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// No fields are registered for this class.
		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.LoopHorizontalScrollRect", typeof(UnityEngine.UI.LoopHorizontalScrollRect), regs, fields, typeof(UnityEngine.UI.LoopScrollRect));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_LoopHorizontalScrollRect(System.IntPtr L)
	{
		// luaL_error raises a Lua error, so New always fails from Lua with this message.
		LuaDLL.luaL_error(L, "UnityEngine.UI.LoopHorizontalScrollRect class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Arguments that are not UnityEngine.Object become null through "as", so two such values
		// compare equal.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = left == right;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static System.Type classType = typeof(UnityEngine.UI.LoopHorizontalScrollRect);
}
