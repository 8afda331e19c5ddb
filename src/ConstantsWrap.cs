/// <summary>
/// Publishes the Constants class to Lua under the name "Constants" with object as its base type.
/// Register gathers four methods and four read-only fields as cached static delegates and passes
/// them to LuaScriptMgr.RegisterLib. Each field getter reads the matching static member of
/// Constants at the moment Lua accesses it, so scripts see its current value. The two version
/// methods forward straight to static Constants methods after checking that Lua passed no
/// arguments.
/// </summary>
public class ConstantsWrap
{
	/// <summary>
	/// Delegates are created once on the first Register and kept here, so each callback has a
	/// single long-lived instance that native Lua can keep calling.
	/// </summary>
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

	public static void Register(System.IntPtr L)
	{
		// methods and fields each have 4 slots, and indices 0 to 3 of each are filled once; the
		// field entries get null setters, so they are read-only from Lua.
		LuaMethod[] methods = new LuaMethod[4];
		if (ConstantsWrap.cachedResetVersionString == null)
		{
			ConstantsWrap.cachedResetVersionString = new LuaInterface.LuaCSFunction(ConstantsWrap.ResetVersionString);
		}
		methods[0] = new LuaMethod("ResetVersionString", ConstantsWrap.cachedResetVersionString);
		if (ConstantsWrap.cachedGetVersionString == null)
		{
			ConstantsWrap.cachedGetVersionString = new LuaInterface.LuaCSFunction(ConstantsWrap.GetVersionString);
		}
		methods[1] = new LuaMethod("GetVersionString", ConstantsWrap.cachedGetVersionString);
		if (ConstantsWrap.cachedNew == null)
		{
			ConstantsWrap.cachedNew = new LuaInterface.LuaCSFunction(ConstantsWrap._CreateConstants);
		}
		methods[2] = new LuaMethod("New", ConstantsWrap.cachedNew);
		if (ConstantsWrap.cachedGetClassType == null)
		{
			ConstantsWrap.cachedGetClassType = new LuaInterface.LuaCSFunction(ConstantsWrap.GetClassType);
		}
		methods[3] = new LuaMethod("GetClassType", ConstantsWrap.cachedGetClassType);
		LuaField[] fields = new LuaField[4];
		if (ConstantsWrap.cachedServerRowsPerPage == null)
		{
			ConstantsWrap.cachedServerRowsPerPage = new LuaInterface.LuaCSFunction(ConstantsWrap.get_SERVER_ROWS_PER_PAGE);
		}
		fields[0] = new LuaField("SERVER_ROWS_PER_PAGE", ConstantsWrap.cachedServerRowsPerPage, (LuaInterface.LuaCSFunction) null);
		if (ConstantsWrap.cachedNewCheckingVersion == null)
		{
			ConstantsWrap.cachedNewCheckingVersion = new LuaInterface.LuaCSFunction(ConstantsWrap.get_NEW_CHECKINGVERSION);
		}
		fields[1] = new LuaField("NEW_CHECKINGVERSION", ConstantsWrap.cachedNewCheckingVersion, (LuaInterface.LuaCSFunction) null);
		if (ConstantsWrap.cachedVersionAssetBundle == null)
		{
			ConstantsWrap.cachedVersionAssetBundle = new LuaInterface.LuaCSFunction(ConstantsWrap.get_VERSION_ASSETBUNDLE);
		}
		fields[2] = new LuaField("VERSION_ASSETBUNDLE", ConstantsWrap.cachedVersionAssetBundle, (LuaInterface.LuaCSFunction) null);
		if (ConstantsWrap.cachedServerType == null)
		{
			ConstantsWrap.cachedServerType = new LuaInterface.LuaCSFunction(ConstantsWrap.get_SERVER_TYPE);
		}
		fields[3] = new LuaField("SERVER_TYPE", ConstantsWrap.cachedServerType, (LuaInterface.LuaCSFunction) null);
		LuaScriptMgr.RegisterLib(L, "Constants", typeof(Constants), methods, fields, typeof(object));
	}

	/// <summary>
	/// lua_gettop gives the number of values Lua passed, and only a call with none creates an
	/// instance. Constants.New(1), for example, sees count 1 and raises the "invalid arguments"
	/// error instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateConstants(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			Constants constants = new Constants();
			LuaScriptMgr.PushObject(L, constants);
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

	/// <summary>
	/// Reads Constants.SERVER_ROWS_PER_PAGE on each access instead of copying it at registration;
	/// the next three getters do the same for their members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SERVER_ROWS_PER_PAGE(System.IntPtr L)
	{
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
	/// CheckArgsCount(L, 0) rejects any arguments before the static call runs; returning 0 gives
	/// Lua no results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetVersionString(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Constants.ResetVersionString();
		return 0;
	}

	/// <summary>
	/// Pushes the string that Constants.GetVersionString returns as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetVersionString(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string version = Constants.GetVersionString();
		LuaScriptMgr.Push(L, version);
		return 1;
	}

	private static System.Type classType = typeof(Constants);
}
