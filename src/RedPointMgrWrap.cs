/*
 * Exposes RedPointMgr to Lua scripts through LuaInterface. Register collects static callbacks and
 * one read-only field and installs them as a library named "RedPointMgr". Each callback reads its
 * arguments from the Lua stack by position, with the instance at position 1 for instance methods.
 * It converts those arguments, calls the matching RedPointMgr member and returns how many values
 * it pushed back. AddRedPoint and CheckRedPointStatus pick an overload from the argument count;
 * the other callbacks first demand an exact count.
 */
using System;
using UnityEngine;
using LuaInterface;

public class RedPointMgrWrap
{
    public static void Register(IntPtr L)
    {
        // The strings here are the names Lua scripts call, so renaming one breaks every script
        // that uses it. "New" maps to a callback that only raises an error.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Dispose", Dispose),
            new LuaMethod("CleanData", CleanData),
            new LuaMethod("RegisterRedPoints", RegisterRedPoints),
            new LuaMethod("AddRedPoint", AddRedPoint),
            new LuaMethod("AddRedPointByTwoHost", AddRedPointByTwoHost),
            new LuaMethod("AddRedPointByState", AddRedPointByState),
            new LuaMethod("AddWorldRedPoint", AddWorldRedPoint),
            new LuaMethod("AddMainCityBuildingRedPoint", AddMainCityBuildingRedPoint),
            new LuaMethod("CheckRedPointStatus", CheckRedPointStatus),
            new LuaMethod("ReSetRedPointStatus", ReSetRedPointStatus),
            new LuaMethod("SetResStateRef", SetResStateRef),
            new LuaMethod("GetRedPointPositon", GetRedPointPositon),
            new LuaMethod("New", _CreateRedPointMgr),
            new LuaMethod("GetClassType", GetClassType),
        };

        // The setter slot is null, so scripts can read Instance but cannot assign it.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        // RedPointMgr is registered with object as its base type, so scripts get no inherited
        // members beyond those of object.
        LuaScriptMgr.RegisterLib(L, "RedPointMgr", typeof(RedPointMgr), regs, fields, typeof(object));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateRedPointMgr(IntPtr L)
    {
        // Scripts cannot construct RedPointMgr and must reach it through the Instance field
        // instead.
        LuaDLL.luaL_error(L, "RedPointMgr class does not have a constructor function");
        return 0;
    }

