using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Logic-only battles (LogicBattleSimulator, as the GM page and the cross-server pages run them) played to their
// result in the started game, on one map and the few table rows their fighters read (role, avatar, item, one strike
// skill, scene), fed through DataTableMgr.ConvertJsonData2Table; the GM page's simulation runs on the shipped rows.
[Collection("PlayerLoop")]
public class BattleTests
{
    // role Position as PlayerActor.PositionRule reads it: below 100 front, below 200 middle, else back
    const int Front = 1, Middle = 150, Back = 250;

    static Dictionary<object, object> Row(string[] ints, string[] strings, string[] lists)
    {
        var row = new Dictionary<object, object>();
        foreach (var key in ints) row[key] = 0;
        foreach (var key in strings) row[key] = "";
        foreach (var key in lists) row[key] = new List<object>();
        return row;
    }

    static void Table(string name, Dictionary<object, object> rows)
    {
        DataTableMgr.Instance.ConvertJsonData2Table(name, rows, false);
    }

    // Roles 990101.. with the given (position, life, attack), each that attacks with skill 990301 (one enemy hit at frame
    // 3); arena NPC groups 991 (life 1000) and 992 (none).
    static void Roles(params int[][] roles)
    {
        const int firstId = 990101;
        var rows = new Dictionary<object, object>();
        var stars = new Dictionary<object, object>();
        for (int i = 0; i < roles.Length; i++)
        {
            var role = Row(new[] { "ActorType", "Agility", "Attack", "AutoSkill01", "AutoSkill02", "AutoSkill03", "AutoSkill04", "AvatarID",
                "CaptainSkillID", "CharacterType", "Crit", "FellowABS", "FellowCampID", "FragmentNum", "HeadID", "Life", "Magic", "MagicAttack",
                "MagicDefense", "MainAttr", "PhysicsDefense", "Power", "Sex", "SkillID", "SskillID", "Physique", "Perception" },
                new[] { "Description", "FellowCampDesc", "Name", "SpecialDesc", "PowerLevel", "ViabilityLevel", "ControlLevel", "AssistLevel" },
                new[] { "heroic_id_list" });
            role["Position"] = roles[i][0]; role["Life"] = roles[i][1]; role["Attack"] = roles[i][2];
            role["Star"] = 1; role["StarLimit"] = 1; role["AvatarID"] = firstId + i;
            if (roles[i][2] > 0) role["AutoSkill01"] = 990301;   // whoever attacks strikes one enemy
            rows[firstId + i] = role;
            var star = Row(new[] { "Agility", "AgilityExtra", "Magic", "MagicExtra", "Perception", "PerceptionExtra", "Physique", "PhysiqueExtra",
                "Power", "PowerExtra" }, new[] { "BuffDescription" }, new[] { "ConsumeList", "Buff", "heroic_attr" });
            stars[firstId + i] = new Dictionary<object, object> { { 1, star } };
        }
        Table("role", rows);
        var avatars = new Dictionary<object, object>();   // a fighter on screen loads its avatar's prefab (FighterGoCtrl)
        foreach (var id in rows.Keys)
        {
            var avatar = Row(new[] { "AvatarScale", "BloodBarX", "BloodBarY", "NamePosX", "NamePosY" }, new[] { "BodyTexture", "HeadTexture",
                "LeftWeapon", "LeftWeaponNode", "RightWeapon", "RightWeaponNode", "WeaponTexture" }, new[] { "Effects" });
            avatar["AvatarPrefab"] = "avatar_" + id; avatar["AvatarScale"] = 100;
            avatars[id] = avatar;
        }
        Table("avatar", avatars);
        var items = new Dictionary<object, object>();   // a replayed actor is built by its item row (VirtualItem), a fellow's
        foreach (var id in rows.Keys)
        {
            var item = Row(new[] { "BagType", "EnchantValue", "IsUsed", "MaxCount", "Price", "Quality", "SortVal", "UseLevel", "Value" },
                new[] { "Description", "Icon", "Name", "Path", "Resource" }, new[] { "ChangeList" });
            item["ItemType"] = (int)EItemType.FELLOW;
            items[id] = item;
        }
        Table("item", items);
        Table("role_star_up_attr", stars);
        var skill = Row(new[] { "Behurting", "CanBreak", "Downing", "RoleActionID", "SskillScreen", "StartBuff", "TargetFloorType" },
            new[] { "DestinationDesc", "FullEffectDesc", "Half", "HurtTypeDesc", "SkillCharacteristcDesc", "SkillDesc", "SkillIcon", "SkillName" },
            new[] { "SelectTargetRule", "FilterTargetRule" });
        skill["FunctionType"] = (int)SkillFunctionType.FT_Hurt; skill["SelectTargetType"] = (int)Skill_Select_Type.Skill_Select_Fighter;
        skill["TargetTeamType"] = (int)Target_Team_Type.Team_Type_Enemy; skill["TargetNum"] = 1; skill["SkillDistance"] = 10;
        var level = Row(new[] { "BuffEffect", "BuffTime", "ComboEffect", "ComboEffectAdd", "CostMP", "CostMP2", "GainMP", "GainMP2", "HurtExtra",
            "HurtExtraAdd", "InitCD", "Ranges", "RangesAdd" }, new string[0], new string[0]);
        level["AttackType"] = 1; level["Hurt"] = 100; level["CD"] = 1000; level["GlobalCD"] = 1000;
        var strike = new Dictionary<object, object> { { "ActionFrame", 3 }, { "EventType", (int)SkillActionFrameEventType.FE_Attack }, { "Params", "" },
            { "FrameEParams", new List<object> { "rangetype=1", "rangex=1", "rangey=1", "rangez=1", "focustargetonly=1" } } };
        Tables(new Dictionary<object, object> { { "role_skill", new Dictionary<object, object> { { 990301, skill } } },
            { "skill_base", new Dictionary<object, object> { { 990301, new List<object> { level } } } },
            { "action_event", new Dictionary<object, object> { { 990301, new List<object> { strike } } } } });
        var alive = Row(new[] { "Attack", "Buff_1", "Buff_2", "MagicAttack", "MagicDefense", "NpcQuality", "NpcStar", "PhysicsDefense" }, new string[0], new[] { "SkillLevel" });
        var dead = new Dictionary<object, object>(alive);
        alive["Life"] = 1000; dead["Life"] = 0;
        Table("rank_npc_attr", new Dictionary<object, object> { { 991, alive }, { 992, dead } });
    }

