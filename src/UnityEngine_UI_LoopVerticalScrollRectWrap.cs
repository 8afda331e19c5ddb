/*
 * Registers the LoopVerticalScrollRect component for Lua with only New, GetClassType and __eq and
 * no fields of its own. It names LoopScrollRect as the parent type in RegisterLib.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_LoopVerticalScrollRectWrap {
    private static System.Type classType = typeof(UnityEngine.UI.LoopVerticalScrollRect);

    public UnityEngine_UI_LoopVerticalScrollRectWrap() {
    }

    public static void Register(IntPtr L) {
        System.Type classType = typeof(UnityEngine.UI.LoopVerticalScrollRect);
        LuaMethod[] regs = new LuaMethod[] { new LuaMethod("New", new LuaCSFunction(UnityEngine_UI_LoopVerticalScrollRectWrap._CreateUnityEngine_UI_LoopVerticalScrollRect)), new LuaMethod("GetClassType", new LuaCSFunction(UnityEngine_UI_LoopVerticalScrollRectWrap.GetClassType)), new LuaMethod("__eq", new LuaCSFunction(UnityEngine_UI_LoopVerticalScrollRectWrap.Lua_Eq)) };
        // The empty array means no fields are registered for this class itself.
        LuaField[] fields = new LuaField[0];
        LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.LoopVerticalScrollRect", classType, regs, fields, typeof(UnityEngine.UI.LoopScrollRect));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateUnityEngine_UI_LoopVerticalScrollRect(IntPtr L) {
        // As with the base wrapper, New only raises a Lua error.
        LuaDLL.luaL_error(L, "UnityEngine.UI.LoopVerticalScrollRect class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L) {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Unity's overloaded == is used here, so two values that are not Unity objects both become
        // null and compare equal.
        bool o = left == right;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
