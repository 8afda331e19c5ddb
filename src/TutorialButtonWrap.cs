/*
 * Exposes TutorialButton to Lua, registered with UnityEngine.MonoBehaviour as its base type. Lua
 * cannot construct it through New, which always raises an error, so scripts work with instances
 * obtained elsewhere through four field accessors and an __eq metamethod. Getters read the
 * instance from stack slot 1 and push the field value; setters take the new value from slot 3 and
 * convert it to int, bool, Vector2 or Vector3 before assigning.
 */
using System;
using LuaInterface;

public class TutorialButtonWrap
{
    /// <summary>
    /// Registering "__eq" lets Lua's == on two wrapped values call Lua_Eq.
    /// </summary>
    static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("New", _CreateTutorialButton),
        new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__eq", Lua_Eq),
    };

    /// <summary>
    /// All four fields have both a getter and a setter, so Lua can read and write each one.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("BtnId", get_BtnId, set_BtnId),
        new LuaField("IsBackButton", get_IsBackButton, set_IsBackButton),
        new LuaField("FlagOffset", get_FlagOffset, set_FlagOffset),
        new LuaField("FlagRotation", get_FlagRotation, set_FlagRotation),
    };

    static Type classType = typeof(TutorialButton);

    public static void Register(IntPtr L)
    {
        // Registers under the global name TutorialButton and names UnityEngine.MonoBehaviour as
        // the base type.
        LuaScriptMgr.RegisterLib(L, "TutorialButton", typeof(TutorialButton), regs, fields, typeof(UnityEngine.MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateTutorialButton(IntPtr L)
    {
        // Always raises an error, so TutorialButton.New() fails in Lua whatever arguments it gets.
        return LuaDLL.luaL_error(L, "TutorialButton class does not have a constructor function");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BtnId(IntPtr L)
    {
        // A null result means slot 1 holds no usable instance; a table there gets "unknown member
        // name", any other value the nil-index message. Every accessor below repeats this guard.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TutorialButton obj = (TutorialButton)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name BtnId");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index BtnId on a nil value");
            }
        }

        // BtnId goes back to Lua as a number.
        LuaScriptMgr.Push(L, obj.BtnId);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsBackButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TutorialButton obj = (TutorialButton)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name IsBackButton");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index IsBackButton on a nil value");
            }
        }

        // Pushed as a Lua boolean value.
        LuaScriptMgr.Push(L, obj.IsBackButton);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FlagOffset(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TutorialButton obj = (TutorialButton)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name FlagOffset");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index FlagOffset on a nil value");
            }
        }

        // FlagOffset is pushed through the Push overload that matches its field type.
        LuaScriptMgr.Push(L, obj.FlagOffset);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FlagRotation(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TutorialButton obj = (TutorialButton)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name FlagRotation");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index FlagRotation on a nil value");
            }
        }

        // FlagRotation is pushed the same way as FlagOffset.
        LuaScriptMgr.Push(L, obj.FlagRotation);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_BtnId(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TutorialButton obj = (TutorialButton)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name BtnId");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index BtnId on a nil value");
            }
        }

        // Slot 3 is read as a number and cast to int, so a fractional value loses its fraction:
        // 4.5 becomes 4.
        obj.BtnId = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_IsBackButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TutorialButton obj = (TutorialButton)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name IsBackButton");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index IsBackButton on a nil value");
            }
        }

        // Slot 3 is read as a boolean before it is stored.
        obj.IsBackButton = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_FlagOffset(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TutorialButton obj = (TutorialButton)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name FlagOffset");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index FlagOffset on a nil value");
            }
        }

        // GetVector2 reads slot 3 as a Vector2 value before it is assigned.
        obj.FlagOffset = LuaScriptMgr.GetVector2(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_FlagRotation(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TutorialButton obj = (TutorialButton)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name FlagRotation");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index FlagRotation on a nil value");
            }
        }

        // GetVector3 reads slot 3 as a Vector3 value before it is assigned.
        obj.FlagRotation = LuaScriptMgr.GetVector3(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        // Lua passes the two operands of == in slots 1 and 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as cast yields null for any value that is not a UnityEngine.Object instead of
        // throwing.
        UnityEngine.Object lhs = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object rhs = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Uses UnityEngine.Object's == operator, which treats a destroyed object as equal to null;
        // if neither side is a UnityEngine.Object, both are null and the result is true.
        bool o = lhs == rhs;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
