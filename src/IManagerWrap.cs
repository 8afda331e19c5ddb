/*
 * Exposes the IManager type to Lua under the name IManager, with System.Object as its base, so
 * objects are fetched as plain .NET objects rather than Unity objects. Update, FixedUpdate and
 * Dispose each take only the object in slot 1 and push nothing back. New raises an error, so
 * instances must come from C#.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

public class IManagerWrap
{
	static Type classType = typeof(IManager);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Update", Update),
			new LuaMethod("FixedUpdate", FixedUpdate),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("New", _CreateIManager),
			new LuaMethod("GetClassType", GetClassType),			
		};

		// Empty, because IManager exposes no fields to Lua.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "IManager", typeof(IManager), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateIManager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "IManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches slot 1 as a plain .NET object, matching the System.Object base
		// registered above.
		IManager obj = (IManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "IManager");
		obj.Update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FixedUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IManager obj = (IManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "IManager");
		obj.FixedUpdate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IManager obj = (IManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "IManager");
		obj.Dispose();
		return 0;
	}
}