    /// <summary>
    /// Cached once so that GetClassType pushes the same Type object on every call.
    /// </summary>
    static Type classType = typeof(RedPointMgr);

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        // The getter runs on every read, so scripts always receive whatever RedPointMgr.Instance
        // holds at that moment.
        LuaScriptMgr.PushObject(L, RedPointMgr.Instance);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Dispose(IntPtr L)
    {
        // Dispose is static and expects an empty stack, so Lua must call it with a dot,
        // RedPointMgr.Dispose(). Colon syntax would push the instance, giving a count of 1 and
        // failing this check.
        LuaScriptMgr.CheckArgsCount(L, 0);
        RedPointMgr.Dispose();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CleanData(IntPtr L)
    {
        // The single argument is the instance itself, so Lua must use colon syntax,
        // obj:CleanData().
        LuaScriptMgr.CheckArgsCount(L, 1);
        RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
        obj.CleanData();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RegisterRedPoints(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
        obj.RegisterRedPoints();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int AddRedPoint(IntPtr L)
    {
        // lua_gettop counts every argument on the stack, including the instance passed by colon
        // syntax, and that count alone selects the overload below.
        int count = LuaDLL.lua_gettop(L);

        // Example: obj:AddRedPoint(go, 1) puts self, go and 1 on the stack, giving a count of 3,
        // so this two-parameter overload runs.
        if (count == 3)
        {
            RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
            GameObject parentObj = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
            // Lua numbers arrive as double, and the int cast truncates toward zero, so 2.7 becomes
            // 2 and -2.7 becomes -2.
            int status = (int)LuaScriptMgr.GetNumber(L, 3);
            obj.AddRedPoint(parentObj, status);
            return 0;
        }
        else if (count == 4)
        {
            RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
            GameObject parentObj = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
            // The extra RectTransform argument shifts status from position 3 to position 4
            // compared with the three-argument form.
            RectTransform rectTrans = (RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(RectTransform));
            int status = (int)LuaScriptMgr.GetNumber(L, 4);
            obj.AddRedPoint(parentObj, rectTrans, status);
            return 0;
        }
        else if (count == 5)
        {
            RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
            GameObject parentObj = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
            RectTransform rectTrans = (RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(RectTransform));
            int status = (int)LuaScriptMgr.GetNumber(L, 4);
            int redType = (int)LuaScriptMgr.GetNumber(L, 5);
            obj.AddRedPoint(parentObj, rectTrans, status, redType);
            return 0;
        }
        else
        {
            // Any other count, such as 2 or 6, raises a Lua error instead of guessing an overload.
            LuaDLL.luaL_error(L, "invalid arguments to method: RedPointMgr.AddRedPoint");
        }

        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int AddRedPointByTwoHost(IntPtr L)
    {
        // Six stack slots means the instance plus five parameters. Each number is truncated to int
        // the same way as in AddRedPoint.
        LuaScriptMgr.CheckArgsCount(L, 6);
        RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
        GameObject parentObj = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
        RectTransform rectTrans = (RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(RectTransform));
        int status = (int)LuaScriptMgr.GetNumber(L, 4);
        int redType = (int)LuaScriptMgr.GetNumber(L, 5);
        int redEventId = (int)LuaScriptMgr.GetNumber(L, 6);
        obj.AddRedPointByTwoHost(parentObj, rectTrans, status, redType, redEventId);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int AddRedPointByState(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 5);
        RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
        GameObject parentObj = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
        RectTransform rectTrans = (RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(RectTransform));
        int redType = (int)LuaScriptMgr.GetNumber(L, 4);
        // Position 5 is read as a Lua boolean and passed through unchanged as bState.
        bool bState = LuaScriptMgr.GetBoolean(L, 5);
        obj.AddRedPointByState(parentObj, rectTrans, redType, bState);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int AddWorldRedPoint(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
        GameObject parentObj = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
        // Unlike the AddRedPoint forms, position 3 here holds an ID instead of a RectTransform,
        // and status moves to position 4.
        int worldExploreID = (int)LuaScriptMgr.GetNumber(L, 3);
        int status = (int)LuaScriptMgr.GetNumber(L, 4);
        obj.AddWorldRedPoint(parentObj, worldExploreID, status);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int AddMainCityBuildingRedPoint(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
        GameObject parentObj = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
        int buildingEvent = (int)LuaScriptMgr.GetNumber(L, 3);
        obj.AddMainCityBuildingRedPoint(parentObj, buildingEvent);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CheckRedPointStatus(IntPtr L)
    {
        // Argument count selects the overload: 2 passes only the ID, 3 adds the parent ID, and 4
        // adds the reference index as well.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
            int iRedID = (int)LuaScriptMgr.GetNumber(L, 2);
            bool result = obj.CheckRedPointStatus(iRedID);
            // The bool is pushed as a Lua boolean, and returning 1 tells Lua that one result is on
            // the stack.
            LuaScriptMgr.Push(L, result);
            return 1;
        }
        else if (count == 3)
        {
            RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
            int iRedID = (int)LuaScriptMgr.GetNumber(L, 2);
            int iRedParenID = (int)LuaScriptMgr.GetNumber(L, 3);
            bool result = obj.CheckRedPointStatus(iRedID, iRedParenID);
            LuaScriptMgr.Push(L, result);
            return 1;
        }
        else if (count == 4)
        {
            RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
            int iRedID = (int)LuaScriptMgr.GetNumber(L, 2);
            int iRedParenID = (int)LuaScriptMgr.GetNumber(L, 3);
            int iRedRefIndex = (int)LuaScriptMgr.GetNumber(L, 4);
            bool result = obj.CheckRedPointStatus(iRedID, iRedParenID, iRedRefIndex);
            LuaScriptMgr.Push(L, result);
            return 1;
        }
        else
        {
            // Counts outside 2 to 4 raise a Lua error, so this overload set always needs the
            // instance plus one to three numbers.
            LuaDLL.luaL_error(L, "invalid arguments to method: RedPointMgr.CheckRedPointStatus");
        }

        // Reached only after the error branch and reports no results.
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ReSetRedPointStatus(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
        int iRedID = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.ReSetRedPointStatus(iRedID);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetResStateRef(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
        // Three numeric arguments follow the instance, and each is truncated to int before the
        // call.
        int resRedPointID = (int)LuaScriptMgr.GetNumber(L, 2);
        int buildCost = (int)LuaScriptMgr.GetNumber(L, 3);
        int resources = (int)LuaScriptMgr.GetNumber(L, 4);
        obj.SetResStateRef(resRedPointID, buildCost, resources);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetRedPointPositon(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        RedPointMgr obj = (RedPointMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "RedPointMgr");
        int iRedFlag = (int)LuaScriptMgr.GetNumber(L, 2);
        // GetRedPointPositon keeps its spelling here, and Lua sees the same name through the regs
        // table.
        Vector3 position = obj.GetRedPointPositon(iRedFlag);
        // The Vector3 goes back to Lua as a single value, so the function returns 1.
        LuaScriptMgr.Push(L, position);
        return 1;
    }
}
