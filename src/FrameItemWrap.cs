/*
 * Exposes FrameItem instances to Lua as a class with a five-argument constructor, two instance
 * methods and three read-only properties. Register builds the method and field tables and
 * registers them under FrameItem's type with System.Object as the base. Each callback then reads
 * its instance or arguments from the Lua stack by position, calls into FrameItem, pushes the
 * result, and returns the number of values pushed.
 */
using UnityEngine;
using System;
using LuaInterface;

public class FrameItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("LoadSprite", LoadSprite),
			new LuaMethod("IsUnLocked", IsUnLocked),
			new LuaMethod("New", _CreateFrameItem),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field has a getter and a null setter, so Lua can read ID, Des and UnLockDes but has
		// no callback for assigning them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ID", get_ID, null),
			new LuaField("Des", get_Des, null),
			new LuaField("UnLockDes", get_UnLockDes, null),
		};

		LuaScriptMgr.RegisterLib(L, "FrameItem", typeof(FrameItem), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFrameItem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only exactly five arguments select the constructor, in the order number, string, number,
		// number, string. The numbers are cast to Int32 before FrameItem is built.
		if (count == 5)
		{
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
			System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			System.Int32 arg3 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
			System.String arg4 = LuaScriptMgr.GetLuaString(L, 5);
			FrameItem obj = new FrameItem(arg0,arg1,arg2,arg3,arg4);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other argument count, including zero, raises a Lua error naming FrameItem.New.
			LuaDLL.luaL_error(L, "invalid arguments to method: FrameItem.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// The instance comes from stack slot 1, which is the receiver in a Lua access such as
		// item.ID.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FrameItem obj = (FrameItem)o;

		if (obj == null)
		{
			// The Lua type of slot 1 picks the message: a table gets "unknown member name", while
			// anything else is reported as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Des(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FrameItem obj = (FrameItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Des");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Des on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Des);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnLockDes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FrameItem obj = (FrameItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnLockDes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnLockDes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UnLockDes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Called as item:LoadSprite(), so the receiver is argument 1 and also the only argument
		// counted by CheckArgsCount.
		FrameItem obj = (FrameItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FrameItem");
		Sprite o = obj.LoadSprite();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsUnLocked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FrameItem obj = (FrameItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FrameItem");
		// Same receiver handling as LoadSprite; the bool from FrameItem is pushed as the single
		// result.
		bool o = obj.IsUnLocked();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The Type object that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(FrameItem);
}
