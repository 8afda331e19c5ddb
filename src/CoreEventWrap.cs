/// <summary>
/// Exposes CoreEvent to Lua, letting scripts create events, read EventType, EventID and Data, and
/// dispose them.
/// </summary>
public class CoreEventWrap
{
	private static LuaInterface.LuaCSFunction cachedDispose;
	private static LuaInterface.LuaCSFunction cachedNew;
	private static LuaInterface.LuaCSFunction cachedGetClassType;
	private static LuaInterface.LuaCSFunction cachedEventType;
	private static LuaInterface.LuaCSFunction cachedEventId;
	private static LuaInterface.LuaCSFunction cachedData;

	public CoreEventWrap()
	{
	}

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] luaMethodArray1 = new LuaMethod[3];
		ref LuaMethod luaMethodPtr1 = ref luaMethodArray1[0];
		string text1 = "Dispose";
		if (CoreEventWrap.cachedDispose == null)
		{
			CoreEventWrap.cachedDispose = new LuaInterface.LuaCSFunction(CoreEventWrap.Dispose);
		}
		luaMethodPtr1 = new LuaMethod(text1, CoreEventWrap.cachedDispose);
		ref LuaMethod luaMethodPtr2 = ref luaMethodArray1[1];
		string text2 = "New";
		if (CoreEventWrap.cachedNew == null)
		{
			CoreEventWrap.cachedNew = new LuaInterface.LuaCSFunction(CoreEventWrap._CreateCoreEvent);
		}
		luaMethodPtr2 = new LuaMethod(text2, CoreEventWrap.cachedNew);
		ref LuaMethod luaMethodPtr3 = ref luaMethodArray1[2];
		string text3 = "GetClassType";
		if (CoreEventWrap.cachedGetClassType == null)
		{
			CoreEventWrap.cachedGetClassType = new LuaInterface.LuaCSFunction(CoreEventWrap.GetClassType);
		}
		luaMethodPtr3 = new LuaMethod(text3, CoreEventWrap.cachedGetClassType);
		LuaMethod[] luaMethodArray2 = luaMethodArray1;
		// All three fields are read-only because their setters are null.
		LuaField[] luaFieldArray1 = new LuaField[3];
		ref LuaField luaFieldPtr1 = ref luaFieldArray1[0];
		string text4 = "EventType";
		if (CoreEventWrap.cachedEventType == null)
		{
			CoreEventWrap.cachedEventType = new LuaInterface.LuaCSFunction(CoreEventWrap.get_EventType);
		}
		luaFieldPtr1 = new LuaField(text4, CoreEventWrap.cachedEventType, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr2 = ref luaFieldArray1[1];
		string text5 = "EventID";
		if (CoreEventWrap.cachedEventId == null)
		{
			CoreEventWrap.cachedEventId = new LuaInterface.LuaCSFunction(CoreEventWrap.get_EventID);
		}
		luaFieldPtr2 = new LuaField(text5, CoreEventWrap.cachedEventId, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr3 = ref luaFieldArray1[2];
		string text6 = "Data";
		if (CoreEventWrap.cachedData == null)
		{
			CoreEventWrap.cachedData = new LuaInterface.LuaCSFunction(CoreEventWrap.get_Data);
		}
		luaFieldPtr3 = new LuaField(text6, CoreEventWrap.cachedData, (LuaInterface.LuaCSFunction) null);
		LuaField[] luaFieldArray2 = luaFieldArray1;
		LuaScriptMgr.RegisterLib(L, "CoreEvent", typeof(CoreEvent), luaMethodArray2, luaFieldArray2, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateCoreEvent(System.IntPtr L)
	{
		int num1 = LuaInterface.LuaDLL.lua_gettop(L);
		if (num1 == 2)
		{
			int num2 = (int) LuaScriptMgr.GetNumber(L, 1);
			// The payload can be any Lua value, a table or nil included, and is stored as it is
			// given.
			object obj1 = LuaScriptMgr.GetVarObject(L, 2);
			CoreEvent coreEvent1 = new CoreEvent(num2, obj1);
			LuaScriptMgr.PushObject(L, coreEvent1);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: CoreEvent.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, CoreEventWrap.classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EventType(System.IntPtr L)
	{
		object obj1 = LuaScriptMgr.GetLuaObject(L, 1);
		// The direct cast throws InvalidCastException if the first argument is an object of
		// another type.
		CoreEvent coreEvent1 = (CoreEvent) obj1;
		if (coreEvent1 == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EventType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EventType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, coreEvent1.EventType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EventID(System.IntPtr L)
	{
		object obj1 = LuaScriptMgr.GetLuaObject(L, 1);
		CoreEvent coreEvent1 = (CoreEvent) obj1;
		if (coreEvent1 == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EventID");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EventID on a nil value");
			}
		}
		LuaScriptMgr.Push(L, coreEvent1.EventID);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Data(System.IntPtr L)
	{
		object obj1 = LuaScriptMgr.GetLuaObject(L, 1);
		CoreEvent coreEvent1 = (CoreEvent) obj1;
		if (coreEvent1 == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Data");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Data on a nil value");
			}
		}
		// PushVarObject is used because Data is untyped and can hold any value.
		LuaScriptMgr.PushVarObject(L, coreEvent1.Data);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CoreEvent coreEvent1 = (CoreEvent) LuaScriptMgr.GetNetObjectSelf(L, 1, "CoreEvent");
		coreEvent1.Dispose();
		return 0;
	}

	private static System.Type classType = typeof(CoreEvent);
}
