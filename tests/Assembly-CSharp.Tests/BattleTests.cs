using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// A logic-only battle (LogicBattleSimulator, as the GM page and the cross-server pages run it) played to its
// result, on one map and the few table rows its NPC fighters read, fed through DataTableMgr.ConvertJsonData2Table.
[Collection("PlayerLoop")]
public class BattleTests
{
    static Dictionary<object, object> Row(string[] ints, string[] strings, string[] lists)
    {
        var row = new Dictionary<object, object>();
        foreach (var key in ints) row[key] = 0;
        foreach (var key in strings) row[key] = "";
        foreach (var key in lists) row[key] = new List<object>();
        return row;
    }

    [Fact]
    public void SimulatedBattleIsWonWithThreeStarsByTheOnlySideWithLife()
    {
        var role = Row(new[] { "ActorType", "Agility", "Attack", "AutoSkill01", "AutoSkill02", "AutoSkill03", "AutoSkill04", "AvatarID",
            "CaptainSkillID", "CharacterType", "Crit", "FellowABS", "FellowCampID", "FragmentNum", "HeadID", "Life", "Magic", "MagicAttack",
            "MagicDefense", "MainAttr", "PhysicsDefense", "Power", "Sex", "SkillID", "SskillID", "Physique", "Perception" },
            new[] { "Description", "FellowCampDesc", "Name", "SpecialDesc", "PowerLevel", "ViabilityLevel", "ControlLevel", "AssistLevel" },
            new[] { "heroic_id_list" });
        role["Position"] = (int)Position_Type.Position_Front; role["Star"] = 1; role["StarLimit"] = 1;
        var star = Row(new[] { "Agility", "AgilityExtra", "Magic", "MagicExtra", "Perception", "PerceptionExtra", "Physique", "PhysiqueExtra",
            "Power", "PowerExtra" }, new[] { "BuffDescription" }, new[] { "ConsumeList", "Buff", "heroic_attr" });
        var alive = Row(new[] { "Attack", "Buff_1", "Buff_2", "MagicAttack", "MagicDefense", "NpcQuality", "NpcStar", "PhysicsDefense" }, new string[0], new[] { "SkillLevel" });
        var dead = new Dictionary<object, object>(alive);
        alive["Life"] = 1000; dead["Life"] = 0;
        DataTableMgr.Instance.ConvertJsonData2Table("role", new Dictionary<object, object> { { 990101, role } }, false);
        DataTableMgr.Instance.ConvertJsonData2Table("role_star_up_attr", new Dictionary<object, object> { { 990101, new Dictionary<object, object> { { 1, star } } } }, false);
        DataTableMgr.Instance.ConvertJsonData2Table("rank_npc_attr", new Dictionary<object, object> { { 991, alive }, { 992, dead } }, false);
        // The map the scene reads: DataMgr caches it from the config bundle's map.bytes, which the shipped data lacks.
        // Resource mode (gamemode 2) places fighters by BattleConfig's slots.
        var mapsField = typeof(DataMgr).GetField("maps", BindingFlags.NonPublic | BindingFlags.Instance);
        var map = new MapItemData(new JSONObject("{\"id\":990001,\"levelname\":\"t\",\"maxtime\":60,\"gamemode\":2,\"battle\":[{\"field\":1}]}"));
        mapsField.SetValue(DataMgr.Instance, new Dictionary<int, MapItemData> { { map.id, map } });
        bool hadUiRoot = GameObject.Find("GameUIRoot") != null;   // ShowSSkillController makes UIManager's root
        var host = new GameObject("BattleHost");
        host.AddComponent<BattleConfig>();
        host.AddComponent<ResMgr>();
        host.AddComponent<UIManager>();
        try
        {
            var left = PlayerActor.CreateNpcPlayerActor(990101, 1);
            var right = PlayerActor.CreateNpcPlayerActor(990101, 1);
            left.SetAttributeNPC(991);                           // arena NPC groups: their life comes from rank_npc_attr
            right.SetAttributeNPC(992);
            var info = new LogicBattleStartInfo(0, map.id, new[] { left }, new[] { right });
            LogicBattleRecorder recorder = LogicBattleSimulator.SimulateBattle(info, 7);

            Assert.Equal(7, recorder.Seed);
            Assert.Equal(3 * 100000 + 1000 - 0, recorder.ResultCode);   // 3 stars, then left life minus right life
            Assert.Equal(recorder.ResultCode, LogicBattleSimulator.ReplayBattle(recorder));
        }
        finally
        {
            Object.DestroyImmediate(host);
            if (!hadUiRoot) Object.DestroyImmediate(GameObject.Find("GameUIRoot"));
            mapsField.SetValue(DataMgr.Instance, null);
        }
    }
}
