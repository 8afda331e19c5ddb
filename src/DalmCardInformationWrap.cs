/*
 * Exposes DalmCardInformation to Lua scripts. Register binds a constructor, a type query, and
 * getter/setter pairs for Color, Form and Count under the name DalmCardInformation. Each callback
 * reads its arguments from the Lua stack of L and returns how many values it pushed back. Every
 * accessor follows one pattern: fetch the object from slot 1, raise a Lua error if it is null,
 * then read or write a single member.
 */
using System;
using LuaInterface;


public class DalmCardInformationWrap
{
	public static void Register(System.IntPtr L)
	{
		// Methods are reached through the library table, while each field entry pairs a member
		// name with its getter and setter callbacks.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateDalmCardInformation)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]{
			new LuaField("Color", new LuaInterface.LuaCSFunction(get_Color), new LuaInterface.LuaCSFunction(set_Color)),
			new LuaField("Form", new LuaInterface.LuaCSFunction(get_Form), new LuaInterface.LuaCSFunction(set_Form)),
			new LuaField("Count", new LuaInterface.LuaCSFunction(get_Count), new LuaInterface.LuaCSFunction(set_Count)),
		};

		LuaScriptMgr.RegisterLib(L, "DalmCardInformation", typeof(DalmCardInformation), regs, fields, typeof(System.Object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateDalmCardInformation(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the three-argument form is accepted; any other count reaches the error below.
		// Example: New(c, f, 2.7) gives Count 2, because the int cast truncates the double
		// returned by GetNumber.
		if (count == 3)
		{
			ColorType arg0 = (ColorType)LuaScriptMgr.GetNetObject(L, 1, typeof(ColorType));
			FormType arg1 = (FormType)LuaScriptMgr.GetNetObject(L, 2, typeof(FormType));
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			DalmCardInformation obj = new DalmCardInformation(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: DalmCardInformation.New");
		return 0;
	}

	/// <summary>
	/// Computed once, so GetClassType pushes the same Type object on each call.
	/// </summary>
	static Type classType = typeof(DalmCardInformation);

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmCardInformation obj = (DalmCardInformation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// When slot 1 holds a table rather than a wrapped object, the member is reported as
			// unknown; any other value, nil included, is reported as indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Color on a nil value");
			}
		}

		// The ColorType is boxed as Enum before pushing, whereas Count is pushed as a plain int.
		LuaScriptMgr.Push(L, (Enum)obj.Color);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Form(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmCardInformation obj = (DalmCardInformation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Form");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Form on a nil value");
			}
		}

		LuaScriptMgr.Push(L, (Enum)obj.Form);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmCardInformation obj = (DalmCardInformation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmCardInformation obj = (DalmCardInformation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Color on a nil value");
			}
		}

		// The new value is read from slot 3, not slot 2: slot 1 holds the object and slot 2 is
		// skipped.
		obj.Color = (ColorType)LuaScriptMgr.GetNetObject(L, 3, typeof(ColorType));
		// Returns 0 because a setter leaves no results on the stack.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Form(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmCardInformation obj = (DalmCardInformation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Form");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Form on a nil value");
			}
		}

		obj.Form = (FormType)LuaScriptMgr.GetNetObject(L, 3, typeof(FormType));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmCardInformation obj = (DalmCardInformation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		// The Lua number is truncated toward zero by the cast, so assigning 4.9 stores 4 and
		// assigning -1.5 stores -1.
		obj.Count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
