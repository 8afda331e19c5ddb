/// <summary>
/// Exposes the static Log class to Lua as a library named "Log". Register pairs Lua-visible names
/// with the callbacks below, adds one property backed by a getter and a setter callback, and hands
/// both lists to LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack,
/// forwards them to the Log method with the same name and pushes any result. The formatting loggers
/// take a message in slot 1 and gather every later argument into an object array. Scripts cannot
/// construct a Log, because "New" always raises an error.
/// </summary>
public class LogWrap
{
	public static void Register(System.IntPtr L)
	{
		// Maps Lua names to the callbacks. Lua names are case-sensitive, so "D" and "d", "E" and
		// "e", and "W" and "w" are separate entries, each forwarding to the Log method with the
		// same casing.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("D", D),
			new LuaMethod("d", d),
			new LuaMethod("OutputException", OutputException),
			new LuaMethod("SE", SE),
			new LuaMethod("E", E),
			new LuaMethod("e", e),
			new LuaMethod("W", W),
			new LuaMethod("w", w),
			new LuaMethod("o", o),
			new LuaMethod("ow", ow),
			new LuaMethod("oe", oe),
			new LuaMethod("Encode", Encode),
			new LuaMethod("HEX", HEX),
			new LuaMethod("Base64", Base64),
			new LuaMethod("FromBase64", FromBase64),
			new LuaMethod("FlushLog", FlushLog),
			new LuaMethod("New", _CreateLog),
			new LuaMethod("GetClassType", GetClassType),
		};

		// EnableDebugLog is the only field exposed, through a getter and a setter callback.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("EnableDebugLog", get_EnableDebugLog, set_EnableDebugLog),
		};

		// Registers the methods and the field under the name "Log" for the Log type. The last
		// argument is passed as null.
		LuaScriptMgr.RegisterLib(L, "Log", typeof(Log), regs, fields, null);
	}

	/// <summary>
	/// The Type that GetClassType pushes to Lua.
	/// </summary>
	static System.Type classType = typeof(Log);

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLog(System.IntPtr L)
	{
		// Lua's "New" maps here. It always raises an error because Log offers scripts no
		// constructor, so the return after it is not reached.
		LuaInterface.LuaDLL.luaL_error(L, "Log class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnableDebugLog(System.IntPtr L)
	{
		// Pushes the current static flag as a Lua boolean.
		LuaScriptMgr.Push(L,Log.EnableDebugLog);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EnableDebugLog(System.IntPtr L)
	{
		// The new value is read from slot 3. A Lua __newindex-style call places the target and the
		// field name in slots 1 and 2.
		Log.EnableDebugLog = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int D(System.IntPtr L)
	{
		// The stack depth decides how many formatting arguments follow the message string.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		string logStr = LuaScriptMgr.GetLuaString(L, 1);
		// Collects count - 1 values starting at slot 2. For D("hp {0}", 42), count is 2 and args
		// holds one element. A lone message gives count 1, which asks for zero extra values.
		object[] args = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		Log.D(logStr,args);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int d(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		string logStr = LuaScriptMgr.GetLuaString(L, 1);
		object[] args = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		Log.d(logStr,args);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OutputException(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 must hold a wrapped .NET exception, which is fetched as System.Exception.
		System.Exception e = (System.Exception)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Exception));
		Log.OutputException(e);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SE(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		string format = LuaScriptMgr.GetLuaString(L, 1);
		object[] args = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		// SE gathers its arguments the same way as D, with a format string in slot 1 and
		// everything after it as arguments.
		Log.SE(format,args);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int E(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		string logStr = LuaScriptMgr.GetLuaString(L, 1);
		object[] args = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		Log.E(logStr,args);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int e(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		string logStr = LuaScriptMgr.GetLuaString(L, 1);
		object[] args = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		// The same gathering of values from slot 2 onward as the other loggers.
		Log.e(logStr,args);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int W(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		string logStr = LuaScriptMgr.GetLuaString(L, 1);
		object[] args = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		Log.W(logStr,args);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int w(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		string logStr = LuaScriptMgr.GetLuaString(L, 1);
		object[] args = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		Log.w(logStr,args);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int o(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is fetched as a plain object and passed unchanged, so o, ow and oe log a single
		// value with no format string.
		object obj = LuaScriptMgr.GetVarObject(L, 1);
		Log.o(obj);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ow(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object obj = LuaScriptMgr.GetVarObject(L, 1);
		Log.ow(obj);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int oe(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object obj = LuaScriptMgr.GetVarObject(L, 1);
		Log.oe(obj);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Encode(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string str = LuaScriptMgr.GetLuaString(L, 1);
		// The converted string is pushed as the single result.
		string o = Log.Encode(str);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HEX(System.IntPtr L)
	{
		// The overload is chosen by argument count alone, not by the types of the arguments.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// With one argument, slot 1 is read as a byte array for the byte overload of Log.HEX.
			byte[] bytes = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
			string o = Log.HEX(bytes);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			string value = LuaScriptMgr.GetLuaString(L, 1);
			// With two arguments, slot 2 must be a .NET Encoding object, which is passed with the
			// string in slot 1 to the string overload.
			System.Text.Encoding encoder = (System.Text.Encoding)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.Encoding));
			string o = Log.HEX(value,encoder);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Any other count, including zero, raises this Lua error.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Log.HEX");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Base64(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string str = LuaScriptMgr.GetLuaString(L, 1);
		// One string in and one string out, like Encode and FromBase64.
		string o = Log.Base64(str);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FromBase64(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string str = LuaScriptMgr.GetLuaString(L, 1);
		string o = Log.FromBase64(str);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FlushLog(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string str = LuaScriptMgr.GetLuaString(L, 1);
		// FlushLog takes exactly one string and pushes nothing back.
		Log.FlushLog(str);
		return 0;
	}

}
