/*
 * Exposes EffectUtility to Lua through the same pattern: a method table, a read-only Instance
 * field, and callbacks that read the Lua stack, call EffectUtility and return how many results
 * they pushed. Lua cannot construct EffectUtility, because New always raises an error, so scripts
 * reach it through Instance. Dispose is the one static call and takes no receiver, while the other
 * methods expect the instance in slot 1.
 */
using System;
using LuaInterface;

public class EffectUtilityWrap
{
	static Type classType = typeof(EffectUtility);
	
	/// <summary>
	/// Create the class and it's function table, and then register it to Lua.
	/// Function table is an array with MethodArr and FieldArr.
	/// MethodArr contains normal functions and operator overloading functions.
	/// FieldArr contains the getter and setter of the properties. 
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("SetEffectSortingOrder", SetEffectSortingOrder),
			new LuaMethod("ShowEffectNewSync", ShowEffectNewSync),
			new LuaMethod("ShowEffectForDiffLayer", ShowEffectForDiffLayer),
			new LuaMethod("HideEffectByGameObject", HideEffectByGameObject),
			new LuaMethod("New", _CreateEffectUtility),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "EffectUtility", typeof(EffectUtility), regs, fields, typeof(object));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEffectUtility(IntPtr L)
	{
		// Raises a Lua error whatever is passed, so Instance is the only way this binding gives
		// Lua an EffectUtility.
		LuaDLL.luaL_error(L, "EffectUtility class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, EffectUtility.Instance);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Zero arguments are expected, so Lua must call EffectUtility.Dispose() with a dot; the
		// colon form passes the library table and fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		EffectUtility.Dispose();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEffectSortingOrder(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both overloads take four slots, so CheckTypes picks by slot 2: a GameObject is tried
		// before a Transform, and the two int slots are truncated toward zero when read.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(EffectUtility), typeof(UnityEngine.GameObject), typeof(int), typeof(int)))
		{
			EffectUtility obj = (EffectUtility)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectUtility");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			obj.SetEffectSortingOrder(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(EffectUtility), typeof(UnityEngine.Transform), typeof(int), typeof(int)))
		{
			EffectUtility obj = (EffectUtility)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectUtility");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			obj.SetEffectSortingOrder(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// Reached for any count other than four, or when slot 2 matches neither a GameObject
			// nor a Transform.
			LuaDLL.luaL_error(L, "invalid arguments to method: EffectUtility.SetEffectSortingOrder");
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowEffectNewSync(IntPtr L)
	{
		// Six slots: receiver, GameObject, UIEffectCfg read as a Unity object, string, int and
		// bool; the GameObject returned by ShowEffectNewSync is the single result.
		LuaScriptMgr.CheckArgsCount(L, 6);
		EffectUtility obj = (EffectUtility)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectUtility");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		UIEffectCfg arg1 = (UIEffectCfg)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIEffectCfg));
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		System.Boolean arg4 = LuaScriptMgr.GetBoolean(L, 6);
		UnityEngine.GameObject o = obj.ShowEffectNewSync(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowEffectForDiffLayer(IntPtr L)
	{
		// Same shape as ShowEffectNewSync without the UIEffectCfg slot, and it returns nothing to
		// Lua.
		LuaScriptMgr.CheckArgsCount(L, 5);
		EffectUtility obj = (EffectUtility)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectUtility");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.ShowEffectForDiffLayer(arg0, arg1, arg2, arg3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideEffectByGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EffectUtility obj = (EffectUtility)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectUtility");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.HideEffectByGameObject(arg0);
		return 0;
	}
}
