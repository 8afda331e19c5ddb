/*
 * Binds the UIBasePage MonoBehaviour into Lua through the LuaInterface layer. Register builds one
 * table of method callbacks and one table of property accessors, then hands both to
 * LuaScriptMgr.RegisterLib under the Lua name "UIBasePage". After that, Lua enters each callback
 * here with the raw state pointer L, and the callback reads its arguments straight off the Lua
 * stack. Instance members expect the page at stack slot 1, as in a colon call. Static members take
 * their first real argument at slot 1, as in a dot call, and property setters read the new value
 * from slot 3. Each callback returns how many values it pushed back, and overloads are resolved by
 * argument count and then by CheckTypes, in source order.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// The callbacks are all static and the only shared state is classType, so none of them needs an
/// instance of this class.
/// </summary>
public class UIBasePageWrap
{
	/// <summary>
	/// The Type of the wrapped class, computed once and pushed unchanged on every GetClassType
	/// call.
	/// </summary>
	private static System.Type classType = typeof(UIBasePage);

	public UIBasePageWrap() {}

	/// <summary>
	/// Must run before any Lua code indexes UIBasePage. The string in each LuaMethod or LuaField is
	/// the key Lua scripts see. The array index only fixes a slot and has no meaning to Lua.
	/// </summary>
	public static void Register(System.IntPtr L) {
		// 53 is exactly the entry count: 50 UIBasePage members in slots 0 to 49, plus New,
		// GetClassType and __eq. Adding an entry without enlarging the array throws
		// IndexOutOfRangeException here. Enlarging it without filling the new slot leaves a null
		// element in the table handed to RegisterLib.
		LuaMethod[] regs = new LuaMethod[53];
		// 42 entries in total. Seventeen have only a getter, nine have only a setter (the Lua
		// hooks in slots 8 to 16), and sixteen have both. A null getter or setter makes that
		// direction unavailable from Lua.
		LuaField[] fields = new LuaField[42];
		regs[0] = new LuaMethod("UpdateChildCanvasStatus", UpdateChildCanvasStatus);
		regs[1] = new LuaMethod("Open", Open);
		regs[2] = new LuaMethod("Close", Close);
		regs[3] = new LuaMethod("Show", Show);
		regs[4] = new LuaMethod("Hide", Hide);
		regs[5] = new LuaMethod("LoadSprite", LoadSprite);
		regs[6] = new LuaMethod("ActiveGo", ActiveGo);
		regs[7] = new LuaMethod("ReActiveGoForTime", ReActiveGoForTime);
		regs[8] = new LuaMethod("DisActiveGo", DisActiveGo);
		regs[9] = new LuaMethod("IsChineseChar", IsChineseChar);
		regs[10] = new LuaMethod("ToChineseLimit", ToChineseLimit);
		regs[11] = new LuaMethod("FillText", FillText);
		regs[12] = new LuaMethod("GetNumberText", GetNumberText);
		regs[13] = new LuaMethod("FillImage", FillImage);
		regs[14] = new LuaMethod("FillNumber", FillNumber);
		regs[15] = new LuaMethod("GetNumString", GetNumString);
		regs[16] = new LuaMethod("ReSetGreyField", ReSetGreyField);
		regs[17] = new LuaMethod("InitAutoRefreshTopMenu", InitAutoRefreshTopMenu);
		regs[18] = new LuaMethod("FillMenu", FillMenu);
		regs[19] = new LuaMethod("GetCurrencyNum", GetCurrencyNum);
		regs[20] = new LuaMethod("InitMenu", InitMenu);
		regs[21] = new LuaMethod("ChangeTopBtnState", ChangeTopBtnState);
		regs[22] = new LuaMethod("RemoveAllButtonListeners", RemoveAllButtonListeners);
		regs[23] = new LuaMethod("HideChild", HideChild);
		regs[24] = new LuaMethod("ConnectionLost", ConnectionLost);
		regs[25] = new LuaMethod("OnAssetsLoaded", OnAssetsLoaded);
		regs[26] = new LuaMethod("AddBeginDragListener", AddBeginDragListener);
		regs[27] = new LuaMethod("AddEndDragListener", AddEndDragListener);
		regs[28] = new LuaMethod("AddDragListener", AddDragListener);
		regs[29] = new LuaMethod("AddButtonEventListener", AddButtonEventListener);
		regs[30] = new LuaMethod("SetButtonEventListener", SetButtonEventListener);
		regs[31] = new LuaMethod("SetDropdownEventListenerByPath", SetDropdownEventListenerByPath);
		regs[32] = new LuaMethod("AddToggleEventListener", AddToggleEventListener);
		regs[33] = new LuaMethod("SetToggleEventListener", SetToggleEventListener);
		regs[34] = new LuaMethod("AddInputFieldEventListener", AddInputFieldEventListener);
		regs[35] = new LuaMethod("InvokeToggle", InvokeToggle);
		regs[36] = new LuaMethod("FindElementGo", FindElementGo);
		regs[37] = new LuaMethod("FindElement", FindElement);
		regs[38] = new LuaMethod("NotifyAnimEnd", NotifyAnimEnd);
		regs[39] = new LuaMethod("VisibleGO", VisibleGO);
		regs[40] = new LuaMethod("EnableGroupInteraction", EnableGroupInteraction);
		regs[41] = new LuaMethod("DisableGroupInteraction", DisableGroupInteraction);
		regs[42] = new LuaMethod("DoTouchFunction", DoTouchFunction);
		regs[43] = new LuaMethod("GetAllTutorialButtons", GetAllTutorialButtons);
		regs[44] = new LuaMethod("GetAllToggles", GetAllToggles);
		regs[45] = new LuaMethod("GetAllButtons", GetAllButtons);
		regs[46] = new LuaMethod("ShowEffect", ShowEffect);
		regs[47] = new LuaMethod("ShowEffectWithOrderDiff", ShowEffectWithOrderDiff);
		regs[48] = new LuaMethod("DisableAllEffect", DisableAllEffect);
		regs[49] = new LuaMethod("NotifyDeviceBackClicked", NotifyDeviceBackClicked);
		// "New" is bound to a callback that always raises a Lua error, so scripts cannot construct
		// a page and must get one that already exists.
		regs[50] = new LuaMethod("New", _CreateUIBasePage);
		regs[51] = new LuaMethod("GetClassType", GetClassType);
		// "__eq" is the Lua equality metamethod. With it in the table, == between two UIBasePage
		// values runs Lua_Eq rather than comparing raw userdata identity.
		regs[52] = new LuaMethod("__eq", Lua_Eq);
		
		// The seven ANIM_ constants are read-only from Lua. Their getters read nothing from the
		// stack and push the static value.
		fields[0] = new LuaField("ANIM_NO", get_ANIM_NO, null);
		fields[1] = new LuaField("ANIM_FADEIN", get_ANIM_FADEIN, null);
		fields[2] = new LuaField("ANIM_FADEOUT", get_ANIM_FADEOUT, null);
		fields[3] = new LuaField("ANIM_TOPIN", get_ANIM_TOPIN, null);
		fields[4] = new LuaField("ANIM_LEFTIN", get_ANIM_LEFTIN, null);
		fields[5] = new LuaField("ANIM_SCALEIN", get_ANIM_SCALEIN, null);
		fields[6] = new LuaField("ANIM_RIGHTOUT", get_ANIM_RIGHTOUT, null);
		// CanPlaySound is the only readable and writable member in this first block. It is read
		// and written as a Lua boolean.
		fields[7] = new LuaField("CanPlaySound", get_CanPlaySound, set_CanPlaySound);
		// These nine Lua hooks have no getter. A script can assign a function (or, for LuaPage, a
		// table), but cannot read back what it stored.
		fields[8] = new LuaField("LuaInitParam", null, set_LuaInitParam);
		fields[9] = new LuaField("LuaInitPage", null, set_LuaInitPage);
		fields[10] = new LuaField("LuaFillContent", null, set_LuaFillContent);
		fields[11] = new LuaField("LuaDispose", null, set_LuaDispose);
		fields[12] = new LuaField("LuaPlayUISound", null, set_LuaPlayUISound);
		fields[13] = new LuaField("LuaOnShow", null, set_LuaOnShow);
		fields[14] = new LuaField("LuaClickBackFunction", null, set_LuaClickBackFunction);
		fields[15] = new LuaField("LuaOnHide", null, set_LuaOnHide);
		fields[16] = new LuaField("LuaPage", null, set_LuaPage);
		// PageID, PageType, SortingOrder, PageAnimInType and PageAnimOutType cross as numbers and
		// are truncated to int by their setters.
		fields[17] = new LuaField("PageID", get_PageID, set_PageID);
		fields[18] = new LuaField("PageUniqueID", get_PageUniqueID, null);
		fields[19] = new LuaField("PageType", get_PageType, set_PageType);
		fields[20] = new LuaField("SortingOrder", get_SortingOrder, set_SortingOrder);
		fields[21] = new LuaField("IsTop", get_IsTop, set_IsTop);
		fields[22] = new LuaField("PageBody", get_PageBody, null);
		fields[23] = new LuaField("StrAssetBundle", get_StrAssetBundle, set_StrAssetBundle);
		fields[24] = new LuaField("OpenPara", get_OpenPara, null);
		fields[25] = new LuaField("IsEnabled", get_IsEnabled, set_IsEnabled);
		fields[26] = new LuaField("IsDisposed", get_IsDisposed, null);
		fields[27] = new LuaField("IsOpened", get_IsOpened, null);
		fields[28] = new LuaField("IsAutoDispose", get_IsAutoDispose, set_IsAutoDispose);
		fields[29] = new LuaField("IsLoadFromResource", get_IsLoadFromResource, set_IsLoadFromResource);
		fields[30] = new LuaField("PageAnimInType", get_PageAnimInType, set_PageAnimInType);
		fields[31] = new LuaField("PageAnimOutType", get_PageAnimOutType, set_PageAnimOutType);
		fields[32] = new LuaField("IsPageAnimation", get_IsPageAnimation, null);
		fields[33] = new LuaField("IsShow3DBackground", get_IsShow3DBackground, set_IsShow3DBackground);
		fields[34] = new LuaField("BodyOffset", get_BodyOffset, set_BodyOffset);
		fields[35] = new LuaField("Ignore3DBackground", get_Ignore3DBackground, set_Ignore3DBackground);
		fields[36] = new LuaField("CanvasEnabled", get_CanvasEnabled, set_CanvasEnabled);
		fields[37] = new LuaField("canvas", get_canvas, null);
		fields[38] = new LuaField("EffectCfg", get_EffectCfg, null);
		fields[39] = new LuaField("TopMenu", get_TopMenu, null);
		fields[40] = new LuaField("AssetLoading", get_AssetLoading, set_AssetLoading);
		fields[41] = new LuaField("IsShow", get_IsShow, null);

		// MonoBehaviour is passed as the base type of the registered library, alongside the two
		// tables built above.
		LuaScriptMgr.RegisterLib(L, "UIBasePage", typeof(UIBasePage), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Always fails. A MonoBehaviour component cannot be created with new, so Lua has no way to
	/// construct a UIBasePage through this binding.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUIBasePage(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so the return 0 below is
		// never reached in practice.
		LuaDLL.luaL_error(L, "UIBasePage class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the cached System.Type of UIBasePage, which Lua code can pass on to members that take
	/// a Type, such as FindElement.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static constant getter. It ignores whatever is on the stack, so it needs no page object, and
	/// returns one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ANIM_NO(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIBasePage.ANIM_NO);
		return 1;
	}

	/// <summary>
	/// Same pattern as get_ANIM_NO. It pushes the static ANIM_FADEIN value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ANIM_FADEIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIBasePage.ANIM_FADEIN);
		return 1;
	}

	/// <summary>
	/// Pushes the static ANIM_FADEOUT value and needs no instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ANIM_FADEOUT(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIBasePage.ANIM_FADEOUT);
		return 1;
	}

	/// <summary>
	/// Pushes the static ANIM_TOPIN value and needs no instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ANIM_TOPIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIBasePage.ANIM_TOPIN);
		return 1;
	}

	/// <summary>
	/// Pushes the static ANIM_LEFTIN value and needs no instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ANIM_LEFTIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIBasePage.ANIM_LEFTIN);
		return 1;
	}

	/// <summary>
	/// Pushes the static ANIM_SCALEIN value and needs no instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ANIM_SCALEIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIBasePage.ANIM_SCALEIN);
		return 1;
	}

	/// <summary>
	/// Pushes the static ANIM_RIGHTOUT value and needs no instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ANIM_RIGHTOUT(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIBasePage.ANIM_RIGHTOUT);
		return 1;
	}

	/// <summary>
	/// Instance getter pattern shared by every get_ method below. Slot 1 holds the value being
	/// indexed, and the result is one pushed value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CanPlaySound(IntPtr L)
	{
		// GetLuaObject resolves slot 1 to its C# object. The cast that follows throws
		// InvalidCastException if slot 1 maps to some other C# type, rather than returning null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		// A null object gets one of two messages. If slot 1 is a plain Lua table, the script
		// indexed a name the table lacks. Any other value, nil included, gets the nil-index
		// message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CanPlaySound");
			}
			else
			{
				// Because luaL_error never returns normally, execution does not reach the
				// obj.CanPlaySound read below with obj still null.
				LuaDLL.luaL_error(L, "attempt to index CanPlaySound on a nil value");
			}
		}

		// The bool becomes a Lua boolean.
		LuaScriptMgr.Push(L, obj.CanPlaySound);
		return 1;
	}

	/// <summary>
	/// Returns the page's PageID as a Lua number, after the same null and table checks as
	/// get_CanPlaySound.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PageID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PageID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PageID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PageID);
		return 1;
	}

	/// <summary>
	/// PageUniqueID has a getter only. Lua can read it, but no setter is registered for it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PageUniqueID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PageUniqueID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PageUniqueID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PageUniqueID);
		return 1;
	}

	/// <summary>
	/// Pushes PageType as a number. Writes go through set_PageType, which truncates to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PageType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PageType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PageType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PageType);
		return 1;
	}

	/// <summary>
	/// Pushes SortingOrder as a number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SortingOrder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SortingOrder");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SortingOrder on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SortingOrder);
		return 1;
	}

	/// <summary>
	/// Pushes IsTop as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsTop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsTop on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsTop);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua. Pushes the PageBody value through the typed Push overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PageBody(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PageBody");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PageBody on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PageBody);
		return 1;
	}

	/// <summary>
	/// StrAssetBundle is an array on the C# side. PushArray hands it to Lua as an array value
	/// rather than through the scalar Push used elsewhere.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_StrAssetBundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StrAssetBundle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StrAssetBundle on a nil value");
			}
		}

		// The matching setter reads slot 3 back with GetArrayString, so reads and writes both go
		// through the array helpers.
		LuaScriptMgr.PushArray(L, obj.StrAssetBundle);
		return 1;
	}

	/// <summary>
	/// Read-only. OpenPara is pushed through PushObject rather than a typed Push overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_OpenPara(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OpenPara");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OpenPara on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.OpenPara);
		return 1;
	}

	/// <summary>
	/// Pushes IsEnabled as a Lua boolean. The setter accepts a boolean at slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsEnabled on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsEnabled);
		return 1;
	}

	/// <summary>
	/// Read-only. IsDisposed has no registered setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsDisposed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDisposed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDisposed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsDisposed);
		return 1;
	}

	/// <summary>
	/// Read-only. IsOpened has no registered setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsOpened(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsOpened");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsOpened on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsOpened);
		return 1;
	}

	/// <summary>
	/// Pushes IsAutoDispose as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsAutoDispose(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsAutoDispose");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsAutoDispose on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsAutoDispose);
		return 1;
	}

	/// <summary>
	/// Pushes IsLoadFromResource as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsLoadFromResource(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLoadFromResource");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLoadFromResource on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsLoadFromResource);
		return 1;
	}

	/// <summary>
	/// Pushes PageAnimInType. The value is compared against the static ANIM_ constants by whatever
	/// Lua code reads it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PageAnimInType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PageAnimInType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PageAnimInType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PageAnimInType);
		return 1;
	}

	/// <summary>
	/// Pushes PageAnimOutType as a number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PageAnimOutType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PageAnimOutType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PageAnimOutType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PageAnimOutType);
		return 1;
	}

	/// <summary>
	/// Read-only. IsPageAnimation has no setter in the field table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsPageAnimation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsPageAnimation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsPageAnimation on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsPageAnimation);
		return 1;
	}

	/// <summary>
	/// Pushes IsShow3DBackground as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsShow3DBackground(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShow3DBackground");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShow3DBackground on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsShow3DBackground);
		return 1;
	}

	/// <summary>
	/// Pushes BodyOffset. Its setter reads a Vector2 from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BodyOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BodyOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BodyOffset on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BodyOffset);
		return 1;
	}

	/// <summary>
	/// Pushes Ignore3DBackground as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Ignore3DBackground(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Ignore3DBackground");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Ignore3DBackground on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Ignore3DBackground);
		return 1;
	}

	/// <summary>
	/// Pushes CanvasEnabled as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CanvasEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CanvasEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CanvasEnabled on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CanvasEnabled);
		return 1;
	}

	/// <summary>
	/// Read-only. Pushes the page's canvas value through the typed Push overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_canvas(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name canvas");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index canvas on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.canvas);
		return 1;
	}

	/// <summary>
	/// Read-only. Pushes EffectCfg.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EffectCfg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectCfg");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectCfg on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EffectCfg);
		return 1;
	}

	/// <summary>
	/// Read-only. Pushes TopMenu.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TopMenu(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TopMenu");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TopMenu on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TopMenu);
		return 1;
	}

	/// <summary>
	/// Pushes AssetLoading as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AssetLoading(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AssetLoading");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AssetLoading on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AssetLoading);
		return 1;
	}

	/// <summary>
	/// Read-only. IsShow has no setter, so visibility changes from Lua go through Show and Hide
	/// instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsShow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShow on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsShow);
		return 1;
	}

	/// <summary>
	/// Setter pattern shared by every set_ method below. Slot 1 is the page, and slot 3 is the new
	/// value. It returns 0 because nothing is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CanPlaySound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CanPlaySound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CanPlaySound on a nil value");
			}
		}

		// GetBoolean reads slot 3 as the new flag.
		obj.CanPlaySound = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// The first of nine hook setters. Each reads a Lua function from slot 3 and stores the
	/// resulting LuaFunction handle on the page, replacing any handle it held before.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LuaInitParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaInitParam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaInitParam on a nil value");
			}
		}

		// Stores the LuaFunction handle from slot 3 in the page's LuaInitParam field.
		obj.LuaInitParam = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LuaInitPage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaInitPage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaInitPage on a nil value");
			}
		}

		// Stores the LuaFunction handle from slot 3 in LuaInitPage.
		obj.LuaInitPage = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LuaFillContent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaFillContent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaFillContent on a nil value");
			}
		}

		// Stores the LuaFunction handle from slot 3 in LuaFillContent.
		obj.LuaFillContent = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LuaDispose(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaDispose");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaDispose on a nil value");
			}
		}

		// Stores the LuaFunction handle from slot 3 in LuaDispose.
		obj.LuaDispose = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LuaPlayUISound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaPlayUISound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaPlayUISound on a nil value");
			}
		}

		// Stores the LuaFunction handle from slot 3 in LuaPlayUISound.
		obj.LuaPlayUISound = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LuaOnShow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaOnShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaOnShow on a nil value");
			}
		}

		// Stores the LuaFunction handle from slot 3 in LuaOnShow.
		obj.LuaOnShow = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LuaClickBackFunction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaClickBackFunction");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaClickBackFunction on a nil value");
			}
		}

		// Stores the LuaFunction handle from slot 3 in LuaClickBackFunction.
		obj.LuaClickBackFunction = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LuaOnHide(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaOnHide");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaOnHide on a nil value");
			}
		}

		// Stores the LuaFunction handle from slot 3 in LuaOnHide.
		obj.LuaOnHide = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	/// <summary>
	/// Unlike the other hooks, LuaPage takes a Lua table, which GetLuaTable reads from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LuaPage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LuaPage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LuaPage on a nil value");
			}
		}

		obj.LuaPage = LuaScriptMgr.GetLuaTable(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_PageID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PageID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PageID on a nil value");
			}
		}

		// The Lua number is truncated toward zero, so 12.9 stores 12 and -3.5 stores -3.
		obj.PageID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_PageType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PageType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PageType on a nil value");
			}
		}

		// Same truncation as set_PageID. For example, 2.99 stores 2.
		obj.PageType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SortingOrder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SortingOrder");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SortingOrder on a nil value");
			}
		}

		// Truncated to int. For example, 100.5 stores 100.
		obj.SortingOrder = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsTop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsTop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsTop on a nil value");
			}
		}

		// Reads slot 3 as a boolean.
		obj.IsTop = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_StrAssetBundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StrAssetBundle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StrAssetBundle on a nil value");
			}
		}

		// GetArrayString converts the array value at slot 3 into the C# string array.
		obj.StrAssetBundle = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsEnabled on a nil value");
			}
		}

		// Reads slot 3 as a boolean.
		obj.IsEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsAutoDispose(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsAutoDispose");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsAutoDispose on a nil value");
			}
		}

		// Reads slot 3 as a boolean.
		obj.IsAutoDispose = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsLoadFromResource(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLoadFromResource");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLoadFromResource on a nil value");
			}
		}

		// Reads slot 3 as a boolean.
		obj.IsLoadFromResource = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_PageAnimInType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PageAnimInType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PageAnimInType on a nil value");
			}
		}

		// Truncated to int, so a script should pass one of the ANIM_ constants unchanged.
		obj.PageAnimInType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_PageAnimOutType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PageAnimOutType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PageAnimOutType on a nil value");
			}
		}

		// Truncated to int, as in set_PageAnimInType.
		obj.PageAnimOutType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsShow3DBackground(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShow3DBackground");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShow3DBackground on a nil value");
			}
		}

		// Reads slot 3 as a boolean.
		obj.IsShow3DBackground = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BodyOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BodyOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BodyOffset on a nil value");
			}
		}

		// GetVector2 reads the Vector2 at slot 3.
		obj.BodyOffset = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Ignore3DBackground(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Ignore3DBackground");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Ignore3DBackground on a nil value");
			}
		}

		// Reads slot 3 as a boolean.
		obj.Ignore3DBackground = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CanvasEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CanvasEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CanvasEnabled on a nil value");
			}
		}

		// Reads slot 3 as a boolean.
		obj.CanvasEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AssetLoading(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIBasePage obj = (UIBasePage)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AssetLoading");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AssetLoading on a nil value");
			}
		}

		// Reads slot 3 as a boolean.
		obj.AssetLoading = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Instance-method pattern. CheckArgsCount fails unless the stack holds exactly the given
	/// count, self included. GetUnityObjectSelf resolves slot 1 to the page, using the "UIBasePage"
	/// name in its error text.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateChildCanvasStatus(IntPtr L)
	{
		// A count of 1 means self only, so Lua must call this with colon syntax and no extra
		// arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		obj.UpdateChildCanvasStatus();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Open(IntPtr L)
	{
		// Two slots: the page, then a JSONObject. The int result of Open is pushed back as the
		// single return value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		// The JSONObject comes from GetNetObject with an explicit type, so slot 2 must carry that
		// C# object.
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		int o = obj.Open(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Close(IntPtr L)
	{
		// Mirrors Open: the page plus a JSONObject, with Close's int result returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		int o = obj.Close(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Show(IntPtr L)
	{
		// Self only. Show returns nothing, so 0 values are pushed.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		obj.Show();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Hide(IntPtr L)
	{
		// Self only, with no return value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		obj.Hide();
		return 0;
	}

	/// <summary>
	/// Static method, so the sprite number sits at slot 1 with no page in front of it. Lua calls it
	/// with a dot, as in UIBasePage.LoadSprite(n).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoadSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Truncated to int, so 7.6 is passed as 7.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Sprite o = UIBasePage.LoadSprite(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static, with the GameObject at slot 1. GetUnityObject checks it against the GameObject type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ActiveGo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UIBasePage.ActiveGo(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReActiveGoForTime(IntPtr L)
	{
		// Static with two arguments: the GameObject, then a duration.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The Lua number is a double, and casting it to float can lose precision for very precise
		// values.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		UIBasePage.ReActiveGoForTime(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Static, taking a single GameObject at slot 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DisActiveGo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UIBasePage.DisActiveGo(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsChineseChar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number goes through ushort before becoming a char, so it is read as a UTF-16
		// code unit. For example, 65 gives 'A', and 65.8 also gives 'A' because the fraction is
		// dropped.
		char arg0 = (char)(ushort)LuaScriptMgr.GetNumber(L, 1);
		bool o = UIBasePage.IsChineseChar(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToChineseLimit(IntPtr L)
	{
		// Static: a string at slot 1 and an int limit at slot 2. The resulting string is pushed
		// back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = UIBasePage.ToChineseLimit(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Dispatches FillText by argument count. Counts 2 and 3 take their branch without any type
	/// check. Counts 4 and 5 try Transform first, then GameObject, so the first CheckTypes match
	/// wins.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FillText(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Two values means the static form: a Text component, then any value.
		if (count == 2)
		{
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.UI.Text));
			// GetVarObject accepts any Lua value and converts it to the nearest C# object.
			object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			UIBasePage.FillText(arg0, arg1);
			return 0;
		}
		else if (count == 3)
		{
			// Three values means the instance form: self, a string and any value.
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.FillText(arg0, arg1);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(UnityEngine.Transform), typeof(string), typeof(object)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			// CheckTypes has already vetted the types here, so plain GetString and GetLuaObject
			// are used instead of the checked getters.
			string arg1 = LuaScriptMgr.GetString(L, 3);
			object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			obj.FillText(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(UnityEngine.GameObject), typeof(string), typeof(object)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			obj.FillText(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(UnityEngine.Transform), typeof(string), typeof(object), typeof(int)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			// lua_tonumber is safe here only because CheckTypes has already confirmed slot 5. The
			// value is then truncated to int, so 3.9 becomes 3.
			int arg3 = (int)LuaDLL.lua_tonumber(L, 5);
			obj.FillText(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(UnityEngine.GameObject), typeof(string), typeof(object), typeof(int)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			int arg3 = (int)LuaDLL.lua_tonumber(L, 5);
			obj.FillText(arg0, arg1, arg2, arg3);
			return 0;
		}

		// Reached when no count and type combination matched, for example a count of 1 or 6. The
		// error does not return normally.
		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePage.FillText");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNumberText(IntPtr L)
	{
		// Static: an int at slot 1, with the string result pushed back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = UIBasePage.GetNumberText(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FillImage(IntPtr L)
	{
		// Static with three values: an Image, then two strings.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.UI.Image));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		UIBasePage.FillImage(arg0,arg1,arg2);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FillNumber(IntPtr L)
	{
		// Static: a Text component and an int. A number such as 42.7 arrives as 42.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.UI.Text));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		UIBasePage.FillNumber(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNumString(IntPtr L)
	{
		// Instance method: self plus an int. It returns a string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetNumString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReSetGreyField(IntPtr L)
	{
		// Static, taking a single GameObject at slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UIBasePage.ReSetGreyField(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitAutoRefreshTopMenu(IntPtr L)
	{
		// Instance method: self and a GameObject checked by GetUnityObject.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.InitAutoRefreshTopMenu(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FillMenu(IntPtr L)
	{
		// Instance method: self and a GameObject.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.FillMenu(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrencyNum(IntPtr L)
	{
		// Instance method: self and an int, returning a string to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetCurrencyNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitMenu(IntPtr L)
	{
		// Instance method: self and a GameObject.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.InitMenu(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChangeTopBtnState(IntPtr L)
	{
		// Four values: self, an EItemID and two booleans, in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		// The EItemID is read with GetNetObject as that enum type rather than as a plain number.
		EItemID arg0 = (EItemID)LuaScriptMgr.GetNetObject(L, 2, typeof(EItemID));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.ChangeTopBtnState(arg0,arg1,arg2);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAllButtonListeners(IntPtr L)
	{
		// Static, taking one Button at slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.UI.Button));
		UIBasePage.RemoveAllButtonListeners(arg0);
		return 0;
	}

	/// <summary>
	/// Static overloads with one value each. A GameObject is tried before a Transform, and anything
	/// else raises the error below.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HideChild(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UIBasePage.HideChild(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform)))
		{
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 1);
			UIBasePage.HideChild(arg0);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePage.HideChild");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ConnectionLost(IntPtr L)
	{
		// Instance method: self and an int code.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ConnectionLost(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnAssetsLoaded(IntPtr L)
	{
		// Instance method: self, then an array of GameObjects.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		// GetArrayObject converts the array at slot 2 into a GameObject[] before the call.
		UnityEngine.GameObject[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 2);
		obj.OnAssetsLoaded(arg0);
		return 0;
	}

	/// <summary>
	/// Registers a begin-drag callback on a GameObject. Slot 3 may be a Lua function or an existing
	/// C# delegate of the listener type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddBeginDragListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		LuaBeginDragListener arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		// A value that is not a Lua function is taken as a ready-made LuaBeginDragListener
		// delegate.
		if (funcType != LuaTypes.LUA_TFUNCTION)
		 {
			arg1 = (LuaBeginDragListener)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaBeginDragListener));
		}
		else
		{
			// A Lua function is wrapped in a C# delegate. The closure keeps both func and the
			// state pointer L captured at registration time.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0,param1) =>
			{
				// BeginPCall returns the stack top that EndPCall restores after the call.
				// Arguments are pushed in parameter order between the two, and the count given to
				// PCall (2) must match the number pushed.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.AddBeginDragListener(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddEndDragListener(IntPtr L)
	{
		// Same shape as AddBeginDragListener: self, a GameObject, and a function or delegate for
		// the end of a drag.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		LuaEndDragListener arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		 {
			arg1 = (LuaEndDragListener)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaEndDragListener));
		}
		else
		{
			// Wraps the Lua function so that each end-drag event pushes both parameters and calls
			// it with 2 arguments.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0,param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.AddEndDragListener(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddDragListener(IntPtr L)
	{
		// Same shape again, for drag-in-progress events.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		LuaDragListener arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		 {
			arg1 = (LuaDragListener)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaDragListener));
		}
		else
		{
			// Wraps the Lua function so that each drag event forwards both parameters as 2
			// arguments.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0,param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.AddDragListener(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Five forms. Four take three values and are told apart only by CheckTypes on the target and
	/// the listener type. The fifth takes four values with no type check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddButtonEventListener(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The three-value branches run in source order. If a slot-3 value satisfies more than one
		// listener type, the earliest branch, this LuaPointListenerParam one, is chosen.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(UnityEngine.GameObject), typeof(LuaPointListenerParam)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			LuaPointListenerParam arg1 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 3);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				// A non-function value is taken here with GetLuaObject, not the typed GetNetObject
				// used by the single-form listener methods.
				arg1 = (LuaPointListenerParam)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// Two-parameter wrapper. Both values are pushed, and PCall is told 2 arguments.
				arg1 = (param0,param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			obj.AddButtonEventListener(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(UnityEngine.GameObject), typeof(LuaPointListener)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			LuaPointListener arg1 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 3);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (LuaPointListener)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// One-parameter wrapper. Only param0 is pushed, and the PCall count is 1.
				arg1 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			obj.AddButtonEventListener(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(UnityEngine.UI.Button), typeof(LuaButtonListener)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)LuaScriptMgr.GetLuaObject(L, 2);
			LuaButtonListener arg1 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 3);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (LuaButtonListener)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// Forwards the single listener argument to the Lua function.
				arg1 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			obj.AddButtonEventListener(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(UnityEngine.UI.Button), typeof(LuaButtonListenerParam)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)LuaScriptMgr.GetLuaObject(L, 2);
			LuaButtonListenerParam arg1 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 3);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (LuaButtonListenerParam)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// Pushes both listener arguments and calls the Lua function with 2.
				arg1 = (param0,param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			obj.AddButtonEventListener(arg0,arg1);
			return 0;
		}
		else if (count == 4)
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.UI.Button));
			// GetVarObject accepts any Lua value for slot 3.
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			LuaButtonListenerParam2 arg2 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 4);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			 {
				arg2 = (LuaButtonListenerParam2)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaButtonListenerParam2));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				// Three-parameter wrapper. The third value goes through PushVarObject so any C#
				// object can reach Lua, and PCall gets 3 arguments.
				arg2 = (param0,param1,param2) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					LuaScriptMgr.Push(L, param1);
					LuaScriptMgr.PushVarObject(L, param2);
					func.PCall(top, 3);
					func.EndPCall(top);
				};
			}

			obj.AddButtonEventListener(arg0,arg1,arg2);
			return 0;
		}

		// Reached for any count other than 3 or 4, or for three values that match none of the four
		// typed forms.
		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePage.AddButtonEventListener");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetButtonEventListener(IntPtr L)
	{
		// Self, a Button and a one-parameter listener. Unlike AddButtonEventListener, this has a
		// single fixed form.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.UI.Button));
		LuaButtonListener arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		 {
			// A non-function value at slot 3 is read as a LuaButtonListener delegate through
			// GetNetObject.
			arg1 = (LuaButtonListener)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaButtonListener));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Forwards the one listener argument to the Lua function.
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.SetButtonEventListener(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetDropdownEventListenerByPath(IntPtr L)
	{
		// Four values: self, a root Transform, a path string, and a function or
		// LuaDropdownListener delegate.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		LuaDropdownListener arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		 {
			arg2 = (LuaDropdownListener)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaDropdownListener));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// Two-parameter wrapper that forwards the dropdown event's arguments to Lua.
			arg2 = (param0,param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.SetDropdownEventListenerByPath(arg0,arg1,arg2);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddToggleEventListener(IntPtr L)
	{
		// Self, a Toggle, and a function or LuaToggleListener delegate. The same shape is used by
		// SetToggleEventListener below.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.UI.Toggle arg0 = (UnityEngine.UI.Toggle)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.UI.Toggle));
		LuaToggleListener arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		 {
			arg1 = (LuaToggleListener)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaToggleListener));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Forwards both toggle-event parameters to the Lua function.
			arg1 = (param0,param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.AddToggleEventListener(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetToggleEventListener(IntPtr L)
	{
		// Same arguments as AddToggleEventListener, but it calls SetToggleEventListener on the
		// page.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.UI.Toggle arg0 = (UnityEngine.UI.Toggle)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.UI.Toggle));
		LuaToggleListener arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		 {
			arg1 = (LuaToggleListener)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaToggleListener));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Forwards both toggle-event parameters to the Lua function.
			arg1 = (param0,param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.SetToggleEventListener(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddInputFieldEventListener(IntPtr L)
	{
		// Self, an InputField, and a function or LuaInputFieldListener delegate.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.UI.InputField arg0 = (UnityEngine.UI.InputField)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.UI.InputField));
		LuaInputFieldListener arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		 {
			arg1 = (LuaInputFieldListener)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaInputFieldListener));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0,param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				// The second listener argument is pushed with PushVarObject, so it reaches Lua as
				// whatever value that object converts to.
				LuaScriptMgr.PushVarObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.AddInputFieldEventListener(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InvokeToggle(IntPtr L)
	{
		// Self, a Toggle and a boolean.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.UI.Toggle arg0 = (UnityEngine.UI.Toggle)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.UI.Toggle));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.InvokeToggle(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Overloads by count with no type checks: two values take a name, three take a GameObject root
	/// and then a name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindElementGo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.GameObject o = obj.FindElementGo(arg0);
			// The found GameObject is pushed as the single result.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			UnityEngine.GameObject o = obj.FindElementGo(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePage.FindElementGo");
		return 0;
	}

	/// <summary>
	/// Three values look up a name with a component Type. Four add a GameObject root in front of
	/// the name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindElement(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// GetTypeObject reads a System.Type from slot 3. Lua can get one for UIBasePage from
			// GetClassType.
			System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 3);
			UnityEngine.Component o = obj.FindElement(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			// With a root present, the Type shifts to slot 4.
			System.Type arg2 = LuaScriptMgr.GetTypeObject(L, 4);
			UnityEngine.Component o = obj.FindElement(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePage.FindElement");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int NotifyAnimEnd(IntPtr L)
	{
		// Self only, with no return value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		obj.NotifyAnimEnd();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int VisibleGO(IntPtr L)
	{
		// Self, a GameObject and a visibility flag.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.VisibleGO(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int EnableGroupInteraction(IntPtr L)
	{
		// Self only.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		obj.EnableGroupInteraction();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DisableGroupInteraction(IntPtr L)
	{
		// Self only, the counterpart of EnableGroupInteraction.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		obj.DisableGroupInteraction();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DoTouchFunction(IntPtr L)
	{
		// Self, any Lua value read through GetVarObject, and an int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.DoTouchFunction(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetAllTutorialButtons(IntPtr L)
	{
		// Self and a boolean. The resulting TutorialButton array is pushed with PushArray as one
		// value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		TutorialButton[] o = obj.GetAllTutorialButtons(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetAllToggles(IntPtr L)
	{
		// Self and a boolean. It returns a Toggle array as one value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		UnityEngine.UI.Toggle[] o = obj.GetAllToggles(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetAllButtons(IntPtr L)
	{
		// Self and a boolean. It returns a Button array as one value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		UnityEngine.UI.Button[] o = obj.GetAllButtons(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Three values: self, an effect name, and a target that is tried as a GameObject first and
	/// then as a Transform.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowEffect(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(string), typeof(UnityEngine.GameObject)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 3);
			obj.ShowEffect(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(string), typeof(UnityEngine.Transform)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 3);
			obj.ShowEffect(arg0,arg1);
			return 0;
		}

		// Raised for any other count, or when the third value is neither a GameObject nor a
		// Transform.
		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePage.ShowEffect");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowEffectWithOrderDiff(IntPtr L)
	{
		// Like ShowEffect, with a fourth int value. The GameObject target is again tried before
		// the Transform target.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(string), typeof(UnityEngine.GameObject), typeof(int)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 3);
			// Safe to read directly because CheckTypes has already validated slot 4. Truncation
			// makes 2.5 become 2.
			int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			obj.ShowEffectWithOrderDiff(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIBasePage), typeof(string), typeof(UnityEngine.Transform), typeof(int)))
		{
			UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 3);
			int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			obj.ShowEffectWithOrderDiff(arg0,arg1,arg2);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIBasePage.ShowEffectWithOrderDiff");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DisableAllEffect(IntPtr L)
	{
		// Self only.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		obj.DisableAllEffect();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int NotifyDeviceBackClicked(IntPtr L)
	{
		// Self only.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIBasePage obj = (UIBasePage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIBasePage");
		obj.NotifyDeviceBackClicked();
		return 0;
	}

	/// <summary>
	/// Backs the __eq metamethod registered above. It returns one Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-cast turns any value that is not a UnityEngine.Object into null, so two such
		// values on both sides compare equal.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object overloads ==, so an object that has been destroyed compares equal to
		// null.
		bool o = left == right;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
