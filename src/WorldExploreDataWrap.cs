/*
 * Exposes WorldExploreData to Lua scripts through LuaInterface. Register hands the regs method
 * table and the fields accessor table to LuaScriptMgr.RegisterLib. After that, each Lua call or
 * field access on WorldExploreData lands in one of the static callbacks here. Each callback reads
 * its arguments from the Lua stack, converts them to C# types, calls the matching WorldExploreData
 * member, pushes any result back and returns how many values it pushed. Instance accessors take
 * the object from stack slot 1, and property setters take the new value from slot 3. Until
 * Register runs, none of these names exist on the Lua side.
 */
using System;
using LuaInterface;
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// All members are static. Each callback forwards to the WorldExploreData member whose name it
/// carries, so get_X reads X and set_X writes X.
/// </summary>
public class WorldExploreDataWrap
{
    /// <summary>
    /// MonoPInvokeCallback marks each callback so it can be handed to native Lua as a function
    /// pointer under ahead-of-time compilation. The runtime needs the attribute there to build the
    /// native-to-managed entry point, so every callback in this class carries it.
    /// </summary>
    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int _CreateWorldExploreData(IntPtr L)
    {
        // This callback is bound to the name New in regs. A Lua call to WorldExploreData.New
        // therefore raises a Lua error instead of building an object, and Lua reaches an instance
        // through the static Instance field instead.
        LuaDLL.luaL_error(L, "WorldExploreData class does not have a constructor function");
        // The return value is the number of results left on the Lua stack. It is 0 here because
        // the error path produces none.
        return 0;
    }

    /// <summary>
    /// Held in a static field so GetClassType pushes this same Type object on every call.
    /// </summary>
    static Type classType = typeof(WorldExploreData);

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetClassType (IntPtr L)
    {
        // Pushes the System.Type itself rather than an instance of the class.
        LuaScriptMgr.Push(L, classType);
        // One value was pushed, hence 1.
        return 1;
    }