    // Common scene sceneId holding dungeon dungeonId (DungeonItem reads the scene row, SceneItem its setting).
    static void Scene(int sceneId, int dungeonId)
    {
        var dungeon = Row(new[] { "ActiveOpenLevel", "BossFlag", "DropID", "DungeonID", "Energy", "HeroExp", "Money", "MonsterBox", "PosX", "PosY",
            "PreDungeonID", "RushMax", "ShipCoin", "TeamExp", "Turn", "Type" }, new[] { "Name", "Dialog", "Description", "UnlockDescription", "SweepExp" },
            new[] { "DropList", "ShowMonster", "StarJudgement", "Waves", "ShowEnemyMonster", "ShowEnemyBoss", "ShowEnemyBossIntro" });
        dungeon["Type"] = SceneData.SCENE_TYPE_COMMON;
        Table("scene", new Dictionary<object, object> { { sceneId, new Dictionary<object, object> { { dungeonId, dungeon } } } });
        var setting = Row(new[] { "ConsumeMoney", "LowLevel", "PreposeSceneID", "SceneDiff", "StarNum" }, new[] { "Name", "Path", "AssetPath",
            "BGMusic", "Description" }, new[] { "Chest" });
        setting["Type"] = SceneData.SCENE_TYPE_COMMON;
        Table("scene_setting", new Dictionary<object, object> { { sceneId, setting } });
    }

    static PlayerActor[] Npcs(int firstRole, int count, int group)
    {
        var actors = new PlayerActor[count];
        for (int i = 0; i < count; i++)
        {
            actors[i] = PlayerActor.CreateNpcPlayerActor(firstRole + i, 1);
            actors[i].SetAttributeNPC(group);
        }
        return actors;
    }

