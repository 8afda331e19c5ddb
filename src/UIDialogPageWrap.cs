/*
 * Exposes UIDialogPage to Lua with Open, Show, GetClassType and an __eq metamethod, registered
 * with UIBasePage as its base type. The fields include three constant button ids, a read-only
 * MostTop, and ButtonCallback and ShowCamDepth, which can be both read and written. New always
 * raises an error, so dialogs are never built from Lua here. The getters read the receiver at
 * stack index 1. The setters follow Lua's __newindex layout of object, key and value, so they take
 * the new value from index 3.
 */
using System;
using LuaInterface;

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
		// Five methods: Open, Show, New, GetClassType and __eq.
		LuaMethod[] methods = new LuaMethod[5];
		ref LuaMethod openSlot = ref methods[0];
		string openName = "Open";
		if (cachedOpen == null)
		{
			cachedOpen = Open;
		}
		openSlot = new LuaMethod(openName, cachedOpen);
		ref LuaMethod showSlot = ref methods[1];
		string showName = "Show";
		if (cachedShow == null)
		{
			cachedShow = Show;
		}
		showSlot = new LuaMethod(showName, cachedShow);
		ref LuaMethod createSlot = ref methods[2];
		string createName = "New";
		if (cachedCreate == null)
		{
			cachedCreate = _CreateUIDialogPage;
		}
		createSlot = new LuaMethod(createName, cachedCreate);
		ref LuaMethod getClassTypeSlot = ref methods[3];
		string getClassTypeName = "GetClassType";
		if (cachedGetClassType == null)
		{
			cachedGetClassType = GetClassType;
		}
		getClassTypeSlot = new LuaMethod(getClassTypeName, cachedGetClassType);
		ref LuaMethod luaEqSlot = ref methods[4];
		string luaEqName = "__eq";
		if (cachedLuaEq == null)
		{
			cachedLuaEq = Lua_Eq;
		}
		luaEqSlot = new LuaMethod(luaEqName, cachedLuaEq);
		// Six fields, in the order the slots are filled below.
		LuaField[] fields = new LuaField[6];
		ref LuaField buttonCancelSlot = ref fields[0];
		string buttonCancelName = "BUTTON_CANCEL";
		if (cachedGetButtonCancel == null)
		{
			cachedGetButtonCancel = get_BUTTON_CANCEL;
		}
		// The three button constants are given a null setter, so Lua can only read them.
		buttonCancelSlot = new LuaField(buttonCancelName, cachedGetButtonCancel, null);
		ref LuaField buttonOkSlot = ref fields[1];
		string buttonOkName = "BUTTON_OK";
		if (cachedGetButtonOk == null)
		{
			cachedGetButtonOk = get_BUTTON_OK;
		}
		buttonOkSlot = new LuaField(buttonOkName, cachedGetButtonOk, null);
		ref LuaField buttonMidSlot = ref fields[2];
		string buttonMidName = "BUTTON_MID";
		if (cachedGetButtonMid == null)
		{
			cachedGetButtonMid = get_BUTTON_MID;
		}
		buttonMidSlot = new LuaField(buttonMidName, cachedGetButtonMid, null);
		ref LuaField buttonCallbackSlot = ref fields[3];
		string buttonCallbackName = "ButtonCallback";
		if (cachedGetButtonCallback == null)
		{
			cachedGetButtonCallback = get_ButtonCallback;
		}
		// ButtonCallback is one of the two fields that get both a getter and a setter; both cached
		// delegates are filled before the LuaField is built.
		LuaCSFunction getButtonCallback = cachedGetButtonCallback;
		if (cachedSetButtonCallback == null)
		{
			cachedSetButtonCallback = set_ButtonCallback;
		}
		buttonCallbackSlot = new LuaField(buttonCallbackName, getButtonCallback, cachedSetButtonCallback);
		ref LuaField mostTopSlot = ref fields[4];
		string mostTopName = "MostTop";
		if (cachedGetMostTop == null)
		{
			cachedGetMostTop = get_MostTop;
		}
		mostTopSlot = new LuaField(mostTopName, cachedGetMostTop, null);
		ref LuaField showCamDepthSlot = ref fields[5];
		string showCamDepthName = "ShowCamDepth";
		if (cachedGetShowCamDepth == null)
		{
			cachedGetShowCamDepth = get_ShowCamDepth;
		}
		LuaCSFunction getShowCamDepth = cachedGetShowCamDepth;
		if (cachedSetShowCamDepth == null)
		{
			cachedSetShowCamDepth = set_ShowCamDepth;
		}
		// ShowCamDepth gets a setter as well, so Lua can assign a number to it.
		showCamDepthSlot = new LuaField(showCamDepthName, getShowCamDepth, cachedSetShowCamDepth);
		LuaScriptMgr.RegisterLib(L, "UIDialogPage", typeof(UIDialogPage), methods, fields, typeof(UIBasePage));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUIDialogPage(System.IntPtr L)
	{
		// This always raises an error, so Lua cannot create a UIDialogPage through New.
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
		// The button ids are literals in this wrapper and are not read from UIDialogPage:
		// BUTTON_CANCEL is 0, BUTTON_OK is 1 and BUTTON_MID is 2.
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
		// A null receiver produces the same two errors as in the other accessors, depending on
		// whether index 1 holds a table.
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
		// Pushes the delegate object currently stored on the page.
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
		// MostTop is pushed as whatever value the page's MostTop returns; it has no setter.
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
		// Index 1 is the page and index 2 is the key, so the assigned value sits at index 3.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// A value that is not a function is read as an existing DialogCallback delegate.
			uIDialogPage.ButtonCallback = (UIBasePage.DialogCallback)LuaScriptMgr.GetNetObject(L, 3, typeof(UIBasePage.DialogCallback));
		}
		else
		{
			// A Lua function is wrapped in a delegate that captures L and passes the int it
			// receives as the single argument, so Lua sees, for example, f(1) when the delegate is
			// invoked with 1.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			uIDialogPage.ButtonCallback = delegate(int param0)
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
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
		// GetNumber returns a double that is narrowed to float: 2.5 is kept exactly, while 0.1
		// becomes the nearest float value.
		uIDialogPage.ShowCamDepth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Open(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Takes self and a JSONObject and pushes the int that Open returns; self is fetched as a
		// Unity object.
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
		// Show takes only self and returns nothing to Lua.
		uIDialogPage.Show();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity arguments become null through as, and Unity's == treats destroyed objects as
		// null when it compares them.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = left == right;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The static initializer sets this before GetClassType first reads it.
	/// </summary>
	private static System.Type classType = typeof(UIDialogPage);
}
