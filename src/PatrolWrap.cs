/*
 * Binds the Patrol component to Lua as the library "Patrol", exposing five public fields for
 * reading and writing plus type lookup and equality. Every accessor takes the Patrol from Lua
 * stack slot 1; getters push one value, while setters read the new value from slot 3 and push
 * nothing. When slot 1 does not resolve to a Patrol, the accessor raises a Lua error, and the
 * wording tells a missing member on a table apart from indexing nil. Lua numbers arrive as doubles
 * and are cast to the field's integer type in the setters, which truncates any fraction.
 */
using System;
using LuaInterface;
using UnityEngine;

public class PatrolWrap {
    /// <summary>
    /// Patrol has no instance methods bound; only construction, type lookup and the == metamethod.
    /// </summary>
    private static LuaMethod[] LuaMethods = new LuaMethod[] {
		new LuaMethod("New", _CreatePatrol),
		new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__eq", Lua_Eq),
	};

    /// <summary>
    /// All five fields have both a getter and a setter, so Lua can overwrite any of them.
    /// </summary>
    private static LuaField[] LuaFields = new LuaField[] {
		new LuaField("str_RoleName", get_str_RoleName, set_str_RoleName),
		new LuaField("isMine", get_isMine, set_isMine),
		new LuaField("playerId", get_playerId, set_playerId),
		new LuaField("ShowName", get_ShowName, set_ShowName),
		new LuaField("currentScreen", get_currentScreen, set_currentScreen),
	};

    /// <summary>
    /// MonoBehaviour is given as the base type, the same as for PathRouter.
    /// </summary>
    public static void Register(IntPtr L) {
        LuaScriptMgr.RegisterLib(L, "Patrol", typeof(Patrol), LuaMethods, LuaFields, typeof(MonoBehaviour));
    }

    /// <summary>
    /// luaL_error does not return, so Patrol.New from Lua always ends in an error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreatePatrol(IntPtr L) {
        LuaDLL.luaL_error(L, "Patrol class does not have a constructor function");
        return 0;
    }

    static Type classType = typeof(Patrol);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L) {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// If obj is null, the table check picks the message: a table at slot 1 gets "unknown member
    /// name", anything else the nil message; luaL_error then leaves the function, so
    /// obj.str_RoleName is not read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_RoleName(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Patrol obj = (Patrol)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name str_RoleName");
            } else {
                LuaDLL.luaL_error(L, "attempt to index str_RoleName on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.str_RoleName);
        return 1;
    }

    /// <summary>
    /// Pushes the bool field as a Lua boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isMine(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Patrol obj = (Patrol)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name isMine");
            } else {
                LuaDLL.luaL_error(L, "attempt to index isMine on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.isMine);
        return 1;
    }

    /// <summary>
    /// playerId is an Int64 on the C# side; once pushed to Lua it is a number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_playerId(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Patrol obj = (Patrol)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name playerId");
            } else {
                LuaDLL.luaL_error(L, "attempt to index playerId on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.playerId);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ShowName(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Patrol obj = (Patrol)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name ShowName");
            } else {
                LuaDLL.luaL_error(L, "attempt to index ShowName on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.ShowName);
        return 1;
    }

    /// <summary>
    /// currentScreen is an int and is pushed as a Lua number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_currentScreen(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Patrol obj = (Patrol)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name currentScreen");
            } else {
                LuaDLL.luaL_error(L, "attempt to index currentScreen on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.currentScreen);
        return 1;
    }

    /// <summary>
    /// The string is read from slot 3, where the value being assigned sits; slot 2 is not read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_str_RoleName(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Patrol obj = (Patrol)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name str_RoleName");
            } else {
                LuaDLL.luaL_error(L, "attempt to index str_RoleName on a nil value");
            }
        }
        obj.str_RoleName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes isMine from the boolean at slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isMine(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Patrol obj = (Patrol)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name isMine");
            } else {
                LuaDLL.luaL_error(L, "attempt to index isMine on a nil value");
            }
        }
        obj.isMine = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    /// <summary>
    /// The double from Lua is cast to long, truncating toward zero: 42.9 becomes 42 and -2.5
    /// becomes -2. Doubles hold integers exactly only up to 9007199254740992, so larger ids may
    /// arrive rounded, and doubles outside the long range give an unspecified value under C#
    /// unchecked conversion.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_playerId(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Patrol obj = (Patrol)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name playerId");
            } else {
                LuaDLL.luaL_error(L, "attempt to index playerId on a nil value");
            }
        }
        obj.playerId = (System.Int64)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes ShowName from the boolean at slot 3, following the same null check as the other
    /// setters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ShowName(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Patrol obj = (Patrol)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name ShowName");
            } else {
                LuaDLL.luaL_error(L, "attempt to index ShowName on a nil value");
            }
        }
        obj.ShowName = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    /// <summary>
    /// The number is cast to int with truncation, so 2.7 sets currentScreen to 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_currentScreen(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Patrol obj = (Patrol)o;
        if (obj == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);
            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name currentScreen");
            } else {
                LuaDLL.luaL_error(L, "attempt to index currentScreen on a nil value");
            }
        }
        obj.currentScreen = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Non-Unity values become null through the "as" cast, so two of them compare equal;
    /// UnityEngine.Object's == also treats a destroyed object as equal to null.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object first = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object second = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = first == second;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
