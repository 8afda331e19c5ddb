/*
 * Exposes the game's SnatchData class to Lua scripts by registering it under the Lua name
 * "SnatchData" with its methods, a constructor and property accessors. Register builds two tables
 * of native callbacks and hands them to LuaScriptMgr.RegisterLib. Each callback reads its
 * arguments from the Lua stack, with slot 1 holding the SnatchData instance for instance members,
 * calls the matching C# member, and returns the count of values it pushed back. Instance getters
 * and setters share one null check that turns a missing instance into a Lua error naming the
 * member.
 */
using System;
using LuaInterface;

public class SnatchDataWrap
{    
	/// <summary>
	/// Must run against the given Lua state before any script touches SnatchData, because the names
	/// below become reachable only once RegisterLib has attached them.
	/// </summary>
	public static void Register(IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("StartBattle", StartBattle),
			new LuaMethod("GetEnemyByIndex", GetEnemyByIndex),
			new LuaMethod("RequestStartSnatch", RequestStartSnatch),
			new LuaMethod("RequestEndSnatch", RequestEndSnatch),
			new LuaMethod("RequestEnemyData", RequestEnemyData),
			new LuaMethod("New", _CreateSnatchData),
			new LuaMethod("GetClassType", GetClassType),
		};
        
		// Fields whose setter is null get no setter entry, so of these only CurFragment and
		// RealSnatchTime have a write callback; the rest have only a read callback.
		LuaField[] fields = new LuaField[]
		{
            new LuaField("TypeSnatch", get_TypeSnatch, null),
            new LuaField("TypeSearch", get_TypeSearch, null),
            new LuaField("MaxLuckyStar", get_MaxLuckyStar, null),
            new LuaField("CurFragment", get_CurFragment, set_CurFragment),
            new LuaField("RealSnatchTime", get_RealSnatchTime, set_RealSnatchTime),
            new LuaField("LuckyStar", get_LuckyStar, null),
            new LuaField("HasGotFragment", get_HasGotFragment, null),
            new LuaField("Rewards", get_Rewards, null),
            new LuaField("Enemy", get_Enemy, null),
            new LuaField("SearchCnt", get_SearchCnt, null),
		};

		// System.Object is passed as the base type of the registered library.
		LuaScriptMgr.RegisterLib(L, "SnatchData", typeof(SnatchData), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSnatchData(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack, so SnatchData.New() with no
		// arguments is the only accepted form; any argument at all, for example New(1), takes the
		// error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SnatchData obj = new SnatchData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SnatchData.New");
		}

		return 0;
	}
    
