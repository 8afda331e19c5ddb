/*
 * Exposes GameMgr to Lua through the LuaInterface runtime. Register builds tables of methods and
 * read-only properties, each pairing a Lua name with a static callback. It then registers them as
 * a library with MonoBehaviour as the base type. Each callback reads its arguments from the Lua
 * stack at L, calls the GameMgr member, pushes any result, and returns how many values it pushed.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for GameMgr: registers the class as "GameMgr" on UnityEngine.MonoBehaviour, with the members
/// the Lua files call: the Instance, BindLua, IsOffline, IsRelogining, ConnectGateway and Login (Assets/Lua/Main.lua), and
/// LocalPlayerInfo (Assets/Lua/MainCity.lua).
/// </summary>
public class GameMgrWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("BindLua", BindLua),
			new LuaMethod("ConnectGateway", ConnectGateway),
			new LuaMethod("Login", Login),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
			new LuaField("IsOffline", get_IsOffline, null),
			new LuaField("IsRelogining", get_IsRelogining, null),
			new LuaField("LocalPlayerInfo", get_LocalPlayerInfo, null),
		};

		// Every LuaField has a getter and a null setter, so each exposed property can only be read
		// from Lua.
		LuaScriptMgr.RegisterLib(L, "GameMgr", typeof(GameMgr), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// A destroyed GameMgr is null to C# (UnityEngine.Object's ==), and so nil to Lua.
		GameMgr o = GameMgr.Instance;
		LuaScriptMgr.Push(L, o != null ? o : null);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsOffline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameMgr obj = (GameMgr)o;

		// Stack slot 1 holds the self value, and a null result means it was not a GameMgr. The
		// error message depends on whether that slot held a table or something else, such as nil.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsOffline");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsOffline on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsOffline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRelogining(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameMgr obj = (GameMgr)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRelogining");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRelogining on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsRelogining);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LocalPlayerInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameMgr obj = (GameMgr)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LocalPlayerInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LocalPlayerInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.LocalPlayerInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BindLua(IntPtr L)
	{
		// The one expected argument is the GameMgr itself, passed as self by a Lua colon call.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameMgr obj = (GameMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameMgr");
		obj.BindLua();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConnectGateway(IntPtr L)
	{
		// The four slots are self, two strings, and a Lua number; the cast to int drops any
		// fraction, so 3.7 becomes 3.
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameMgr obj = (GameMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.ConnectGateway(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Returns 0 because nothing is pushed back to Lua.
		GameMgr obj = (GameMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameMgr");
		obj.Login();
		return 0;
	}
}
