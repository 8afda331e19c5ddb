/*
 * Exposes ExpResourceSceneData to Lua scripts. Register builds a table of methods and a table of
 * properties, then registers them under the Lua name "ExpResourceSceneData" with object as the
 * base type. Each instance callback takes the C# object from Lua stack slot 1 and forwards the
 * call to it. Each callback returns the number of values it pushed back onto the Lua stack.
 */
using System;
using LuaInterface;

public class ExpResourceSceneDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", new LuaCSFunction(Dispose)),
			new LuaMethod("RequestGetExpResourceRestCount", new LuaCSFunction(RequestGetExpResourceRestCount)),
			new LuaMethod("RequestExpResourceEnterBattle", new LuaCSFunction(RequestExpResourceEnterBattle)),
			new LuaMethod("RequestExpResourceEndDungeon", new LuaCSFunction(RequestExpResourceEndDungeon)),
			new LuaMethod("New", new LuaCSFunction(_CreateExpResourceSceneData)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		};

		// IsGetRestCount has no setter, so Lua can only read it, while IsRequesting can be both
		// read and assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsGetRestCount", new LuaCSFunction(get_IsGetRestCount), null),
			new LuaField("IsRequesting", new LuaCSFunction(get_IsRequesting), new LuaCSFunction(set_IsRequesting)),
		};

		LuaScriptMgr.RegisterLib(L, "ExpResourceSceneData", typeof(ExpResourceSceneData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateExpResourceSceneData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments; any argument raises a Lua error instead of building an object.
		if (count == 0)
		{
			ExpResourceSceneData obj = new ExpResourceSceneData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ExpResourceSceneData.New");
		}

		// luaL_error raises a Lua error and does not return, so this line only satisfies the
		// compiler.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsGetRestCount(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpResourceSceneData target = (ExpResourceSceneData)obj;

		// This branch runs when slot 1 holds no object. A plain table there is reported as an
		// unknown member, and anything else as indexing nil. Because the error does not return,
		// the null target is never dereferenced.
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsGetRestCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsGetRestCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.IsGetRestCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRequesting(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpResourceSceneData target = (ExpResourceSceneData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.IsRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRequesting(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpResourceSceneData target = (ExpResourceSceneData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// When a property is assigned from Lua, slot 2 holds the member name and slot 3 holds the
		// assigned value.
		target.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// The stack must hold only the object itself.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ExpResourceSceneData obj = (ExpResourceSceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpResourceSceneData");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetExpResourceRestCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ExpResourceSceneData obj = (ExpResourceSceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpResourceSceneData");
		obj.RequestGetExpResourceRestCount();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestExpResourceEnterBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ExpResourceSceneData obj = (ExpResourceSceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpResourceSceneData");
		obj.RequestExpResourceEnterBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestExpResourceEndDungeon(IntPtr L)
	{
		// The stack holds the object and one number. GetNumber yields a double, and the cast
		// truncates it, so 3.7 arrives as 3.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ExpResourceSceneData obj = (ExpResourceSceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpResourceSceneData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestExpResourceEndDungeon(arg0);
		return 0;
	}

	/// <summary>
	/// Cached once and handed back by GetClassType.
	/// </summary>
	static Type classType = typeof(ExpResourceSceneData);
}
