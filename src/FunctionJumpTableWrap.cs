/*
 * Exposes FunctionJumpTable to Lua under the name FunctionJumpTable, registering TableBase as its
 * base type instead of System.Object. Scripts get a zero-argument New, GetClassType, and three
 * read-only properties. Each accessor resolves slot 1 to the object, raises a Lua error when it is
 * null, then pushes one value.
 */
using System;
using LuaInterface;

public class FunctionJumpTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFunctionJumpTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every setter is null, so ElementType, ElementName and FunctionArgument are read-only
		// from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ElementType", get_ElementType, null),
			new LuaField("ElementName", get_ElementName, null),
			new LuaField("FunctionArgument", get_FunctionArgument, null),
		};

		LuaScriptMgr.RegisterLib(L, "FunctionJumpTable", typeof(FunctionJumpTable), methods, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFunctionJumpTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The constructor takes no arguments, so New accepts only an empty call, and any argument
		// raises a Lua error.
		if (count == 0)
		{
			FunctionJumpTable obj = new FunctionJumpTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FunctionJumpTable.New");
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
	static int get_ElementType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionJumpTable obj = (FunctionJumpTable)o;

		// A null object leads to a Lua error whose wording depends on whether slot 1 holds a
		// table.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ElementName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionJumpTable obj = (FunctionJumpTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ElementName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ElementName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ElementName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FunctionArgument(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FunctionJumpTable obj = (FunctionJumpTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FunctionArgument");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FunctionArgument on a nil value");
			}
		}

		// FunctionArgument goes through PushObject, while ElementType and ElementName use typed
		// Push overloads.
		LuaScriptMgr.PushObject(L, obj.FunctionArgument);
		return 1;
	}

	/// <summary>
	/// Cached typeof(FunctionJumpTable) that GetClassType pushes.
	/// </summary>
	static Type classType = typeof(FunctionJumpTable);
}
