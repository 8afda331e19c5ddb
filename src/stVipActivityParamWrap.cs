/*
 * Exposes stVipActivityParam to Lua under the same name: Register hands RegisterLib a table of six
 * member accessors and a table of three methods. Each getter and setter first resolves the object
 * in stack slot 1 through GetLuaObject and raises a Lua error if it is absent. A getter then
 * pushes one member, and a setter assigns one member from slot 3 and passes the object back
 * through SetValueObject. Scalar members travel through Push or GetNumber with an Int32 cast,
 * while GiftList and ExtraArgs travel as arrays. Register must run on a Lua state before scripts
 * can use New, GetClassType, Dispose or the members.
 */
using UnityEngine;
using System;
using LuaInterface;

public class stVipActivityParamWrap
{
	/// <summary>
	/// Pairs each Lua-visible member name with its getter and setter. A name string must match what
	/// scripts index, so adding a member needs an entry here plus both accessors.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("ActivityId", get_ActivityId, set_ActivityId),
		new LuaField("ActivityNum", get_ActivityNum, set_ActivityNum),
		new LuaField("ActivityType", get_ActivityType, set_ActivityType),
		new LuaField("ActivityGroupId", get_ActivityGroupId, set_ActivityGroupId),
		new LuaField("GiftList", get_GiftList, set_GiftList),
		new LuaField("ExtraArgs", get_ExtraArgs, set_ExtraArgs),
	};

	/// <summary>
	/// Methods callable from Lua. The Lua name New maps to _CreatestVipActivityParam.
	/// </summary>
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Dispose", Dispose),
		new LuaMethod("New", _CreatestVipActivityParam),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Cached Type that GetClassType pushes, so every call reuses one typeof result.
	/// </summary>
	static Type classType = typeof(stVipActivityParam);

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "stVipActivityParam", typeof(stVipActivityParam), regs, fields, null);
	}

	/// <summary>
	/// The attribute marks the method as a native callback that Lua can invoke under ahead-of-time
	/// compilation. The int returned is the number of values pushed onto the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatestVipActivityParam(IntPtr L)
	{
		// Any argument passed to New fails this check, so scripts construct with no arguments and
		// then fill members through the setters.
		LuaScriptMgr.CheckArgsCount(L, 0);
		stVipActivityParam obj = new stVipActivityParam();
		LuaScriptMgr.PushValue(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityId(IntPtr L)
	{
		// Slot 1 holds the object being indexed, and a null result means no C# object could be
		// resolved there.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            // A plain Lua table in slot 1 gets the unknown-member message, and anything else, such
            // as nil, gets the nil-index message. luaL_error does not return, so the cast below
            // runs only with a non-null object.
            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name ActivityId");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityId on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		LuaScriptMgr.Push(L, obj.ActivityId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name ActivityNum");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityNum on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		LuaScriptMgr.Push(L, obj.ActivityNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name ActivityType");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		LuaScriptMgr.Push(L, obj.ActivityType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityGroupId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name ActivityGroupId");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityGroupId on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		LuaScriptMgr.Push(L, obj.ActivityGroupId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GiftList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name GiftList");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GiftList on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		// GiftList goes through PushArray, unlike the scalar members, which use Push.
		LuaScriptMgr.PushArray(L, obj.GiftList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExtraArgs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name ExtraArgs");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExtraArgs on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		// ExtraArgs is likewise pushed as an array.
		LuaScriptMgr.PushArray(L, obj.ExtraArgs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActivityId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name ActivityId");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityId on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		// The new value is read from stack slot 3. The Int32 cast drops any fractional part, so
		// 3.9 is stored as 3.
		obj.ActivityId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// The write-back comes after the assignment. If the cast above produced a copy of a value
		// type, leaving this out would lose the change.
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActivityNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name ActivityNum");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityNum on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		// Same slot-3 read and truncating cast as ActivityId.
		obj.ActivityNum = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActivityType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name ActivityType");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		// Same slot-3 read and truncating cast as ActivityId.
		obj.ActivityType = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActivityGroupId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name ActivityGroupId");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityGroupId on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		// Same slot-3 read and truncating cast as ActivityId.
		obj.ActivityGroupId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GiftList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name GiftList");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GiftList on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		// Reads slot 3 as an array of ItemData and assigns it, replacing the whole list rather
		// than merging into it.
		obj.GiftList = LuaScriptMgr.GetArrayObject<ItemData>(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ExtraArgs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name ExtraArgs");
            }
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExtraArgs on a nil value");
			}
		}

		stVipActivityParam obj = (stVipActivityParam)o;
		// ExtraArgs is also replaced wholesale, with an Int32 array read from slot 3.
		obj.ExtraArgs = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Dispose takes exactly one argument, the object itself. GetNetObjectSelf resolves slot 1
		// using the given type name before the cast.
		LuaScriptMgr.CheckArgsCount(L, 1);
		stVipActivityParam obj = (stVipActivityParam)LuaScriptMgr.GetNetObjectSelf(L, 1, "stVipActivityParam");
		obj.Dispose();
		// The disposed object is passed back to slot 1, the same way the setters do it.
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}
}
