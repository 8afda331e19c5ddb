using System;
using System.IO;
using UnityEngine;
using Xunit;

// The guest build (compiled only in the Guest configuration, where RELEASE_GUEST makes GameMgr.IsOffline
// true): the start on the Host's first scene runs the offline start (DataMgr.LoadLocalConfig ->
// PrepareBasicDataForOffline, OfflineRPC.PushMethod, Lua OpenFirstBattle) on the shipped data, and the client's
// calls are answered by OfflineRPC from config/offlinemethod.bytes.
[Collection("PlayerLoop")]
public class GuestTests : IClassFixture<GuestTests.OfflineStart>
{
    // The start, played once until the first battle opens: OfflineRPC keeps the first player's push callbacks.
    public class OfflineStart : IDisposable
    {
        public readonly GameMgr Game;
        readonly VersionCheck m_Check;
        readonly GameObject m_Config;

        public OfflineStart()
        {
            string patch = Application.persistentDataPath + "/Patch/";
            File.Delete(patch + "sysconfig/systable");                  // a fresh install: VersionCheck copies the table
            File.Delete(patch + Common.s_AssetsMappingPkgName);
            m_Check = new GameObject("VersionCheck").AddComponent<VersionCheck>();
            for (int i = 0; i < 300 && !m_Check.Ready; i++) PlayerLoop.Step();   // as the Host starts
            Game = FirstScene.Create();
            m_Config = new GameObject("BattleConfig", typeof(BattleConfig));   // as the Host makes it beside the first scene (it turns its object off once loaded)
            for (int i = 0; i < 300 && BattleShareData.StartBattleInfo == null; i++) PlayerLoop.Step();
        }

        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(m_Check.gameObject);
            UnityEngine.Object.DestroyImmediate(m_Config);
            StartedGame.Stop(Game);
        }
    }

    readonly OfflineStart m_Start;

    public GuestTests(OfflineStart start)
    {
        m_Start = start;
    }

    [Fact]
    public void TheOfflineStartRunsToTheFirstSceneAndOpensTheFirstBattleOnTheShippedData()
    {
        Assert.True(m_Start.Game.IsOffline);
        LocalPlayerInfoData player = m_Start.Game.LocalPlayerInfo;

        Assert.Matches("^(Red|Iron|Salt)(beard|hook|wind)$", player.NickName);   // InitForOffline: two rand_name rows
        Assert.InRange((TimeSync.ServerDateTime - DateTime.UtcNow).TotalMinutes, -1, 1);  // server time is now

        // open_new_scene and get_scene_info answered from offlinemethod.bytes; the scene and its dungeons from the rows
        var scenes = player.SceneMgr.GetSceneItemsByType(SceneData.SCENE_TYPE_COMMON);
        SceneItem first = Assert.Single(scenes);
        Assert.Equal("Harbour", first.Name);
        Assert.Equal(new[] { 1000101, 1000102 }, Array.ConvertAll(first.DungeonItems, d => d.Id));
        Assert.True(player.SceneMgr.IsGotSceneList(SceneData.SCENE_TYPE_ELITE));  // an empty elite list is got too

        // the pushes: the heroes, then the team (its five slots) led by the captain
        Assert.NotNull(player.FellowInventory.GetFellow(10003));
        Assert.Equal(new[] { 10001, 10002, 10003 }, Array.ConvertAll(player.TeamMembers, a => a.ID));
        Assert.Equal(10001, player.TeamCaptain.ID);

        // OpenFirstBattle: the first dungeon's battle is entered
        Assert.Equal(1000101, BattleShareData.StartBattleInfo.dungeonItem.Id);
        Assert.Equal("Harbour Raid", BattleShareData.StartBattleInfo.dungeonItem.Name);
        Assert.Contains(BattleShareData.StartBattleInfo.GetLeftStartFighters(), f => f.isCaptain && f.actor.ID == 10001);
    }

    [Fact]
    public void ACallIsAnsweredFromTheOfflineMethodsByNameAndArgsAndReachesItsCallback()
    {
        var rpc = m_Start.Game.rpc;
        string reply = null;
        rpc.Call("get_scene_info", new object[] { 1 }, r => reply = r.Print());
        Assert.Null(reply);                                              // a listed method answers a step later
        PlayerLoop.Run(3);
        var json = new JSONObject(reply);
        Assert.Equal(0, json[0].i);
        Assert.Equal(10001, json[1][0][0][0].i);                        // the common list: scene 10001,
        Assert.Equal(1000101, json[1][0][0][1][0].i);                   // its dungeon 1000101 not passed
        Assert.Equal(0, json[1][0][0][1][1].i);

        reply = null;
        rpc.DesCall("get_scene_info", new object[] { 2 }, r => reply = r.Print());   // the args pick the elite entry
        PlayerLoop.Run(3);
        Assert.Equal(0, new JSONObject(reply)[1].Count);

        reply = null;
        rpc.Call("no_such_method", new object[] { 1 }, r => reply = r.Print());      // unlisted: [0, []] at once
        Assert.Equal(0, new JSONObject(reply)[0].i);
        Assert.Equal(0, new JSONObject(reply)[1].Count);

        object got = null;
        rpc.CallForObj("get_system_config", "0", o => got = o);          // no socket: answered offline as well
        Assert.IsType<JSONObject>(got);
    }
}
