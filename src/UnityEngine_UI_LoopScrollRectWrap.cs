/*
 * Exposes the LoopScrollRect component to Lua scripts through LuaInterface. Register builds a
 * table of named method callbacks and a table of getter/setter pairs, then hands both to
 * LuaScriptMgr.RegisterLib with UIBehaviour as the parent type. Each callback reads its arguments
 * from the Lua stack, with the component at index 1, forwards the call, and returns how many
 * values it pushed. Property accessors find the component through GetIndexedObject, which raises a
 * Lua error when nothing resolves, while instance methods use GetUnityObjectSelf. A Lua function
 * passed as a cell callback is wrapped in a C# delegate that calls back into Lua.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_LoopScrollRectWrap
{
    /// <summary>
    /// GetClassType pushes this field; Register declares its own local with the same value instead
    /// of using it.
    /// </summary>
    private static System.Type classType = typeof(UnityEngine.UI.LoopScrollRect);

    public UnityEngine_UI_LoopScrollRectWrap()
    {
    }

    public static void Register(IntPtr L)
    {
        System.Type classType = typeof(UnityEngine.UI.LoopScrollRect);
        // Each entry maps a Lua-visible name to a static callback; "New" points at a callback that
        // only raises an error, and "__eq" is the Lua equality metamethod.
        LuaMethod[] regs = new LuaMethod[] { new LuaMethod("ForbidMove", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.ForbidMove)), new LuaMethod("ClearCells", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.ClearCells)), new LuaMethod("Reset", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.Reset)), new LuaMethod("DestroyCells", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.DestroyCells)), new LuaMethod("RefreshCells", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.RefreshCells)), new LuaMethod("MoveTo", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.MoveTo)), new LuaMethod("SetUpdateCellCallback", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.SetUpdateCellCallback)), new LuaMethod("New", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap._CreateUnityEngine_UI_LoopScrollRect)), new LuaMethod("GetClassType", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.GetClassType)), new LuaMethod("__eq", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.Lua_Eq)) };
        // Each entry pairs a getter, which reads the component at stack index 1, with a setter,
        // which takes the new value from stack index 3.
        LuaField[] fields = new LuaField[] { new LuaField("totalCount", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.get_totalCount), new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.set_totalCount)), new LuaField("Cell", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.get_Cell), new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.set_Cell)), new LuaField("normalizedPosition", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.get_normalizedPosition), new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.set_normalizedPosition)), new LuaField("horizontalNormalizedPosition", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.get_horizontalNormalizedPosition), new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.set_horizontalNormalizedPosition)), new LuaField("verticalNormalizedPosition", new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.get_verticalNormalizedPosition), new LuaCSFunction(UnityEngine_UI_LoopScrollRectWrap.set_verticalNormalizedPosition)) };
        LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.LoopScrollRect", classType, regs, fields, typeof(UnityEngine.EventSystems.UIBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateUnityEngine_UI_LoopScrollRect(IntPtr L)
    {
        // Lua code cannot create this component with New; luaL_error raises a Lua error and does
        // not return normally, so the return after it is not expected to run.
        LuaDLL.luaL_error(L, "UnityEngine.UI.LoopScrollRect class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        // Returns 1 because exactly one value, the System.Type of LoopScrollRect, was pushed.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Every property getter and setter calls this helper; memberName is used only in the error
    /// messages.
    /// </summary>
    private static UnityEngine.UI.LoopScrollRect GetIndexedObject(IntPtr L, string memberName)
    {
        UnityEngine.UI.LoopScrollRect loopScrollRect = (UnityEngine.UI.LoopScrollRect)LuaScriptMgr.GetLuaObject(L, 1);

        // The error text depends on what sits at index 1: a table is reported as an unknown
        // member, anything else as indexing a nil value.
        if (loopScrollRect == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + memberName);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + memberName + " on a nil value");
            }
        }

        // Null comes back only if luaL_error returned, which normal Lua error handling prevents.
        return loopScrollRect;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_totalCount(IntPtr L)
    {
        // Getters return 1 because each pushes exactly one value.
        LuaScriptMgr.Push(L, GetIndexedObject(L, "totalCount").totalCount);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Cell(IntPtr L)
    {
        // The cast to UnityEngine.Object selects the Push overload for Unity objects.
        LuaScriptMgr.Push(L, (UnityEngine.Object)GetIndexedObject(L, "Cell").Cell);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_normalizedPosition(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetIndexedObject(L, "normalizedPosition").normalizedPosition);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_horizontalNormalizedPosition(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetIndexedObject(L, "horizontalNormalizedPosition").horizontalNormalizedPosition);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_verticalNormalizedPosition(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetIndexedObject(L, "verticalNormalizedPosition").verticalNormalizedPosition);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_totalCount(IntPtr L)
    {
        // The int cast truncates the Lua number toward zero, so 12.9 becomes 12; setters return 0
        // because they push nothing.
        GetIndexedObject(L, "totalCount").totalCount = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Cell(IntPtr L)
    {
        // Index 3 is read as a Transform before it is assigned.
        GetIndexedObject(L, "Cell").Cell = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_normalizedPosition(IntPtr L)
    {
        // GetVector2 converts the Lua value at index 3 into a Vector2.
        GetIndexedObject(L, "normalizedPosition").normalizedPosition = LuaScriptMgr.GetVector2(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_horizontalNormalizedPosition(IntPtr L)
    {
        // The Lua number is narrowed to float, so it may lose precision.
        GetIndexedObject(L, "horizontalNormalizedPosition").horizontalNormalizedPosition = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_verticalNormalizedPosition(IntPtr L)
    {
        GetIndexedObject(L, "verticalNormalizedPosition").verticalNormalizedPosition = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ForbidMove(IntPtr L)
    {
        // Exactly one argument, the component itself, is accepted; GetUnityObjectSelf resolves it
        // from index 1.
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.UI.LoopScrollRect loopScrollRect = (UnityEngine.UI.LoopScrollRect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.LoopScrollRect");
        loopScrollRect.ForbidMove();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ClearCells(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.UI.LoopScrollRect loopScrollRect = (UnityEngine.UI.LoopScrollRect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.LoopScrollRect");
        loopScrollRect.ClearCells();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Reset(IntPtr L)
    {
        // Follows the same pattern as ForbidMove: only the component argument is accepted.
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.UI.LoopScrollRect loopScrollRect = (UnityEngine.UI.LoopScrollRect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.LoopScrollRect");
        loopScrollRect.Reset();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int DestroyCells(IntPtr L)
    {
        // The argument count chooses the overload: 1 calls DestroyCells(), 2 reads index 2 as a
        // boolean and calls DestroyCells(bool), and any other count raises a Lua error.
        int count = LuaDLL.lua_gettop(L);

        if (count == 1)
        {
            UnityEngine.UI.LoopScrollRect loopScrollRect = (UnityEngine.UI.LoopScrollRect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.LoopScrollRect");
            loopScrollRect.DestroyCells();
            return 0;
        }
        else if (count == 2)
        {
            UnityEngine.UI.LoopScrollRect loopScrollRect = (UnityEngine.UI.LoopScrollRect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.LoopScrollRect");
            bool isDestroyLuaCallback = LuaScriptMgr.GetBoolean(L, 2);
            loopScrollRect.DestroyCells(isDestroyLuaCallback);
            return 0;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.UI.LoopScrollRect.DestroyCells");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int RefreshCells(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.UI.LoopScrollRect loopScrollRect = (UnityEngine.UI.LoopScrollRect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.LoopScrollRect");
        loopScrollRect.RefreshCells();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int MoveTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.UI.LoopScrollRect loopScrollRect = (UnityEngine.UI.LoopScrollRect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.LoopScrollRect");
        // The index is truncated toward zero, so a Lua value of 3.7 moves to 3.
        int idx = (int)LuaScriptMgr.GetNumber(L, 2);
        loopScrollRect.MoveTo(idx);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetUpdateCellCallback(IntPtr L)
    {
        // Expects the component, a Lua table, and either a Lua function or a delegate object.
        LuaScriptMgr.CheckArgsCount(L, 3);
        UnityEngine.UI.LoopScrollRect loopScrollRect = (UnityEngine.UI.LoopScrollRect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.LoopScrollRect");
        LuaTable param0 = LuaScriptMgr.GetLuaTable(L, 2);
        UnityEngine.UI.LuaUpdateCellCallback param1 = null;
        LuaTypes types = LuaDLL.lua_type(L, 3);

        // A value at index 3 that is not a Lua function is read as an existing
        // LuaUpdateCellCallback object.
        if (types != LuaTypes.LUA_TFUNCTION)
        {
            param1 = (UnityEngine.UI.LuaUpdateCellCallback)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.UI.LuaUpdateCellCallback));
        }
        else
        {
            // A Lua function is wrapped in a delegate that captures func and L, so every later
            // invocation pushes its arguments onto that same Lua state.
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
            param1 = (LuaTable param, UnityEngine.GameObject cell, int globalIdx) =>
            {
                // BeginPCall returns the stack top passed to PCall and EndPCall; the three pushes
                // must come between BeginPCall and PCall to match the argument count of 3.
                int oldTop = func.BeginPCall();
                LuaScriptMgr.Push(L, param);
                LuaScriptMgr.Push(L, (UnityEngine.Object)cell);
                LuaScriptMgr.Push(L, globalIdx);
                func.PCall(oldTop, 3);
                func.EndPCall(oldTop);
            };
        }

        // The table and the callback are passed together to the component.
        loopScrollRect.SetUpdateCellCallback(param0, param1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The 'as' casts turn any non-Unity value into null, and the comparison uses Unity's
        // overloaded == for UnityEngine.Object.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = left == right;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
