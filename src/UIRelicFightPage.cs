/*
 * Runs the relic battle screen. It finds its elements by path inside the "UIRelicBattle" prefab,
 * subscribes to battle events, and redraws the score bars, clocks, kill banners, map ship effects
 * and a battle chat with optional danmu tracks. Battle state is read from RelicFightMgr.Instance
 * each time and is not copied here; most event handlers either open an overlay page or restart an
 * effect under "UIRelicBattle/Center/Map". InitializePage must run first, because it registers the
 * listeners, starts the asset loads and wires the buttons, and Dispose removes the same listeners.
 * Unity's per-frame Update drives the ready/battle clock and the relive overlay, and coroutines
 * handle the timed rest, kill, cooldown and sink displays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIRelicFightPage : UIBasePage
{
    /// <summary>
    /// Default team colours. FillUp replaces them with the colours of the left and right alliance
    /// name labels in the prefab. Because they are static, the last page to run FillUp sets the
    /// values for every reader.
    /// </summary>
    public static Color Color_Left_Alli = Color.blue;
    public static Color Color_Right_Alli = Color.red;
    /// <summary>
    /// Danmu switch, where 0 is off and 1 is on. InitializePage loads it from the PlayerPrefs key
    /// "MainCityOpenDanmu", and the IsShow chat button flips it and writes it back.
    /// </summary>
    private int mOpenDanmu;

    /// <summary>
    /// Build info popup. OnBuildTips loads it the first time it is needed, later calls reuse it,
    /// and Dispose destroys it.
    /// </summary>
    private GameObject mBuildTipsGo = null;
    /// <summary>
    /// Relive overlay. OnReliveCountDown and InitializePage show it, and UpdateReliveCountDown
    /// fills it each frame and hides it once the relive time has passed.
    /// </summary>
    private GameObject mReliveCountDown = null;
    /// <summary>
    /// Receives the floating text pushed by OnLogMessage.
    /// </summary>
    private CommonFloatMessage mFloatMessage;

    //chat
    private GameObject mBgGo = null;
    /// <summary>
    /// Root of the chat panel. InitChat and both danmu button methods resolve their paths beneath
    /// it, so it must be found before InitChat runs.
    /// </summary>
    private GameObject mPublicChatUIPage;
    private InputField mInput;
    /// <summary>
    /// Row template for messages from other players, set by OnLoadContentItemResCompleted. Until it
    /// is set, ShowGuildChatContent returns without creating a row, so messages that arrive before
    /// the load finishes are not drawn.
    /// </summary>
    private GameObject mChatContentItem = null;
    /// <summary>
    /// Row template for the local player's own messages; it arrives in the same load callback as
    /// the other template.
    /// </summary>
    private GameObject mSelfChatContentItem = null;
    private GameObject mChatShowAreaGo = null;
    /// <summary>
    /// Rows that are live for the local player's messages, oldest at index 0, so CreateChatItemGo
    /// can recycle the front row once the cap is reached.
    /// </summary>
    private List<GameObject> mSelfChatGoList = new List<GameObject>();
    /// <summary>
    /// Rows that are live for everyone else's messages, kept in the same oldest-first order as the
    /// self list.
    /// </summary>
    private List<GameObject> mChatGoList = new List<GameObject>();
    /// <summary>
    /// Cap applied to each row list separately, so the chat window holds at most 20 own rows plus
    /// 20 other rows, 40 in all.
    /// </summary>
    private int mMaxShowNum = 20;

    private int mMaxShowPortraitNum = 20;
    /// <summary>
    /// Spare self rows. CreateChatItemGo takes one from here before instantiating a new row from
    /// the template.
    /// </summary>
    private Queue<GameObject> mGarbageSelfChatGoes = new Queue<GameObject>();
    /// <summary>
    /// Spare rows for other players, consulted the same way before instantiating a new row.
    /// </summary>
    private Queue<GameObject> mGarbageChatGoes = new Queue<GameObject>();
    /// <summary>
    /// OnNewGuildChat handles a message only while this equals Chat_Max, which is the initial
    /// value.
    /// </summary>
    private ChatDataMgr.eChatType mCurrentChannel = ChatDataMgr.eChatType.Chat_Max;
    /// <summary>
    /// Refers to RelicFightMgr's cached guild chat list. When the chat panel first opens, its
    /// entries are replayed into rows.
    /// </summary>
    private List<RelicFightMgr.stChatContentItem> chatList;

    private ScrollRect mScrollLeft;
    /// <summary>
    /// Round-robin danmu track number. OnNewGuildChat increments it before ShowDanMu, and ShowDanMu
    /// resets it after 5, so successive messages land on tracks pos1, pos2 … pos5 and then pos1
    /// again.
    /// </summary>
    private int mDanMuNum;

    /// <summary>
    /// Running count used only to give newly cloned danmu items distinct names ("Item0", "Item1"
    /// …).
    /// </summary>
    private int mDanmuSetNum = 0;//记录弹幕展示个数

    /// <summary>
    /// True while the build tips popup is loading asynchronously. OnBuildTips ignores further
    /// requests during this time so that the popup is not loaded twice.
    /// </summary>
    private bool mLoading;
    /// <summary>
    /// Whole seconds left in the ready countdown when a tick sound last played. A sound plays only
    /// when this value changes, so it plays once per second and not once per frame.
    /// </summary>
    private int timeRefesh;
    /// <summary>
    /// Lets the "beginBattle" sound play only once for each page instance, even though the
    /// countdown-over branch runs on many frames.
    /// </summary>
    private bool isPlaySoundBegin = true;

    public UIRelicFightPage()
    {
    }

    /// <summary>
    /// Factory for UIManager. It adds the page as a component on the UI root and sets its id and
    /// animations. Because IsLoadFromResource is false, the page body comes from the asset bundle
    /// entry "ui/pages:UIRelicBattle".
    /// </summary>
    public static UIBasePage Creator()
    {
        UIRelicFightPage page = UIManager.Instance.UIRoot.AddComponent<UIRelicFightPage>();

        page.PageID = UIPageIDs.PAGE_ID_RELIC_FIGHT;
        page.PageAnimInType = (int)UIBasePage.ANIM_FADEIN;
        page.PageAnimOutType = (int)eUIAnimationType.ScaleOut;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new string[] { "ui/pages:UIRelicBattle" };

        return page;
    }

    public override void InitializePage()
    {
        // The base setup runs first, because every later FindElement lookup resolves against the
        // page body it prepares.
        base.InitializePage();
        MusicMgr.Instance.PlayBGMusic("relicBattle");
        RegisterEvents();
        mReliveCountDown = FindElementGo("UIRelicBattle/ReliveCountDown");
        mFloatMessage = FindElement<CommonFloatMessage>("UIRelicBattle/FloatMessage");
        LoadBg();

        // Back button. It asks the manager to leave the battle, switches the music, and closes the
        // page. It opens the relic start page only when no UIRelicWarPage sits under the UI root,
        // so returning does not stack a second entry page.
        AddButtonEventListener(FindElement<Button>("UIRelicBattle/BtnBack"), delegate ()
        {
            RelicFightMgr.Instance.RequestLeave();
            MusicMgr.Instance.PlayBGMusic("warPage");
            Close();
            if (UIManager.Instance.UIRoot.transform.Find("UIRelicWarPage") == null)
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RELIC_START);
            }
        });

        // Rank and report buttons only send requests. The pages themselves open later, in OnRank
        // and OnBattleReport, when the replies arrive as events.
        AddButtonEventListener(FindElement<Button>("UIRelicBattle/BtnRank"), OnClickRank);
        AddButtonEventListener(FindElement<Button>("UIRelicBattle/BtnReport"), OnClickReport);


        // Fills the header before the first frame. FillCenter currently does nothing.
        FillUp();
        FillCenter();
        // If the page opens while the player is still waiting to relive, the overlay is shown
        // again; UpdateReliveCountDown then fills it and hides it when the time runs out.
        if (RelicFightMgr.Instance.MyPlayerReliveTime > Time.unscaledTime && mReliveCountDown != null)
        {
            mReliveCountDown.SetActive(true);
        }

        // A single clip slides the header. BtnNoShow plays it forward at speed 1, and BtnShow
        // plays the same clip backward.
        Animation animat = FindElement<Animation>("UIRelicBattle/Up");
        AddButtonEventListener(FindElement<Button>("UIRelicBattle/Up/BtnNoShow"), delegate ()
        {
            animat["relicBatUp"].speed = 1;
            animat.Play("relicBatUp");
        });
        AddButtonEventListener(FindElement<Button>("UIRelicBattle/Up/BtnShow"), delegate ()
        {


            // The clip time is set to its end before the speed becomes -1, so playback runs from
            // the last frame back to the first. Reversing from time 0 would end at once.
            animat["relicBatUp"].time = animat["relicBatUp"].length;
            animat["relicBatUp"].speed = -1;
            animat.Play("relicBatUp");

        });

        mPublicChatUIPage = FindElementGo("UIRelicBattle/PublicChatUIPage");
        // InitChat depends on mPublicChatUIPage, which is found on the line above, so the two
        // lines must stay in this order.
        InitChat();
        Show();

        //顶部特效
        EffectUtility.Instance.ShowEffectNewSync(FindElementGo("UIRelicBattle/Up/ScoreLeft/Postion"), EffectCfg, "FX_UIRelicBattle_Score", SortingOrder + 1);
        EffectUtility.Instance.ShowEffectNewSync(FindElementGo("UIRelicBattle/Up/ScoreRight/Postion"), EffectCfg, "FX_UIRelicBattle_Score", SortingOrder + 1);
        //是否打开弹幕
        mOpenDanmu = PlayerPrefs.GetInt("MainCityOpenDanmu");
        if (mOpenDanmu == 0)
        {
            ShowShutBtnDanmu();
        }
        else
        {
            ShowOpenBtnDanmu();
        }
    }

    /// <summary>
    /// Loads the background prefab "RelicBg_" plus the map id from "ui/relicbattle", parents it
    /// under "UIRelicBattle/Background" and stretches it to fill. The isPlaying guard skips the
    /// load outside play mode, and a null result leaves the background empty.
    /// </summary>
    private void LoadBg()
    {
        if (!Application.isPlaying) return;
        ResMgr.Instance.LoadGameObjectAsset("ui/relicbattle", "RelicBg_" + RelicFightMgr.Instance.RelicMapId, (go) =>
        {
            mBgGo = go;
            if (mBgGo == null) return;
            mBgGo.transform.SetParent(PageBody.transform.Find("UIRelicBattle/Background"));
            mBgGo.transform.localScale = Vector3.one;
            RectTransform rt = mBgGo.GetComponent<RectTransform>();
            if (rt == null) rt = mBgGo.AddComponent<RectTransform>();
            // Anchors of 0 to 1 with zero offsets make the rect match its parent exactly, whatever
            // size the prefab was saved with.
            rt.anchorMin = new Vector2(0, 0);
            rt.anchorMax = new Vector2(1, 1);
            rt.offsetMin = new Vector2(0, 0);
            rt.offsetMax = new Vector2(0, 0);
            mBgGo.SetActive(true);
        });
    }
    /// <summary>
    /// Removes the listeners first, so EventMgr does not call handlers on a page that is being torn
    /// down, and then destroys the lazily loaded build popup.
    /// </summary>
    public override void Dispose()
    {
        RemoveEvents();

        if (mBuildTipsGo != null)
        {
            GameObject.Destroy(mBuildTipsGo);
        }

        base.Dispose();
    }

    private void RegisterEvents()
    {
        // Every registration here has a matching line in RemoveEvents, so adding a handler means
        // adding both lines. Some ids are GameEventIDs, and others are proto notification codes
        // cast to int on the same event bus.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_POINT, OnPointChanged);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_RANK, OnRank);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_RESULT, OnResult);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_BUILD_TIPS, OnBuildTips);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_REPORT, OnBattleReport);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_RESULT_CLOSE, OnCloseResult);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_RELIVE_COUNTDOWN, OnReliveCountDown);
        EventMgr.Instance.AddEventListener((int)ProtoErrorDef.RELIC_WAR_STAGE_BATTLE_STOP_NTF, OnShowRelst);
        EventMgr.Instance.AddEventListener((int)ProtoErrorDef.RELIC_WAR_CONTINOUS_KILL_NTF, OnShowKillInfo);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_BATTLE_CHAT, OnNewGuildChat);

        EventMgr.Instance.AddEventListener((int)ProtoErrorDef.RELIC_PLAYER_STATUS_CHG_NTF, OnDead);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RELIC_FIGHT_BATTLE_PLAYER_DEAD, OnMeDead);
        EventMgr.Instance.AddEventListener((int)ProtoErrorDef.RELIC_REFRESH_RELIVEPOINT_RESULT, OnRefesh);
        EventMgr.Instance.AddEventListener((int)ProtoErrorDef.RELIC_WAR_STAGE_BUILD_STATUS, OnBuildShowEffect);
        EventMgr.Instance.AddEventListener((int)ProtoErrorDef.RELIC_WAR_PLAYER_ATTACK_NTF, OnShootEffect);
     

    }


    private void RemoveEvents()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_POINT, OnPointChanged);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_RANK, OnRank);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_RESULT, OnResult);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_BUILD_TIPS, OnBuildTips);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_RESULT_CLOSE, OnCloseResult);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_REPORT, OnBattleReport);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_RELIVE_COUNTDOWN, OnReliveCountDown);
        EventMgr.Instance.RemoveEventListener((int)ProtoErrorDef.RELIC_WAR_STAGE_BATTLE_STOP_NTF, OnShowRelst);
        EventMgr.Instance.RemoveEventListener((int)ProtoErrorDef.RELIC_WAR_CONTINOUS_KILL_NTF, OnShowKillInfo);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_BATTLE_CHAT, OnNewGuildChat);

        EventMgr.Instance.RemoveEventListener((int)ProtoErrorDef.RELIC_PLAYER_STATUS_CHG_NTF, OnDead);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RELIC_FIGHT_BATTLE_PLAYER_DEAD, OnMeDead);
        EventMgr.Instance.RemoveEventListener((int)ProtoErrorDef.RELIC_REFRESH_RELIVEPOINT_RESULT, OnRefesh);
        EventMgr.Instance.RemoveEventListener((int)ProtoErrorDef.RELIC_WAR_STAGE_BUILD_STATUS, OnBuildShowEffect);
        EventMgr.Instance.RemoveEventListener((int)ProtoErrorDef.RELIC_WAR_PLAYER_ATTACK_NTF, OnShootEffect);
       
    }

    /// <summary>
    /// Pushes string event data to the floating message control; empty or non-string data is
    /// ignored.
    /// </summary>
    private void OnLogMessage(CoreEvent ev)
    {
        string msg = ev.Data as string;
        if (!string.IsNullOrEmpty(msg) && mFloatMessage != null)
        {
            mFloatMessage.PushDynamicText(msg);
        }
    }

    /// <summary>
    /// Shows the relive overlay and plays the hammer animation only while the relive time is still
    /// in the future. Hiding the overlay is left to UpdateReliveCountDown.
    /// </summary>
    private void OnReliveCountDown(CoreEvent ev)
    {
        if (RelicFightMgr.Instance.MyPlayerReliveTime > Time.unscaledTime && mReliveCountDown != null)
        {
            mReliveCountDown.SetActive(true);
            FindElement<Animator>(mReliveCountDown, "hammer").Play("relicBattleHammer");
        }
    }

    /// <summary>
    /// The result page has closed, so the battle page closes as well and the war page music
    /// resumes.
    /// </summary>
    private void OnCloseResult(CoreEvent ev)
    {
        Close();

        MusicMgr.Instance.PlayBGMusic("warPage");
    }

    /// <summary>
    /// ev.Data is the build position. The first request starts the popup load, and mLoading drops
    /// any further requests until the load finishes. The callback then shows the position it
    /// captured. For example, tapping build 3 and then build 5 before the load completes shows only
    /// build 3.
    /// </summary>
    private void OnBuildTips(CoreEvent ev)
    {
        int pos = (int)ev.Data;
        Log.D("on build tips {0}", pos);
        if (mBuildTipsGo == null)
        {
            if (mLoading) return;
            mLoading = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/commprefab", "PopupRelicBuildInfo", delegate (GameObject go)
            {
                Log.D("PopupRelicBuildInfo loaded");
                mLoading = false;
                mBuildTipsGo = go;
                // The popup is stretched over the whole page body and kept hidden until
                // ShowBuildTips has filled it.
                mBuildTipsGo.transform.SetParent(PageBody.transform);
                mBuildTipsGo.transform.localScale = Vector3.one;
                RectTransform rt = mBuildTipsGo.GetComponent<RectTransform>();
                if (rt == null) rt = mBuildTipsGo.AddComponent<RectTransform>();
                rt.anchorMin = new Vector2(0, 0);
                rt.anchorMax = new Vector2(1, 1);
                rt.offsetMin = new Vector2(0, 0);
                rt.offsetMax = new Vector2(0, 0);
                mBuildTipsGo.SetActive(false);
                // The close button only hides the popup, so it can be reused for the next request.
                UIUtility.AddButtonListenerByPath(mBuildTipsGo.transform, "BtnClose", OnClickCloseTips, true);
                ShowBuildTips(pos);
            });
        }
        else
        {
            ShowBuildTips(pos);
        }
    }

    private void OnClickCloseTips()
    {
        mBuildTipsGo.SetActive(false);
    }

    /// <summary>
    /// The popup is hidden before filling and shown afterward, so an open popup is refreshed in
    /// place for the new position.
    /// </summary>
    private void ShowBuildTips(int pos)
    {
        if (mBuildTipsGo.activeSelf) mBuildTipsGo.SetActive(false);
        FillBuildTips(pos);
        mBuildTipsGo.SetActive(true);
    }

    /// <summary>
    /// Finds the map_builds entry at pos and fills its name, description, hold points and status
    /// text. Status 0 means unoccupied, 1 means being occupied by occupy_alliance_id, and 2 means
    /// held by alliance_id. Nothing is drawn when the map table has not loaded yet.
    /// </summary>
    private void FillBuildTips(int pos)
    {
        if (RelicFightMgr.Instance.MapTable == null) return;
        foreach (var info in RelicFightMgr.Instance.MapTable.map_builds)
        {
            if (info.pos == pos)
            {
                // The build type indexes the relic build table, which supplies the description
                // text.
                var buildInfo = DataTableMgr.Instance.GetRelicBuildTable((int)info.build_type);
                UIUtility.FillText(mBuildTipsGo.transform, "GrpFrame/LblName", info.build_name);
                UIUtility.FillText(mBuildTipsGo.transform, "GrpFrame/LblDescribe", buildInfo.build_desc);
                UIUtility.FillText(mBuildTipsGo.transform, "GrpFrame/LblPoint", string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_POINT_GET"), RelicFightMgr.Instance.GetHoldPoint(info.pos)));
                var pinfo = RelicFightMgr.Instance.GetBuildInfo(info.pos);
                if (pinfo != null)
                {
                    if (pinfo.status == 0)
                    {
                        UIUtility.FillText(mBuildTipsGo.transform, "GrpFrame/LblStatus", KeywordsMgr.T("MSG_RELIC_FIGHT_BUILD_STAT_NO_OCCUPY"));
                    }
                    else if (pinfo.status == 1)
                    {
                        // Any occupier id other than the left alliance's id shows the right
                        // alliance's name.
                        string name = pinfo.occupy_alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id ? RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_name : RelicFightMgr.Instance.RelicFightInfo.base_info.right_alliance_info.alliance_name;
                        UIUtility.FillText(mBuildTipsGo.transform, "GrpFrame/LblStatus", string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_BUILD_STAT_OCCUPYING"), name));
                    }
                    else if (pinfo.status == 2)
                    {
                        // The same two-way mapping as status 1 with the test reversed: an id other
                        // than the left alliance's shows the right alliance's name.
                        string name = pinfo.alliance_id != RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id ? RelicFightMgr.Instance.RelicFightInfo.base_info.right_alliance_info.alliance_name : RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_name;
                        UIUtility.FillText(mBuildTipsGo.transform, "GrpFrame/LblStatus", string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_BUILD_STAT_OCCUPYED"), name));
                    }
                }
            }

            // Places the frame on the BtnTips button of Build{pos}, then clamps it so the frame
            // stays within the screen, treating anchoredPosition as an offset from the centre. For
            // example, on a 1280×720 screen with a 400×300 frame, the bound is (440, 210), so an x
            // of 600 becomes 440.
            var btn = PageBody.transform.Find("UIRelicBattle/Center/Map/Builds/Build" + pos + "/BtnTips") as RectTransform;
            var rt = mBuildTipsGo.transform.Find("GrpFrame") as RectTransform;
            if (btn != null && rt != null)
            {
                rt.position = btn.position;
                Vector2 bound = 0.5f * (new Vector2(UIManager.Instance.width, UIManager.Instance.height) - rt.sizeDelta);
                Vector2 currPos = rt.anchoredPosition;
                currPos = new Vector2(Mathf.Clamp(currPos.x, -bound.x, bound.x), Mathf.Clamp(currPos.y, -bound.y, bound.y));
                rt.anchoredPosition = currPos;
            }
        }
    }

    /// <summary>
    /// Opens the result page as an overlay above the battle page. Its closing is handled through
    /// OnCloseResult.
    /// </summary>
    private void OnResult(CoreEvent evt)
    {
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_RELIC_FIGHT_RESULT);
    }

    /// <summary>
    /// Restarts the occupy effect of the build at the position in ev.Data. Deactivating and then
    /// activating the effect replays it from the start, and the effect runs only when that position
    /// appears in the map table.
    /// </summary>
    void OnBuildShowEffect(CoreEvent ev)
    {
        int pos = (int)ev.Data;
        foreach (var info in RelicFightMgr.Instance.MapTable.map_builds)
        {
            if (info.pos == pos)
            {
                GameObject Effect = FindElementGo("UIRelicBattle/Center/Map/Builds/Build" + pos + "/FX_UIRelicBattle_ShipOccupy");
                DisActiveGo(Effect);
                UIBasePage.ActiveGo(Effect);
            }
        }
    }
    /// <summary>
    /// Sends only the request; the popup opens when the reply event reaches OnRank.
    /// </summary>
    private void OnClickRank()
    {
        RelicFightMgr.Instance.RequestRank();

    }

    /// <summary>
    /// Opens the rank popup as an overlay when the rank reply arrives.
    /// </summary>
    private void OnRank(CoreEvent ev)
    {
        ProtoNewAllianceWarGetRank table = (ev.Data as ProtoNewAllianceWarGetRank);
        UIManager.Instance.OpenOverlapPage((int)ePageID.UIRelicRankPop);
    }

    /// <summary>
    /// Opens the battle report as an overlay when the report reply arrives.
    /// </summary>
    private void OnBattleReport(CoreEvent evt)
    {
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_RELIC_BATTLEREPORT);
    }
    private void OnClickReport()
    {
        // Request only; the report page opens when the reply event reaches OnBattleReport.
        RelicFightMgr.Instance.RequestReport();
    }

    /// <summary>
    /// Fired on score changes; it redraws the bars and numbers from the manager's current data.
    /// </summary>
    private void OnPointChanged(CoreEvent evt)
    {
        UpdatePoint();
    }

    /// <summary>
    /// Returns early if either the join info or the map base table has not loaded yet. Otherwise it
    /// fills both alliance headers and the max score, takes the team colours from the name labels,
    /// and then runs UpdatePoint and UpdateTime once, so the header is correct before the first
    /// frame.
    /// </summary>
    private void FillUp()
    {

        ProtoNewAllianceWarJoin table = RelicFightMgr.Instance.RelicFightInfo;
        if (table == null)
        {
            return;
        }
        WarBaseTable baseTable = RelicFightMgr.Instance.MapBaseInfo;
        if (baseTable == null)
        {
            return;
        }

        var alliLeft = FindElement<FillAlliance>("UIRelicBattle/Up/AllianceLeft");
        if (alliLeft != null)
        {
            alliLeft.FillAlli(table.base_info.left_alliance_info);
        }
        var alliRight = FindElement<FillAlliance>("UIRelicBattle/Up/AllianceRight");
        if (alliRight != null)
        {
            alliRight.FillAlli(table.base_info.right_alliance_info);
        }
        var valueMax = FindElement<Text>("UIRelicBattle/Up/Cup/LblMaxPoint");
        if (valueMax != null)
        {
            valueMax.text = baseTable.max_win_point.ToString();
        }

        var nameAlliLeft = FindElement<Text>("UIRelicBattle/Up/AllianceLeft/Name/LblName");
        if (nameAlliLeft != null)
        {
            // Reads the colour set on the label in the prefab, so the team colour is controlled
            // from the UI asset.
            Color_Left_Alli = nameAlliLeft.color;
        }
        var nameAlliRight = FindElement<Text>("UIRelicBattle/Up/AllianceRight/Name/LblName");
        if (nameAlliRight != null)
        {
            Color_Right_Alli = nameAlliRight.color;
        }

        UpdatePoint();
        UpdateTime();
    }

    /// <summary>
    /// Sets each bar to that alliance's points divided by max_win_point. For example, 800 points
    /// with a maximum of 1000 gives 0.8, which also reaches the cup effect threshold below.
    /// </summary>
    private void UpdatePoint()
    {
        ProtoNewAllianceWarJoin table = RelicFightMgr.Instance.RelicFightInfo;
        if (table == null)
        {
            return;
        }
        WarBaseTable baseTable = RelicFightMgr.Instance.MapBaseInfo;
        if (baseTable == null)
        {
            return;
        }

        var sliderLeft = FindElement<Slider>("UIRelicBattle/Up/ScoreLeft");
        if (sliderLeft != null)
        {
            // Multiplying by 1.0f makes the division a float division; integer division would give
            // 0 for every score below the maximum.
            sliderLeft.value = table.base_info.left_alliance_info.point * 1.0f / baseTable.max_win_point;
        }
        var sliderRight = FindElement<Slider>("UIRelicBattle/Up/ScoreRight");
        if (sliderRight != null)
        {
            sliderRight.value = table.base_info.right_alliance_info.point * 1.0f / baseTable.max_win_point;
        }

        // Once either side reaches 80% of the winning score, the cup effect is shown again each
        // time the score updates.
        if (sliderLeft.value >= 0.8 || sliderRight.value >= 0.8)
        {
            EffectUtility.Instance.ShowEffectNewSync(FindElementGo("UIRelicBattle/Up/Cup"), EffectCfg, "FX_UIRelicBattle_Cup", SortingOrder + 1);
        }

        var textLeft = FindElement<Text>("UIRelicBattle/Up/ScoreLeft/LblName");
        if (textLeft != null)
        {
            textLeft.text = table.base_info.left_alliance_info.point.ToString();
        }
        // The same variable is reused for the right alliance's score label.
        textLeft = FindElement<Text>("UIRelicBattle/Up/ScoreRight/LblName");
        if (textLeft != null)
        {
            textLeft.text = table.base_info.right_alliance_info.point.ToString();
        }
    }

    private void FillCenter()
    {

    }

    /// <summary>
    /// Unity calls this every frame while the page is enabled, so both clocks advance without any
    /// event.
    /// </summary>
    void Update()
    {
        UpdateTime();
        UpdateReliveCountDown();
    }

    /// <summary>
    /// Has two phases. During the ready period it counts down to ReadyTime: from 5 to 1 it shows
    /// number images, at 0 or below it ends the ready period, and otherwise it shows mm:ss text.
    /// Once the ready period is over, it plays the begin animation once and then updates the battle
    /// end clock about once a second.
    /// </summary>
    private void UpdateTime()
    {
        if (RelicFightMgr.Instance.IsReadyTime())
        {
            UIBasePage.DisActiveGo(FindElementGo("UIRelicBattle/Up/Cup/LblTime"));
            UIBasePage.ActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime"));

            // When the whole-second value changes, 5 or fewer seconds left plays "FiveSecond" and
            // an even value plays "timeOut". For example, 8 plays timeOut; 7 plays nothing and
            // leaves timeRefesh at 8; 6 plays timeOut again.
            if (timeRefesh != (int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds) && ((int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds) <= 5))
            {
                timeRefesh = (int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds);
                MusicMgr.Instance.PlaySound("audio/music_battle", "FiveSecond");
            }
            else if (timeRefesh != (int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds) && ((int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds) % 2 == 0))
            {
                timeRefesh = (int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds);
                MusicMgr.Instance.PlaySound("audio/music_battle", "timeOut");
            }
            // The cast truncates toward zero, so 5.9 seconds left counts as 5, and the "5" image
            // stays up until the value drops to 4.
            if ((int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds) == 5)
            {
                UIBasePage.DisActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/LblTime"));
                UIBasePage.ActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/FiveTime"));
                UIBasePage.FillImage(FindElement<Image>("UIRelicBattle/Ready/ReadyTime/FiveTime"), "res/atlas_relic", "relicsfight_text_5");

                return;
            }

            if ((int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds) == 4)
            {
                UIBasePage.DisActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/LblTime"));
                UIBasePage.ActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/FiveTime"));
                UIBasePage.FillImage(FindElement<Image>("UIRelicBattle/Ready/ReadyTime/FiveTime"), "res/atlas_relic", "relicsfight_text_4");

                return;
            }
            if ((int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds) == 3)
            {
                UIBasePage.DisActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/LblTime"));
                UIBasePage.ActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/FiveTime"));
                UIBasePage.FillImage(FindElement<Image>("UIRelicBattle/Ready/ReadyTime/FiveTime"), "res/atlas_relic", "relicsfight_text_3");

                return;
            }
            if ((int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds) == 2)
            {
                UIBasePage.DisActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/LblTime"));
                UIBasePage.ActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/FiveTime"));
                UIBasePage.FillImage(FindElement<Image>("UIRelicBattle/Ready/ReadyTime/FiveTime"), "res/atlas_relic", "relicsfight_text_2");

                return;
            }
            if ((int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds) == 1)
            {
                UIBasePage.DisActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/LblTime"));
                UIBasePage.ActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/FiveTime"));
                UIBasePage.FillImage(FindElement<Image>("UIRelicBattle/Ready/ReadyTime/FiveTime"), "res/atlas_relic", "relicsfight_text_1");

                return;
            }
            // With the countdown over, the ready group is hidden and IsShowReadyBegin is set, so
            // the battle phase plays the begin animation on a later frame.
            if ((int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).TotalSeconds) <= 0)
            {
                UIBasePage.DisActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime"));
                RelicFightMgr.Instance.IsShowReadyBegin = true;
                if (isPlaySoundBegin)
                {
                    MusicMgr.Instance.PlaySound("audio/music_battle", "beginBattle");
                    isPlaySoundBegin = false;
                }
                return;
            }
            var textReady = FindElement<Text>("UIRelicBattle/Ready/ReadyTime/LblTime");
            if (textReady != null)
            {
                UIBasePage.ActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/LblTime"));
                UIBasePage.DisActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime/FiveTime"));
                // Whole seconds left are split into minutes and seconds; for example, 125 seconds
                // displays as "02:05".
                int timeLeft = (int)(RelicFightMgr.Instance.ReadyTime.Subtract(TimeSync.LocalDateTime).Ticks / TimeSpan.TicksPerSecond);
                textReady.text = string.Format("{0:D2}:{1:D2}", timeLeft / 60, timeLeft % 60);
            }
            return;
        }


        // IsShowReadyBegin passes a signal through RelicFightMgr. The countdown sets it, and it is
        // cleared here right after the animation starts, so the animation plays only once.
        if (RelicFightMgr.Instance.IsShowReadyBegin)
        {
            UIBasePage.ActiveGo(FindElementGo("UIRelicBattle/Ready/BattleBegin"));
            FindElementGo("UIRelicBattle/Ready/BattleBegin").GetComponent<Animator>().Play("relicReadyTime");
            RelicFightMgr.Instance.IsShowReadyBegin = false;
        }
                
        UIBasePage.DisActiveGo(FindElementGo("UIRelicBattle/Ready/ReadyTime"));
        UIBasePage.ActiveGo(FindElementGo("UIRelicBattle/Up/Cup/LblTime"));
        
        // Accumulates scaled frame time. Because the field starts at 1.0, the first battle-phase
        // frame updates the clock immediately, and later updates come after at least one second.
        mUpdateTimeInterval += UnityEngine.Time.deltaTime;
        if (mUpdateTimeInterval >= 1.0f)
        {
            mUpdateTimeInterval = 0.0f;
            var timeText = FindElement<Text>("UIRelicBattle/Up/Cup/LblTime");
            if (timeText != null)
            {
                // Counts whole seconds to CurrentEndTime in the same mm:ss form as the ready
                // clock.
                int timeLeft = (int)(RelicFightMgr.Instance.CurrentEndTime.Subtract(TimeSync.LocalDateTime).Ticks / TimeSpan.TicksPerSecond);
                timeText.text = string.Format("{0:D2}:{1:D2}", timeLeft / 60, timeLeft % 60);
            }
        }
    }

    /// <summary>
    /// While the overlay is shown and the relive time is still ahead, it shows the remaining
    /// seconds rounded up; for example, 3.2 seconds shows "4". Once the time passes, it hides the
    /// overlay, and the activeSelf check then stops all further work.
    /// </summary>
    private void UpdateReliveCountDown()
    {
        if (mReliveCountDown != null && mReliveCountDown.activeSelf)
        {
            if (RelicFightMgr.Instance.MyPlayerReliveTime > Time.unscaledTime)
            {
                UIUtility.FillText(mReliveCountDown.transform, "LblCountDown", string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_REPAIR"), (Mathf.CeilToInt(RelicFightMgr.Instance.MyPlayerReliveTime - Time.unscaledTime).ToString())));
            }
            else
            {
                mReliveCountDown.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Prevents a repeated stop notification during a rest from starting a second rest countdown.
    /// </summary>
    private bool isBeginShowRelst = false;
    private void OnShowRelst(CoreEvent evt)
    {
        if (!isBeginShowRelst)
        {
            isBeginShowRelst = true;
            UIBasePage.ActiveGo(FindElementGo("UIRelicBattle/Rest/Down"));
            StartCoroutine(RefeshShowTime());
        }
    }

    /// <summary>
    /// Counts down battle_reset_time once per second. For example, a value of 3 shows 3, 2 and 1,
    /// and then hides the panel about 3 seconds later. A value of 0 or less skips the loop and
    /// hides the panel at once. Clearing isBeginShowRelst lets the next stop notification start a
    /// new countdown.
    /// </summary>
    IEnumerator RefeshShowTime()
    {
        int restTime = RelicFightMgr.Instance.MapBaseInfo.battle_reset_time;
        Debug.LogError(restTime + "休息时间");
        while (restTime > 0)
        {
            UIBasePage.FillText(FindElement<Text>("UIRelicBattle/Rest/Down/Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_TIME_RESELT"), restTime));
            restTime--;
            yield return new UnityEngine.WaitForSeconds(1);
        }
        if (restTime <= 0)
        {
            UIBasePage.DisActiveGo(FindElementGo("UIRelicBattle/Rest/Down"));
            isBeginShowRelst = false;
            StopCoroutine(RefeshShowTime());
            yield break;
        }
    }
    /// <summary>
    /// True while ShowKillInfo is running, so a new kill notification only adds to the queues and
    /// does not start a second banner loop.
    /// </summary>
    private bool isBeginShow = false;
    private void OnShowKillInfo(CoreEvent evt)
    {
        if (!isBeginShow)
        {
            isBeginShow = true;
            StartCoroutine(ShowKillInfo());
        }
    }

    /// <summary>
    /// Empties two queues in RelicFightMgr, taking the player's own kills before streak notices.
    /// When both queues are empty, it clears isBeginShow and exits, and a later notification starts
    /// it again. An own kill is shown for 3 seconds, after a 1.5 second delay when it is the only
    /// one queued. Streak notices below 3 kills are skipped.
    /// </summary>
    IEnumerator ShowKillInfo()
    {
        GameObject up = FindElementGo("UIRelicBattle/Rest/Up");
        GameObject kill = FindElementGo("UIRelicBattle/Rest/Kill");

        while (true)
        {
            Debug.Log("我在展示");
            if (RelicFightMgr.Instance.KillData.Count <= 0 && RelicFightMgr.Instance.MyKillData.Count <= 0)
            {
                isBeginShow = false;
                yield break;
            }
            if (RelicFightMgr.Instance.MyKillData.Count > 0)
            {
                if (RelicFightMgr.Instance.MyKillData.Count <= 1)
                {
                    yield return new UnityEngine.WaitForSeconds(1.5f);
                }
                MyInfoDataForKillOrDead myData = RelicFightMgr.Instance.MyKillData.Dequeue();
                UIBasePage.FillText(FindElement<Text>(kill, "Text1"), myData.WinName);
                UIBasePage.FillText(FindElement<Text>(kill, "Text2"), myData.LoseName);
                UIBasePage.ActiveGo(kill);
                kill.GetComponent<Animator>().Play("RelicsKillForMy");
                yield return new UnityEngine.WaitForSeconds(3f);
                UIBasePage.DisActiveGo(kill);
            }
            else

            {
                var data = RelicFightMgr.Instance.KillData.Dequeue();
                int killNum = data.kill_num;
                string name = data.nick_name;
                // Streaks below 3 are dropped. Values 3 to 8 map to Image1 through Image6, and
                // anything higher uses Image7; for example, kill_num 5 plays "relicImage3".
                if (killNum < 3)//连杀3次以上有特效
                {
                    // continue moves to the next item without yielding, so a run of short streaks
                    // is drained within a single frame.
                    continue;
                }
                UIBasePage.FillText(FindElement<Text>(up, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_FIGHT_BATTLE_KILL_NAME"), name));
                if (killNum == 3)
                {
                    var imageOne = FindElement<Animator>(up, "Image1");
                    UIBasePage.ActiveGo(imageOne.gameObject);
                    imageOne.Play("relicImage1");
                }
                else if (killNum == 4)
                {
                    var imageOne = FindElement<Animator>(up, "Image2");
                    UIBasePage.ActiveGo(imageOne.gameObject);
                    imageOne.Play("relicImage2");
                }
                else if (killNum == 5)
                {
                    var imageOne = FindElement<Animator>(up, "Image3");
                    UIBasePage.ActiveGo(imageOne.gameObject);
                    imageOne.Play("relicImage3");
                }
                else if (killNum == 6)
                {
                    var imageOne = FindElement<Animator>(up, "Image4");
                    UIBasePage.ActiveGo(imageOne.gameObject);
                    imageOne.Play("relicImage4");
                }
                else if (killNum == 7)
                {
                    var imageOne = FindElement<Animator>(up, "Image5");
                    UIBasePage.ActiveGo(imageOne.gameObject);
                    imageOne.Play("relicImage5");
                }
                else if (killNum == 8)
                {
                    var imageOne = FindElement<Animator>(up, "Image6");
                    UIBasePage.ActiveGo(imageOne.gameObject);
                    imageOne.Play("relicImage6");
                }
                else
                {
                    var imageOne = FindElement<Animator>(up, "Image7");
                    UIBasePage.ActiveGo(imageOne.gameObject);
                    imageOne.Play("relicImage7");
                }

                var animText = FindElement<Animator>(up, "Text");
                animText.Play("relicText");
                UIBasePage.ActiveGo(animText.gameObject);
                UIBasePage.ActiveGo(up);

                // The streak banner stays up for 1.5 seconds.
                yield return new UnityEngine.WaitForSeconds(1.5f);
                // Hides every child of the banner, so the next banner starts with only its own
                // image active.
                foreach (Transform tra in up.transform)
                {
                    UIBasePage.DisActiveGo(tra.gameObject);
                }
                UIBasePage.DisActiveGo(up);
            }
        }
    }

    #region 聊天
    /// <summary>
    /// Caches the scroll rect and the shared chat list, starts the asynchronous load of the two row
    /// templates, and wires the back, show, send and danmu toggle buttons. Rows cannot be created
    /// until the template load callback has run.
    /// </summary>
    private void InitChat()
    {
        mScrollLeft = FindElement<ScrollRect>(mPublicChatUIPage, "GrpFrame/GrpRange/GrpChatArea/GrpWindow/Mask");
        chatList = RelicFightMgr.Instance.mCacheGuildChatList;
        int ChatNum = chatList.Count;
        Debug.LogError(chatList.Count + "我要展示信息");
        // The names are given in this order, so the callback receives the other-player template at
        // index 0 and the self template at index 1.
        ResMgr.Instance.LoadMultiGameObjectRefAsset("ui/chat", new string[] { "ChatContentItem", "SelfChatContentItem" }, OnLoadContentItemResCompleted);
        mChatShowAreaGo = FindElementGo(mPublicChatUIPage, "GrpFrame/GrpRange/GrpChatArea/GrpWindow/Mask/List");
        AddButtonEventListener(FindElement<Button>(mPublicChatUIPage, "BtnBack"), () =>
        {
            UIBasePage.DisActiveGo(mPublicChatUIPage);
        });

        AddButtonEventListener(FindElement<Button>("UIRelicBattle/Show"), () =>
        {
            UIBasePage.ActiveGo(mPublicChatUIPage);
            // Cached messages are replayed only while the list has fewer than two children, so
            // reopening the panel after rows exist does not duplicate them.
            if (FindElementGo(mPublicChatUIPage, "GrpFrame/GrpRange/GrpChatArea/GrpWindow/Mask/List").transform.childCount < 2)
            {
                for (int i = 0; i < chatList.Count; i++)
                {
                    var node = chatList[i];
                    ShowGuildChatContent(node.playerId, node.title, node.sender, node.content, node.vipLv);
                    Debug.LogError("我的头衔  " + node.title);
                }
            }
            // The canvas is rebuilt first so the new rows have their real sizes. A vertical
            // position of 0 then scrolls to the bottom, and the second rebuild applies that
            // scroll.
            Canvas.ForceUpdateCanvases();
            mScrollLeft.verticalNormalizedPosition = 0f;
            Canvas.ForceUpdateCanvases();
        });
        mInput = FindElement<InputField>(mPublicChatUIPage, "GrpFrame/GrpRange/GrpChatArea/ImgInput");
        mInput.onValueChanged.AddListener(OnInputChangeText);
        AddButtonEventListener(FindElement<Button>(mPublicChatUIPage, "GrpFrame/GrpRange/GrpChatArea/BtnSend"), () =>
        {
            // A 2 second cooldown runs between sends; RefeshSendTime counts sendTime back down to
            // 0.
            if (sendTime > 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RELIC_BATTLE_SEND_CHAT_TIME"));
                return;
            }
            string sendCnt = mInput.text.Trim();

            // Content that passes the checks is sent on the Chat_Max channel together with the
            // sensitive-word flag, and then the input is cleared and the cooldown starts.
            if (checkContent(sendCnt))
            {
                ChatDataMgr.Instance.SendChat(ChatDataMgr.eChatType.Chat_Max, sendCnt, IsContainSensitiveWord(sendCnt));
                mInput.text = string.Empty;
                sendTime = 2f;
                StartCoroutine(RefeshSendTime());
            }
        });
        // Flips the danmu switch, saves it to PlayerPrefs and shows or hides the danmu group.
        // Switching it off also hides every live danmu item.
        AddButtonEventListener(FindElement<Button>(mPublicChatUIPage, "GrpFrame/GrpRange/GrpChatArea/IsShow"), () =>
        {
            if (mOpenDanmu == 0)
            {
                mOpenDanmu = 1;
                PlayerPrefs.SetInt("MainCityOpenDanmu", 1);
                UIBasePage.ActiveGo(FindElementGo("UIRelicBattle/GrpDanmu"));
                ShowOpenBtnDanmu();
            }
            else
            {
                mOpenDanmu = 0;
                PlayerPrefs.SetInt("MainCityOpenDanmu", 0);
                ShowShutBtnDanmu();
                UIBasePage.DisActiveGo(FindElementGo("UIRelicBattle/GrpDanmu"));
            }
        });

    }

    /// <summary>
    /// Greys out the toggle button and hides every item on every danmu track. Hidden items become
    /// inactive slots that ShowDanMu reuses.
    /// </summary>
    void ShowShutBtnDanmu()
    {
        Image imageShow = FindElement<Image>(mPublicChatUIPage, "GrpFrame/GrpRange/GrpChatArea/IsShow");
        UIUtility.FillGreyMaterial(imageShow);
        Text textShow = FindElement<Text>(mPublicChatUIPage, "GrpFrame/GrpRange/GrpChatArea/IsShow/Text");
        UIBasePage.FillText(textShow, KeywordsMgr.T("MSG_DANMU_SHUT"));
        GameObject danMuGroup = FindElementGo("UIRelicBattle/GrpDanmu/GrpTracks");
        for (int i = 0; i < danMuGroup.transform.GetChildCount(); i++)
        {
            for (int j = 0; j < danMuGroup.transform.GetChild(i).GetChildCount(); j++)
            {
                DisActiveGo(danMuGroup.transform.GetChild(i).transform.GetChild(j).gameObject);
            }
        }
    }
    void ShowOpenBtnDanmu()
    {
        Image imageShow = FindElement<Image>(mPublicChatUIPage, "GrpFrame/GrpRange/GrpChatArea/IsShow");
        // Clearing the material undoes the grey set by ShowShutBtnDanmu.
        imageShow.material = null;
        Text textShow = FindElement<Text>(mPublicChatUIPage, "GrpFrame/GrpRange/GrpChatArea/IsShow/Text");
        UIBasePage.FillText(textShow, KeywordsMgr.T("MSG_DANMU_OPEN"));
    }
    /// <summary>
    /// Seconds left before the next send is allowed; any value above 0 blocks the send button.
    /// </summary>
    private float sendTime;
    /// <summary>
    /// Subtracts scaled frame time each frame until the value reaches 0 or less, then clamps it to
    /// exactly 0. Only one instance runs at a time, because a send needs the value to be 0.
    /// </summary>
    private IEnumerator RefeshSendTime()
    {
        while (sendTime > 0)
        {
            sendTime -= Time.deltaTime;
            if (sendTime <= 0)
            {
                sendTime = 0;
                break;
            }
            yield return null;
        }
    }


    /// <summary>
    /// Accumulator for the once-a-second battle clock update in UpdateTime.
    /// </summary>
    private float mUpdateTimeInterval = 1.0f;

    //更新item
    private void OnUpdateItem(GameObject go, int index)
    {

        // Fills a recycled row from chatList[index] using the same rules as ShowGuildChatContent:
        // sender name, the VIP sprite "vip_" plus level, an optional title, and the content with
        // the width rule.
        GameObject nameGo = FindElementGo(go, "Name/BtnName/LblName");
        Text nameText = nameGo.GetComponent<Text>();
        if (nameText != null)
        {
            nameText.text = chatList[index].sender;
        }
        UIUtility.FillImage(FindElementGo(go, "Name/vip").transform, "Image", ResMgr.Instance.LoadSprite("res/atlas_maincity", "vip_" + chatList[index].vipLv), true);

        GameObject titleGo = FindElementGo(go, "Name/Title");
        // Title 0 hides the title slot. Other titles are hidden too when GetTitleImage has no
        // sprite for them.
        if (chatList[index].title == 0)
        {
            titleGo.SetActive(false);
        }
        else
        {
            GameObject imageGo = FindElementGo(titleGo, "Image");
            Image titleImage = imageGo.GetComponent<Image>();
            Sprite sprite = GetTitleImage(chatList[index].title);
            if (sprite != null)
            {
                titleImage.sprite = sprite;
                titleGo.SetActive(true);
            }
            else
            {
                titleGo.SetActive(false);
            }
        }


        GameObject contentGo = FindElementGo(go, "Item/ImgBubble/GrpContent/LblContent");
        UITextHref contentText = contentGo.GetComponent<UITextHref>();

        float width = contentText.CalcWidth(chatList[index].content);
        ContentSizeFitter contentSizeFitter = contentGo.GetComponent<ContentSizeFitter>();
        // Text measured at 250 or wider gets a fixed 500-wide box with the fitter unconstrained,
        // so it wraps. Narrower text fits its preferred width. For example, a width of 180 keeps
        // its own width, while 320 becomes 500.
        if (width >= 250)
        {
            contentSizeFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
            RectTransform rtf = contentGo.GetComponent<RectTransform>();
            Vector2 size = rtf.sizeDelta;
            size.x = 500;
            rtf.sizeDelta = size;
        }
        else
        {
            contentSizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        }
        if (contentText != null)
            contentText.SetText(chatList[index].content);
    }

    /// <summary>
    /// evt.Data is a string dictionary. title, playerId and vipLv go through int.Parse, which
    /// throws on non-numeric text. A parsed message becomes a chat row, and also a danmu item when
    /// danmu is on, and then the view scrolls to the bottom.
    /// </summary>
    private void OnNewGuildChat(CoreEvent evt)
    {
        Debug.LogError("来了一条消息");
        if (mCurrentChannel == ChatDataMgr.eChatType.Chat_Max)
        {
            Dictionary<string, string> chatData = (Dictionary<string, string>)evt.Data;
            int title = int.Parse(chatData["title"]);
            string sender = chatData["sender"];
            string content = chatData["content"];
            int playerId = int.Parse(chatData["playerId"]);
            int vip = int.Parse(chatData["vipLv"]);
            ShowGuildChatContent(playerId, title, sender, content, vip);
            if (mOpenDanmu == 1)
            {
                // Incremented before ShowDanMu, so the first message goes to track pos1, not pos0.
                mDanMuNum++;
                ShowDanMu(sender, content, vip);
            }
            Canvas.ForceUpdateCanvases();
            mScrollLeft.verticalNormalizedPosition = 0f;
            Canvas.ForceUpdateCanvases();
        }
    }
    /// <summary>
    /// Puts a "name:content" item with a VIP icon on track pos{mDanMuNum}. The track's first
    /// inactive child is reused; otherwise the track's "item" template is cloned. A track with no
    /// "item" child shows nothing, but the counter still advances.
    /// </summary>
    private void ShowDanMu(string name, string content, int vip)
    {
        int DanNum = mDanMuNum;
        // The reset happens after the current number is captured, so track 5 is still used before
        // the counter wraps to 0.
        if (mDanMuNum == 5)
        {
            mDanMuNum = 0;
        }
        GameObject danmu = FindElementGo(("UIRelicBattle/GrpDanmu/GrpTracks/pos" + DanNum));


        GameObject child = FindElementGo(danmu, "item");

        if (child == null)
            return;

        GameObject newChild = null;

        int danmuSet = mDanmuSetNum;
        //记录个数
        mDanmuSetNum += 1;

        //先判断是否有非激活状态的同层级弹幕  有则取而代之
        for (int i = 0; i < danmu.transform.GetChildCount(); i++)
        {
            if (!danmu.transform.GetChild(i).gameObject.activeSelf)
            {
                newChild = danmu.transform.GetChild(i).gameObject;
                break;
            }
        }
        Debug.LogError(danmuSet + " itemnum ");
        if (newChild == null)
        {
            // A clone is placed at the track origin with unit scale, and its name carries the
            // running count.
            newChild = GameObject.Instantiate(child);
            newChild.transform.SetParent(danmu.transform);
            newChild.transform.localPosition = Vector3.zero;
            newChild.transform.localScale = Vector3.one;
            newChild.name = "Item" + danmuSet;
        }

        newChild.gameObject.SetActive(true);
        Text mText = FindElement<Text>(newChild, "text");
        mText.text = name + ":" + content;

        UIUtility.FillImage(newChild.transform, "vip", ResMgr.Instance.LoadSprite("res/atlas_maincity", "vip_" + vip), true);

    }
    /// <summary>
    /// Cuts the input to MaxContentLength and replaces filtered keywords as the player types; input
    /// made only of whitespace is left untouched. For example, with a limit of 50, a 60-character
    /// paste keeps its first 50 characters.
    /// </summary>
    void OnInputChangeText(string content)
    {
        if (string.IsNullOrEmpty(mInput.text.Trim()))
            return;

        if (content.Length >= ChatDataMgr.Instance.MaxContentLength)
            content = content.Substring(0, ChatDataMgr.Instance.MaxContentLength);
        string currText = FilterKeyWords.ReplaceKeywords(content);
        mInput.text = currText;
    }
    /// <summary>
    /// Rejects empty text, text over the length limit, and any part that starts at '&lt;' and
    /// contains '=', showing a popup for each case. For example, "hi &lt;b=1&gt;" is rejected, "a
    /// &lt; b" passes, and an unclosed "&lt;x=" still fails because the part runs to the end of the
    /// text.
    /// </summary>
    bool checkContent(string content)
    {
        if (content.Length == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CHAT_MSG_EMPTY"));
            return false;
        }

        if (content.Length > ChatDataMgr.Instance.MaxContentLength)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CHAT_MSG_OVER_LENGTH"));
            return false;
        }
        for (int i = 0; i < content.Length; i++)
        {
            if (content[i] == '<')
            {
                StringBuilder chatContent = new StringBuilder();
                for (int j = i; j < content.Length; j++)
                {
                    chatContent.Append(content[j]);
                    if (content[j] == '>')
                        break;
                }
                if (chatContent.ToString().Contains("=") && !string.IsNullOrEmpty(chatContent.ToString()))
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RELIC_BATTLE_CHAT_HAVE_NOSURE_WORD"));
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true once at least three different list entries appear in the content; each entry
    /// counts once, however often it occurs. For example, with entries A, B, C and D, content
    /// holding A, C and D returns true, while content holding only A and B returns false.
    /// </summary>
    private bool IsContainSensitiveWord(string content)
    {
        int marqueeTime = 3;
        int matchCount = 0; //满足marqueeTime时，else每次+1
        List<string> SensitiveList = DataTableMgr.Instance.GetSensitiveWordList();
        for (int i = 0; i < SensitiveList.Count; i++)
        {
            if (matchCount == marqueeTime) return true;
            if (content.Contains(SensitiveList[i]))
                matchCount++;
        }
        return matchCount == marqueeTime;
    }

    /// <summary>
    /// The templates are only stored here; rows are instantiated from them later, in
    /// CreateChatItemGo.
    /// </summary>
    private void OnLoadContentItemResCompleted(GameObject[] goes)
    {
        mChatContentItem = goes[0];

        mSelfChatContentItem = goes[1];
    }

    /// <summary>
    /// Picks the self list or the other list by comparing playerId with the local player's ID.
    /// Below the cap, it takes a spare row or instantiates one and appends it to the chat area. At
    /// the cap, it recycles the oldest row: it clears the row, moves it to the end of the list and
    /// makes it the last sibling, so it shows at the bottom. For example, the 21st message from
    /// others reuses the first row.
    /// </summary>
    private GameObject CreateChatItemGo(int playerId)
    {
        GameObject itemGo = null;
        //存储个数
        if (playerId == GameMgr.Instance.LocalPlayerInfo.ID)
        {
            //个数小于最大值
            if (mSelfChatGoList.Count < mMaxShowNum)
            {
                //垃圾堆有存储
                if (mGarbageSelfChatGoes.Count > 0)
                {
                    itemGo = mGarbageSelfChatGoes.Dequeue();
                    itemGo.SetActive(true);
                }
                else
                    //垃圾堆没有存储
                    itemGo = GameObject.Instantiate(mSelfChatContentItem);
                mSelfChatGoList.Add(itemGo);
                itemGo.name = "selfChatItem";
                itemGo.transform.SetParent(mChatShowAreaGo.transform);
                itemGo.transform.localScale = Vector3.one;
            }
            else
            {
                itemGo = mSelfChatGoList[0];
                CleanFaceImgs(itemGo);
                //第0个去掉  add到最后
                mSelfChatGoList.RemoveAt(0);
                mSelfChatGoList.Add(itemGo);
                itemGo.transform.SetAsLastSibling();
                itemGo.SetActive(true);
            }
        }
        else
        {
            if (mChatGoList.Count < mMaxShowNum)
            {
                if (mGarbageChatGoes.Count > 0)
                {
                    itemGo = mGarbageChatGoes.Dequeue();
                    itemGo.SetActive(true);
                }
                else
                    itemGo = GameObject.Instantiate(mChatContentItem);
                mChatGoList.Add(itemGo);
                itemGo.name = "ChatItem";
                itemGo.transform.SetParent(mChatShowAreaGo.transform);
                itemGo.transform.localScale = Vector3.one;
            }
            else
            {
                itemGo = mChatGoList[0];
                CleanFaceImgs(itemGo);
                mChatGoList.RemoveAt(0);
                mChatGoList.Add(itemGo);
                itemGo.transform.SetAsLastSibling();
                itemGo.SetActive(true);
            }
        }
        return itemGo;
    }

    /// <summary>
    /// Clears the rich text of a recycled row, so none of the previous message remains before the
    /// new content is set.
    /// </summary>
    private void CleanFaceImgs(GameObject go)
    {
        GameObject contentGo = FindElementGo(go, "Item/ImgBubble/GrpContent/LblContent");
        if (contentGo == null)
            return;
        UITextHref contentText = contentGo.GetComponent<UITextHref>();
        contentText.Clear();
    }

    private void ShowGuildChatContent(int playerId, int title, string sender, string content, int vip)
    {
        // Drops the message while the row template is still loading.
        if (mChatContentItem == null) return;
        GameObject itemGo = CreateChatItemGo(playerId);

        GameObject titleGo = FindElementGo(itemGo, "Name/Title");
        if (title == 0)
        {
            titleGo.SetActive(false);
        }
        else
        {
            GameObject imageGo = FindElementGo(titleGo, "Image");
            Image titleImage = imageGo.GetComponent<Image>();
            Sprite sprite = GetTitleImage(title);
            if (sprite != null)
            {
                titleImage.sprite = sprite;
                titleGo.SetActive(true);
            }
            else
            {
                titleGo.SetActive(false);
            }
        }

        GameObject nameGo = FindElementGo(itemGo, "Name");
        // The Name group is activated in case a reused row has it hidden.
        if (!nameGo.activeSelf)
            ActiveGo(nameGo);

        SetPlayerName(playerId, sender, nameGo, vip);
        SetChatContent(itemGo, content);
    }
    /// <summary>
    /// Clears listeners left on a reused name button, then fills the sender name and the VIP sprite
    /// "vip_" plus level from atlas_maincity.
    /// </summary>
    void SetPlayerName(int playerId, string sender, GameObject parent, int vip)
    {

        GameObject goParent = FindElementGo(parent, "BtnName");
        Button playerNameBtn = goParent.GetComponent<Button>();
        RemoveAllButtonListeners(playerNameBtn);
        Dictionary<string, object> playerIdNicknameDic = new Dictionary<string, object>();
        playerIdNicknameDic.Add("playerId", playerId);
        playerIdNicknameDic.Add("nickName", sender);
        GameObject nameGo = FindElementGo(goParent, "LblName");
        Text nameText = nameGo.GetComponent<Text>();
        if (nameText != null)
        {
            nameText.text = sender;
        }
        UIBasePage.ActiveGo(FindElementGo(parent, "vip"));
        UIUtility.FillImage(FindElementGo(parent, "vip").transform, "Image", ResMgr.Instance.LoadSprite("res/atlas_maincity", "vip_" + vip), true);

    }

    /// <summary>
    /// Applies the same 250/500 width rule as OnUpdateItem and then sets the text.
    /// </summary>
    private void SetChatContent(GameObject go, string content)
    {
        GameObject contentGo = FindElementGo(go, "Item/ImgBubble/GrpContent/LblContent");
        UITextHref contentText = contentGo.GetComponent<UITextHref>();

        float width = contentText.CalcWidth(content);
        ContentSizeFitter contentSizeFitter = contentGo.GetComponent<ContentSizeFitter>();
        if (width >= 250)
        {
            contentSizeFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
            RectTransform rtf = contentGo.GetComponent<RectTransform>();
            Vector2 size = rtf.sizeDelta;
            size.x = 500;
            rtf.sizeDelta = size;
        }
        else
        {
            contentSizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        }
        if (contentText != null)
            contentText.SetText(content);

    }

    /// <summary>
    /// Only the alliance leader and vice leader titles have chat sprites; every other title returns
    /// null, and callers then hide the title slot.
    /// </summary>
    private Sprite GetTitleImage(int title)
    {
        eAllianceTitle titleEnum = (eAllianceTitle)title;
        if (titleEnum == eAllianceTitle.ALLIANCE_POSITION_LEADER)//会长
        {
            return ResMgr.Instance.LoadSprite("res/atlas_chat", "chat_text_huizhang");
        }
        else if (titleEnum == eAllianceTitle.ALLIANCE_POSITION_VICE)//副会长
        {
            return ResMgr.Instance.LoadSprite("res/atlas_chat", "chat_text_fuhui");
        }

        return null;
    }

    #endregion

    /// <summary>
    /// evt.Data is the player name, which is also the name of that ship's node under Map/Players.
    /// The handler plays the death sound and activates the ship's destroy effect.
    /// </summary>
    void OnDead(CoreEvent evt)
    {
        Debug.LogError("OnDead我在死亡");

        // The event data must be a string; a direct cast throws on any other type.
        string name = (string)evt.Data;

        Debug.LogError(name + "OnDead我的名字");

        MusicMgr.Instance.PlaySound("audio/music_battle", "playerDead");

        GameObject player = FindElementGo("UIRelicBattle/Center/Map/Players/" + name);

        GameObject effect = FindElementGo(player, "FX_UIRelicBattle_ShipDestroy");

        ActiveGo(effect);
    }


    /// <summary>
    /// Uses the same node lookup as OnDead, then either sinks the ship or restarts its destroy
    /// effect, chosen at random.
    /// </summary>
    void OnMeDead(CoreEvent evt)
    {
        Debug.LogError("OnMeDead我在死亡");

        string name = (string)evt.Data;

        Debug.LogError(name + "OnMeDead我的名字");

        MusicMgr.Instance.PlaySound("audio/music_battle", "playerDead");

        GameObject player = FindElementGo("UIRelicBattle/Center/Map/Players/" + name);

        GameObject effect = FindElementGo(player, "FX_UIRelicBattle_ShipDestroy");

        // Random.Range with ints excludes the upper bound, so roll is 1 to 5: values 1 to 3 (three
        // in five) play the sink animation and 4 or 5 play the destroy effect.
        int roll = UnityEngine.Random.Range(1, 6);
        if (roll < 4)
        {
            StartCoroutine(ShowSinkEffect(player));
        }
        else
        {
            // Deactivating before activating restarts an effect that is already playing.
            DisActiveGo(effect);
            ActiveGo(effect);
        }

    }

    /// <summary>
    /// Restarts the shooting effect on the named ship node using the same deactivate-then-activate
    /// step.
    /// </summary>
    void OnShootEffect(CoreEvent evt)
    {
        string name = (string)evt.Data;

        Debug.LogError(name + "OnShootEffect我的名字");

        GameObject player = FindElementGo("UIRelicBattle/Center/Map/Players/" + name);

        GameObject effect = FindElementGo(player, "FX_UIRelicsShipShoot");

        DisActiveGo(effect);
        ActiveGo(effect);

    }

    /// <summary>
    /// The relive result event carries the player name, which is used to play the revive effect on
    /// that ship.
    /// </summary>
    void OnRefesh(CoreEvent evt)
    {
        string name = (string)evt.Data;

        StartCoroutine(ShowReviveEffect(name));
    }

    /// <summary>
    /// Enables the ship's Animator for 1.5 seconds while the sink effect plays, then disables it
    /// and resets the Icon to anchoredPosition (0, 0), so the icon returns to its slot after the
    /// animation has moved it.
    /// </summary>
    IEnumerator ShowSinkEffect(GameObject item)
    {
        GameObject SinkEffect = FindElementGo(item, "FX_UIRelicsShipSink");
        Animator anim = item.GetComponent<Animator>();
        GameObject image = FindElementGo(item, "Icon");
        if (anim != null)
        {
            anim.enabled = true;

        }
        DisActiveGo(SinkEffect);
        ActiveGo(SinkEffect);
        yield return new WaitForSeconds(1.5f);
        DisActiveGo(SinkEffect);
        if (anim != null)
        {
            anim.enabled = false;
        }
        RectTransform rt = image.transform.GetComponent<RectTransform>();
        rt.anchoredPosition = new Vector2(0f, 0f);
    }


    /// <summary>
    /// Creates the revive effect on the named ship node at the page's sorting order and plays the
    /// relive sound; the single yield only makes this a coroutine.
    /// </summary>
    IEnumerator ShowReviveEffect(string player)
    {
        Debug.LogError("我进来了");
        EffectUtility.Instance.ShowEffectNewSync(FindElementGo("UIRelicBattle/Center/Map/Players/" + player), EffectCfg, "FX_UIRelicBattle_ShipRevive", SortingOrder);
        MusicMgr.Instance.PlaySound("audio/music_battle", "playerRelive");
        yield return null;
    }

}
