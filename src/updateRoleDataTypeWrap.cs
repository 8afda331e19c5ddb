/*
 * Exposes the updateRoleDataType enum to Lua as a library of the same name. Each of its eleven
 * listed members is reached through a getter that pushes that one constant, and IntToEnum turns a
 * Lua number back into the enum type. Register must be called on a Lua state before scripts
 * reference these names.
 */
using UnityEngine;
using System;
using LuaInterface;

public class updateRoleDataTypeWrap
{
	/// <summary>
	/// Enum member names and IntToEnum are registered together in one method table, and each
	/// entry's string is the name Lua scripts use.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("ROLE_CREATE", GetROLE_CREATE),
		new LuaMethod("ROLE_LEVEL_UP", GetROLE_LEVEL_UP),
		new LuaMethod("ROLE_ENTER_SERVER", GetROLE_ENTER_SERVER),
		new LuaMethod("ROLE_LOGIN", GetROLE_LOGIN),
		new LuaMethod("ROLE_ENTER_GAME", GetROLE_ENTER_GAME),
		new LuaMethod("ROLE_PAY", GetROLE_PAY),
		new LuaMethod("ROLE_SELECT_SERVER", GetROLE_SELECT_SERVER),
		new LuaMethod("ROLE_EXIT", GetROLE_EXIT),
		new LuaMethod("ROLE_GET_ORDER", GetROLE_GET_ORDER),
		new LuaMethod("ROLE_FINISH_ORDER", GetROLE_FINISH_ORDER),
		new LuaMethod("ROLE_CHANGE_NAME", GetROLE_CHANGE_NAME),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		// Only the method table is passed here, because the enum wrapper has no field accessors.
		LuaScriptMgr.RegisterLib(L, "updateRoleDataType", typeof(updateRoleDataType), enums);
	}

	/// <summary>
	/// Each getter pushes one value and reports a count of 1 to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLE_CREATE(IntPtr L)
	{
		LuaScriptMgr.Push(L, updateRoleDataType.ROLE_CREATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLE_LEVEL_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, updateRoleDataType.ROLE_LEVEL_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLE_ENTER_SERVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, updateRoleDataType.ROLE_ENTER_SERVER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLE_LOGIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, updateRoleDataType.ROLE_LOGIN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLE_ENTER_GAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, updateRoleDataType.ROLE_ENTER_GAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLE_PAY(IntPtr L)
	{
		LuaScriptMgr.Push(L, updateRoleDataType.ROLE_PAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLE_SELECT_SERVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, updateRoleDataType.ROLE_SELECT_SERVER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLE_EXIT(IntPtr L)
	{
		LuaScriptMgr.Push(L, updateRoleDataType.ROLE_EXIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLE_GET_ORDER(IntPtr L)
	{
		LuaScriptMgr.Push(L, updateRoleDataType.ROLE_GET_ORDER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLE_FINISH_ORDER(IntPtr L)
	{
		LuaScriptMgr.Push(L, updateRoleDataType.ROLE_FINISH_ORDER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLE_CHANGE_NAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, updateRoleDataType.ROLE_CHANGE_NAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields 0 for a non-numeric argument, and the int cast drops any fractional
		// part, so 2.7 becomes 2.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// Casting an int to an enum never fails in C#. A number that matches no member still comes
		// back as an updateRoleDataType holding that raw value.
		updateRoleDataType o = (updateRoleDataType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
