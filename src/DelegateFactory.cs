/*
 * Turns a Lua function into one concrete C# delegate type per method. Each method wraps the
 * function in a lambda with that delegate's signature and returns it typed only as Delegate, so
 * the caller must cast it back to the concrete type before invoking or subscribing it. Each method
 * name matches its delegate type, and a dot in a nested type name is written as an underscore
 * (UIBasePage.UIPageCreator becomes UIBasePage_UIPageCreator). The lambdas hold no state beyond
 * the captured function.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Builds the typed C# delegates that scripts hand to C# (button listeners, loader callbacks, table
/// parsers...) from a Lua function: each call of the delegate calls the function with the same arguments,
/// in order, and a delegate that returns a value returns the function's first result.
/// </summary>
public static class DelegateFactory
{
	/// <summary>
	/// The lambda captures func, so the Lua function stays reachable for as long as the returned
	/// delegate does. Each call forwards its argument unchanged and discards what Call returns,
	/// because Action&lt;GameObject&gt; returns nothing.
	/// </summary>
	public static Delegate Action_GameObject(LuaFunction func) { return (Action<GameObject>)(go => func.Call(go)); }
	/// <summary>
	/// This callback and the other two-argument void callbacks below pass self before the payload,
	/// which fixes the parameter order the Lua function must declare.
	/// </summary>
	public static Delegate LuaGoLoaderCallback(LuaFunction func) { return (LuaGoLoaderCallback)((self, param) => func.Call(self, param)); }
	public static Delegate LuaMultiGoLoaderCallback(LuaFunction func) { return (LuaMultiGoLoaderCallback)((self, param) => func.Call(self, param)); }
	public static Delegate LuaAudioLoaderCallback(LuaFunction func) { return (LuaAudioLoaderCallback)((self, param) => func.Call(self, param)); }
	public static Delegate LuaMultiAudioLoaderCallback(LuaFunction func) { return (LuaMultiAudioLoaderCallback)((self, param) => func.Call(self, param)); }
	public static Delegate LuaMultiTextureCallback(LuaFunction func) { return (LuaMultiTextureCallback)((self, param) => func.Call(self, param)); }
	public static Delegate LuaMultiSpriteCallback(LuaFunction func) { return (LuaMultiSpriteCallback)((self, param) => func.Call(self, param)); }
	public static Delegate LuaMultiAnimCtrlCallback(LuaFunction func) { return (LuaMultiAnimCtrlCallback)((self, param) => func.Call(self, param)); }
	/// <summary>
	/// Single-argument listeners hand over only self, so the Lua function receives just that one
	/// argument.
	/// </summary>
	public static Delegate LuaButtonListener(LuaFunction func) { return (LuaButtonListener)(self => func.Call(self)); }
	public static Delegate LuaButtonListenerParam(LuaFunction func) { return (LuaButtonListenerParam)((self, btn) => func.Call(self, btn)); }
	public static Delegate LuaButtonListenerParam2(LuaFunction func) { return (LuaButtonListenerParam2)((self, btn, param) => func.Call(self, btn, param)); }
	public static Delegate LuaPointListener(LuaFunction func) { return (LuaPointListener)(self => func.Call(self)); }
	public static Delegate LuaPointListenerParam(LuaFunction func) { return (LuaPointListenerParam)((self, go) => func.Call(self, go)); }
	public static Delegate LuaDialogCallback(LuaFunction func) { return (LuaDialogCallback)((self, btn) => func.Call(self, btn)); }
	/// <summary>
	/// Value-returning delegates read element 0 of the array that Call returns and cast it, so only
	/// the Lua function's first result counts. If that result has another type, the cast throws
	/// InvalidCastException when the delegate is invoked, not when it is built.
	/// </summary>
	public static Delegate UIBasePage_UIPageCreator(LuaFunction func) { return (UIBasePage.UIPageCreator)(() => (UIBasePage)func.Call()[0]); }
	/// <summary>
	/// The stream goes to the Lua function as it is, and the first result must already be a
	/// Dictionary&lt;int, TableBase&gt; for the cast to succeed.
	/// </summary>
	public static Delegate TableBase_TableParser(LuaFunction func) { return (TableBase.TableParser)(stream => (Dictionary<int, TableBase>)func.Call(stream)[0]); }
	public static Delegate TableBase_TableConverter(LuaFunction func) { return (TableBase.TableConverter)(data => (Dictionary<int, TableBase>)func.Call(data)[0]); }
	public static Delegate LuaCoreEventCallback(LuaFunction func) { return (LuaCoreEventCallback)((self, evt) => func.Call(self, evt)); }
	public static Delegate LuaLevelCallback(LuaFunction func) { return (LuaLevelCallback)(self => func.Call(self)); }
	public static Delegate SelreNo_LuaRPCCallback(LuaFunction func) { return (SelreNo.LuaRPCCallback)((self, response) => func.Call(self, response)); }
	public static Delegate LuaToggleListener(LuaFunction func) { return (LuaToggleListener)((self, b) => func.Call(self, b)); }
	public static Delegate LuaInputFieldListener(LuaFunction func) { return (LuaInputFieldListener)((self, content) => func.Call(self, content)); }
	/// <summary>
	/// Both creator arguments reach the Lua function in the order a, b, and the first result must
	/// be a TaskItem.
	/// </summary>
	public static Delegate TaskMgr_TaskCreator(LuaFunction func) { return (TaskMgr.TaskCreator)((a, b) => (TaskItem)func.Call(a, b)[0]); }
	public static Delegate LuaScrollValueChangeListener(LuaFunction func) { return (LuaScrollValueChangeListener)((self, value) => func.Call(self, value)); }
	/// <summary>
	/// Three arguments are forwarded in the order self, cell, index.
	/// </summary>
	public static Delegate UnityEngine_UI_LuaUpdateCellCallback(LuaFunction func) { return (UnityEngine.UI.LuaUpdateCellCallback)((self, cell, index) => func.Call(self, cell, index)); }
	public static Delegate LuaBeginDragListener(LuaFunction func) { return (LuaBeginDragListener)((self, pos) => func.Call(self, pos)); }
	public static Delegate LuaEndDragListener(LuaFunction func) { return (LuaEndDragListener)((self, pos) => func.Call(self, pos)); }
	public static Delegate LuaDragListener(LuaFunction func) { return (LuaDragListener)((self, pos) => func.Call(self, pos)); }
	public static Delegate LuaDropdownListener(LuaFunction func) { return (LuaDropdownListener)((self, i) => func.Call(self, i)); }
}