    /// <summary>
    /// Must be called with the live Lua state before any script uses WorldExploreData. The regs and
    /// fields arrays are static field initializers, so C# has them filled before this body reads
    /// them.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // The registered name, the C# type, the method table, the accessor table and a base type
        // of object are passed in that order.
        LuaScriptMgr.RegisterLib(L, "WorldExploreData", typeof(WorldExploreData), regs, fields, typeof(object));
    }

    /// <summary>
    /// Static getters like this one read nothing from the stack. They push the member's value at
    /// access time, so a change made on the C# side shows up on the next Lua read.
    /// </summary>
    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_EXPLORE_POINT_COUNT(IntPtr L)
    {
        // Push picks the Lua representation from the C# type of the value it is given.
        LuaScriptMgr.Push(L, WorldExploreData.EXPLORE_POINT_COUNT);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_EXPLORE_EVENT_NONE(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.EXPLORE_EVENT_NONE);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_MAX_EXPLORE_COUNT_ONE_DAY(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.MAX_EXPLORE_COUNT_ONE_DAY);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_EVENT_NAME_BOX_WOODEN(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.EVENT_NAME_BOX_WOODEN);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_EVENT_NAME_BOX_SILVER(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.EVENT_NAME_BOX_SILVER);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_EVENT_NAME_BOX_GOLDEN(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.EVENT_NAME_BOX_GOLDEN);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_EVENT_NAME_ENEMY_NORMAL(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.EVENT_NAME_ENEMY_NORMAL);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_EVENT_NAME_ENEMY_HERO(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.EVENT_NAME_ENEMY_HERO);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_EVENT_NAME_ENEMY_BOSS(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.EVENT_NAME_ENEMY_BOSS);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_EVENT_NAME_MYSTERY(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.EVENT_NAME_MYSTERY);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_EVENT_NAME_NONE(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.EVENT_NAME_NONE);
        return 1;
    }

    /// <summary>
    /// The six BATTLE_ getters below follow the same static pattern. In fields each one has a null
    /// setter, so this wrapper gives Lua no way to assign them.
    /// </summary>
    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_BATTLE_NORMAL_SCENE(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.BATTLE_NORMAL_SCENE);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_BATTLE_NORMAL_DUNGEON(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.BATTLE_NORMAL_DUNGEON);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_BATTLE_HERO_SCENE(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.BATTLE_HERO_SCENE);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_BATTLE_HERO_DUNGEON(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.BATTLE_HERO_DUNGEON);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_BATTLE_BOSS_SCENE(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.BATTLE_BOSS_SCENE);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_BATTLE_BOSS_DUNGEON(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.BATTLE_BOSS_DUNGEON);
        return 1;
    }

    /// <summary>
    /// explorePointConnectInfo is the one static array with a setter (set_explorePointConnectInfo),
    /// so Lua can both read and replace it.
    /// </summary>
    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_explorePointConnectInfo(IntPtr L)
    {
        // PushArray is used for array members instead of Push. PointPositionMap and ExploreEvents
        // go through the same call.
        LuaScriptMgr.PushArray(L, WorldExploreData.explorePointConnectInfo);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_start_point(IntPtr L)
    {
        // start_point and end_point are read-only from Lua, because fields gives them no setter.
        LuaScriptMgr.Push(L, WorldExploreData.start_point);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_end_point(IntPtr L)
    {
        LuaScriptMgr.Push(L, WorldExploreData.end_point);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_todayExploredCount(IntPtr L)
    {
        // Slot 1 holds the receiver: for obj.todayExploredCount, Lua passes obj here. The null
        // check below covers the case where no WorldExploreData is bound to that slot.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        // A missing receiver is reported as a Lua error. The message depends on what slot 1
        // actually holds.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // A table in slot 1 means the member was looked up on the class table itself, as in
            // WorldExploreData.todayExploredCount, where no instance exists. Anything else, such
            // as nil, gets the nil-index message.
            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name todayExploredCount");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index todayExploredCount on a nil value");
            }
        }

        // Reads the instance field and pushes it as a single result.
        LuaScriptMgr.Push(L, obj.todayExploredCount);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_PointPositionMap(IntPtr L)
    {
        // Read-only array, pushed with PushArray like explorePointConnectInfo.
        LuaScriptMgr.PushArray(L, WorldExploreData.PointPositionMap);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_ExploreEvents(IntPtr L)
    {
        // Read-only as well. The elements are of the nested ExploreEvent type returned singly by
        // GetEvent.
        LuaScriptMgr.PushArray(L, WorldExploreData.ExploreEvents);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        // PushObject pushes the shared instance. Because New refuses to construct one, this field
        // is how Lua obtains an object to call the instance methods in regs.
        LuaScriptMgr.PushObject(L, WorldExploreData.Instance);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_WorldExploreInfo(IntPtr L)
    {
        // Same receiver check as get_todayExploredCount. Each instance getter and setter repeats
        // it, with its own member name in the messages.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name WorldExploreInfo");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index WorldExploreInfo on a nil value");
            }
        }

        // Pushed with PushObject, the call this wrapper uses for reference members such as
        // CurrentDungeonItem and DelayShowItemAwards.
        LuaScriptMgr.PushObject(L, obj.WorldExploreInfo);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_CurrentPoint(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CurrentPoint");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CurrentPoint on a nil value");
            }
        }

        // Read-only in Lua, because fields lists CurrentPoint with no setter. Scripts can read it
        // but cannot assign it through this wrapper.
        LuaScriptMgr.Push(L, obj.CurrentPoint);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_GetExploreCount(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name GetExploreCount");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index GetExploreCount on a nil value");
            }
        }

        // GetExploreCount is registered in fields, not in regs. Lua reads it as
        // obj.GetExploreCount, not by calling obj:GetExploreCount().
        LuaScriptMgr.Push(L, obj.GetExploreCount);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_UIExplore(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name UIExplore");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index UIExplore on a nil value");
            }
        }

        // UIExplore is readable and writable. Its setter, set_UIExplore, expects a UIWorldExplore
        // Unity object.
        LuaScriptMgr.Push(L, obj.UIExplore);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_UIOpenChest(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name UIOpenChest");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index UIOpenChest on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.UIOpenChest);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_UIDailyActivity(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name UIDailyActivity");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index UIDailyActivity on a nil value");
            }
        }

        // UIOpenChest and UIDailyActivity follow the same read and write pattern as UIExplore,
        // each with its own page type.
        LuaScriptMgr.Push(L, obj.UIDailyActivity);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_CurrentBattlePoint(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CurrentBattlePoint");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CurrentBattlePoint on a nil value");
            }
        }

        // CurrentBattlePoint is writable from Lua through set_CurrentBattlePoint, unlike
        // CurrentPoint.
        LuaScriptMgr.Push(L, obj.CurrentBattlePoint);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_HasStart(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name HasStart");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index HasStart on a nil value");
            }
        }

        // HasStart is pushed as a value, and set_HasStart writes it back from a Lua boolean.
        LuaScriptMgr.Push(L, obj.HasStart);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_CurrentDungeonItem(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CurrentDungeonItem");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CurrentDungeonItem on a nil value");
            }
        }

        // Read-only from Lua, because fields gives CurrentDungeonItem a null setter.
        LuaScriptMgr.PushObject(L, obj.CurrentDungeonItem);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int get_DelayShowItemAwards(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name DelayShowItemAwards");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index DelayShowItemAwards on a nil value");
            }
        }

        // Pushed with PushObject rather than PushArray. The matching setter reads a
        // List<ProtoItemInfo> object back.
        LuaScriptMgr.PushObject(L, obj.DelayShowItemAwards);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int set_explorePointConnectInfo(IntPtr L)
    {
        // As a static setter, it needs no receiver check. The new value sits in slot 3 because
        // Lua's assignment metamethod receives the table, the key and the value in that order.
        // With an element type of Int32[], each element read is itself an int array.
        WorldExploreData.explorePointConnectInfo = LuaScriptMgr.GetArrayObject<System.Int32[]>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int set_todayExploredCount(IntPtr L)
    {
        // Setters check the receiver exactly as the getters do, so a missing instance raises the
        // same two messages.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name todayExploredCount");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index todayExploredCount on a nil value");
            }
        }

        // GetNumber returns a Lua number, and the cast truncates it toward zero. Assigning 2.9
        // stores 2, and -1.5 stores -1.
        obj.todayExploredCount = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int set_UIExplore(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name UIExplore");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index UIExplore on a nil value");
            }
        }

        // GetUnityObject reads slot 3 as a UIWorldExplore, and the cast gives it the field's
        // static type for the assignment.
        obj.UIExplore = (UIWorldExplore)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIWorldExplore));
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int set_UIOpenChest(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name UIOpenChest");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index UIOpenChest on a nil value");
            }
        }

        // Same as set_UIExplore, but the value must be a UIWorldExploreOpenChestPage.
        obj.UIOpenChest = (UIWorldExploreOpenChestPage)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIWorldExploreOpenChestPage));
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int set_UIDailyActivity(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name UIDailyActivity");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index UIDailyActivity on a nil value");
            }
        }

        // Same pattern again, with UIDailyActivityPage as the expected type.
        obj.UIDailyActivity = (UIDailyActivityPage)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIDailyActivityPage));
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int set_CurrentBattlePoint(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CurrentBattlePoint");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CurrentBattlePoint on a nil value");
            }
        }

        // Truncated like todayExploredCount, so assigning 4.0 or 4.5 both store 4.
        obj.CurrentBattlePoint = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int set_HasStart(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name HasStart");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index HasStart on a nil value");
            }
        }

        // GetBoolean reads slot 3 as a Lua boolean.
        obj.HasStart = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int set_DelayShowItemAwards(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        WorldExploreData obj = (WorldExploreData)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name DelayShowItemAwards");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index DelayShowItemAwards on a nil value");
            }
        }

        // GetNetObject reads a C# object of the given List<ProtoItemInfo> type from slot 3, and
        // the cast assigns it.
        obj.DelayShowItemAwards = (List<ProtoItemInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<ProtoItemInfo>));
        return 0;
    }

    /// <summary>
    /// This is the table of Lua-callable methods, keyed by the names scripts use. New and
    /// GetClassType map to the two helpers at the top, not to WorldExploreData members. Changing a
    /// string here changes the name Lua sees without touching the C# method.
    /// </summary>
    static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("CanMoveFromTo", CanMoveFromTo),
        new LuaMethod("GetEvent", GetEvent),
        new LuaMethod("EventNameByID", EventNameByID),
        new LuaMethod("EventIDByName", EventIDByName),
        new LuaMethod("BattleSceneIDByEvent", BattleSceneIDByEvent),
        new LuaMethod("GetOpenChestPrice", GetOpenChestPrice),
        new LuaMethod("GetMaxOpenCount", GetMaxOpenCount),
        new LuaMethod("GetWorldExploreMaxEnterCount", GetWorldExploreMaxEnterCount),
        new LuaMethod("IsActive", IsActive),
        new LuaMethod("Dispose", Dispose),
        new LuaMethod("RequestWorldExploreCount", RequestWorldExploreCount),
        new LuaMethod("RequestWorldExploreMap", RequestWorldExploreMap),
        new LuaMethod("OnRequestWorldExploreMap", OnRequestWorldExploreMap),
        new LuaMethod("RequestWorldExploreMove", RequestWorldExploreMove),
        new LuaMethod("OnRequestWorldExploreMove", OnRequestWorldExploreMove),
        new LuaMethod("RequestWorldExploreQuickGo", RequestWorldExploreQuickGo),
        new LuaMethod("OnRequestWorldExploreQuickGo", OnRequestWorldExploreQuickGo),
        new LuaMethod("CanMove", CanMove),
        new LuaMethod("GetPointByPosition", GetPointByPosition),
        new LuaMethod("HasPassBy", HasPassBy),
        new LuaMethod("GetStatus", GetStatus),
        new LuaMethod("GetVisible", GetVisible),
        new LuaMethod("GetEventType", GetEventType),
        new LuaMethod("GetEventName", GetEventName),
        new LuaMethod("GetExtraArgs", GetExtraArgs),
        new LuaMethod("GetDungeon", GetDungeon),
        new LuaMethod("SetExploreBattleResult", SetExploreBattleResult),
        new LuaMethod("InitBattleDungeonItems", InitBattleDungeonItems),
        new LuaMethod("GetPointFreeOpenChestCount", GetPointFreeOpenChestCount),
        new LuaMethod("GetCaptain", GetCaptain),
        new LuaMethod("UpdateExploreUI", UpdateExploreUI),
        new LuaMethod("New", _CreateWorldExploreData),
        new LuaMethod("GetClassType", GetClassType),
    };

    /// <summary>
    /// This is the accessor table: each entry pairs a Lua field name with a getter and an optional
    /// setter. A null setter leaves the field read-only from Lua. The writable fields are
    /// explorePointConnectInfo, todayExploredCount, UIExplore, UIOpenChest, UIDailyActivity,
    /// CurrentBattlePoint, HasStart and DelayShowItemAwards.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("EXPLORE_POINT_COUNT", get_EXPLORE_POINT_COUNT, null),
        new LuaField("EXPLORE_EVENT_NONE", get_EXPLORE_EVENT_NONE, null),
        new LuaField("MAX_EXPLORE_COUNT_ONE_DAY", get_MAX_EXPLORE_COUNT_ONE_DAY, null),
        new LuaField("EVENT_NAME_BOX_WOODEN", get_EVENT_NAME_BOX_WOODEN, null),
        new LuaField("EVENT_NAME_BOX_SILVER", get_EVENT_NAME_BOX_SILVER, null),
        new LuaField("EVENT_NAME_BOX_GOLDEN", get_EVENT_NAME_BOX_GOLDEN, null),
        new LuaField("EVENT_NAME_ENEMY_NORMAL", get_EVENT_NAME_ENEMY_NORMAL, null),
        new LuaField("EVENT_NAME_ENEMY_HERO", get_EVENT_NAME_ENEMY_HERO, null),
        new LuaField("EVENT_NAME_ENEMY_BOSS", get_EVENT_NAME_ENEMY_BOSS, null),
        new LuaField("EVENT_NAME_MYSTERY", get_EVENT_NAME_MYSTERY, null),
        new LuaField("EVENT_NAME_NONE", get_EVENT_NAME_NONE, null),
        new LuaField("BATTLE_NORMAL_SCENE", get_BATTLE_NORMAL_SCENE, null),
        new LuaField("BATTLE_NORMAL_DUNGEON", get_BATTLE_NORMAL_DUNGEON, null),
        new LuaField("BATTLE_HERO_SCENE", get_BATTLE_HERO_SCENE, null),
        new LuaField("BATTLE_HERO_DUNGEON", get_BATTLE_HERO_DUNGEON, null),
        new LuaField("BATTLE_BOSS_SCENE", get_BATTLE_BOSS_SCENE, null),
        new LuaField("BATTLE_BOSS_DUNGEON", get_BATTLE_BOSS_DUNGEON, null),
        new LuaField("explorePointConnectInfo", get_explorePointConnectInfo, set_explorePointConnectInfo),
        new LuaField("start_point", get_start_point, null),
        new LuaField("end_point", get_end_point, null),
        new LuaField("todayExploredCount", get_todayExploredCount, set_todayExploredCount),
        new LuaField("PointPositionMap", get_PointPositionMap, null),
        new LuaField("ExploreEvents", get_ExploreEvents, null),
        new LuaField("Instance", get_Instance, null),
        new LuaField("WorldExploreInfo", get_WorldExploreInfo, null),
        new LuaField("CurrentPoint", get_CurrentPoint, null),
        new LuaField("GetExploreCount", get_GetExploreCount, null),
        new LuaField("UIExplore", get_UIExplore, set_UIExplore),
        new LuaField("UIOpenChest", get_UIOpenChest, set_UIOpenChest),
        new LuaField("UIDailyActivity", get_UIDailyActivity, set_UIDailyActivity),
        new LuaField("CurrentBattlePoint", get_CurrentBattlePoint, set_CurrentBattlePoint),
        new LuaField("HasStart", get_HasStart, set_HasStart),
        new LuaField("CurrentDungeonItem", get_CurrentDungeonItem, null),
        new LuaField("DelayShowItemAwards", get_DelayShowItemAwards, set_DelayShowItemAwards),
    };

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int CanMoveFromTo(IntPtr L)
    {
        // Static methods are called with dot syntax, so the count covers only the real arguments.
        // WorldExploreData.CanMoveFromTo(3, 5) passes exactly 2 values. A colon call would add the
        // class table as a third value and not match this count.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Both point numbers are truncated to int before the static lookup. A Lua value of 3.5
        // arrives as 3.
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        bool o = WorldExploreData.CanMoveFromTo(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetEvent(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
        // GetEvent returns the nested ExploreEvent type.
        WorldExploreData.ExploreEvent o = WorldExploreData.GetEvent(arg0);
        // The event is pushed with PushValue, not Push or PushObject as the other results are.
        LuaScriptMgr.PushValue(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int EventNameByID(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
        string o = WorldExploreData.EventNameByID(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int EventIDByName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetLuaString reads the event name from slot 1, and the lookup returns an int ID that is
        // pushed back.
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        int o = WorldExploreData.EventIDByName(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int BattleSceneIDByEvent(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
        // The event argument arrives as an int, and the int scene ID returned is pushed as one
        // value.
        int o = WorldExploreData.BattleSceneIDByEvent(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetOpenChestPrice(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
        // The argument is truncated to int, and the price returned by the static method is pushed
        // as one number.
        int o = WorldExploreData.GetOpenChestPrice(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetMaxOpenCount(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
        int o = WorldExploreData.GetMaxOpenCount(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetWorldExploreMaxEnterCount(IntPtr L)
    {
        // A static method with no arguments: CheckArgsCount(L, 0) means any value passed from Lua
        // fails the check.
        LuaScriptMgr.CheckArgsCount(L, 0);
        int o = WorldExploreData.GetWorldExploreMaxEnterCount();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int IsActive(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // The bool result comes from the static IsActive, so no instance is needed to query it.
        bool o = WorldExploreData.IsActive();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int Dispose(IntPtr L)
    {
        // Instance methods count the receiver. obj:Dispose() supplies one value, obj itself, which
        // matches the 1 here.
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetNetObjectSelf fetches the receiver from slot 1, with the class name passed alongside
        // for the lookup.
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        obj.Dispose();
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int RequestWorldExploreCount(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        // Slot 2 holds the single bool argument, because slot 1 is taken by the receiver.
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.RequestWorldExploreCount(arg0);
        // The request method returns nothing, so no value is pushed and 0 is returned.
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int RequestWorldExploreMap(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.RequestWorldExploreMap(arg0);
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int OnRequestWorldExploreMap(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        // The ProtoWorldExplore argument is read from slot 2 as a C# object.
        // OnRequestWorldExploreMap is exposed directly, so Lua can pass in a message object it
        // already holds.
        ProtoWorldExplore arg0 = (ProtoWorldExplore)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoWorldExplore));
        obj.OnRequestWorldExploreMap(arg0);
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int RequestWorldExploreMove(IntPtr L)
    {
        // Three values are expected: the receiver, an int, and an array.
        LuaScriptMgr.CheckArgsCount(L, 3);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        // GetArrayNumber reads a Lua array of numbers into Int32[]. obj:RequestWorldExploreMove(7,
        // {2, 5, 7}) yields arg0 = 7 and arg1 = [2, 5, 7].
        System.Int32[] arg1 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
        obj.RequestWorldExploreMove(arg0,arg1);
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int OnRequestWorldExploreMove(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        // This takes a ProtoWorldExploreMove, the same read-from-slot-2 pattern as
        // OnRequestWorldExploreMap.
        ProtoWorldExploreMove arg0 = (ProtoWorldExploreMove)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoWorldExploreMove));
        obj.OnRequestWorldExploreMove(arg0);
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int RequestWorldExploreQuickGo(IntPtr L)
    {
        // Only the receiver is expected: obj:RequestWorldExploreQuickGo() supplies one value.
        LuaScriptMgr.CheckArgsCount(L, 1);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        obj.RequestWorldExploreQuickGo();
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int OnRequestWorldExploreQuickGo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        // This handler takes a JSONObject, whereas the map and move handlers take Proto message
        // types.
        JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
        obj.OnRequestWorldExploreQuickGo(arg0);
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int CanMove(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // This is the instance counterpart of the static CanMoveFromTo. It takes one point and
        // answers from obj's own state.
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        bool o = obj.CanMove(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetPointByPosition(IntPtr L)
    {
        // Three values are expected: the receiver plus two ints. For obj:GetPointByPosition(2, 3),
        // arg0 = 2 and arg1 = 3, and the int result is pushed back.
        LuaScriptMgr.CheckArgsCount(L, 3);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        int o = obj.GetPointByPosition(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int HasPassBy(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        // The bool answer for the given point is pushed as one value.
        bool o = obj.HasPassBy(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetStatus(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        ExplorePointStatus o = obj.GetStatus(arg0);
        // The ExplorePointStatus result goes to Push, which picks its Lua form from the C# type.
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetVisible(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        // GetVisible takes one point after the receiver and returns a bool for it.
        bool o = obj.GetVisible(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetEventType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        // The event type comes back as an int. GetEventName below gives the string for the same
        // point.
        int o = obj.GetEventType(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetEventName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        string o = obj.GetEventName(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetExtraArgs(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        JSONObject o = obj.GetExtraArgs(arg0);
        // The JSONObject result is pushed with PushObject, so Lua receives the C# object.
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetDungeon(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        DungeonItem o = obj.GetDungeon(arg0);
        // The DungeonItem for the given point is pushed as an object.
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int SetExploreBattleResult(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        // This call acts on obj with one int and leaves no result on the stack, hence 0.
        obj.SetExploreBattleResult(arg0);
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int InitBattleDungeonItems(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        // Takes only the receiver, as shown by CheckArgsCount(L, 1), and returns nothing to Lua.
        obj.InitBattleDungeonItems();
        return 0;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetPointFreeOpenChestCount(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        // The per-point count is an int, pushed back as a Lua number.
        int o = obj.GetPointFreeOpenChestCount(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int GetCaptain(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        // The PlayerActor returned for the given number is pushed with PushObject.
        PlayerActor o = obj.GetCaptain(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback (typeof (LuaCSFunction))]
    static int UpdateExploreUI(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        WorldExploreData obj = (WorldExploreData)LuaScriptMgr.GetNetObjectSelf(L, 1, "WorldExploreData");
        // Takes only the receiver and returns nothing to Lua, like InitBattleDungeonItems.
        obj.UpdateExploreUI();
        return 0;
    }
}
