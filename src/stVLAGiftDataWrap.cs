/*
 * Exposes stVLAGiftData to Lua scripts under the name "stVLAGiftData", registering five methods
 * and five read-only fields through LuaScriptMgr.RegisterLib. The callbacks read the instance from
 * stack slot 1 and any argument from slot 2, call the matching member and return the number of
 * values pushed. The four list fields are handed to Lua through PushArray, and ActivityCondition
 * is handed over through Push. Unlike the stSceneMonsterItem wrapper, no callback stores the
 * instance back into its stack slot after a call.
 */
using System;
using LuaInterface;

public class stVLAGiftDataWrap
{
	private static Type classType = typeof(stVLAGiftData);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parse", Parse),
			new LuaMethod("New", _CreatestVLAGiftData),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("ActivityCondition", get_ActivityCondition, null),
			new LuaField("LoginConsumeList", get_LoginConsumeList, null),
			new LuaField("ShopConsumeList", get_ShopConsumeList, null),
			new LuaField("LoginGiftList", get_LoginGiftList, null),
			new LuaField("ShopGiftList", get_ShopGiftList, null),
		};

		// typeof(object) is passed as the base type, where the stSceneMonsterItem registration
		// passes null.
		LuaScriptMgr.RegisterLib(L, "stVLAGiftData", typeof(stVLAGiftData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreatestVLAGiftData(IntPtr L)
	{
		// Instead of CheckArgsCount, the argument count is read directly. Zero arguments builds
		// and pushes a new instance with PushObject, and any other count raises a Lua error naming
		// stVLAGiftData.New.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			stVLAGiftData obj = new stVLAGiftData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: stVLAGiftData.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		stVLAGiftData obj = (stVLAGiftData)LuaScriptMgr.GetNetObjectSelf(L, 1, "stVLAGiftData");
		// Nothing is written back to slot 1 here, and returning 0 leaves Lua with no results.
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		stVLAGiftData obj = (stVLAGiftData)LuaScriptMgr.GetNetObjectSelf(L, 1, "stVLAGiftData");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Serialize takes the stream by ref and may swap it, so Lua gets back whatever arg0 refers
		// to after the call.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		stVLAGiftData obj = (stVLAGiftData)LuaScriptMgr.GetNetObjectSelf(L, 1, "stVLAGiftData");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Parse(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		stVLAGiftData obj = (stVLAGiftData)LuaScriptMgr.GetNetObjectSelf(L, 1, "stVLAGiftData");
		// The table at slot 2 must convert to Dictionary<object, object>, and Parse reads from it
		// directly.
		System.Collections.Generic.Dictionary<object, object> arg0 = (System.Collections.Generic.Dictionary<object, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.Dictionary<object, object>));
		obj.Parse(arg0);
		return 0;
	}


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityCondition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast runs before the null check. Casting null yields null, so a missing receiver
		// still reaches the error branch, while a non-null object of another type throws
		// InvalidCastException at the cast.
		stVLAGiftData obj = (stVLAGiftData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				// A table at slot 1 that is not a wrapped stVLAGiftData is reported as an unknown
				// member, and every other value is reported as indexing nil.
				LuaDLL.luaL_error(L, "unknown member name ActivityCondition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityCondition on a nil value");
			}
		}

		// ActivityCondition is pushed as a single value with Push, unlike the four list fields.
		LuaScriptMgr.Push(L, obj.ActivityCondition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LoginConsumeList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		stVLAGiftData obj = (stVLAGiftData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LoginConsumeList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LoginConsumeList on a nil value");
			}
		}

		// The list fields are pushed with PushArray, so Lua receives each one as an array value
		// and returns one result.
		LuaScriptMgr.PushArray(L, obj.LoginConsumeList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShopConsumeList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		stVLAGiftData obj = (stVLAGiftData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShopConsumeList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShopConsumeList on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.ShopConsumeList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LoginGiftList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		stVLAGiftData obj = (stVLAGiftData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LoginGiftList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LoginGiftList on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.LoginGiftList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShopGiftList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		stVLAGiftData obj = (stVLAGiftData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShopGiftList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShopGiftList on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.ShopGiftList);
		return 1;
	}
}