    // Runs body in the started game (the Host's first scene, FirstScene, played through GameStart as StartTests plays
    // it: a skill's level marks the local player's fight power) on a map (990001 unless named; 0 keeps the maps the config bundle ships) of the given game mode,
    // with the battle's BattleConfig. DataMgr caches maps from the config bundle's map.bytes.
    static void InGame(int gameMode, Action<int> body, int mapId = 990001)
    {
        GameMgr gameMgr = StartedGame.Start();
        var config = new GameObject("BattleConfig", typeof(BattleConfig));
        var mapsField = typeof(DataMgr).GetField("maps", BindingFlags.NonPublic | BindingFlags.Instance);
        try
        {
            for (int i = 0; i < 30 && gameMgr.LuaMgr == null; i++) PlayerLoop.Step();
            if (mapId != 0)
            {
                var map = new MapItemData(new JSONObject("{\"id\":" + mapId + ",\"levelname\":\"t\",\"maxtime\":60,\"gamemode\":" + gameMode + ",\"battle\":[{\"field\":1}]}"));
                mapsField.SetValue(DataMgr.Instance, new Dictionary<int, MapItemData> { { map.id, map } });
            }
            body(mapId);
        }
        finally
        {
            mapsField.SetValue(DataMgr.Instance, null);
            Object.DestroyImmediate(config);
            StartedGame.Stop(gameMgr);
        }
    }

    [Fact]
    public void SimulatedBattleIsWonWithThreeStarsByTheOnlySideThatStrikes()
    {
        InGame((int)GameMode.GameMode_Resource, map =>    // resource mode places fighters by BattleConfig's slots
        {
            Roles(new[] { Front, 0, 10 }, new[] { Front, 7, 0 });     // the left strikes (life 1000 from group 991), the right has 7
            PlayerActor[] right = Npcs(990102, 1, 992);
            Assert.Equal(7, right[0].Life);                          // the life its role row gives (group 992 gives none)
            var info = new LogicBattleStartInfo(0, map, Npcs(990101, 1, 991), right);
            LogicBattleRecorder recorder = LogicBattleSimulator.SimulateBattle(info, 7);

            Assert.Equal(7, recorder.Seed);
            Assert.Equal(3 * 100000 + 1000 - 0, recorder.ResultCode);   // 3 stars, then left life minus right life
            Assert.Equal(recorder.ResultCode, LogicBattleSimulator.ReplayBattle(recorder));
        });
    }

    [Fact]
    public void RecordedBattleJsonReplaysToTheSameResult()
    {
        InGame((int)GameMode.GameMode_Normal, map =>
        {
            Roles(new[] { Front, 2000, 200 }, new[] { Back, 1500, 150 }, new[] { Front, 1800, 180 }, new[] { Middle, 1600, 160 });
            Scene(9901, 990001);   // the JSON names the dungeon by scene and id
            var info = new LogicBattleStartInfo(9901, map, Npcs(990101, 2, 992), Npcs(990103, 2, 992));
            LogicBattleRecorder recorder = LogicBattleSimulator.SimulateBattle(info, 5);
            string json = recorder.ToJson().ToString();

            var replayed = new LogicBattleRecorder(new JSONObject(json));
            Assert.Equal(recorder.ResultCode, replayed.ResultCode);
            Assert.Equal(recorder.ResultCode, LogicBattleSimulator.ReplayBattle(replayed));
        });
    }

