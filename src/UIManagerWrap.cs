/*
 * Exposes the UIManager component to Lua scripts. Register builds one table of method bindings and
 * one of property bindings and hands both to LuaScriptMgr.RegisterLib under the Lua name
 * "UIManager". Every binding follows the same path: read the self object from stack index 1, read
 * the remaining arguments by fixed position, call the matching UIManager member, push any results,
 * and return how many values were pushed. Methods with several C# overloads pick one by argument
 * count, and MessagePopupGet also picks by argument type. Lua functions passed as callbacks are
 * wrapped in C# delegates that later call back into the same Lua state.
 */
using System;
using LuaInterface;

public class UIManagerWrap
{
	/// <summary>
	/// Must run against a Lua state before scripts touch UIManager. The names in these two arrays
	/// are the only UIManager members Lua can reach, so a member added to UIManager stays invisible
	/// to Lua until a wrapper and a matching LuaMethod or LuaField entry are added here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the Lua-visible name with its wrapper. New maps to a wrapper that only
		// raises an error, GetClassType hands back the C# type, and __eq supplies Lua's equality
		// metamethod for wrapped objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetPageState", GetPageState),
			new LuaMethod("PopupAnimLoading", PopupAnimLoading),
			new LuaMethod("CleanAllAnimLoading", CleanAllAnimLoading),
			new LuaMethod("CleanAnimLoading", CleanAnimLoading),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("RegisterPage", RegisterPage),
			new LuaMethod("UnregisterPage", UnregisterPage),
			new LuaMethod("SetMainScreenState", SetMainScreenState),
			new LuaMethod("OpenOverlapPage", OpenOverlapPage),
			new LuaMethod("OpenLuaPage", OpenLuaPage),
			new LuaMethod("OpenPage", OpenPage),
			new LuaMethod("OpenPageWithRet", OpenPageWithRet),
			new LuaMethod("OpenDialog", OpenDialog),
			new LuaMethod("OpenScreen", OpenScreen),
			new LuaMethod("CheckFunction", CheckFunction),
			new LuaMethod("CheckInputHaveOther", CheckInputHaveOther),
			new LuaMethod("CheckInputOverLength", CheckInputOverLength),
			new LuaMethod("MessagePopupGet", MessagePopupGet),
			new LuaMethod("MessagePopupItemInfos", MessagePopupItemInfos),
			new LuaMethod("MessageDalmcardPopupItemInfos", MessageDalmcardPopupItemInfos),
			new LuaMethod("MessageQuickBattlePopupItemInfos", MessageQuickBattlePopupItemInfos),
			new LuaMethod("MessagePopupSkipBattleItemInfos", MessagePopupSkipBattleItemInfos),
			new LuaMethod("MessagePopupGetForTask", MessagePopupGetForTask),
			new LuaMethod("MessageDialog", MessageDialog),
			new LuaMethod("MessageItemDialog", MessageItemDialog),
			new LuaMethod("MessageErrorDialog", MessageErrorDialog),
			new LuaMethod("MessageOkCancel", MessageOkCancel),
			new LuaMethod("MessageMostTopDialog", MessageMostTopDialog),
			new LuaMethod("ShowDailyTaskTip", ShowDailyTaskTip),
			new LuaMethod("DelayHideDailyTaskTip", DelayHideDailyTaskTip),
			new LuaMethod("ShowSkillTips", ShowSkillTips),
			new LuaMethod("MessagePopUp", MessagePopUp),
			new LuaMethod("CloseAllOpenedPages", CloseAllOpenedPages),
			new LuaMethod("ServerErrorMessage", ServerErrorMessage),
			new LuaMethod("DealServerErrorMessage", DealServerErrorMessage),
			new LuaMethod("PerformDialog", PerformDialog),
			new LuaMethod("PerformLuaDialog", PerformLuaDialog),
			new LuaMethod("StopCurrentDialog", StopCurrentDialog),
			new LuaMethod("HasOpenPage", HasOpenPage),
			new LuaMethod("CloseOpenPage", CloseOpenPage),
			new LuaMethod("Whisper", Whisper),
			new LuaMethod("ShowBookBuffInfo", ShowBookBuffInfo),
			new LuaMethod("ShowRebirthInfo", ShowRebirthInfo),
			new LuaMethod("ShowSkillInfo", ShowSkillInfo),
			new LuaMethod("ShowBaseBossSkillInfo", ShowBaseBossSkillInfo),
			new LuaMethod("EnableBlockAll", EnableBlockAll),
			new LuaMethod("DisableBlockAll", DisableBlockAll),
			new LuaMethod("DisableAllPage", DisableAllPage),
			new LuaMethod("OnLanguageChanged", OnLanguageChanged),
			new LuaMethod("New", _CreateUIManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A LuaField with a null setter is read-only from Lua. Only showNotifyFlag,
		// IsNetworkWarningPopup, IsSkipUIAction, ShowAnimLoading and NetConnectAnim have setters.
		// IsValid and Instance are read from static members; every other getter reads the instance
		// at stack index 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("showNotifyFlag", get_showNotifyFlag, set_showNotifyFlag),
			new LuaField("OpeningPage", get_OpeningPage, null),
			new LuaField("IsValid", get_IsValid, null),
			new LuaField("Instance", get_Instance, null),
			new LuaField("UIRoot", get_UIRoot, null),
			new LuaField("UICamera", get_UICamera, null),
			new LuaField("CurrentScreen", get_CurrentScreen, null),
			new LuaField("OpeningScreen", get_OpeningScreen, null),
			new LuaField("CurrentPage", get_CurrentPage, null),
			new LuaField("IsNetworkWarningPopup", get_IsNetworkWarningPopup, set_IsNetworkWarningPopup),
			new LuaField("IsSkipUIAction", get_IsSkipUIAction, set_IsSkipUIAction),
			new LuaField("ShowAnimLoading", get_ShowAnimLoading, set_ShowAnimLoading),
			new LuaField("NetConnectAnim", get_NetConnectAnim, set_NetConnectAnim),
			new LuaField("IsDoingDialog", get_IsDoingDialog, null),
			new LuaField("width", get_width, null),
			new LuaField("height", get_height, null),
			new LuaField("CurrentOpenScreenId", get_CurrentOpenScreenId, null),
			new LuaField("CurrentOpenPageId", get_CurrentOpenPageId, null),
			new LuaField("CurrentScreenIsOpened", get_CurrentScreenIsOpened, null),
			new LuaField("CurrentScreenIsShow", get_CurrentScreenIsShow, null),
			new LuaField("ExistPage", get_ExistPage, null),
			new LuaField("ExistScreen", get_ExistScreen, null),
			new LuaField("ExistOpenUI", get_ExistOpenUI, null),
		};

