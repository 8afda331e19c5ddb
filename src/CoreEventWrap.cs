/// <summary>
/// Binds the CoreEvent class to Lua as "CoreEvent", with object as base type. Scripts create events
/// through New with a numeric type and any data value, read EventType, EventID and Data through
/// getter-only fields, and release an event with Dispose. Each getter and Dispose find the C#
/// instance from the first Lua argument, the object the member is accessed on. Delegates for all
/// six callbacks are built once by Register and cached in static fields.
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
		LuaMethod[] methods = new LuaMethod[3];
		if (CoreEventWrap.cachedDispose == null)
		{
			CoreEventWrap.cachedDispose = new LuaInterface.LuaCSFunction(CoreEventWrap.Dispose);
		}
		methods[0] = new LuaMethod("Dispose", CoreEventWrap.cachedDispose);
		if (CoreEventWrap.cachedNew == null)
		{
			CoreEventWrap.cachedNew = new LuaInterface.LuaCSFunction(CoreEventWrap._CreateCoreEvent);
		}
		methods[1] = new LuaMethod("New", CoreEventWrap.cachedNew);
		if (CoreEventWrap.cachedGetClassType == null)
		{
			CoreEventWrap.cachedGetClassType = new LuaInterface.LuaCSFunction(CoreEventWrap.GetClassType);
		}
		methods[2] = new LuaMethod("GetClassType", CoreEventWrap.cachedGetClassType);
		LuaField[] fields = new LuaField[3];
		if (CoreEventWrap.cachedEventType == null)
		{
			CoreEventWrap.cachedEventType = new LuaInterface.LuaCSFunction(CoreEventWrap.get_EventType);
		}
		fields[0] = new LuaField("EventType", CoreEventWrap.cachedEventType, (LuaInterface.LuaCSFunction) null);
		if (CoreEventWrap.cachedEventId == null)
		{
			CoreEventWrap.cachedEventId = new LuaInterface.LuaCSFunction(CoreEventWrap.get_EventID);
		}
		fields[1] = new LuaField("EventID", CoreEventWrap.cachedEventId, (LuaInterface.LuaCSFunction) null);
		if (CoreEventWrap.cachedData == null)
		{
			CoreEventWrap.cachedData = new LuaInterface.LuaCSFunction(CoreEventWrap.get_Data);
		}
		fields[2] = new LuaField("Data", CoreEventWrap.cachedData, (LuaInterface.LuaCSFunction) null);
		LuaScriptMgr.RegisterLib(L, "CoreEvent", typeof(CoreEvent), methods, fields, typeof(object));
	}

	/// <summary>
	/// Accepts exactly two arguments; any other count raises the "invalid arguments" error. The
	/// first is read as a number and cast to int, which truncates toward zero, so
	/// CoreEvent.New(3.7, x) builds an event of type 3. The second may be any Lua value and is
	/// passed through as the event data.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateCoreEvent(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		if (count == 2)
		{
			int eventType = (int) LuaScriptMgr.GetNumber(L, 1);
			object data = LuaScriptMgr.GetVarObject(L, 2);
			CoreEvent coreEvent = new CoreEvent(eventType, data);
			LuaScriptMgr.PushObject(L, coreEvent);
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

	/// <summary>
	/// Slot 1 holds the object being indexed. If it yields no CoreEvent, the error message depends
	/// on the Lua type there: a table gets "unknown member name", any other value gets "attempt to
	/// index ... on a nil value".
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EventType(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CoreEvent coreEvent = (CoreEvent) obj;
		if (coreEvent == null)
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
		LuaScriptMgr.Push(L, coreEvent.EventType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EventID(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CoreEvent coreEvent = (CoreEvent) obj;
		if (coreEvent == null)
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
		LuaScriptMgr.Push(L, coreEvent.EventID);
		return 1;
	}

	/// <summary>
	/// Uses PushVarObject because Data holds whatever value was passed to New, not only a number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Data(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CoreEvent coreEvent = (CoreEvent) obj;
		if (coreEvent == null)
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
		LuaScriptMgr.PushVarObject(L, coreEvent.Data);
		return 1;
	}

	/// <summary>
	/// Expects exactly one argument, the event itself, as in ev:Dispose(), and returns no results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CoreEvent coreEvent = (CoreEvent) LuaScriptMgr.GetNetObjectSelf(L, 1, "CoreEvent");
		coreEvent.Dispose();
		return 0;
	}

	private static System.Type classType = typeof(CoreEvent);
}
