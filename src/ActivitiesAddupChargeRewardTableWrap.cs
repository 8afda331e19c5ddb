/*
 * Exposes ActivitiesAddupChargeRewardTable to Lua through the LuaInterface binding. Register hands
 * the callable methods and the field getters to LuaScriptMgr.RegisterLib under the same type name,
 * with TableBase given as the base type. Each callback reads its arguments from the Lua stack at L
 * and calls the row object or its static helpers. It then pushes any result and returns how many
 * values it pushed. The six getters share one pattern: take the value at stack index 1, raise a
 * Lua error if it is not a row, and otherwise push the property.
 */
using System;
using LuaInterface;

public class ActivitiesAddupChargeRewardTableWrap {
    public static void Register(IntPtr L) {
        // The string on each entry is the name Lua scripts call, and the callback beside it runs
        // when that name is invoked.
        LuaMethod[] methods = new LuaMethod[] {
       new LuaMethod("New", _CreateActivitiesAddupChargeRewardTable),
       new LuaMethod("GetClassType", GetClassType),
       new LuaMethod("Dispose", Dispose),
       new LuaMethod("Serialize", Serialize),
       new LuaMethod("Deserialize", Deserialize),
       new LuaMethod("Parser", Parser),
       new LuaMethod("Converter", Converter),
		};

        // Every field passes null as its setter, so Lua can read these columns but this binding
        // gives it no way to assign them.
        LuaField[] fields = new LuaField[] {
       new LuaField("RewardGroupId", get_RewardGroupId, null),
       new LuaField("ActivityRewardId", get_ActivityRewardId, null),
       new LuaField("Rewards", get_Rewards, null),
       new LuaField("Condition", get_Condition, null),
       new LuaField("ExtraArgs", get_ExtraArgs, null),
       new LuaField("Week", get_Week, null),
        };

        LuaScriptMgr.RegisterLib(L, "ActivitiesAddupChargeRewardTable", typeof(ActivitiesAddupChargeRewardTable), methods, fields, typeof(TableBase));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateActivitiesAddupChargeRewardTable(IntPtr L) {
        // lua_gettop gives the number of arguments passed. New accepts none, so a call such as
        // New(5) from Lua falls into the error branch.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0) {
            ActivitiesAddupChargeRewardTable obj = new ActivitiesAddupChargeRewardTable();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else {
            // luaL_error raises a Lua error and does not return normally, so the return below only
            // satisfies the int signature.
            LuaDLL.luaL_error(L, "invalid arguments to method: ActivitiesAddupChargeRewardTable.New");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L) {
        // Pushes the Type cached in the static classType field at the end of the class as the
        // single result.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RewardGroupId(IntPtr L) {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        // A null value passes through this cast, but a non-null object of another type throws
        // InvalidCastException before the null check runs.
        ActivitiesAddupChargeRewardTable row = (ActivitiesAddupChargeRewardTable)obj;

        // If the argument is a Lua table, the failure is reported as an unknown member. Any other
        // value, such as nil, gets the nil-index message. Both branches end in luaL_error, so the
        // push below only runs for a real row.
        if (row == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name RewardGroupId");
            }
            else {
                LuaDLL.luaL_error(L, "attempt to index RewardGroupId on a nil value");
            }
        }

        LuaScriptMgr.Push(L, row.RewardGroupId);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ActivityRewardId(IntPtr L) {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeRewardTable row = (ActivitiesAddupChargeRewardTable)obj;

        if (row == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name ActivityRewardId");
            }
            else {
                LuaDLL.luaL_error(L, "attempt to index ActivityRewardId on a nil value");
            }
        }

        LuaScriptMgr.Push(L, row.ActivityRewardId);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Rewards(IntPtr L) {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeRewardTable row = (ActivitiesAddupChargeRewardTable)obj;

        if (row == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name Rewards");
            }
            else {
                LuaDLL.luaL_error(L, "attempt to index Rewards on a nil value");
            }
        }

        // This is the only getter that uses PushArray instead of Push, which matches the
        // collection-valued Rewards column.
        LuaScriptMgr.PushArray(L, row.Rewards);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Condition(IntPtr L) {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeRewardTable row = (ActivitiesAddupChargeRewardTable)obj;

        if (row == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name Condition");
            }
            else {
                LuaDLL.luaL_error(L, "attempt to index Condition on a nil value");
            }
        }

        LuaScriptMgr.Push(L, row.Condition);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExtraArgs(IntPtr L) {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeRewardTable row = (ActivitiesAddupChargeRewardTable)obj;

        if (row == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name ExtraArgs");
            }
            else {
                LuaDLL.luaL_error(L, "attempt to index ExtraArgs on a nil value");
            }
        }

        LuaScriptMgr.Push(L, row.ExtraArgs);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Week(IntPtr L) {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeRewardTable row = (ActivitiesAddupChargeRewardTable)obj;

        if (row == null) {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name Week");
            }
            else {
                LuaDLL.luaL_error(L, "attempt to index Week on a nil value");
            }
        }

        LuaScriptMgr.Push(L, row.Week);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Dispose(IntPtr L) {
        // The call must have exactly one argument, the row itself, fetched as self at index 1.
        // Nothing is pushed, so the callback returns 0.
        LuaScriptMgr.CheckArgsCount(L, 1);
        ActivitiesAddupChargeRewardTable obj = (ActivitiesAddupChargeRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivitiesAddupChargeRewardTable");
        obj.Dispose();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Serialize(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ActivitiesAddupChargeRewardTable obj = (ActivitiesAddupChargeRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivitiesAddupChargeRewardTable");
        System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // The stream is passed by ref, so Serialize may replace it. Whatever stream arg0 holds
        // afterwards is pushed back as the single Lua result.
        obj.Serialize(ref arg0);
        LuaScriptMgr.PushObject(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Deserialize(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ActivitiesAddupChargeRewardTable obj = (ActivitiesAddupChargeRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivitiesAddupChargeRewardTable");
        System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // The row is filled from the stream given as the second argument, and no value is returned
        // to Lua.
        obj.Deserialize(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Parser(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
        // Parser is static, so the only argument is the stream at index 1. The resulting int-keyed
        // dictionary of TableBase rows goes back to Lua as one object.
        System.Collections.Generic.Dictionary<int, TableBase> o = ActivitiesAddupChargeRewardTable.Parser(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Converter(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetVarObject accepts any Lua value rather than requiring a stream type, and passes it
        // unchanged to the static Converter.
        object arg0 = LuaScriptMgr.GetVarObject(L, 1);
        System.Collections.Generic.Dictionary<int, TableBase> o = ActivitiesAddupChargeRewardTable.Converter(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    /// <summary>
    /// Cached once per class and read only by GetClassType.
    /// </summary>
    static Type classType = typeof(ActivitiesAddupChargeRewardTable);
}
