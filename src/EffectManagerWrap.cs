/*
 * Exposes EffectManager to Lua. Register builds a table of named C# callbacks and a read-only
 * Instance field, then hands both to LuaScriptMgr.RegisterLib under the Lua name EffectManager.
 * Each callback follows the same path: it reads its values off the Lua stack, with slot 1 holding
 * the EffectManager receiver for instance methods. It converts those values to C# types, calls the
 * matching EffectManager member, pushes any result and returns how many values it pushed. Only New
 * and PlayEffect inspect the stack count themselves, and most other callbacks check a fixed
 * argument count first.
 */
using System;
using LuaInterface;

public class EffectManagerWrap
{
	/// <summary>
	/// Set once and pushed by GetClassType, so Lua receives the System.Type of EffectManager itself
	/// rather than an instance.
	/// </summary>
	static Type classType = typeof(EffectManager);
	
	/// <summary>
	/// Create the class and it's function table, and then register it to Lua.
	/// Function table is an array with MethodArr and FieldArr.
	/// MethodArr contains normal functions and operator overloading functions.
	/// FieldArr contains the getter and setter of the properties. 
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua code calls with a static callback below; New maps to
		// _CreateEffectManager, so Lua names need not match the C# method names.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Update", Update),
			new LuaMethod("Clear", Clear),
			new LuaMethod("PauseEffectOfOwnerFighter", PauseEffectOfOwnerFighter),
			new LuaMethod("ResumeEffectOfOwnerFighter", ResumeEffectOfOwnerFighter),
			new LuaMethod("RemoveEffectByOwnerID", RemoveEffectByOwnerID),
			new LuaMethod("RemoveOneEffectByOwnerID", RemoveOneEffectByOwnerID),
			new LuaMethod("RemoveOneEffectByTargetID", RemoveOneEffectByTargetID),
			new LuaMethod("RemoveEffectByOwnerFighter", RemoveEffectByOwnerFighter),
			new LuaMethod("CreateEffectGo", CreateEffectGo),
			new LuaMethod("PlayEffect", PlayEffect),
			new LuaMethod("RemoveEffectByID", RemoveEffectByID),
			new LuaMethod("RemoveAllEffect", RemoveAllEffect),
			new LuaMethod("RemoveEffectByInstanceID", RemoveEffectByInstanceID),
			new LuaMethod("PreloadCommonEffects", PreloadCommonEffects),
			new LuaMethod("PlayUnloadEffect", PlayUnloadEffect),
			new LuaMethod("HideEffectByInstanceId", HideEffectByInstanceId),
			new LuaMethod("UnHideEffectByInstanceId", UnHideEffectByInstanceId),
			new LuaMethod("OnFullScreenEffectStart", OnFullScreenEffectStart),
			new LuaMethod("OnFullScreenEffectEnd", OnFullScreenEffectEnd),
			new LuaMethod("New", _CreateEffectManager),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Instance gets a getter and a null setter, so Lua can read EffectManager.Instance but
		// this binding supplies no way to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		// One call ties the Lua name, the C# type and both local tables together; the callbacks
		// are reachable from Lua only through what is registered here.
		LuaScriptMgr.RegisterLib(L, "EffectManager", typeof(EffectManager), regs, fields, typeof(object));
	}
	
	/// <summary>
	/// MonoPInvokeCallback marks each static method as called from native Lua code through
	/// LuaCSFunction, which ahead-of-time compiled Mono targets need in order to produce native
	/// entry points for it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEffectManager(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts only an empty argument list: EffectManager.New() passes zero values, while
		// EffectManager:New() passes the library table as one value and falls into the error
		// branch.
		if (count == 0)
		{
			EffectManager obj = new EffectManager();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally; the return 0 only
			// completes the C# method.
			LuaDLL.luaL_error(L, "invalid arguments to method: EffectManager.New");
			return 0;
		}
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
		// Reads EffectManager.Instance at each access, so Lua sees whatever instance the property
		// holds at that moment rather than a value stored by the binding.
		LuaScriptMgr.PushObject(L, EffectManager.Instance);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		// Two values are required, the receiver in slot 1 and the step in slot 2; a dot call
		// without the receiver gives a count of one and fails this check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		// Lua numbers arrive as doubles and the cast narrows them to float before Update sees
		// them.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Update(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		obj.Clear();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseEffectOfOwnerFighter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		Fighter arg0 = (Fighter)LuaScriptMgr.GetNetObject(L, 2, typeof(Fighter));
		obj.PauseEffectOfOwnerFighter(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResumeEffectOfOwnerFighter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		Fighter arg0 = (Fighter)LuaScriptMgr.GetNetObject(L, 2, typeof(Fighter));
		obj.ResumeEffectOfOwnerFighter(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveEffectByOwnerID(IntPtr L)
	{
		// The three ID-based removal wrappers share this layout of receiver, Transform and integer
		// ID, and differ only in which EffectManager method they call.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		// The (int) cast truncates toward zero, so 7.9 becomes 7 and -1.5 becomes -1; a
		// non-integral ID from Lua is not rejected here.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RemoveEffectByOwnerID(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveOneEffectByOwnerID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RemoveOneEffectByOwnerID(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveOneEffectByTargetID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RemoveOneEffectByTargetID(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveEffectByOwnerFighter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		Fighter arg0 = (Fighter)LuaScriptMgr.GetNetObject(L, 2, typeof(Fighter));
		obj.RemoveEffectByOwnerFighter(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateEffectGo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject o = obj.CreateEffectGo(arg0);
		// The created GameObject is pushed back, and returning 1 tells Lua that one result is on
		// the stack.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayEffect(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both PlayEffect overloads take ten stack values (receiver plus nine arguments), so the
		// count cannot choose between them. CheckTypes tests all ten slots from slot 1, and the
		// Transform signature is tried first, so a call whose values pass both checks goes to it.
		if (count == 10 && LuaScriptMgr.CheckTypes(L, 1, typeof(EffectManager), typeof(int), typeof(UnityEngine.Transform), typeof(UnityEngine.Transform), typeof(UnityEngine.Transform), typeof(bool), typeof(bool), typeof(int), typeof(bool), typeof(string)))
		{
			EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
			// Once CheckTypes has matched, the raw lua_tonumber, lua_toboolean and GetLuaObject
			// readers are used instead of the checking getters used by the fixed-count wrappers.
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 3);
			UnityEngine.Transform arg2 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 4);
			UnityEngine.Transform arg3 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 5);
			System.Boolean arg4 = LuaDLL.lua_toboolean(L, 6);
			System.Boolean arg5 = LuaDLL.lua_toboolean(L, 7);
			System.Int32 arg6 = (int)LuaDLL.lua_tonumber(L, 8);
			System.Boolean arg7 = LuaDLL.lua_toboolean(L, 9);
			System.String arg8 = LuaScriptMgr.GetString(L, 10);
			int o = obj.PlayEffect(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			// Lua gets PlayEffect's int result as its single return value; the Fighter/Bullet
			// branch does the same.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 10 && LuaScriptMgr.CheckTypes(L, 1, typeof(EffectManager), typeof(int), typeof(Fighter), typeof(Fighter), typeof(Bullet), typeof(bool), typeof(bool), typeof(int), typeof(bool), typeof(string)))
		{
			// Same ten-slot layout, but slots 3 to 5 hold Fighter, Fighter and Bullet, which
			// selects the other PlayEffect overload at the call below.
			EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			Fighter arg1 = (Fighter)LuaScriptMgr.GetLuaObject(L, 3);
			Fighter arg2 = (Fighter)LuaScriptMgr.GetLuaObject(L, 4);
			Bullet arg3 = (Bullet)LuaScriptMgr.GetLuaObject(L, 5);
			System.Boolean arg4 = LuaDLL.lua_toboolean(L, 6);
			System.Boolean arg5 = LuaDLL.lua_toboolean(L, 7);
			System.Int32 arg6 = (int)LuaDLL.lua_tonumber(L, 8);
			System.Boolean arg7 = LuaDLL.lua_toboolean(L, 9);
			System.String arg8 = LuaScriptMgr.GetString(L, 10);
			int o = obj.PlayEffect(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Reached when the count is not ten or neither type list matches, for example a
			// nine-value call that leaves out the final string.
			LuaDLL.luaL_error(L, "invalid arguments to method: EffectManager.PlayEffect");
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveEffectByID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveEffectByID(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAllEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		obj.RemoveAllEffect();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveEffectByInstanceID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.RemoveEffectByInstanceID(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadCommonEffects(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		obj.PreloadCommonEffects();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayUnloadEffect(IntPtr L)
	{
		// Uses the same ten-slot layout as the Transform form of PlayEffect, but there is one
		// signature. It therefore validates by count and the checking getters instead of
		// CheckTypes, and pushes nothing back.
		LuaScriptMgr.CheckArgsCount(L, 10);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg2 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg3 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 5, typeof(UnityEngine.Transform));
		System.Boolean arg4 = LuaScriptMgr.GetBoolean(L, 6);
		System.Boolean arg5 = LuaScriptMgr.GetBoolean(L, 7);
		System.Int32 arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
		System.Boolean arg7 = LuaScriptMgr.GetBoolean(L, 9);
		System.String arg8 = LuaScriptMgr.GetLuaString(L, 10);
		obj.PlayUnloadEffect(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideEffectByInstanceId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Hide and UnHide are separate callbacks with identical two-slot layouts, so a script
		// pairs them by passing the same truncated integer ID to each.
		obj.HideEffectByInstanceId(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnHideEffectByInstanceId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.UnHideEffectByInstanceId(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFullScreenEffectStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		// Start and end take only the receiver, and this wrapper enforces no pairing between them;
		// any order of the two calls is left to the caller and to EffectManager.
		obj.OnFullScreenEffectStart();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFullScreenEffectEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EffectManager obj = (EffectManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "EffectManager");
		obj.OnFullScreenEffectEnd();
		return 0;
	}
}
