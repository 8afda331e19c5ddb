/*
 * Publishes PortraitData to Lua under the name PortraitData. Register builds a table of method
 * callbacks and read-only field getters and hands it to LuaScriptMgr.RegisterLib. Each callback
 * later reads its arguments off the Lua stack, forwards them to the matching PortraitData member,
 * pushes one result and returns 1. Instance reads the static Instance property. The other getters
 * and methods need a PortraitData as the first stack value, which Lua passes implicitly with colon
 * calls.
 */
using System;
using LuaInterface;
using UnityEngine;

public class PortraitDataWrap {
    public static void Register(IntPtr L) {
        // Names on the left are what Lua code calls; New maps to the constructor wrapper rather
        // than to a PortraitData method.
        LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("GetPortraitItemId", GetPortraitItemId),
            new LuaMethod("GetPortraitIdByItemId", GetPortraitIdByItemId),
            new LuaMethod("GetGuildIconItem", GetGuildIconItem),
            new LuaMethod("GetFrameItem", GetFrameItem),
            new LuaMethod("GetRandIconID", GetRandIconID),
            new LuaMethod("LoadIcon", LoadIcon),
            new LuaMethod("LoadSpecialIcon", LoadSpecialIcon),
            new LuaMethod("LoadFrame", LoadFrame),
            new LuaMethod("LoadGuildIcon", LoadGuildIcon),
            new LuaMethod("New", _CreatePortraitData),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Each getter is paired with a null setter, so Lua can read these members but no
        // assignment callback is registered.
        LuaField[] fields = new LuaField[] {
            new LuaField("Instance", get_Instance, null),
            new LuaField("Portraits", get_Portraits, null),
            new LuaField("Frames", get_Frames, null),
            new LuaField("GuildIcons", get_GuildIcons, null),
            new LuaField("GuildFreeIcons", get_GuildFreeIcons, null),
        };

        LuaScriptMgr.RegisterLib(L, "PortraitData", typeof(PortraitData), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreatePortraitData(IntPtr L) {
        // lua_gettop gives the number of arguments, and only a call with none builds a
        // PortraitData. For example, PortraitData.New() succeeds while PortraitData.New(1) raises
        // the error below.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0) {
            PortraitData obj = new PortraitData();

            // Hands the new object to Lua; returning 1 tells Lua that one value was pushed.
            LuaScriptMgr.PushObject(L, obj);

            return 1;
        } else {
            LuaDLL.luaL_error(L, "invalid arguments to method: PortraitData.New");
        }

        // Zero means no return values are given to Lua.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L) {
        // Pushes the Type held in classType so Lua can obtain PortraitData's System.Type.
        LuaScriptMgr.Push(L, classType);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L) {
        // Static access: no instance is read from the stack, so this getter works without a self
        // value.
        LuaScriptMgr.PushObject(L, PortraitData.Instance);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Portraits(IntPtr L) {
        // GetLuaObject maps the value at index 1 back to its C# object.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PortraitData obj = (PortraitData)o;

        if (obj == null) {
            // The Lua type picks the message. A table that maps to no PortraitData reports an
            // unknown member, while any other value, such as nil, reports indexing on nil.
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name Portraits");
            } else {
                LuaDLL.luaL_error(L, "attempt to index Portraits on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.Portraits);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Frames(IntPtr L) {
        // Frames, GuildIcons and GuildFreeIcons repeat the Portraits getter, differing only in the
        // member read and the names in the messages.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PortraitData obj = (PortraitData)o;

        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name Frames");
            } else {
                LuaDLL.luaL_error(L, "attempt to index Frames on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.Frames);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildIcons(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PortraitData obj = (PortraitData)o;

        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name GuildIcons");
            } else {
                LuaDLL.luaL_error(L, "attempt to index GuildIcons on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.GuildIcons);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildFreeIcons(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PortraitData obj = (PortraitData)o;

        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name GuildFreeIcons");
            } else {
                LuaDLL.luaL_error(L, "attempt to index GuildFreeIcons on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.GuildFreeIcons);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetPortraitItemId(IntPtr L) {
        // Two values: the PortraitData at index 1 and an id at index 2. GetNumber yields a double,
        // so 4.9 reaches GetPortraitItemId as 4.
        LuaScriptMgr.CheckArgsCount(L, 2);

        PortraitData obj = (PortraitData)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitData");
        Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
        int o = obj.GetPortraitItemId(arg0);

        LuaScriptMgr.Push(L, o);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetPortraitIdByItemId(IntPtr L) {
        // Same layout as GetPortraitItemId: self at index 1 and one truncated number at index 2.
        LuaScriptMgr.CheckArgsCount(L, 2);

        PortraitData obj = (PortraitData)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitData");
        Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
        int o = obj.GetPortraitIdByItemId(arg0);

        LuaScriptMgr.Push(L, o);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetGuildIconItem(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);

        PortraitData obj = (PortraitData)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitData");
        Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);

        // The result is a GuildIconItem object, so it goes out through PushObject rather than the
        // Push used for the numeric results.
        GuildIconItem o = obj.GetGuildIconItem(arg0);

        LuaScriptMgr.PushObject(L, o);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFrameItem(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);

        PortraitData obj = (PortraitData)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitData");
        Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
        FrameItem o = obj.GetFrameItem(arg0);

        LuaScriptMgr.PushObject(L, o);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetRandIconID(IntPtr L) {
        // Only self is expected; GetRandIconID takes no argument, so a call with extra values
        // fails the count check.
        LuaScriptMgr.CheckArgsCount(L, 1);

        PortraitData obj = (PortraitData)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitData");
        int o = obj.GetRandIconID();

        LuaScriptMgr.Push(L, o);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadIcon(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);

        PortraitData obj = (PortraitData)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitData");
        Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);

        // The Sprite is pushed with Push rather than PushObject, as in the other Load wrappers.
        Sprite o = obj.LoadIcon(arg0);

        LuaScriptMgr.Push(L, o);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadSpecialIcon(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);

        PortraitData obj = (PortraitData)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitData");
        Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
        Sprite o = obj.LoadSpecialIcon(arg0);

        LuaScriptMgr.Push(L, o);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadFrame(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);

        PortraitData obj = (PortraitData)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitData");
        Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);

        Sprite o = obj.LoadFrame(arg0);

        LuaScriptMgr.Push(L, o);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadGuildIcon(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);

        PortraitData obj = (PortraitData)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitData");
        // Unlike the other loaders, this one needs a GuildIconItem object at index 2 rather than a
        // number, such as the value GetGuildIconItem returns.
        GuildIconItem arg0 = (GuildIconItem)LuaScriptMgr.GetNetObject(L, 2, typeof(GuildIconItem));
        Sprite o = obj.LoadGuildIcon(arg0);

        LuaScriptMgr.Push(L, o);

        return 1;
    }
    /// <summary>
    /// This is the Type returned to Lua by GetClassType.
    /// </summary>
    private static Type classType = typeof(PortraitData);
}
