/*
 * Builds a page of buttons that call server RPCs to grant currency, items, heroes, gems,
 * experience, mail, VIP and level, to unlock scenes and dungeons, and to toggle render settings,
 * plus a set of battle simulation runs whose results are checked against the server.
 * InitializePage resolves fixed prefab paths under GMContent and wires each button to an OnClick
 * handler, then clones the first child of Part10 once per extra labelled action. Most handlers
 * read an input field, send a request through GameMgr.Instance.rpc or ProtocolProxy, and in the
 * reply callback copy returned values into LocalPlayerInfo when element 0 is 0. The battle
 * coroutines run on GameMgr, share the mIsDoingRandomTeamTest flag, and wait on a captured
 * isRequesting flag with a ten-second limit for the server's check_battle answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using ProtoBuf;
using simulate_test;

/// <summary>
/// Created by Creator as a component on the UI root. Its fields hold the content root, the tip
/// label and small pieces of request state that reply callbacks read back, such as the last
/// requested hero id and level.
/// </summary>
public class UIGMPage : UIBasePage


{
    /// <summary>
    /// Root that almost every button and input path below is resolved against. It is set in
    /// InitializePage, so every click handler that uses it depends on that call having run first.
    /// </summary>
    GameObject GMContent = null;

    /// <summary>
    /// Tip label that FillContent appends the device detail string to.
    /// </summary>
    Text mTip;

    public UIGMPage()
    {
        
    }

    /// <summary>
    /// Factory used by the page manager: it attaches the page to the shared UI root and sets its
    /// id, a slide-in-up and slide-out-down animation pair, and its asset-bundle entry with
    /// IsLoadFromResource set to false.
    /// </summary>
    public static UIBasePage Creator()
    {
        // AddComponent on UIManager's UIRoot, so the page is a component on that shared object
        // rather than on a GameObject of its own.
        UIGMPage g = UIManager.Instance.UIRoot.AddComponent<UIGMPage>();
        g.PageID = UIPageIDs.PAGE_ID_GM;
        g.PageAnimInType = (int)UIMsgPage.PageAnimStyle.PAGE_ANIM_IN_UP;
        g.PageAnimOutType = (int)UIMsgPage.PageAnimStyle.PAGE_ANIM_OUT_DOWN;
        g.IsLoadFromResource = false;
        g.StrAssetBundle = new string[] { "ui/pages:GM" };
        return g;
    }
    
    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }
    
    public override void Dispose()
    {
        base.Dispose();
    }
    
    /// <summary>
    /// Hero id used by OnAddHeroMessageBack to create the local actor. The single-add path sets it
    /// before sending; the add-all path sets it inside each reply callback just before calling the
    /// handler.
    /// </summary>
    private int mActorId;

    /// <summary>
    /// Binds fixed prefab paths to handlers, so every path string must match the GM prefab
    /// hierarchy. Buttons wrapped in a null check may be missing from the prefab; the others are
    /// passed to AddButtonEventListener exactly as found.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        // Found first because nearly every later lookup is relative to this object.
        GMContent = FindElementGo("GM/ImgBg/ScrollScript/GrpContent");

        mTip = this.FindElement<Text>("GM/ImgTipBg/ScrollTip/LblTip");

        // All five Part1 currency buttons share OnClickAddItem, which picks its request from the
        // clicked button's GameObject name; renaming one of these objects in the prefab drops it
        // out of that switch.
        Button btnGainBaoshi = this.FindElement<Button>(GMContent, "Part1/BtnGainBaoshi");
        AddButtonEventListener(btnGainBaoshi, OnClickAddItem);

        Button btnGainTili = this.FindElement<Button>(GMContent, "Part1/BtnGainTili");
        AddButtonEventListener(btnGainTili, OnClickAddItem);


        Button btnGainJinbi = this.FindElement<Button>(GMContent, "Part1/BtnGainJinbi");
        AddButtonEventListener(btnGainJinbi, OnClickAddItem);


        Button btnGainJingli = this.FindElement<Button>(GMContent, "Part1/BtnGainJingli");
        AddButtonEventListener(btnGainJingli, OnClickAddItem);


        Button btnGainAllFour = this.FindElement<Button>(GMContent, "Part1/BtnGainAllFour");
        AddButtonEventListener(btnGainAllFour, OnClickAddItem);

        // Clear reuses the add_gm_money request, with arguments 1 and 2, and the same reply
        // handler as the add buttons.
        Button btnCleanAllFour = this.FindElement<Button>(GMContent, "Part1/BtnCleanAllFour");
        AddButtonEventListener(btnCleanAllFour, OnClickClear);

        Button btnGainWupin = this.FindElement<Button>(GMContent, "Part2/BtnGainWupin");
        AddButtonEventListener(btnGainWupin, OnClickAddGoods);

        Button btnGainYingxiong = this.FindElement<Button>(GMContent, "Part2/BtnGainYingxiong");
        AddButtonEventListener(btnGainYingxiong, OnClickAddHero);


        Button btnAddAllHero = this.FindElement<Button>(GMContent, "Part2/BtnGainAllYingxiong");
        AddButtonEventListener(btnAddAllHero, OnClickAddAllHero);

        Button btnCleanBeiBao = this.FindElement<Button>(GMContent, "Part2/BtnCleanBeiBao");
         AddButtonEventListener(btnCleanBeiBao, OnClickCleanBeiBao);

        Button btnSettingPartyLevel = this.FindElement<Button>(GMContent, "Part2/BtnSettingPartyLevel");
        AddButtonEventListener(btnSettingPartyLevel, OnClickSetLevel);

        // This Part2 object is also named BtnGainBaoshi, but it goes to OnClickSetVip, while the
        // Part1 button of that name goes to OnClickAddItem.
        Button BtnSetVip = this.FindElement<Button>(GMContent, "Part2/BtnGainBaoshi");
        AddButtonEventListener(BtnSetVip, OnClickSetVip);

        Button btnClose = this.FindElement<Button>("GM/BtnClose");
        AddButtonEventListener(btnClose, OnClose);

        Button btnAddMail = this.FindElement<Button>(GMContent, "Part8/BtnAddMail");
        AddButtonEventListener(btnAddMail, OnClickAddMail);

        // The four skill-mode buttons are optional; each handler only overwrites the global
        // Constants.PRESET_SKILL_MODE.
        Button btnSkillModeA = this.FindElement<Button>(GMContent, "Part3/SkillModeA");
        if (btnSkillModeA != null)
        {
            AddButtonEventListener(btnSkillModeA, OnClickSkillModeA);
        }
        Button btnSkillModeB = this.FindElement<Button>(GMContent, "Part3/SkillModeB");
        if (btnSkillModeB != null)
        {
            AddButtonEventListener(btnSkillModeB, OnClickSkillModeB);
        }
        Button btnSkillModeC = this.FindElement<Button>(GMContent, "Part3/SkillModeC");
        if (btnSkillModeC != null)
        {
            AddButtonEventListener(btnSkillModeC, OnClickSkillModeC);
        }
        Button btnSkillModeD = this.FindElement<Button>(GMContent, "Part3/SkillModeD");
        if (btnSkillModeD != null)
        {
            AddButtonEventListener(btnSkillModeD, OnClickSkillModeD);
        }

        Button btnUnLockScene = this.FindElement<Button>(GMContent, "Part3/OpenScene");
        AddButtonEventListener(btnUnLockScene, OnClickUnLockScene);

        Button btnUnLockDungeon = this.FindElement<Button>(GMContent, "Part3/OpenDungeon");
        AddButtonEventListener(btnUnLockDungeon, OnClickUnLockDungeon);

        // The four water-level buttons are optional; each sets a fixed ocean detail level.
        Button btnWaterLevel1 = this.FindElement<Button>(GMContent, "Part5/BtnWaterLevel1");
        if(btnWaterLevel1 != null)
            AddButtonEventListener(btnWaterLevel1, OnClickBtnWaterLevel1);

        Button btnWaterLevel2 = this.FindElement<Button>(GMContent, "Part5/BtnWaterLevel2");
        if (btnWaterLevel2 != null)
            AddButtonEventListener(btnWaterLevel2, OnClickBtnWaterLevel2);
        Button btnWaterLevel3 = this.FindElement<Button>(GMContent, "Part5/BtnWaterLevel3");
        if (btnWaterLevel3 != null)
            AddButtonEventListener(btnWaterLevel3, OnClickBtnWaterLevel3);
        Button btnWaterLevel4 = this.FindElement<Button>(GMContent, "Part5/BtnWaterLevel4");
        if (btnWaterLevel4 != null)
            AddButtonEventListener(btnWaterLevel4, OnClickBtnWaterLevel4);
     
        Button btnFreeCamera = this.FindElement<Button>(GMContent, "Part5/BtnFreeCamera");
        if (btnFreeCamera != null)
        {
            AddButtonEventListener(btnFreeCamera, OnClickBtnFreeCamera);
        }
        // The hide-object button is deactivated rather than wired, so it never appears.
        Button btnHideObj = this.FindElement<Button>(GMContent, "Part5/BtnHideObject");
        if(btnHideObj != null)
        {
            btnHideObj.gameObject.SetActive(false);
        }

        Button btnEquipFull = this.FindElement<Button>(GMContent, "Part4/BtnEquip");
        AddButtonEventListener(btnEquipFull, OnClickFullEquipLevel);

        Button btnWorldMap = this.FindElement<Button>(GMContent, "Part6/BtnLoader");
        AddButtonEventListener(btnWorldMap, OnClickSwitchMaincity);

        Button btnAddGem = this.FindElement<Button>(GMContent, "Part6/BtnAddGem");
        AddButtonEventListener(btnAddGem, OnClickAddGem);

        Button btnAddGemFragment = this.FindElement<Button>(GMContent, "Part6/BtnAddGemFragment");
        AddButtonEventListener(btnAddGemFragment, OnClickAddGemFragment);

        // Part7 is looked up as a transform first, so if the whole group is absent its four layer
        // buttons are skipped without error.
        Transform t7 = GMContent.transform.Find("Part7");
        if (t7)
        {
            Button btnSwitch3D = this.FindElement<Button>(t7.gameObject, "Btn3D");
            AddButtonEventListener(btnSwitch3D, OnClickSwitch3DLayer);
            Button btnSwitchFighter = this.FindElement<Button>(t7.gameObject, "BtnFighter");
            AddButtonEventListener(btnSwitchFighter, OnClickSwitchFighterLayer);
            Button btnSwitchFx = this.FindElement<Button>(t7.gameObject, "BtnFx");
            AddButtonEventListener(btnSwitchFx, OnClickSwitchFxLayer);
            Button btnSwitchBackEffect = this.FindElement<Button>(t7.gameObject, "BtnBackEffect");
            AddButtonEventListener(btnSwitchBackEffect, OnClickSwitchBackEffectLayer);
        }


        // Same optional-group pattern for the Part8 experience button.
        Transform t8 = GMContent.transform.Find("Part8");
        if (t8)
        {
            Button btnAddExp = this.FindElement<Button>(t8.gameObject, "BtnGet");
            AddButtonEventListener(btnAddExp, OnClickAddExp);
        }

        Button BtnCLR = this.FindElement<Button>(GMContent, "Part9/BtnCLR");
        AddButtonEventListener(BtnCLR, OnClickCLRMsg);


        Button BtnAdd = this.FindElement<Button>(GMContent, "Part9/BtnAdd");
        AddButtonEventListener(BtnAdd, OnClickAddMsg);

        Button btnResetBadgePlay = this.FindElement<Button>(GMContent, "Part10/BtnResetBadgePlay");
        AddButtonEventListener(btnResetBadgePlay, OnClickResetBadgePlay);

        // Must run before any CreateLayoutButton call. It sets originButton, and when it finds no
        // template every CreateLayoutButton below returns at once and creates nothing.
        InitButtonLayoutGroup();

        CreateLayoutButton("重置活动", () =>
        {
            // Sends with a null argument list and no reply callback, so no local data is refreshed
            // after this reset.
            GameMgr.Instance.rpc.Call("clear_vip_activity", null);
        });

        CreateLayoutButton("重置探索", () =>
        {
            // After asking the server to reset the explore map, forces a fresh count request and a
            // fresh map request so the local explore data reflects the reset.
            GameMgr.Instance.rpc.Call("explore_reset_map", null);
            WorldExploreData.Instance.RequestWorldExploreCount(true);
            WorldExploreData.Instance.RequestWorldExploreMap(true);
        });

        CreateLayoutButton("重置船战", () =>
        {
            SeaBattleManager.Instance.RequestResetShipActivity();
        });

        CreateLayoutButton("开关Bloom", () =>
        {
            // Toggles BloomOptimized on the camera found at this scene path. It does nothing if
            // either the camera or the component is missing.
            GameObject camera = GameObject.Find("CameraContainer/Camera");
            if (camera != null)
            {
                BloomOptimized bloom = camera.GetComponent<BloomOptimized>();
                if (bloom != null)
                {
                    bloom.enabled = !bloom.enabled;
                }
            }
        });

        CreateLayoutButton("重置宝藏船", () =>
        {
            TreasureShipGameData.Instance.RequestReset();
        });

        // Saved before any buttons are cloned so the content height can be grown by a fixed 400
        // units at the end, making room in the scroll area for the cloned buttons.
        Vector2 oldSize = (GMContent.transform as RectTransform).sizeDelta;

        CreateLayoutButton("设置测试关卡", () =>
        {
            // Scene and dungeon ids come from Text labels under TestData. int.Parse throws a
            // FormatException on empty or non-numeric text, and that ends the click handler.
            Text scene_text = FindElement<Text>(GMContent, "TestData/Data1/input/LblInput");
            Text dungeon_text = FindElement<Text>(GMContent, "TestData/Data2/input/LblInput");

            int scene_id = int.Parse(scene_text.text);
            int dungeon_id = int.Parse(dungeon_text.text);

            // The DungeonItem is built only to validate the pair: if its Id does not come back
            // equal to the requested dungeon id, the pair is rejected and the stored test settings
            // stay as they were. For example, scene 10001 with dungeon 5 is accepted only when the
            // built item reports Id 5.
            DungeonItem dungeon = new DungeonItem(scene_id, dungeon_id);
            if (dungeon.Id != dungeon_id)
            {
                UIManager.Instance.MessagePopUp("请在测试数据中输入正确的章节和关卡ID");
                return;
            }
            else
            {
                // The probe item is disposed once the pair has checked out.
                dungeon.Dispose();
            }
            // Both the instance config and the static running ids are updated; the simulation runs
            // below read SceneId and DungeonId from the instance.
            SimulateRandomCfg.Instance.SceneId = scene_id;
            SimulateRandomCfg.Instance.DungeonId = dungeon_id;
            SimulateRandomCfg.running_test_scene_id = scene_id;
            SimulateRandomCfg.running_test_dungeon_id = dungeon_id;

            UIManager.Instance.MessagePopUp("测试关卡设置成功");
        });

        CreateLayoutButton("当前阵容测试", () =>
        {
            try
            {
                // Builds the start info for the configured scene and dungeon, so the left side is
                // the current line-up. The true flag is passed the same way as in every other
                // start info built on this page.
                LogicBattleStartInfo battleStartInfo = new LogicBattleStartInfo(SimulateRandomCfg.Instance.SceneId, SimulateRandomCfg.Instance.DungeonId, true);

                if(battleStartInfo.GetRightStartFighters().Count == 0)
                {// 没有策划配置好的阵容
                    // Config must be loaded before RandomTeam draws from it. Only the right side
                    // is replaced, and only when no configured right-side fighters came back.
                    SimulateRandomCfg.Instance.Load();
                    battleStartInfo.overrideRightFighters = SimulateRandomProcess.Instance.RandomTeam().StartFighters;
                }

                LogicBattleRecorder recorder = LogicBattleSimulator.SimulateBattle(battleStartInfo);
                // Shows the result code and the average remaining life of each side. The averages
                // are in millionths, so an average of 750000 is shown as 0.75.
                UIManager.Instance.MessageDialog(string.Format("战斗结果：{0}, {1}, {2}", recorder.ResultCode, 
                    ArrayAverage(LogicBattleRecorder.LastBattleLeftLifeMillionPercents)/1000000f,
                    ArrayAverage(LogicBattleRecorder.LastBattleRightLifeMillionPercents)/1000000f));
            }
            catch (Exception e)
            {
                // Any failure in setup or simulation is logged and no dialog is shown.
                Log.E("error: {0}, {1}", e.Message, e.StackTrace);
            }
        });

        // These three all start DoRandomTeamTest: the first loops with server checks only, the
        // second loops with an on-screen replay as well, and the third does one round with replay.
        CreateLayoutButton("阵容随机对阵", RandomTeamTest);

        CreateLayoutButton("随机回放(循环)", RandomTeamTestReplay);

        CreateLayoutButton("随机回放(一次)", RandomTeamTestReplayOnce);

        // Not guarded by mIsDoingRandomTeamTest, so it can start while a random team test is
        // running.
        CreateLayoutButton("随机战斗", () =>
        {
            RandomTeamPlay();
        });

        CreateLayoutButton("加速校验", () =>  {
            SpeedUpTest();
        });

        CreateLayoutButton("开关战斗调试信息", () =>
        {
            // Whether the BattleDebugOutput component exists on GameMgr's object is the on/off
            // state. DestroyImmediate removes it in the same frame, so the next click already sees
            // it gone.
            BattleDebugOutput debug = GameMgr.Instance.gameObject.GetComponent<BattleDebugOutput>();
            if (debug == null)
            {
                GameMgr.Instance.gameObject.AddComponent<BattleDebugOutput>();
                UIManager.Instance.MessagePopUp("战斗调试信息开启");
            }
            else
            {
                GameObject.DestroyImmediate(debug);
                UIManager.Instance.MessagePopUp("战斗调试信息关闭");
            }
        });

        CreateLayoutButton("模拟统计数据显示", DoSimulateAndShowStatistics);

        // 测试遗迹战
        CreateLayoutButton("测试遗迹战", TestRelicFight);

        (GMContent.transform as RectTransform).sizeDelta = new Vector2(oldSize.x, oldSize.y + 400);
    }

    /// <summary>
    /// Registers the join listener before sending the map and join requests so the join event is
    /// caught; OnJoinRelicFight removes the listener, which makes it a one-time handler.
    /// </summary>
    void TestRelicFight()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_JOIN, OnJoinRelicFight);
        RelicFightMgr.Instance.RequestMap();
        RelicFightMgr.Instance.RequestJoin();
    }

    /// <summary>
    /// Unregisters itself first, then opens the relic fight page.
    /// </summary>
    void OnJoinRelicFight(CoreEvent ev)
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_JOIN, OnJoinRelicFight);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RELIC_FIGHT);
    }

    /// <summary>
    /// Integer mean, truncated toward zero: {1000000, 500000, 0} sums to 1500000 and gives 500000.
    /// A null or empty array gives 0 rather than dividing by zero.
    /// </summary>
    int ArrayAverage(int[] array)
    {
        if (array == null || array.Length == 0)
        {
            return 0;
        }
        int avg = 0;
        for (int i = 0; i < array.Length; ++i)
        {
            avg += array[i];
        }
        return avg / array.Length;
    }

    /// <summary>
    /// Runs the loop on GameMgr's coroutine host, so it does not depend on this page component
    /// staying alive.
    /// </summary>
    void SpeedUpTest()
    {
        GameMgr.Instance.StartCoroutine(DoSpeedUpTest());
    }

    /// <summary>
    /// Endless loop. Each round draws two random teams, starts a visible battle with ForceSimpleEnd
    /// set, turns on speed-up, waits until the battle system is gone, then asks the server to
    /// recompute the battle from the recorded inputs. Only the error branches end it; a match shows
    /// a popup and starts the next round after half a second.
    /// </summary>
    IEnumerator DoSpeedUpTest()
    {
        // Config is loaded once before the loop, and every round draws from it.
        SimulateRandomCfg.Instance.Load();
        while (true)
        {
            SimulateTeamInfo team1 = SimulateRandomProcess.Instance.RandomTeam();
            SimulateTeamInfo team2 = SimulateRandomProcess.Instance.RandomTeam();

            LogicBattleStartInfo battleStartInfo = new LogicBattleStartInfo(SimulateRandomCfg.Instance.SceneId, SimulateRandomCfg.Instance.DungeonId, true);
            battleStartInfo.overrideLeftFighters = team1.StartFighters;
            battleStartInfo.overrideRightFighters = team2.StartFighters;

            // ForceSimpleEnd stays set for the whole battle and is cleared only after
            // BattleSystemNew.Instance has gone.
            BattleShareData.ForceSimpleEnd = true;
            BattleShareData.LoadAndStart(battleStartInfo);

            // A fixed five-second delay, then polling every frame until the battle system, its
            // battle and that battle's recorder all exist, because the recorder is needed for the
            // server check.
            yield return new WaitForSeconds(5);

            while (BattleSystemNew.Instance == null || BattleSystemNew.Instance.Battle == null || BattleSystemNew.Instance.Battle.Recorder == null)
            {
                yield return 1;
            }
            LogicBattleRecorder recorder = BattleSystemNew.Instance.Battle.Recorder;

            // Speed-up is turned on one second after the recorder appears; the loop then checks
            // once a second until the battle instance is gone.
            yield return new WaitForSeconds(1);
            BattleSystemNew.SetSpeedUp(true);
            while (BattleSystemNew.Instance != null)
            {
                yield return new WaitForSeconds(1);
            }
            BattleShareData.ForceSimpleEnd = false;
            // 战斗反算，并核对战斗结果
            bool isRequesting = true;
            int gotErrorType = 0;    // 0 - succeed, 1 - return error, 2 - result not match
            // serverResult is filled only for code 2. Code 3 means the reply could not be read,
            // and code 4 means no reply came within ten seconds.
            int serverResult = 0;
            // Payload for check_battle: function id 0, scene, dungeon, both teams' data, the seed,
            // element 2 of ToVerifyParams, the local result code and two zeros. The callback
            // clears isRequesting, which releases the wait below.
            GameMgr.Instance.rpc.DesCall("transmit_battle_data", new object[] { "check_battle",
                new object[] {0, SimulateRandomCfg.Instance.SceneId, SimulateRandomCfg.Instance.DungeonId, team1.ToTeamData(), team2.ToTeamData(), recorder.Seed, (recorder.ToVerifyParams() as object[])[2], recorder.ResultCode, 0, 0} }, (JSONObject json) =>
            {
                isRequesting = false;
                try
                {
                    // json[1] is read as the server status, where non-zero means a server-side
                    // failure. Otherwise json[2] is the server's result, compared with the local
                    // one using CompareBattleResult's tolerance.
                    if (json[1].i != 0)
                    {
                        gotErrorType = 1;
                    }
                    else if (!CompareBattleResult(recorder.ResultCode, json[2].i))
                    {
                        gotErrorType = 2;
                        serverResult = json[2].i;
                    }
                }
                catch(Exception e)
                {
                    Log.E("{0}, {1}", e.Message, e.StackTrace);
                    gotErrorType = 3;
                }
            });
            // The reply wait starts only once the current screen is the page whose Lua id is
            // PID_MAIN_SCREEN, so the ten-second counter below runs from that moment, not from
            // when the request was sent.
            while (UIManager.Instance.CurrentScreen == null || UIManager.Instance.CurrentScreen.PageID != UIUtility.LuaPageId("PID_MAIN_SCREEN"))
            {
                yield return 1;
            }
            // Adds up frame time while no reply has come; after more than 10 seconds, code 4 is
            // recorded and the wait ends.
            float waitingTime = 0;
            while (isRequesting)
            {
                yield return 0;
                waitingTime += Time.deltaTime;
                if (waitingTime > 10)
                {
                    gotErrorType = 4;
                    break;
                }
            }
            isRequesting = false;
            if (gotErrorType != 0)
            {
                // Every error code ends the coroutine with yield break after its dialog, so the
                // endless loop stops at the first failed round.
                switch (gotErrorType)
                {
                    case 1:
                        UIManager.Instance.MessageDialog(string.Format("服务器回放出错，请查看服务器日志！"));
                        yield break;
                    case 2:
                        // Mismatch dialog with two buttons: pressing any button other than index 1
                        // reruns the simulation from the recorder's start info and seed. The two
                        // teams and the seed are also written to the log.
                        UIManager.Instance.MessageDialog(string.Format("服务器回放结果不匹配，请查看日志服务器日志！当前{0}，服务器{1}", recorder.ResultCode, serverResult), "终止", "重算",
                            (int btn) =>
                            {
                                if (btn != 1)
                                {
                                    DoReSimulateLastBattleWithDetailLog(recorder);
                                }
                            }, false, -1, -1);
                        Log.SE("random team test error: result not match! team1:{0}, team2:{1}, seed {2}", team1.ToTeamData().ToString(), team2.ToTeamData().ToString(), recorder.Seed);
                        yield break;
                    case 3:
                        UIManager.Instance.MessageDialog(string.Format("协议返回错误！"));
                        yield break;
                    case 4:
                        UIManager.Instance.MessageDialog(string.Format("协议返回超时！"));
                        yield break;
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp("校验成功！");
            }
            // Short pause between successful rounds.
            yield return new WaitForSeconds(0.5f);
        }
    }
    /// <summary>
    /// Rebuilds a battle from a positional JSON array and replays it, logging whether the replayed
    /// result matches the expected one. The counter n walks the fields in a fixed order: start
    /// code, function id, seed, two team blobs, time scale, records, then optional expected result,
    /// user id, pid and left and right life arrays.
    /// </summary>
    void CheckDebugData(JSONObject json)
    {
        int n = 0;
        int start_result_code = json[n++].i;
        int func_id = json[n++].i;
        int seed = json[n++].i;
        int left_force = 0;
        int left_teamlevel = 0;
        int right_force = 0;
        int right_teamlevel = 0;
        JSONObject team1Json = json[n++];
        JSONObject team2Json = json[n++];
        // ParseTeamData returns each side's actors and reports that side's team level and force
        // through the out parameters.
        PlayerActor[] actors1 = BattleShareData.ParseTeamData(team1Json, out left_teamlevel, out left_force);
        PlayerActor[] actors2 = BattleShareData.ParseTeamData(team2Json, out right_teamlevel, out right_force);
        int timeScale = json[n++].i;
        JSONObject recordersJson = json[n++];
        string version = string.Empty;
        string left_team_code = string.Empty;
        string right_team_code = string.Empty;
        bool verify_team = false;
        // The records entry may carry a prefix: ["verifyteam", leftCode, rightCode, records], or
        // ["version:<text>", records], or ["version:<text>", "verifyteam", leftCode, rightCode,
        // records]. Without a prefix the entry itself is the record list.
        if (recordersJson.Count > 0 && recordersJson[0].type == JSONObject.Type.STRING && recordersJson[0].str == "verifyteam")
        {
            verify_team = true;
            left_team_code = recordersJson[1].str;
            right_team_code = recordersJson[2].str;
            recordersJson = recordersJson[3];
        }
        else if (recordersJson.Count > 0 && recordersJson[0].type == JSONObject.Type.STRING && recordersJson[0].str.StartsWith("version:"))
        {
            // Only the text after the prefix is kept, and it is used in the mismatch log.
            version = recordersJson[0].str.Replace("version:", string.Empty);
            if (recordersJson[1].type == JSONObject.Type.STRING && recordersJson[1].str == "verifyteam")
            {
                verify_team = true;
                left_team_code = recordersJson[2].str;
                right_team_code = recordersJson[3].str;
                recordersJson = recordersJson[4];
            }
            else
            {
                recordersJson = recordersJson[1];
            }
        }
        List<LogicBattleRecorder.Record> records = BattleShareData.ParseRecordData(recordersJson);
        int replay_result_code = 0;
        int replay_user_id = 0;
        int replay_pid = 0;
        // The trailing fields are optional; a missing one stays 0 or null. An array that ends
        // right after the records is therefore replayed against an expected result of 0.
        if (n < json.Count)
        {
            replay_result_code = json[n++].i;
        }
        if (n < json.Count)
        {
            replay_user_id = json[n++].i;
        }
        if (n < json.Count)
        {
            replay_pid = json[n++].i;
        }
        int[] left_life = null;
        int[] right_life = null;
        if (n < json.Count)
        {
            left_life = ParseIntArray(json[n++]);
        }
        if (n < json.Count)
        {
            right_life = ParseIntArray(json[n++]);
        }
        LogicBattleRecorder recorder = new LogicBattleRecorder(func_id, seed, actors1, actors2, left_teamlevel, right_teamlevel, timeScale, records);
        // Starting life is set from the optional million-percent arrays before the replay; they
        // may be null when the JSON omits them.
        recorder.StartInfo.InitStartLifeByMillionPercent(left_life, right_life);
        recorder.StartInfo.leftForce = left_force;
        recorder.StartInfo.rightForce = right_force;
        // Team codes are checked only when the verifyteam marker was present.
        if (verify_team)
        {
            BattleShareData.CheckTeamCode(recorder.StartInfo, left_team_code, right_team_code);
        }
        // 通过回放战斗结果
        int result_code = LogicBattleSimulator.ReplayBattle(recorder);
        // A mismatch is only logged as an error; nothing is thrown and nothing is shown in the UI.
        Log.D("result code {0}, expect result code {1}, user {2}:{3}", result_code, replay_result_code, replay_user_id, replay_pid);
        if (result_code != replay_result_code)
        {
            Log.E("result not match! version {0}, result code {1}, expect result code {2}, user {3}:{4}", version, result_code, replay_result_code, replay_user_id, replay_pid);
        }
    }

    /// <summary>
    /// Copies the JSON integer entries into a new array of the same length; an empty JSON array
    /// gives an empty int array.
    /// </summary>
    int[] ParseIntArray(JSONObject json)
    {
        int[] array = new int[json.Count];
        for (int i = 0; i < array.Length; ++i)
        {
            array[i] = json[i].i;
        }
        return array;
    }

    /// <summary>
    /// Tolerant match of the local result1 against the server's result2. A local 0 always matches,
    /// a server 0 against a non-zero local value fails, and otherwise the ratio must be within
    /// 0.001 of 1. For example, 10000 against 10005 gives about 0.9995, which matches; 10000
    /// against 10020 gives about 0.998, which fails.
    /// </summary>
    bool CompareBattleResult(int result1, int result2)
    {
        if (result1 == 0)
        {
            return true;
        }
        if (result2 == 0)
        {
            return false;
        }
        float ratio = result1 * 1.0f / result2;
        if (Mathf.Abs(ratio - 1) > 0.001f)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Loads debug_data.bytes from the config resources, takes its check_battle field and replays
    /// it through CheckDebugData. Any exception on the way, such as one from a missing asset, is
    /// caught and logged.
    /// </summary>
    void DoCheckDebugBattle()
    {
        try
        {
            TextAsset txtAsset = ResMgr.Instance.LoadTextAsset("config", "debug_data.bytes");
            JSONObject json = new JSONObject(txtAsset.text);
            json = json["check_battle"];
            CheckDebugData(json);
        }
        catch (Exception e)
        {
            Log.E("{0}:{1}", e.Message, e.StackTrace);
        }
    }

    /// <summary>
    /// The flag lets only one DoRandomTeamTest loop run at a time. StartCoroutine runs the
    /// coroutine up to its first yield straight away, so the flag is already set when this method
    /// returns.
    /// </summary>
    void RandomTeamTest()
    {
        if (mIsDoingRandomTeamTest)
            return;

        GameMgr.Instance.StartCoroutine(DoRandomTeamTest(false));
    }

    void RandomTeamTestReplay()
    {
        if (mIsDoingRandomTeamTest)
            return;

        GameMgr.Instance.StartCoroutine(DoRandomTeamTest(true));
    }

    void RandomTeamTestReplayOnce()
    {
        if (mIsDoingRandomTeamTest)
            return;

        GameMgr.Instance.StartCoroutine(DoRandomTeamTest(true, false));
    }

    void RandomTeamPlay()
    {
        GameMgr.Instance.StartCoroutine(DoRandomTeamPlay());
    }

    /// <summary>
    /// Simulates a random match locally, plays it back on screen through
    /// BattleShareData.ReplayBattle, and after the battle system is gone checks that the replay
    /// reached the simulation's result code.
    /// </summary>
    IEnumerator DoRandomTeamPlay()
    {
        SimulateRandomCfg.Instance.Load();

        SimulateTeamInfo team1 = SimulateRandomProcess.Instance.RandomTeam();
        SimulateTeamInfo team2 = SimulateRandomProcess.Instance.RandomTeam();

        LogicBattleStartInfo battleStartInfo = new LogicBattleStartInfo(SimulateRandomCfg.Instance.SceneId, SimulateRandomCfg.Instance.DungeonId, true);
        battleStartInfo.overrideLeftFighters = team1.StartFighters;
        battleStartInfo.overrideRightFighters = team2.StartFighters;

        LogicBattleRecorder recorder = null;
        try
        {
            recorder = LogicBattleSimulator.SimulateBattle(battleStartInfo);
        }
        catch(Exception e)
        {
            // If SimulateBattle throws, recorder is still null, so the seed in this log entry is
            // 0.
            Log.SE("random team test error: team1:{0}, team2:{1}, seed {2}, simulate error: {3}, {4}", team1.ToTeamData().ToString(), team2.ToTeamData().ToString(), recorder == null ? 0 : recorder.Seed, e.Message, e.StackTrace);
            UIManager.Instance.MessageDialog(string.Format("本地模拟出错，请查看日志服务器日志！"));
            mIsDoingRandomTeamTest = false;
            yield break;
        }

        yield return new WaitForSeconds(1);

        // 开始战斗
        BattleShareData.ReplayBattle(recorder);

        // Ten seconds of normal playback before ForceSimpleEnd is set; after that the battle
        // instance is checked every five seconds.
        yield return new WaitForSeconds(10);

        BattleShareData.ForceSimpleEnd = true;

        while (BattleSystemNew.Instance != null)
        {
            yield return new WaitForSeconds(5);
        }
        BattleShareData.ForceSimpleEnd = false;

        // ReplayResultCode is compared with the simulated ResultCode only after the on-screen
        // battle has ended.
        if (recorder.ReplayResultCode != recorder.ResultCode)
        {
            UIManager.Instance.MessageDialog(string.Format("本地回放出错，请查看日志服务器日志！"));
            Log.SE("random team test error: local replay not match! team1:{0}, team2:{1}, seed {2}", team1.ToTeamData().ToString(), team2.ToTeamData().ToString(), recorder.Seed);
            mIsDoingRandomTeamTest = false;
            yield break;
        }

        // Recorder and teams are released only when the round succeeds.
        recorder.Clean();
        team1.Dispose();
        team2.Dispose();
    }

    /// <summary>
    /// Runs synchronously: it loads the config, draws two random teams and passes their actors to
    /// BattleShareData with the configured scene and dungeon and zero for every other numeric
    /// argument. Exceptions are logged.
    /// </summary>
    void DoSimulateAndShowStatistics()
    {
        SimulateRandomCfg.Instance.Load();

        SimulateTeamInfo team1 = SimulateRandomProcess.Instance.RandomTeam();
        SimulateTeamInfo team2 = SimulateRandomProcess.Instance.RandomTeam();

        try
        {
            BattleShareData.SimulateAndShowStatistics(SimulateRandomCfg.Instance.SceneId, SimulateRandomCfg.Instance.DungeonId, 0, 
                team1.actors, team2.actors, 0, 0, 0, 0);
        }
        catch(Exception e)
        {
            Log.SE("{0}, {1}", e.Message, e.StackTrace);
        }
    }

    /// <summary>
    /// Set while a DoRandomTeamTest loop runs. Every exit from that coroutine clears it, and the
    /// three entry buttons check it.
    /// </summary>
    bool mIsDoingRandomTeamTest = false;
    /// <summary>
    /// Each round simulates two random teams locally, has the server recompute the battle through
    /// check_battle, replays it on screen when replay is true, then releases the recorder and both
    /// teams. With repeat false the coroutine stops after one successful round. Any failure shows a
    /// dialog, clears the flag and ends the coroutine.
    /// </summary>
    IEnumerator DoRandomTeamTest(bool replay, bool repeat = true)
    {
        mIsDoingRandomTeamTest = true;
        SimulateRandomCfg.Instance.Load();
        int battle_count = 0;
        while (true)
        {
            // The 1-based round number shown in each progress popup.
            battle_count++;
            SimulateTeamInfo team1 = SimulateRandomProcess.Instance.RandomTeam();
            SimulateTeamInfo team2 = SimulateRandomProcess.Instance.RandomTeam();

            LogicBattleStartInfo battleStartInfo = new LogicBattleStartInfo(SimulateRandomCfg.Instance.SceneId, SimulateRandomCfg.Instance.DungeonId, true);
            battleStartInfo.overrideLeftFighters = team1.StartFighters;
            battleStartInfo.overrideRightFighters = team2.StartFighters;

            LogicBattleRecorder recorder = null;
            try
            {
                recorder = LogicBattleSimulator.SimulateBattle(battleStartInfo);
            }
            catch (Exception e)
            {
                Log.SE("random team test error: team1:{0}, team2:{1}, seed {2}, simulate error: {3}, {4}", team1.ToTeamData().ToString(), team2.ToTeamData().ToString(), recorder == null ? 0 : recorder.Seed, e.Message, e.StackTrace);
                UIManager.Instance.MessageDialog(string.Format("本地模拟出错，请查看日志服务器日志！"));
                mIsDoingRandomTeamTest = false;
                yield break;
            }
            UIManager.Instance.MessagePopUp("第" + battle_count + "轮，本地模拟成功");

            // 战斗反算，并核对战斗结果
            bool isRequesting = true;
            int gotErrorType = 0;    // 0 - succeed, 1 - return error, 2 - result not match
            int serverResult = 0;
            GameMgr.Instance.rpc.DesCall("transmit_battle_data", new object[] { "check_battle",
                new object[] {0, SimulateRandomCfg.Instance.SceneId, SimulateRandomCfg.Instance.DungeonId, team1.ToTeamData(), team2.ToTeamData(), recorder.Seed, (recorder.ToVerifyParams() as object[])[2], recorder.ResultCode, 0, 0} }, (JSONObject json) =>
            {
                isRequesting = false;
                try
                {
                    if (json[1].i != 0)
                    {
                        gotErrorType = 1;
                    }
                    else if (!CompareBattleResult(recorder.ResultCode, json[2].i))
                    {
                        gotErrorType = 2;
                        serverResult = json[2].i;
                    }
                }
                catch (Exception e)
                {
                    Log.E("{0}, {1}", e.Message, e.StackTrace);
                    gotErrorType = 3;
                }
            });
            // Unlike DoSpeedUpTest, the ten-second timer starts right after the request is sent.
            float waitingTime = 0;
            while (isRequesting)
            {
                yield return 0;
                waitingTime += Time.deltaTime;
                if (waitingTime > 10)
                {
                    gotErrorType = 4;
                    break;
                }
            }
            isRequesting = false;
            // All four error codes end in clearing the flag and yield break, so the loop stops at
            // the first failed server check.
            if (gotErrorType != 0)
            {
                switch (gotErrorType)
                {
                    case 1:
                        UIManager.Instance.MessageDialog(string.Format("服务器回放出错，请查看服务器日志！"));
                        break;
                    case 2:
                        UIManager.Instance.MessageDialog(string.Format("服务器回放结果不匹配，请查看日志服务器日志！当前{0}，服务器{1}", recorder.ResultCode, serverResult), "终止", "重算",
                            (int btn) =>
                            {
                                if (btn != 1)
                                {
                                    DoReSimulateLastBattleWithDetailLog(recorder);
                                }
                            }, false, -1, -1);
                        Log.SE("random team test error: result not match! team1:{0}, team2:{1}, seed {2}", team1.ToTeamData().ToString(), team2.ToTeamData().ToString(), recorder.Seed);
                        break;
                    case 3:
                        UIManager.Instance.MessageDialog(string.Format("协议返回错误！"));
                        break;
                    case 4:
                        UIManager.Instance.MessageDialog(string.Format("协议返回超时！"));
                        break;
                }
                mIsDoingRandomTeamTest = false;
                yield break;
            }
            else
            {
                UIManager.Instance.MessagePopUp("第" + battle_count + "轮，服务器校验成功");
            }

            yield return new WaitForSeconds(1);

            if (replay)
            {
                // 开始本地回放战斗
                BattleShareData.ForceSimpleEnd = true;

                BattleShareData.ReplayBattle(recorder);

                // Same wait as in DoRandomTeamPlay, except that ForceSimpleEnd is set before
                // playback starts instead of after ten seconds.
                yield return new WaitForSeconds(10);

                while (BattleSystemNew.Instance != null)
                {
                    yield return new WaitForSeconds(5);
                }
                BattleShareData.ForceSimpleEnd = false;

                if (recorder.ReplayResultCode != recorder.ResultCode)
                {
                    UIManager.Instance.MessageDialog(string.Format("本地回放出错，请查看日志服务器日志！"));
                    Log.SE("random team test error: local replay not match! team1:{0}, team2:{1}, seed {2}", team1.ToTeamData().ToString(), team2.ToTeamData().ToString(), recorder.Seed);
                    mIsDoingRandomTeamTest = false;
                    yield break;
                }
                UIManager.Instance.MessagePopUp("第" + battle_count + "轮，本地回放成功");

                yield return new WaitForSeconds(3);
            }

            // Released after every successful round, before deciding whether to loop.
            recorder.Clean();
            team1.Dispose();
            team2.Dispose();

            if (!repeat)
                break;
        }
        mIsDoingRandomTeamTest = false;
    }

    /// <summary>
    /// Runs the simulation again from the recorder's start info and seed; the recorder it returns
    /// is discarded.
    /// </summary>
    void DoReSimulateLastBattleWithDetailLog(LogicBattleRecorder recorder)
    {
        LogicBattleSimulator.SimulateBattle(recorder.StartInfo, recorder.Seed);
    }

    /// <summary>
    /// Turns Part10 into a grid, adding a GridLayoutGroup with 200x50 cells only if none exists,
    /// and takes its first child as the template for CreateLayoutButton. If Part10 is missing or
    /// empty, originButton stays null.
    /// </summary>
    void InitButtonLayoutGroup()
    {
        GameObject group = FindElementGo(GMContent, "Part10");
        if (group != null)
        {
            GridLayoutGroup g = group.GetComponent<GridLayoutGroup>();
            if (g == null)
            {
                g = group.AddComponent<GridLayoutGroup>();
                g.cellSize = new Vector2(200, 50);
            }
            if (group.transform.childCount > 0)
            {
                originButton = group.transform.GetChild(0).gameObject;
            }
        }
    }

    /// <summary>
    /// Template for cloned buttons, set only by InitButtonLayoutGroup.
    /// </summary>
    GameObject originButton = null;

    /// <summary>
    /// Clones the template under the template's own parent so the grid lays it out, sets its label
    /// through the Text child, and adds cb as its click listener. It does nothing when no template
    /// was found.
    /// </summary>
    void CreateLayoutButton(string showText, UnityEngine.Events.UnityAction cb)
    {
        if (originButton == null)
        {
            return;
        }
        GameObject button = UnityEngine.Object.Instantiate(originButton);
        // SetParent keeps world-space values by default, so the local scale is set back to one
        // afterwards.
        button.transform.SetParent(originButton.transform.parent);
        button.transform.localScale = Vector3.one;
        UIUtility.FillText(button.transform, "Text", showText);
        UIUtility.AddButtonListenerByPath(button.transform, "", cb);
    }

    void OnClickResetBadgePlay()
    {
        GameMgr.Instance.rpc.DesCall("badge_game_reset", new object[0], OnRequestResetBadgePlay);
    }

    /// <summary>
    /// response[0] is the status: 0 shows a success popup, and any other value goes to the shared
    /// server-error display.
    /// </summary>
    void OnRequestResetBadgePlay(JSONObject response)
    {
        Log.d("OnRequestResetBadgePlay:" + response, new object[0]);
        int ret = (int)response[0].n;
        if (ret == 0)
        {
            UIManager.Instance.MessagePopUp("重置徽章玩法成功！");
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }
    }

    /// <summary>
    /// Builds the nested JSON [[2, [109000330, "GM", 9009, 8]]] and passes it straight to
    /// BroadMessageMgr.StartNotice.
    /// </summary>
    void OnClickAddMsg(Button btn)
    {
        JSONObject json = new JSONObject();
        JSONObject arg = new JSONObject();
        JSONObject t = new JSONObject();
        t.Add(109000330);
        t.Add("GM");
        t.Add(9009);
        t.Add(8);
        arg.Add(2);
        arg.Add(t);
        json.Add(arg);
        BroadMessageMgr.Instance.StartNotice(json);
    }


    void OnClickCLRMsg(Button btn)
    {
        BroadMessageMgr.Instance.ClearList();
    }

    /// <summary>
    /// Adds or removes the named layer's bit in the culling mask of each camera under
    /// CameraContainer whose name is exactly "Camera". For example, with layer index 9, show ORs in
    /// 1&lt;&lt;9 = 512 and hide ANDs the mask with ~512.
    /// </summary>
    void SwitchLayer(bool show, string layerName)
    {
        GameObject cameraContainer = GameObject.Find("CameraContainer");
        if (cameraContainer)
        {
            Camera[] cameras = cameraContainer.GetComponentsInChildren<Camera>();
            int layer = LayerMask.NameToLayer(layerName);
            for (int i = 0; i < cameras.Length; ++i)
            {
                if (cameras[i].name == "Camera")
                {
                    if (show)
                        cameras[i].cullingMask |= (1 << layer);
                    else
                        cameras[i].cullingMask &= ~(1 << layer);
                }
            }
        }
    }

    /// <summary>
    /// Each layer toggle flag starts true, so the first click hides its layer. The flag belongs to
    /// this page instance and is not read back from the camera.
    /// </summary>
    bool mbShow3DLayer = true;
    void OnClickSwitch3DLayer()
    {
        mbShow3DLayer = !mbShow3DLayer;
        SwitchLayer(mbShow3DLayer, "3D");
    }

    bool mbShowFighter = true;
    void OnClickSwitchFighterLayer()
    {
        mbShowFighter = !mbShowFighter;
        SwitchLayer(mbShowFighter, "Fighter");
    }

    bool mbShowFx = true;
    void OnClickSwitchFxLayer()
    {
        mbShowFx = !mbShowFx;
        SwitchLayer(mbShowFx, "FX");
    }

    bool mbShowBackEffect = true;
    void OnClickSwitchBackEffectLayer()
    {
        mbShowBackEffect = !mbShowBackEffect;
        SwitchLayer(mbShowBackEffect, "BackScreenEffect");
    }

    /// <summary>
    /// Flips the ocean object's active state based on activeInHierarchy.
    /// </summary>
    void OnClickBtnOcean()
    {
        if (Ocean.Singleton != null)
        {
            Ocean.Singleton.gameObject.SetActive(!Ocean.Singleton.gameObject.activeInHierarchy);
        }
    }

    void OnClickBtnUpdateReflection()
    {
        if (Ocean.Singleton != null)
        {
            Ocean.Singleton.UpdateReflection();
            Ocean.Singleton.UpdateRefraction();
        }
    }

    /// <summary>
    /// Reflection and refraction are each inverted on their own, so if they start out different
    /// they stay different.
    /// </summary>
    void OnClickBtnReflection()
    {
        if (Ocean.Singleton != null)
        {
            Ocean.Singleton.renderReflection = !Ocean.Singleton.renderReflection;
            Ocean.Singleton.renderRefraction = !Ocean.Singleton.renderRefraction;
        }
    }

    void OnClickSkillModeA()
    {
        Constants.PRESET_SKILL_MODE = CastSkillMode.CastMode_A;
    }

    void OnClickSkillModeB()
    {
        Constants.PRESET_SKILL_MODE = CastSkillMode.CastMode_B;
    }

    void OnClickSkillModeC()
    {
        Constants.PRESET_SKILL_MODE = CastSkillMode.CastMode_C;
    }

    void OnClickSkillModeD()
    {
        Constants.PRESET_SKILL_MODE = CastSkillMode.CastMode_D;
    }

    /// <summary>
    /// Reads the id from a Text label. Empty text is ignored, and text that does not parse only
    /// logs a message.
    /// </summary>
    void OnClickUnLockScene()
    {
        Text lbl = this.FindElement<Text>(GMContent, "Part3/SceneId/LblInput");

        if (lbl.text != string.Empty)
        {
            Log.d("text:" + lbl.text, new object[0]);
            int id;

            if (int.TryParse(lbl.text, out id))
            {
                Log.d("OnClickUnLockScene", new object[0]);
                StartCoroutine(OpenNewScenes(id));
            }
            else
            {
                Log.e("cast error", new object[0]);
            }
        }
    }

    /// <summary>
    /// Uses only the last two decimal digits of the id as a count and unlocks scenes 10001 up to
    /// 10000 plus that count, one at a time. For example, id 10005 gives j = 5, so scenes 10001 to
    /// 10005 are each requested and then unlocked; id 10100 gives j = 0 and sends nothing. Each
    /// step waits for SceneMgr to stop requesting and then for OnUnLockScene to clear Requesting,
    /// checking every 0.1 s.
    /// </summary>
    IEnumerator OpenNewScenes(int id)
    {
        int j = (int)(id % 100);
        for (int i = 1; i <= j; i++)
        {
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.RequestOpenNewScene(SceneData.SCENE_TYPE_COMMON, 10000 + i);

            while (GameMgr.Instance.LocalPlayerInfo.SceneMgr.IsRequesting)
            {
                yield return new WaitForSeconds(0.1f);
            }

            Requesting = true;

            GameMgr.Instance.rpc.DesCall("add_gm_update_scene", new object[1] { 10000 + i }, OnUnLockScene);

            while (Requesting)
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    /// <summary>
    /// Set before each add_gm_update_scene call and cleared by OnUnLockScene, which keeps
    /// OpenNewScenes to one scene at a time.
    /// </summary>
    bool Requesting = false;

    /// <summary>
    /// Clears Requesting whatever the result, so OpenNewScenes always moves on. Only status 0 shows
    /// success and re-requests the common scene list.
    /// </summary>
    void OnUnLockScene(JSONObject response)
    {
        Requesting = false;
        int ret = (int)response[0].n;
        if (ret == 0)
        {
            UIManager.Instance.MessagePopUp("解锁成功");
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.RequestSceneList(SceneData.SCENE_TYPE_COMMON);
        }
    }

    /// <summary>
    /// The dungeon input is a turn number inside the scene chosen by the scene-id input, not a
    /// dungeon id.
    /// </summary>
    void OnClickUnLockDungeon()
    {
        Text lbl = this.FindElement<Text>(GMContent, "Part3/dungeonid/LblInput");

        if (lbl.text != string.Empty)
        {
            Log.d("text:" + lbl.text, new object[0]);
            int id;

            if (int.TryParse(lbl.text, out id))
            {
                Log.d("OnClickUnLockScene", new object[0]);
                StartCoroutine(UnLockDungeon(id));
            }
            else
            {
                Log.e("cast error", new object[0]);
            }
        }
    }

    /// <summary>
    /// The scene comes from the scene-id input and falls back to 10001 when that input is empty,
    /// non-numeric or 0. If the scene has a dungeon at this turn, the scene becomes current, the
    /// dungeon is started, and half a second later it is ended with arguments 3 and 1.
    /// </summary>
    IEnumerator UnLockDungeon(int turn)
    {
        int sceneid = 0;

        Text lbl = this.FindElement<Text>(GMContent, "Part3/SceneId/LblInput");

        if (lbl.text != string.Empty)
        {
            int id;

            if (int.TryParse(lbl.text, out id))
            {
                sceneid = id;
            }
        }

        if (sceneid == 0)
        {
            sceneid = 10001;
        }

        SceneItem scene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneItem(SceneData.SCENE_TYPE_COMMON, sceneid);
        DungeonItem dungeon = scene.GetDungeonByTurn(turn);

        if (dungeon != null)
        {
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem = scene;
          
            dungeon.RequestStartDungeon();

            yield return new WaitForSeconds(0.5f);

            dungeon.RequestEndDungeon(3, 1);
        }

        Log.d("dungeon", new object[0]);
    }

    /// <summary>
    /// Sends del_gm_item with the fixed arguments 248 and 1; OnClearBeiBaoBack handles the reply.
    /// </summary>
    void OnClickCleanBeiBao(Button btn)
    {
        GameMgr.Instance.rpc.DesCall("del_gm_item", new object[2] { 248, 1 }, OnClearBeiBaoBack);
    }

    /// <summary>
    /// The popup and log show for every reply; the local inventory is emptied only on status 0.
    /// </summary>
    void OnClearBeiBaoBack(JSONObject response)
    {
        UIManager.Instance.MessagePopUp("OnClearBeiBaoBack");
        Log.d("OnClearBeiBaoBack", new object[0]);
        int ret = (int)response[0].n;

        if (ret == 0)
        {
            GameMgr.Instance.LocalPlayerInfo.Inventory.ClearAllItem();
        }
    }   

    /// <summary>
    /// Sends one add request per row of the role table. AddedAllHero blocks a second run for as
    /// long as this page instance lives. Every reply sets mActorId to the id that was sent and
    /// then goes to OnAddHeroMessageBack.
    /// </summary>
    void OnClickAddAllHero(Button btn)
    {
        if (AddedAllHero)
        {
            return;
        }
        mCount = 0;

        FellowData data = GameMgr.Instance.LocalPlayerInfo.FellowInventory;

        Dictionary<int, TableBase> roleInfo = DataTableMgr.Instance.GetTableByName("role");

        foreach (var a in roleInfo)
        {
            RoleTable role = (RoleTable)a.Value;

            int sentId = a.Key;
            GameMgr.Instance.rpc.DesCall("add_gm_fellow", new object[4] { a.Key, 1, 1, 1 }, (JSONObject json) =>
            {
                mActorId = sentId;
                OnAddHeroMessageBack(json);
            });
        }

        // Set as soon as all requests are sent, without waiting for replies, so failed replies do
        // not re-enable the button.
        AddedAllHero = true;
    }

    bool AddedAllHero = false;

    int mCount = 0;

    /// <summary>
    /// Appends the device detail string on a new line to whatever the tip label already holds, so
    /// each call adds another copy. Show is called after the text is updated.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        if (mTip != null)
        {
            string tip = mTip.text;
            string showText = string.Format("{0}\n{1}", tip, DeviceInfo.s_DeviceDetailStr);
            mTip.text = showText;
        }
        Show();
    }

    /// <summary>
    /// Both fields must be non-empty, though int.Parse still throws on non-numeric text. Badge
    /// items go through gm_add_badge_enchant with a JSON reply; every other item type goes through
    /// the typed ProtoSimpleGetItem request with [type, id, num].
    /// </summary>
    void OnClickAddGoods(Button btn)
    {
        InputField idField = this.FindElement<InputField>(GMContent, "Part2/FrameID1/LblInput");

        InputField numField = this.FindElement<InputField>(GMContent, "Part2/FrameShuliang/LblInput");

        if (idField.text == string.Empty || numField.text == string.Empty)
        {
            UIManager.Instance.MessagePopUp("ID和数量不能为空");
            return;
        }
        int id = int.Parse(idField.text);
        int num = int.Parse(numField.text);

        VirtualItem item = VirtualItem.Creator(id);
        if (item.Type == (int)EItemType.BADGE_ITEM)
        {
            GameMgr.Instance.rpc.DesCall("gm_add_badge_enchant", new object[] { 0, id, num }, OnGmAddBadgeResponse);
        }
        else
        {
            ProtocolProxy.Request<ProtoSimpleGetItem>("add_gm_item", new int[3] { item.Type, id, num }, OnAddGoodsMessageBack);
        }
    }

    /// <summary>
    /// On status 0, a three-element json[1] is treated as a plain inventory entry and passed to
    /// SetItem as elements 1, 0 and 2 in that order. Any other shape is parsed as a ProtoBadge from
    /// json[1][1] and added to BadgeManager.
    /// </summary>
    void OnGmAddBadgeResponse(JSONObject json)
    {
        Log.D("OnGmAddBadgeResponse:" + json.ToString());
        if (json[0].n == 0)
        {
            if (json[1].Count == 3)
            {
                // GM添加的附魔精华
                GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem((int)json[1][1].n, (int)json[1][0].n, (int)json[1][2].n);
            }
            else
            {
                ProtoBadge badge = new ProtoBadge();
                badge.ParseFromJSON(json[1][1]);
                BadgeManager.Instance.AddBadgeItem(badge);
            }
        }
    }

    void OnClickClear()
    {
        Log.d("Clear", new object[0]);
        GameMgr.Instance.rpc.DesCall("add_gm_money", new object[2] { 1, 2 }, OnAddItemMessageBack);
    }

    /// <summary>
    /// Maps the clicked button's GameObject name to add_gm_money arguments: Jinbi sends 1, Baoshi
    /// 2, Tili 3 and Jingli 4, each with 0, while AllFour sends [1, 1]. An unmatched name leaves
    /// args null and sends nothing.
    /// </summary>
    void OnClickAddItem(Button btn)
    {
        object[] args = null;
        switch (btn.name)
        {
            case "BtnGainBaoshi":

                args = new object[2] { 2, 0 };
                break;
            case "BtnGainTili":

                args = new object[2] { 3, 0 };
                break;
            case "BtnGainJinbi":

                args = new object[2] { 1, 0 };
                break;
            case "BtnGainJingli":

                args = new object[2] { 4, 0 };
                break;
            case "BtnGainAllFour":

                args = new object[2] { 1, 1 };
                break;
        }
        if (args != null)
        {
            GameMgr.Instance.rpc.DesCall("add_gm_money", args, OnAddItemMessageBack);
        }
    }

    /// <summary>
    /// Status 0 shows success and passes the returned items to RewardProcess; any other status
    /// shows the failure popup.
    /// </summary>
    void OnAddGoodsMessageBack(ProtoSimpleGetItem response)
    {
        int ret = response.Result;
        if (ret == 0)
        {
            UIManager.Instance.MessagePopUp("添加成功");
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
        }
        else
        {
            UIManager.Instance.MessagePopUp("添加失败");
        }
    }

    /// <summary>
    /// response[1] carries four totals in a fixed order, copied to Gold, Credit, CurrentStamina and
    /// Energy. The add buttons and the clear button all share this handler.
    /// </summary>
    void OnAddItemMessageBack(JSONObject response)
    {
        int ret = (int)response[0].n;
        if (ret == 0)
        {
            JSONObject items = response[1];

            LocalPlayerInfoData data = GameMgr.Instance.LocalPlayerInfo;
            data.Gold = (int)items[0].n;
            data.Credit = (int)items[1].n;
            data.CurrentStamina = (int)items[2].n;
            data.Energy = (int)items[3].n;
            UIManager.Instance.MessagePopUp("操作成功!");
        }
        else
        {
            UIManager.Instance.MessagePopUp("操作失败！");
        }
    }

    /// <summary>
    /// Empty jie and xingji fields are set to "1" in the input fields themselves, so they still
    /// show 1 afterwards. The accepted ranges are jie 0 to 13 and xingji 1 to 5, but jie 0 passes
    /// the range check and is then stopped by the non-zero test below, so no request is sent for
    /// it; an actor id of 0 is stopped the same way.
    /// </summary>
    void OnClickAddHero()
    {
        mCount = 0;

        InputField idField = this.FindElement<InputField>(GMContent, "Part2/FrameID2/LblInput");

        InputField jieField = this.FindElement<InputField>(GMContent, "Part2/FramePinjie/LblInput");

        InputField xingjiField = this.FindElement<InputField>(GMContent, "Part2/FrameXingji/LblInput");

        Log.d("here", new object[0]);
        if (idField.text == string.Empty)
        {
            UIManager.Instance.MessagePopUp("英雄ID不能为空");
            return;
        }
        if (jieField.text == string.Empty)
        {
            jieField.text = "1";
        }
        if (xingjiField.text == string.Empty)
        {
            xingjiField.text = "1";
        }
        int actorid = 0;
        int jie = 0;
        int xingji = 0;
        try
        {
            actorid = int.Parse(idField.text);

            jie = int.Parse(jieField.text);

            xingji = int.Parse(xingjiField.text);

            if (jie < 0 || jie > 13 || xingji < 1 || xingji > 5)
            {
                UIManager.Instance.MessagePopUp("再乱填信息我就消失！");
                return;
            }
        }
        catch (System.Exception)
        {
            Log.e("错误的类型", new object[0]);
            UIManager.Instance.MessagePopUp("输入错误，请不要继续犯2！");
            return;
        }


        if (actorid != 0 && jie != 0 && xingji != 0)
        {
            // Stored before the call because OnAddHeroMessageBack takes the hero id from this
            // field, not from the reply.
            mActorId = actorid;
            GameMgr.Instance.rpc.DesCall("add_gm_fellow", new object[4] { actorid, 1, jie, xingji }, OnAddHeroMessageBack);
        }
    }

    /// <summary>
    /// On status 0, response[1][1] is read as [level, exp, star, quality, skill levels]. The last
    /// two are read only when there are more than three entries, and they fill SkillInSeq slots 0
    /// and 3. The id is then added to the fellow inventory and the fellow list event is sent.
    /// </summary>
    void OnAddHeroMessageBack(JSONObject response)
    {
        int ret = (int)response[0].n;
        if (ret == 0)
        {
            UIManager.Instance.MessagePopUp("添加成功");
            JSONObject jobj = response[1][1];

            PlayerActor actor = PlayerActor.CreatePlayerActor(mActorId);  // 这里创建actor的才是权威的，不要和_SyncFellowJson另外创建一个，否则可能导致二次战斗结果不同
            actor.Level = (int)jobj[0].n;
            actor.Exp = (int)jobj[1].n;
            actor.Star = (int)jobj[2].n;
            if (jobj.Count > 3)
            {
                actor.Quality = (int)jobj[3].n;
                JSONObject skillLvObj = jobj[4];
                actor.SkillInSeq[0].Level = (int)skillLvObj[0].n;
                actor.SkillInSeq[3].Level = (int)skillLvObj[1].n;
            }
            GameMgr.Instance.LocalPlayerInfo.FellowInventory.AddFellow(mActorId);

            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FELLOW_LIST_INFO, 0));
        }
    }

    /// <summary>
    /// Only levels 1 to 100 are sent. The value is kept in Level so the reply handler can apply it
    /// locally.
    /// </summary>
    void OnClickSetLevel()
    {
        Text lblInput = this.FindElement<Text>(GMContent, "Part2/FramePartyLevel/LblInput");

        int level = 0;

        if (int.TryParse(lblInput.text, out level))
        {
            if (level > 0 && level <= 100)
            {
                Level = level;
                GameMgr.Instance.rpc.DesCall("add_gm_level", new object[1] { level }, OnRequestSetLevel);
            }
            else
            {
                UIManager.Instance.MessagePopUp("等级设置已经超出范围，请确保所设置的等级在1-80之内！");
            }
        }
    }

    /// <summary>
    /// Last level sent; 0 means none was sent, and the reply is then ignored.
    /// </summary>
    int Level = 0;

    void OnRequestSetLevel(JSONObject response)
    {
        int ret = (int)response[0].n;
        if (ret == 0 && Level != 0)
        {
            GameMgr.Instance.LocalPlayerInfo.Level = Level;
        }
    }

    void OnClickSetVip()
    {
        Text lblInput = this.FindElement<Text>(GMContent, "Part2/FrameBaoshi/LblInput");

        int vip = 0;

        if (int.TryParse(lblInput.text, out vip))
        {
            GameMgr.Instance.rpc.DesCall("add_gm_vip_level", new object[1] { vip }, OnRequestSetVip);
        }
    }
    /// <summary>
    /// On status 0, response[1] holds the new Credit and VIP level in that order, and both are
    /// written to the local player info.
    /// </summary>
    void OnRequestSetVip(JSONObject response)
    {
        int ret = (int)response[0].n;
        JSONObject data = response[1];
       
        if (ret == 0)
        {
            GameMgr.Instance.LocalPlayerInfo.Credit = (int)data[0].n;
            GameMgr.Instance.LocalPlayerInfo.VIPLv = (ushort)data[1].n;

        }
    }

    void OnClickOpenChapter()
    {
        GameMgr.Instance.rpc.DesCall("add_gm_update_scene", new object[0], OnRequstOpenChapter);
    }

    void OnRequstOpenChapter(JSONObject response)
    {
        
    }

    void OnClose()
    {
        Close();
    }

    /// <summary>
    /// Each water-level handler writes a fixed detailLevel from 1 to 4 into the ocean singleton
    /// when one exists.
    /// </summary>
    void OnClickBtnWaterLevel1()
    {
        if (Ocean.Singleton != null)
        {
            Ocean.Singleton.detailLevel = 1;
        }
    }
    void OnClickBtnWaterLevel2()
    {
        if (Ocean.Singleton != null)
        {
            Ocean.Singleton.detailLevel = 2;
        }
    }
    void OnClickBtnWaterLevel3()
    {
        if (Ocean.Singleton != null)
        {
            Ocean.Singleton.detailLevel = 3;
        }
    }
    void OnClickBtnWaterLevel4()
    {
        if (Ocean.Singleton != null)
        {
            Ocean.Singleton.detailLevel = 4;
        }
    }

    /// <summary>
    /// Reuses or adds a FreeCameraController on the root CameraContainer, gives it the UI
    /// EventSystem object, enables it and closes this page. If CameraContainer is not found nothing
    /// happens and the page stays open.
    /// </summary>
    void OnClickBtnFreeCamera()
    {
        GameObject cam = GameObject.Find("/CameraContainer");
        if (cam != null)
        {
            FreeCameraController c = cam.GetComponent<FreeCameraController>();
            if (c == null)
            {
                c = cam.AddComponent<FreeCameraController>();
            }
            c.disabledEventSystemGo = GameObject.Find("/GameUIRoot/EventSystem");
            c.enabled = true;
            Close();
        }
    }

    /// <summary>
    /// The Part4 SceneId input is used as a fellow id. If the local fellow inventory holds that
    /// fellow, six identical add_gm_equip_levelUp requests [id, null, 9] are sent at once, and each
    /// reply shows the same popup.
    /// </summary>
    void OnClickFullEquipLevel()
    {
        Log.d("OnClickFullEquipLevel", new object[0]);
        Text lbl = this.FindElement<Text>(GMContent, "Part4/SceneId/LblInput");

        int sceneid = 0;

        Log.d("text:", new object[1] { lbl.text });

        if (int.TryParse(lbl.text, out sceneid))
        {
            PlayerActor actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(sceneid);
            if (actor != null)
            {
                for (int i = 0; i < 6; i++)
                {
                    object[] args = new object[] { sceneid, null, 9 };
                    GameMgr.Instance.rpc.DesCall("add_gm_equip_levelUp", args, OnEquipFullLevel);
                }
            }
        }
        else
        {
            Log.e("cast error", new object[0]);
        }
    }

    void OnEquipFullLevel(JSONObject response)
    {
        UIManager.Instance.MessagePopUp("success");
    }

    void OnClickSwitchMaincity()
    {
        UIManager.Instance.OpenPage((int)UIConfig.PageID.WORLDMAP, null);
    }

    /// <summary>
    /// Requests one unit of the entered gem id; a missing field or non-numeric text sends nothing.
    /// </summary>
    void OnClickAddGem()
    {
        InputField input = this.FindElement<InputField>(GMContent, "Part6/gemid/LblInput");
        if (input == null)
        {
            return;
        }
        int gemId = 0;
        if (int.TryParse(input.text, out gemId))
        {
            Log.d("id:" + gemId, new object[0]);
            ProtocolProxy.Request<ProtoSimpleGetItem>("add_gm_treasure", new int[] { gemId, 1 }, OnGemAdded);
        }
    }

    /// <summary>
    /// Shared by the gem and gem-fragment requests: status 0 passes the returned items to
    /// RewardProcess.
    /// </summary>
    void OnGemAdded(ProtoSimpleGetItem response)
    {
        int ret = response.Result;
        if (ret == 0)
        {
            UIManager.Instance.MessagePopUp("添加成功");
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
        }
        else
        {
            UIManager.Instance.MessagePopUp("添加失败");
        }
    }

    /// <summary>
    /// Sent with an empty argument array.
    /// </summary>
    void OnClickAddGemFragment()
    {
        ProtocolProxy.Request<ProtoSimpleGetItem>("add_gm_treasure_fragment", new object[] { }, OnGemAdded);
    }

    /// <summary>
    /// Unlike the other calls on this page, this passes exp on its own instead of inside an object
    /// array.
    /// </summary>
    void OnClickAddExp()
    {
        InputField e = this.FindElement<InputField>(GMContent, "Part8/TeamEXP/LblInput");
        if (e == null)
        {
            return;
        }
        int exp = 0;
        if (int.TryParse(e.text, out exp))
        {
            GameMgr.Instance.rpc.DesCall("add_gm_set_team_exp", exp, OnExpAdded);
        }
    }

    /// <summary>
    /// response[1] holds the resulting experience and level, in that order.
    /// </summary>
    void OnExpAdded(JSONObject response)
    {
        int ret = (int)response[0].n;

        if (ret == 0)
        {
            GameMgr.Instance.LocalPlayerInfo.CurrentExp = (int)response[1][0].n;
            GameMgr.Instance.LocalPlayerInfo.Level = (int)response[1][1].n;
            UIManager.Instance.MessagePopUp("添加成功");
        }
        else
            UIManager.Instance.MessagePopUp("添加失败");
    }

    /// <summary>
    /// The mail-type input picks one of five fixed payloads by AccessoryData.MailType. The two
    /// COMMON types use add_gm_email, the two PUBLIC types use add_gm_public_email, and any other
    /// number falls through to the last branch. The COUNT types and the fallback attach two int
    /// triples; the other two attach an empty array.
    /// </summary>
    void OnClickAddMail()
    {
        Text e = this.FindElement<Text>(GMContent, "Part8/Mail/LblInput");
        int mailType = 0;
        if (int.TryParse(e.text, out mailType))
        {
            if (mailType == (int)AccessoryData.MailType.COMMON_AWARDS)
            {
                object[] args = new object[] {
                    (int)AccessoryData.MailGotHandleType.GET_BY_HAND,
                    1001,
                    new int[0],
                    new string[] { "9", "5" },
                    "", "", "",
                    (int)AccessoryData.MailAttachmentDeleteType.DELETE_BY_HAND
                };
                GameMgr.Instance.rpc.DesCall("add_gm_email", args, OnAddMail);
            }
            else if (mailType == (int)AccessoryData.MailType.COMMON_AWARDS_COUNT)
            {
                object[] args = new object[] {
                    (int)AccessoryData.MailGotHandleType.GET_BY_HAND,
                    1001,
                    new int[][]{
                        new int[]{ 1, 1, 100 },
                        new int[]{ 1, 2, 100 }
                    },
                    new string[] { "9", "5" },
                    "", "", "",
                    (int)AccessoryData.MailAttachmentDeleteType.DELETE_BY_HAND
                };
                GameMgr.Instance.rpc.DesCall("add_gm_email", args, OnAddMail);
            }
            else if (mailType == (int)AccessoryData.MailType.PUBLIC_AWARDS)
            {
                object[] args = new object[] {
                    (int)AccessoryData.MailGotHandleType.GET_AUTO_ADD_TO_ACTOR,
                    8001,
                    new int[0],
                    new string[] { string.Empty },
                    "", "", "",
                    (int)AccessoryData.MailAttachmentDeleteType.DELETE_BY_HAND
                };
                GameMgr.Instance.rpc.DesCall("add_gm_public_email", args, OnAddMail);
            }
            else if (mailType == (int)AccessoryData.MailType.PUBLIC_AWARDS_COUNT)
            {
                object[] args = new object[] {
                    (int)AccessoryData.MailGotHandleType.GET_AUTO_ADD_TO_ACTOR,
                    8001,
                    new int[][]{
                        new int[]{ 1, 1, 100 },
                        new int[]{ 1, 2, 100 }
                    },
                    new string[] { string.Empty },
                    "", "", "",
                    (int)AccessoryData.MailAttachmentDeleteType.DELETE_BY_HAND
                };
                GameMgr.Instance.rpc.DesCall("add_gm_public_email", args, OnAddMail);
            }
            else // mailType == (int)AccessoryData.MailType.NORMAL_TEXT
            {
                // The fallback payload sets handling type and template to 0, attaches the same two
                // triples and fills the three text slots with literal strings.
                object[] args = new object[] {
                    0,
                    0,
                    new int[][]{
                        new int[]{ 1, 1, 100 },
                        new int[]{ 1, 2, 100 }
                    },
                    new string[] {},
                    "小白", "你喜欢青椒还是胡萝卜？", "棉花糖滚动！",
                    (int)AccessoryData.MailAttachmentDeleteType.DELETE_BY_HAND
                };
                GameMgr.Instance.rpc.DesCall("add_gm_email", args, OnAddMail);
            }
        }
    }

    /// <summary>
    /// Shows the same success popup whatever the reply contains.
    /// </summary>
    void OnAddMail(JSONObject response)
    {
        UIManager.Instance.MessagePopUp("添加成功");
    }

    void OnGUI()
    {
    }
}
