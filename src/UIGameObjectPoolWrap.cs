/*
 * Binds the static API of UIGameObjectPool to Lua as the global UIGameObjectPool. Every member
 * wrapped here is static, so no callback reads a receiver. Methods take their arguments from slot
 * 1 upward, field getters push the current static value, and setters take the assigned value from
 * slot 3. The Fetch calls return a GameObject to Lua and the Garbage calls take one back,
 * alongside Clear and Dispose. The hero-show fields and the two Set methods change shared static
 * state that every caller sees. New only raises an error.
 */
using System;
using LuaInterface;

public class UIGameObjectPoolWrap {
	static LuaMethod[] regs = new LuaMethod[] {
		new LuaMethod("FetchPlayerName", FetchPlayerName),
		new LuaMethod("GarbagePlayerName", GarbagePlayerName),
		new LuaMethod("FetchGameObject", FetchGameObject),
		new LuaMethod("GarbageGameObject", GarbageGameObject),
		new LuaMethod("Clear", Clear),
		new LuaMethod("Dispose", Dispose),
		new LuaMethod("SetPlatFormMaterial", SetPlatFormMaterial),
		new LuaMethod("SetHeroShowType", SetHeroShowType),
		
		new LuaMethod("New", _CreateUIGameObjectPool),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// A null getter makes a field write-only from Lua (EnableHeroShowShadow,
	/// HeroShowSceneSettingState), and a null setter makes it read-only (HeroShadow, HeroShowCam);
	/// the other fields can be both read and written.
	/// </summary>
	static LuaField[] fields = new LuaField[] {
		new LuaField("s_HeroShowPlatform", get_s_HeroShowPlatform, set_s_HeroShowPlatform),
		new LuaField("s_HeroShowPlatSize", get_s_HeroShowPlatSize, set_s_HeroShowPlatSize),
		new LuaField("HeroShow", get_HeroShow, set_HeroShow),	
		new LuaField("EnableHeroShowShadow", null, set_EnableHeroShowShadow),
		new LuaField("HeroShadow", get_HeroShadow, null),
		new LuaField("HeroShowCam", get_HeroShowCam, null),
		new LuaField("CamDepth", get_CamDepth, set_CamDepth),	
		new LuaField("HeroShowSceneSettingState", null, set_HeroShowSceneSettingState),
		new LuaField("VisibleHeroShow", get_VisibleHeroShow, set_VisibleHeroShow),
	};

	static Type classType = typeof(UIGameObjectPool);

	public static void Register(IntPtr L) {
		// Passes null as the final type argument, where UIEffectCfgWrap passes MonoBehaviour.
		LuaScriptMgr.RegisterLib(L, "UIGameObjectPool", typeof(UIGameObjectPool), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIGameObjectPool(IntPtr L) {
		LuaDLL.luaL_error(L, "UIGameObjectPool class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_s_HeroShowPlatform(IntPtr L) {
		// Getters ignore their stack arguments because they read static members, and each reports
		// one pushed value.
		LuaScriptMgr.Push(L, UIGameObjectPool.s_HeroShowPlatform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_s_HeroShowPlatSize(IntPtr L) {
		LuaScriptMgr.Push(L, UIGameObjectPool.s_HeroShowPlatSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroShow(IntPtr L) {
		LuaScriptMgr.Push(L, UIGameObjectPool.HeroShow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroShadow(IntPtr L) {
		LuaScriptMgr.Push(L, UIGameObjectPool.HeroShadow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroShowCam(IntPtr L) {
		LuaScriptMgr.Push(L, UIGameObjectPool.HeroShowCam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CamDepth(IntPtr L) {
		LuaScriptMgr.Push(L, UIGameObjectPool.CamDepth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VisibleHeroShow(IntPtr L) {
		LuaScriptMgr.Push(L, UIGameObjectPool.VisibleHeroShow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_s_HeroShowPlatform(IntPtr L) {
		// The assigned value sits in slot 3. Writing it replaces the single static value seen by
		// every Lua script and by C# code.
		UIGameObjectPool.s_HeroShowPlatform = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_s_HeroShowPlatSize(IntPtr L) {
		// Lua numbers arrive as double and are narrowed to float here, so a value such as 0.1 is
		// stored as the nearest float.
		UIGameObjectPool.s_HeroShowPlatSize = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroShow(IntPtr L) {
		UIGameObjectPool.HeroShow = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnableHeroShowShadow(IntPtr L) {
		// Scripts can switch this flag, but the field has no Lua getter, so they cannot read it
		// back.
		UIGameObjectPool.EnableHeroShowShadow = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CamDepth(IntPtr L) {
		UIGameObjectPool.CamDepth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroShowSceneSettingState(IntPtr L) {
		UIGameObjectPool.HeroShowSceneSettingState = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VisibleHeroShow(IntPtr L) {
		UIGameObjectPool.VisibleHeroShow = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FetchPlayerName(IntPtr L)
    {
        // Exactly zero arguments are required, so a call with Lua's colon syntax, which adds a
        // receiver, fails the count check.
        LuaScriptMgr.CheckArgsCount(L, 0);
        UnityEngine.GameObject o = UIGameObjectPool.FetchPlayerName();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GarbagePlayerName(IntPtr L)
    {
        // Takes exactly one GameObject back into the named pool and pushes nothing.
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        UIGameObjectPool.GarbagePlayerName(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FetchGameObject(IntPtr L)
    {
        // Picks the overload by argument count. One argument calls the single-parameter
        // FetchGameObject, and two also pass a parent Transform. Any other count raises a Lua
        // error.
        int count = LuaDLL.lua_gettop(L);

        if (count == 1)
        {
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
            UnityEngine.GameObject o = UIGameObjectPool.FetchGameObject(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2)
        {
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
            UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
            UnityEngine.GameObject o = UIGameObjectPool.FetchGameObject(arg0, arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: UIGameObjectPool.FetchGameObject");
        }
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GarbageGameObject(IntPtr L)
    {
        // Exactly two GameObjects are passed straight through in stack order, and nothing comes
        // back to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
        UIGameObjectPool.GarbageGameObject(arg0,arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Clear(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        UIGameObjectPool.Clear();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Dispose(IntPtr L)
    {
        // Like Clear, it takes no arguments and pushes nothing; all of its effect on the pool
        // happens inside UIGameObjectPool.
        LuaScriptMgr.CheckArgsCount(L, 0);
        UIGameObjectPool.Dispose();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetPlatFormMaterial(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        UIGameObjectPool.SetPlatFormMaterial(arg0);
        return 0;
    }
	      
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetHeroShowType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        // The Lua number is truncated before SetHeroShowType receives it with the string from slot
        // 1, so 3.9 becomes 3.
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        UIGameObjectPool.SetHeroShowType(arg0, arg1);
        return 0;
    }
}
