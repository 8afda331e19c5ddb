/*
 * Exposes the SInt type to Lua: Register builds a table of Lua-callable static functions and
 * passes it, with the type, to LuaScriptMgr.RegisterLib under the name "SInt". Each callback reads
 * its arguments from the Lua stack L, calls the matching SInt member, pushes the result and
 * returns how many values it pushed. The overloaded members Equals and ToString pick a branch by
 * argument count and types, and raise a Lua error when none matches. Register has to run before
 * Lua code can call SInt.New or the other entries.
 */
using System;

using LuaInterface;

public class SIntWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry maps a Lua-side name to a callback below; "New" creates instances through
		// _CreateSInt.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Encrypt", new LuaCSFunction(Encrypt)),
			new LuaMethod("Decrypt", new LuaCSFunction(Decrypt)),
			new LuaMethod("Equals", new LuaCSFunction(Equals)),
			new LuaMethod("GetHashCode", new LuaCSFunction(GetHashCode)),
			new LuaMethod("ToString", new LuaCSFunction(ToString)),
			new LuaMethod("New", new LuaCSFunction(_CreateSInt)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
			new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString))
		};

		// No fields are exposed, so the field list is empty.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "SInt", typeof(SInt), methods, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSInt(IntPtr L)
	{
		// New accepts no arguments, since only the parameterless constructor is bound; any
		// argument fails this check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		SInt obj = new SInt();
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
	static int Lua_ToString(IntPtr L)
	{
		// When slot 1 maps to no object, a fixed name is pushed instead of calling ToString.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: SInt");
		}
		
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Encrypt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The cast to Int32 drops any fraction, so a Lua value of 3.7 reaches Encrypt as 3.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = SInt.Encrypt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Decrypt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = SInt.Decrypt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The SInt check comes first so that an SInt argument reaches the typed overload; any
		// other second argument falls through to the Object overload.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SInt), typeof(SInt)))
		{
			SInt obj = (SInt)LuaScriptMgr.GetVarObject(L, 1);
			SInt arg0 = (SInt)LuaScriptMgr.GetLuaObject(L, 2);
			System.Boolean o = obj.Equals(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SInt), typeof(System.Object)))
		{
			SInt obj = (SInt)LuaScriptMgr.GetVarObject(L, 1);
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			System.Boolean o = obj.Equals(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// luaL_error raises a Lua error, so the return below is not reached in normal flow.
		LuaDLL.luaL_error(L, "invalid arguments to method: SInt.Equals");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SInt obj = (SInt)LuaScriptMgr.GetNetObjectSelf(L, 1, "SInt");
		System.Int32 o = obj.GetHashCode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// A count of one means the instance alone. A count of two branches on whether the second
		// value is a format provider or a string. A count of three is read as a format string
		// followed by a provider.
		if (count == 1)
		{
			SInt obj = (SInt)LuaScriptMgr.GetNetObjectSelf(L, 1, "SInt");
			System.String o = obj.ToString();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SInt), typeof(IFormatProvider)))
		{
			SInt obj = (SInt)LuaScriptMgr.GetNetObjectSelf(L, 1, "SInt");
			IFormatProvider arg0 = (System.IFormatProvider)LuaScriptMgr.GetLuaObject(L, 2);
			System.String o = obj.ToString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SInt), typeof(System.String)))
		{
			SInt obj = (SInt)LuaScriptMgr.GetNetObjectSelf(L, 1, "SInt");
			System.String arg0 = LuaScriptMgr.GetString(L, 2);
			System.String o = obj.ToString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			SInt obj = (SInt)LuaScriptMgr.GetNetObjectSelf(L, 1, "SInt");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			IFormatProvider arg1 = (System.IFormatProvider)LuaScriptMgr.GetNetObject(L, 3, typeof(IFormatProvider));
			System.String o = obj.ToString(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: SInt.ToString");
		return 0;
	}

	/// <summary>
	/// Cached type that GetClassType pushes.
	/// </summary>
	static Type classType = typeof(SInt);
}