    /// <summary>
    /// Cached once so GetClassType pushes the same Type object on every call.
    /// </summary>
    static Type classType = typeof(SnatchData);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    /// <summary>
    /// TypeSnatch, TypeSearch and MaxLuckyStar are static on SnatchData, so these three getters
    /// ignore the stack and need no instance check.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TypeSnatch(IntPtr L)
    {
        LuaScriptMgr.Push(L, SnatchData.TypeSnatch);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TypeSearch(IntPtr L)
    {
        LuaScriptMgr.Push(L, SnatchData.TypeSearch);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MaxLuckyStar(IntPtr L)
    {
        LuaScriptMgr.Push(L, SnatchData.MaxLuckyStar);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CurFragment(IntPtr L)
    {
        // Slot 1 is the object being indexed; if it does not resolve to a SnatchData, self is null
        // and the error branch below runs.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SnatchData self = (SnatchData)o;

		// The message depends on what slot 1 held: a Lua table means a plain table was indexed
		// with this name, while anything else, such as nil, is reported as indexing a nil value.
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurFragment");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurFragment on a nil value");
			}            
		}
        LuaScriptMgr.Push(L, self.CurFragment);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RealSnatchTime(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SnatchData self = (SnatchData)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RealSnatchTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RealSnatchTime on a nil value");
			}            
		}
        LuaScriptMgr.Push(L, self.RealSnatchTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuckyStar(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SnatchData self = (SnatchData)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuckyStar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuckyStar on a nil value");
			}            
		}
        LuaScriptMgr.Push(L, self.LuckyStar);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HasGotFragment(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SnatchData self = (SnatchData)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasGotFragment");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasGotFragment on a nil value");
			}            
		}
        LuaScriptMgr.Push(L, self.HasGotFragment);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Rewards(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SnatchData self = (SnatchData)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Rewards");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Rewards on a nil value");
			}            
		}
        // Rewards goes through PushArray rather than Push, so Lua receives it as an array value.
        LuaScriptMgr.PushArray(L, self.Rewards);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Enemy(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SnatchData self = (SnatchData)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Enemy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Enemy on a nil value");
			}            
		}
        // Enemy is pushed as an array in the same way as Rewards; single entries can also be
        // fetched through GetEnemyByIndex.
        LuaScriptMgr.PushArray(L, self.Enemy);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SearchCnt(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SnatchData self = (SnatchData)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SearchCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SearchCnt on a nil value");
			}            
		}
        LuaScriptMgr.Push(L, self.SearchCnt);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_CurFragment(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SnatchData self = (SnatchData)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurFragment");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurFragment on a nil value");
			}            
		}
        // The new value is read from slot 3, after the object in slot 1 and the member name in
        // slot 2. Lua numbers are doubles, and the cast truncates toward zero, so assigning 2.9
        // stores 2 and -1.5 stores -1.
        self.CurFragment = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_RealSnatchTime(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SnatchData self = (SnatchData)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RealSnatchTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RealSnatchTime on a nil value");
			}            
		}
        // Same slot and truncation rule as set_CurFragment: 10.7 becomes 10.
        self.RealSnatchTime = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
        // Exactly one argument, the instance, so it must be called as obj:Dispose() with the colon
        // form.
        LuaScriptMgr.CheckArgsCount(L, 1);
        SnatchData obj = (SnatchData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SnatchData");
        obj.Dispose();
        return 0;	
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartBattle(IntPtr L)
	{
        // Three stack slots: the instance plus two numbers, each truncated to int before
        // StartBattle runs; obj:StartBattle(1.8, 3) passes 1 and 3.
        LuaScriptMgr.CheckArgsCount(L, 3);
        SnatchData obj = (SnatchData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SnatchData");
        System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        obj.StartBattle(arg0, arg1);
        return 0;	
	}
    
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnemyByIndex(IntPtr L)
	{
        LuaScriptMgr.CheckArgsCount(L, 2);
        SnatchData obj = (SnatchData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SnatchData");
        System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        // The index is truncated like other numeric arguments, and whatever GetEnemyByIndex
        // returns is pushed as the single result.
        EnemyData o = obj.GetEnemyByIndex(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestStartSnatch(IntPtr L)
	{
		// Two overloads are chosen by argument count: one slot calls the parameterless
		// RequestStartSnatch, four slots call the three-int version.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			SnatchData obj = (SnatchData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SnatchData");
			obj.RequestStartSnatch();
			return 0;
		}
		else if (count == 4)
		{
			SnatchData obj = (SnatchData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SnatchData");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.RequestStartSnatch(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SnatchData.RequestStartSnatch");
		}

		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEndSnatch(IntPtr L)
	{
        // Instance plus one number, so obj:RequestEndSnatch(5) is valid and obj:RequestEndSnatch()
        // fails the count check.
        LuaScriptMgr.CheckArgsCount(L, 2);
        SnatchData obj = (SnatchData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SnatchData");
        System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.RequestEndSnatch(arg0);
        return 0;	
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEnemyData(IntPtr L)
	{
        // Takes only the instance; any extra argument fails the count check before
        // RequestEnemyData is reached.
        LuaScriptMgr.CheckArgsCount(L, 1);
        SnatchData obj = (SnatchData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SnatchData");
        obj.RequestEnemyData();
        return 0;	
	}
}
