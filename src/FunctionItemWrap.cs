/*
 * Exposes FunctionItem to Lua scripts under the global name FunctionItem. Register builds a table
 * of callable methods and a table of property accessors, then hands both to
 * LuaScriptMgr.RegisterLib with System.Object as the base type. Each callback takes the Lua state,
 * reads its arguments from the Lua stack, calls the matching FunctionItem member and returns how
 * many results it pushed back. Instance methods fetch the receiver from stack slot 1 with
 * GetNetObjectSelf. Property accessors use GetLuaObject instead and raise their own Lua errors
 * when it yields null.
 */
using System;
using LuaInterface;

public class FunctionItemWrap
{
	/// <summary>
	/// Names in the method table are the keys scripts call, and New maps to the constructor
	/// wrapper. In the field table a null setter leaves a property read-only, so Completed is the
	/// only property scripts can assign.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("NeedShowTip", NeedShowTip),
			new LuaMethod("UnLocked", UnLocked),
			new LuaMethod("UnLockedForOr", UnLockedForOr),
			new LuaMethod("UnLockDes", UnLockDes),
			new LuaMethod("UnLockShortDes", UnLockShortDes),
			new LuaMethod("UnLockShortDesWithFun", UnLockShortDesWithFun),
			new LuaMethod("FillIcon", FillIcon),
			new LuaMethod("FillTextImg", FillTextImg),
			new LuaMethod("FillIconText", FillIconText),
			new LuaMethod("New", _CreateFunctionItem),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("UnLockCondition", get_UnLockCondition, null),
			new LuaField("Name", get_Name, null),
			new LuaField("TextImgName", get_TextImgName, null),
			new LuaField("Tip", get_Tip, null),
			new LuaField("ID", get_ID, null),
			new LuaField("IconName", get_IconName, null),
			new LuaField("Completed", get_Completed, set_Completed),
		};

		LuaScriptMgr.RegisterLib(L, "FunctionItem", typeof(FunctionItem), methods, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFunctionItem(IntPtr L)
	{
		// lua_gettop gives the argument count, and only exactly one argument is accepted, so New()
		// or New(1, 2) raise a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The int cast truncates toward zero, so a Lua number 3.7 constructs item 3.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			FunctionItem obj = new FunctionItem(arg0);
			// Returning 1 tells Lua that one value, the new wrapped object, was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FunctionItem.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached type held in classType. No receiver or argument is read, so it works
		// the same however it is called.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnLockCondition(IntPtr L)
	{
		// GetLuaObject turns the first stack slot, the value being indexed, into its .NET object;
		// a null result means there is no FunctionItem to read from.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionItem obj = (FunctionItem)o;

		if (obj == null)
		{
			// The error message depends on what was indexed: a Lua table gets an unknown-member
			// error, and any other value is reported as indexing nil. The same check repeats in
			// every accessor below, setter included.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnLockCondition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnLockCondition on a nil value");
			}
		}

		// UnLockCondition goes through PushObject, the general object route, while the other
		// getters use typed Push overloads.
		LuaScriptMgr.PushObject(L, obj.UnLockCondition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionItem obj = (FunctionItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TextImgName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionItem obj = (FunctionItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TextImgName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TextImgName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TextImgName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Tip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionItem obj = (FunctionItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Tip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Tip on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Tip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionItem obj = (FunctionItem)o;

		if (obj == null)
		{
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
	static int get_IconName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionItem obj = (FunctionItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IconName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IconName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IconName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Completed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionItem obj = (FunctionItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Completed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Completed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Completed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Completed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionItem obj = (FunctionItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Completed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Completed on a nil value");
			}
		}

		// The new value is read from slot 3 and slot 2 is not read, so the assigned value must
		// arrive as the third stack entry. Returning 0 means nothing is pushed back.
		obj.Completed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NeedShowTip(IntPtr L)
	{
		// Only the receiver is allowed. GetNetObjectSelf takes it from slot 1 and it is cast to
		// FunctionItem, then the bool result is pushed as the single return value. UnLocked,
		// UnLockedForOr and the three description methods follow the same shape, pushing a bool or
		// a string.
		LuaScriptMgr.CheckArgsCount(L, 1);
		FunctionItem obj = (FunctionItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionItem");
		System.Boolean o = obj.NeedShowTip();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnLocked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FunctionItem obj = (FunctionItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionItem");
		System.Boolean o = obj.UnLocked();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnLockedForOr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FunctionItem obj = (FunctionItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionItem");
		System.Boolean o = obj.UnLockedForOr();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnLockDes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FunctionItem obj = (FunctionItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionItem");
		System.String o = obj.UnLockDes();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnLockShortDes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FunctionItem obj = (FunctionItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionItem");
		System.String o = obj.UnLockShortDes();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnLockShortDesWithFun(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FunctionItem obj = (FunctionItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionItem");
		System.String o = obj.UnLockShortDesWithFun();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillIcon(IntPtr L)
	{
		// Two arguments are required: the receiver and a UnityEngine.UI.Image fetched with
		// GetUnityObject. Nothing is pushed back, so the call returns 0. FillTextImg works the
		// same way, and FillIconText takes a UnityEngine.UI.Text instead.
		LuaScriptMgr.CheckArgsCount(L, 2);
		FunctionItem obj = (FunctionItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionItem");
		UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.UI.Image));
		obj.FillIcon(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillTextImg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FunctionItem obj = (FunctionItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionItem");
		UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.UI.Image));
		obj.FillTextImg(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillIconText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FunctionItem obj = (FunctionItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionItem");
		UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.UI.Text));
		obj.FillIconText(arg0);
		return 0;
	}

	/// <summary>
	/// Cached type object returned by GetClassType, set by its static initializer before first use.
	/// </summary>
	static Type classType = typeof(FunctionItem);
}
