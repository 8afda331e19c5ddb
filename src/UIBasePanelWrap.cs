/*
 * Exposes UIBasePanel to Lua by building a table of named LuaCSFunction entries and handing it to
 * LuaScriptMgr.RegisterLib, with no fields and object as the base type. Register must run on a Lua
 * state before scripts there can call UIBasePanel.New, Dispose, FindElementGo,
 * AddButtonEventListener or GetClassType. Each callback reads its arguments from the Lua stack of
 * L, forwards them to UIBasePanel, pushes any result and returns how many values it pushed. The
 * delegates are cached in static fields, so later Register calls reuse the same instances.
 */
using System;
using LuaInterface;

public class UIBasePanelWrap
{
	//Static Delegate Instance
	private static LuaCSFunction cachedDispose;
	/// <summary>
	/// Each cached field is filled on the first Register call and reused afterwards; the static
	/// reference also keeps the delegate reachable by the garbage collector.
	/// </summary>
	private static LuaCSFunction cachedFindElementGo;
	private static LuaCSFunction cachedAddButtonEventListener;
	private static LuaCSFunction cachedCreate;
	private static LuaCSFunction cachedGetClassType;

	public UIBasePanelWrap()
	{
	}

	public static void Register(System.IntPtr L)
	{
		// The array length matches the five slots assigned below.
		LuaMethod[] methods = new LuaMethod[5];
		ref LuaMethod disposeSlot = ref methods[0];
		string disposeName = "Dispose";
		if (cachedDispose == null)
		{
			cachedDispose = Dispose;
		}
		disposeSlot = new LuaMethod(disposeName, cachedDispose);
		ref LuaMethod findElementGoSlot = ref methods[1];
		string findElementGoName = "FindElementGo";
		if (cachedFindElementGo == null)
		{
			cachedFindElementGo = FindElementGo;
		}
		findElementGoSlot = new LuaMethod(findElementGoName, cachedFindElementGo);
		ref LuaMethod addButtonEventListenerSlot = ref methods[2];
		string addButtonEventListenerName = "AddButtonEventListener";
		if (cachedAddButtonEventListener == null)
		{
			cachedAddButtonEventListener = AddButtonEventListener;
		}
		addButtonEventListenerSlot = new LuaMethod(addButtonEventListenerName, cachedAddButtonEventListener);
		ref LuaMethod createSlot = ref methods[3];
		// Lua sees the constructor wrapper under the name New, not under its C# name.
		string createName = "New";
		if (cachedCreate == null)
		{
			cachedCreate = _CreateUIBasePanel;
		}
		createSlot = new LuaMethod(createName, cachedCreate);
		ref LuaMethod getClassTypeSlot = ref methods[4];
		string getClassTypeName = "GetClassType";
		if (cachedGetClassType == null)
		{
			cachedGetClassType = GetClassType;
		}
		getClassTypeSlot = new LuaMethod(getClassTypeName, cachedGetClassType);
		// No fields or properties are exposed, so the field table is empty.
		LuaField[] fields = new LuaField[0];
		// The base type is object here, while the page wrappers in this program pass UIBasePanel's
		// sibling type UIBasePage.
		LuaScriptMgr.RegisterLib(L, "UIBasePanel", typeof(UIBasePanel), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUIBasePanel(System.IntPtr L)
	{
		// Exactly one argument selects the constructor: UIBasePanel.New(go) gives a count of 1,
		// whereas UIBasePanel:New(go) also passes the class table and gives 2, which falls through
		// to the error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 1)
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIBasePanel o = new UIBasePanel(gameObject);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// luaL_error raises a Lua error, so the return after it is there for the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePanel.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the System.Type held in classType as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		// Only self is allowed, so Lua must call this as panel:Dispose().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The panel is fetched with GetNetObjectSelf, as a plain .NET object, unlike the screen
		// and dialog wrappers, which use GetUnityObjectSelf.
		UIBasePanel uIBasePanel = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
		uIBasePanel.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindElementGo(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// The argument count picks the overload: panel:FindElementGo(name) gives 2, and
		// panel:FindElementGo(go, name) gives 3.
		if (count == 2)
		{
			UIBasePanel uIBasePanel = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			string name = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.GameObject gameObject = uIBasePanel.FindElementGo(name);
			LuaScriptMgr.Push(L, gameObject);
			return 1;
		}
		if (count == 3)
		{
			UIBasePanel uIBasePanel = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			string name = LuaScriptMgr.GetLuaString(L, 3);
			UnityEngine.GameObject gameObject = uIBasePanel.FindElementGo(go, name);
			LuaScriptMgr.Push(L, gameObject);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePanel.FindElementGo");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddButtonEventListener(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// All four overloads take three arguments, so CheckTypes, starting at index 1, tells them
		// apart; the branches are tried in order and the first match wins, so reordering them
		// changes which overload a given call reaches.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePanel), typeof(UnityEngine.GameObject), typeof(UIBasePanel.PointListener)))
		{
			UIBasePanel uIBasePanel = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			// No further type check is needed here because CheckTypes has already validated this
			// argument.
			UnityEngine.GameObject arg = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			UIBasePanel.PointListener arg2 = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			// A value that is not a Lua function is taken to be an existing delegate of the
			// checked type and is cast directly.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (UIBasePanel.PointListener)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				// A Lua function is wrapped in a C# delegate that captures L from this call and
				// calls back into Lua.
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg2 = delegate(UnityEngine.GameObject param0)
				{
					// BeginPCall and EndPCall bracket the stack around the call, and PCall(top, 1)
					// passes the one GameObject pushed just before it.
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			uIBasePanel.AddButtonEventListener(arg, arg2);
			return 0;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePanel), typeof(UnityEngine.GameObject), typeof(UIBasePanel.PointListenerNoParam)))
		{
			UIBasePanel uIBasePanel = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			UnityEngine.GameObject arg3 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			UIBasePanel.PointListenerNoParam arg4 = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				arg4 = (UIBasePanel.PointListenerNoParam)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// The parameterless variant calls the Lua function with no arguments through
				// func.Call().
				arg4 = delegate
				{
					func.Call();
				};
			}
			uIBasePanel.AddButtonEventListener(arg3, arg4);
			return 0;
		}
		// The Button overloads follow the same pattern as the GameObject ones, with a
		// UnityEngine.UI.Button as the target.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePanel), typeof(UnityEngine.UI.Button), typeof(UIBasePanel.ButtonListener)))
		{
			UIBasePanel uIBasePanel = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			UnityEngine.UI.Button arg5 = (UnityEngine.UI.Button)LuaScriptMgr.GetLuaObject(L, 2);
			UIBasePanel.ButtonListener arg6 = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				arg6 = (UIBasePanel.ButtonListener)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg6 = delegate(UnityEngine.UI.Button param0)
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			uIBasePanel.AddButtonEventListener(arg5, arg6);
			return 0;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePanel), typeof(UnityEngine.UI.Button), typeof(UIBasePanel.ButtonListenerNoParam)))
		{
			UIBasePanel uIBasePanel = (UIBasePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIBasePanel");
			UnityEngine.UI.Button arg7 = (UnityEngine.UI.Button)LuaScriptMgr.GetLuaObject(L, 2);
			UIBasePanel.ButtonListenerNoParam arg8 = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				arg8 = (UIBasePanel.ButtonListenerNoParam)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg8 = delegate
				{
					func.Call();
				};
			}
			uIBasePanel.AddButtonEventListener(arg7, arg8);
			return 0;
		}
		// Reached when the count is not 3 or when no type signature matched.
		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePanel.AddButtonEventListener");
		return 0;
	}

	/// <summary>
	/// A static field initializer runs before GetClassType can read classType, so its place at the
	/// end of the class does not matter.
	/// </summary>
	private static System.Type classType = typeof(UIBasePanel);
}
