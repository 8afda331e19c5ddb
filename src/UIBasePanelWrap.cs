using System;
using LuaInterface;

/// <summary>
/// Binds UIBasePanel to Lua as the "UIBasePanel" table. Each bound function receives the Lua state
/// and returns the number of values it pushed.
/// </summary>
public class UIBasePanelWrap
{
	//Static Delegate Instance
	private static LuaCSFunction cachedDispose;
	private static LuaCSFunction cachedFindElementGo;
	private static LuaCSFunction cachedAddButtonEventListener;
	private static LuaCSFunction cachedCreate;
	private static LuaCSFunction cachedGetClassType;

	public UIBasePanelWrap()
	{
	}

	/// <summary>
	/// Registers five methods, with "New" mapped to _CreateUIBasePanel. Each delegate is built only
	/// while its static cache is null, so calling Register again reuses the same instances. Holding
	/// them in static fields keeps them alive while native Lua refers to them.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[5];
		LuaMethod[] array2 = array;
		ref LuaMethod reference = ref array2[0];
		string text = "Dispose";
		if (cachedDispose == null)
		{
			cachedDispose = Dispose;
		}
		reference = new LuaMethod(text, cachedDispose);
		LuaMethod[] array3 = array;
		ref LuaMethod reference2 = ref array3[1];
		string text2 = "FindElementGo";
		if (cachedFindElementGo == null)
		{
			cachedFindElementGo = FindElementGo;
		}
		reference2 = new LuaMethod(text2, cachedFindElementGo);
		LuaMethod[] array4 = array;
		ref LuaMethod reference3 = ref array4[2];
		string text3 = "AddButtonEventListener";
		if (cachedAddButtonEventListener == null)
		{
			cachedAddButtonEventListener = AddButtonEventListener;
		}
		reference3 = new LuaMethod(text3, cachedAddButtonEventListener);
		LuaMethod[] array5 = array;
		ref LuaMethod reference4 = ref array5[3];
		string text4 = "New";
		if (cachedCreate == null)
		{
			cachedCreate = _CreateUIBasePanel;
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
		LuaMethod[] libs = array;
		// The base type is object and the field list is empty, so this class exposes no
		// properties.
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "UIBasePanel", typeof(UIBasePanel), libs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUIBasePanel(System.IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		// The only accepted form is New(gameObject). Any other argument count raises a Lua error.
		if (num == 1)
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIBasePanel o = new UIBasePanel(gameObject);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePanel.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIBasePanel uIBasePanel = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
		uIBasePanel.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindElementGo(System.IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		// Dispatch is by argument count only. FindElementGo(self, name) searches the panel, and
		// FindElementGo(self, parent, name) searches under the given GameObject.
		if (num == 2)
		{
			UIBasePanel uIBasePanel = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			string luaString = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.GameObject gameObject = uIBasePanel.FindElementGo(luaString);
			LuaScriptMgr.Push(L, gameObject);
			return 1;
		}
		if (num == 3)
		{
			UIBasePanel uIBasePanel2 = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			UnityEngine.GameObject gameObject2 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			string luaString2 = LuaScriptMgr.GetLuaString(L, 3);
			UnityEngine.GameObject gameObject3 = uIBasePanel2.FindElementGo(gameObject2, luaString2);
			LuaScriptMgr.Push(L, gameObject3);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePanel.FindElementGo");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddButtonEventListener(System.IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		// All four overloads take three arguments, so CheckTypes chooses among them in this fixed
		// order. The target is a GameObject in the first two and a Button in the last two. If a
		// value passes for more than one listener type, the earlier branch wins.
		if (num == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePanel), typeof(UnityEngine.GameObject), typeof(UIBasePanel.PointListener)))
		{
			UIBasePanel uIBasePanel = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			UnityEngine.GameObject arg = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			UIBasePanel.PointListener arg2 = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			// A value that is not a Lua function is taken as an existing delegate of the listener
			// type. A Lua function is wrapped in a new delegate below.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (UIBasePanel.PointListener)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// The wrapper pushes the clicked GameObject as the single argument. EndPCall
				// returns the stack to the saved top. It uses the captured state L, so the
				// callback runs on the state that registered it.
				arg2 = delegate(UnityEngine.GameObject param0)
				{
					int top3 = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top3, 1);
					func.EndPCall(top3);
				};
			}
			uIBasePanel.AddButtonEventListener(arg, arg2);
			return 0;
		}
		if (num == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePanel), typeof(UnityEngine.GameObject), typeof(UIBasePanel.PointListenerNoParam)))
		{
			UIBasePanel uIBasePanel2 = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			UnityEngine.GameObject arg3 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			UIBasePanel.PointListenerNoParam arg4 = null;
			LuaTypes luaTypes2 = LuaDLL.lua_type(L, 3);
			if (luaTypes2 != LuaTypes.LUA_TFUNCTION)
			{
				arg4 = (UIBasePanel.PointListenerNoParam)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func2 = LuaScriptMgr.GetLuaFunction(L, 3);
				// No-parameter listeners call the Lua function with no arguments.
				arg4 = delegate
				{
					func2.Call();
				};
			}
			uIBasePanel2.AddButtonEventListener(arg3, arg4);
			return 0;
		}
		if (num == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePanel), typeof(UnityEngine.UI.Button), typeof(UIBasePanel.ButtonListener)))
		{
			UIBasePanel uIBasePanel3 = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			UnityEngine.UI.Button arg5 = (UnityEngine.UI.Button)LuaScriptMgr.GetLuaObject(L, 2);
			UIBasePanel.ButtonListener arg6 = null;
			LuaTypes luaTypes3 = LuaDLL.lua_type(L, 3);
			if (luaTypes3 != LuaTypes.LUA_TFUNCTION)
			{
				arg6 = (UIBasePanel.ButtonListener)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func3 = LuaScriptMgr.GetLuaFunction(L, 3);
				arg6 = delegate(UnityEngine.UI.Button param0)
				{
					int top2 = func3.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func3.PCall(top2, 1);
					func3.EndPCall(top2);
				};
			}
			uIBasePanel3.AddButtonEventListener(arg5, arg6);
			return 0;
		}
		if (num == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePanel), typeof(UnityEngine.UI.Button), typeof(UIBasePanel.ButtonListenerNoParam)))
		{
			UIBasePanel uIBasePanel4 = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			UnityEngine.UI.Button arg7 = (UnityEngine.UI.Button)LuaScriptMgr.GetLuaObject(L, 2);
			UIBasePanel.ButtonListenerNoParam arg8 = null;
			LuaTypes luaTypes4 = LuaDLL.lua_type(L, 3);
			if (luaTypes4 != LuaTypes.LUA_TFUNCTION)
			{
				arg8 = (UIBasePanel.ButtonListenerNoParam)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func4 = LuaScriptMgr.GetLuaFunction(L, 3);
				arg8 = delegate
				{
					func4.Call();
				};
			}
			uIBasePanel4.AddButtonEventListener(arg7, arg8);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePanel.AddButtonEventListener");
		return 0;
	}

	/// <summary>
	/// GetClassType pushes this value to Lua.
	/// </summary>
	private static System.Type classType = typeof(UIBasePanel);
}
