/*
 * Exposes TreasurePlaySceneMgr to Lua. Register hands the regs method table and the fields
 * accessor table to LuaScriptMgr.RegisterLib, and Lua calls then reach the static callbacks below.
 * Each method callback checks the argument count, takes the instance from stack slot 1, reads any
 * further arguments from slots 2 and up, calls the matching instance member and pushes at most one
 * result. Field getters read the instance from slot 1, while setters take the new value from slot
 * 3, after the key in slot 2. A callback's int return is the number of results it pushed for the
 * Lua caller.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class TreasurePlaySceneMgrWrap
{
    /// <summary>
    /// Name-to-callback pairs that Lua sees as members of TreasurePlaySceneMgr; "New" maps to the
    /// constructor wrapper and "GetClassType" pushes the System.Type.
    /// </summary>
    static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Dispose", Dispose),
        new LuaMethod("GetIsland", GetIsland),
        new LuaMethod("RequestGetTreasurePlayInfo", RequestGetTreasurePlayInfo),
        new LuaMethod("RequestTreasurePlayChooseLevel", RequestTreasurePlayChooseLevel),
        new LuaMethod("RequestTreasurePlayEnterBattle", RequestTreasurePlayEnterBattle),
        new LuaMethod("RequestTreasurePlayEndDungeon", RequestTreasurePlayEndDungeon),
        new LuaMethod("RequestTreasurePlaySweepDungeon", RequestTreasurePlaySweepDungeon),
        new LuaMethod("RequestTreasurePlayRestart", RequestTreasurePlayRestart),
        new LuaMethod("OnRequestTreasurePlayRestart", OnRequestTreasurePlayRestart),
        new LuaMethod("DoSkipBattle", DoSkipBattle),
        new LuaMethod("New", _CreateTreasurePlaySceneMgr),
        new LuaMethod("GetClassType", GetClassType),
    };

    /// <summary>
    /// Property accessors keyed by member name; AllTreasureScenes is given a null setter, so Lua
    /// can only read it.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
        new LuaField("AllTreasureScenes", get_AllTreasureScenes, null),
        new LuaField("EnterList", get_EnterList, set_EnterList),
        new LuaField("CurrentTreasureScene", get_CurrentTreasureScene, set_CurrentTreasureScene),
    };

    /// <summary>
    /// The Type value that GetClassType pushes.
    /// </summary>
    static Type classType = typeof(TreasurePlaySceneMgr);

    public static void Register(IntPtr L)
    {
        // The last argument names object as the base type of the registered library.
        LuaScriptMgr.RegisterLib(L, "TreasurePlaySceneMgr", typeof(TreasurePlaySceneMgr), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateTreasurePlaySceneMgr(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only a call with no arguments builds an instance; New(x) with any argument, or a colon
        // call that passes the class table as self, gives a count above zero and reaches the error
        // below.
        if (count == 0)
        {
            TreasurePlaySceneMgr obj = new TreasurePlaySceneMgr();
            LuaScriptMgr.PushObject(L, obj);
            // Returning 1 tells Lua that one result, the new instance, is on the stack.
            return 1;
        }

        return LuaDLL.luaL_error(L, "invalid arguments to method: TreasurePlaySceneMgr.New");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsRequesting(IntPtr L)
    {
        // GetLuaObject yields null when slot 1 holds no usable object; the type check then picks
        // the message, so a table in slot 1 gets "unknown member name" and anything else is
        // reported as indexing nil. The same guard opens every getter and setter below.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name IsRequesting");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
            }
        }

        // The bool goes back as a single Lua value, hence the return of 1.
        LuaScriptMgr.Push(L, obj.IsRequesting);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllTreasureScenes(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name AllTreasureScenes");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index AllTreasureScenes on a nil value");
            }
        }

        // Uses PushObject rather than Push, handing over the collection object itself.
        LuaScriptMgr.PushObject(L, obj.AllTreasureScenes);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EnterList(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name EnterList");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index EnterList on a nil value");
            }
        }

        // Same pattern as the other getters, with the list pushed through PushObject.
        LuaScriptMgr.PushObject(L, obj.EnterList);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CurrentTreasureScene(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name CurrentTreasureScene");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index CurrentTreasureScene on a nil value");
            }
        }

        // Pushes the scene item currently stored on the manager, which set_CurrentTreasureScene
        // can replace.
        LuaScriptMgr.PushObject(L, obj.CurrentTreasureScene);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_IsRequesting(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name IsRequesting");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
            }
        }

        // Slot 3 holds the assigned value; the key in slot 2 is not read.
        obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EnterList(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name EnterList");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index EnterList on a nil value");
            }
        }

        // GetNetObject converts slot 3 to List<int>, and the cast stores that result on the
        // instance.
        obj.EnterList = (List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<int>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_CurrentTreasureScene(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name CurrentTreasureScene");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index CurrentTreasureScene on a nil value");
            }
        }

        // Slot 3 must convert to TreasureSceneItem; the result replaces the current scene on the
        // instance.
        obj.CurrentTreasureScene = (TreasureSceneItem)LuaScriptMgr.GetNetObject(L, 3, typeof(TreasureSceneItem));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Dispose(IntPtr L)
    {
        // CheckArgsCount counts self, so 1 means Dispose takes no other argument and must receive
        // the instance as its only argument, as a colon call does.
        LuaScriptMgr.CheckArgsCount(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasurePlaySceneMgr");

        obj.Dispose();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIsland(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasurePlaySceneMgr");
        // The Lua number is cast to int, dropping any fraction: 3.9 becomes 3.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        // The island found for that int comes back to Lua through PushObject.
        TreasureSceneItem o = obj.GetIsland(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestGetTreasurePlayInfo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Takes no argument beyond self and pushes nothing, so Lua gets no result from this call.
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasurePlaySceneMgr");

        obj.RequestGetTreasurePlayInfo();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestTreasurePlayChooseLevel(IntPtr L)
    {
        // Three slots: self, then two numbers passed in order as the two int parameters, each
        // truncated like in GetIsland.
        LuaScriptMgr.CheckArgsCount(L, 3);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasurePlaySceneMgr");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        int o = obj.RequestTreasurePlayChooseLevel(arg0, arg1);
        // The int returned by the manager comes back to Lua as a number.
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestTreasurePlayEnterBattle(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasurePlaySceneMgr");

        obj.RequestTreasurePlayEnterBattle();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestTreasurePlayEndDungeon(IntPtr L)
    {
        // Two slots: self and one number, truncated to int before the call.
        LuaScriptMgr.CheckArgsCount(L, 2);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasurePlaySceneMgr");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.RequestTreasurePlayEndDungeon(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestTreasurePlaySweepDungeon(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasurePlaySceneMgr");
        // No argument beyond self; the int result is pushed as the single return value.
        int o = obj.RequestTreasurePlaySweepDungeon();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestTreasurePlayRestart(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasurePlaySceneMgr");
        // Same shape as the sweep call: self only, one int result.
        int o = obj.RequestTreasurePlayRestart();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnRequestTreasurePlayRestart(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasurePlaySceneMgr");
        // Slot 2 must convert to a JSONObject, which is handed on unchanged to
        // OnRequestTreasurePlayRestart.
        JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
        obj.OnRequestTreasurePlayRestart(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DoSkipBattle(IntPtr L)
    {
        // Self only; nothing is pushed back.
        LuaScriptMgr.CheckArgsCount(L, 1);
        TreasurePlaySceneMgr obj = (TreasurePlaySceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasurePlaySceneMgr");

        obj.DoSkipBattle();
        return 0;
    }
}
