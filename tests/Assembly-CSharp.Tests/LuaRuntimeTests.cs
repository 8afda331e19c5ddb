using System;
using System.Diagnostics;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaRuntimeTests : IDisposable
{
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
        // Mono outlives a Lua error that jumps over its frames in xunit's test domain, not in a program's
        // own domain: run this test again there, in a runner of its own.
        if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
        {
            ProcessStartInfo start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                string.Format("\"{0}\" \"{1}\" -noshadow -noappdomain -method {2}.{3}", Environment.GetCommandLineArgs()[0],
                    typeof(LuaRuntimeTests).Assembly.Location, nameof(LuaRuntimeTests), nameof(RepeatedErrorsFromAProjectWrapLeaveTheStateUsable)))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process runner = Process.Start(start))
            {
                string output = runner.StandardOutput.ReadToEnd() + runner.StandardError.ReadToEnd();
                runner.WaitForExit();
                Assert.True(runner.ExitCode == 0, output);
            }
            return;
        }
        // No battle runs, so BattleShareData.IsFighting throws in C#; New with a number is a bad call.
        object[] r = mgr.DoString(@"
            local failed, last = 0
            for i = 1, 20 do
              local ok, e = pcall(function() return BattleShareData.IsFighting end)
              if not ok then failed, last = failed + 1, e end
            end
            for i = 1, 20 do
              if not pcall(ActivitiesAddupChargeTable.New, i) then failed = failed + 1 end
            end
            return failed, last");
        Assert.Equal(40.0, r[0]);
        Assert.Contains("NullReferenceException", (string)r[1]);
        for (int i = 0; i < 20; i++)
        {
            LuaException e = Assert.Throws<LuaException>(() => mgr.DoString("return BattleShareData.IsFighting"));
            Assert.Contains("NullReferenceException", e.Message);
        }
        Assert.Equal(new object[] { 1.0, "userdata" }, mgr.DoString("return MonthCardData.CanDrawMoney, type(ActivitiesAddupChargeTable.New())"));
    }

    [Fact]
    public void ClassesAreEqualOnlyToThemselvesAndKeepTheirNestedTypesWhenRegisteredAgain()
    {
        JSONObjectWrap.Register(mgr.lua.L);
        TWayPointWrap.Register(mgr.lua.L);
        object[] r = mgr.DoString(@"
            return UIManager == EventMgr, UIManager == UIManager, JSONObject.Type.STRING, TWayPoint.TWayPointItem ~= nil,
                RewardFrom.IntToEnum(2) == RewardFrom.ShippingTrade, RewardFrom.IntToEnum(2) == RewardFrom.SevenDays,
                RewardFrom.ShippingTrade, type(JSONObject.New)");
        Assert.Equal(new object[] { false, true, JSONObject.Type.STRING, true, true, false, RewardFrom.ShippingTrade, "function" }, r);
    }

    [Fact]
    public void CallersGetVectorsAndColoursFromLuaTables()
    {
        mgr.DoString(@"
            function GetUIPageBodyOffset(id) return { x = id, y = -2 } end
            LuaTowerPos_1 = { TowerSelf = { x = 1, y = 2, z = 3 } }
            DanmuColors = { MyColor = { r = 1, g = 0.5, b = 0, a = 1 }, Names = { x = 'a', y = 'b' } }
            function DanmuColors.GetVipColor(level) return { r = 0, g = 0, b = level / 10, a = 1 } end");
        UIBasePage page = new GameObject("page").AddComponent<UIBasePage>();
        page.PageID = 7;

        Assert.Equal(new Vector2(7, -2), page.BodyOffset);
        // As TowerManager.InitScene and DanmuDataManager read them.
        Assert.Equal(new Vector3(1, 2, 3), (Vector3)mgr.GetLuaTable("LuaTowerPos_1")["TowerSelf"]);
        LuaTable colors = mgr.GetLuaTable("DanmuColors");
        Assert.Equal(new Color(1, 0.5f, 0, 1), (Color)colors["MyColor"]);
        Assert.Equal(new Color(0, 0, 0.5f, 1), (Color)colors.RawGetFunc("GetVipColor").Call(5.0)[0]);
        Assert.IsType<LuaTable>(colors["Names"]);
    }
}
