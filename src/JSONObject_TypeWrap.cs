/*
 * Exposes the members of the JSONObject.Type enum to Lua under the library name "JSONObject.Type".
 * Register hands the static name/callback table to LuaScriptMgr.RegisterLib. Each member name maps
 * to a callback that pushes one fixed enum value. IntToEnum turns a Lua number back into the enum.
 */
using System;
using LuaInterface;

public class JSONObject_TypeWrap
{
	/// <summary>
	/// One entry per enum member plus the IntToEnum converter. The array is built once, when the
	/// class is first used, and reused by every Register call.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("NULL", new LuaCSFunction(JSONObject_TypeWrap.GetNULL)),
		new LuaMethod("STRING", new LuaCSFunction(JSONObject_TypeWrap.GetSTRING)),
		new LuaMethod("NUMBER", new LuaCSFunction(JSONObject_TypeWrap.GetNUMBER)),
		new LuaMethod("LONG", new LuaCSFunction(JSONObject_TypeWrap.GetLONG)),
		new LuaMethod("OBJECT", new LuaCSFunction(JSONObject_TypeWrap.GetOBJECT)),
		new LuaMethod("ARRAY", new LuaCSFunction(JSONObject_TypeWrap.GetARRAY)),
		new LuaMethod("BOOL", new LuaCSFunction(JSONObject_TypeWrap.GetBOOL)),
		new LuaMethod("BAKED", new LuaCSFunction(JSONObject_TypeWrap.GetBAKED)),
		new LuaMethod("IntToEnum", new LuaCSFunction(JSONObject_TypeWrap.IntToEnum))
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "JSONObject.Type", typeof(JSONObject.Type), JSONObject_TypeWrap.enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNULL(IntPtr L)
	{
		// The pushed enum value is the callback's only result, which is why it returns 1; the same
		// holds for every getter below.
		LuaScriptMgr.Push(L, JSONObject.Type.NULL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSTRING(IntPtr L)
	{
		LuaScriptMgr.Push(L, JSONObject.Type.STRING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNUMBER(IntPtr L)
	{
		LuaScriptMgr.Push(L, JSONObject.Type.NUMBER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLONG(IntPtr L)
	{
		LuaScriptMgr.Push(L, JSONObject.Type.LONG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetOBJECT(IntPtr L)
	{
		LuaScriptMgr.Push(L, JSONObject.Type.OBJECT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetARRAY(IntPtr L)
	{
		LuaScriptMgr.Push(L, JSONObject.Type.ARRAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBOOL(IntPtr L)
	{
		LuaScriptMgr.Push(L, JSONObject.Type.BOOL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBAKED(IntPtr L)
	{
		LuaScriptMgr.Push(L, JSONObject.Type.BAKED);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// Lua numbers are doubles, so the cast truncates toward zero: 2.9 becomes 2. In standard
		// Lua, lua_tonumber yields 0 for a non-number argument.
		int value = (int)LuaDLL.lua_tonumber(L, 1);
		// The enum cast does not check that the value is defined, so an int such as 99 gives a
		// Type value with no named member.
		JSONObject.Type obj = (JSONObject.Type)value;
		LuaScriptMgr.Push(L, obj);
		return 1;
	}
}
