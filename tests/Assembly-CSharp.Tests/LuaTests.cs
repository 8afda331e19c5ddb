using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests : IDisposable
{
    readonly LuaScriptMgr mgr = new LuaScriptMgr(LuaScriptMgr.LuaPath());

    public LuaTests()
    {
        mgr.Start();
        ResultFellowItemWrap.Register(mgr.lua.L);
        InputAgentWrap.Register(mgr.lua.L);
        Dictionary_string_objectWrap.Register(mgr.lua.L);
    }

    public void Dispose() { mgr.Destroy(); }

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
        Vector3 point = ((Vector3[])r[5])[0];
        Assert.Equal(3f, point.z);
    }

    [Fact]
    public void ScriptsLoadFromTheScriptFolderAndAreCalledByDottedName()
    {
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "luatests-" + Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "common"));
        System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "common", "Base.lua"), "return { scale = 3 }");
        System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "common", "City.lua"),
            "local base = require 'common/Base'\nCity = { name = 'port' }\nfunction City.Tax(gold) return gold * base.scale end");
        LuaScriptMgr scripts = new LuaScriptMgr(dir);
        try
        {
            scripts.Start();
            scripts.DoFile("common/City");
            Assert.Equal(30.0, scripts.CallLuaFunction("City.Tax", 10)[0]);
            Assert.Equal("port", scripts.GetLuaTable("City")["name"]);
            Assert.Null(scripts.GetLuaFunction("City.Missing"));
            Assert.Throws<LuaException>(() => scripts.DoFile("common/Missing"));
        }
        finally
        {
            scripts.Destroy();
            System.IO.Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void CheckTypesPicksTheOverloadTheArgumentsFit()
    {
        object[] r = mgr.DoString(@"
            local src = DictDataTable.New()
            src:Add('a', 1)
            local copy = DictDataTable.New(src)
            local ok, e = pcall(DictDataTable.New, 'x')
            return copy:ContainsKey('a'), copy == src, ok, e");
        Assert.Equal(true, r[0]);
        Assert.Equal(false, r[1]);
        Assert.Equal(false, r[2]);
        Assert.Contains("invalid arguments to method: Dictionary<string,object>.New", (string)r[3]);
    }
}
