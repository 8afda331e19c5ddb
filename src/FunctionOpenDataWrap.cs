/*
 * Exposes FunctionOpenData to Lua scripts. Register builds a list of named callbacks and one field
 * accessor, then hands them to LuaScriptMgr.RegisterLib under the name FunctionOpenData, with
 * System.Object as the base type. Each instance callback checks the argument count first, takes
 * the target object from Lua index 1 and any further values from index 2 on, and forwards them to
 * the matching FunctionOpenData member. It then pushes any result and returns how many values it
 * pushed. Register must run on a Lua state before scripts use these names.
 */
using System;
using LuaInterface;

public class FunctionOpenDataWrap
{
	public static void Register(IntPtr L)
	{
		// Lua names map to callbacks here, and New maps to the constructor wrapper, so scripts
		// create instances with FunctionOpenData.New().
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetFunctionOpenData", GetFunctionOpenData),
			new LuaMethod("OpenFunctionPage", OpenFunctionPage),
			new LuaMethod("CheckFunction", CheckFunction),
			new LuaMethod("GetFunctionItem", GetFunctionItem),
			new LuaMethod("CheckShopFunction", CheckShopFunction),
			new LuaMethod("FunctionUnLockDes", FunctionUnLockDes),
			new LuaMethod("FunctionSpecUnLockDes", FunctionSpecUnLockDes),
			new LuaMethod("FunctionUnLockDesWithFun", FunctionUnLockDesWithFun),
			new LuaMethod("TryGetShowTip", TryGetShowTip),
			new LuaMethod("GetFunctionID", GetFunctionID),
			new LuaMethod("New", _CreateFunctionOpenData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// AllData is the only field and has both a getter and a setter, so Lua can read the
		// dictionary or replace it entirely.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("AllData", get_AllData, set_AllData),
		};

		LuaScriptMgr.RegisterLib(L, "FunctionOpenData", typeof(FunctionOpenData), methods, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFunctionOpenData(IntPtr L)
	{
		// Only the zero-argument form is supported: New() pushes a fresh object and reports one
		// result, while New(x) with any argument reports a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			FunctionOpenData obj = new FunctionOpenData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FunctionOpenData.New");
		}

		return 0;
	}

	/// <summary>
	/// Held in a static field and pushed by GetClassType.
	/// </summary>
	static Type classType = typeof(FunctionOpenData);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllData(IntPtr L)
	{
		// Index 1 holds the object being indexed. When it does not resolve to a FunctionOpenData,
		// the Lua type of that slot picks the message: a table means AllData was looked up on a
		// table without it, and anything else is reported as indexing nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionOpenData obj = (FunctionOpenData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AllData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AllData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.AllData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AllData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionOpenData obj = (FunctionOpenData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AllData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AllData on a nil value");
			}
		}

		// The new value sits at index 3, after the object at 1 and the field name at 2. It is
		// fetched as a Dictionary<int, FunctionItem>.
		obj.AllData = (System.Collections.Generic.Dictionary<int, FunctionItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, FunctionItem>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFunctionOpenData(IntPtr L)
	{
		// The count includes the object itself, so obj:GetFunctionOpenData() passes exactly one
		// value. Nothing is pushed, hence the return of 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		FunctionOpenData obj = (FunctionOpenData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionOpenData");
		obj.GetFunctionOpenData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFunctionPage(IntPtr L)
	{
		// Four slots: the object plus three numbers from indices 2, 3 and 4. Each is cast to Int32
		// and passed in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		FunctionOpenData obj = (FunctionOpenData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionOpenData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		obj.OpenFunctionPage(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckFunction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FunctionOpenData obj = (FunctionOpenData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionOpenData");
		// The Lua number is cast to Int32 before the call, and the Boolean result is returned as
		// one value.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.CheckFunction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFunctionItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FunctionOpenData obj = (FunctionOpenData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionOpenData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Returns one value, the FunctionItem produced for the given integer.
		FunctionItem o = obj.GetFunctionItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckShopFunction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FunctionOpenData obj = (FunctionOpenData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionOpenData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Same shape as CheckFunction, with one integer in and one Boolean out.
		System.Boolean o = obj.CheckShopFunction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FunctionUnLockDes(IntPtr L)
	{
		// The three description callbacks share this shape: the object plus one integer in, one
		// string out.
		LuaScriptMgr.CheckArgsCount(L, 2);
		FunctionOpenData obj = (FunctionOpenData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionOpenData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.String o = obj.FunctionUnLockDes(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FunctionSpecUnLockDes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FunctionOpenData obj = (FunctionOpenData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionOpenData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.String o = obj.FunctionSpecUnLockDes(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FunctionUnLockDesWithFun(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FunctionOpenData obj = (FunctionOpenData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionOpenData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.String o = obj.FunctionUnLockDesWithFun(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryGetShowTip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FunctionOpenData obj = (FunctionOpenData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionOpenData");
		// Only the object is passed, and the FunctionItem from TryGetShowTip comes back as one
		// value.
		FunctionItem o = obj.TryGetShowTip();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFunctionID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FunctionOpenData obj = (FunctionOpenData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FunctionOpenData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// One integer in, one integer out.
		System.Int32 o = obj.GetFunctionID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
