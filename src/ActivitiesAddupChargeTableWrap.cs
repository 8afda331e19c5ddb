/// <summary>
/// Exposes the ActivitiesAddupChargeTable type to Lua by registering a library of static callbacks
/// that the Lua runtime invokes with a raw state pointer. Register must run first: it builds one
/// method table and one field table from lazily cached delegates and hands them, with the type and
/// its TableBase base, to LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua
/// stack, calls the matching member or static method on ActivitiesAddupChargeTable, and pushes any
/// result back. The property getters share one pattern: fetch the object at stack slot 1, raise a
/// Lua error when it is null, otherwise push the property value.
/// </summary>
public class ActivitiesAddupChargeTableWrap {
    /// <summary>
    /// Delegates are cached in static fields so that repeated Register calls reuse one instance per
    /// callback, and the static references keep those delegates reachable for as long as the class
    /// is loaded.
    /// </summary>
    private static LuaInterface.LuaCSFunction disposeFunction;
    private static LuaInterface.LuaCSFunction serializeFunction;
    private static LuaInterface.LuaCSFunction deserializeFunction;
    private static LuaInterface.LuaCSFunction parserFunction;
    private static LuaInterface.LuaCSFunction converterFunction;
    private static LuaInterface.LuaCSFunction createFunction;
    private static LuaInterface.LuaCSFunction getClassTypeFunction;
    /// <summary>
    /// Getter delegates, one per exposed property, filled on the first Register call just like the
    /// method delegates above.
    /// </summary>
    private static LuaInterface.LuaCSFunction activityDescribeGetter;
    private static LuaInterface.LuaCSFunction activityIconGetter;
    private static LuaInterface.LuaCSFunction activityNameGetter;
    private static LuaInterface.LuaCSFunction activityTableGetter;
    private static LuaInterface.LuaCSFunction activityTypeGetter;
    private static LuaInterface.LuaCSFunction activityGroupIdGetter;
    private static LuaInterface.LuaCSFunction enableGetter;
    private static LuaInterface.LuaCSFunction activityBGGetter;
    private static LuaInterface.LuaCSFunction activityLabelGetter;
    private static LuaInterface.LuaCSFunction weeksGetter;
    private static LuaInterface.LuaCSFunction rewardGroupIdGetter;
    public ActivitiesAddupChargeTableWrap() {
    }
    public static void Register(System.IntPtr L) {
        // Each entry pairs a Lua-visible name with its delegate; the `??` form creates the
        // delegate only when the field is still null and stores it in the same expression. "New"
        // maps to the constructor wrapper rather than to a method of that name.
        LuaMethod[] methods = new LuaMethod[] {
            new LuaMethod("Dispose", disposeFunction ?? (disposeFunction = new LuaInterface.LuaCSFunction(Dispose))),
            new LuaMethod("Serialize", serializeFunction ?? (serializeFunction = new LuaInterface.LuaCSFunction(Serialize))),
            new LuaMethod("Deserialize", deserializeFunction ?? (deserializeFunction = new LuaInterface.LuaCSFunction(Deserialize))),
            new LuaMethod("Parser", parserFunction ?? (parserFunction = new LuaInterface.LuaCSFunction(Parser))),
            new LuaMethod("Converter", converterFunction ?? (converterFunction = new LuaInterface.LuaCSFunction(Converter))),
            new LuaMethod("New", createFunction ?? (createFunction = new LuaInterface.LuaCSFunction(_CreateActivitiesAddupChargeTable))),
            new LuaMethod("GetClassType", getClassTypeFunction ?? (getClassTypeFunction = new LuaInterface.LuaCSFunction(GetClassType)))
        };
        // Only getter delegates are supplied; the last argument of every LuaField is null. Each
        // Lua field name matches the property that its getter reads.
        LuaField[] fields = new LuaField[] {
            new LuaField("ActivityDescribe", activityDescribeGetter ?? (activityDescribeGetter = new LuaInterface.LuaCSFunction(get_ActivityDescribe)), null),
            new LuaField("ActivityIcon", activityIconGetter ?? (activityIconGetter = new LuaInterface.LuaCSFunction(get_ActivityIcon)), null),
            new LuaField("ActivityName", activityNameGetter ?? (activityNameGetter = new LuaInterface.LuaCSFunction(get_ActivityName)), null),
            new LuaField("ActivityTable", activityTableGetter ?? (activityTableGetter = new LuaInterface.LuaCSFunction(get_ActivityTable)), null),
            new LuaField("ActivityType", activityTypeGetter ?? (activityTypeGetter = new LuaInterface.LuaCSFunction(get_ActivityType)), null),
            new LuaField("ActivityGroupId", activityGroupIdGetter ?? (activityGroupIdGetter = new LuaInterface.LuaCSFunction(get_ActivityGroupId)), null),
            new LuaField("Enable", enableGetter ?? (enableGetter = new LuaInterface.LuaCSFunction(get_Enable)), null),
            new LuaField("ActivityBG", activityBGGetter ?? (activityBGGetter = new LuaInterface.LuaCSFunction(get_ActivityBG)), null),
            new LuaField("ActivityLabel", activityLabelGetter ?? (activityLabelGetter = new LuaInterface.LuaCSFunction(get_ActivityLabel)), null),
            new LuaField("Weeks", weeksGetter ?? (weeksGetter = new LuaInterface.LuaCSFunction(get_Weeks)), null),
            new LuaField("RewardGroupId", rewardGroupIdGetter ?? (rewardGroupIdGetter = new LuaInterface.LuaCSFunction(get_RewardGroupId)), null)
        };
        // The library name here is the global name Lua scripts use, and typeof(TableBase) is
        // passed as the base type alongside the wrapped type.
        LuaScriptMgr.RegisterLib(L, "ActivitiesAddupChargeTable", typeof(ActivitiesAddupChargeTable), methods, fields, typeof(TableBase));
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateActivitiesAddupChargeTable(System.IntPtr L) {
        // lua_gettop returns the number of values on the stack, which is the number of arguments
        // Lua passed to New.
        int argCount = LuaInterface.LuaDLL.lua_gettop(L);
        // Only the parameterless form is accepted; for example, New() builds a table, while New(5)
        // falls through to the error.
        if (argCount == 0) {
            ActivitiesAddupChargeTable table = new ActivitiesAddupChargeTable();
            LuaScriptMgr.PushObject(L, table);
            // A Lua C function returns the count of values it pushed, so 1 here means the new
            // object is the single result.
            return 1;
        }
        // luaL_error raises a Lua error and does not return normally, so the following return is
        // only there to satisfy the compiler.
        LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: ActivitiesAddupChargeTable.New");
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetClassType(System.IntPtr L) {
        // Pushes the cached System.Type from classType, which is set by its static initializer
        // before this method can read it.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ActivityDescribe(System.IntPtr L) {
        // Slot 1 holds the receiver. For `obj.ActivityDescribe` in Lua, this is obj.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        // A direct cast, so an object of any other .NET type throws InvalidCastException instead
        // of reaching the null check.
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)luaObject;
        // A null result is reported in one of two ways: a Lua table at slot 1 means the member
        // name is unknown on that table, and any other value is reported as indexing a nil value.
        if (table == null) {
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name ActivityDescribe");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index ActivityDescribe on a nil value");
            }
        }
        // luaL_error does not return, so this line is reached only with a non-null table; the
        // property value is pushed as the single result.
        LuaScriptMgr.Push(L, table.ActivityDescribe);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ActivityIcon(System.IntPtr L) {
        // The same receiver lookup, cast and null reporting as get_ActivityDescribe, applied to
        // ActivityIcon.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)luaObject;
        if (table == null) {
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name ActivityIcon");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index ActivityIcon on a nil value");
            }
        }
        LuaScriptMgr.Push(L, table.ActivityIcon);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ActivityName(System.IntPtr L) {
        // Follows the get_ActivityDescribe pattern for ActivityName; only the member name in the
        // error text changes.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)luaObject;
        if (table == null) {
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name ActivityName");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index ActivityName on a nil value");
            }
        }
        LuaScriptMgr.Push(L, table.ActivityName);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ActivityTable(System.IntPtr L) {
        // Follows the same pattern for ActivityTable, pushing the property value with
        // LuaScriptMgr.Push.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)luaObject;
        if (table == null) {
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name ActivityTable");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index ActivityTable on a nil value");
            }
        }
        LuaScriptMgr.Push(L, table.ActivityTable);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ActivityType(System.IntPtr L) {
        // Follows the same pattern for ActivityType.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)luaObject;
        if (table == null) {
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name ActivityType");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
            }
        }
        LuaScriptMgr.Push(L, table.ActivityType);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ActivityGroupId(System.IntPtr L) {
        // Follows the same pattern for ActivityGroupId.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)luaObject;
        if (table == null) {
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name ActivityGroupId");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index ActivityGroupId on a nil value");
            }
        }
        LuaScriptMgr.Push(L, table.ActivityGroupId);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Enable(System.IntPtr L) {
        // Follows the same pattern for Enable.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)luaObject;
        if (table == null) {
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Enable");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
            }
        }
        LuaScriptMgr.Push(L, table.Enable);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ActivityBG(System.IntPtr L) {
        // Follows the same pattern for ActivityBG.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)luaObject;
        if (table == null) {
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name ActivityBG");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index ActivityBG on a nil value");
            }
        }
        LuaScriptMgr.Push(L, table.ActivityBG);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ActivityLabel(System.IntPtr L) {
        // Follows the same pattern for ActivityLabel.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)luaObject;
        if (table == null) {
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name ActivityLabel");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index ActivityLabel on a nil value");
            }
        }
        LuaScriptMgr.Push(L, table.ActivityLabel);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Weeks(System.IntPtr L) {
        // Follows the same pattern for Weeks.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)luaObject;
        if (table == null) {
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Weeks");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Weeks on a nil value");
            }
        }
        LuaScriptMgr.Push(L, table.Weeks);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_RewardGroupId(System.IntPtr L) {
        // Follows the same pattern for RewardGroupId, the last getter registered in the field
        // table.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)luaObject;
        if (table == null) {
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name RewardGroupId");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index RewardGroupId on a nil value");
            }
        }
        LuaScriptMgr.Push(L, table.RewardGroupId);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Dispose(System.IntPtr L) {
        // Requires exactly one argument, the receiver, as in the Lua call `obj:Dispose()`.
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetNetObjectSelf fetches the receiver by its Lua type name rather than through
        // GetLuaObject, so its failure handling differs from that of the property getters.
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivitiesAddupChargeTable");
        table.Dispose();
        // Returns 0 because nothing is pushed back to Lua.
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Serialize(System.IntPtr L) {
        // Requires two arguments: the receiver in slot 1 and a Stream in slot 2, as in
        // `obj:Serialize(stream)`.
        LuaScriptMgr.CheckArgsCount(L, 2);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivitiesAddupChargeTable");
        System.IO.Stream stream = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // The stream is passed by ref, so Serialize may replace the local variable with another
        // Stream instance.
        table.Serialize(ref stream);
        // Pushes whatever the stream variable holds after the call, so Lua receives the
        // replacement stream if Serialize assigned one.
        LuaScriptMgr.PushObject(L, stream);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Deserialize(System.IntPtr L) {
        // Takes the same two arguments as Serialize: the receiver and a Stream in slot 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        ActivitiesAddupChargeTable table = (ActivitiesAddupChargeTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivitiesAddupChargeTable");
        System.IO.Stream stream = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // Deserialize takes the stream by value and the wrapper pushes nothing, so any state it
        // reads stays on the table object.
        table.Deserialize(stream);
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Parser(System.IntPtr L) {
        // Parser is called statically with one argument, the Stream, so there is no receiver slot
        // and the stream sits in slot 1.
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.IO.Stream stream = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
        // The result maps int keys to TableBase values and goes back to Lua as a single pushed
        // object.
        System.Collections.Generic.Dictionary<int, TableBase> result = ActivitiesAddupChargeTable.Parser(stream);
        LuaScriptMgr.PushObject(L, result);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Converter(System.IntPtr L) {
        // Also static with one argument; GetVarObject accepts any Lua value in slot 1 rather than
        // requiring a specific .NET type.
        LuaScriptMgr.CheckArgsCount(L, 1);
        object data = LuaScriptMgr.GetVarObject(L, 1);
        // The raw value is passed as-is to the static Converter, which builds the same kind of
        // int-keyed TableBase dictionary that Parser returns.
        System.Collections.Generic.Dictionary<int, TableBase> result = ActivitiesAddupChargeTable.Converter(data);
        LuaScriptMgr.PushObject(L, result);
        return 1;
    }
    /// <summary>
    /// A static field initializer; GetClassType reads this value and pushes it to Lua.
    /// </summary>
    private static System.Type classType = typeof(ActivitiesAddupChargeTable);
}