    // A dungeon after a login to the game-server stand-in on its shipped data (ServerGame, as `Host.exe --server --dungeon`
    // plays it): the game's own first dungeon start (SceneData.FirstEnterDungeon: the scene list, the team, then
    // BattleStartEndMgr -> BattleProxy -> start_scene) is granted with the battle's token; the loading screen loads the
    // scene "Battle", whose BattleSystemNew runs it. Its dialogue (map.bytes gives the first battle dialogue 1 before its
    // fight): UIManager.PerformDialog opens page 310, whose lines come from the dialog rows (a narration, then the captain)
    // and go on by themselves; the page closes and the battle fights. The battle's skill panels, auto mode (the player's
    // toggle) and speed changes reach the battle screen, and a fighter's skill reaches its skill panel (the blank art
    // holds no panel slot: the test asks the placeholder for one, as the screen's art would hold it). The game's team of
    // three meets the dungeon's pirates on the shipped rows, with auto mode on, and wins: at its end BattleProxy.OnBattleEnd
    // settles it (balance_scene, the token sent back), whose settlement (ProtoEndDungeon) gives the dungeon its stars, the
    // player the gold the server counted and the victory page (201) its result; the page's close leaves the battle the way
    // back: the loading screen (603) leaves the scene "Battle" and ends (Lua WorldMap:Open) in the city it was entered from.
    [Fact]
    public void TheFirstDungeonPlaysItsDialogueShowsItsEventsOnTheBattleScreenAndIsWonBackToTheCity()
    {
        using (var game = new ServerGame(player => player.FellowInventory.GetAllFellow().Count >= 3))   // the pushed heroes
        {
            game.Player.Gold = 0;                                                      // the settlement gives it back: 5000
            LogicBattleStartInfo before = BattleShareData.StartBattleInfo;
            game.Game.StartCoroutine(game.Player.SceneMgr.FirstEnterDungeon());
            ServerGame.PlayUntil(() => BattleShareData.StartBattleInfo != before);
            Assert.IsType<UILoadingScreen>(UIManager.Instance.OpeningScreen);
            LogicBattleStartInfo info = BattleShareData.StartBattleInfo;
            Assert.Equal(1000101, info.dungeonItem.Id);

            ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage != null && UIManager.Instance.CurrentPage.IsOpened, 20000);
            var page = Assert.IsType<UIDialogNewPage>(UIManager.Instance.CurrentPage);
            Assert.Equal(UIPageIDs.PAGE_ID_DIALOG_NEW, page.PageID);
            LogicBattle battle = BattleSystemNew.Instance.Battle;
            LogicBattleField field = battle.CurrentBattleField;
            Assert.Equal(LogicBattleFieldStateType.DialogBeforeFighting, field.CurrentState);
            Transform dialog = page.PageBody.transform.Find("UIDialogNew");
            UnityEngine.UI.Text story = dialog.Find("Story/Content").GetComponent<UnityEngine.UI.Text>();
            ServerGame.PlayUntil(() => story.text.EndsWith("harbour."));                // typed out
            Assert.Equal("Sails on the horizon: the pirates come for the harbour.", story.text);
            Assert.Equal("Harbour", dialog.Find("Story/Title").GetComponent<UnityEngine.UI.Text>().text);
            Transform speaker = dialog.Find("NameBar/Text");
            ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage != page);        // the lines go on by themselves (auto_next)
            Assert.Equal("Captain", speaker.GetComponent<TextShowController>().content);   // the next line's speaker, from its role row
            Assert.Null(UIManager.Instance.CurrentPage);
            ServerGame.PlayUntil(() => field.CurrentState != LogicBattleFieldStateType.DialogBeforeFighting);
            Assert.Equal(LogicBattleFieldStateType.Fighting, field.CurrentState);

