/// <summary>
/// Exposes the C# Effect type to Lua scripts as a library named "Effect" through LuaScriptMgr.
/// Register runs once per Lua state and binds each Lua name to one static callback here. Every
/// callback follows the same pattern: it reads its arguments from the Lua stack (the effect itself
/// at index 1 when one is needed), calls the matching Effect member, pushes any result, and returns
/// how many values it pushed. Property reads go through the get_ callbacks. Methods called with
/// colon syntax (effect:Play(...)) receive the effect as their first stack slot. ClearTrail and New
/// need no existing effect.
/// </summary>
public class EffectWrap
{
	public static void Register(System.IntPtr L)
	{
		// The array length must match the number of slots filled below; "New" is mapped to
		// _CreateEffect, so Lua constructs with Effect.New(data) rather than calling a constructor
		// directly.
		LuaMethod[] methods = new LuaMethod[10];
		methods[0] = new LuaMethod("ClearTrail", new LuaInterface.LuaCSFunction(EffectWrap.ClearTrail));
		methods[1] = new LuaMethod("Play", new LuaInterface.LuaCSFunction(EffectWrap.Play));
		methods[2] = new LuaMethod("Pause", new LuaInterface.LuaCSFunction(EffectWrap.Pause));
		methods[3] = new LuaMethod("ResumeFromPause", new LuaInterface.LuaCSFunction(EffectWrap.ResumeFromPause));
		methods[4] = new LuaMethod("Update", new LuaInterface.LuaCSFunction(EffectWrap.Update));
		methods[5] = new LuaMethod("Dispose", new LuaInterface.LuaCSFunction(EffectWrap.Dispose));
		methods[6] = new LuaMethod("Hide", new LuaInterface.LuaCSFunction(EffectWrap.Hide));
		methods[7] = new LuaMethod("UnHide", new LuaInterface.LuaCSFunction(EffectWrap.UnHide));
		methods[8] = new LuaMethod("New", new LuaInterface.LuaCSFunction(EffectWrap._CreateEffect));
		methods[9] = new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(EffectWrap.GetClassType));
		// Each field passes null as its second delegate, so only a getter is bound and these
		// fourteen members are read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("InstanceID", new LuaInterface.LuaCSFunction(EffectWrap.get_InstanceID), null),
			new LuaField("EffectID", new LuaInterface.LuaCSFunction(EffectWrap.get_EffectID), null),
			new LuaField("MaxLifeTime", new LuaInterface.LuaCSFunction(EffectWrap.get_MaxLifeTime), null),
			new LuaField("Valid", new LuaInterface.LuaCSFunction(EffectWrap.get_Valid), null),
			new LuaField("FollowType", new LuaInterface.LuaCSFunction(EffectWrap.get_FollowType), null),
			new LuaField("TargetType", new LuaInterface.LuaCSFunction(EffectWrap.get_TargetType), null),
			new LuaField("EffectGo", new LuaInterface.LuaCSFunction(EffectWrap.get_EffectGo), null),
			new LuaField("IsPaused", new LuaInterface.LuaCSFunction(EffectWrap.get_IsPaused), null),
			new LuaField("IsDisposed", new LuaInterface.LuaCSFunction(EffectWrap.get_IsDisposed), null),
			new LuaField("OwnerTransform", new LuaInterface.LuaCSFunction(EffectWrap.get_OwnerTransform), null),
			new LuaField("TargetTransform", new LuaInterface.LuaCSFunction(EffectWrap.get_TargetTransform), null),
			new LuaField("RunningOption", new LuaInterface.LuaCSFunction(EffectWrap.get_RunningOption), null),
			new LuaField("OwnerFighter", new LuaInterface.LuaCSFunction(EffectWrap.get_OwnerFighter), null),
			new LuaField("TargetFighter", new LuaInterface.LuaCSFunction(EffectWrap.get_TargetFighter), null)
		};
		// Binds the methods and fields under the global name "Effect" for the C# type Effect, with
		// object as its base type, so no other wrapped class is inherited.
		LuaScriptMgr.RegisterLib(L, "Effect", typeof(Effect), methods, fields, typeof(object));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateEffect(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack, and exactly one is accepted;
		// Effect.New() or Effect.New(a, b) both fall through to the error.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		Effect o;
		if (count == 1)
		{
			// GetNetObject converts stack slot 1 to the C# EffectData expected by the Effect
			// constructor.
			EffectData effectData = (EffectData)LuaScriptMgr.GetNetObject(L, 1, typeof(EffectData));
			o = new Effect(effectData);
			LuaScriptMgr.PushObject(L, o);
			// Returning 1 tells Lua that one value, the new effect just pushed, is the call's
			// result.
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Effect.New");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached System.Type from classType, so Lua code can obtain typeof(Effect) for
		// reflection-style calls.
		LuaScriptMgr.Push(L, EffectWrap.classType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_InstanceID(System.IntPtr L)
	{
		// Index 1 holds the object being indexed; GetLuaObject maps it back to its C# instance.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast means a non-null object of another C# type throws InvalidCastException
		// here, before the null check runs.
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			// The two messages separate a Lua table that simply lacks this member from any other
			// value, such as nil, being indexed.
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name InstanceID");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index InstanceID on a nil value");
			}
		}
		// The property value is read on every access rather than cached, so Lua always sees the
		// effect's current state.
		LuaScriptMgr.Push(L, effect.InstanceID);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EffectID(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EffectID");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EffectID on a nil value");
			}
		}
		LuaScriptMgr.Push(L, effect.EffectID);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MaxLifeTime(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MaxLifeTime");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MaxLifeTime on a nil value");
			}
		}
		LuaScriptMgr.Push(L, effect.MaxLifeTime);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Valid(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Valid");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Valid on a nil value");
			}
		}
		// Valid is read through the same null check as the other getters, so asking a nil effect
		// whether it is valid raises a Lua error instead of returning false.
		LuaScriptMgr.Push(L, effect.Valid);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_FollowType(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name FollowType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index FollowType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, effect.FollowType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TargetType(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name TargetType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index TargetType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, effect.TargetType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EffectGo(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EffectGo");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EffectGo on a nil value");
			}
		}
		LuaScriptMgr.Push(L, effect.EffectGo);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsPaused(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsPaused");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsPaused on a nil value");
			}
		}
		LuaScriptMgr.Push(L, effect.IsPaused);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsDisposed(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsDisposed");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsDisposed on a nil value");
			}
		}
		// IsDisposed only reads the flag; disposal itself goes through the Dispose callback.
		LuaScriptMgr.Push(L, effect.IsDisposed);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OwnerTransform(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name OwnerTransform");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index OwnerTransform on a nil value");
			}
		}
		LuaScriptMgr.Push(L, effect.OwnerTransform);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TargetTransform(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name TargetTransform");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index TargetTransform on a nil value");
			}
		}
		LuaScriptMgr.Push(L, effect.TargetTransform);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RunningOption(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name RunningOption");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index RunningOption on a nil value");
			}
		}
		LuaScriptMgr.Push(L, effect.RunningOption);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OwnerFighter(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name OwnerFighter");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index OwnerFighter on a nil value");
			}
		}
		// OwnerFighter goes through PushObject rather than a typed Push overload, so it reaches
		// Lua as a general wrapped object.
		LuaScriptMgr.PushObject(L, effect.OwnerFighter);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TargetFighter(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		Effect effect = (Effect)luaObject;
		if (effect == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name TargetFighter");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index TargetFighter on a nil value");
			}
		}
		// Like OwnerFighter, the target fighter is pushed as a general wrapped object.
		LuaScriptMgr.PushObject(L, effect.TargetFighter);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearTrail(System.IntPtr L)
	{
		// ClearTrail is static on Effect, so its single argument is a GameObject and not an effect
		// instance.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Effect.ClearTrail(go);
		// Returning 0 means the Lua call yields no values.
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Play(System.IntPtr L)
	{
		// Nine slots are checked: the effect at index 1 plus the eight Play parameters, which are
		// read from indices 2 to 9 in the same order they are passed to Effect.Play.
		LuaScriptMgr.CheckArgsCount(L, 9);
		// GetNetObjectSelf takes the colon-call receiver; the "Effect" string names the expected
		// type for its error reporting.
		Effect effect = (Effect)LuaScriptMgr.GetNetObjectSelf(L, 1, "Effect");
		UnityEngine.Transform ownerTran = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		UnityEngine.Transform targetTran = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		UnityEngine.Transform canvasTran = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Transform));
		bool isSynDelete = LuaScriptMgr.GetBoolean(L, 5);
		bool isLookAtTarget = LuaScriptMgr.GetBoolean(L, 6);
		// Lua numbers arrive as doubles and the int cast truncates toward zero, so 2.9 becomes 2
		// and -1.5 becomes -1.
		int runningDirType = (int)LuaScriptMgr.GetNumber(L, 7);
		bool hasRunningDestroy = LuaScriptMgr.GetBoolean(L, 8);
		// bindPath is the last argument, so a Lua caller must pass all eight values in order even
		// when trailing ones are unused.
		string bindPath = LuaScriptMgr.GetLuaString(L, 9);
		effect.Play(ownerTran, targetTran, canvasTran, isSynDelete, isLookAtTarget, runningDirType, hasRunningDestroy, bindPath);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Pause(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Effect effect = (Effect)LuaScriptMgr.GetNetObjectSelf(L, 1, "Effect");
		effect.Pause();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResumeFromPause(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Effect effect = (Effect)LuaScriptMgr.GetNetObjectSelf(L, 1, "Effect");
		effect.ResumeFromPause();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Update(System.IntPtr L)
	{
		// Update expects the effect plus one number; a Lua loop calls effect:Update(dt) to advance
		// it.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Effect effect = (Effect)LuaScriptMgr.GetNetObjectSelf(L, 1, "Effect");
		// The double from Lua is narrowed to float, matching the parameter type of Effect.Update.
		float deltaTime = (float)LuaScriptMgr.GetNumber(L, 2);
		effect.Update(deltaTime);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Dispose is reached only through the colon-call receiver, like Pause, ResumeFromPause,
		// Hide and UnHide.
		Effect effect = (Effect)LuaScriptMgr.GetNetObjectSelf(L, 1, "Effect");
		effect.Dispose();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Hide(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Effect effect = (Effect)LuaScriptMgr.GetNetObjectSelf(L, 1, "Effect");
		effect.Hide();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UnHide(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Effect effect = (Effect)LuaScriptMgr.GetNetObjectSelf(L, 1, "Effect");
		effect.UnHide();
		return 0;
	}
	/// <summary>
	/// Cached once per AppDomain and returned by GetClassType, so no reflection lookup happens per
	/// call.
	/// </summary>
	private static System.Type classType = typeof(Effect);
}
