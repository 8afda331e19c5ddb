/*
 * Exposes stSceneMonsterItem to Lua scripts under the name "stSceneMonsterItem". Register builds a
 * table of callable methods and a table of read-only fields and passes both to
 * LuaScriptMgr.RegisterLib. Each callback follows the Lua C-function convention. It reads its
 * arguments from the Lua stack, with the instance at slot 1, calls the matching member and pushes
 * any result. It returns how many values it left for Lua. Once a mutating method has run, the
 * instance is stored back at slot 1.
 */
using System;
using LuaInterface;

public class stSceneMonsterItemWrap
{
	/// <summary>
	/// Cached Type object that GetClassType hands to Lua on every call.
	/// </summary>
	private static Type classType = typeof(stSceneMonsterItem);

	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible method name to its callback; "New" is routed to the constructor
		// wrapper rather than a same-named method.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetSingleMonsterId", GetSingleMonsterId),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parse", Parse),
			new LuaMethod("New", _CreatestSceneMonsterItem),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field has a getter and a null setter, so Lua can read Wave, Team, MonstersCaptain
		// and Monsters but has no registered way to assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Wave", get_Wave, null),
             new LuaField("Team", get_Team, null),
            new LuaField("MonstersCaptain", get_MonstersCaptain, null),
			new LuaField("Monsters", get_Monsters, null),
		};

		// The final argument is null, so no base type is given, unlike the stVLAGiftData
		// registration, which passes typeof(object).
		LuaScriptMgr.RegisterLib(L, "stSceneMonsterItem", typeof(stSceneMonsterItem), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreatestSceneMonsterItem(IntPtr L)
	{
		// New accepts no arguments; the instance is pushed with PushValue, and returning 1 tells
		// Lua one result is on the stack.
		LuaScriptMgr.CheckArgsCount(L, 0);
		stSceneMonsterItem obj = new stSceneMonsterItem();
		LuaScriptMgr.PushValue(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSingleMonsterId(IntPtr L)
	{
		// Exactly two stack values are expected: the instance at slot 1 and the lookup argument at
		// slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		stSceneMonsterItem obj = (stSceneMonsterItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "stSceneMonsterItem");
		// Lua numbers arrive as double and the cast truncates toward zero, so 2.9 becomes 2 and
		// -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetSingleMonsterId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		stSceneMonsterItem obj = (stSceneMonsterItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "stSceneMonsterItem");
		obj.Dispose();
		// The instance is stored back at slot 1 after the call, as Serialize, Deserialize and
		// Parse also do; returning 0 gives Lua no results.
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		stSceneMonsterItem obj = (stSceneMonsterItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "stSceneMonsterItem");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Because the stream is passed by ref, Serialize may replace it; whatever arg0 holds
		// afterwards is pushed as the single result.
		obj.Serialize(ref arg0);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		stSceneMonsterItem obj = (stSceneMonsterItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "stSceneMonsterItem");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Parse(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		stSceneMonsterItem obj = (stSceneMonsterItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "stSceneMonsterItem");
		// Slot 2 is fetched as a Dictionary<object, object> and handed to Parse unchanged.
		System.Collections.Generic.Dictionary<object, object> arg0 = (System.Collections.Generic.Dictionary<object, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.Dictionary<object, object>));
		obj.Parse(arg0);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}
    
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Wave(IntPtr L)
	{
		// Slot 1 is the receiver. If nothing is found there, a table at slot 1 raises "unknown
		// member name", and any other value raises the nil-index error.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Wave");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Wave on a nil value");
			}
		}

		stSceneMonsterItem obj = (stSceneMonsterItem)o;
		// Wave, Team and MonstersCaptain go through Push, while Monsters below goes through
		// PushObject.
		LuaScriptMgr.Push(L, obj.Wave);
		return 1;
	}
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Team(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Team");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Team on a nil value");
            }
        }

        stSceneMonsterItem obj = (stSceneMonsterItem)o;
        LuaScriptMgr.Push(L, obj.Team);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MonstersCaptain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MonstersCaptain");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MonstersCaptain on a nil value");
			}
		}

		stSceneMonsterItem obj = (stSceneMonsterItem)o;
		LuaScriptMgr.Push(L, obj.MonstersCaptain);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Monsters(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Monsters");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Monsters on a nil value");
			}
		}

		stSceneMonsterItem obj = (stSceneMonsterItem)o;
		LuaScriptMgr.PushObject(L, obj.Monsters);
		return 1;
	}
}
