using System;
using LuaInterface;

/// <summary>
/// Binds UIBaseScreen to Lua, registered with UIBasePage as its base type.
/// </summary>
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
		LuaMethod[] array = new LuaMethod[6];
		LuaMethod[] array2 = array;
		ref LuaMethod reference = ref array2[0];
		string text = "Open";
		if (cachedOpen == null)
		{
			cachedOpen = Open;
		}
		reference = new LuaMethod(text, cachedOpen);
		LuaMethod[] array3 = array;
		ref LuaMethod reference2 = ref array3[1];
		string text2 = "Close";
		if (cachedClose == null)
		{
			cachedClose = Close;
		}
		reference2 = new LuaMethod(text2, cachedClose);
		LuaMethod[] array4 = array;
		ref LuaMethod reference3 = ref array4[2];
		string text3 = "Show";
		if (cachedShow == null)
		{
			cachedShow = Show;
		}
		reference3 = new LuaMethod(text3, cachedShow);
		LuaMethod[] array5 = array;
		ref LuaMethod reference4 = ref array5[3];
		string text4 = "New";
		if (cachedCreate == null)
		{
			cachedCreate = _CreateUIBaseScreen;
		}
		reference4 = new LuaMethod(text4, cachedCreate);
		LuaMethod[] array6 = array;
		ref LuaMethod reference5 = ref array6[4];
		string text5 = "GetClassType";
		if (cachedGetClassType == null)
		{
			cachedGetClassType = GetClassType;
		}
		reference5 = new LuaMethod(text5, cachedGetClassType);
		LuaMethod[] array7 = array;
		ref LuaMethod reference6 = ref array7[5];
		string text6 = "__eq";
		if (cachedLuaEq == null)
		{
			cachedLuaEq = Lua_Eq;
		}
		reference6 = new LuaMethod(text6, cachedLuaEq);
		LuaMethod[] libs = array;
		// IsShow has no setter and is read-only from Lua.
		LuaField[] array8 = new LuaField[1];
		LuaField[] array9 = array8;
		ref LuaField reference7 = ref array9[0];
		string text7 = "IsShow";
		if (cachedGetIsShow == null)
		{
			cachedGetIsShow = get_IsShow;
		}
		reference7 = new LuaField(text7, cachedGetIsShow, null);
		LuaField[] fields = array8;
		LuaScriptMgr.RegisterLib(L, "UIBaseScreen", typeof(UIBaseScreen), libs, fields, typeof(UIBasePage));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUIBaseScreen(System.IntPtr L)
	{
		// Scripts cannot create screens, so "New" always raises a Lua error.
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
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		UIBaseScreen uIBaseScreen = (UIBaseScreen)luaObject;
		// A nil self produces null here. The error names an unknown member when index 1 is a
		// table, and a nil index otherwise.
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
		// Open takes exactly the screen and a JSONObject, and returns Open's int result to Lua.
		// Close below follows the same rule.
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
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIBaseScreen uIBaseScreen = (UIBaseScreen)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBaseScreen");
		uIBaseScreen.Show();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not a UnityEngine.Object become null. Unity's overloaded == also treats
		// destroyed objects as null, so any two such values compare equal.
		UnityEngine.Object x = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object y = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = x == y;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	private static System.Type classType = typeof(UIBaseScreen);
}
