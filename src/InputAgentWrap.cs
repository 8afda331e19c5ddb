/*
 * Exposes InputAgent to Lua. Register collects the callable functions and the read-only fields and
 * passes them to LuaScriptMgr.RegisterLib under the name "InputAgent". Each callback reads its
 * arguments from the Lua stack at L, forwards them to an InputAgent, and returns how many values
 * it pushed back.
 */
using System;
using LuaInterface;

public class InputAgentWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
		new LuaMethod("PushPoint", PushPoint),
		new LuaMethod("PopPoint", PopPoint),
		new LuaMethod("RefreshPoint", RefreshPoint),
		new LuaMethod("New", _CreateInputAgent),
		new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		new LuaField("Instance", get_Instance, null),
		new LuaField("TouchPoints", get_TouchPoints, null),
		};

		LuaScriptMgr.RegisterLib(L, "InputAgent", typeof(InputAgent), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateInputAgent(IntPtr L)
	{
		// Lua scripts cannot construct an InputAgent, so calling New raises a Lua error.
		LuaDLL.luaL_error(L, "InputAgent class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, InputAgent.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TouchPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		InputAgent obj = (InputAgent)o;

		// Null means argument 1 is not an InputAgent. A plain table gets an unknown-member
		// message, and any other value gets a nil-index message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TouchPoints");
			else
				LuaDLL.luaL_error(L, "attempt to index TouchPoints on a nil value");
		}

		LuaScriptMgr.PushArray(L, obj.TouchPoints);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PushPoint(IntPtr L)
	{
		// The call expects exactly two arguments: the InputAgent at index 1 and a Vector3 at index
		// 2. It returns 0 because nothing is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		InputAgent obj = (InputAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "InputAgent");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.PushPoint(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PopPoint(IntPtr L)
	{
		// Uses the same two-argument layout as PushPoint.
		LuaScriptMgr.CheckArgsCount(L, 2);
		InputAgent obj = (InputAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "InputAgent");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.PopPoint(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshPoint(IntPtr L)
	{
		// Uses the same two-argument layout as PushPoint.
		LuaScriptMgr.CheckArgsCount(L, 2);
		InputAgent obj = (InputAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "InputAgent");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.RefreshPoint(arg0);
		return 0;
	}

	/// <summary>
	/// GetClassType pushes this type.
	/// </summary>
	static Type classType = typeof(InputAgent);
}
