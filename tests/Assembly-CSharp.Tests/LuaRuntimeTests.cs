/*
 * Runs Lua through a full LuaScriptMgr bound to the game's wraps. It checks that script errors
 * surface as Lua errors or as LuaException without breaking the state, and that class tables
 * compare by identity. It also checks that scripts can build objects, read and set fields, call
 * methods, pick overloads and serialize table rows. Lua numbers come back to C# as double, which
 * is why the expected values are 7.0 and the like.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaRuntimeTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own Lua state, which
    /// Dispose tears down.
    /// </summary>
    readonly LuaScriptMgr mgr = new LuaScriptMgr(LuaScriptMgr.LuaPath());

    public LuaRuntimeTests()
    {
        // As GameMgr starts Lua: LuaBinder.FirstBind, then LuaBinder.Bind for the rest.
        mgr.Start();
        mgr.BindOthers();
    }

    public void Dispose() { mgr.Destroy(); }

    [Fact]
    public void RepeatedErrorsFromAProjectWrapLeaveTheStateUsable()
    {
        // Each bad call, twenty times over, raises its Lua error: no battle runs, so BattleShareData.IsFighting throws in
        // C#; no overload fits; a read-only field; a class without a constructor; a number expected; a method called
        // with '.' lacks its object.
        object[] r = mgr.DoString(@"
            local calls = {
              function() return BattleShareData.IsFighting end,
              function() return ActivitiesAddupChargeTable.New(1) end,
              function() ActivitiesAddupChargeTable.New().ActivityName = 'x' end,
              function() return PlayerActor.CreatePlayerActor('x') end,
              function() return BattleConfig.New() end,
              function() return ResultFellowItem.New('a', 1, 2, 3) end,
              function() InputAgent.Instance.PushPoint({}) end,
              function() return DictDataTable.New('x') end,
            }
            local failed, last = 0, {}
            for i = 1, 20 do
              for j, call in ipairs(calls) do
                local ok, e = pcall(call)
                if not ok then failed, last[j] = failed + 1, e end
              end
            end
            return failed, unpack(last)");
        // Eight calls over twenty rounds: 160 means every call failed every time.
        Assert.Equal(160.0, r[0]);
        string[] expected = { "NullReferenceException", "invalid arguments to method: ActivitiesAddupChargeTable.New", "read-only",
            "invalid arguments to method: PlayerActor.CreatePlayerActor", "BattleConfig class does not have a constructor", "number expected",
            "arguments", "invalid arguments to method: Dictionary<string,object>.New" };
        // last[j] holds the final error of call j, so r[i + 1] lines up with expected[i].
        for (int i = 0; i < expected.Length; i++) Assert.Contains(expected[i], (string)r[i + 1]);
        for (int i = 0; i < 20; i++)
        {
            // The same error, raised from C# through DoString, arrives as a LuaException every
            // time.
            LuaException e = Assert.Throws<LuaException>(() => mgr.DoString("return BattleShareData.IsFighting"));
            Assert.Contains("NullReferenceException", e.Message);
        }
        // After all these errors, the state can still read a property and build an object.
        Assert.Equal(new object[] { 1.0, "userdata" }, mgr.DoString("return MonthCardData.CanDrawMoney, type(ActivitiesAddupChargeTable.New())"));
    }

    [Fact]
    public void ClassesAreEqualOnlyToThemselvesAndKeepTheirNestedTypesWhenRegisteredAgain()
    {
        // Registering these wraps a second time must keep nested types such as JSONObject.Type and
        // TWayPoint.TWayPointItem reachable.
        JSONObjectWrap.Register(mgr.lua.L);
        TWayPointWrap.Register(mgr.lua.L);
        object[] r = mgr.DoString(@"
            return UIManager == EventMgr, UIManager == UIManager, JSONObject.Type.STRING, TWayPoint.TWayPointItem ~= nil,
                RewardFrom.IntToEnum(2) == RewardFrom.ShippingTrade, RewardFrom.IntToEnum(2) == RewardFrom.SevenDays,
                RewardFrom.ShippingTrade, type(JSONObject.New)");
        // Two different classes compare unequal, a class equals itself, and IntToEnum(2) equals
        // ShippingTrade but not SevenDays.
        Assert.Equal(new object[] { false, true, JSONObject.Type.STRING, true, true, false, RewardFrom.ShippingTrade, "function" }, r);
    }

    [Fact]
    public void ScriptReadsAndSavesATableRowThroughItsWrap()
    {
        Dictionary<object, object> json = new Dictionary<object, object> { { 7, new Dictionary<object, object> {
            { "ActivityType", 3 }, { "ActivityDescription", "d" }, { "ActivityName", "Fleet week" },
            { "isOpen", 5 }, { "ActivityRewardGroupId", 9 }, { "HowManyWeekLast", 2 } } } };
        TableBase row = ActivitiesAddupChargeTable.Converter(json)[7];
        mgr.DoString("function Save(row, stream) row:Serialize(stream) return row.ActivityName, row.Enable, row.id end");
        MemoryStream stream = new MemoryStream();

        // Serialize runs from Lua into the C# stream, and the row's fields come back to C# as Lua
        // values.
        object[] r = mgr.CallLuaFunction("Save", row, stream);

        Assert.Equal(new object[] { "Fleet week", 1.0, 7.0 }, r);
        ActivitiesAddupChargeTable copy = new ActivitiesAddupChargeTable();
        stream.Position = 0;
        copy.Deserialize(stream);
        // The copy read back from the stream holds the reward group id 9, which was given as
        // ActivityRewardGroupId.
        Assert.Equal(9, copy.RewardGroupId);
    }

    [Fact]
    public void ScriptCreatesAnObjectReadsAndSetsFieldsAndCallsMethods()
    {
        object[] r = mgr.DoString(@"
            local f = ResultFellowItem.New(7, 10, 250, 2)
            f.LevelUp = 5
            local d = DictDataTable.New(4)
            d:Add('fleet', f.PreExp)
            InputAgent.Instance:PushPoint({ x = 1, y = 2, z = 3 })
            return f.Id, f.LevelUp, d:ContainsKey('fleet'), d.Count, d, InputAgent.Instance.TouchPoints");
        Assert.Equal(7.0, r[0]);
        Assert.Equal(5.0, r[1]);
        Assert.Equal(true, r[2]);
        Assert.Equal(1.0, r[3]);
        Assert.Equal(250.0, ((Dictionary<string, object>)r[4])["fleet"]);
        // The Lua table {x, y, z} was turned into the Vector3 that PushPoint stored.
        Vector3 point = ((Vector3[])r[5])[0];
        Assert.Equal(3f, point.z);
    }

    [Fact]
    public void CheckTypesPicksTheOverloadTheArgumentsFit()
    {
        object[] r = mgr.DoString(@"
            local src = DictDataTable.New()
            src:Add('a', 1)
            local copy = DictDataTable.New(src)
            return copy:ContainsKey('a'), copy == src");
        // Passing a DictDataTable picks the copying overload: the copy holds the key but is a
        // separate object.
        Assert.Equal(new object[] { true, false }, r);
    }
}