            var screen = Assert.IsType<UIBattleScreen>(UIManager.Instance.CurrentScreen);
            GameObject slot = screen.FindElementGo("BattleUIScreen/SkillPanel").transform.Find("Slot").gameObject;
            slot.transform.Find("GrpHero0/AnimeSkillEnable/GrpFellow/Fellow");   // the portrait the panel fills
            BattleSystemNew.Instance.SetSkillPanelsEnable(false);
            Assert.False(slot.activeSelf);                                       // the screen hid its panels
            BattleSystemNew.Instance.SetSkillPanelsEnable(true);
            Assert.True(slot.activeSelf);                                        // and gave the team's fighter one again
            Fighter fighter = slot.GetComponent<FighterSkillPanel>().Fighter;
            Assert.Equal(TeamSide.Left, fighter.TeamSide);
            var auto = screen.FindElement<UnityEngine.UI.Toggle>("BattleUIScreen/ToggleAuto");
            auto.isOn = true;                                                    // the player switches auto mode on
            Assert.True(battle.IsAutoCastSkill);
            Assert.False(auto.transform.Find("Hand").gameObject.activeSelf);     // and the screen shows it: its manual icon goes
            BattleShareData.LockAutoMode(true);                                  // a guide locks it and hands it back
            Assert.False(auto.interactable);
            BattleShareData.UnlockAutoMode(true);
            Assert.True(auto.interactable);
            auto.isOn = false;                                                   // the player's switch works again
            Assert.False(battle.IsAutoCastSkill);
            auto.isOn = true;
            var speedUp = screen.FindElement<UnityEngine.UI.Toggle>("BattleUIScreen/SpeedUp");
            BattleSystemNew.SetSpeedUp(true);
            Assert.True(speedUp.isOn);
            BattleSystemNew.SetSpeedUp(false);                                   // (the speed is the game's, not the battle's)
            Assert.False(speedUp.isOn);
            Transform flywords = slot.transform.Find("GrpFlyword");              // the panel's template and the words it shows
            ServerGame.PlayUntil(() => flywords.childCount > 1 || battle.CurrentState == LogicBattleStateType.End, 30000);
            Assert.True(flywords.childCount > 1);
            Assert.Equal(fighter.AdvanceSkill.SkillName, flywords.GetChild(1).GetComponent<UnityEngine.UI.Text>().text);   // its skill cast

            ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIBattleVictoryPage, 30000);
            lock (game.Server.Heard) Assert.Contains(game.Server.Heard, line => line.Contains("balance_scene [1,10001,1000101,3,true,\"battle-token\",[10001,10002,10003]]"));
            var victory = Assert.IsType<UIBattleVictoryPage>(UIManager.Instance.CurrentPage);
            Assert.NotNull(MusicMgr.Instance);                          // the first scene's music lives on through the scene loads
            Assert.Equal(LogicBattleStateType.End, battle.CurrentState);   // kept until left
            List<Fighter> fighters = battle.FighterMgr.AllFighters;
            Assert.NotEqual(fighters[0].Position, fighters[fighters.Count - 1].Position);   // the sides stood apart on the map's field
            Assert.Equal(3, game.Player.BattleResult.Star);
            Assert.Equal(12, game.Player.BattleResult.CurrentLevel);   // the level the stand-in's settlement gives
            Assert.Equal(3, info.dungeonItem.Star);
            Assert.Equal(3, game.Player.SceneMgr.CurSceneItem.Star);
            Assert.Equal(5000, game.Player.Gold);                       // the settlement's count

            ServerGame.PlayUntil(() => victory.IsOpened);
            victory.FindElementGo("BattleEndVictoryPage").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();   // its close
            Assert.IsType<UILoadingScreen>(UIManager.Instance.OpeningScreen);
            ServerGame.PlayUntil(ServerGame.BackFromTheLoadingScreen);
            Assert.Null(BattleSystemNew.Instance);                      // the scene "Battle" is left
            Assert.True(GameMgr.Instance.IsInMainCity);
            Assert.Equal(UIPageIDs.PAGE_ID_MAINSCREEN, UIManager.Instance.CurrentScreen.PageID);   // the city's main screen in place of the loading screen
        }
    }

    static void Tables(Dictionary<object, object> rows)
    {
        foreach (var table in rows) Table((string)table.Key, (Dictionary<object, object>)table.Value);
    }

    static object Simulate(string member, object[] args = null)   // simulate_test's classes are internal
    {
        Type type = typeof(DataTableMgr).Assembly.GetType(member.Substring(0, member.LastIndexOf('.')));
        object instance = type.GetProperty("Instance").GetValue(null);
        string name = member.Substring(member.LastIndexOf('.') + 1);
        MethodInfo method = type.GetMethod(name);
        return method != null ? method.Invoke(instance, args) : type.GetProperty(name).GetValue(instance);
    }

    // The GM page's random-team simulation (UIGMPage) on the shipped data, started as the Host starts the game (VersionCheck
    // copies the system table, the first scene's BindLua loads it): simulate_test reads config/simulate_cfg.bytes, builds
    // two teams of five distinct heroes from its pools (roles 10001-10005, equip group 1) and the shipped equip, relation
    // and ship rows, and a logic battle on its dungeon (scene 10001, dungeon 1000101, whose map ships in map.bytes) runs them
    // to a result that its replay repeats.
    [Fact]
    public void GmSimulationOnTheShippedConfigRunsTwoRandomTeamsToAResult()
    {
        var check = new GameObject("VersionCheck").AddComponent<VersionCheck>();
        try
        {
            for (int i = 0; i < 60 && !check.Ready; i++) PlayerLoop.Step();
            typeof(DataMgr).GetProperty("LoadedLocalCfg").SetValue(DataMgr.Instance, false);   // this start loads it anew
            InGame((int)GameMode.GameMode_Normal, none =>
            {
                for (int i = 0; i < 60 && !DataMgr.Instance.LoadedLocalCfg; i++) PlayerLoop.Step();
                Assert.True(DataMgr.Instance.LoadedLocalCfg);
                Assert.True((bool)Simulate("simulate_test.SimulateRandomCfg.Load"));
                var left = (simulate_test.SimulateTeamInfo)Simulate("simulate_test.SimulateRandomProcess.RandomTeam");
                var right = (simulate_test.SimulateTeamInfo)Simulate("simulate_test.SimulateRandomProcess.RandomTeam");
                Assert.Equal(new[] { 10001, 10002, 10003, 10004, 10005 }, Array.ConvertAll(left.actors, a => a.ID).OrderBy(id => id));
                Assert.Equal(7001, left.actors[0].EquipmentNew[0].ID);              // equip group 1's first piece
                object cfg = Simulate("simulate_test.SimulateRandomCfg.Instance");     // the gems' bless on: gem 1 at levels 1-2
                cfg.GetType().GetProperty("EnableRandomGemBless").SetValue(cfg, true); // takes its last limit row (10: 100, 400)
                var blessed = (simulate_test.SimulateTeamInfo)Simulate("simulate_test.SimulateRandomProcess.RandomTeam");
                Assert.All(blessed.actors, hero => Assert.True(hero.Gem.BlessMainAttr <= 100 && hero.Gem.BlessFightAttr <= 400));
                Assert.Contains(blessed.actors, hero => hero.Gem.BlessMainAttr + hero.Gem.BlessFightAttr > 0);
                foreach (PlayerActor hero in left.actors)                            // at least its role row's Life, not another slot's
                    Assert.True(hero.Life >= DataTableMgr.Instance.GetRoleTable(hero.ID).Life, hero.ID + ": " + hero.Life);
                var info = new LogicBattleStartInfo((int)Simulate("simulate_test.SimulateRandomCfg.SceneId"), (int)Simulate("simulate_test.SimulateRandomCfg.DungeonId"), true);
                info.overrideLeftFighters = left.StartFighters;
                info.overrideRightFighters = right.StartFighters;
                Assert.Equal(1000101, info.dungeonItem.Id);

                LogicBattleRecorder recorder = LogicBattleSimulator.SimulateBattle(info);
                Assert.Equal(LogicBattleRecorder.RecordType.BattleEnd, recorder.Records[recorder.Records.Count - 1].mRecordType);
                // fought until one side has no life left (not stopped at the map's time limit with both standing)
                Assert.Contains(new[] { LogicBattleRecorder.LastBattleLeftLifeMillionPercents, LogicBattleRecorder.LastBattleRightLifeMillionPercents },
                    lifes => lifes.All(life => life == 0));
                Assert.Equal(recorder.ResultCode, LogicBattleSimulator.ReplayBattle(recorder));
            }, 0);
        }
        finally
        {
            Object.DestroyImmediate(check.gameObject);
        }
    }

    static Dictionary<object, object> Buff(int buffType)
    {
        var row = Row(new[] { "AvilablePeriod", "BuffTarget", "BuffTimeDe", "EffectID" }, new[] { "Description", "Limitation", "Name" }, new string[0]);
        row["BuffTime"] = 60000; row["Rate"] = 10000; row["BuffFunctionType"] = buffType;
        return row;
    }

    static List<object> Function(Buff_Function_Type type, int value)
    {
        return new List<object> { new Dictionary<object, object> { { "BuffFuctionType", (int)type }, { "Description", "" }, { "Value", value } } };
    }

    [Fact]
    public void DispelByCategoryRemovesTheBuffsOfThatCategoryAndOnlyThose()
    {
        // 990201 stark (control), 990202 vertigo (control), 990203 burned (damage over time), 990204 a helpful type,
        // 990205 dispels the controls (203), 990206 grants immunity to damage over time (204), 990207 dispels one
        // harmful buff at random (202).
        InGame((int)GameMode.GameMode_Normal, map =>
        {
            Table("role_buff", new Dictionary<object, object> { { 990201, Buff((int)BattleBuffType.Stark) }, { 990202, Buff((int)BattleBuffType.Vertigo) },
                { 990203, Buff((int)BattleBuffType.Burned) }, { 990204, Buff(150) }, { 990205, Buff(0) }, { 990206, Buff(0) }, { 990207, Buff(0) } });
            Table("role_buff_function", new Dictionary<object, object> { { 990205, Function(Buff_Function_Type.Remove_Buff, 203) },
                { 990206, Function(Buff_Function_Type.ImmueBuff, 204) }, { 990207, Function(Buff_Function_Type.Remove_Buff, 202) } });
            Roles(new[] { Front, 1000, 0 }, new[] { Front, 1000, 0 });
            var battle = new LogicBattle(new LogicBattleStartInfo(0, map, Npcs(990101, 1, 992), Npcs(990102, 1, 992)), true);
            battle.Start(1);
            try
            {
                while (battle.FighterMgr.AllFighters.Count == 0) battle.Update(1f / 30f);
                FighterBuffManager buffs = battle.FighterMgr.AllFighters[0].BuffMgr;
                Func<int[]> live = () => buffs.BuffList.FindAll(b => !b.HasBeenStop).ConvertAll(b => b.BuffId).ToArray();
                foreach (int id in new[] { 990201, 990202, 990203, 990204 }) buffs.AddBuff(null, null, id);

                buffs.AddBuff(null, null, 990205);
                buffs.Update(0);                       // the stopped ones leave the list, as each frame does
                Assert.Equal(new[] { 990203, 990204, 990205 }, live());

                buffs.AddBuff(null, null, 990207);   // burned is the one harmful buff left
                Assert.Equal(new[] { 990204, 990205, 990207 }, live());

                buffs.AddBuff(null, null, 990206);
                buffs.AddBuff(null, null, 990203);
                buffs.AddBuff(null, null, 990201);
                Assert.Equal(new[] { 990204, 990205, 990207, 990206, 990201 }, live());
            }
            finally
            {
                battle.Clear();
            }
        });
    }

    [Fact]
    public void AComboHitLaunchesATargetThatResistsLaunches()
    {
        // 990208 takes all of the target's launch rate (Hit_Fly_Ratio_Change -100%); the target is in the air (SBeHit),
        // so the left's strike is a combo hit, which passes the launch check all the same.
        InGame((int)GameMode.GameMode_Normal, map =>
        {
            Table("role_buff", new Dictionary<object, object> { { 990208, Buff(0) } });
            Table("role_buff_function", new Dictionary<object, object> { { 990208, Function(Buff_Function_Type.Hit_Fly_Ratio_Change, -10000) } });
            Roles(new[] { Front, 1000, 100 }, new[] { Front, 1000, 0 });
            var battle = new LogicBattle(new LogicBattleStartInfo(0, map, Npcs(990101, 1, 992), Npcs(990102, 1, 992)), true);
            battle.Start(1);
            try
            {
                while (battle.FighterMgr.AllFighters.Count < 2 || battle.CurrentBattleField == null) battle.Update(1f / 30f);
                Fighter caster = battle.FighterMgr.AllFighters.Find(f => f.TeamSide == TeamSide.Left);
                Fighter target = battle.FighterMgr.AllFighters.Find(f => f.TeamSide != TeamSide.Left);
                target.BuffMgr.AddBuff(null, null, 990208);
                target.StateData.ChangeState(FighterStateType.SBeHit);
                var hit = new SkillHitFighterInfo(caster, target, new SkillActionAttackInfo { skill = caster.FightSkills[0], HitLevel = 1 });
                hit.CalculateDamage();

                Assert.True(hit.IsCombo);
                Assert.True(hit.HitflyCheckFlag);
            }
            finally
            {
                battle.Clear();
            }
        });
    }

    [Fact]
    public void ADelayedEventQueuedWhileOneFiresCostsNoWaitingOneAndNoneFiresTwice()
    {
        // The battle's delayed events (trigger events, delayed hits, fly words) run on TimeDelayManager; here the
        // first one's callback queues another while the manager is firing.
        var fired = new List<string>();
        TimeDelayManager<string> events = null;
        events = new TimeDelayManager<string>(ev =>
        {
            fired.Add(ev);
            if (ev == "first") events.Add("queued", 1f);
        });
        events.Add("first", 0.1f);
        events.Add("waiting", 0.5f);

        events.Update(0.2f);
        Assert.Equal(new[] { "first" }, fired);
        events.Update(0.5f);
        Assert.Equal(new[] { "first", "waiting" }, fired);
        events.Update(1f);
        Assert.Equal(new[] { "first", "waiting", "queued" }, fired);
    }
}
