/*
 * Runs the in-battle HUD page. InitializePage binds to the current battle from BattleSystemNew and
 * preloads the fly-word and number panels, plus a camera coin effect for the gold dungeons. It
 * then sets up the start animations, the auto, speed-up and AR toggles and the skip and GM
 * buttons, picks one of three top panels by game mode, and hides the skill panels. After that,
 * battle events registered in RegisterEvents and removed in Close drive wave-start animations,
 * per-fighter skill slots, toggle sync, boss intros and buff messages. Unity's Update enables or
 * disables the battle canvas each frame and refreshes the clock, redrawing only when the shown
 * value changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dest.Math;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Page component attached to the UI root by Creator; its GameObject fields are found or loaded in
/// InitializePage and reused by the event handlers and Update.
/// </summary>
public class UIBattleScreen : UIBaseScreen
{
    private const string element_path_battle_panel = "BattleUIScreen";
    private const string element_path_top_panel_0 = "BattleUIScreen/TopPanel";
    private const string element_path_top_panel_1 = "BattleUIScreen/TopPanel1";
    private const string element_path_top_panel_2 = "BattleUIScreen/TopPanel2";
    /// <summary>
    /// These paths and those below through TimeStop are resolved under mTopPanel, not the page
    /// body, so each top panel variant must contain them.
    /// </summary>
    private const string element_path_top_panel_txt_wave = "GrpMid/Img/Text";
    private const string element_path_top_panel_txt_time = "GrpLeft/ImgTimeLeft/Text";
    private const string element_path_top_panel_btn_pause = "GrpLeft/ImgPause";
    private const string element_path_top_panel_anim_addtime = "GrpLeft/ImgTimeLeft/GrpAdd";
    private const string element_path_top_panel_txt_addtime = "GrpLeft/ImgTimeLeft/GrpAdd/LblAdd";
    private const string element_path_top_panel_countdown = "CountDown";
    private const string element_path_top_panel_txt_countdown = "CountDown/Text";
    private const string element_path_top_panel_timestop = "TimeStop";
    private const string element_path_anim_first_start_common = "BattleUIScreen/BattleStartUIAnime";
    private const string element_path_anim_first_start_escape = "BattleUIScreen/BattleEscapeStartUIAnime";
    private const string element_path_anim_next_start = "BattleUIScreen/BattleTimes";
    /// <summary>
    /// Children of the next-start animation object: one is shown for the second battle and the
    /// other for the third and later battles.
    /// </summary>
    private const string element_path_anim_next_start_battle2 = "GrpBattleSecond";
    private const string element_path_anim_next_start_battle3 = "GrpBattleThird";
    private const string element_path_toggle_auto = "BattleUIScreen/ToggleAuto";
    /// <summary>
    /// Children of the auto toggle: a lock icon plus the Auto and Hand icons swapped by
    /// OnSwitchAutoMode.
    /// </summary>
    private const string element_path_toggle_auto_lock = "Image/Lock";
    private const string element_path_toggle_auto_auto = "Auto";
    private const string element_path_toggle_auto_hand = "Hand";
    private const string element_path_btn_skip = "BattleUIScreen/ToggleSkip";
    private const string element_path_toggle_speedup = "BattleUIScreen/SpeedUp";
    private const string element_path_skill_panel_top = "BattleUIScreen/SkillPanel";
    private const string element_path_sskill_panel = "BattleUIScreen/GrpGaySkill";
    private const string element_path_btn_gm = "BattleUIScreen/BtnGM";
    /// <summary>
    /// Bundle and asset pairs passed to ResLoaderHelper.LoadOneInstanceGameObject; the start
    /// animations are loaded only when the page prefab lacks the matching child.
    /// </summary>
    private const string package_name_anim_start = "ui/battle";
    private const string asset_name_anim_first_start_common = "BattleStartUIAnime";
    private const string asset_name_anim_first_start_escape = "BattleEscapeStartUIAnime";
    private const string asset_name_anim_next_start = "BattleTimes";
    private const string package_name_fly_word = "ui/battle";
    private const string asset_name_fly_word = "BattleFlyWordPanel";
    private const string package_name_battle_num = "ui/battle";
    private const string asset_name_battle_num = "BattleNumPanel";
    private const string package_name_battle_boss_come = "ui/battle";
    private const string asset_name_battle_boss_come = "BossComeUIPage";
    private const string element_path_battle_message = "BattleUIScreen/BattleMessage";
    private const string element_path_toggle_ar_ground = "BattleUIScreen/ToggleARGround";
    private const string element_path_toggle_ar_camera = "BattleUIScreen/ToggleARCamera";
    private const string battle_screen_name = "BattleUIScreen";
    /// <summary>
    /// Remaining-time marks at which the CountDown element restarts, compared as 10 and 5 seconds,
    /// or as 10000 and 5000 milliseconds in the clash dungeons.
    /// </summary>
    private const int count_threshold_1 = 10;
    private const int count_threshold_2 = 5;

    /// <summary>
    /// Read by InitBtnGm: when false the GM button is hidden and gets no click handler.
    /// </summary>
    private bool mbShowGMButton;

    /// <summary>
    /// Combined with mIsShowed every frame to enable the battle canvas; changed through
    /// SetBattleScreenVisible.
    /// </summary>
    private bool mBattlePanelVisible = true;
    private bool mbHasSetSkillType;
    /// <summary>
    /// Coin effect parented to the battle camera, loaded only for GoldResource and GoldClash
    /// dungeons; ShowCoinEffect replays it.
    /// </summary>
    private UnityEngine.GameObject mShowCamCoinGo;

    /// <summary>
    /// Factory used by the UI manager: attaches the page to the UI root and points it at the battle
    /// prefab in the ui/battle bundle instead of Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBattleScreen page = UIManager.Instance.UIRoot.AddComponent<UIBattleScreen>();
        page.PageID = UIPageIDs.PAGE_ID_BATTLESCREEN;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new string[] { "ui/battle:BattleUIScreen.prefab" };
        return page;
    }

    /// <summary>
    /// The first-battle start animation, escape or common variant, and the one for later battles;
    /// when loaded asynchronously they stay null until the load callback runs.
    /// </summary>
    private UnityEngine.GameObject mBattleStartAnim0;
    private UnityEngine.GameObject mBattleStartAnim1;
    private SceneItem mScene;
    /// <summary>
    /// Battle captured at initialization; OnBattleDisposed sets it to null, after which UpdateTime
    /// returns at once.
    /// </summary>
    private LogicBattle mBattle;
    /// <summary>
    /// The one top panel kept active for this game mode; base for the wave, timer, countdown and
    /// pause lookups.
    /// </summary>
    private UnityEngine.GameObject mTopPanel;
    /// <summary>
    /// Last remaining time drawn, in whole seconds; UpdateTime skips redraws while it matches and
    /// treats a rise as added time.
    /// </summary>
    private int mLastSetTime;
    private UnityEngine.GameObject mSkillPanelTop;
    /// <summary>
    /// While false, spawning fighters get no skill slot; changed only through
    /// SetSkillPanelsEnabled.
    /// </summary>
    private bool mSkillPanelsEnabled;
    /// <summary>
    /// Extra top-panel controller created only for Resource mode or dungeon type 22; disposed in
    /// both Dispose and OnBattleDisposed.
    /// </summary>
    private UIResourceBattle mResoureBattleUI;
    private UnityEngine.GameObject mCountDown;
    private UnityEngine.GameObject mTimeStop;
    /// <summary>
    /// Canvas on the BattleUIScreen root, enabled per frame by UpdateBattlePanelVisible and
    /// destroyed with its raycaster in Close.
    /// </summary>
    private UnityEngine.Canvas mBattleScreenCanvas;
    private UnityEngine.UI.Button mBtnSkip;
    private BossComeShow mBossComeShow;
    /// <summary>
    /// True from the start of the boss intro load until its callback, so IsShowBossIntro already
    /// reports true before the intro appears.
    /// </summary>
    private bool mIsLoadingBossComeShow;
    /// <summary>
    /// True while the boss intro is loading or its component reports it is showing.
    /// </summary>
    public bool IsShowBossIntro
    {
        get
        {
            return mIsLoadingBossComeShow || (mBossComeShow != null && mBossComeShow.IsShow);
        }
    }
    /// <summary>
    /// Set from the NoInitialize open parameter; deactivates the battle root after setup and makes
    /// skill panel enable events be ignored.
    /// </summary>
    private bool mDisactiveBattlePanel = false;
    /// <summary>
    /// Created anew in each InitializePage; every asynchronous prefab load on this page goes
    /// through it.
    /// </summary>
    private ResLoaderHelper mResLoaderHelper;
    /// <summary>
    /// Looked up lazily by FlyLeftText on first use.
    /// </summary>
    private UIBattleFloatMessage mBattleMessage;

    /// <summary>
    /// Disposes the resource UI controller and drops references to scene objects without destroying
    /// them; event listeners are removed in Close, not here.
    /// </summary>
    public override void Dispose()
    {
        if (mResoureBattleUI != null)
        {
            mResoureBattleUI.Dispose();
            mResoureBattleUI = null;
        }
        mResLoaderHelper = null;
        mShowCamCoinGo = null;
        mBattleStartAnim0 = null;
        mBattleStartAnim1 = null;
        mBattle = null;
        mTopPanel = null;
        mSkillPanelTop = null;
        mResoureBattleUI = null;
        mCountDown = null;
        mTimeStop = null;
        mBattleScreenCanvas = null;
        mBtnSkip = null;
        mBossComeShow = null;
        base.Dispose();
    }

    /// <summary>
    /// Reads the optional boolean NoInitialize field; when the parameter or field is absent the
    /// flag keeps its default of false.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("NoInitialize"))
        {
            mDisactiveBattlePanel = OpenPara.GetField("NoInitialize").b;
        }
    }

    /// <summary>
    /// mBattle and mResLoaderHelper are set first because Preload and every Init step below read
    /// them; the optional deactivation of the battle root runs after Show, so the page is shown
    /// with that root hidden.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        mBattle = BattleSystemNew.Instance.Battle;
        mResLoaderHelper = new ResLoaderHelper(false);
        mSkillPanelsEnabled = true;
        Preload();
        InitStartBattleAnim();
        InitToggleAuto();
        InitToggleSpeedUp();
        InitBtnSkip();
        InitBtnGm();
        InitTopPanel();
        InitSkillPanel();
        InitBattlePanelCanvas();
        InitArOption();
        RegisterEvents();
        Show();
        if (mDisactiveBattlePanel)
        {
            DisActiveGo(FindElementGo(battle_screen_name));
        }
    }

    /// <summary>
    /// Each listener added here has a matching removal in UnRegisterEvents, which Close calls; a
    /// new listener here needs its removal added there too.
    /// </summary>
    private void RegisterEvents()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_START_FIGHTING, OnFightingStart);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_NEXT_WAVE, OnNextWave);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_SWITCH_AUTOMODE, OnSwitchAutoMode);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_SPAWN, OnFighterSpawn);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_RESTART, OnBattleRestart);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_SKILLPANEL_ENABLE, OnChangeSkillPanelEnable);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_TIMEOUT, OnBattleTimeout);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_DISPOSED, OnBattleDisposed);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_STARTING_FIGHT, OnStartingFight);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_SCENE_BUFF, OnSceneBuff);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_SPEED_CHANGE, OnBattleSpeedChange);
    }

    private void UnRegisterEvents()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_START_FIGHTING, OnFightingStart);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_NEXT_WAVE, OnNextWave);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_SWITCH_AUTOMODE, OnSwitchAutoMode);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_SPAWN, OnFighterSpawn);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_RESTART, OnBattleRestart);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_SKILLPANEL_ENABLE, OnChangeSkillPanelEnable);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_TIMEOUT, OnBattleTimeout);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_DISPOSED, OnBattleDisposed);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_STARTING_FIGHT, OnStartingFight);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_SCENE_BUFF, OnSceneBuff);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_SPEED_CHANGE, OnBattleSpeedChange);
    }

    /// <summary>
    /// Brings the speed-up toggle in line with the global flag and reactivates it, even in dungeons
    /// where InitToggleSpeedUp hid it. Setting isOn fires the InitToggleSpeedUp handler, which then
    /// finds the values equal and does nothing.
    /// </summary>
    void OnBattleSpeedChange(CoreEvent ev)
    {
        UnityEngine.UI.Toggle tog_speed_up = FindElement<UnityEngine.UI.Toggle>(element_path_toggle_speedup);
        if (tog_speed_up != null && tog_speed_up.isOn != BattleSystemNew.IsSpeedUp)
        {
            tog_speed_up.gameObject.SetActive(true);
            tog_speed_up.isOn = BattleSystemNew.IsSpeedUp;
        }
    }

    /// <summary>
    /// Looks up display texts for the buff ID; a config may define a persistent text, a transient
    /// one, both or neither, and each non-empty one is pushed as a left-side floating message.
    /// </summary>
    private void OnSceneBuff(CoreEvent evt)
    {
        BuffData data = evt.Data as BuffData;
        if (data == null)
        {
            return;
        }

        BattleMessageCfg.BuffTextCfg buffText = BattleMessageCfg.Instance.GetBuffTextCfg(data.buffID);
        if (buffText != null)
        {
            if (!string.IsNullOrEmpty(buffText.leftKeep))
            {
                FlyLeftText(buffText.leftKeep, true);
            }
            if (!string.IsNullOrEmpty(buffText.leftDynamic))
            {
                FlyLeftText(buffText.leftDynamic, false);
            }
        }
    }

    /// <summary>
    /// Loads are asynchronous; each callback returns early when the asset failed to load or
    /// PageBody is null, and adds the behaviour component if the prefab lacks it.
    /// </summary>
    private void Preload()
    {
        mResLoaderHelper.LoadOneInstanceGameObject(package_name_fly_word, asset_name_fly_word, delegate(GameObject go)
        {
            if (go == null || PageBody == null)
            {
                return;
            }

            go.transform.SetParent(PageBody.transform);
            go.transform.localScale = UnityEngine.Vector3.one;
            go.transform.localPosition = UnityEngine.Vector3.zero;
            if (go.GetComponent<BattleFlyWord>() == null)
            {
                go.AddComponent<BattleFlyWord>();
            }
            go.SetActive(true);
        });
        mResLoaderHelper.LoadOneInstanceGameObject(package_name_battle_num, asset_name_battle_num, delegate (GameObject go) {
            if (go == null || PageBody == null)
            {
                return;
            }

            go.transform.SetParent(PageBody.transform);
            go.transform.localPosition = UnityEngine.Vector3.zero;
            go.transform.localScale = UnityEngine.Vector3.one;
            if (go.GetComponent<BattleNumPanel>() == null)
            {
                go.AddComponent<BattleNumPanel>();
            }
            go.SetActive(true);
        });

        // The coin effect is loaded only for the two gold dungeon types; elsewhere mShowCamCoinGo
        // stays null.
        if (mBattle.DungeonType == (int)BattleDungeonType.GoldResource || mBattle.DungeonType == (int)BattleDungeonType.GoldClash)
        {
            mResLoaderHelper.LoadOneInstanceGameObject("fight-effect", "EFX_Cam_Coin", delegate (GameObject go)
            {
                mShowCamCoinGo = go;
                if (mShowCamCoinGo != null)
                {
                    // Parented to the real battle camera with zero offset and rotation so it
                    // follows the view, and kept inactive until ShowCoinEffect.
                    mShowCamCoinGo.transform.SetParent(BattleCamera.Instance.realCamera.transform);
                    mShowCamCoinGo.transform.localPosition = UnityEngine.Vector3.zero;
                    mShowCamCoinGo.transform.localScale = UnityEngine.Vector3.one;
                    mShowCamCoinGo.transform.localEulerAngles = UnityEngine.Vector3.zero;
                    mShowCamCoinGo.SetActive(false);
                }
            });
        }
    }

    /// <summary>
    /// Prefers the animations already in the page prefab and deactivates them; missing ones are
    /// loaded and passed to AttachGo, which also deactivates them, so both paths leave them
    /// inactive until OnFightingStart.
    /// </summary>
    private void InitStartBattleAnim()
    {
        if (mBattleStartAnim0 == null)
        {
            // Escape mode uses its own first-start animation; every other mode uses the common
            // one.
            mBattleStartAnim0 = mBattle.GameMode != GameMode.GameMode_Escape ? FindElementGo(element_path_anim_first_start_common)
                : FindElementGo(element_path_anim_first_start_escape);
        }
        if (mBattleStartAnim0 == null)
        {
            if (mBattle.GameMode == GameMode.GameMode_Escape)
            {
                mResLoaderHelper.LoadOneInstanceGameObject(package_name_anim_start, asset_name_anim_first_start_escape, delegate (GameObject go)
                {
                    mBattleStartAnim0 = go;
                    AttachGo(go);
                });
            }
            else
            {
                mResLoaderHelper.LoadOneInstanceGameObject(package_name_anim_start, asset_name_anim_first_start_common, delegate (GameObject go) {
                    mBattleStartAnim0 = go;
                    AttachGo(go);
                });
            }
        }
        else
        {
            mBattleStartAnim0.SetActive(false);
        }

        if (mBattleStartAnim1 == null)
        {
            mBattleStartAnim1 = FindElementGo(element_path_anim_next_start);
        }
        if (mBattleStartAnim1 == null)
        {
            mResLoaderHelper.LoadOneInstanceGameObject(package_name_anim_start, asset_name_anim_next_start, delegate (GameObject go) {
                mBattleStartAnim1 = go;
                AttachGo(go);
            });
        }
        else
        {
            mBattleStartAnim1.SetActive(false);
        }
    }

    /// <summary>
    /// Both AR toggles appear only when AR is supported and enabled and the battle is an Arena
    /// dungeon; their handlers write straight through to ArHelper.
    /// </summary>
    private void InitArOption()
    {
        //显示地面
        UnityEngine.UI.Toggle arGroundToggle = this.FindElement<UnityEngine.UI.Toggle>(element_path_toggle_ar_ground);
        if (arGroundToggle != null)
        {
            if (ArHelper.Instance.IsSupport && ArHelper.Instance.EnableAr && mBattle.DungeonType == DungeonType.Arena)
            {
                arGroundToggle.gameObject.SetActive(true);
                arGroundToggle.isOn = ArHelper.Instance.IsShowGround;
                arGroundToggle.interactable = true;

                // Listeners are cleared before one is added so a repeated initialization does not
                // stack handlers.
                arGroundToggle.onValueChanged.RemoveAllListeners();
                arGroundToggle.onValueChanged.AddListener(delegate (bool b)
                {
                    ArHelper.Instance.IsShowGround = b;
                });
            }
            else
            {
                arGroundToggle.gameObject.SetActive(false);
            }
        }

        //镜头跟踪
        UnityEngine.UI.Toggle arCameraToggle = this.FindElement<UnityEngine.UI.Toggle>(element_path_toggle_ar_camera);
        if (arCameraToggle != null)
        {
            if (ArHelper.Instance.IsSupport && ArHelper.Instance.EnableAr && mBattle.DungeonType == DungeonType.Arena)
            {
                arCameraToggle.gameObject.SetActive(true);
                arCameraToggle.isOn = ArHelper.Instance.LockFieldToCamera;
                arCameraToggle.interactable = true;

                arCameraToggle.onValueChanged.RemoveAllListeners();
                arCameraToggle.onValueChanged.AddListener(delegate (bool b)
                {
                    ArHelper.Instance.LockFieldToCamera = b;
                });
            }
            else
            {
                arCameraToggle.gameObject.SetActive(false);
            }
        }        
    }

    /// <summary>
    /// When auto mode is locked the lock icon shows and the toggle stays non-interactive with its
    /// existing listeners left in place.
    /// </summary>
    private void InitToggleAuto()
    {
        UnityEngine.UI.Toggle toggleAuto = FindElement<UnityEngine.UI.Toggle>(element_path_toggle_auto);
        if (toggleAuto != null)
        {
            toggleAuto.isOn = mBattle.IsAutoCastSkill;
            UIUtility.SetChildActive(toggleAuto.gameObject, element_path_toggle_auto_lock, mBattle.IsLockAutoMode);
            if (!mBattle.IsLockAutoMode)
            {
                toggleAuto.interactable = true;
                toggleAuto.onValueChanged.RemoveAllListeners();
                // Switches only on a mismatch with the battle's state, so when OnSwitchAutoMode
                // sets isOn and fires this handler again, it does not switch a second time.
                toggleAuto.onValueChanged.AddListener(delegate (bool b) {
                    if (mBattle.IsAutoCastSkill != toggleAuto.isOn)
                    {
                        mBattle.SwitchAutoMode();
                    }
                });
            }
            else
            {
                toggleAuto.interactable = false;
            }            
        }
    }

    /// <summary>
    /// The toggle starts from the global speed flag but is visible only for dungeon types listed in
    /// battle_speed_up_modes.
    /// </summary>
    private void InitToggleSpeedUp()
    {
        UnityEngine.UI.Toggle toggleSpeedUp = FindElement<UnityEngine.UI.Toggle>(element_path_toggle_speedup);
        if (toggleSpeedUp != null)
        {
            toggleSpeedUp.isOn = BattleSystemNew.IsSpeedUp;
            if(BattleConfig.Instance.battle_speed_up_modes.Contains(mBattle.DungeonType))
            {
                toggleSpeedUp.gameObject.SetActive(true);
                toggleSpeedUp.interactable = true;
                toggleSpeedUp.onValueChanged.RemoveAllListeners();
                toggleSpeedUp.onValueChanged.AddListener(delegate (bool b)
                {
                    if (BattleSystemNew.IsSpeedUp != toggleSpeedUp.isOn)
                    {
                        // Turning speed-up on when the battle disallows it shows a message with
                        // the required VIP level and resets the toggle; the reset fires this
                        // handler again, which then sees IsSpeedUp equal to isOn and stops.
                        if (toggleSpeedUp.isOn && !mBattle.IsAllowSpeedUp)
                        {
                            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_NOT_ALLOW_SPEED_UP_V2"), BattleConfig.Instance.battle_speedup_vip_level));
                            toggleSpeedUp.isOn = false;
                        }
                        else
                        {
                            // Applies the speed globally and then asks the battle to store the
                            // choice.
                            BattleSystemNew.SetSpeedUp(toggleSpeedUp.isOn);
                            mBattle.SaveSpeedUp();
                        }
                    }
                });
            }
            else
            {
                toggleSpeedUp.gameObject.SetActive(false);
                toggleSpeedUp.interactable = false;
            }
        }
    }

    private void InitBtnGm()
    {
        Button btnGm = FindElement<Button>(element_path_btn_gm);
        if (btnGm != null)
        {
            if (mbShowGMButton)
            {
                AddButtonEventListener(btnGm, OnClickGM);
            }
            else
            {
                btnGm.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Exactly one of three top panels stays active: TopPanel2 for Escape, TopPanel1 with a
    /// UIResourceBattle for Resource mode or dungeon type 22, and TopPanel otherwise. Game mode is
    /// checked before dungeon type.
    /// </summary>
    private void InitTopPanel()
    {
        if (mBattle.GameMode == GameMode.GameMode_Escape)
        {
            DisActiveGo(FindElementGo(element_path_top_panel_0));
            DisActiveGo(FindElementGo(element_path_top_panel_1));
            mTopPanel = FindElementGo(element_path_top_panel_2);
            ActiveGo(mTopPanel);
        }
        else if (mBattle.GameMode == GameMode.GameMode_Resource)
        {
            DisActiveGo(FindElementGo(element_path_top_panel_0));
            DisActiveGo(FindElementGo(element_path_top_panel_2));
            mTopPanel = FindElementGo(element_path_top_panel_1);
            ActiveGo(mTopPanel);
            mResoureBattleUI = new UIResourceBattle(this, mTopPanel);
        }
        else if (mBattle.DungeonType == 22)
        {
            DisActiveGo(FindElementGo(element_path_top_panel_0));
            DisActiveGo(FindElementGo(element_path_top_panel_2));
            mTopPanel = FindElementGo(element_path_top_panel_1);
            ActiveGo(mTopPanel);
            mResoureBattleUI = new UIResourceBattle(this, mTopPanel);
        }
        else
        {
            DisActiveGo(FindElementGo(element_path_top_panel_1));
            DisActiveGo(FindElementGo(element_path_top_panel_2));
            mTopPanel = FindElementGo(element_path_top_panel_0);
            ActiveGo(mTopPanel);
        }
        // CountDown and TimeStop are searched only under the chosen panel, so they are null if
        // that panel lacks them; every use checks for null.
        mCountDown = FindElementGo(mTopPanel, element_path_top_panel_countdown);
        mTimeStop = FindElementGo(mTopPanel, element_path_top_panel_timestop);

        // The pause button does nothing when GameMgr reports offline; otherwise it pauses the
        // battle and opens the pause page.
        UIUtility.AddButtonListenerByPath(mTopPanel, element_path_top_panel_btn_pause, delegate()
        {
            if (GameMgr.Instance.IsOffline)
            {
                return;
            }
            BattleSystemNew.Instance.DoPause(true);

            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BATTLE_PAUSE, null);
        });
        // With mLastSetTime at 0, the first UpdateTime draws unless the remaining time is itself
        // 0.
        mLastSetTime = 0;
        UpdateTime();
        UpdateWave();
    }

    /// <summary>
    /// Hides every skill slot under SkillPanel and the ultra skill panel; used at setup and when
    /// skill panels are disabled. The components and their bound fighters are left in place.
    /// </summary>
    private void InitSkillPanel()
    {
        mSkillPanelTop = FindElementGo(element_path_skill_panel_top);
        if (mSkillPanelTop != null)
        {
            for (int i = 0; i < mSkillPanelTop.transform.childCount; ++i)
            {
                mSkillPanelTop.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        GameObject goSSkillPanel = FindElementGo(element_path_sskill_panel);
        if (goSSkillPanel != null)
        {
            goSSkillPanel.SetActive(false);
        }
    }

    /// <summary>
    /// The click handler is BattleSystemNew.Instance.Skip, bound to the instance present at this
    /// call; the button starts hidden and UpdateTime decides its visibility.
    /// </summary>
    private void InitBtnSkip()
    {
        mBtnSkip = UIUtility.AddButtonListenerByPath(PageBody, element_path_btn_skip, BattleSystemNew.Instance.Skip);
        if (mBtnSkip != null)
        {
            mBtnSkip.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// BattleIdx 0 plays the first-start animation for 1.5 seconds and sets up the ultra skill
    /// panel. Index 1 shows the second-battle child of the next-start animation, and any higher
    /// index shows the third-battle child.
    /// </summary>
    private void OnFightingStart(CoreEvent ev)
    {
        int battleIdx = mBattle.BattleIdx;
        
        if (battleIdx == 0)
        {
            ReActiveGoForTime(mBattleStartAnim0, 1.5f);
            DisActiveGo(mBattleStartAnim1);
            InitSSkillPanel();
        }
        else
        {
            DisActiveGo(mBattleStartAnim0);
            ReActiveGoForTime(mBattleStartAnim1, 1.5f);
            if (battleIdx == 1)
            {
                UIUtility.ReactiveChild(mBattleStartAnim1, element_path_anim_next_start_battle2);
                UIUtility.SetChildActive(mBattleStartAnim1, element_path_anim_next_start_battle3, false);
            }
            else
            {
                UIUtility.ReactiveChild(mBattleStartAnim1, element_path_anim_next_start_battle3);
                UIUtility.SetChildActive(mBattleStartAnim1, element_path_anim_next_start_battle2, false);
            }
        }
    }

    /// <summary>
    /// The ultra panel is shown only when the left side's ultra caster exists and its ultra skill
    /// is enabled; otherwise it stays hidden from InitSkillPanel.
    /// </summary>
    private void InitSSkillPanel()
    {
        Fighter ultraCaster = mBattle.FighterMgr.LeftUltraCaster;
        if (ultraCaster != null && ultraCaster.UltraSkill != null && ultraCaster.UltraSkill.IsEnabled)
        {
            GameObject goSSkillPanel = FindElementGo(element_path_sskill_panel);
            if (goSSkillPanel != null)
            {
                FighterSSkillPanel panel = goSSkillPanel.GetComponent<FighterSSkillPanel>();
                if (panel == null)
                {
                    panel = goSSkillPanel.AddComponent<FighterSSkillPanel>();
                }

                panel.fighter = ultraCaster;
                goSSkillPanel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// After this runs mBattle is null, so UpdateTime stops refreshing the clock.
    /// </summary>
    void OnBattleDisposed(CoreEvent ev)
    {
        if (mResoureBattleUI != null)
        {
            mResoureBattleUI.Dispose();
        }
        mResoureBattleUI = null;
        mBattle = null;
    }

    private void OnNextWave(CoreEvent ev)
    {
        UpdateWave();
    }

    /// <summary>
    /// Re-syncs the auto toggle after the battle changes mode: activates it if hidden, updates lock
    /// and interactivity, and swaps the Auto and Hand icons.
    /// </summary>
    private void OnSwitchAutoMode(CoreEvent ev)
    {
        UnityEngine.UI.Toggle toggleAuto = FindElement<UnityEngine.UI.Toggle>(element_path_toggle_auto);
        if (toggleAuto != null)
        {
            if (!toggleAuto.gameObject.activeInHierarchy)
            {
                toggleAuto.gameObject.SetActive(true);
            }
            toggleAuto.isOn = mBattle.IsAutoCastSkill;
            toggleAuto.interactable = !mBattle.IsLockAutoMode;
            UIUtility.SetChildActive(toggleAuto.gameObject, element_path_toggle_auto_lock, mBattle.IsLockAutoMode);
            UIUtility.SetChildActive(toggleAuto.gameObject, element_path_toggle_auto_auto, mBattle.IsAutoCastSkill);
            UIUtility.SetChildActive(toggleAuto.gameObject, element_path_toggle_auto_hand, !mBattle.IsAutoCastSkill);
        }
    }

    /// <summary>
    /// Only one team gets skill slots: the left team normally, or the right team in a replay with
    /// swapped sides.
    /// </summary>
    private void OnFighterSpawn(CoreEvent ev)
    {
        if (!mSkillPanelsEnabled)
        {
            return;
        }
        Fighter fighter = ev.Data as Fighter;
        if (fighter.Battle.IsPlayRecord && fighter.Battle.Recorder.SwapReplay)
        {
            if (fighter.TeamSide == TeamSide.Right)
            {
                InitFighterSkillPanel(fighter);
            }
        }
        else if (fighter.TeamSide == TeamSide.Left)
        {
            InitFighterSkillPanel(fighter);
        }
    }

    /// <summary>
    /// Skipped when the dungeon is already passed or has no boss intro list; otherwise shows the
    /// intro for the first right-side fighter whose positive NpcId is in the list, at most one per
    /// call.
    /// </summary>
    private void OnStartingFight(CoreEvent ev)
    {
        if (mBattle.HasPassed || mBattle.Dungeon == null || mBattle.Dungeon.ShowEnemyBossIntro == null)
            return;
        foreach (var item in mBattle.FighterMgr.RightGroup)
        {
            if (item.NpcId > 0 && mBattle.Dungeon.ShowEnemyBossIntro.Contains(item.NpcId))
            {
                ShowBossIntro(item);
                break;
            }
        }
    }

    /// <summary>
    /// Binds the fighter to the first inactive slot under SkillPanel and activates it. Example:
    /// with four slots and slots 0 and 1 active, slot 2 gets the fighter; with all slots active the
    /// fighter gets none.
    /// </summary>
    private void InitFighterSkillPanel(Fighter fighter)
    {
        if (mSkillPanelTop != null)
        {
            for (int i = 0; i < mSkillPanelTop.transform.childCount; ++i)
            {
                GameObject child = mSkillPanelTop.transform.GetChild(i).gameObject;
                if (child.activeSelf)
                {
                    continue;
                }

                FighterSkillPanel panel = child.GetComponent<FighterSkillPanel>();
                if (panel == null)
                {
                    panel = child.AddComponent<FighterSkillPanel>();
                }

                panel.Fighter = fighter;
                child.SetActive(true);
                break;
            }
        }
    }

    /// <summary>
    /// Ignored while the battle root was hidden through NoInitialize; the event data is unboxed as
    /// a bool.
    /// </summary>
    private void OnChangeSkillPanelEnable(CoreEvent ev)
    {
        if(mDisactiveBattlePanel)
        {
            return;
        }
        SetSkillPanelsEnabled((bool)ev.Data);
    }

    /// <summary>
    /// Only Resource mode reacts, by showing the TimeStop element of its top panel.
    /// </summary>
    private void OnBattleTimeout(CoreEvent ev)
    {
        if (mBattle.GameMode == GameMode.GameMode_Resource)
        {
            if(mTimeStop != null)
            {
                mTimeStop.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Does nothing when the state is unchanged. Disabling hides all slots; enabling refills them
    /// with spawned, undisposed fighters of the same side that OnFighterSpawn would pick.
    /// </summary>
    void SetSkillPanelsEnabled(bool isEnabled)
    {
        if (isEnabled == mSkillPanelsEnabled)
        {
            return;
        }
        mSkillPanelsEnabled = isEnabled;
        if (!mSkillPanelsEnabled)
        {
            InitSkillPanel();
        }
        else
        {
            if (mBattle != null && mBattle.IsPlayRecord && mBattle.Recorder.SwapReplay)
            {
                var items = mBattle.FighterMgr.AllFighters.FindAll(a => (a.TeamSide == TeamSide.Right && a.IsSpawned && !a.IsDisposed));
                foreach (var fighter in items)
                {
                    InitFighterSkillPanel(fighter);
                }
            }
            else
            {
                var items = mBattle.FighterMgr.AllFighters.FindAll(a => (a.TeamSide == TeamSide.Left && a.IsSpawned && !a.IsDisposed));
                foreach (var fighter in items)
                {
                    InitFighterSkillPanel(fighter);
                }
            }
        }
    }

    /// <summary>
    /// Unlike InitSkillPanel, this also clears the fighter bound to each slot and to the ultra
    /// panel before hiding them, so later spawns bind fresh.
    /// </summary>
    void OnBattleRestart(CoreEvent ev)
    {
        if (mSkillPanelTop != null)
        {
            for (int i = 0; i < mSkillPanelTop.transform.childCount; ++i)
            {
                var item = mSkillPanelTop.transform.GetChild(i).gameObject;
                var comp = item.GetComponent<FighterSkillPanel>();
                if(comp != null)
                {
                    comp.Fighter = null;
                }
                item.SetActive(false);
            }
        }

        GameObject goSSkillPanel = FindElementGo(element_path_sskill_panel);
        if (goSSkillPanel != null)
        {
            FighterSSkillPanel comp = goSSkillPanel.GetComponent<FighterSSkillPanel>();
            if (comp != null)
            {
                comp.fighter = null;
            }
            goSSkillPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Removes the battle event listeners, then destroys the GraphicRaycaster before the Canvas,
    /// since a GraphicRaycaster requires a Canvas on its object. DestroyImmediate removes them at
    /// once rather than at frame end.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        base.Close(parameter);
        UnRegisterEvents();

        if (mBattleScreenCanvas != null)
        {
            var raycaster = mBattleScreenCanvas.gameObject.GetComponent<GraphicRaycaster>();
            if (raycaster != null)
            {
                GameObject.DestroyImmediate(raycaster);
            }
            GameObject.DestroyImmediate(mBattleScreenCanvas);
            mBattleScreenCanvas = null;
        }

        return 0;
    }

    /// <summary>
    /// Canvas visibility is refreshed every frame, even while hidden, so the canvas turns off as
    /// soon as the page stops showing; the clock updates only while shown.
    /// </summary>
    private void Update()
    {
        UpdateBattlePanelVisible();

        if (!IsShow)
        {
            return;
        }

        UpdateTime();
    }

    private void OnPauseClick()
    {
    }

    /// <summary>
    /// Pauses through BattleSystem and listens for page events so the pause can be lifted when the
    /// GM page closes.
    /// </summary>
    private void OnClickGM()
    {
        BattleSystem.Instance.DoBattlePause(true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GM, null);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_PAGE_EVENT, OnUIPageEvent);
    }

    /// <summary>
    /// Removes itself once the GM page reports closed, so the pause lasts as long as that page is
    /// open.
    /// </summary>
    void OnUIPageEvent(CoreEvent evt)
    {
        CorePageEvent pageEvt = evt as CorePageEvent;
        if (pageEvt != null)
        {
            if (!pageEvt.IsPageOpened && pageEvt.PageID == UIPageIDs.PAGE_ID_GM)
            {
                EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_PAGE_EVENT, OnUIPageEvent);
                BattleSystem.Instance.DoBattlePause(false);
            }
        }
    }

    /// <summary>
    /// Coroutine that hides the given object after 1.3 seconds.
    /// </summary>
    private IEnumerator DelayHideFinger(GameObject goFinger)
    {
        yield return new WaitForSeconds(1.3f);
        goFinger.SetActive(false);
    }

    /// <summary>
    /// Parents a loaded object under the page body with unit scale and zero position. firstSibling
    /// wins if both flags are set, placing it behind its siblings; by default the object is
    /// deactivated.
    /// </summary>
    private void AttachGo(GameObject go, bool firstSibling = false, bool lastSibling = false, bool autoDeactive = true)
    {
        if (go != null)
        {
            go.transform.SetParent(PageBody.transform);
            if (firstSibling)
            {
                go.transform.SetAsFirstSibling();
            }
            else if (lastSibling)
            {
                go.transform.SetAsLastSibling();
            }
            go.transform.localScale = UnityEngine.Vector3.one;
            go.transform.localPosition = UnityEngine.Vector3.zero;

            if (autoDeactive)
            {
                go.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Searches only active slots and returns the slot bound to this fighter, or null.
    /// </summary>
    public GameObject GetSkillPanelOfFighter(Fighter fighter)
    {
        if (mSkillPanelTop != null)
        {
            for(int i = 0; i < mSkillPanelTop.transform.childCount; ++i)
            {
                Transform t = mSkillPanelTop.transform.GetChild(i);
                if (! t.gameObject.activeInHierarchy)
                {
                    continue;
                }

                FighterSkillPanel panel = t.GetComponent<FighterSkillPanel>();
                if (panel != null && panel.Fighter == fighter)
                {
                    return panel.gameObject;
                }
            }
        }
        return null;
    }

    public GameObject GetUltraSkillPanel()
    {
        return FindElementGo(element_path_sskill_panel);
    }

    public GameObject GetAutoSwitchGo()
    {
        return FindElementGo(element_path_toggle_auto);
    }


    /// <summary>
    /// Remaining time is MaxFightingTime minus FightingTime, rounded up in milliseconds and in
    /// seconds. Example: 12.3401 s left gives 12341 ms and 13 seconds. With no current battle field
    /// both stay 0.
    /// </summary>
    private void UpdateTime()
    {
        if (mBattle == null || mBattle.BattleScene == null)
        {
            return;
        }

        int seconds = 0;
        int milliseconds = 0;

        if(mBattle.CurrentBattleField != null)
        {
            milliseconds = UnityEngine.Mathf.CeilToInt((mBattle.CurrentBattleField.MaxFightingTime - mBattle.CurrentBattleField.FightingTime) * 1000);
            seconds = UnityEngine.Mathf.CeilToInt(mBattle.CurrentBattleField.MaxFightingTime - mBattle.CurrentBattleField.FightingTime);
        }

        // The two clash dungeons show seconds and milliseconds and record the elapsed time in
        // their scene data; the others show minutes and seconds.
        if (mBattle.DungeonType == (int)BattleDungeonType.GoldClash)
        {
            // The comparison uses whole seconds times 1000, so it returns only when the remaining
            // time sits exactly on that second; e.g. mLastSetTime 12 and 12341 ms still redraws.
            if(milliseconds == mLastSetTime * 1000)
            {
                return;
            }

            // Minutes are left out of the text, so 12341 ms reads 12:341 and 75000 ms reads
            // 15:000.
            int minute = milliseconds / 60000;
            int realSecond = (milliseconds % 60000) / 1000;
            int realMilliSecond = milliseconds % 60000 % 1000;
            int maxWaitTime = UnityEngine.Mathf.CeilToInt(mBattle.CurrentBattleField.MaxFightingTime * 1000);
            UIUtility.FillTextGo(mTopPanel, element_path_top_panel_txt_time, string.Format("{0:D2}:{1:D3}", realSecond, realMilliSecond));

            var data = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldClashScene;
            // Elapsed milliseconds: rounded-up maximum minus remaining, e.g. 30000 minus 12341
            // gives 17659.
            data.TimeCost = maxWaitTime - milliseconds;

            // Negative remaining time is clamped to 0 and shown as 00:000.
            if (milliseconds <= 0)
            {
                milliseconds = 0;
                UIUtility.FillTextGo(mTopPanel, element_path_top_panel_txt_time, string.Format("{0:D2}:{1:D3}", 0, 0));
            }
            // The countdown restarts only when the value is exactly 10000 or 5000 ms in some
            // frame; turning it off and on restarts its animation.
            if (milliseconds == count_threshold_1 * 1000)
            {
                if (mCountDown != null)
                {
                    FillText(FindElement<Text>(mTopPanel, element_path_top_panel_txt_countdown), milliseconds);
                    mCountDown.SetActive(false);
                    mCountDown.SetActive(true);
                }
            }
            else if (milliseconds == count_threshold_2 * 1000)
            {
                if (mCountDown != null)
                {
                    FillText(FindElement<Text>(mTopPanel, element_path_top_panel_txt_countdown), milliseconds);
                    mCountDown.SetActive(false);
                    mCountDown.SetActive(true);
                }
            }

            if (mBtnSkip != null)
            {
                // Skip shows only while the battle and its field are fighting, total battle time
                // exceeds 5, and the dungeon type is Arena, 7 or 19.
                mBtnSkip.gameObject.SetActive(mBattle.CurrentState == LogicBattleStateType.Battle
                    && mBattle.CurrentBattleField != null
                    && mBattle.CurrentBattleField.CurrentState == LogicBattleFieldStateType.Fighting
                    && mBattle.BattleScene.TotalBattleTime > 5
                    && (mBattle.DungeonType == DungeonType.Arena || mBattle.DungeonType == 7 || mBattle.DungeonType == 19));
            }
            // Stored truncated to whole seconds: 12341 ms stores 12.
            mLastSetTime = milliseconds / 1000;
        }
        else if(mBattle.DungeonType == (int)BattleDungeonType.MagicClash)
        {
            if (milliseconds == mLastSetTime * 1000)
            {
                return;
            }

            int minute = milliseconds / 60000;
            int realSecond = (milliseconds % 60000) / 1000;
            int realMilliSecond = milliseconds % 60000 % 1000;
            int maxWaitTime = UnityEngine.Mathf.CeilToInt(mBattle.CurrentBattleField.MaxFightingTime * 1000);
            UIUtility.FillTextGo(mTopPanel, element_path_top_panel_txt_time, string.Format("{0:D2}:{1:D3}", realSecond, realMilliSecond));

            var data = GameMgr.Instance.LocalPlayerInfo.SceneMgr.MagicClashScene;
            data.TimeCost = maxWaitTime - milliseconds;

            if (milliseconds <= 0)
            {
                milliseconds = 0;
                UIUtility.FillTextGo(mTopPanel, element_path_top_panel_txt_time, string.Format("{0:D2}:{1:D3}", 0, 0));
            }
            if (milliseconds == count_threshold_1 * 1000)
            {
                if (mCountDown != null)
                {
                    FillText(FindElement<Text>(mTopPanel, element_path_top_panel_txt_countdown), milliseconds);
                    mCountDown.SetActive(false);
                    mCountDown.SetActive(true);
                }
            }
            else if (milliseconds == count_threshold_2 * 1000)
            {
                if (mCountDown != null)
                {
                    FillText(FindElement<Text>(mTopPanel, element_path_top_panel_txt_countdown), milliseconds);
                    mCountDown.SetActive(false);
                    mCountDown.SetActive(true);
                }
            }

            if (mBtnSkip != null)
            {
                mBtnSkip.gameObject.SetActive(mBattle.CurrentState == LogicBattleStateType.Battle
                    && mBattle.CurrentBattleField != null
                    && mBattle.CurrentBattleField.CurrentState == LogicBattleFieldStateType.Fighting
                    && mBattle.BattleScene.TotalBattleTime > 5
                    && (mBattle.DungeonType == DungeonType.Arena || mBattle.DungeonType == 7 || mBattle.DungeonType == 19));
            }
            mLastSetTime = milliseconds / 1000;
        }
        else
        {
            // Redraws only when the whole-second value changes, at most once per second during a
            // normal countdown.
            if (seconds == mLastSetTime)
            {
                return;
            }
            // Example: 125 seconds shows 02:05.
            int minute = seconds / 60;
            int second = seconds % 60;
            UIUtility.FillTextGo(mTopPanel, element_path_top_panel_txt_time, string.Format("{0:D2}:{1:D2}", minute, second));
            // A rise in remaining seconds means time was added; the difference is shown as +N and
            // the add-time animation restarted. Example: 40 followed by 50 shows +10.
            if (seconds > mLastSetTime)
            {
                UIUtility.FillTextGo(mTopPanel, element_path_top_panel_txt_addtime, "+" + (seconds - mLastSetTime));
                UIUtility.ReactiveChild(mTopPanel, element_path_top_panel_anim_addtime);
            }
            // The countdown restarts at exactly 10 and 5 seconds, showing the value and turning
            // the element off and on to replay it.
            if (seconds == count_threshold_1)
            {
                if (mCountDown != null)
                {
                    FillText(FindElement<Text>(mTopPanel, element_path_top_panel_txt_countdown), seconds);
                    mCountDown.SetActive(false);
                    mCountDown.SetActive(true);
                }
            }
            else if (seconds == count_threshold_2)
            {
                if (mCountDown != null)
                {
                    FillText(FindElement<Text>(mTopPanel, element_path_top_panel_txt_countdown), seconds);
                    mCountDown.SetActive(false);
                    mCountDown.SetActive(true);
                }
            }

            // Same skip rule as the clash branches, except that dungeon type 22 is also allowed
            // here.
            if (mBtnSkip != null)
            {
                mBtnSkip.gameObject.SetActive(mBattle.CurrentState == LogicBattleStateType.Battle
                    && mBattle.CurrentBattleField != null
                    && mBattle.CurrentBattleField.CurrentState == LogicBattleFieldStateType.Fighting
                    && mBattle.BattleScene.TotalBattleTime > 5
                    && (mBattle.DungeonType == DungeonType.Arena || mBattle.DungeonType == 7 || mBattle.DungeonType == 19 || mBattle.DungeonType == 22));
            }
            mLastSetTime = seconds;
        }
    }

    /// <summary>
    /// Shows current wave over total battle count, e.g. 2/3.
    /// </summary>
    private void UpdateWave()
    {
        UIUtility.FillTextGo(mTopPanel, element_path_top_panel_txt_wave, mBattle.Wave + "/" + mBattle.BattleCount);
    }

    /// <summary>
    /// Deactivating first lets an effect that is already running restart; playTime is set before
    /// activation so the new duration applies to this run.
    /// </summary>
    public void ShowCoinEffect(float time)
    {
        if(mShowCamCoinGo.activeSelf)
        {
            mShowCamCoinGo.SetActive(false);
        }
        
        mShowCamCoinGo.GetComponent<AutoHide>(true).playTime = time;
        mShowCamCoinGo.SetActive(true);
    }
    
    /// <summary>
    /// Applied on the next Update through UpdateBattlePanelVisible.
    /// </summary>
    public void SetBattleScreenVisible(bool isVisible)
    {
        mBattlePanelVisible = isVisible;
    }

    /// <summary>
    /// Gives the battle root its own Canvas and, only when that Canvas had to be added, a
    /// GraphicRaycaster so controls under it still receive clicks; overrideSorting false keeps the
    /// parent canvas draw order.
    /// </summary>
    private void InitBattlePanelCanvas()
    {
        GameObject goPanel = FindElementGo(battle_screen_name);
        if (goPanel != null)
        {
            mBattleScreenCanvas = goPanel.GetComponent<Canvas>();
            if (mBattleScreenCanvas == null)
            {
                mBattleScreenCanvas = goPanel.AddComponent<Canvas>();
                goPanel.AddComponent<GraphicRaycaster>();
            }

            mBattleScreenCanvas.overrideSorting = false;
        }
    }

    /// <summary>
    /// Disabling the Canvas hides its content without deactivating GameObjects, so components under
    /// it keep running.
    /// </summary>
    private void UpdateBattlePanelVisible()
    {
        if (mBattleScreenCanvas != null)
        {
            mBattleScreenCanvas.enabled = mBattlePanelVisible && mIsShowed;
        }
    }

    /// <summary>
    /// The first call loads the intro prefab and sets the loading flag until the callback runs;
    /// later calls reuse mBossComeShow and show the new fighter directly.
    /// </summary>
    private void ShowBossIntro(Fighter fighter)
    {
        if (mBossComeShow == null)
        {
            mIsLoadingBossComeShow = true;
            mResLoaderHelper.LoadOneInstanceGameObject(package_name_battle_boss_come, asset_name_battle_boss_come, delegate (GameObject go) {
                mIsLoadingBossComeShow = false;
                if (go == null || PageBody == null)
                {
                    return;
                }

                go.transform.SetParent(PageBody.transform);
                go.transform.localPosition = UnityEngine.Vector3.zero;
                go.transform.localScale = UnityEngine.Vector3.one;
                RectTransform rt = go.GetComponent<RectTransform>(true);
                if (rt != null)
                {
                    rt.offsetMin = UnityEngine.Vector2.zero;
                    rt.offsetMax = UnityEngine.Vector2.one;
                }

                mBossComeShow = go.GetComponent<BossComeShow>();
                if (mBossComeShow == null)
                {
                    mBossComeShow = go.AddComponent<BossComeShow>();
                }
                // The callback shows the fighter captured by the call that started the load.
                mBossComeShow.Show(fighter);
            });
        }
        else
        {
            mBossComeShow.Show(fighter);
        }
    }
    /// <summary>
    /// Entry point for left-side floating messages: keep pushes persistent text, otherwise
    /// transient text. It does nothing if the BattleMessage element is missing.
    /// </summary>
    public void FlyLeftText(string content, bool keep)
    {
        if (mBattleMessage == null)
        {
            mBattleMessage = FindElement<UIBattleFloatMessage>(element_path_battle_message);
        }
        if (mBattleMessage == null)
        {
            return;
        }
        if (keep)
        {
            mBattleMessage.PushKeepText(content);
        }
        else
        {
            mBattleMessage.PushDynamicText(content);
        }
    }
}
