/*
 * Exposes UIBaseScreen to Lua with Open, Close, Show, GetClassType, an __eq metamethod and a
 * read-only IsShow field, registered with UIBasePage as its base type. Lua cannot construct it,
 * because New always raises an error. The instance methods fetch self as a Unity object, forward
 * the call and push any int result back.
 */
using System;
using LuaInterface;

public class UIBaseScreenWrap
{
	//Static Delegate Instance
	private static LuaCSFunction cachedOpen;
	private static LuaCSFunction cachedClose;
	private static LuaCSFunction cachedShow;
	private static LuaCSFunction cachedCreate;
	private static LuaCSFunction cachedGetClassType;
	private static LuaCSFunction cachedLuaEq;
	private static LuaCSFunction cachedGetIsShow;

	public UIBaseScreenWrap()
	{
	}

	public static void Register(System.IntPtr L)
	{
		// Six methods: Open, Close, Show, New, GetClassType and __eq.
		LuaMethod[] methods = new LuaMethod[6];
		ref LuaMethod openSlot = ref methods[0];
		string openName = "Open";
		if (cachedOpen == null)
		{
			cachedOpen = Open;
		}
		openSlot = new LuaMethod(openName, cachedOpen);
		ref LuaMethod closeSlot = ref methods[1];
		string closeName = "Close";
		if (cachedClose == null)
		{
			cachedClose = Close;
		}
		closeSlot = new LuaMethod(closeName, cachedClose);
		ref LuaMethod showSlot = ref methods[2];
		string showName = "Show";
		if (cachedShow == null)
		{
			cachedShow = Show;
		}
		showSlot = new LuaMethod(showName, cachedShow);
		ref LuaMethod createSlot = ref methods[3];
		string createName = "New";
		if (cachedCreate == null)
		{
			cachedCreate = _CreateUIBaseScreen;
		}
		createSlot = new LuaMethod(createName, cachedCreate);
		ref LuaMethod getClassTypeSlot = ref methods[4];
		string getClassTypeName = "GetClassType";
		if (cachedGetClassType == null)
		{
			cachedGetClassType = GetClassType;
		}
		getClassTypeSlot = new LuaMethod(getClassTypeName, cachedGetClassType);
		ref LuaMethod luaEqSlot = ref methods[5];
		// Registering __eq makes Lua's == operator on two wrapped screens run Lua_Eq.
		string luaEqName = "__eq";
		if (cachedLuaEq == null)
		{
			cachedLuaEq = Lua_Eq;
		}
		luaEqSlot = new LuaMethod(luaEqName, cachedLuaEq);
		LuaField[] fields = new LuaField[1];
		ref LuaField isShowSlot = ref fields[0];
		string isShowName = "IsShow";
		if (cachedGetIsShow == null)
		{
			cachedGetIsShow = get_IsShow;
		}
		// The setter is null, so IsShow can be read from Lua but not assigned.
		isShowSlot = new LuaField(isShowName, cachedGetIsShow, null);
		LuaScriptMgr.RegisterLib(L, "UIBaseScreen", typeof(UIBaseScreen), methods, fields, typeof(UIBasePage));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUIBaseScreen(System.IntPtr L)
	{
		// This always raises an error, so no Lua code can create a UIBaseScreen through New.
		LuaDLL.luaL_error(L, "UIBaseScreen class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsShow(System.IntPtr L)
	{
		// The receiver at index 1 is fetched without a type check and then cast.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		UIBaseScreen uIBaseScreen = (UIBaseScreen)luaObject;
		// A null receiver gives one of two errors: a table at index 1, such as the class table
		// itself, is reported as an unknown member, and anything else as indexing a nil value.
		if (uIBaseScreen == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShow on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uIBaseScreen.IsShow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Open(System.IntPtr L)
	{
		// Takes self plus one JSONObject and pushes the int that Open returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBaseScreen uIBaseScreen = (UIBaseScreen)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBaseScreen");
		JSONObject jsonObject = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		int o = uIBaseScreen.Open(jsonObject);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Close(System.IntPtr L)
	{
		// Close mirrors Open: it takes self and a JSONObject and returns an int.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBaseScreen uIBaseScreen = (UIBaseScreen)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBaseScreen");
		JSONObject jsonObject = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		int o = uIBaseScreen.Close(jsonObject);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Show(System.IntPtr L)
	{
		// Show takes only self and pushes no result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIBaseScreen uIBaseScreen = (UIBaseScreen)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBaseScreen");
		uIBaseScreen.Show();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// as gives null for any argument that is not a UnityEngine.Object, so two such arguments
		// compare equal; Unity's overloaded == also treats destroyed objects as equal to null.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = left == right;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Initialized before GetClassType first reads it.
	/// </summary>
	private static System.Type classType = typeof(UIBaseScreen);
}
