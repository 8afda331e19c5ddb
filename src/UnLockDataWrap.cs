/*
 * Exposes UnLockData to Lua scripts under the global name UnLockData. Register builds a table of
 * callbacks and a read-only Instance field, then hands both to LuaScriptMgr.RegisterLib. Each
 * callback reads its arguments from the Lua stack L, calls UnLockData, pushes any result and
 * returns how many values it pushed. The four lookup methods expect the object as argument 1 and a
 * number as argument 2.
 */
using System;
using LuaInterface;

public class UnLockDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("GetSceneIDByMapID", GetSceneIDByMapID),
			new LuaMethod("GetMapIDBySceneID", GetMapIDBySceneID),
			new LuaMethod("GetUnLockItemBySceneID", GetUnLockItemBySceneID),
			new LuaMethod("GetUnLockItemByMapID", GetUnLockItemByMapID),
			new LuaMethod("New", _CreateUnLockData),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnLockData", typeof(UnLockData), regs, fields, typeof(object));
	}

	/// <summary>
	/// Lua cannot construct UnLockData, so New always raises a Lua error; scripts read the shared
	/// object through the Instance field instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnLockData(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnLockData class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(UnLockData);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, UnLockData.Instance);
		return 1;
	}

	/// <summary>
	/// UnLockData.Dispose is static, so the call must pass no arguments at all; calling it with
	/// colon syntax passes self and fails the count check of 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		UnLockData.Dispose();
		return 0;
	}

	/// <summary>
	/// The cast truncates the number at index 2 to an int, so 12.9 becomes 12 before the lookup.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSceneIDByMapID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnLockData self = (UnLockData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnLockData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = self.GetSceneIDByMapID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMapIDBySceneID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnLockData self = (UnLockData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnLockData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = self.GetMapIDBySceneID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUnLockItemBySceneID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnLockData self = (UnLockData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnLockData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnLockItem o = self.GetUnLockItemBySceneID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUnLockItemByMapID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnLockData self = (UnLockData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnLockData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnLockItem o = self.GetUnLockItemByMapID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
