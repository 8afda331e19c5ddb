/*
 * Runs the guild hall screen: it shows the guild's buildings, notice, logo and flag, and opens the
 * building sub-pages. Creator builds the page, InitOpenParam takes the current guild from the
 * guild manager, and InitializePage wires the buttons and events. FillContent then requests fresh
 * guild info, and most of the screen is filled only when OnGuildInfoEvt receives the reply. Each
 * request that shows a loading spinner stores its handle in an mIndex field, and the matching
 * reply handler clears it. Update polls the training data about every two seconds to raise a red
 * point, and it refreshes the relic battle countdown on every frame. While the notice or logo
 * dialog is open, the hall buttons are disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Text;

/// <summary>
/// Creator adds this page as a component on the UI root, so Unity calls its Update every frame
/// while the component is enabled.
/// </summary>
public class UIGuildHallPage : UIBasePage
{
    /// <summary>
    /// GrpInfo is the expanded info panel inside GrpAnim. GrpNotice and GrpLogo are the dialogs for
    /// editing the notice and for picking a logo.
    /// </summary>
    private GameObject mRoot;
    private GameObject GrpInfo;
    private GameObject GrpNotice;
    private GameObject GrpLogo;

    /// <summary>
    /// Selection marker of the logo item that is currently highlighted. OnClickIcon hides the old
    /// marker before it stores a new one, so only one marker shows at a time.
    /// </summary>
    private GameObject HighLightGo;

    /// <summary>
    /// Set in InitOpenParam and replaced on each successful info reply. ConnectionLost,
    /// FillGuildInfo and the dialog handlers dereference it without a check, so it must be set
    /// before they run.
    /// </summary>
    private GuildItem mCurGuild;
    /// <summary>
    /// Filled from PortraitData on the first opening of the logo dialog. Each icon button passes
    /// its index in this list to OnClickIcon.
    /// </summary>
    private List<GuildIconItem> mAllIcons;

    /// <summary>
    /// Stays null until a successful guild info reply, and Update skips the training poll while it
    /// is null.
    /// </summary>
    private GuildTrainingData mTrainingData;
    /// <summary>
    /// A single TimeSync that Update reloads with each training entry's start time and duration
    /// before it checks that entry.
    /// </summary>
    private TimeSync mTrainingStartTime = new TimeSync();
    /// <summary>
    /// The GrpTitle object of the training camp button, where the training red point is attached.
    /// </summary>
    GameObject mRedPointParent;
    /// <summary>
    /// The logo chosen in the dialog but not yet saved. OnClickSaveLogo compares it with the
    /// guild's stored IconId to decide whether to send a request.
    /// </summary>
    int mCurLogoID;

    // guild battle
    GameObject mGuildBattleCountDown;
    /// <summary>
    /// Shown in place of the countdown object while a relic battle is running. It holds the stage
    /// and sub-stage labels.
    /// </summary>
    GameObject mGuildBattleSign;
    Text mGuildBattleCountDownTime;
    Text mGuildBattleStageDesc;
    Text mGuildBattleSubStageDesc;
    /// <summary>
    /// Made non-interactable while the training page is being opened, and made interactable again
    /// by OnCloseTraining.
    /// </summary>
    Button backBtn;

    /// <summary>
    /// Set back to true in InitOpenParam, so the story event in Show fires once per opening of the
    /// page.
    /// </summary>
    bool mbTheFirstCall = true;

    /// <summary>
    /// True from a click on the training camp until 0.2 seconds after the training page reports
    /// that it closed. During that time OnClickTraining and OnClickClose do nothing.
    /// </summary>
    bool mOpeningTraining;

    /// <summary>
    /// mUpdateFrames adds up seconds from Time.deltaTime, despite its name. It starts equal to
    /// mUpdateSeconds, so the test is strict only by a little: the first frame with a positive
    /// delta, for example 2 + 0.016, runs a poll at once. After that, polls come a little more than
    /// 2 seconds apart.
    /// </summary>
    float mUpdateSeconds = 2f;
    float mUpdateFrames = 2f;

    /// <summary>
    /// The ten buttons that DisableButtonOfHall and EnableButtonOfHall switch: change icon, change
    /// notice and the eight buildings. The back button, the panel toggle and the dialog buttons are
    /// left out, so they stay usable while a dialog is open.
    /// </summary>
    private List<Button> mNeedDisableButtonList = new List<Button>();

    /// <summary>
    /// Loading spinner handles from PopupAnimLoading, with -1 meaning none. mIndex1 belongs to the
    /// first info request, mIndex2 to member refreshes, mIndex3 to notice saves and mIndex4 to logo
    /// saves. A handler closes a spinner only when its handle is greater than 0.
    /// </summary>
    private int mIndex1 = -1;
    private int mIndex3 = -1;
    private int mIndex4 = -1;
    private int mIndex5 = -1;
    private int mIndex2 = -1;

    /// <summary>
    /// Adds the page component to the shared UI root and sets its page ID, animations, flags and
    /// asset bundle entry. The returned page is configured but not yet initialized.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIGuildHallPage ret = UIManager.Instance.UIRoot.AddComponent<UIGuildHallPage>();

        ret.PageID = UIPageIDs.PAGE_ID_GUILD;
        ret.PageAnimInType = (int)EPageAnimType.ePageAnimType_Custom;
        ret.PageAnimOutType = (int)EPageAnimType.ePageAnimType_Left;
        ret.IsAutoDispose = true;
        ret.IsTop = true;
        ret.IsLoadFromResource = false;
        ret.IsShow3DBackground = false;
        ret.StrAssetBundle = new string[] { "ui/guild:GuildHallUIPage" };

        return ret;
    }
    /// <summary>
    /// Clears the IsRequesting flags held by the guild manager, the current guild and, if loaded,
    /// the training data. mTrainingData is null until the first successful reply, which is why it
    /// is checked.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        GameMgr.Instance.LocalPlayerInfo.GuildMgr.IsRequesting = false;
        mCurGuild.IsRequesting = false;
        if (mTrainingData != null)
        {
            mTrainingData.IsRequesting = false;
        }
    }

    /// <summary>
    /// mCurGuild holds whatever the manager has cached at this point. OnGuildInfoEvt replaces it
    /// once the fresh reply arrives.
    /// </summary>
    public override void InitOpenParam()
    {
        mbTheFirstCall = true;

        base.InitOpenParam();

        mCurGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
    }

	/// <summary>
	/// Listeners are registered before any element lookup, so a reply that arrives during setup
	/// still reaches the handlers.
	/// </summary>
	public override void InitializePage()
	{
		RegisterEvents();

        mRoot = FindElementGo("GuildHallUIPage");
        GameObject tempGo = FindElementGo(mRoot, "GrpAnim");
        GrpInfo = FindElementGo(tempGo, "GuildInfoOn");
	    GrpNotice = FindElementGo(mRoot, "GrpNotice");
		GrpLogo = FindElementGo(mRoot, "GrpLogo");

        InputField nameInput = FindElement<InputField>(GrpNotice, "ImgNameBG/Name");
        if (nameInput != null)
        {
            // Limits the notice to 120 characters. OnNoticeChanging counts the characters left
            // against the same 120.
            nameInput.characterLimit = 120;
            nameInput.onValueChanged.AddListener(OnNoticeChanging);
        }

        GameObject topMenuGo = FindElementGo(mRoot, "TopMenu");
        InitMenu(topMenuGo);
		backBtn = FindElement<Button>(topMenuGo, "BtnBack");
        AddButtonEventListener(backBtn, OnClickClose);

        // Cleared before it is filled, so the list holds only the buttons found by this
        // initialization.
        mNeedDisableButtonList.Clear();

        Button button = FindElement<Button>(GrpInfo, "BtnChange");
        AddButtonEventListener(button, OnClickChangeIcon);
        mNeedDisableButtonList.Add(button);
        button = FindElement<Button>(GrpInfo, "BtnOff");
        AddButtonEventListener(button, OnClickHideInfo);
        button = FindElement<Button>(tempGo, "GuildInfoOff/BtnOn");
        AddButtonEventListener(button, OnClickShowInfo);
        button = FindElement<Button>(GrpInfo, "GrpNotice/BtnChangeNotice");
        AddButtonEventListener(button, OnClickChangeNotice);
        mNeedDisableButtonList.Add(button);
        button = FindElement<Button>(GrpNotice, "ImgFrame/BtnClose");
        AddButtonEventListener(button, OnClickCloseNotice);
        button = FindElement<Button>(GrpNotice, "ImgFrame/BtnGO");
        AddButtonEventListener(button, OnClickSaveNotice);
        button = FindElement<Button>(GrpLogo, "ImgFrame/BtnClose");
        AddButtonEventListener(button, OnClickCloseLogo);
        button = FindElement<Button>(GrpLogo, "ImgFrame/BtnGO");
        AddButtonEventListener(button, OnClickSaveLogo);

        GameObject buildings = FindElementGo(mRoot, "GrpBuildings");
        button = FindElement<Button>(buildings, "MemberHall");
        AddButtonEventListener(button, OnClickMemberHall);
        mNeedDisableButtonList.Add(button);
        button = FindElement<Button>(buildings, "BuildHall");
        AddButtonEventListener(button, OnClickBuildingHall);
        mNeedDisableButtonList.Add(button);
        button = FindElement<Button>(buildings, "TrainingCamp");
        AddButtonEventListener(button, OnClickTraining);
        mNeedDisableButtonList.Add(button);
        // Must stay right after the TrainingCamp lookup, because the next line reassigns button.
        mRedPointParent = FindElementGo(button.gameObject, "GrpTitle");
        button = FindElement<Button>(buildings, "Shop");
        AddButtonEventListener(button, OnClickShop);
        mNeedDisableButtonList.Add(button);
        button = FindElement<Button>(buildings, "Fight");
        AddButtonEventListener(button, OnClickGuildFight);
        mNeedDisableButtonList.Add(button);
        button = FindElement<Button>(buildings, "Honor");
        AddButtonEventListener(button, OnClickGuildHonorHall);
        mNeedDisableButtonList.Add(button);
        button = FindElement<Button>(buildings, "Mission");
        AddButtonEventListener(button, OnClickGuildTask);
        mNeedDisableButtonList.Add(button);

        button = FindElement<Button>(buildings, "Scene");
        AddButtonEventListener(button, OnClickGuildScene);
        mNeedDisableButtonList.Add(button);

        // Looked up by full path from the page root. Both objects sit under the Fight building.
        mGuildBattleCountDown = FindElementGo("GuildHallUIPage/GrpBuildings/Fight/Countdown");
        mGuildBattleSign = FindElementGo("GuildHallUIPage/GrpBuildings/Fight/Sign");

        mGuildBattleCountDownTime = FindElement<Text>(mGuildBattleCountDown, "Time");

        mGuildBattleStageDesc = FindElement<Text>(mGuildBattleSign, "Qualifying");
        mGuildBattleSubStageDesc = FindElement<Text>(mGuildBattleSign, "Hot");




        base.InitializePage();
    }
    /// <summary>
    /// A return of 0 means the request was sent, so a spinner is shown and OnGuildInfoEvt closes
    /// it. Any other value sends no request and shows no spinner. The buildings are filled only by
    /// the reply event, not here.
    /// </summary>
    public override void FillContent()
    {
        int err = GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildInfo();

        if (err == 0)
        {
            mIndex1 = UIManager.Instance.PopupAnimLoading();
        }

        base.FillContent();
        Show();
    }
    /// <summary>
    /// The top menu is filled from mCurGuild as it stands. That data may be stale until
    /// OnGuildInfoEvt fills the menu again.
    /// </summary>
    public override void Show()
    {
        base.Show();
        FillTopMenu();
        if (mbTheFirstCall)
        {
            JSONObject json = new JSONObject();
            json.AddField("funcKey", "STORY_GUILDPAGE");
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)ECoreEvent.AddStory, json));
            mbTheFirstCall = false;
        }
    }

    /// <summary>
    /// IsDisposed makes a second call do nothing. Events are unregistered first, so no handler runs
    /// against the fields that are nulled below.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        UnregisterEvents();

        mRoot = null;

        GrpInfo = null;
        GrpNotice = null;
        GrpLogo = null;

        HighLightGo = null;

        mCurGuild = null;
        mAllIcons = null;

        mTrainingData = null;
        mTrainingStartTime = null;
        mRedPointParent = null;

        // guild battle
        mGuildBattleCountDown = null;
        mGuildBattleSign = null;
        mGuildBattleCountDownTime = null;
        mGuildBattleStageDesc = null;
        mGuildBattleSubStageDesc = null;
        backBtn = null;

        // Each slot is nulled before the list itself is dropped. DisableButtonOfHall and
        // EnableButtonOfHall check for a null list.
        if (mNeedDisableButtonList != null)
        {
            for (int i = 0; i < mNeedDisableButtonList.Count; i++)
            {
                mNeedDisableButtonList[i] = null;
            }
            mNeedDisableButtonList.Clear();
            mNeedDisableButtonList = null;
        }

        base.Dispose();
    }

    /// <summary>
    /// The training poll runs only once training data is loaded and only about every two seconds.
    /// The relic battle display is refreshed on every frame regardless.
    /// </summary>
    void Update()
    {
        if (mTrainingData != null)
        {
            mUpdateFrames += Time.deltaTime;
            if (mUpdateFrames > mUpdateSeconds)
            {
                int completeCount = 0;
                for (int i = 0; i < mTrainingData.GuildTrainingInfos.Count; i++)
                {
                    GuildTrainingInfo info = mTrainingData.GuildTrainingInfos[i];
                    // Entries in state 0 or -1 are skipped. Any other entry whose time check
                    // returns 1 or more is set to state 2 and counted. Entries already in state 2
                    // pass this test too, so each poll counts them again and adds the red point
                    // again.
                    if (info.TrainingState != 0 && info.TrainingState != -1)
                    {
                        mTrainingStartTime.LastTimeSeconds = info.TrainingStartTime;
                        mTrainingStartTime.IntervalSec = info.TrainingTotalTime;

                        if (mTrainingStartTime.AdjustLastTime() >= 1)
                        {
                            info.TrainingState = 2;
                            completeCount += 1;
                        }

                    }

                }
                if (completeCount > 0)
                {
                    RedPointMgr.Instance.AddRedPoint(mRedPointParent, ERedPointIDs.ERD_GUILD_TRAIN_BUILDING);
                }

                // Reset to 0, so the next poll waits until more than mUpdateSeconds has built up
                // again.
                mUpdateFrames = 0;
            }

        }

        UpdateRelicBattleTime();
    }

    /// <summary>
    /// Before the relic fight starts, the method shows the countdown and returns early. Once it has
    /// started, it shows the sign and fills the stage labels from the current stage, or from the
    /// next stage between stages.
    /// </summary>
    private void UpdateRelicBattleTime()
    {
        if (RelicFightMgr.Instance.IsRelicFightStart)
        {
            DisActiveGo(mGuildBattleCountDown);
            ActiveGo(mGuildBattleSign);
        }
        else
        {
            DisActiveGo(mGuildBattleSign);
            ActiveGo(mGuildBattleCountDown);
            DateTime time_span =TimeSync.LocalDateTime;
            // The time left is the start time minus local time. With 5 h 3 min 9 s left it shows
            // "05:03:09". With 2 days 4 h left it shows the day message with 2.
            TimeSpan ts = RelicFightMgr.Instance.RelicFightStartTime.Subtract(time_span);
            if (ts.Days <= 0)
            {
                FillText(mGuildBattleCountDownTime, string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds));
            }
            else
            {
                FillText(mGuildBattleCountDownTime, string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_DAY"), ts.Days));
            }
            return;
        }

        // A null current stage means no stage is running, and the else branch then reads nextTable
        // without a check. So a next stage must exist whenever the current one is null.
        WarSettingTable currTable = RelicFightMgr.Instance.CurrentStageInfo;
        WarSettingTable nextTable = RelicFightMgr.Instance.NextStageInfo;
        if (currTable != null)
        {
            FillText(mGuildBattleSubStageDesc, KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_BATTLING"));

            // Type 1 uses the own-server prefix with 16, 8, 4 or 2 participants. Any other type
            // uses the all-server prefix with 256 down to 2. A participant count outside these
            // cases leaves the previous label text in place.
            if (currTable.type == 1)
            {
                switch (currTable.participant)
                {
                    case 16:
                        FillText(mGuildBattleStageDesc, string.Format("{0}{1}",KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_MYSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_16")));
                        break;
                    case 8:
                        FillText(mGuildBattleStageDesc, string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_MYSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_8")));
                        break;
                    case 4:
                        FillText(mGuildBattleStageDesc, string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_MYSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_4")));
                        break;
                    case 2:
                        FillText(mGuildBattleStageDesc, string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_MYSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_2")));
                        break;
                }
            }
            else
            {
                switch (currTable.participant)
                {
                    case 256: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_256"))); break;
                    case 128: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_128"))); break;
                    case 64: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_64"))); break;
                    case 32: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_32"))); break;
                    case 16: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_16"))); break;
                    case 8: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_8")));break;
                    case 4: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_4"))); break;
                    case 2: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_2"))); break; 
                }
            }
        } 
        else 
        {
            FillText(mGuildBattleSubStageDesc, "Not Yet");
            // Uses the same mapping as the current-stage branch, but applied to the upcoming
            // stage.
            if (nextTable.type == 1)
            {
                switch (nextTable.participant)
                {
                    case 16:
                        FillText(mGuildBattleStageDesc, string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_MYSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_16")));
                        break;
                    case 8:
                        FillText(mGuildBattleStageDesc, string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_MYSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_8")));
                        break;
                    case 4:
                        FillText(mGuildBattleStageDesc, string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_MYSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_4")));
                        break;
                    case 2:
                        FillText(mGuildBattleStageDesc, string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_MYSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_2")));
                        break;
                }
            }
            else
            {
                switch (nextTable.participant)
                {
                    case 256: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_256"))); break;
                    case 128: FillText(mGuildBattleStageDesc,
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_128"))); break;
                    case 64: FillText(mGuildBattleStageDesc,
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_64"))); break;
                    case 32: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_32"))); break;
                    case 16: FillText(mGuildBattleStageDesc,
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_16"))); break;
                    case 8: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_8"))); break;
                    case 4: FillText(mGuildBattleStageDesc, 
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_4"))); break;
                    case 2: FillText(mGuildBattleStageDesc,
                        string.Format("{0}{1}", KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_ALLSEVER"), KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_2"))); break; 
                }
            }
        }
    }

    void UpdateGuildBattleTime()
    {
        if (!IsShow)
            return;
        int stage = GameMgr.Instance.LocalPlayerInfo.GuildMgr.GuildWarStage;
        if (stage < 0)
        {
            DateTime local_time_span = TimeSync.LocalDateTime;
            ActiveGo(mGuildBattleCountDown);
            DisActiveGo(mGuildBattleSign);
            TimeSpan ts = GuildData.GuildBattleOpenTime.Subtract(local_time_span);
            string time_str = string.Empty;
            if (ts.Days <= 0)
                time_str = string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
            else
                time_str = ts.Days + KeywordsMgr.T("MSG_DAY");
            FillText(mGuildBattleCountDownTime, time_str);
        }
        else
        {
            DisActiveGo(mGuildBattleCountDown);
            if (stage > 0)
            {
                int subStage = GameMgr.Instance.LocalPlayerInfo.GuildMgr.GuildWarSubStage;               
               if(subStage >= 2 && !GuildData.IsGuildBattleFighting)
               {
                    DisActiveGo(mGuildBattleSign);
               }
               else
               {
                    ActiveGo(mGuildBattleSign);
                    string desc1 = stage == 1 ? KeywordsMgr.T("MSG_GUILD_STAGE_DESC_PROMOTION_BATTLE") : stage == 2 ? KeywordsMgr.T("MSG_GUILD_STAGE_DESC_QUATER_BATTLE")
                        : stage == 3 ? KeywordsMgr.T("MSG_GUILD_STAGE_DESC_HALF_BATTLE") : stage == 4 ? KeywordsMgr.T("MSG_GUILD_STAGE_DESC_FINAL_BATTLE") : string.Empty;
                    string desc2 = subStage == 0 ? KeywordsMgr.T("MSG_GUILD_SUB_STAGE_APPLYING") : subStage == 1 ? KeywordsMgr.T("MSG_GUILD_SUB_STAGE_WAITING")
                        : subStage == 2 ? KeywordsMgr.T("MSG_GUILD_SUB_STAGE_FIGHT") : subStage == 3 ? KeywordsMgr.T("MSG_GUILD_SUB_STAGE_SETTLEMENT") : string.Empty;
                    if (!string.IsNullOrEmpty(desc1) && !string.IsNullOrEmpty(desc2))
                    {
                        FillText(mGuildBattleStageDesc, desc1);
                        FillText(mGuildBattleSubStageDesc, desc2);
                    }
                    else
                    {
                        DisActiveGo(mGuildBattleSign);
                    }
                }
            }
            else
            {
                DisActiveGo(mGuildBattleSign);
            }
        }
    }

	/// <summary>
	/// Registers ten event and handler pairs, and UnregisterEvents removes the same ten.
	/// UpdatePlayerGuildInfo and UpdateGuildOption share one handler. A pair added here must also
	/// be removed there, or the event manager would keep calling a disposed page.
	/// </summary>
	void RegisterEvents()
	{
		EventMgr.Instance.AddEventListener((int)ECoreEvent.GuildLeave, OnLeaveGuildEvt);
        EventMgr.Instance.AddEventListener((int)ECoreEvent.GuildAnnoUpdated, OnNoticeChangeEvt);
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_Guild_Info, OnGuildInfoEvt);
		EventMgr.Instance.AddEventListener((int)ECoreEvent.GuildIconUpdated, OnIconChangeEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnUIFreshEvt);
        EventMgr.Instance.AddEventListener((int)ECoreEvent.ClosePageGet, CloseGetEvt);
        EventMgr.Instance.AddEventListener((int)ECoreEvent.UpdatePlayerGuildInfo, OnRefreshGuildCommonInfo);
        EventMgr.Instance.AddEventListener((int)ECoreEvent.UpdateGuildOption, OnRefreshGuildCommonInfo);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_REFRESH_MEMBER, OnRefreshGuildMember);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CLOSE_GUILD_TRAINING, OnCloseTraining);
    }

	/// <summary>
	/// Same pairs as RegisterEvents in a different order. Order does not matter, but the two sets
	/// must match.
	/// </summary>
	void UnregisterEvents()
	{
		EventMgr.Instance.RemoveEventListener((int)ECoreEvent.GuildLeave, OnLeaveGuildEvt);
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_Guild_Info, OnGuildInfoEvt);
        EventMgr.Instance.RemoveEventListener((int)ECoreEvent.GuildAnnoUpdated, OnNoticeChangeEvt);
		EventMgr.Instance.RemoveEventListener((int)ECoreEvent.GuildIconUpdated, OnIconChangeEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnUIFreshEvt);
        EventMgr.Instance.RemoveEventListener((int)ECoreEvent.ClosePageGet, CloseGetEvt);
        EventMgr.Instance.RemoveEventListener((int)ECoreEvent.UpdatePlayerGuildInfo, OnRefreshGuildCommonInfo);
        EventMgr.Instance.RemoveEventListener((int)ECoreEvent.UpdateGuildOption, OnRefreshGuildCommonInfo);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_REFRESH_MEMBER, OnRefreshGuildMember);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CLOSE_GUILD_TRAINING, OnCloseTraining);
    }

	/// <summary>
	/// Writes the guild notice into the member hall title, then refreshes the building icons,
	/// levels and markers.
	/// </summary>
	void FillGuildInfo()
	{
        Text temp_text = FindElement<Text>(mRoot, "GrpBuildings/MemberHall/GrpTitle/Public notice/Text");
        FillText(temp_text, mCurGuild.Anno);
        FillBuilding();
	}

    /// <summary>
    /// Building IDs map to objects as follows: 1 MemberHall, 2 BuildHall, 3 TrainingCamp, 4 Shop, 5
    /// Honor, 6 Scene. Any other ID is skipped, and the Fight and Mission objects never get an icon
    /// or level here.
    /// </summary>
    void FillBuilding()
    {
        List<GuildBuildingItem> builds = mCurGuild.BuildingData.Buildings;
        GameObject buildings = FindElementGo(mRoot, "GrpBuildings");
        for (int i = 0; i < builds.Count; i++)
        {
            GuildBuildingItem item = builds[i];
            Image img = null;
            if (item.ID == 1)
            {
                img = FindElement<Image>(buildings, "MemberHall");
            }
            else if (item.ID == 2)
            {
                img = FindElement<Image>(buildings, "BuildHall");
            }
            else if (item.ID == 4)
            {
                img = FindElement<Image>(buildings, "Shop");
            }
            else if (item.ID == 3)
            {
                img = FindElement<Image>(buildings, "TrainingCamp");
            }
            else if (item.ID == 5)
            {
                img = FindElement<Image>(buildings, "Honor");
            }
            else if (item.ID == 6)    
            {
                img = FindElement<Image>(buildings, "Scene"); 
            }
            if (img != null)
            {
                FillBuildingIcon(item.IconName, img);
                Text temp_level = FindElement<Text>(img.gameObject, "GrpTitle/Image/Text");
                FillText(temp_level, item.Level);
            }
        }

        // The honor hall red point is added again on each fill.
        GameObject hintGo = FindElementGo(buildings, "Honor/GrpTitle");

        RedPointMgr.Instance.AddRedPoint(hintGo, ERedPointIDs.ERD_GUILD_HONOR_HALL_BUILDING);

        // task red point
        GameObject parent = FindElementGo(buildings, "Mission/ Recovery");
        GameObject parent2 = FindElementGo(buildings, "Mission/Completion");
        // If the task red point is set, the Completion marker shows. Otherwise the other marker
        // shows unless all personal tasks are finished. For example, 3 of 5 finished shows it, and
        // 5 of 5 hides it.
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_GUILD_TASK_BUILDING))
        {
            ActiveGo(parent2);
            DisActiveGo(parent);
        }
        else
        {
            DisActiveGo(parent2);

            if (mCurGuild.GetFinishPersonalTaskNum() == mCurGuild.HonourPersonalTask.Count)
            {
                DisActiveGo(parent);
            }
            else
            {
                ActiveGo(parent);
            }
        }
    }

    /// <summary>
    /// Building icons come from the res/guildatlas atlas. A null image is skipped.
    /// </summary>
    void FillBuildingIcon(string iconName, Image img)
    {
        if (img != null)
        {
            FillImage(img, "res/guildatlas", iconName);
        }
    }

    /// <summary>
    /// A null item shows the guild's saved icon. Otherwise the chosen item is shown as a preview.
    /// </summary>
    void FillCurLogo(GuildIconItem item)
    {
        Image img = FindElement<Image>(GrpLogo, "ImgFrame/ImgNow");
        if (item == null)
        {
            UIUtility.FillGuildIcon(mCurGuild.IconId, img);
        }
        else
        {
            UIUtility.FillGuildIcon(item, img);
        }
    }

    /// <summary>
    /// Keeps one list item per icon, named "IconItem" plus its ID. A missing item is cloned from
    /// the unlocked or locked template, chosen by the icon's state at creation, and an existing
    /// item is reused. Both templates stay hidden. The highlight follows the saved IconId, not
    /// mCurLogoID.
    /// </summary>
    void FillLogoInfo()
    {
        // init info
        ActiveGo(GrpLogo);

        FillCurLogo(null);

        GameObject parent = FindElementGo(GrpLogo, "ImgFrame/GrpChange/List");
        if (mAllIcons == null)
        {
            mAllIcons = PortraitData.Instance.GuildIcons;
        }

        GameObject unlockTemplate = FindElementGo(parent, "GrpUnlock");
        GameObject lockTemplate = FindElementGo(parent, "GrpLock");
        DisActiveGo(unlockTemplate);
        DisActiveGo(lockTemplate);
        for (int i = 0; i < mAllIcons.Count; i++)
        {
            GameObject iconItem = FindElementGo(parent, "IconItem" + mAllIcons[i].ID);
            GameObject orig = null;
            if (mAllIcons[i].IsUnLocked())
            {
                orig = unlockTemplate;
            }
            else
            {
                orig = lockTemplate;
            }
            if (iconItem == null)
            {
                // SetParent keeps world position by default, so the template's local scale is
                // copied back onto the clone.
                iconItem = GameObject.Instantiate(orig);
                iconItem.name = "IconItem" + mAllIcons[i].ID;
                iconItem.transform.SetParent(parent.transform);
                iconItem.transform.localScale = orig.transform.localScale;
                Button button = iconItem.GetComponent<Button>();
                // The index in mAllIcons, not the icon ID, is the parameter handed to OnClickIcon.
                int ID = i;
                AddButtonEventListener(button, OnClickIcon, ID);
            }
            ActiveGo(iconItem);
            Image img = FindElement<Image>(iconItem, "ImgLogo");
            UIUtility.FillGuildIcon(mAllIcons[i], img);
            if (mAllIcons[i].IsUnLocked())
            {
                // Each unlocked item is moved to the front, so unlocked icons end up in reverse
                // list order: A then B shows as B, A. Locked items are moved to the end in list
                // order.
                iconItem.transform.SetAsFirstSibling();
                GameObject hint = FindElementGo(iconItem, "ImgLogo/ImgBar");
                GameObject hl = FindElementGo(iconItem, "ImgSelect");
                if (mAllIcons[i].ID == mCurGuild.IconId)
                {
                    HighLightGo = hl;

                    ActiveGo(hint);
                    ActiveGo(hl);
                }
                else
                {
                    DisActiveGo(hint);
                    DisActiveGo(hl);
                }
            }
            else
            {
                iconItem.transform.SetAsLastSibling();
                Text lvl = FindElement<Text>(iconItem, "LblLevel");
                FillText(lvl, mAllIcons[i].Des);
                GameObject cost = FindElementGo(iconItem, "ImgCost");
                DisActiveGo(cost);
            }
        }
    }

    /// <summary>
    /// The menu is filled even without a guild. The flag, name and stars are filled only once
    /// mCurGuild is set.
    /// </summary>
    void FillTopMenu()
    {
		GameObject topMenu = FindElementGo(mRoot, "TopMenu");
        FillMenu(topMenu);

        if (mCurGuild == null)
        {
            return;
        }

        GameObject parent = FindElementGo(topMenu, "ImgFlag");
        GameObject go = FindElementGo(parent, "Flag");

        Text nameLbl = FindElement<Text>(parent, "GuildName");
        FillText(nameLbl, mCurGuild.Name);
        ActiveGo(parent);
        Image left = FindElement<Image>(go, "Pattern");
        Image right = FindElement<Image>(parent, "Flag");
        UIUtility.FillGuildFlag(left, right, mCurGuild.Flag);
        Image img = FindElement<Image>(go, "Image");

        UIUtility.FillGuildAchievementIcon(img, mCurGuild.CurrentAchievementInfo.Icon, right, mCurGuild.CurrentAchievementInfo.BgIcon);
        // The star count cycles from 1 to 3 with the achievement level. Level 4 gives 1 star,
        // level 5 gives 2 stars, and level 6 gives 3 stars, because a remainder of 0 becomes 3.
        int curLevel = mCurGuild.CurrentAchievementInfo.Level % 3;
        if (curLevel == 0)
        {
            curLevel = 3;
        }
        for (int i = 1; i < 4; i++)
        {
            GameObject star = FindElementGo(go, "Star" + i);
            if (i <= curLevel)
            {
                ActiveGo(star);
            }
            else
            {
                DisActiveGo(star);
            }
        }
    }

    /// <summary>
    /// Switches the Button component's enabled flag rather than interactable, so the buttons stop
    /// taking clicks while the notice or logo dialog is open.
    /// </summary>
    private void DisableButtonOfHall()
    {
        if (mNeedDisableButtonList != null && mNeedDisableButtonList.Count > 0)
        {
            foreach (Button button in mNeedDisableButtonList)
            {
                button.enabled = false;
            }
        }
    }

    private void EnableButtonOfHall()
    {
        if (mNeedDisableButtonList != null && mNeedDisableButtonList.Count > 0)
        {
            foreach (Button button in mNeedDisableButtonList)
            {
                button.enabled = true;
            }
        }
    }

    /// <summary>
    /// Clicks are ignored until the base page's mIsOpened flag is set.
    /// </summary>
    void OnClickMemberHall()
    {
        if (!mIsOpened)
        {
            return;
        }
		UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_MANAGE_MEMBER, null);
    }

	void OnClickBuildingHall()
	{
		if (!mIsOpened)
		{
			return;
		}
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD_BUILDING, null);
	}

	/// <summary>
	/// The flag and the disabled back button keep a second click or a close from running while the
	/// training page is opening.
	/// </summary>
	void OnClickTraining()
	{
		if (!mIsOpened)
		{
			return;
		}
        if (!mOpeningTraining)
        {
            backBtn.interactable = false;
            mOpeningTraining = true;
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD_TRAIN_CAMP, null);
        }
	}

    /// <summary>
    /// The back button comes back at once, but mOpeningTraining is cleared 0.2 seconds later.
    /// OnClickClose still does nothing within that window.
    /// </summary>
    void OnCloseTraining(CoreEvent evt)
    {
        backBtn.interactable = true;
        StartCoroutine(DelayEnableBackBtn());
    }

    IEnumerator DelayEnableBackBtn()
    {
        yield return new WaitForSeconds(0.2f);
        mOpeningTraining = false;
    }

	/// <summary>
	/// Opens the shop page with the guild shop type as its open parameter.
	/// </summary>
	void OnClickShop()
	{
		if (!mIsOpened)
		{
			return;
		}
        JSONObject info = new JSONObject();
        info.AddField("shopType", (int)EShopType.GUILD);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, info);
	}

    void OnClickGuildHonorHall()
    {
        if (!mIsOpened)
        {
            return;
        }

        JSONObject json = new JSONObject();
        json.AddField("tabType", 2);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD_HONOR_HALL, json);
    }

    /// <summary>
    /// Hot assets must be downloaded first, and this is checked before the page-open guard.
    /// </summary>
    void OnClickGuildTask()
    {
        if (!hotAssetsReady())
        {
            return;
        }
        if (!mIsOpened)
        {
            return;
        }

        JSONObject json = new JSONObject();
        json.AddField("tabType", 2);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD_TASK, json);
    }

    /// <summary>
    /// Has no mIsOpened guard. Opening is left entirely to the relic fight manager.
    /// </summary>
    void OnClickGuildFight()
    {
        RelicFightMgr.Instance.OpenRlicsStartPage();
    }

    /// <summary>
    /// If the alliance world map function is unlocked, the Lua script turns the ocean off and
    /// switches scenes. Otherwise a locked message pops up.
    /// </summary>
    void OnClickGuildScene()
    {
        Log.d("click alliance");
        if (!hotAssetsReady())
        {
            return;
        }
        if (!mIsOpened)
        {
            return;
        }

        LocalPlayerInfoData infoData = GameMgr.Instance.LocalPlayerInfo;

        if (UIManager.Instance.CheckFunction((int)EFunction.EFUNCTION_ALLIANCE_WORLDMAP))
		{
			string script = @"
                UIUtility.SetOceanEnabled(0);
                MainScreen.Instance:SwitchScene(LuaConstants.STATE_ALLIANCEWORLDMAP,LuaConstants.STATE_MAINCITY);
        ";
			LuaScriptMgr.Instance.DoString(script);

		}
		else
		{
			UIManager.Instance.MessagePopUp(MLManager.GetString("MSG_GUILD_MIJING_UNLOCK"));
		}
    }

    /// <summary>
    /// Returns true only when hot assets are downloaded. Otherwise it shows the download progress
    /// and returns false. When the device is off Wi-Fi and mobile download is not yet allowed, a
    /// dialog also asks for it, and button 1 turns it on. The |= keeps that permission once it has
    /// been given, but the click must then be repeated.
    /// </summary>
    bool hotAssetsReady()
    {
        if (HotAssetsMgr.Instance.HotAssetsDownloaded)
        {
            return true;
        }else if (!HotAssetsMgr.Instance.IsWifiState && !HotAssetsMgr.Instance.EnableDowloadNotWifi){
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_HOT_ASSETS_NOT_READY"), HotAssetsMgr.Instance.DownloadProgress));
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_NONE_WIFI_DOWNLOAD"), KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), delegate(int btn){ 
                HotAssetsMgr.Instance.EnableDowloadNotWifi |= (btn == 1);
            });
        }else{
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_HOT_ASSETS_NOT_READY"), HotAssetsMgr.Instance.DownloadProgress));
        }
        return false;
    }

    /// <summary>
    /// Plays the "In" trigger, then swaps the panels 0.5 seconds later through Invoke by method
    /// name, so renaming HideInfo would break this call. Without an Animator, nothing happens.
    /// </summary>
    void OnClickHideInfo()
    {
        Animator ani = FindElement<Animator>(mRoot, "GrpAnim");
        if (ani != null)
        {
            ani.SetTrigger("In");
            Invoke("HideInfo", 0.5f);
        }
    }

    void HideInfo()
    {
        DisActiveGo(GrpInfo);
        GameObject guildInfoOff = FindElementGo(mRoot, "GrpAnim/GuildInfoOff");
        ActiveGo(guildInfoOff);
    }

    /// <summary>
    /// The reverse of OnClickHideInfo: the panels swap at once, before the "Out" trigger plays.
    /// </summary>
    void OnClickShowInfo()
    {
        Animator ani = FindElement<Animator>(mRoot, "GrpAnim");
        if (ani != null)
        {
            GameObject guildInfoOff = FindElementGo(ani.gameObject, "GuildInfoOff");
            DisActiveGo(guildInfoOff);
            ActiveGo(GrpInfo);
            ani.SetTrigger("Out");
        }
    }

    void OnClickChangeNotice()
    {
        ActiveGo(GrpNotice);

        InputField nameInput = FindElement<InputField>(GrpNotice, "ImgNameBG/Name");
        if (nameInput != null)
        {
            // Setting the text fires onValueChanged, so OnNoticeChanging updates the character
            // counter for the prefilled notice.
            nameInput.text = mCurGuild.Anno;
        }
        DisableButtonOfHall();
    }

    void OnClickCloseNotice()
    {
        DisActiveGo(GrpNotice);
        EnableButtonOfHall();
    }

    /// <summary>
    /// An empty notice or one that contains a filtered keyword is rejected with a message.
    /// Otherwise the request is sent, and the dialog closes whether or not the send succeeded. Only
    /// a sent request (a return of 0) shows a spinner.
    /// </summary>
    void OnClickSaveNotice()
    {
        Text noticeText = FindElement<Text>(GrpNotice, "ImgNameBG/Name");
        if (noticeText != null && noticeText.text != string.Empty)
        {
            if (FilterKeyWords.Contain(noticeText.text))
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_ILLEGAL_NAME"));
                return;
            }

            int err = mCurGuild.RequestSetNotice(noticeText.text);
            if (err == 0)
            {
                mIndex3 = UIManager.Instance.PopupAnimLoading();
            }
            OnClickCloseNotice();
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_NOTICE_MUST_HAVE_CONYENT"));
        }
    }

    /// <summary>
    /// The dialog's selection starts at the saved icon, so saving without a choice sends nothing.
    /// </summary>
    void OnClickChangeIcon()
    {
        mCurLogoID = mCurGuild.IconId;
        FillLogoInfo();
        DisableButtonOfHall();
    }

    /// <summary>
    /// param is the list index bound in FillLogoInfo. An unlocked icon becomes the preview and
    /// takes the highlight. A locked one shows its unlock description and changes nothing.
    /// </summary>
    void OnClickIcon(System.Object param)
    {
        if (mAllIcons[(int)param].IsUnLocked())
        {
            mCurLogoID = mAllIcons[(int)param].ID;
            FillCurLogo(mAllIcons[(int)param]);
            DisActiveGo(HighLightGo);
            GameObject selectGo = FindElementGo(GrpLogo, string.Format("ImgFrame/GrpChange/List/IconItem{0}/ImgSelect", mCurLogoID));
            ActiveGo(selectGo);
            HighLightGo = selectGo;
        }
        else
        {
            UIManager.Instance.MessagePopUp(mAllIcons[(int)param].UnLockDes);
        }
    }

    void OnClickCloseLogo()
    {
        DisActiveGo(GrpLogo);
        EnableButtonOfHall();
    }

    void OnClickSaveLogo()
    {
        // A request is sent only when the choice differs from the saved icon, and the colour is
        // passed through unchanged. The dialog closes either way.
        if (mCurLogoID != mCurGuild.IconId)
        {
            int err = mCurGuild.RequestSetGuild((int)eGuildPropertyType.GuildProperty_Icon,mCurLogoID, mCurGuild.ColorId);
            if (err == 0)
            {
                mIndex4 = UIManager.Instance.PopupAnimLoading();
            }
        }
        OnClickCloseLogo();
    }

    /// <summary>
    /// Ignored while the training page is opening.
    /// </summary>
    void OnClickClose()
    {
        if (mOpeningTraining)
        {
            return;
        }
        Close(null);
    }

    /// <summary>
    /// Shows the characters left: 30 typed shows 90. It then writes back the keyword-filtered text.
    /// If that text differs, the write re-enters this handler through onValueChanged, and it stops
    /// once ReplaceKeywords returns the text unchanged.
    /// </summary>
    void OnNoticeChanging(string str)
    {
        Text txt = FindElement<Text>(GrpNotice, "ImgFrame/Text");
        if (txt == null)
            return;
        FillText(txt, string.Format(KeywordsMgr.T("MSG_GUILD_CAN_INPUT_COUNT"), 120 - str.Length));
        InputField nameInput = FindElement<InputField>(GrpNotice, "ImgNameBG/Name");
        if (nameInput == null)
            return;
        nameInput.text = FilterKeyWords.ReplaceKeywords(str);
    }

    /// <summary>
    /// Closes the spinners of both the first request and any member refresh. Code 0 reloads the
    /// guild, the training data and the screen. Code 185 opens the create-guild page over this one
    /// and closes this page. Any other code goes to the server error handler.
    /// </summary>
    void OnGuildInfoEvt(CoreEvent evt)
    {
        if (mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex1);
        }
        if (mIndex2 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex2);
        }

        if ((int)evt.Data == 0)
        {
            mCurGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
            mCurLogoID = mCurGuild.IconId;
            FillGuildInfo();

            mTrainingData = mCurGuild.TrainingData;
            FillTopMenu();
        }
        else if ((int)evt.Data == 185)
        {
            JSONObject json = new JSONObject();
            json.AddBoolField("overlap", true);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CREATE_GUILD, json);
            OnClickClose();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// A successful icon change refills the buildings and notice but not the top menu.
    /// </summary>
    void OnIconChangeEvt(CoreEvent evt)
    {
        if (mIndex4 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex4);
        }

        int retCode = (int)evt.Data;
        if (retCode == 0)
        {
            FillGuildInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(retCode);
        }
    }
    /// <summary>
    /// On a successful leave, the page closes after 0.1 seconds through Invoke by method name.
    /// OnClickClose still skips the close while the training page is opening.
    /// </summary>
    void OnLeaveGuildEvt(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            Invoke("OnClickClose", 0.1f);
        }
    }
    /// <summary>
    /// Closes the notice-save spinner, then refills the guild info on success or reports the error
    /// code.
    /// </summary>
    void OnNoticeChangeEvt(CoreEvent evt)
    {
        if (mIndex3 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex3);
        }

        int retCode = (int)evt.Data;
        if (retCode == 0)
        {
            FillGuildInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(retCode);
        }
    }

    /// <summary>
    /// A general UI refresh redraws only the top menu.
    /// </summary>
    void OnUIFreshEvt(CoreEvent evt)
    {
        FillTopMenu();
    }

    /// <summary>
    /// A return code of 0 raises the training camp red point.
    /// </summary>
    void CloseGetEvt(CoreEvent evt)
    {
        int retCode = (int)evt.Data;
        if (retCode == 0)
        {
            RedPointMgr.Instance.AddRedPoint(mRedPointParent, ERedPointIDs.ERD_GUILD_TRAIN_BUILDING);
        }
    }

    void OnRefreshGuildCommonInfo(CoreEvent evt)
    {
        FillGuildInfo();
    }

    /// <summary>
    /// Requests fresh guild info. The reply comes back through OnGuildInfoEvt, which closes the
    /// spinner stored in mIndex2.
    /// </summary>
    void OnRefreshGuildMember(CoreEvent evt)
    {
        int err = GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildInfo();

        if (err == 0)
        {
            mIndex2 = UIManager.Instance.PopupAnimLoading();
        }
    }
}
