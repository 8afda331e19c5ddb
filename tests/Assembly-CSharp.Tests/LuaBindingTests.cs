using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class LuaBindingTests : IDisposable
{
    readonly LuaScriptMgr mgr = new LuaScriptMgr(LuaScriptMgr.LuaPath());

    public LuaBindingTests()
    {
        // As GameMgr starts Lua: LuaBinder.FirstBind, then LuaBinder.Bind for the rest.
        mgr.Start();
        mgr.BindOthers();
    }

    public void Dispose() { mgr.Destroy(); }

    [Fact]
    public void ScriptReadsAndSavesATableRowThroughItsWrap()
    {
        Dictionary<object, object> json = new Dictionary<object, object> { { 7, new Dictionary<object, object> {
            { "ActivityType", 3 }, { "ActivityDescription", "d" }, { "ActivityName", "Fleet week" },
            { "isOpen", 5 }, { "ActivityRewardGroupId", 9 }, { "HowManyWeekLast", 2 } } } };
        TableBase row = ActivitiesAddupChargeTable.Converter(json)[7];
        mgr.DoString("function Save(row, stream) row:Serialize(stream) return row.ActivityName, row.Enable, row.id end");
        MemoryStream stream = new MemoryStream();

        object[] r = mgr.CallLuaFunction("Save", row, stream);

        Assert.Equal(new object[] { "Fleet week", 1.0, 7.0 }, r);
        ActivitiesAddupChargeTable copy = new ActivitiesAddupChargeTable();
        stream.Position = 0;
        copy.Deserialize(stream);
        Assert.Equal(9, copy.RewardGroupId);
    }

    [Fact]
    public void BadCallsThroughProjectWrapsRaiseLuaErrors()
    {
        object[] r = mgr.DoString(@"
            local row = ActivitiesAddupChargeTable.New()
            local ok1, e1 = pcall(ActivitiesAddupChargeTable.New, 1)
            local ok2, e2 = pcall(function() row.ActivityName = 'x' end)
            local ok3, e3 = pcall(PlayerActor.CreatePlayerActor, 'x')
            local ok4, e4 = pcall(BattleConfig.New)
            local ok5, e5 = pcall(ResultFellowItem.New, 'a', 1, 2, 3)
            local ok6, e6 = pcall(function() InputAgent.Instance.PushPoint({}) end)
            return ok1, e1, ok2, e2, ok3, e3, ok4, e4, MonthCardData.CanDrawMoney, ok5, e5, ok6, e6");
        Assert.Contains("invalid arguments to method: ActivitiesAddupChargeTable.New", (string)r[1]);
        Assert.Contains("read-only", (string)r[3]);
        Assert.Contains("invalid arguments to method: PlayerActor.CreatePlayerActor", (string)r[5]);
        Assert.Contains("BattleConfig class does not have a constructor", (string)r[7]);
        Assert.Contains("number expected", (string)r[10]);          // the four-number New given a string
        Assert.Contains("arguments", (string)r[12]);                // a method called with '.' lacks its object
        Assert.Equal(new object[] { false, false, false, false, 1.0, false, false }, new[] { r[0], r[2], r[4], r[6], r[8], r[9], r[11] });
    }
}
