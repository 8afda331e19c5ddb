using System;
using LuaInterface;

/// <summary>
/// Binds UIDialogPage to Lua with UIBasePage as its base type. It exposes five methods and six
/// fields.
/// </summary>
public class UIDialogPageWrap
{
	//Static Delegate Instance
	private static LuaCSFunction cachedOpen;
	private static LuaCSFunction cachedShow;
	private static LuaCSFunction cachedCreate;
	private static LuaCSFunction cachedGetClassType;
	private static LuaCSFunction cachedLuaEq;
	private static LuaCSFunction cachedGetButtonCancel;
	private static LuaCSFunction cachedGetButtonOk;
	private static LuaCSFunction cachedGetButtonMid;
	private static LuaCSFunction cachedGetButtonCallback;
	private static LuaCSFunction cachedSetButtonCallback;
	private static LuaCSFunction cachedGetMostTop;
	private static LuaCSFunction cachedGetShowCamDepth;
	private static LuaCSFunction cachedSetShowCamDepth;

	public UIDialogPageWrap()
	{
	}

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[5];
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
		string text2 = "Show";
		if (cachedShow == null)
		{
			cachedShow = Show;
		}
		reference2 = new LuaMethod(text2, cachedShow);
		LuaMethod[] array4 = array;
		ref LuaMethod reference3 = ref array4[2];
		string text3 = "New";
		if (cachedCreate == null)
		{
			cachedCreate = _CreateUIDialogPage;
		}
		reference3 = new LuaMethod(text3, cachedCreate);
		LuaMethod[] array5 = array;
		ref LuaMethod reference4 = ref array5[3];
		string text4 = "GetClassType";
		if (cachedGetClassType == null)
		{
			cachedGetClassType = GetClassType;
		}
		reference4 = new LuaMethod(text4, cachedGetClassType);
		LuaMethod[] array6 = array;
		ref LuaMethod reference5 = ref array6[4];
		string text5 = "__eq";
		if (cachedLuaEq == null)
		{
			cachedLuaEq = Lua_Eq;
		}
		reference5 = new LuaMethod(text5, cachedLuaEq);
		LuaMethod[] libs = array;
		// BUTTON_CANCEL, BUTTON_OK, BUTTON_MID and MostTop are read-only. ButtonCallback and
		// ShowCamDepth also get setters.
		LuaField[] array7 = new LuaField[6];
		LuaField[] array8 = array7;
		ref LuaField reference6 = ref array8[0];
		string text6 = "BUTTON_CANCEL";
		if (cachedGetButtonCancel == null)
		{
			cachedGetButtonCancel = get_BUTTON_CANCEL;
		}
		reference6 = new LuaField(text6, cachedGetButtonCancel, null);
		LuaField[] array9 = array7;
		ref LuaField reference7 = ref array9[1];
		string text7 = "BUTTON_OK";
		if (cachedGetButtonOk == null)
		{
			cachedGetButtonOk = get_BUTTON_OK;
		}
		reference7 = new LuaField(text7, cachedGetButtonOk, null);
		LuaField[] array10 = array7;
		ref LuaField reference8 = ref array10[2];
		string text8 = "BUTTON_MID";
		if (cachedGetButtonMid == null)
		{
			cachedGetButtonMid = get_BUTTON_MID;
		}
		reference8 = new LuaField(text8, cachedGetButtonMid, null);
		LuaField[] array11 = array7;
		ref LuaField reference9 = ref array11[3];
		string text9 = "ButtonCallback";
		if (cachedGetButtonCallback == null)
		{
			cachedGetButtonCallback = get_ButtonCallback;
		}
		// The getter is fixed here, before the setter cache is filled, and both go into the same
		// LuaField.
		LuaCSFunction luaCSFunction = cachedGetButtonCallback;
		if (cachedSetButtonCallback == null)
		{
			cachedSetButtonCallback = set_ButtonCallback;
		}
		reference9 = new LuaField(text9, luaCSFunction, cachedSetButtonCallback);
		LuaField[] array12 = array7;
		ref LuaField reference10 = ref array12[4];
		string text10 = "MostTop";
		if (cachedGetMostTop == null)
		{
			cachedGetMostTop = get_MostTop;
		}
		reference10 = new LuaField(text10, cachedGetMostTop, null);
		LuaField[] array13 = array7;
		ref LuaField reference11 = ref array13[5];
		string text11 = "ShowCamDepth";
		if (cachedGetShowCamDepth == null)
		{
			cachedGetShowCamDepth = get_ShowCamDepth;
		}
		LuaCSFunction luaCSFunction3 = cachedGetShowCamDepth;
		if (cachedSetShowCamDepth == null)
		{
			cachedSetShowCamDepth = set_ShowCamDepth;
		}
		reference11 = new LuaField(text11, luaCSFunction3, cachedSetShowCamDepth);
		LuaField[] fields = array7;
		LuaScriptMgr.RegisterLib(L, "UIDialogPage", typeof(UIDialogPage), libs, fields, typeof(UIBasePage));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUIDialogPage(System.IntPtr L)
	{
		// Scripts cannot create dialog pages, so "New" always raises a Lua error.
		LuaDLL.luaL_error(L, "UIDialogPage class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BUTTON_CANCEL(System.IntPtr L)
	{
		// The button ids are fixed in this binding: cancel 0, ok 1, mid 2.
		LuaScriptMgr.Push(L, 0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BUTTON_OK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BUTTON_MID(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ButtonCallback(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		UIDialogPage uIDialogPage = (UIDialogPage)luaObject;
		// A nil self produces null here. A table at index 1 reports an unknown member, and
		// anything else reports indexing a nil value. The same check guards each property accessor
		// below.
		if (uIDialogPage == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ButtonCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ButtonCallback on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uIDialogPage.ButtonCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MostTop(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		UIDialogPage uIDialogPage = (UIDialogPage)luaObject;
		if (uIDialogPage == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MostTop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MostTop on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uIDialogPage.MostTop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShowCamDepth(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		UIDialogPage uIDialogPage = (UIDialogPage)luaObject;
		if (uIDialogPage == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowCamDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowCamDepth on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uIDialogPage.ShowCamDepth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ButtonCallback(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		UIDialogPage uIDialogPage = (UIDialogPage)luaObject;
		if (uIDialogPage == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ButtonCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ButtonCallback on a nil value");
			}
		}
		// The assigned value is read from stack index 3, after the object and the member name.
		LuaTypes luaTypes2 = LuaDLL.lua_type(L, 3);
		if (luaTypes2 != LuaTypes.LUA_TFUNCTION)
		{
			// A value that is not a Lua function must already be a UIBasePage.DialogCallback
			// delegate.
			uIDialogPage.ButtonCallback = (UIBasePage.DialogCallback)LuaScriptMgr.GetNetObject(L, 3, typeof(UIBasePage.DialogCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper passes the callback's int as the only argument to the Lua function, on
			// the captured state L.
			uIDialogPage.ButtonCallback = delegate(int param0)
			{
				int top2 = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top2, 1);
				func.EndPCall(top2);
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ShowCamDepth(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		UIDialogPage uIDialogPage = (UIDialogPage)luaObject;
		if (uIDialogPage == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowCamDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowCamDepth on a nil value");
			}
		}
		// The Lua number is narrowed to float, so large or finely fractional values lose
		// precision.
		uIDialogPage.ShowCamDepth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Open(System.IntPtr L)
	{
		// Open takes exactly the dialog and a JSONObject, and returns Open's int result to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIDialogPage uIDialogPage = (UIDialogPage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDialogPage");
		JSONObject jsonObject = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		int o = uIDialogPage.Open(jsonObject);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Show(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIDialogPage uIDialogPage = (UIDialogPage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDialogPage");
		uIDialogPage.Show();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity values become null, and destroyed Unity objects compare as null, so either
		// kind equals nil-like operands.
		UnityEngine.Object x = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object y = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = x == y;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	private static System.Type classType = typeof(UIDialogPage);
}