		// The Lua name, the C# type, both binding tables and UnityEngine.MonoBehaviour as the base
		// type are passed together, so renaming an entry here changes the name Lua scripts must
		// use.
		LuaScriptMgr.RegisterLib(L, "UIManager", typeof(UIManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Bound as New. It raises a Lua error on every call, so Lua cannot construct a UIManager; the
	/// Instance field is the exposed way to reach one. The return 0 follows only the error call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIManager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIManager class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the cached classType, typeof(UIManager), as one return value so Lua code can obtain
	/// the C# Type object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Property getter: Lua supplies the indexed object at stack index 1. When that resolves to
	/// null, the error text depends on the Lua type found there: a table gets "unknown member
	/// name", anything else, such as nil, gets "attempt to index ... on a nil value". luaL_error
	/// raises a Lua error instead of returning normally, so the push below runs only with a real
	/// instance. The remaining instance getters repeat this pattern with their own member name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showNotifyFlag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name showNotifyFlag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index showNotifyFlag on a nil value");
			}
		}

		// One value is pushed, so the return count is 1; returning a different count would make
		// Lua see the wrong number of results.
		LuaScriptMgr.Push(L, obj.showNotifyFlag);
		return 1;
	}

	/// <summary>
	/// Same null handling as get_showNotifyFlag. No setter is registered for OpeningPage, so Lua
	/// can read it but an assignment has no binding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OpeningPage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OpeningPage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OpeningPage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OpeningPage);
		return 1;
	}

	/// <summary>
	/// Static read: it never looks at the stack, so it does not need a UIManager object at index 1
	/// and does not raise the nil-index error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsValid(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIManager.IsValid);
		return 1;
	}

	/// <summary>
	/// Static read of UIManager.Instance. This is how Lua reaches the object that every instance
	/// method below expects as its self argument at index 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIManager.Instance);
		return 1;
	}

	/// <summary>
	/// UIRoot and UICamera below are read-only; the pushed value is whatever the instance member
	/// holds at the moment of the read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UIRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UIRoot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UIRoot on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UIRoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UICamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UICamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UICamera on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UICamera);
		return 1;
	}

	/// <summary>
	/// CurrentScreen and OpeningScreen are separate members and are read independently, each with
	/// its own null check on the self object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentScreen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentScreen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentScreen on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentScreen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OpeningScreen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OpeningScreen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OpeningScreen on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OpeningScreen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentPage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentPage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentPage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentPage);
		return 1;
	}

	/// <summary>
	/// Getter half of a read-write pair; set_IsNetworkWarningPopup applies the same null check
	/// before storing a value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsNetworkWarningPopup(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNetworkWarningPopup");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNetworkWarningPopup on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsNetworkWarningPopup);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSkipUIAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSkipUIAction");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSkipUIAction on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsSkipUIAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowAnimLoading(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowAnimLoading");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowAnimLoading on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ShowAnimLoading);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NetConnectAnim(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NetConnectAnim");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NetConnectAnim on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NetConnectAnim);
		return 1;
	}

	/// <summary>
	/// IsDoingDialog is read-only here; PerformDialog, PerformLuaDialog and StopCurrentDialog are
	/// the bound calls whose names relate to dialogs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDoingDialog(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDoingDialog");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDoingDialog on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsDoingDialog);
		return 1;
	}

	/// <summary>
	/// width and height are pushed as plain Lua numbers, each read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name width");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index width on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.width);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name height");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index height on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.height);
		return 1;
	}

	/// <summary>
	/// The id getters and the CurrentScreenIsOpened, CurrentScreenIsShow and Exist* flags below are
	/// all read-only and push the instance value as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentOpenScreenId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentOpenScreenId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentOpenScreenId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentOpenScreenId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentOpenPageId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentOpenPageId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentOpenPageId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentOpenPageId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentScreenIsOpened(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentScreenIsOpened");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentScreenIsOpened on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentScreenIsOpened);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentScreenIsShow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentScreenIsShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentScreenIsShow on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentScreenIsShow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExistPage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExistPage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExistPage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ExistPage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExistScreen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExistScreen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExistScreen on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ExistScreen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExistOpenUI(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExistOpenUI");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExistOpenUI on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ExistOpenUI);
		return 1;
	}

	/// <summary>
	/// Property setter: Lua's assignment passes the object at index 1, the key at index 2 and the
	/// new value at index 3, so the value is read from index 3. The Lua number is cast to int,
	/// which drops the fraction toward zero: assigning 2.7 stores 2 and -1.5 stores -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showNotifyFlag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name showNotifyFlag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index showNotifyFlag on a nil value");
			}
		}

		// Nothing is pushed for an assignment, hence the return count of 0.
		obj.showNotifyFlag = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Reads the new boolean from index 3 with GetBoolean. The null check matches the getter, so
	/// assigning on a nil value raises the "attempt to index" error instead of storing anything.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsNetworkWarningPopup(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNetworkWarningPopup");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNetworkWarningPopup on a nil value");
			}
		}

		obj.IsNetworkWarningPopup = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Same shape as set_IsNetworkWarningPopup: null check on index 1, boolean from index 3, no
	/// return values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSkipUIAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSkipUIAction");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSkipUIAction on a nil value");
			}
		}

		obj.IsSkipUIAction = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// ShowAnimLoading is writable from Lua; PopupAnimLoading and the CleanAnimLoading calls are
	/// separate bound methods.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowAnimLoading(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowAnimLoading");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowAnimLoading on a nil value");
			}
		}

		obj.ShowAnimLoading = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Last of the five setters; as with the others, the value comes from index 3 and the return
	/// count is 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NetConnectAnim(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManager obj = (UIManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NetConnectAnim");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NetConnectAnim on a nil value");
			}
		}

		obj.NetConnectAnim = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// CheckArgsCount is given 1, so the self object is the only argument; GetUnityObjectSelf
	/// fetches it from index 1 as a UIManager, and the int result is pushed as the single return
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPageState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int o = obj.GetPageState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Chooses the overload by stack size: one value (self only) calls the parameterless
	/// PopupAnimLoading, two values pass the second as time. Both branches push the int result. The
	/// time number is truncated to int, so 1.9 becomes 1. Any other count raises an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PopupAnimLoading(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			int o = obj.PopupAnimLoading();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			int time = (int)LuaScriptMgr.GetNumber(L, 2);
			int o = obj.PopupAnimLoading(time);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UIManager.PopupAnimLoading");
		}

		// Follows only the luaL_error branch, which does not return normally.
		return 0;
	}

	/// <summary>
	/// Takes only self and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CleanAllAnimLoading(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		obj.CleanAllAnimLoading();
		return 0;
	}

	/// <summary>
	/// Two values: self and an index number truncated to int before the call; nothing is returned
	/// to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CleanAnimLoading(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CleanAnimLoading(index);
		return 0;
	}

	/// <summary>
	/// Calls Dispose on the self object; nothing is pushed, so Lua receives no return values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// The creator at index 3 may be a C# UIPageCreator delegate or a plain Lua function. A
	/// delegate is fetched as is; a Lua function is wrapped so UIManager can call it like any
	/// creator. The page index is truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		UIBasePage.UIPageCreator arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (UIBasePage.UIPageCreator)LuaScriptMgr.GetNetObject(L, 3, typeof(UIBasePage.UIPageCreator));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The wrapper holds func and runs only when UIManager invokes the creator, not during
			// RegisterPage. It calls the Lua function with no arguments and casts its first return
			// value to UIBasePage, so the Lua function must return the page as its first result.
			arg1 = () =>
			{
				object[] objs = func.Call();
				return (UIBasePage)objs[0];
			};
		}

		obj.RegisterPage(index, arg1);
		return 0;
	}

	/// <summary>
	/// Two values: self and the page index, truncated to int; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnregisterPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.UnregisterPage(index);
		return 0;
	}

	/// <summary>
	/// Passes the boolean at index 2 directly to SetMainScreenState; no result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMainScreenState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		bool strData = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetMainScreenState(strData);
		return 0;
	}

	/// <summary>
	/// Takes self, an int page index and a JSONObject of page data, and pushes the UIBasePage
	/// returned by OpenOverlapPage so Lua keeps a handle to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenOverlapPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		JSONObject strData = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		UIBasePage o = obj.OpenOverlapPage(index,strData);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as OpenOverlapPage but identifies the page by a Lua path string at index 2
	/// instead of a numeric index.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenLuaPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		string luaPath = LuaScriptMgr.GetLuaString(L, 2);
		JSONObject data = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		UIBasePage o = obj.OpenLuaPage(luaPath,data);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same arguments as OpenPageWithRet but pushes nothing; Lua code that needs the page object
	/// has to call OpenPageWithRet.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		JSONObject data = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		obj.OpenPage(index, data);
		return 0;
	}

	/// <summary>
	/// Pushes the UIBasePage returned by OpenPageWithRet as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenPageWithRet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		JSONObject data = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		UIBasePage o = obj.OpenPageWithRet(index, data);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Four values: self, int index, JSONObject data and a callback at index 4. A C# DialogCallback
	/// is taken as is; a Lua function is wrapped in a one-parameter delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		JSONObject data = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		UIBasePage.DialogCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (UIBasePage.DialogCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(UIBasePage.DialogCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// BeginPCall records the stack top, the delegate's single argument is pushed, PCall
			// runs the Lua function with an argument count of 1, and EndPCall returns the stack to
			// the recorded top so repeated callbacks leave nothing behind. The pushes go to L, the
			// state captured when OpenDialog was called.
			arg2 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		UIBasePage o = obj.OpenDialog(index,data, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Like OpenPageWithRet but the result is a UIBaseScreen.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenScreen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		JSONObject data = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		UIBaseScreen o = obj.OpenScreen(index,data);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// opType is truncated to int and the bool result is pushed as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckFunction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int opType = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckFunction(opType);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes the string at index 2 and pushes the bool answer; CheckInputOverLength below has the
	/// same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckInputHaveOther(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		string input = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.CheckInputHaveOther(input);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckInputOverLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		string input = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.CheckInputOverLength(input);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Dispatches across four overloads. With two values, CheckTypes tests self and the second
	/// argument against ItemData[], then List&lt;VirtualItem&gt;, then VirtualItem[], and the first
	/// match wins, so reordering the branches changes which overload gets a value that fits more
	/// than one test. With three values no type test runs: index 2 is read as VirtualItem[] and
	/// index 3 as an int yOffset.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessagePopupGet(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIManager), typeof(ItemData[])))
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			ItemData[] arg0 = LuaScriptMgr.GetArrayObject<ItemData>(L, 2);
			obj.MessagePopupGet(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIManager), typeof(System.Collections.Generic.List<VirtualItem>)))
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			// A value that passed the List<VirtualItem> test is fetched with GetLuaObject and cast
			// straight to that list type, while the two array branches use GetArrayObject.
			System.Collections.Generic.List<VirtualItem> arg0 = (System.Collections.Generic.List<VirtualItem>)LuaScriptMgr.GetLuaObject(L, 2);
			obj.MessagePopupGet(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIManager), typeof(VirtualItem[])))
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			VirtualItem[] arg0 = LuaScriptMgr.GetArrayObject<VirtualItem>(L, 2);
			obj.MessagePopupGet(arg0);
			return 0;
		}
		else if (count == 3)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			VirtualItem[] arg0 = LuaScriptMgr.GetArrayObject<VirtualItem>(L, 2);
			int yOffset = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.MessagePopupGet(arg0,yOffset);
			return 0;
		}
		else
		{
			// Reached for stack sizes other than 2 or 3, or for two values that fit none of the
			// three type tests.
			LuaDLL.luaL_error(L, "invalid arguments to method: UIManager.MessagePopupGet");
		}

		return 0;
	}

	/// <summary>
	/// Three values: self, a ProtoItemInfo array and yOffset truncated to int; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessagePopupItemInfos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		ProtoItemInfo[] arg0 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
		int yOffset = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.MessagePopupItemInfos(arg0,yOffset);
		return 0;
	}

	/// <summary>
	/// Same three-value shape as MessagePopupItemInfos, forwarded to MessageDalmcardPopupItemInfos.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessageDalmcardPopupItemInfos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		ProtoItemInfo[] arg0 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
		int yOffset = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.MessageDalmcardPopupItemInfos(arg0,yOffset);
		return 0;
	}

	/// <summary>
	/// Five values in fixed order: self, ProtoItemInfo array, int yOffset, a JSONObject read as
	/// gold, and the boolean showDmk, passed on in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessageQuickBattlePopupItemInfos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		ProtoItemInfo[] arg0 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
		int yOffset = (int)LuaScriptMgr.GetNumber(L, 3);
		JSONObject gold = (JSONObject)LuaScriptMgr.GetNetObject(L, 4, typeof(JSONObject));
		bool showDmk = LuaScriptMgr.GetBoolean(L, 5);
		obj.MessageQuickBattlePopupItemInfos(arg0,yOffset,gold,showDmk);
		return 0;
	}

	/// <summary>
	/// Order differs from MessagePopupItemInfos: the title string at index 3 comes before yOffset
	/// at index 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessagePopupSkipBattleItemInfos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		ProtoItemInfo[] arg0 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
		string titleStr = LuaScriptMgr.GetLuaString(L, 3);
		int yOffset = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.MessagePopupSkipBattleItemInfos(arg0,titleStr,yOffset);
		return 0;
	}

	/// <summary>
	/// Reads the list through GetNetObject with the expected list type, unlike the list branch of
	/// MessagePopupGet, which tests with CheckTypes first.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessagePopupGetForTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		System.Collections.Generic.List<VirtualItem> items = (System.Collections.Generic.List<VirtualItem>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<VirtualItem>));
		obj.MessagePopupGetForTask(items);
		return 0;
	}

	/// <summary>
	/// Dispatches on stack size: 2 passes text; 3 passes key and msg; 5 passes title, msg, a button
	/// table and a two-argument callback; 6 adds a path string before the button table; 8 passes
	/// key, msg, path, a one-argument callback, showClose, yOffset and closeId. Counts 4, 7 and any
	/// others raise an error. Every accepted form pushes the returned UIBasePage.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessageDialog(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			string text = LuaScriptMgr.GetLuaString(L, 2);
			UIBasePage o = obj.MessageDialog(text);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			string key = LuaScriptMgr.GetLuaString(L, 2);
			string msg = LuaScriptMgr.GetLuaString(L, 3);
			UIBasePage o = obj.MessageDialog(key,msg);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			string title = LuaScriptMgr.GetLuaString(L, 2);
			string msg = LuaScriptMgr.GetLuaString(L, 3);
			LuaTable btnArray = LuaScriptMgr.GetLuaTable(L, 4);
			LuaDialogCallback arg3 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 5);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg3 = (LuaDialogCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaDialogCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
				// The LuaDialogCallback wrapper pushes both delegate arguments and runs PCall with
				// an argument count of 2, bracketed by BeginPCall and EndPCall so the stack is
				// restored after each call.
				arg3 = (param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			UIBasePage o = obj.MessageDialog(title,msg,btnArray, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 6)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			string title = LuaScriptMgr.GetLuaString(L, 2);
			string msg = LuaScriptMgr.GetLuaString(L, 3);
			string path = LuaScriptMgr.GetLuaString(L, 4);
			LuaTable btnArray = LuaScriptMgr.GetLuaTable(L, 5);
			LuaDialogCallback arg4 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 6);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg4 = (LuaDialogCallback)LuaScriptMgr.GetNetObject(L, 6, typeof(LuaDialogCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
				arg4 = (param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			UIBasePage o = obj.MessageDialog(title,msg,path,btnArray, arg4);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 8)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			string key = LuaScriptMgr.GetLuaString(L, 2);
			string msg = LuaScriptMgr.GetLuaString(L, 3);
			string path = LuaScriptMgr.GetLuaString(L, 4);
			UIBasePage.DialogCallback arg4 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 5);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg4 = (UIBasePage.DialogCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(UIBasePage.DialogCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
				arg4 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			bool showClose = LuaScriptMgr.GetBoolean(L, 6);
			int yOffset = (int)LuaScriptMgr.GetNumber(L, 7);
			int closeId = (int)LuaScriptMgr.GetNumber(L, 8);
			UIBasePage o = obj.MessageDialog(key,msg,path, arg4,showClose,yOffset,closeId);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Reached for any stack size other than 2, 3, 5, 6 or 8.
			LuaDLL.luaL_error(L, "invalid arguments to method: UIManager.MessageDialog");
		}

		return 0;
	}

	/// <summary>
	/// The message id at index 2 is truncated to int; the opened page is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessageItemDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int msgId = (int)LuaScriptMgr.GetNumber(L, 2);
		UIBasePage o = obj.MessageItemDialog(msgId);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Accepts the same 2, 3, 5 and 6 value shapes as MessageDialog with the same callback
	/// wrapping, but has no 8-value form, so eight values raise the error here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessageErrorDialog(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			string text = LuaScriptMgr.GetLuaString(L, 2);
			UIBasePage o = obj.MessageErrorDialog(text);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			string key = LuaScriptMgr.GetLuaString(L, 2);
			string msg = LuaScriptMgr.GetLuaString(L, 3);
			UIBasePage o = obj.MessageErrorDialog(key,msg);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			string title = LuaScriptMgr.GetLuaString(L, 2);
			string msg = LuaScriptMgr.GetLuaString(L, 3);
			LuaTable btnArray = LuaScriptMgr.GetLuaTable(L, 4);
			LuaDialogCallback arg3 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 5);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg3 = (LuaDialogCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(LuaDialogCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
				arg3 = (param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			UIBasePage o = obj.MessageErrorDialog(title,msg,btnArray, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 6)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			string title = LuaScriptMgr.GetLuaString(L, 2);
			string msg = LuaScriptMgr.GetLuaString(L, 3);
			string path = LuaScriptMgr.GetLuaString(L, 4);
			LuaTable btnArray = LuaScriptMgr.GetLuaTable(L, 5);
			LuaDialogCallback arg4 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 6);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg4 = (LuaDialogCallback)LuaScriptMgr.GetNetObject(L, 6, typeof(LuaDialogCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
				arg4 = (param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			UIBasePage o = obj.MessageErrorDialog(title,msg,path,btnArray, arg4);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UIManager.MessageErrorDialog");
		}

		return 0;
	}

	/// <summary>
	/// Six values: self, text, button table, the callback at index 4, then the OK and cancel image
	/// path strings at 5 and 6. Every read uses an absolute index, so wrapping the callback before
	/// reading the paths does not change which value each parameter gets.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessageOkCancel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		string text = LuaScriptMgr.GetLuaString(L, 2);
		LuaTable btnArray = LuaScriptMgr.GetLuaTable(L, 3);
		LuaDialogCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaDialogCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaDialogCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		string imgOkPath = LuaScriptMgr.GetLuaString(L, 5);
		string imgCancelPath = LuaScriptMgr.GetLuaString(L, 6);
		UIBasePage o = obj.MessageOkCancel(text,btnArray, arg2,imgOkPath,imgCancelPath);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Five values pass key, msg, a one-argument callback at index 4 and showClose at 5; six values
	/// insert a path at index 4, which moves the callback to 5 and showClose to 6. Other counts
	/// raise an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessageMostTopDialog(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 5)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			string key = LuaScriptMgr.GetLuaString(L, 2);
			string msg = LuaScriptMgr.GetLuaString(L, 3);
			UIBasePage.DialogCallback arg2 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 4);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (UIBasePage.DialogCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(UIBasePage.DialogCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			bool showClose = LuaScriptMgr.GetBoolean(L, 5);
			UIBasePage o = obj.MessageMostTopDialog(key,msg, arg2,showClose);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 6)
		{
			UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
			string key = LuaScriptMgr.GetLuaString(L, 2);
			string msg = LuaScriptMgr.GetLuaString(L, 3);
			string path = LuaScriptMgr.GetLuaString(L, 4);
			UIBasePage.DialogCallback arg3 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 5);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg3 = (UIBasePage.DialogCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(UIBasePage.DialogCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
				arg3 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			bool showClose = LuaScriptMgr.GetBoolean(L, 6);
			UIBasePage o = obj.MessageMostTopDialog(key,msg,path, arg3,showClose);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UIManager.MessageMostTopDialog");
		}

		return 0;
	}

	/// <summary>
	/// Passes the text at index 2; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowDailyTaskTip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		string text = LuaScriptMgr.GetLuaString(L, 2);
		obj.ShowDailyTaskTip(text);
		return 0;
	}

	/// <summary>
	/// Takes only self; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelayHideDailyTaskTip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		obj.DelayHideDailyTaskTip();
		return 0;
	}

	/// <summary>
	/// Four values: name, des, then a RectTransform fetched with GetUnityObject at index 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSkillTips(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		string name = LuaScriptMgr.GetLuaString(L, 2);
		string des = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.RectTransform rect = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.RectTransform));
		obj.ShowSkillTips(name,des,rect);
		return 0;
	}

	/// <summary>
	/// Forwards the text at index 2 to MessagePopUp; no result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessagePopUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		string text = LuaScriptMgr.GetLuaString(L, 2);
		obj.MessagePopUp(text);
		return 0;
	}

	/// <summary>
	/// Takes only self and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseAllOpenedPages(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		obj.CloseAllOpenedPages();
		return 0;
	}

	/// <summary>
	/// The two out parameters become two Lua return values, the message string first and the number
	/// second, which is why the return count is 2. errorNumber is the number at index 2 truncated
	/// to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ServerErrorMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int errorNumber = (int)LuaScriptMgr.GetNumber(L, 2);
		string outmsg;
		int outmsgNumber;
		obj.ServerErrorMessage(errorNumber,out outmsg,out outmsgNumber);
		LuaScriptMgr.Push(L, outmsg);
		LuaScriptMgr.Push(L, outmsgNumber);
		return 2;
	}

	/// <summary>
	/// Forwards the truncated error number; unlike ServerErrorMessage, nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DealServerErrorMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int errorNumber = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.DealServerErrorMessage(errorNumber);
		return 0;
	}

	/// <summary>
	/// The dialog id at index 2 is truncated to int; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PerformDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int dialogId = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.PerformDialog(dialogId);
		return 0;
	}

	/// <summary>
	/// Four values: self, int dialog id, a Lua table of parameters passed as a LuaTable, and a
	/// callback at index 4 wrapped as a two-argument LuaDialogCallback when it is a Lua function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PerformLuaDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int dialogId = (int)LuaScriptMgr.GetNumber(L, 2);
		LuaTable luaParams = LuaScriptMgr.GetLuaTable(L, 3);
		LuaDialogCallback arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (LuaDialogCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaDialogCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.PerformLuaDialog(dialogId,luaParams, arg2);
		return 0;
	}

	/// <summary>
	/// Takes only self and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopCurrentDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		obj.StopCurrentDialog();
		return 0;
	}

	/// <summary>
	/// pageId is truncated to int and the bool result is pushed as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasOpenPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int pageId = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.HasOpenPage(pageId);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same pageId handling as HasOpenPage, but nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseOpenPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int pageId = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CloseOpenPage(pageId);
		return 0;
	}

	/// <summary>
	/// duration comes before text; duration is truncated to int, so 2.5 becomes 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Whisper(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		int duration = (int)LuaScriptMgr.GetNumber(L, 2);
		string text = LuaScriptMgr.GetLuaString(L, 3);
		obj.Whisper(duration,text);
		return 0;
	}

	/// <summary>
	/// Eight values in fixed order: self, a HeroPlayerActor via GetNetObject, a UIBasePage via
	/// GetUnityObject, a Vector3 world position at index 4, a RectTransform parent, bool tip, then
	/// int xOffset and yOffset.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBookBuffInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 8);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		HeroPlayerActor player = (HeroPlayerActor)LuaScriptMgr.GetNetObject(L, 2, typeof(HeroPlayerActor));
		UIBasePage page = (UIBasePage)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIBasePage));
		UnityEngine.Vector3 worldpos = LuaScriptMgr.GetVector3(L, 4);
		UnityEngine.RectTransform parent = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 5, typeof(UnityEngine.RectTransform));
		bool tip = LuaScriptMgr.GetBoolean(L, 6);
		int xOffset = (int)LuaScriptMgr.GetNumber(L, 7);
		int yOffset = (int)LuaScriptMgr.GetNumber(L, 8);
		obj.ShowBookBuffInfo(player,page,worldpos,parent,tip,xOffset,yOffset);
		return 0;
	}

	/// <summary>
	/// The first six values of ShowBookBuffInfo without the two offsets.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowRebirthInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		HeroPlayerActor player = (HeroPlayerActor)LuaScriptMgr.GetNetObject(L, 2, typeof(HeroPlayerActor));
		UIBasePage page = (UIBasePage)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIBasePage));
		UnityEngine.Vector3 worldpos = LuaScriptMgr.GetVector3(L, 4);
		UnityEngine.RectTransform parent = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 5, typeof(UnityEngine.RectTransform));
		bool tip = LuaScriptMgr.GetBoolean(L, 6);
		obj.ShowRebirthInfo(player,page,worldpos,parent,tip);
		return 0;
	}

	/// <summary>
	/// Takes a PlayerActor and an int index at position 3, which shifts page, world position,
	/// parent and tip one place right of the ShowRebirthInfo layout.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSkillInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		PlayerActor player = (PlayerActor)LuaScriptMgr.GetNetObject(L, 2, typeof(PlayerActor));
		int index = (int)LuaScriptMgr.GetNumber(L, 3);
		UIBasePage page = (UIBasePage)LuaScriptMgr.GetUnityObject(L, 4, typeof(UIBasePage));
		UnityEngine.Vector3 worldpos = LuaScriptMgr.GetVector3(L, 5);
		UnityEngine.RectTransform parent = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 6, typeof(UnityEngine.RectTransform));
		bool tip = LuaScriptMgr.GetBoolean(L, 7);
		obj.ShowSkillInfo(player,index,page,worldpos,parent,tip);
		return 0;
	}

	/// <summary>
	/// Same seven-value layout as ShowSkillInfo, forwarded to ShowBaseBossSkillInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBaseBossSkillInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		PlayerActor player = (PlayerActor)LuaScriptMgr.GetNetObject(L, 2, typeof(PlayerActor));
		int index = (int)LuaScriptMgr.GetNumber(L, 3);
		UIBasePage page = (UIBasePage)LuaScriptMgr.GetUnityObject(L, 4, typeof(UIBasePage));
		UnityEngine.Vector3 worldpos = LuaScriptMgr.GetVector3(L, 5);
		UnityEngine.RectTransform parent = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 6, typeof(UnityEngine.RectTransform));
		bool tip = LuaScriptMgr.GetBoolean(L, 7);
		obj.ShowBaseBossSkillInfo(player,index,page,worldpos,parent,tip);
		return 0;
	}

	/// <summary>
	/// EnableBlockAll and DisableBlockAll take only self; Lua code pairs them by calling each
	/// separately.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableBlockAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		obj.EnableBlockAll();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisableBlockAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		obj.DisableBlockAll();
		return 0;
	}

	/// <summary>
	/// Takes only self and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisableAllPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		obj.DisableAllPage();
		return 0;
	}

	/// <summary>
	/// Takes only self and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLanguageChanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManager obj = (UIManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManager");
		obj.OnLanguageChanged();
		return 0;
	}

	/// <summary>
	/// Implements Lua's == between wrapped objects. Both sides are cast with as UnityEngine.Object,
	/// so a value of another type becomes null, and the comparison uses Unity's overloaded ==,
	/// under which a destroyed object equals null. Example: two values that are not
	/// UnityEngine.Object both become null and compare true.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = left == right;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Initialized once with typeof(UIManager); GetClassType pushes this value.
	/// </summary>
	static System.Type classType = typeof(UIManager);
}
