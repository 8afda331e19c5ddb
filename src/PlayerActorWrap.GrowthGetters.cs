public partial class PlayerActorWrap {
    /// <summary>
    /// Lua calls this static callback when a script reads CurDeltaAttrs on a wrapped PlayerActor.
    /// The MonoPInvokeCallback attribute lets the method be handed to native Lua as a function
    /// pointer under ahead-of-time compiled runtimes. That is why it, and every getter below, is
    /// static and takes only the raw state pointer L.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_CurDeltaAttrs(System.IntPtr L) {
        // Stack slot 1 holds the value the script indexed, the receiver of the member read.
        // GetLuaObject maps that Lua value back to the C# object it stands for.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        // This is a direct cast, so a non-null object of another type throws InvalidCastException
        // here and never reaches the Lua error branch below. A null result passes through
        // unchanged.
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            // A null object has two causes, told apart by the Lua type in slot 1. A table means
            // the member was looked up on a table that yields no PlayerActor; any other type,
            // typically nil, means the script indexed a nil value.
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                // luaL_error raises a Lua error carrying this message back to the calling script.
                // Each getter keeps the member name inside both strings, so renaming a property
                // means editing both messages as well.
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name CurDeltaAttrs");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index CurDeltaAttrs on a nil value");
            }
        }
        // Reference-typed members such as this one go through PushObject. Members read further
        // down, like Level or IsCaptain, go through Push instead.
        LuaScriptMgr.PushObject(L, obj.CurDeltaAttrs);
        // A Lua C function returns how many results it left on the stack. Every getter here pushes
        // exactly one value and returns 1.
        return 1;
    }

    /// <summary>
    /// Follows the same steps as the CurDeltaAttrs getter: resolve slot 1 to a PlayerActor, raise a
    /// Lua error naming PotentialData when none is found, otherwise push the property as the single
    /// result.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_PotentialData(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name PotentialData");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index PotentialData on a nil value");
            }
        }
        // The property is read at call time, so a script that reads PotentialData twice gets
        // whatever the property returns on each read.
        LuaScriptMgr.PushObject(L, obj.PotentialData);
        return 1;
    }

    /// <summary>
    /// Exposes Gem to Lua. The null check and the table-or-nil split work exactly as in the first
    /// getter.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Gem(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Gem");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Gem on a nil value");
            }
        }
        // Gem goes through PushObject, the path used for reference-typed members in this class.
        LuaScriptMgr.PushObject(L, obj.Gem);
        return 1;
    }

    /// <summary>
    /// Exposes ResetData. A script reading ResetData on a plain table gets the "unknown member
    /// name" message; reading it on nil gets the "nil value" message.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ResetData(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name ResetData");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index ResetData on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.ResetData);
        return 1;
    }

    /// <summary>
    /// Exposes FellowRelation as one Lua result. A receiver of the wrong C# type fails at the cast
    /// before any Lua error is raised.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_FellowRelation(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name FellowRelation");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index FellowRelation on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.FellowRelation);
        return 1;
    }

    /// <summary>
    /// Exposes NpcData using the same receiver lookup from stack slot 1 as every getter here.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_NpcData(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name NpcData");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index NpcData on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.NpcData);
        return 1;
    }

    /// <summary>
    /// Exposes EquipmentNew. Only slot 1 is consulted; any further arguments on the Lua stack are
    /// ignored.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_EquipmentNew(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name EquipmentNew");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index EquipmentNew on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.EquipmentNew);
        return 1;
    }

    /// <summary>
    /// Exposes ShipAdd through PushObject after the usual null check on the receiver.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ShipAdd(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name ShipAdd");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index ShipAdd on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.ShipAdd);
        return 1;
    }

    /// <summary>
    /// Exposes BookAdd. It pairs with the BookBuff and RemoteBookBuffs getters below only by name;
    /// each getter reads its own property independently.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_BookAdd(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name BookAdd");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index BookAdd on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.BookAdd);
        return 1;
    }

    /// <summary>
    /// Exposes AdjutantData to Lua scripts through PushObject.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_AdjutantData(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name AdjutantData");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index AdjutantData on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.AdjutantData);
        return 1;
    }

    /// <summary>
    /// Exposes BadgeItem. It is a single member, while NpcBadgeItemList further down is read
    /// through its own getter.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_BadgeItem(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name BadgeItem");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index BadgeItem on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.BadgeItem);
        return 1;
    }

    /// <summary>
    /// Exposes IsShowBoss. Unlike the object getters above, it pushes through Push, whose overload
    /// is picked by the compile-time type of the property.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_IsShowBoss(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsShowBoss");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsShowBoss on a nil value");
            }
        }
        // Changing the type of IsShowBoss changes which Push overload this line binds to, with no
        // edit here.
        LuaScriptMgr.Push(L, obj.IsShowBoss);
        return 1;
    }

    /// <summary>
    /// Exposes IsCaptain through Push, using the same overload selection as IsShowBoss.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_IsCaptain(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsCaptain");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsCaptain on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.IsCaptain);
        return 1;
    }

    /// <summary>
    /// Exposes NpcBadgeItemList through PushObject, not PushArray, so it takes the same path as the
    /// other object members.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_NpcBadgeItemList(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name NpcBadgeItemList");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index NpcBadgeItemList on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.NpcBadgeItemList);
        return 1;
    }

    /// <summary>
    /// Exposes QualityData. The scalar values Quality and QualityRank are read through separate
    /// getters further down.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_QualityData(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name QualityData");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index QualityData on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.QualityData);
        return 1;
    }

    /// <summary>
    /// Exposes Level through Push. The receiver checks match every other getter, so a nil receiver
    /// produces "attempt to index Level on a nil value".
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Level(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Level");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.Level);
        return 1;
    }

    /// <summary>
    /// Exposes LevelMax. Level and LevelMax are read by separate calls, so a script comparing them
    /// makes two independent property reads.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_LevelMax(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name LevelMax");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index LevelMax on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.LevelMax);
        return 1;
    }

    /// <summary>
    /// Exposes Exp through Push after resolving the receiver from slot 1.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Exp(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Exp");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Exp on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.Exp);
        return 1;
    }

    /// <summary>
    /// Exposes ExpMax. Like Exp, the value is pushed as-is with no scaling or clamping in this
    /// getter.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_ExpMax(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name ExpMax");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index ExpMax on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.ExpMax);
        return 1;
    }

    /// <summary>
    /// Exposes Star through the Push overload matching its compile-time type.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Star(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Star");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.Star);
        return 1;
    }

    /// <summary>
    /// Exposes Angle. This getter applies no unit conversion; Lua receives whatever Push produces
    /// for the property's value.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Angle(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Angle");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Angle on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.Angle);
        return 1;
    }

    /// <summary>
    /// Exposes Quality through Push.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Quality(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Quality");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.Quality);
        return 1;
    }

    /// <summary>
    /// Exposes QualityRank through Push. It is resolved and checked the same way as Quality, yet
    /// read independently of it.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_QualityRank(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name QualityRank");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index QualityRank on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.QualityRank);
        return 1;
    }

    /// <summary>
    /// Exposes RemoteRelationFellowInfo through PushObject. The long member name appears verbatim
    /// in both error strings.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_RemoteRelationFellowInfo(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name RemoteRelationFellowInfo");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index RemoteRelationFellowInfo on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.RemoteRelationFellowInfo);
        return 1;
    }

    /// <summary>
    /// Exposes RemoteBookBuffs through PushObject, while BookBuff and StarBuff have their own
    /// getters below.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_RemoteBookBuffs(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name RemoteBookBuffs");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index RemoteBookBuffs on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.RemoteBookBuffs);
        return 1;
    }

    /// <summary>
    /// Exposes IsDropBox through Push.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_IsDropBox(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsDropBox");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsDropBox on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.IsDropBox);
        return 1;
    }

    /// <summary>
    /// Exposes IsNew through Push. The getter only reads the property and changes nothing on the
    /// actor.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_IsNew(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsNew");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsNew on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.IsNew);
        return 1;
    }

    /// <summary>
    /// Exposes StarUpGold through Push after the standard receiver check.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_StarUpGold(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name StarUpGold");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index StarUpGold on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.StarUpGold);
        return 1;
    }

    /// <summary>
    /// Exposes StarUpStone. It follows the same steps as StarUpGold but reads a separate property.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_StarUpStone(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name StarUpStone");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index StarUpStone on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.StarUpStone);
        return 1;
    }

    /// <summary>
    /// Exposes StarBuff. It is one of only two getters in this file that push through PushArray;
    /// the other is Skills.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_StarBuff(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name StarBuff");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index StarBuff on a nil value");
            }
        }
        // PushArray is used here in place of the PushObject call used for most reference members.
        LuaScriptMgr.PushArray(L, obj.StarBuff);
        return 1;
    }

    /// <summary>
    /// Exposes BookBuff through PushObject, not PushArray as StarBuff uses.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_BookBuff(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name BookBuff");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index BookBuff on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.BookBuff);
        return 1;
    }

    /// <summary>
    /// Exposes QualityUpMoneyCount through Push.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_QualityUpMoneyCount(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name QualityUpMoneyCount");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index QualityUpMoneyCount on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.QualityUpMoneyCount);
        return 1;
    }

    /// <summary>
    /// Exposes QualityUpMoneyID through Push. It pairs with QualityUpMoneyCount only by name; each
    /// is read by its own call.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_QualityUpMoneyID(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name QualityUpMoneyID");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index QualityUpMoneyID on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.QualityUpMoneyID);
        return 1;
    }

    /// <summary>
    /// Exposes CanQualityUp through Push. Beyond reading the property, the getter makes no decision
    /// of its own.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_CanQualityUp(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name CanQualityUp");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index CanQualityUp on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.CanQualityUp);
        return 1;
    }

    /// <summary>
    /// Exposes DataDirty through Push. Reading it here only reads the property and resets nothing.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_DataDirty(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name DataDirty");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index DataDirty on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.DataDirty);
        return 1;
    }

    /// <summary>
    /// Exposes EquipCombatPower through Push after the receiver check.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_EquipCombatPower(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name EquipCombatPower");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index EquipCombatPower on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.EquipCombatPower);
        return 1;
    }

    /// <summary>
    /// Exposes GrowAttributeData through PushObject.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_GrowAttributeData(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name GrowAttributeData");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index GrowAttributeData on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.GrowAttributeData);
        return 1;
    }

    /// <summary>
    /// Exposes AutoSkill01. The three AutoSkill getters differ only in the property they read and
    /// the name in their error strings.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_AutoSkill01(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name AutoSkill01");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index AutoSkill01 on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.AutoSkill01);
        return 1;
    }

    /// <summary>
    /// Exposes AutoSkill02 using the same steps as AutoSkill01.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_AutoSkill02(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name AutoSkill02");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index AutoSkill02 on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.AutoSkill02);
        return 1;
    }

    /// <summary>
    /// Exposes AutoSkill03 using the same steps as AutoSkill01 and AutoSkill02.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_AutoSkill03(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name AutoSkill03");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index AutoSkill03 on a nil value");
            }
        }
        LuaScriptMgr.PushObject(L, obj.AutoSkill03);
        return 1;
    }

    /// <summary>
    /// Exposes Skills. Like StarBuff, it pushes through PushArray; the other reference members use
    /// PushObject.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Skills(System.IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PlayerActor obj = (PlayerActor)o;
        if (obj == null) {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
            if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Skills");
            } else {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Skills on a nil value");
            }
        }
        // One array value is pushed, so the return count of 1 still matches what is left on the
        // Lua stack.
        LuaScriptMgr.PushArray(L, obj.Skills);
        return 1;
    }
}
