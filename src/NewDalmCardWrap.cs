/*
 * Exposes the NewDalmCard class to Lua scripts under the global library name "NewDalmCard".
 * Register builds one table of method callbacks and one of field accessors and hands both to
 * LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack, turns slot 1
 * into the NewDalmCard it acts on, then calls or reads the matching C# member and pushes any
 * result back. Each callback returns how many values it left for Lua. Instance, StartTime and
 * EndTime are read from the type itself, with no object on the stack, while every other accessor
 * needs an object in slot 1.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

public class NewDalmCardWrap
{
    public NewDalmCardWrap()
    {
    }

    /// <summary>
    /// Must run against a live Lua state before any script touches NewDalmCard. Each LuaMethod or
    /// LuaField pairs the name Lua will use with the static callback below that serves it, and
    /// typeof(object) is passed as the base type.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Ten script-callable methods. "New" maps to _CreateNewDalmCard rather than a same-named
        // method, and GetClassType hands back the cached Type in classType instead of calling into
        // NewDalmCard.
        LuaMethod[] methods = new LuaMethod[] { new LuaMethod("GetSelectCount", NewDalmCardWrap.GetSelectCount), new LuaMethod("GetLastCardSelectArr", NewDalmCardWrap.GetLastCardSelectArr), new LuaMethod("GetCardsInformation", NewDalmCardWrap.GetCardsInformation), new LuaMethod("Refresh", NewDalmCardWrap.Refresh), new LuaMethod("RequestGetCards", NewDalmCardWrap.RequestGetCards), new LuaMethod("RequestCardSelectResult", NewDalmCardWrap.RequestCardSelectResult), new LuaMethod("ShowReward", NewDalmCardWrap.ShowReward), new LuaMethod("AddMsg", NewDalmCardWrap.AddMsg), new LuaMethod("New", NewDalmCardWrap._CreateNewDalmCard), new LuaMethod("GetClassType", NewDalmCardWrap.GetClassType) };
        // Each field gets a getter and an optional setter. The seven with a null setter (Instance,
        // LastRewardsNumLevel, StartTime, EndTime, StartTimeString, EndTimeString, IsInTimeOpen)
        // are read-only from Lua. The other eight can be assigned through the set_ callbacks.
        LuaField[] fields = new LuaField[] { new LuaField("Instance", NewDalmCardWrap.get_Instance, null), new LuaField("IsSelected", NewDalmCardWrap.get_IsSelected, NewDalmCardWrap.set_IsSelected), new LuaField("Cards_Selected", NewDalmCardWrap.get_Cards_Selected, NewDalmCardWrap.set_Cards_Selected), new LuaField("Cards_All", NewDalmCardWrap.get_Cards_All, NewDalmCardWrap.set_Cards_All), new LuaField("Last_CardsSelected", NewDalmCardWrap.get_Last_CardsSelected, NewDalmCardWrap.set_Last_CardsSelected), new LuaField("LastRewardsNumLevel", NewDalmCardWrap.get_LastRewardsNumLevel, null), new LuaField("IsTrue", NewDalmCardWrap.get_IsTrue, NewDalmCardWrap.set_IsTrue), new LuaField("Msg", NewDalmCardWrap.get_Msg, NewDalmCardWrap.set_Msg), new LuaField("LastCards_All", NewDalmCardWrap.get_LastCards_All, NewDalmCardWrap.set_LastCards_All), new LuaField("Play_Time", NewDalmCardWrap.get_Play_Time, NewDalmCardWrap.set_Play_Time), new LuaField("StartTime", NewDalmCardWrap.get_StartTime, null), new LuaField("EndTime", NewDalmCardWrap.get_EndTime, null), new LuaField("StartTimeString", NewDalmCardWrap.get_StartTimeString, null), new LuaField("EndTimeString", NewDalmCardWrap.get_EndTimeString, null), new LuaField("IsInTimeOpen", NewDalmCardWrap.get_IsInTimeOpen, null) };
        LuaScriptMgr.RegisterLib(L, "NewDalmCard", typeof(NewDalmCard), methods, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateNewDalmCard(IntPtr L)
    {
        // lua_gettop gives the number of arguments Lua passed. NewDalmCard.New() arrives with 0
        // and builds an object, while NewDalmCard.New(5) arrives with 1 and takes the error
        // branch.
        int count = LuaDLL.lua_gettop(L);
        if (count == 0)
        {
            NewDalmCard newDalmCard = new NewDalmCard();
            LuaScriptMgr.PushObject(L, newDalmCard);
            // One result, the new wrapped object, is left on the stack.
            return 1;
        }
        // Any argument count other than zero is reported as a Lua error naming NewDalmCard.New.
        // The 0 after it declares no results.
        LuaDLL.luaL_error(L, "invalid arguments to method: NewDalmCard.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        // Pushes the Type cached in classType at the bottom of the class, so no object or argument
        // is read from the stack.
        LuaScriptMgr.Push(L, NewDalmCardWrap.classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Instance(IntPtr L)
    {
        // Instance is static on NewDalmCard, so this getter ignores the stack contents and pushes
        // whatever the static member currently holds.
        LuaScriptMgr.PushObject(L, NewDalmCard.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_IsSelected(IntPtr L)
    {
        // Slot 1 holds the value being indexed. GetLuaObject maps it back to its .NET object, and
        // the explicit cast turns a null result into null but a non-NewDalmCard object into an
        // InvalidCastException.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            // A null object is split into two messages. A plain Lua table that maps to no .NET
            // object is reported as an unknown member, and anything else, such as nil, is reported
            // as indexing a nil value. The same guard is repeated in every instance getter and
            // setter below.
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsSelected");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsSelected on a nil value");
            }
        }
        // A Lua boolean is pushed, so scripts read IsSelected as true or false.
        LuaScriptMgr.Push(L, newDalmCard.IsSelected);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Cards_Selected(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Cards_Selected");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Cards_Selected on a nil value");
            }
        }
        // PushArray converts the int array into a Lua array table, so edits to that table from Lua
        // do not go back through set_Cards_Selected.
        LuaScriptMgr.PushArray(L, newDalmCard.Cards_Selected);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Cards_All(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Cards_All");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Cards_All on a nil value");
            }
        }
        // Cards_All is pushed as an array of DalmCardInformation, so each element reaches Lua as a
        // wrapped object inside a table.
        LuaScriptMgr.PushArray(L, newDalmCard.Cards_All);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Last_CardsSelected(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Last_CardsSelected");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Last_CardsSelected on a nil value");
            }
        }
        // Unlike the int array above, this List<int> is pushed whole with PushObject, so Lua sees
        // the .NET list object rather than a table of numbers.
        LuaScriptMgr.PushObject(L, newDalmCard.Last_CardsSelected);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_LastRewardsNumLevel(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name LastRewardsNumLevel");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index LastRewardsNumLevel on a nil value");
            }
        }
        // Read-only from Lua, since Register gives LastRewardsNumLevel no setter.
        LuaScriptMgr.Push(L, newDalmCard.LastRewardsNumLevel);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_IsTrue(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsTrue");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsTrue on a nil value");
            }
        }
        // IsTrue is pushed as a boolean, read the same way as IsSelected.
        LuaScriptMgr.Push(L, newDalmCard.IsTrue);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Msg(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Msg");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Msg on a nil value");
            }
        }
        // Msg is pushed as a wrapped MsgInforMation object, matching the type set_Msg expects
        // back.
        LuaScriptMgr.PushObject(L, newDalmCard.Msg);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_LastCards_All(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name LastCards_All");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index LastCards_All on a nil value");
            }
        }
        // LastCards_All uses the same array conversion as Cards_All, and its setter reads it back
        // with the same element type.
        LuaScriptMgr.PushArray(L, newDalmCard.LastCards_All);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Play_Time(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Play_Time");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Play_Time on a nil value");
            }
        }
        // Play_Time is an int value on the instance and is pushed as a Lua number.
        LuaScriptMgr.Push(L, newDalmCard.Play_Time);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_StartTime(IntPtr L)
    {
        // StartTime is static on NewDalmCard and goes through PushValue. No object is read from
        // slot 1, so it works when indexed from the class table as well as from an instance.
        LuaScriptMgr.PushValue(L, NewDalmCard.StartTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EndTime(IntPtr L)
    {
        // EndTime is static too, pushed the same way as StartTime.
        LuaScriptMgr.PushValue(L, NewDalmCard.EndTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_StartTimeString(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name StartTimeString");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index StartTimeString on a nil value");
            }
        }
        // Unlike the static StartTime, the string form is read from an instance, so it goes
        // through the usual slot-1 object check.
        LuaScriptMgr.Push(L, newDalmCard.StartTimeString);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EndTimeString(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name EndTimeString");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index EndTimeString on a nil value");
            }
        }
        // EndTimeString comes from the instance, like StartTimeString.
        LuaScriptMgr.Push(L, newDalmCard.EndTimeString);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_IsInTimeOpen(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsInTimeOpen");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsInTimeOpen on a nil value");
            }
        }
        // IsInTimeOpen is an instance member, even though the two times it sits beside are static.
        LuaScriptMgr.Push(L, newDalmCard.IsInTimeOpen);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_IsSelected(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsSelected");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsSelected on a nil value");
            }
        }
        // Setters read the assigned value from slot 3. Slot 2 is never read, and the value is
        // taken through GetBoolean.
        newDalmCard.IsSelected = LuaScriptMgr.GetBoolean(L, 3);
        // Assignments return no values to Lua.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Cards_Selected(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Cards_Selected");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Cards_Selected on a nil value");
            }
        }
        // GetArrayNumber<int> builds a fresh int array from the Lua value in slot 3 and replaces
        // the previous array outright.
        newDalmCard.Cards_Selected = LuaScriptMgr.GetArrayNumber<int>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Cards_All(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Cards_All");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Cards_All on a nil value");
            }
        }
        // The Lua value is converted element by element to DalmCardInformation, and the result
        // replaces Cards_All as a whole.
        newDalmCard.Cards_All = LuaScriptMgr.GetArrayObject<DalmCardInformation>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Last_CardsSelected(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Last_CardsSelected");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Last_CardsSelected on a nil value");
            }
        }
        // The value must come through GetNetObject as a List<int>, which is the same wrapped form
        // get_Last_CardsSelected pushes. Reading the field, changing it and assigning it back
        // round-trips the same type.
        newDalmCard.Last_CardsSelected = (List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<int>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_IsTrue(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsTrue");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsTrue on a nil value");
            }
        }
        // IsTrue is set from a Lua boolean in slot 3, like IsSelected.
        newDalmCard.IsTrue = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Msg(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Msg");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Msg on a nil value");
            }
        }
        // Slot 3 is fetched as a MsgInforMation and cast to that type before it is stored.
        newDalmCard.Msg = (MsgInforMation)LuaScriptMgr.GetNetObject(L, 3, typeof(MsgInforMation));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_LastCards_All(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name LastCards_All");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index LastCards_All on a nil value");
            }
        }
        // Same conversion as set_Cards_All, applied to the LastCards_All array.
        newDalmCard.LastCards_All = LuaScriptMgr.GetArrayObject<DalmCardInformation>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Play_Time(IntPtr L)
    {
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)luaObject;
        if (newDalmCard == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Play_Time");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Play_Time on a nil value");
            }
        }
        // The Lua number is cast to int, which drops any fraction, so assigning 2.9 stores 2 and
        // -1.5 stores -1.
        newDalmCard.Play_Time = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetSelectCount(IntPtr L)
    {
        // Exactly one argument, the object itself, is expected, as in card:GetSelectCount(). Any
        // other count is rejected before the object is fetched.
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetNetObjectSelf fetches slot 1 as the receiver and is given the type name "NewDalmCard"
        // to check against.
        NewDalmCard newDalmCard = (NewDalmCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewDalmCard");
        int selectCount = newDalmCard.GetSelectCount();
        // The int count comes back to Lua as a single number result.
        LuaScriptMgr.Push(L, selectCount);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetLastCardSelectArr(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        NewDalmCard newDalmCard = (NewDalmCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewDalmCard");
        // The returned int array reaches Lua as a table built by PushArray.
        int[] lastCardSelectArr = newDalmCard.GetLastCardSelectArr();
        LuaScriptMgr.PushArray(L, lastCardSelectArr);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetCardsInformation(IntPtr L)
    {
        // Two arguments are expected: the receiver and one DalmCardInformation, as in
        // card:GetCardsInformation(info).
        LuaScriptMgr.CheckArgsCount(L, 2);
        NewDalmCard newDalmCard = (NewDalmCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewDalmCard");
        DalmCardInformation card = (DalmCardInformation)LuaScriptMgr.GetNetObject(L, 2, typeof(DalmCardInformation));
        // The card from slot 2 is passed straight through, and the int array it yields is pushed
        // as a Lua table.
        int[] cardsInformation = newDalmCard.GetCardsInformation(card);
        LuaScriptMgr.PushArray(L, cardsInformation);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Refresh(IntPtr L)
    {
        // Takes only the receiver and returns nothing, so Lua gets zero results.
        LuaScriptMgr.CheckArgsCount(L, 1);
        ((NewDalmCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewDalmCard")).Refresh();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int RequestGetCards(IntPtr L)
    {
        // RequestGetCards takes only the receiver and leaves no result for Lua.
        LuaScriptMgr.CheckArgsCount(L, 1);
        ((NewDalmCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewDalmCard")).RequestGetCards();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int RequestCardSelectResult(IntPtr L)
    {
        // Two arguments are expected, the receiver and a numeric index.
        LuaScriptMgr.CheckArgsCount(L, 2);
        NewDalmCard newDalmCard = (NewDalmCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewDalmCard");
        // The index is a Lua number cast to int, so 3.7 is passed as 3.
        int index = (int)LuaScriptMgr.GetNumber(L, 2);
        int result = newDalmCard.RequestCardSelectResult(index);
        // The int returned by RequestCardSelectResult becomes the single Lua result.
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ShowReward(IntPtr L)
    {
        // ShowReward takes only the receiver and leaves nothing on the stack.
        LuaScriptMgr.CheckArgsCount(L, 1);
        ((NewDalmCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewDalmCard")).ShowReward();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int AddMsg(IntPtr L)
    {
        // Two arguments are expected: the receiver and a JSONObject in slot 2, which is fetched by
        // type and cast before being handed to AddMsg. Nothing is returned to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        ((NewDalmCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "NewDalmCard")).AddMsg((JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject)));
        return 0;
    }

    /// <summary>
    /// Set once when the class is initialized and read by GetClassType, so each call pushes the
    /// same Type instance.
    /// </summary>
    private static Type classType = typeof(NewDalmCard);
}
