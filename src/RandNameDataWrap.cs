/*
 * Exposes the static random-name, icon and frame helpers of RandNameData to Lua as a library named
 * RandNameData, along with a zero-argument constructor and a class-type query. Each helper
 * callback checks the argument count, calls the matching static method and pushes its single
 * string or int result, so every Lua call yields exactly one value.
 */
#pragma warning disable 414
using LuaInterface;

public class RandNameDataWrap
{
	static System.Type classType = typeof(RandNameData);
	public static void Register(System.IntPtr L)
	{
		// new LuaField[0] gives the Lua table no readable properties; only the listed methods are
		// reachable.
		LuaScriptMgr.RegisterLib(L, "RandNameData", typeof(RandNameData), new LuaMethod[] {
			new LuaMethod("GetRandName", GetRandName),
			new LuaMethod("GetRandIcon", GetRandIcon),
			new LuaMethod("GetRandFrame", GetRandFrame),
			new LuaMethod("GetRandGuildName", GetRandGuildName),
			new LuaMethod("GetRandArenaNpcName", GetRandArenaNpcName),
			new LuaMethod("GetArenaTopTenName", GetArenaTopTenName),
			new LuaMethod("New", _CreateRandNameData),
			new LuaMethod("GetClassType", GetClassType),
		}, new LuaField[0], typeof(object));
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateRandNameData(System.IntPtr L)
	{
		// A call with zero arguments constructs a new instance; any other count raises a Lua error
		// that names RandNameData.New.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			RandNameData obj = new RandNameData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: RandNameData.New");
		}

		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRandName(System.IntPtr L)
	{
		// The count is checked against 0 because the static helper takes no arguments, and no
		// instance is needed since GetRandName is static.
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = RandNameData.GetRandName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRandIcon(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = RandNameData.GetRandIcon();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRandFrame(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = RandNameData.GetRandFrame();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRandGuildName(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = RandNameData.GetRandGuildName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRandArenaNpcName(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = RandNameData.GetRandArenaNpcName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetArenaTopTenName(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is cast to int, which truncates toward zero: 3.9 becomes 3 and -1.5
		// becomes -1 before it reaches GetArenaTopTenName.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = RandNameData.GetArenaTopTenName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
