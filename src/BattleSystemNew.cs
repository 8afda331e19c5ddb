using UnityEngine;
using System.Collections;
public class BattleSystemNew : MonoBehaviour
{
    /// <summary>
    /// Callback type for DelayDoSomething; the argument is passed through unchanged.
    /// </summary>
    public delegate void DoSomethingCallback(object arg);

    private const int BaseBossDungeonType = 22;

    #region for child dungeon
    private bool mbIsSkipFirstBattle = false;
    private GameObject mSkipUIPage = null;
    private float mSkipDoubleClick;

    public static bool hidebattlescreen = false;
    #endregion

    private static bool isSpeedUp = false;
    public static bool IsSpeedUp
    {
        get { return isSpeedUp; }
        set
        {
            // The speed rate is only touched on a real change, so setting the same value twice
            // does not reset the time scale.
            if (isSpeedUp != value)
            {
                isSpeedUp = value;
                // Speed-up doubles the rate; normal speed is 1.
                TimeScaleManager.Instance.SpeedRate = !isSpeedUp ? 1.0f : 2.0f;
            }
        }
    }

    /// <summary>
    /// Unlike the property setter, this also raises BATTLE_SPEED_UP_CHANGED, and only when the
    /// value actually changes.
    /// </summary>
    public static void SetSpeedUp(bool b)
    {
        if (IsSpeedUp != b)
        {
            IsSpeedUp = b;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)BattleEvent.BATTLE_SPEED_UP_CHANGED));
        }
    }

    private static BattleSystemNew mInstance = null;
    public static BattleSystemNew Instance
    {
        get { return mInstance; }
    }

    private LogicBattle mBattle = null;

    public static void LoadBattle()
    {
        JSONObject msg = new JSONObject();
        msg.AddField("to", (int)(LogicBattleStateType.EnterBattle));
        UIManager.Instance.OpenScreen(UIPageIDs.PAGE_ID_LOADINGSCREEN, msg);
    }

    public static void LoadBattle(string loadingStory)
    {
        JSONObject msg = new JSONObject();
        msg.AddField("to", (int)(LogicBattleStateType.EnterBattle));
        msg.AddField("loading_text", loadingStory);
        UIManager.Instance.OpenScreen(UIPageIDs.PAGE_ID_LOADINGSCREEN, msg);
    }

    public static void ShutdownAndOpenPage(int pageid, JSONObject openParam = null)
    {
        // Does nothing when no battle is running, including the page opening.
        if (Instance == null || Instance.Battle == null)
            return;

        if (pageid > 0)
        {
            if (openParam == null)
                openParam = new JSONObject();
            // AddField on a key already present could add it twice, so an existing key is
            // overwritten instead.
            if (openParam.HasField("open_from_battle"))
                openParam.SetField("open_from_battle", true);
            else
                openParam.AddField("open_from_battle", true);

            // The page is opened before the battle is shut down; with pageid of zero or below only
            // the shutdown happens.
            UIManager.Instance.OpenPage(pageid, openParam);
        }
        Instance.ShutDownCurrentBattle();
    }
    #region 相关函数
    public LogicBattle Battle
    {
        get { return mBattle; }
    }
    public bool IsBattleUIShow
    {
        get {
            return UIManager.Instance.CurrentScreen != null &&
                    UIManager.Instance.CurrentScreen.PageID == UIPageIDs.PAGE_ID_BATTLESCREEN &&
                    UIManager.Instance.CurrentScreen.IsShow;
        }
    }

    public bool IsCameraDoingTransitionIn
    {
        get
        {
            return BattleCamera.Instance != null &&
                    BattleCamera.Instance.CurrentBattleTransionState == BattleTransitionState.BTS_In;
        }
    }

    public bool IsCameraDoingTransitionOut
    {
        get
        {
            return BattleCamera.Instance != null &&
                    BattleCamera.Instance.CurrentBattleTransionState == BattleTransitionState.BTS_Out;
        }
    }

    public bool IsCameraDoingStart
    {
        get
        {
            return BattleCamera.Instance != null && BattleCamera.Instance.IsDoingStartCamera;
        }
    }

    public bool IsShowBossIntro
    {
        get
        {
            UIBattleScreen battleScreen = UIManager.Instance.CurrentScreen as UIBattleScreen;
            return battleScreen != null && battleScreen.IsShowBossIntro;
        }
    }

    //------------------------------------------------------------
    void Awake()
    {
        // The last instance to wake replaces any earlier one; OnDestroy clears it.
        mInstance = this;
    }

    void OnDestroy()
    {
        // The skip page is destroyed here too because ShutDownCurrentBattle may have run earlier
        // and OnDestroy must still release it.
        if (mSkipUIPage)
        {
            UnityEngine.UnityEngineExtends.Destroy(mSkipUIPage);
            mSkipUIPage = null;
        }
        ShutDownCurrentBattle();
        mInstance = null;
        // Reset(false) here versus Reset(true) when a battle starts in InitBattleEnv.
        BattleShareData.Reset(false);
    }

    // Use this for initialization
    void Start()
    {
        // Uses the property rather than SetSpeedUp, so no change event is raised at scene start.
        IsSpeedUp = false;

        // Start info takes priority; a replay recorder is only used when no start info is present.
        if (BattleShareData.StartBattleInfo != null)
        {
            InitBattleEnv();
            mBattle = new LogicBattle(BattleShareData.StartBattleInfo);
            mBattle.Start();
        }
        else if (BattleShareData.ReplayBattleRecorder != null)
        {
            InitBattleEnv();
            mBattle = new LogicBattle(BattleShareData.ReplayBattleRecorder);
            mBattle.Start();
        }
        // Independent of which battle source started above, so the skip page is also requested
        // when neither start info nor a replay recorder is present.
        if (BattleShareData.ForceSkipFirstBattle)
            ResMgr.Instance.LoadGameObjectAsset("ui/battle", "BattleSkipUIPage", OnSkipPageLoaded);
    }

    void OnSkipPageLoaded(GameObject go)
    {
        if (go)
        {
            var root = UIManager.Instance.UIRoot;
            go.transform.SetParent(root.transform);
            UnityEngine.RectTransform goRectTran = go.GetComponent<UnityEngine.RectTransform>();
            if (goRectTran != null)
            {
                UnityEngine.RectTransform rootRectTran = root.GetComponent<UnityEngine.RectTransform>();
                goRectTran.localPosition = Vector3.zero;
                goRectTran.localScale = Vector3.one;
                goRectTran.localEulerAngles = Vector3.zero;
                goRectTran.anchorMin = new UnityEngine.Vector2(0.5f, 0.5f);
                goRectTran.anchorMax = new UnityEngine.Vector2(0.5f, 0.5f);
                goRectTran.pivot = new UnityEngine.Vector2(0.5f, 0.5f);
                goRectTran.anchoredPosition = UnityEngine.Vector2.zero;
                // Centre anchors and pivot with the root's size make the page cover the whole UI
                // root regardless of its prefab layout.
                goRectTran.sizeDelta = rootRectTran.sizeDelta;
            }
            go.SetActive(false);
            mSkipUIPage = go;

            // Find returns null when there is no child named "bg", and .gameObject then throws, so
            // the prefab must contain it.
            var bg = go.transform.Find("bg").gameObject;
            var btn = UIEventTriggerListener.Get(bg);
            btn.onClick += OnClickSkipBattleCtrl;
            // The page is kept hidden for 5 seconds after loading, so the skip button cannot be
            // pressed right at the start of the battle.
            StartCoroutine(delayShowSkipUIPage(go, 5.0f));

        }
    }

    void OnClickSkipBattleCtrl()
    {
        mbIsSkipFirstBattle = true;
    }

    IEnumerator delayShowSkipUIPage(GameObject page, float delay)
    {
        yield return new WaitForSeconds(delay);
        page.SetActive(true);
    }



    void InitBattleEnv()
    {
        DialogProxy.soloMode = false;
        FighterAi.global_ai_disable_by_external = false;
        BattleShareData.Reset(true);
    }

    void FixedUpdate()
    {
        // The logic step is fixed at 1/30 s per FixedUpdate call, independent of Time.deltaTime,
        // so logic pace follows the physics tick rate rather than the render frame rate.
        if (mBattle != null && !mBattle.IsPaused)
            mBattle.Update(0.0333333333f);
    }

    // Update is called once per frame
    void Update()
    {
        if (mBattle != null && !mBattle.IsPaused)
        {
            ScaleTimeInfo.Instance.Update();

            //特效更新
            EffectManager.Instance.Update(Time.deltaTime);
        }

        if (mbIsSkipFirstBattle)
        {
            // The skip is held until resource loading finishes, so the Lua guide file is not run
            // while assets are still streaming in; the flag stays set and this is retried next
            // frame.
            if (ResMgr.Instance.IsLoading)
                return;

            // The guide script file is only loaded when no field exists yet or the field has not
            // reached the win state; DoBattleEnd is called either way, so by the win state the
            // script is expected to be already loaded.
            if (mBattle.CurrentBattleField == null
                || mBattle.CurrentBattleField.CurrentState < LogicBattleFieldStateType.Win)
                LuaScriptMgr.Instance.DoFile("battle/FirstBattle_Guide01");
            LuaScriptMgr.Instance.CallLuaFunction("FirstBattle_Guide01.DoBattleEnd");

            // Both flags are cleared so the skip runs once and the skip page is not requested
            // again on the next battle.
            mbIsSkipFirstBattle = false;
            BattleShareData.ForceSkipFirstBattle = false;
        }
    }

    void UpdateKeyAction()
    {
        if (Input.GetKeyUp(KeyCode.V))
            mBattle.CurrentState = LogicBattleStateType.DungeonWin;
        else if (Input.GetKeyUp(KeyCode.K))
        {
            if (mBattle.CurrentState == LogicBattleStateType.Battle && mBattle.CurrentBattleField != null &&
                mBattle.CurrentBattleField.CurrentState == LogicBattleFieldStateType.Fighting)
            {
                Fighter[] rightFighters = mBattle.FighterMgr.RightGroup.ToArray();
                foreach (Fighter fighter in rightFighters)
                {
                    fighter.ProcessSelfKill();
                }
            }
        }
    }

    #endregion

    public void ShutDownCurrentBattle()
    {
        // Unpausing first restores the time scale before the battle object is dropped.
        DoPause(false);
        if (mSkipUIPage != null)
        {
            UnityEngine.UnityEngineExtends.Destroy(mSkipUIPage);
            mSkipUIPage = null;
        }
        if (mBattle != null)
        {
            mBattle.Clear();
            mBattle = null;
            EffectManager.Instance.Clear();
            // The UI is only hidden when a battle existed; the camera, pools and time scale below
            // are reset on every call.
            HideBattleUI();
        }

        if (BattleCamera.HasInstance)
            BattleCamera.Instance.SetCurrentField(null);

        ShowSSkillController.Destory();
        if (BattleGameObjectPool.HasInstance)
            BattleGameObjectPool.Instance.Clean();

        ArHelper.Instance.Dispose();
        TimeScaleManager.Instance.Reset();
        GameMgr.Instance.DoSomethingBeforeToMainScene();
    }

    public void StartBattle(LogicBattleStartInfo startInfo)
    {
        // Any running battle is fully torn down first, so only one LogicBattle is ever held.
        ShutDownCurrentBattle();
        mBattle = new LogicBattle(startInfo);
        mBattle.Start();
    }

    public void DoPause(bool pause)
    {
        TimeScaleManager.Instance.DoPause(pause);
        if (mBattle != null)
            mBattle.IsPaused = pause;
    }

    public bool isPause
    {
        get
        {
            return mBattle!=null ? mBattle.IsPaused : false;
        }
    }
    
    public void DoScaleTime(float scale, float continueTime = 0.0f, float fadeInSpeed = 0.0f
        , float fadeOutSpeed = 0.0f, bool canInterrupt = true)
    {
        ScaleTimeInfo.Instance.Start(scale, continueTime, fadeInSpeed, fadeOutSpeed, canInterrupt);
    }

    public void ShowBattleUI()
    {
        // When the battle renders to a render texture, the battle screen is never opened or shown.
        if (mBattle.IsShowToRenderTexture)
            return;

        if (UIManager.Instance.CurrentScreen == null || UIManager.Instance.CurrentScreen.PageID != UIPageIDs.PAGE_ID_BATTLESCREEN)
        {
            JSONObject param = new JSONObject();
            // Opening a new screen raises no show event; only re-showing an existing battle screen
            // does.
            param.AddBoolField("NoInitialize", hidebattlescreen);
            UIManager.Instance.OpenScreen(UIPageIDs.PAGE_ID_BATTLESCREEN, param);
        }
        else if (UIManager.Instance.CurrentScreen.IsShow == false)
        {
            UIManager.Instance.CurrentScreen.Show();
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_UI));
        }
    }

    public void HideBattleUI()
    {
        if (UIManager.Instance != null && UIManager.Instance.CurrentScreen != null && UIManager.Instance.CurrentScreen.PageID == UIPageIDs.PAGE_ID_BATTLESCREEN &&
            UIManager.Instance.CurrentScreen.IsShow == true)
        {
            UIManager.Instance.CurrentScreen.Hide();
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_UI));
        }
    }

    public void ShowBattleScreen()
    {
        UIBattleScreen battleScreen = UIManager.Instance.CurrentScreen as UIBattleScreen;
        if (battleScreen != null)
        {
            battleScreen.SetBattleScreenVisible(true);
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_SHOW_BATTLE_SCREEN));
        }
    }

    public void HideBattleScreen()
    {
        UIBattleScreen battleScreen = UIManager.Instance.CurrentScreen as UIBattleScreen;
        if (battleScreen)
        {
            (UIManager.Instance.CurrentScreen as UIBattleScreen).SetBattleScreenVisible(false);
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_HIDE_BATTLE_SCREEN));
        }
    }

    public void ShowStartFighting()
    {
        ShowBattleUI();
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_START_FIGHTING));
    }

    public void OnAutoModeChange()
    {
        // Auto mode changes during the Start and Preloading states do not show the UI or raise an
        // event.
        if (mBattle.CurrentState == LogicBattleStateType.Start ||
           mBattle.CurrentState == LogicBattleStateType.Preloading)
            return;

        ShowBattleUI();
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)BattleEvent.BATTLE_AUTOMODE_CHG));
    }

    public void DoScript(string scriptName)
    {
        // Captured before running the script so the catch block can restore it.
        bool doingScript = BattleShareData.IsDoingScript;

        try
        {
            LuaScriptMgr.Instance.DoFile("battle/" + scriptName);
            LuaScriptMgr.Instance.CallLuaFunction("DoLevelScript", scriptName);
        }
        catch (System.Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
            // On failure the script-running flag is put back to what it was before this call, so a
            // throwing script does not leave the battle stuck believing a script is still running.
            BattleShareData.NotifyScriptDoing(doingScript);
        }
    }

    public void DoSyncScript(string scriptName)
    {
        try
        {
            LuaScriptMgr.Instance.DoFile("battle/" + scriptName);
            LuaScriptMgr.Instance.CallLuaFunction(scriptName + ".Initialize");
        }
        catch (System.Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
        }
    }

    public GameObject DoAnimation(string prefabName)
    {
        HideBattleUI();
        GameObject go = BattlePrecacheManager.Instance.GetAnimPrefabGo(prefabName);
        if (go != null)
            go.SetActive(true);

        return go;
    }

    public void BlackScreen()
    {
        HideBattleUI();
        if (BattleCamera.Instance != null)
            BattleCamera.Instance.BlackCamera();
    }

    public void UnBlackCamera()
    {
        EnableBattleCamera();
        if (BattleCamera.Instance != null)
            BattleCamera.Instance.UnBlackCamera();
    }

    public void InitFieldCamera()
    {
        if (BattleCamera.Instance != null)
            BattleCamera.Instance.SetCurrentField(mBattle.CurrentBattleField);
    }

    public void TransitionInCamera()
    {
        EnableBattleCamera();
        if (BattleCamera.Instance != null)
        {
            // The transition-in only plays from a black state; otherwise the camera is just
            // enabled.
            if (BattleCamera.Instance.CurrentBattleTransionState == BattleTransitionState.BTS_Black ||
                BattleCamera.Instance.IsBlack)   //进入对话的时候没有播放战斗切入效果
            {
                BattleCamera.Instance.PlayBattleTransitionIn();
            }
        }
    }

    public void TransitionOutCamera()
    {
        EnableBattleCamera();
        if (BattleCamera.Instance != null)
        {
            // The transition-out only starts when no transition is in progress.
            if (BattleCamera.Instance.CurrentBattleTransionState == BattleTransitionState.BTS_None)
                BattleCamera.Instance.PlayBattleTransitionOut();
        }

    }

    public void OnEnterSoloMode()
    {
        BattleCamera.CurrentEffectLayerName = "Fighter";
        HideBattleScreen();
    }

    public void OnLeaveSoloMode()
    {
        // The effect layer returns to "BattleShow" for render-texture battles and "FX" otherwise.
        BattleCamera.CurrentEffectLayerName = mBattle.IsShowToRenderTexture ? "BattleShow" : "FX";
        ShowBattleScreen();
    }

    public void SetBattleCamera()
    {
        if (BattleCamera.Instance != null)
        {
            EnableBattleCamera();
            BattleCamera.Instance.SetCameraMode(CameraMode.Camera_BattleAuto);
        }
    }

    public void DisableBattleCamera(bool disableRealCamera = true)
    {
        if (BattleCamera.Instance != null)
        {
            if (disableRealCamera && BattleCamera.Instance.realCamera != null &&
                BattleCamera.Instance.realCamera.enabled)
                BattleCamera.Instance.realCamera.enabled = false;

            BattleCamera.Instance.enabled = false;
        }
    }

    public void EnableBattleCamera()
    {
        if (BattleCamera.Instance != null)
        {
            if (BattleCamera.Instance.realCamera != null && BattleCamera.Instance.realCamera.enabled == false)
                BattleCamera.Instance.realCamera.enabled = true;

            if (BattleCamera.Instance.enabled == false)
                BattleCamera.Instance.enabled = true;
        }
    }

    public void SetFollowCamera()
    {
        if (BattleCamera.Instance != null)
        {
            EnableBattleCamera();
            BattleCamera.Instance.SetCameraMode(CameraMode.Camera_FollowLeftFighters);
        }
    }

    public void SetVictoryCamera()
    {
        if (BattleCamera.Instance != null)
        {
            EnableBattleCamera();
            BattleCamera.Instance.SetCameraMode(CameraMode.Camera_FollowLeftFighters);
            BattleCamera.Instance.SetCustomFollowCameraArgs(BattleCamera.Instance.Config.victoryCameraOffset,
                BattleCamera.Instance.Config.victoryCameraFov);
        }
    }

    public void PerformStartCamera(MapCameraConfig cfg, bool tweenTo)
    {
        if (BattleCamera.Instance != null)
        {
            EnableBattleCamera();
            BattleCamera.Instance.PerformStartCamera(cfg, tweenTo);
        }
    }

    public void DisableAnimationCameraLayers(GameObject go, string[] layerNames)
    {
        foreach (UnityEngine.Camera camera in go.GetComponentsInChildren<UnityEngine.Camera>(true))
        {
            // Removes the named layers from every child camera, including inactive ones, leaving
            // their other layers as they were.
            camera.cullingMask &= ~(LayerMask.GetMask(layerNames));
        }
    }

    public void ActiveSceneAnim(string goName, string animName, bool active)
    {
        if (string.IsNullOrEmpty(goName))
            return;

        GameObject go = GameObject.Find(goName);
        if (go != null)
        {
            if (active)
            {
                PocHelper.PlayGoAnim(go, animName);
            }
            else
            {
                PocHelper.StopGoAnim(go);
            }
        }
    }

    public void ActiveSceneGo(string goName, bool active)
    {
        GameObject go = GameObject.Find(goName);
        if (go != null)
            go.SetActive(active);
    }

    public void Skip()
    {
        // Boss battles of type 22 can only be skipped once the player's VIP level reaches the
        // required level; otherwise a message is shown and nothing is skipped.
        if (mBattle.DungeonType == BaseBossDungeonType
            && GameMgr.Instance.LocalPlayerInfo.GetBaseBossSkipVipLv > GameMgr.Instance.LocalPlayerInfo.VIPLv)
        {
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_BASEBOSS_BATTLE_VIPLV_LIMIT"), GameMgr.Instance.LocalPlayerInfo.GetBaseBossSkipVipLv));
        }
        else
        {
            // Replays skip through their recorder; live battles end in immediate victory.
            if (mBattle.IsPlayRecord)
                mBattle.Recorder.Skip();
            else
            {
                mBattle.VictoryAtOnce();
            }
        }
    }

    public void ProcessTriggerEvent(TriggerEvent ev)
    {
        TriggerEventType type = ev.type;
        switch (type)
        {
            case TriggerEventType.TEventType_SceneAnim:
                {
                    string goName = ev.args != null && ev.args.Length > 0 ? ev.args[0] : string.Empty;
                    string animName = ev.args != null && ev.args.Length > 1 ? ev.args[1] : string.Empty;
                    ActiveSceneAnim(goName, animName, !ev.deactive);
                    break;
                }
            case TriggerEventType.TEventType_SceneObject:
                {
                    string goName = ev.args != null && ev.args.Length > 0 ? ev.args[0] : string.Empty;
                    ActiveSceneGo(goName, !ev.deactive);
                }
                break;
            case TriggerEventType.TEventType_Effect:
                {
                    // int.Parse throws on a non-numeric argument, and that exception is not caught
                    // here; an ID of zero or below plays nothing.
                    int effectID = ev.args != null && ev.args.Length > 0 ? int.Parse(ev.args[0]) : 0;
                    if (effectID > 0)
                        EffectManager.Instance.PlayUnloadEffect(effectID);
                }
                break;
            case TriggerEventType.TEventType_Prefab:
                {
                    string prefabName = ev.args != null && ev.args.Length > 0 ? ev.args[0] : string.Empty;
                    if (!string.IsNullOrEmpty(prefabName))
                        DoAnimation(prefabName);
                }
                break;
            case TriggerEventType.TEventType_Lua:
                {
                    string scriptName = ev.args != null && ev.args.Length > 0 ? ev.args[0] : string.Empty;
                    if (!string.IsNullOrEmpty(scriptName))
                        DoScript(scriptName);
                }
                break;
            case TriggerEventType.TEventType_SetCamera:
                {
                    string argStr = ev.args != null && ev.args.Length > 0 ? ev.args[0] : string.Empty;
                    if (!string.IsNullOrEmpty(argStr))
                    {
                        try
                        {
                            // Camera mode is cleared first so automatic modes do not override the
                            // tween; parse errors in the JSON are swallowed, leaving the camera in
                            // mode None.
                            BattleCamera.Instance.SetCameraMode(CameraMode.Camera_None);
                            JSONObject targetCamera = new JSONObject(argStr, strict: false);
                            // The tween always lasts 1 second.
                            BattleCamera.Instance.TweenToWithAngle(
                                JSONObject.ParseVector3FromJson(targetCamera["position"]),
                                JSONObject.ParseVector3FromJson(targetCamera["angles"]),
                                targetCamera["fov"].ParseF(), 1.0f,
                                CameraMoveMode.Camera_SyncFocusPosition
                                );
                        }
                        catch
                        {
                        }
                    }
                }
                break;
            case TriggerEventType.TEventType_SetCameraFollow:
                {
                    if (BattleCamera.Instance != null)
                    {
                        // Follow mode is applied even when the argument is empty or cannot be
                        // parsed; the custom offset and fov are then left unchanged.
                        BattleCamera.Instance.SetCameraMode(CameraMode.Camera_FollowLeftFighters);
                    }
                    string argStr = ev.args != null && ev.args.Length > 0 ? ev.args[0] : string.Empty;
                    if (!string.IsNullOrEmpty(argStr))
                    {
                        try
                        {
                            JSONObject o = new JSONObject(argStr, strict: false);
                            BattleCamera.Instance.SetCustomFollowCameraArgs(JSONObject.ParseVector3FromJson(o["offset"]), 
                                o["fov"].ParseF());
                        }
                        catch
                        {
                        }
                    }
                }
                break;
        }
    }

    public void SetSkillPanelsEnable(bool isEnabled)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)BattleEvent.BATTLE_SKILLPANELS_ENABLE,isEnabled));
    }

    public void OnFightingStart()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_FIGHTING_START));
    }

    public void DelayDoSomething(DoSomethingCallback cb, float delayTime, object arg = null)
    {
        StartCoroutine(ArrangeDelayDoSomething(cb, delayTime, arg));
    }

    public void ShowArenaStarting()
    {
        UIManager.Instance.OpenLuaPage("PID_ARENA_START_FIGHT_PAGE", null);
    }

    public void CloseArenaStarting()
    {
        UIManager.Instance.CloseOpenPage(UIUtility.LuaPageId("PID_ARENA_START_FIGHT_PAGE"));
    }

    /// <summary>
    /// The callback runs once after delayTime seconds of scaled time, so pausing the time scale
    /// also delays it.
    /// </summary>
    IEnumerator ArrangeDelayDoSomething(DoSomethingCallback cb, float delayTime, object arg)
    {
        yield return new WaitForSeconds(delayTime);
        cb(arg);
    }
}

//-------------------------------
[System.Serializable]
public class TestWave
{
    public int[] monsters;
}
