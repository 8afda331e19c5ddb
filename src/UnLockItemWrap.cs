/*
 * Exposes UnLockItem to Lua under the global name UnLockItem. Register wires up the instance
 * methods, a constructor that takes one number, and read-only fields. Most of these fields are
 * fixed integers that their getters push without touching any object, while Type reads from the
 * instance at stack index 1. Each instance method checks the exact argument count, fetches self
 * from index 1 and pushes its single result, if it has one.
 */
using System;
using LuaInterface;

public class UnLockItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("GetEnterDes", GetEnterDes),
			new LuaMethod("CheckEnterCondition", CheckEnterCondition),
			new LuaMethod("CheckUnLockCondition", CheckUnLockCondition),
			new LuaMethod("LoadSprite", LoadSprite),
			new LuaMethod("New", _CreateUnLockItem),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("UnlockByLevel", get_UnlockByLevel, null),
			new LuaField("UnlockByStarCount", get_UnlockByStarCount, null),
			new LuaField("UnlockByTask", get_UnlockByTask, null),
			new LuaField("UnlockByTimeClockA", get_UnlockByTimeClockA, null),
			new LuaField("UnlockByTimeClockB", get_UnlockByTimeClockB, null),
			new LuaField("UnlockByTowerFlag", get_UnlockByTowerFlag, null),
			new LuaField("UnlockByVIPLevel", get_UnlockByVIPLevel, null),
			new LuaField("UnlockByActivity", get_UnlockByActivity, null),
			new LuaField("UnlockByLevelRange", get_UnlockByLevelRange, null),
			new LuaField("UnlockByPassScene", get_UnlockByPassScene, null),
			new LuaField("UnlockByPassDungeon", get_UnlockByPassDungeon, null),
			new LuaField("UnlockByGuildLevel", get_UnlockByGuildLevel, null),
			new LuaField("Type", get_Type, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnLockItem", typeof(UnLockItem), regs, fields, typeof(object));
	}

	/// <summary>
	/// lua_gettop gives the number of arguments passed, and only exactly one is accepted.
	/// UnLockItem.New(5) builds new UnLockItem(5) and returns it, while New() or New(5, 6) raise an
	/// error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnLockItem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			UnLockItem obj = new UnLockItem(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnLockItem.New");
		}

		return 0;
	}

	/// <summary>
	/// The Type is cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(UnLockItem);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// These getters push constants rather than reading an object, so UnlockByLevel yields 1
	/// whatever the receiver is; the values run from 1 to 9 and then 12, 13 and 14.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByLevel(IntPtr L)
	{
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByStarCount(IntPtr L)
	{
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByTask(IntPtr L)
	{
		LuaScriptMgr.Push(L, 3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByTimeClockA(IntPtr L)
	{
		LuaScriptMgr.Push(L, 4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByTimeClockB(IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByTowerFlag(IntPtr L)
	{
		LuaScriptMgr.Push(L, 6);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByVIPLevel(IntPtr L)
	{
		LuaScriptMgr.Push(L, 7);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByActivity(IntPtr L)
	{
		LuaScriptMgr.Push(L, 8);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByLevelRange(IntPtr L)
	{
		LuaScriptMgr.Push(L, 9);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByPassScene(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByPassDungeon(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockByGuildLevel(IntPtr L)
	{
		LuaScriptMgr.Push(L, 14);
		return 1;
	}

	/// <summary>
	/// Field getters get self through GetLuaObject rather than GetNetObjectSelf. When no object
	/// comes back, the error text depends on the receiver: a Lua table reports an unknown member,
	/// and anything else reports indexing a nil value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnLockItem obj = (UnLockItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Type);
		return 1;
	}

	/// <summary>
	/// The count of 1 is the self argument alone, so scripts call item:Dispose() with colon syntax.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnLockItem obj = (UnLockItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnLockItem");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// GetEnterDes, CheckEnterCondition and CheckUnLockCondition take only self and pass the return
	/// value of the matching UnLockItem method back unchanged, as a string or a bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnterDes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnLockItem obj = (UnLockItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnLockItem");
		string o = obj.GetEnterDes();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckEnterCondition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnLockItem obj = (UnLockItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnLockItem");
		bool o = obj.CheckEnterCondition();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckUnLockCondition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnLockItem obj = (UnLockItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnLockItem");
		bool o = obj.CheckUnLockCondition();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// LoadSprite takes self plus a number, which the cast truncates to an int, and pushes the
	/// resulting UnityEngine.Sprite back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnLockItem obj = (UnLockItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnLockItem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Sprite o = obj.LoadSprite(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
