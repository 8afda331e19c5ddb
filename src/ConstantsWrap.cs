/// <summary>
/// Exposes Constants to Lua as "Constants". Unlike ConstantInfoWrap, its field getters read the
/// live static members, so a value changed at runtime is what scripts see.
/// </summary>
public class ConstantsWrap
{
	private static LuaInterface.LuaCSFunction cachedResetVersionString;
	private static LuaInterface.LuaCSFunction cachedGetVersionString;
	private static LuaInterface.LuaCSFunction cachedNew;
	private static LuaInterface.LuaCSFunction cachedGetClassType;
	private static LuaInterface.LuaCSFunction cachedServerRowsPerPage;
	private static LuaInterface.LuaCSFunction cachedNewCheckingVersion;
	private static LuaInterface.LuaCSFunction cachedVersionAssetBundle;
	private static LuaInterface.LuaCSFunction cachedServerType;

	public ConstantsWrap()
	{
	}

	/// <summary>
	/// Registers four methods and four read-only fields; the array sizes must match the entries
	/// filled in.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] luaMethodArray1 = new LuaMethod[4];
		ref LuaMethod luaMethodPtr1 = ref luaMethodArray1[0];
		string text1 = "ResetVersionString";
		if (ConstantsWrap.cachedResetVersionString == null)
		{
			ConstantsWrap.cachedResetVersionString = new LuaInterface.LuaCSFunction(ConstantsWrap.ResetVersionString);
		}
		luaMethodPtr1 = new LuaMethod(text1, ConstantsWrap.cachedResetVersionString);
		ref LuaMethod luaMethodPtr2 = ref luaMethodArray1[1];
		string text2 = "GetVersionString";
		if (ConstantsWrap.cachedGetVersionString == null)
		{
			ConstantsWrap.cachedGetVersionString = new LuaInterface.LuaCSFunction(ConstantsWrap.GetVersionString);
		}
		luaMethodPtr2 = new LuaMethod(text2, ConstantsWrap.cachedGetVersionString);
		ref LuaMethod luaMethodPtr3 = ref luaMethodArray1[2];
		string text3 = "New";
		if (ConstantsWrap.cachedNew == null)
		{
			ConstantsWrap.cachedNew = new LuaInterface.LuaCSFunction(ConstantsWrap._CreateConstants);
		}
		luaMethodPtr3 = new LuaMethod(text3, ConstantsWrap.cachedNew);
		ref LuaMethod luaMethodPtr4 = ref luaMethodArray1[3];
		string text4 = "GetClassType";
		if (ConstantsWrap.cachedGetClassType == null)
		{
			ConstantsWrap.cachedGetClassType = new LuaInterface.LuaCSFunction(ConstantsWrap.GetClassType);
		}
		luaMethodPtr4 = new LuaMethod(text4, ConstantsWrap.cachedGetClassType);
		LuaMethod[] luaMethodArray2 = luaMethodArray1;
		LuaField[] luaFieldArray1 = new LuaField[4];
		ref LuaField luaFieldPtr1 = ref luaFieldArray1[0];
		string text5 = "SERVER_ROWS_PER_PAGE";
		if (ConstantsWrap.cachedServerRowsPerPage == null)
		{
			ConstantsWrap.cachedServerRowsPerPage = new LuaInterface.LuaCSFunction(ConstantsWrap.get_SERVER_ROWS_PER_PAGE);
		}
		luaFieldPtr1 = new LuaField(text5, ConstantsWrap.cachedServerRowsPerPage, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr2 = ref luaFieldArray1[1];
		string text6 = "NEW_CHECKINGVERSION";
		if (ConstantsWrap.cachedNewCheckingVersion == null)
		{
			ConstantsWrap.cachedNewCheckingVersion = new LuaInterface.LuaCSFunction(ConstantsWrap.get_NEW_CHECKINGVERSION);
		}
		luaFieldPtr2 = new LuaField(text6, ConstantsWrap.cachedNewCheckingVersion, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr3 = ref luaFieldArray1[2];
		string text7 = "VERSION_ASSETBUNDLE";
		if (ConstantsWrap.cachedVersionAssetBundle == null)
		{
			ConstantsWrap.cachedVersionAssetBundle = new LuaInterface.LuaCSFunction(ConstantsWrap.get_VERSION_ASSETBUNDLE);
		}
		luaFieldPtr3 = new LuaField(text7, ConstantsWrap.cachedVersionAssetBundle, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr4 = ref luaFieldArray1[3];
		string text8 = "SERVER_TYPE";
		if (ConstantsWrap.cachedServerType == null)
		{
			ConstantsWrap.cachedServerType = new LuaInterface.LuaCSFunction(ConstantsWrap.get_SERVER_TYPE);
		}
		luaFieldPtr4 = new LuaField(text8, ConstantsWrap.cachedServerType, (LuaInterface.LuaCSFunction) null);
		LuaField[] luaFieldArray2 = luaFieldArray1;
		// Passes typeof(object) as the base type, so object-level behaviour is inherited.
		LuaScriptMgr.RegisterLib(L, "Constants", typeof(Constants), luaMethodArray2, luaFieldArray2, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateConstants(System.IntPtr L)
	{
		int num1 = LuaInterface.LuaDLL.lua_gettop(L);
		if (num1 == 0)
		{
			Constants constants1 = new Constants();
			LuaScriptMgr.PushObject(L, constants1);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Constants.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, ConstantsWrap.classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SERVER_ROWS_PER_PAGE(System.IntPtr L)
	{
		// Reads the current value on every access rather than caching it.
		LuaScriptMgr.Push(L, Constants.SERVER_ROWS_PER_PAGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_NEW_CHECKINGVERSION(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Constants.NEW_CHECKINGVERSION);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_VERSION_ASSETBUNDLE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Constants.VERSION_ASSETBUNDLE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SERVER_TYPE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Constants.SERVER_TYPE);
		return 1;
	}

	/// <summary>
	/// Requires exactly zero arguments and returns no Lua results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetVersionString(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Constants.ResetVersionString();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetVersionString(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The string is passed to Push as it is returned, including null, with no check of its own
		// here.
		string text1 = Constants.GetVersionString();
		LuaScriptMgr.Push(L, text1);
		return 1;
	}

	private static System.Type classType = typeof(Constants);
}
