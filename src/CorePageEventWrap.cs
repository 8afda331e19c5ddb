/*
 * Exposes CorePageEvent to Lua through LuaInterface. Register builds the method and field tables
 * and registers them as the "CorePageEvent" library, with CoreEvent given as the base type. Each
 * callback reads its arguments from the Lua stack at L, converts them and pushes any result. It
 * returns how many values it pushed. The field accessors expect the CorePageEvent at stack index
 * 1.
 */
using System;
using LuaInterface;

public class CorePageEventWrap
{
	/// <summary>
	/// Each delegate is created on the first Register call and reused after that, so later calls
	/// pass the same instances. The static fields keep them referenced after Register returns.
	/// </summary>
	private static LuaCSFunction createFunction;

	private static LuaCSFunction getClassTypeFunction;

	private static LuaCSFunction getPageIdFunction;

	private static LuaCSFunction setPageIdFunction;

	private static LuaCSFunction getIsPageOpenedFunction;

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", CorePageEventWrap.createFunction ?? (CorePageEventWrap.createFunction = new LuaCSFunction(CorePageEventWrap._CreateCorePageEvent))),
			new LuaMethod("GetClassType", CorePageEventWrap.getClassTypeFunction ?? (CorePageEventWrap.getClassTypeFunction = new LuaCSFunction(CorePageEventWrap.GetClassType)))
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("PageID", CorePageEventWrap.getPageIdFunction ?? (CorePageEventWrap.getPageIdFunction = new LuaCSFunction(CorePageEventWrap.get_PageID)), CorePageEventWrap.setPageIdFunction ?? (CorePageEventWrap.setPageIdFunction = new LuaCSFunction(CorePageEventWrap.set_PageID))),
			new LuaField("IsPageOpened", CorePageEventWrap.getIsPageOpenedFunction ?? (CorePageEventWrap.getIsPageOpenedFunction = new LuaCSFunction(CorePageEventWrap.get_IsPageOpened)), null)
		};
		LuaScriptMgr.RegisterLib(L, "CorePageEvent", typeof(CorePageEvent), methods, fields, typeof(CoreEvent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCorePageEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		int result;
		// The argument count picks the constructor: zero uses the default one, and three, as in
		// New(2, 5, true), gives eventType 2, pageID 5 and isPageOpened true. Any other count
		// raises a Lua error.
		if (count == 0)
		{
			CorePageEvent o = new CorePageEvent();
			LuaScriptMgr.PushObject(L, o);
			result = 1;
		}
		else if (count == 3)
		{
			// The int casts truncate Lua numbers, so 5.7 becomes 5.
			int eventType = (int)LuaScriptMgr.GetNumber(L, 1);
			int pageID = (int)LuaScriptMgr.GetNumber(L, 2);
			bool isPageOpened = LuaScriptMgr.GetBoolean(L, 3);
			CorePageEvent o = new CorePageEvent(eventType, pageID, isPageOpened);
			LuaScriptMgr.PushObject(L, o);
			result = 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CorePageEvent.New");
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the Type held in classType, which is set when the class is initialized.
		LuaScriptMgr.Push(L, CorePageEventWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PageID(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CorePageEvent corePageEvent = (CorePageEvent)luaObject;
		int result;
		// When index 1 holds no object, the error depends on its Lua type: a table gets "unknown
		// member", and anything else gets the nil-index message.
		if (corePageEvent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				result = LuaDLL.luaL_error(L, "unknown member name PageID");
			}
			else
			{
				result = LuaDLL.luaL_error(L, "attempt to index PageID on a nil value");
			}
		}
		else
		{
			LuaScriptMgr.Push(L, corePageEvent.PageID);
			result = 1;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsPageOpened(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CorePageEvent corePageEvent = (CorePageEvent)luaObject;
		int result;
		if (corePageEvent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				result = LuaDLL.luaL_error(L, "unknown member name IsPageOpened");
			}
			else
			{
				result = LuaDLL.luaL_error(L, "attempt to index IsPageOpened on a nil value");
			}
		}
		else
		{
			LuaScriptMgr.Push(L, corePageEvent.IsPageOpened);
			result = 1;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PageID(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CorePageEvent corePageEvent = (CorePageEvent)luaObject;
		int result;
		if (corePageEvent == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				result = LuaDLL.luaL_error(L, "unknown member name PageID");
			}
			else
			{
				result = LuaDLL.luaL_error(L, "attempt to index PageID on a nil value");
			}
		}
		else
		{
			// The new value is read from stack index 3 and cast to int. Returning 0 means nothing
			// is pushed back.
			corePageEvent.PageID = (int)LuaScriptMgr.GetNumber(L, 3);
			result = 0;
		}
		return result;
	}

	private static Type classType = typeof(CorePageEvent);
}
