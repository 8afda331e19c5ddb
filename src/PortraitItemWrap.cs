/*
 * Publishes PortraitItem to Lua under the name PortraitItem, with three instance methods, a
 * six-argument constructor, four constant getters and three read-only instance fields. Instance
 * callbacks take the PortraitItem from stack index 1, call or read the matching member, push one
 * value and return 1. The constant getters push fixed numbers without reading the stack.
 */
using System;
using LuaInterface;
using UnityEngine;

public class PortraitItemWrap {
    public static void Register(IntPtr L) {
        LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("IsUnLocked", IsUnLocked),
            new LuaMethod("LoadSprite", LoadSprite),
            new LuaMethod("LoadSpecialSprite", LoadSpecialSprite),
            new LuaMethod("New", _CreatePortraitItem),
            new LuaMethod("GetClassType", GetClassType),
        };

        // All setters are null, so these members are read-only from Lua. The four Type entries are
        // constants rather than per-item data.
        LuaField[] fields = new LuaField[] {
            new LuaField("TypeFree", get_TypeFree, null),
            new LuaField("TypeLevel", get_TypeLevel, null),
            new LuaField("TypeVip", get_TypeVip, null),
            new LuaField("TypeFellow", get_TypeFellow, null),
            new LuaField("ID", get_ID, null),
            new LuaField("Des", get_Des, null),
            new LuaField("ItemId", get_ItemId, null),
        };

        LuaScriptMgr.RegisterLib(L, "PortraitItem", typeof(PortraitItem), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreatePortraitItem(IntPtr L) {
        // Exactly six arguments are required, in the order number, string, number, number, string,
        // number. Five or seven arguments fall through to the error, and each number is truncated
        // to Int32, e.g. 7.5 becomes 7.
        int count = LuaDLL.lua_gettop(L);

        if (count == 6) {
            Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 1);
            string arg1 = LuaScriptMgr.GetLuaString(L, 2);
            Int32 arg2 = (Int32)LuaScriptMgr.GetNumber(L, 3);
            Int32 arg3 = (Int32)LuaScriptMgr.GetNumber(L, 4);
            string arg4 = LuaScriptMgr.GetLuaString(L, 5);
            Int32 arg5 = (Int32)LuaScriptMgr.GetNumber(L, 6);
            PortraitItem obj = new PortraitItem(arg0, arg1, arg2, arg3, arg4, arg5);

            LuaScriptMgr.PushObject(L, obj);

            return 1;
        } else {
            LuaDLL.luaL_error(L, "invalid arguments to method: PortraitItem.New");
        }

        // No value is pushed on the error path.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L) {
        // Returns the Type stored in classType at the end of the class.
        LuaScriptMgr.Push(L, classType);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TypeFree(IntPtr L) {
        // The fixed value 0 is pushed; TypeLevel, TypeVip and TypeFellow below push 1, 2 and 3 in
        // the same way.
        LuaScriptMgr.Push(L, 0);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TypeLevel(IntPtr L) {
        LuaScriptMgr.Push(L, 1);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TypeVip(IntPtr L) {
        LuaScriptMgr.Push(L, 2);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TypeFellow(IntPtr L) {
        LuaScriptMgr.Push(L, 3);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ID(IntPtr L) {
        // The object at index 1 is the item being indexed. A table that maps to no PortraitItem
        // gets the unknown-member message, and anything else gets the nil message.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PortraitItem obj = (PortraitItem)o;

        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name ID");
            } else {
                LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ID);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Des(IntPtr L) {
        // Same lookup and messages as ID, but it reads Des instead.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PortraitItem obj = (PortraitItem)o;

        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name Des");
            } else {
                LuaDLL.luaL_error(L, "attempt to index Des on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Des);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ItemId(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PortraitItem obj = (PortraitItem)o;

        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name ItemId");
            } else {
                LuaDLL.luaL_error(L, "attempt to index ItemId on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ItemId);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsUnLocked(IntPtr L) {
        // Only self is expected, and the bool result reaches Lua as a boolean.
        LuaScriptMgr.CheckArgsCount(L, 1);

        PortraitItem obj = (PortraitItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitItem");
        bool o = obj.IsUnLocked();

        LuaScriptMgr.Push(L, o);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadSprite(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);

        PortraitItem obj = (PortraitItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitItem");
        // LoadSprite and LoadSpecialSprite both take no argument beyond self and push the returned
        // Sprite.
        Sprite o = obj.LoadSprite();

        LuaScriptMgr.Push(L, o);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadSpecialSprite(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);

        PortraitItem obj = (PortraitItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "PortraitItem");
        Sprite o = obj.LoadSpecialSprite();

        LuaScriptMgr.Push(L, o);

        return 1;
    }
    /// <summary>
    /// This is the Type pushed by GetClassType.
    /// </summary>
    private static Type classType = typeof(PortraitItem);
}
