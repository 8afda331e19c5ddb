/*
 * Exposes to Lua a library table named "DelegateFactory", where each function takes one Lua
 * function and returns a C# delegate built from it by the matching DelegateFactory method.
 * Register pairs each Lua-visible name with a LuaCSFunction that is created on first use and kept
 * in a static field, so later registrations reuse the same instances. Each of the 29 delegate
 * wrappers takes the same path: check the argument count against one, read that argument as a
 * LuaFunction, hand it to DelegateFactory, push the resulting delegate and report one return
 * value. The "New" entry raises a Lua error, and "GetClassType" pushes the Type of
 * DelegateFactory.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no instance state; every member that does work is static, so an instance made with the
/// public constructor has nothing to act on.
/// </summary>
public class DelegateFactoryWrap
{
	/// <summary>
	/// There is one cache field per entry in Register, 31 in all, each holding the delegate handed
	/// to native Lua for the matching name. Holding them in static fields keeps them reachable, so
	/// the garbage collector cannot reclaim a callback while the Lua state still holds a native
	/// pointer to it.
	/// </summary>
	private static LuaCSFunction cachedActionGameObject;
	private static LuaCSFunction cachedLuaGoLoaderCallback;
	private static LuaCSFunction cachedLuaMultiGoLoaderCallback;
	private static LuaCSFunction cachedLuaAudioLoaderCallback;
	private static LuaCSFunction cachedLuaMultiAudioLoaderCallback;
	private static LuaCSFunction cachedLuaMultiTextureCallback;
	private static LuaCSFunction cachedLuaMultiSpriteCallback;
	private static LuaCSFunction cachedLuaMultiAnimCtrlCallback;
	private static LuaCSFunction cachedLuaButtonListener;
	private static LuaCSFunction cachedLuaButtonListenerParam;
	private static LuaCSFunction cachedLuaButtonListenerParam2;
	private static LuaCSFunction cachedLuaPointListener;
	private static LuaCSFunction cachedLuaPointListenerParam;
	private static LuaCSFunction cachedLuaDialogCallback;
	private static LuaCSFunction cachedUIBasePageUIPageCreator;
	private static LuaCSFunction cachedTableBaseTableParser;
	private static LuaCSFunction cachedTableBaseTableConverter;
	private static LuaCSFunction cachedLuaCoreEventCallback;
	private static LuaCSFunction cachedLuaLevelCallback;
	private static LuaCSFunction cachedSelreNoLuaRPCCallback;
	private static LuaCSFunction cachedLuaToggleListener;
	private static LuaCSFunction cachedLuaInputFieldListener;
	private static LuaCSFunction cachedTaskMgrTaskCreator;
	private static LuaCSFunction cachedLuaScrollValueChangeListener;
	/// <summary>
	/// Backs the Lua name UnityEngine_UI_LuaUpdateCellCallback; the field name leaves out the
	/// UnityEngine_UI_ prefix.
	/// </summary>
	private static LuaCSFunction cachedLuaUpdateCellCallback;
	private static LuaCSFunction cachedLuaBeginDragListener;
	private static LuaCSFunction cachedLuaEndDragListener;
	private static LuaCSFunction cachedLuaDragListener;
	private static LuaCSFunction cachedLuaDropdownListener;
	/// <summary>
	/// Backs the Lua name "New", which is bound to _CreateDelegateFactory rather than to a real
	/// constructor.
	/// </summary>
	private static LuaCSFunction cachedCreateDelegateFactory;
	private static LuaCSFunction cachedGetClassType;

	/// <summary>
	/// Unreachable from Lua, because the "New" entry never calls it.
	/// </summary>
	public DelegateFactoryWrap() {
	}

	/// <summary>
	/// Call with a live Lua state before scripts touch DelegateFactory. Each ?? expression creates
	/// its LuaCSFunction only while the cache field is still null. A second call, for instance with
	/// another Lua state, reuses the cached instances, so the number of live callback delegates
	/// stays at 31 however often Register runs.
	/// </summary>
	public static void Register(IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "DelegateFactory", new LuaMethod[]{new LuaMethod("Action_GameObject", cachedActionGameObject ?? (cachedActionGameObject = new LuaCSFunction(Action_GameObject)))
			, new LuaMethod("LuaGoLoaderCallback", cachedLuaGoLoaderCallback ?? (cachedLuaGoLoaderCallback = new LuaCSFunction(LuaGoLoaderCallback)))
			, new LuaMethod("LuaMultiGoLoaderCallback", cachedLuaMultiGoLoaderCallback ?? (cachedLuaMultiGoLoaderCallback = new LuaCSFunction(LuaMultiGoLoaderCallback)))
			, new LuaMethod("LuaAudioLoaderCallback", cachedLuaAudioLoaderCallback ?? (cachedLuaAudioLoaderCallback = new LuaCSFunction(LuaAudioLoaderCallback)))
			, new LuaMethod("LuaMultiAudioLoaderCallback", cachedLuaMultiAudioLoaderCallback ?? (cachedLuaMultiAudioLoaderCallback = new LuaCSFunction(LuaMultiAudioLoaderCallback)))
			, new LuaMethod("LuaMultiTextureCallback", cachedLuaMultiTextureCallback ?? (cachedLuaMultiTextureCallback = new LuaCSFunction(LuaMultiTextureCallback)))
			, new LuaMethod("LuaMultiSpriteCallback", cachedLuaMultiSpriteCallback ?? (cachedLuaMultiSpriteCallback = new LuaCSFunction(LuaMultiSpriteCallback)))
			, new LuaMethod("LuaMultiAnimCtrlCallback", cachedLuaMultiAnimCtrlCallback ?? (cachedLuaMultiAnimCtrlCallback = new LuaCSFunction(LuaMultiAnimCtrlCallback)))
			, new LuaMethod("LuaButtonListener", cachedLuaButtonListener ?? (cachedLuaButtonListener = new LuaCSFunction(LuaButtonListener)))
			, new LuaMethod("LuaButtonListenerParam", cachedLuaButtonListenerParam ?? (cachedLuaButtonListenerParam = new LuaCSFunction(LuaButtonListenerParam)))
			, new LuaMethod("LuaButtonListenerParam2", cachedLuaButtonListenerParam2 ?? (cachedLuaButtonListenerParam2 = new LuaCSFunction(LuaButtonListenerParam2)))
			, new LuaMethod("LuaPointListener", cachedLuaPointListener ?? (cachedLuaPointListener = new LuaCSFunction(LuaPointListener)))
			, new LuaMethod("LuaPointListenerParam", cachedLuaPointListenerParam ?? (cachedLuaPointListenerParam = new LuaCSFunction(LuaPointListenerParam)))
			, new LuaMethod("LuaDialogCallback", cachedLuaDialogCallback ?? (cachedLuaDialogCallback = new LuaCSFunction(LuaDialogCallback)))
			, new LuaMethod("UIBasePage_UIPageCreator", cachedUIBasePageUIPageCreator ?? (cachedUIBasePageUIPageCreator = new LuaCSFunction(UIBasePage_UIPageCreator)))
			, new LuaMethod("TableBase_TableParser", cachedTableBaseTableParser ?? (cachedTableBaseTableParser = new LuaCSFunction(TableBase_TableParser)))
			, new LuaMethod("TableBase_TableConverter", cachedTableBaseTableConverter ?? (cachedTableBaseTableConverter = new LuaCSFunction(TableBase_TableConverter)))
			, new LuaMethod("LuaCoreEventCallback", cachedLuaCoreEventCallback ?? (cachedLuaCoreEventCallback = new LuaCSFunction(LuaCoreEventCallback)))
			, new LuaMethod("LuaLevelCallback", cachedLuaLevelCallback ?? (cachedLuaLevelCallback = new LuaCSFunction(LuaLevelCallback)))
			, new LuaMethod("SelreNo_LuaRPCCallback", cachedSelreNoLuaRPCCallback ?? (cachedSelreNoLuaRPCCallback = new LuaCSFunction(SelreNo_LuaRPCCallback)))
			, new LuaMethod("LuaToggleListener", cachedLuaToggleListener ?? (cachedLuaToggleListener = new LuaCSFunction(LuaToggleListener)))
			, new LuaMethod("LuaInputFieldListener", cachedLuaInputFieldListener ?? (cachedLuaInputFieldListener = new LuaCSFunction(LuaInputFieldListener)))
			, new LuaMethod("TaskMgr_TaskCreator", cachedTaskMgrTaskCreator ?? (cachedTaskMgrTaskCreator = new LuaCSFunction(TaskMgr_TaskCreator)))
			, new LuaMethod("LuaScrollValueChangeListener", cachedLuaScrollValueChangeListener ?? (cachedLuaScrollValueChangeListener = new LuaCSFunction(LuaScrollValueChangeListener)))
			, new LuaMethod("UnityEngine_UI_LuaUpdateCellCallback", cachedLuaUpdateCellCallback ?? (cachedLuaUpdateCellCallback = new LuaCSFunction(UnityEngine_UI_LuaUpdateCellCallback)))
			, new LuaMethod("LuaBeginDragListener", cachedLuaBeginDragListener ?? (cachedLuaBeginDragListener = new LuaCSFunction(LuaBeginDragListener)))
			, new LuaMethod("LuaEndDragListener", cachedLuaEndDragListener ?? (cachedLuaEndDragListener = new LuaCSFunction(LuaEndDragListener)))
			, new LuaMethod("LuaDragListener", cachedLuaDragListener ?? (cachedLuaDragListener = new LuaCSFunction(LuaDragListener)))
			, new LuaMethod("LuaDropdownListener", cachedLuaDropdownListener ?? (cachedLuaDropdownListener = new LuaCSFunction(LuaDropdownListener)))
			, new LuaMethod("New", cachedCreateDelegateFactory ?? (cachedCreateDelegateFactory = new LuaCSFunction(_CreateDelegateFactory)))
			, new LuaMethod("GetClassType", cachedGetClassType ?? (cachedGetClassType = new LuaCSFunction(GetClassType)))
		});
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native code calls through a function pointer;
	/// ahead-of-time compiled runtimes need it to emit a native entry point for the method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateDelegateFactory(IntPtr L) {
		// luaL_error raises a Lua error carrying this message and does not return to the caller,
		// so Lua code calling DelegateFactory.New() gets an error instead of an object.
		LuaDLL.luaL_error(L, "DelegateFactory class does not have a constructor function");
		// Reached only if luaL_error were to return; it is there to satisfy the int return type.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L) {
		// Pushes the Type stored in classType, so Lua can identify DelegateFactory; the 1 returned
		// below is the count of values left on the Lua stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Action_GameObject(IntPtr L) {
		// Checks the argument count against 1, so a call that passes a second value, as in
		// DelegateFactory.Action_GameObject(fn, x), is rejected before any delegate is built.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua stack indices start at 1, so index 1 is the first argument passed from Lua.
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		// The concrete delegate type is chosen by DelegateFactory.Action_GameObject; here it is
		// only a System.Delegate, which is why one Push overload serves every wrapper below.
		System.Delegate obj = DelegateFactory.Action_GameObject(arg0);
		LuaScriptMgr.Push(L, obj);
		// A LuaCSFunction returns the number of results it pushed; here that is the single
		// delegate.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaGoLoaderCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaGoLoaderCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaMultiGoLoaderCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaMultiGoLoaderCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaAudioLoaderCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaAudioLoaderCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaMultiAudioLoaderCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaMultiAudioLoaderCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaMultiTextureCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaMultiTextureCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaMultiSpriteCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaMultiSpriteCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaMultiAnimCtrlCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaMultiAnimCtrlCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaButtonListener(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaButtonListener(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaButtonListenerParam(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaButtonListenerParam(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaButtonListenerParam2(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaButtonListenerParam2(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaPointListener(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaPointListener(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaPointListenerParam(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaPointListenerParam(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaDialogCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaDialogCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int UIBasePage_UIPageCreator(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.UIBasePage_UIPageCreator(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int TableBase_TableParser(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.TableBase_TableParser(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int TableBase_TableConverter(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.TableBase_TableConverter(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaCoreEventCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaCoreEventCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaLevelCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaLevelCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SelreNo_LuaRPCCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.SelreNo_LuaRPCCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaToggleListener(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaToggleListener(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaInputFieldListener(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaInputFieldListener(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int TaskMgr_TaskCreator(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.TaskMgr_TaskCreator(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaScrollValueChangeListener(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaScrollValueChangeListener(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int UnityEngine_UI_LuaUpdateCellCallback(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.UnityEngine_UI_LuaUpdateCellCallback(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaBeginDragListener(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaBeginDragListener(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaEndDragListener(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaEndDragListener(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaDragListener(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaDragListener(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaDropdownListener(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate obj = DelegateFactory.LuaDropdownListener(arg0);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	/// <summary>
	/// A static field initializer, so the runtime sets it before GetClassType first reads it, even
	/// though it is declared after the methods. typeof yields the one Type object for
	/// DelegateFactory, so GetClassType pushes that same object on every call.
	/// </summary>
	private static Type classType = typeof(DelegateFactory);
}
