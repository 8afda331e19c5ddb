/*
 * Drives the chapter screen where the player picks a dungeon. The screen has a list of dungeon
 * tiles, a detail panel for the selected dungeon (stamina cost, stars, enemies, drops, sweep and
 * fight buttons, and elite attempts left), star chests, chapter arrows and timed speech bubbles.
 * Creator attaches the component. InitOpenParam reads the JSON open parameters, resolves CurScene
 * through SceneMgr and registers event listeners. InitializePage finds UI objects and wires the
 * buttons, then FillContent fills the menu, arrows, tiles and chests and starts the ShowDungeon
 * coroutine. FillDungeonList calls FillDungeon for each tile, which also settles the selected
 * dungeon and fills the detail panel. CurScene is mirrored into SceneMgr.CurSceneItem on every
 * chapter change. Server events refresh the panel, Update runs the bubble timer and the elite
 * daily refresh, and Close removes the listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// 奇幻历程
/// </summary>
public class UIDungeonChoosePage : UIBasePage
{
    /// <summary>
    /// Chapter type used with mSceneId to look up CurScene; it starts as the normal type and is
    /// replaced by the "sceneType" or "showState" open parameters and on every chapter switch.
    /// </summary>
    private int mSceneType = (int)EnumInfo.DungeonType.NORMAL;
    /// <summary>
    /// Chapter id paired with mSceneType for SceneMgr lookups; FillArrow adds 1 to it to find the
    /// following chapter.
    /// </summary>
    private int mSceneId;
    /// <summary>
    /// Dungeon id asked for by the "curDungeon" open parameter; 0 means the selection is worked out
    /// from progress and stars, and chapter switches and Close reset it to 0.
    /// </summary>
    private int mCurDungeon;
    private int mHighlightDungeonID;
    /// <summary>
    /// Set when opened with fromBattle &gt; 0; it switches the back button to return to the main
    /// city or world map, plays the main city music and sends the battle-result guide event.
    /// </summary>
    private bool mFromBattle;
    /// <summary>
    /// True until the first FillContent has filled the tiles, so that first pass leaves tile
    /// activation to ShowDungeon.
    /// </summary>
    private bool mFirstShow = true;

    /// <summary>
    /// Chapter on screen; it is copied into SceneMgr.CurSceneItem whenever it changes and before
    /// fighting or sweeping.
    /// </summary>
    private SceneItem CurScene;
    /// <summary>
    /// Loaded data of the chapter after CurScene, refreshed by FillArrow to count its passed
    /// dungeons.
    /// </summary>
    private SceneItem NextScene;
    /// <summary>
    /// Local player data, taken from GameMgr on open and used for progress (CurrentTurn), stamina
    /// and fellows.
    /// </summary>
    private LocalPlayerInfoData Player;
    /// <summary>
    /// Slots of the active team, overwritten each time SelectHeroCount is read.
    /// </summary>
    private TeamMember[] teamData;

    /// <summary>
    /// Root object of the page, activated in Show and deactivated in Close.
    /// </summary>
    private GameObject mRoot;

    // 副本进度信息
    private GameObject GrpEnemyInfo;
    /// <summary>
    /// Container of enemy entries; ItemBoss and ItemNormal below it are hidden templates that
    /// FillEnemyList clones.
    /// </summary>
    private GameObject mGoEnemyList;
    private GameObject mGoEnemyBoss;
    private GameObject mGoEnemyNormal;

    // 副本列表
    private GameObject GrpDugeonParent;

    // 宝箱
    private GameObject GrpTreasureChests;

    // 队伍提示
    private GameObject mTeamRedPoint;

    /// <summary>
    /// Red-point template found under GameUIRoot/PointUIPage; ShowRedPoint clones it once into the
    /// team button as mTeamRedPoint.
    /// </summary>
    private GameObject mRedPoint;

    // 副本列表端口
    private ScrollRect mDungeonScroll;

    /// <summary>
    /// Team captured on open; FillDungeon checks fellow drops against its relation ids to decide
    /// the bond marker.
    /// </summary>
    private FightTeamPrefab mTeamPrefab;
    /// <summary>
    /// Battle outcome from the open parameters; a value above 0 is reported as won in the
    /// STORY_BATTLERESULT guide event.
    /// </summary>
    private int mBattleResult;
    /// <summary>
    /// Dungeon of the battle just fought, forwarded in the battle-result guide event.
    /// </summary>
    private int mLastDungeonID;
    /// <summary>
    /// Item the player is looking for, forwarded to the sweep page together with mNeedCount so that
    /// page can track it.
    /// </summary>
    private int mFindID;
    private int mNeedCount;
    /// <summary>
    /// Team-change button; its visibility follows mbShowOpenTeamBtn only before the page is first
    /// shown.
    /// </summary>
    private GameObject mBtnTeamGo;
    private DungeonItem mCurDungeonItem;
    /// <summary>
    /// Set by a story event carrying 0; while mIsCheckAllGuide is true it makes OnStoryDoing keep
    /// fighting locked for that one event.
    /// </summary>
    private bool mIsDoGuild = false;
    /// <summary>
    /// Set in every Show and cleared by OnStoryDoing; while true, OnClickFight returns at once so a
    /// guide can run first.
    /// </summary>
    private bool mIsCheckingGuide = false;
    /// <summary>
    /// Set just before the chest guide event in Show; OnStoryDoing only unlocks fighting once this
    /// is true.
    /// </summary>
    private bool mIsCheckAllGuide = false;
    /// <summary>
    /// Whether the team button may show; it comes from the inverted "HideTeamBtn" parameter (true
    /// when absent), is forced false if the team-select page is open, and is set back to true after
    /// FillContent.
    /// </summary>
    private bool mbShowOpenTeamBtn = false;
    /// <summary>
    /// Makes the chapter, first-dungeon and battle-result guide events fire only on the first Show
    /// after each open.
    /// </summary>
    private bool mbTheFirstCall = true;
    /// <summary>
    /// False until ShowDungeon has finished scrolling and stopped the tile animators; updateDialog
    /// shows no bubble before that.
    /// </summary>
    private bool mbInitDungeonOk = false;
    /// <summary>
    /// Set at the end of FillContent so the first ready updateDialog shows a bubble at once instead
    /// of waiting for the timer.
    /// </summary>
    private bool justOpen = false;
    private bool mRefreshing = false;
    private int mShowState;
    /// <summary>
    /// Indexes into CurScene.DungeonItems (not ids) of elite boss dungeons that are reached and
    /// unlocked; ShowDialog picks a random one for its bubble.
    /// </summary>
    private List<int> mBossDungeonList = new List<int>();
    private Coroutine mFillDungeonCor;
    /// <summary>
    /// Hidden template cell that FillDropItemList clones into drop0, drop1 and so on.
    /// </summary>
    private GameObject dropItemOrg;

    /// <summary>
    /// Game weekday 1–7 with Sunday as 7 and the day rolling over at 05:00; it is -1 until
    /// InitializePage, and updateCountRefresh compares against it to spot a new day.
    /// </summary>
    private int WeekdayPos = -1;
    /// <summary>
    /// Index of the selected tile, set while filling tiles and used by FirstSetScrollPos as the
    /// scroll target.
    /// </summary>
    private int ScrollPos = 1;
    /// <summary>
    /// When true, the next FillDungeon or FillEnemyInfo recomputes the selected dungeon even if one
    /// is already set; the first use clears it and Close sets it again.
    /// </summary>
    private bool HighLightCurDun = true;
    /// <summary>
    /// Index of the chest whose reward was requested, so OnBoxRewordGet can show its content; -1
    /// means no request is pending.
    /// </summary>
    private int RequestBoxNum = -1;
    private bool mLoadingImg = false;

    /// <summary>
    /// Set once a battle is started; tile clicks are ignored while it is true, and ConnectionLost
    /// and reopening clear it.
    /// </summary>
    private bool mBClickedFight = false;
    /// <summary>
    /// Lets FirstSetScrollPos keep scrolling; a tile click clears it so the list stops moving under
    /// the player, and chapter switches and Close set it again.
    /// </summary>
    private bool mCanSetScrollPos = true;

    /// <summary>
    /// Builds the actor ids of the helpers configured for a dungeon: zero entries and null
    /// creations are skipped, and missing map data or a missing list gives an empty array. A
    /// non-null created item that is not a PlayerActor makes the cast throw. Example: an assistList
    /// of {0, 5, 7} creates two actors and returns their two IDs.
    /// </summary>
    public int[] GetAssits(int dungeonId)
    {
        MapItemData mapItem = DataMgr.Instance.GetMapItemData(dungeonId);
        if (mapItem == null)
        {
            return new int[0];
        }
        int[] inputAssits = mapItem.assistList;
        if (inputAssits == null)
        {
            return new int[0];
        }

        List<int> assistIds = new List<int>();

        for (int j = 0; j < inputAssits.Length; j++)
        {
            if (inputAssits[j] != 0)
            {
                PlayerActor assitactor = (PlayerActor)VirtualItem.Creator(inputAssits[j]);
                if (assitactor != null)
                {
                    assistIds.Add(assitactor.ID);
                }
            }
        }
        return assistIds.ToArray();
    }

    // 副本信息脚本
    public UIDungeonChoosePage()
    {
    }

    /// <summary>
    /// 创建页面
    /// </summary>
    /// <returns></returns>
    public static UIBasePage Creator()
    {
        // The page is a component on the shared UI root. It enters from the left, flies out to the
        // left, is auto-disposed unless resident, and is loaded from the named asset bundle entry
        // instead of Resources.
        UIDungeonChoosePage DungeonChoosePage = UIManager.Instance.UIRoot.AddComponent<UIDungeonChoosePage>();
        DungeonChoosePage.PageID = UIPageIDs.PAGE_ID_DUNGEON_SCENE;
        DungeonChoosePage.IsTop = true;
        DungeonChoosePage.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        DungeonChoosePage.PageAnimOutType = PageAnimType.FlyToLeft;
        DungeonChoosePage.IsShow3DBackground = false;
        DungeonChoosePage.IsLoadFromResource = false;
        DungeonChoosePage.IsAutoDispose = !DungeonChoosePage.IsResidentPage;
        DungeonChoosePage.StrAssetBundle = new[] { "ui/dungeon:DungeonChooseUIPage" };

        return DungeonChoosePage;
    }

    public override void ConnectionLost(int type)
    {
        // After a reconnect the pending-request flag and the fight click flag are cleared, so the
        // player can send the request again and click tiles.
        base.ConnectionLost(type);

        // 如果重连回来，那么重新发一次请求
        GameMgr.Instance.LocalPlayerInfo.SceneMgr.IsRequesting = false;
        mBClickedFight = false;
    }

    /// <summary>
    /// 收到打开参数
    /// </summary>
    public override void InitOpenParam()
    {
        // 解析参数
        if (OpenPara != null)
        {
            // Each open parameter is optional; a field that is absent leaves the value from the
            // previous open in place.
            if (OpenPara.HasField("sceneId"))
            {
                this.mSceneId = (int)OpenPara["sceneId"].n;
            }

            if (OpenPara.HasField("sceneType"))
            {
                this.mSceneType = (int)OpenPara["sceneType"].n;
            }

            if (OpenPara.HasField("highLightDungeonId"))
            {
                this.mHighlightDungeonID = (int)OpenPara["highLightDungeonId"].n;
            }

            if (OpenPara.HasField("fromBattle"))
            {
                // Any fromBattle value above 0 counts as coming from a battle.
                this.mFromBattle = (int)OpenPara["fromBattle"].n <= 0 ? false : true;
            }

            if (OpenPara.HasField("showState"))
            {
                // Because this check comes after sceneId and sceneType, "showState" overrides both
                // with SceneMgr's current chapter whenever one exists.
                SceneItem curSceneItem = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem;
                if (curSceneItem != null)
                {
                    this.mSceneId = curSceneItem.Id;
                    this.mSceneType = curSceneItem.Type;
                }

                mShowState = (int)OpenPara["showState"].n;
            }

            if (OpenPara.HasField("battleresult"))
            {
                mBattleResult = (int)(OpenPara.GetField("battleresult").n);
            }

            if (OpenPara.HasField("dungeonID"))
            {
                mLastDungeonID = (int)(OpenPara.GetField("dungeonID").n);
            }

            if (OpenPara.HasField("HideTeamBtn"))
            {
                // The parameter says hide, so it is inverted; without it the team button may show.
                // When OpenPara is null this line is skipped and the old value stays.
                mbShowOpenTeamBtn = !(OpenPara.GetField("HideTeamBtn").b);
            }
            else
            {
                mbShowOpenTeamBtn = true;
            }

            if (OpenPara != null && OpenPara.HasField("findItemID"))
            {
                mFindID = (int)(OpenPara.GetField("findItemID").n);
            }

            if (OpenPara != null && OpenPara.HasField("needCount"))
            {
                mNeedCount = (int)(OpenPara.GetField("needCount").n);
            }
        }
        // Clears the dungeon used by the normal-chapter bubble so the new open does not reuse one
        // from an earlier chapter.
        curdungeon = null;
        this.Player = GameMgr.Instance.LocalPlayerInfo;
        // CurScene must be resolved before FetchBossDungeon and everything after it, which read
        // its dungeons.
        this.CurScene = this.Player.SceneMgr.GetSceneItem(this.mSceneType, this.mSceneId);
        FetchBossDungeon();
        this.Player.SceneMgr.CurSceneItem = this.CurScene;

        mbTheFirstCall = true;
        // Listeners are added on every open and removed in Close, so every open needs a matching
        // Close.
        RegisteEvent();

        if (OpenPara != null && OpenPara.HasField("curDungeon"))
        {
            mCurDungeon = (int)OpenPara["curDungeon"].n;

            // A requested dungeon whose Turn is beyond the player's progress is dropped (back to
            // 0, automatic selection); otherwise it becomes the chapter's current dungeon.
            DungeonItem dungeon = CurScene.GetDungeonItem(mCurDungeon);
            if (dungeon.Turn > GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurrentTurn)
            {
                mCurDungeon = 0;
            }
            else
            {
                CurScene.CurrentDungeon = dungeon;
            }
        }

        mBClickedFight = false;
        FightTeamData teamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
        // Falls back to the first team prefab when no team is marked active.
        mTeamPrefab = teamData.CurrentActiveTeamPrefab;
        if (mTeamPrefab == null)
        {
            mTeamPrefab = teamData.FightTeamPrefabs[0];
        }

        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        mRoot = FindElementGo("DungeonChooseUIPage");

        GrpTreasureChests = FindElementGo("DungeonChooseUIPage/GrpChapterDetail/GrpBox");
        GrpEnemyInfo = FindElementGo("DungeonChooseUIPage/GrpChapterDetail/GrpEnemyInfo");
        mGoEnemyList = FindElementGo(GrpEnemyInfo, "GrpEnemy/Mask/List");
        mGoEnemyBoss = FindElementGo(mGoEnemyList, "ItemBoss");
        mGoEnemyNormal = FindElementGo(mGoEnemyList, "ItemNormal");
        UIBasePage.DisActiveGo(mGoEnemyBoss);
        UIBasePage.DisActiveGo(mGoEnemyNormal);
        // The red-point template lives outside this page, under the global GameUIRoot.
        mRedPoint = (GameObject.Find("GameUIRoot").transform.Find("PointUIPage")).gameObject;
        GrpDugeonParent = FindElementGo("DungeonChooseUIPage/GrpChapterDetail/Mask/List");

        // DayOfWeek runs 0 (Sunday) to 6 (Saturday); hours before 5 count as the previous day, and
        // 0 is mapped to 7. Example: Monday 03:00 gives 1 − 1 = 0, which becomes 7 (Sunday);
        // Sunday 03:00 gives −1, which becomes (−1 + 7) % 7 = 6 (Saturday).
        int weekday = (int)TimeSync.LocalDateTime.DayOfWeek;
        if (TimeSync.LocalDateTime.Hour < 5)
        {
            weekday -= 1;
        }
        weekday = (weekday + 7) % 7;
        if (weekday == 0)
        {
            weekday = 7;
        }
        WeekdayPos = weekday;
        Log.d("初始界面：今天是周" + WeekdayPos);

        // Buttons and the scroll rect are wired before the base class finishes, so FillContent can
        // use mDungeonScroll.
        Initialize();

        base.InitializePage();
    }

    private void RegisteEvent()
    {
        // Every handler here has a matching removal in RemoveEvent; the same method groups must be
        // used so removal finds them.
        EventMgr.Instance.AddEventListener(EventID.TEAMFIGHT_TOGGLE_CLOSE, OnTeamChoosePageCompleted);
        EventMgr.Instance.AddEventListener(EventID.UI_BOX_REWARD_GET, OnBoxRewordGet);
        EventMgr.Instance.AddEventListener(EventID.UI_FIGHT_RESULT_GET, OnBattleFresh);
        EventMgr.Instance.AddEventListener(EventID.UI_STORY_UPDATE, OnStoryDoing);
        EventMgr.Instance.AddEventListener(EventID.UI_DUNGEON_REQUEST, FreshSweepInfor);
        EventMgr.Instance.AddEventListener(EventID.UI_DUNGEON_RESPOND, OnDungeonFresh);

        EventMgr.Instance.AddEventListener(EventID.UI_BUY, OnBuySuccess);
        // 队伍页面关闭时，显示红点
        EventMgr.Instance.AddEventListener(EventID.UI_TEAM_PAGE_CLOSE, OnTeamPageCloseEvt);
    }

    public override void FillContent()
    {
        // Coming back from a battle switches the music back to the main city track.
        if (mFromBattle)
        {
            MusicMgr.Instance.PlayBGMusic("Music_Maincity");
        }

        FillTopMenu();           // 填充菜单栏
        FillArrow();             // 填充左右箭头(仅普通副本)
        FillDungeonList();       // 填充副本列表
        UIBasePage.ActiveGo(GrpEnemyInfo);           // 填充副本信息
        // A normalized vertical position of 1 is the top of the list; FirstSetScrollPos scrolls
        // down from there to the selected tile.
        this.mDungeonScroll.verticalNormalizedPosition = 1f;
        // Reset before ShowDungeon starts so no bubble shows until the tiles are activated and
        // scrolled.
        mbInitDungeonOk = false;
        StartCoroutine(ShowDungeon());
        ShowRedPoint();

        // Cleared only after the first FillDungeonList, so later fills may hide or show tiles
        // themselves.
        mFirstShow = false;

        base.FillContent();
        // Show runs explicitly after the base fill; mbShowOpenTeamBtn is restored afterwards so
        // later Shows do not keep a hide request.
        Show();
        mbShowOpenTeamBtn = true;
        FillBoxInfo();
        justOpen = true;

        //检查是否有弹界面需要打开
        StartCoroutine(OpenOtherPage());
    }


    /// <summary>
    /// Opens at most one page the finished battle asked for and resets EndBattlePopPage first so it
    /// does not open again. The favourable-review dialog is only offered when no such page was
    /// chosen.
    /// </summary>
    IEnumerator OpenOtherPage()
    {
        bool openOther = false;
        switch (GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage)
        {
            case UIPageIDs.PAGE_ID_DRAW_CARD:
                GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DRAW_CARD, null);
                openOther = true;
                break;
            case UIPageIDs.PAGE_ID_FELLOW:
                // For the fellow case, the first fellow's ID is passed as "starLevelUp" when the
                // inventory is not empty; openOther is still set when no page opens.
                GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;

                List<PlayerActor> fellows = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
                if (fellows != null && fellows.Count > 0)
                {
                    JSONObject param = new JSONObject();
                    param.AddField("starLevelUp", fellows[0].ID);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW, param);
                }
                openOther = true;
                break;
            case UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM:
                GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;

                JSONObject jsonObject = new JSONObject();
                jsonObject.AddBoolField("fromDungeonChoosePage", true);

                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, jsonObject);
                openOther = true;
                break;
        }
        // 连续打开可能会有UI404的bug
        yield return 1;
        // The global flag is cleared before the dialog, so the prompt appears once; confirming
        // (button 1) opens the URL from the LuaConstants table only when it is not empty.
        if (!openOther
            && GameMgr.Instance.mNotifyFavourableTip)
        {
            GameMgr.Instance.mNotifyFavourableTip = false;

            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FAVOURABLE_TIP"), KeywordsMgr.T("MSG_FAVOURABLE_OK"),
                KeywordsMgr.T("MSG_FAVOURABLE_CANCEL"),
                (int btn) =>
                {
                    if (btn == 1)
                    {
                        // 显示好评功能
                        string GooGleURL = string.Empty;
                        GooGleURL = (string)LuaScriptMgr.Instance.GetLuaTable("LuaConstants")["favourable_url_google"];
                        if (!string.IsNullOrEmpty(GooGleURL))
                        {
                            GameMgr.Instance.OpenSDKUrl(GooGleURL);
                        }
                    }
                });
        }
    }

    public override void Show()
    {
        // Runs the pending after-scene-change work before the page appears.
        GameMgr.Instance.DoSomethingAfterChangeScene();

        // If the team-select page is already open, the team button stays hidden.
        if (UIManager.Instance.FindPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM))
        {
            mbShowOpenTeamBtn = false;
        }
        // The team button's visibility is applied only before the page has been shown once.
        if (!mIsShowed && mBtnTeamGo != null)
        {
            mBtnTeamGo.SetActive(mbShowOpenTeamBtn);
        }

        UIBasePage.ActiveGo(mRoot);
        base.Show();
        InitEffect();
        // Locks the fight button until OnStoryDoing reports that the guide checks are done.
        mIsCheckingGuide = true;

        if (mbTheFirstCall)
        {
            // 触发章节开启事件
            JSONObject evtJson = new JSONObject();
            // First chapter guide check: tells the guide system which chapter was opened.
            evtJson.AddField("funcKey", "STORY_MAINCHAPTER");
            JSONObject evtParam = new JSONObject();
            evtParam.AddField("chapter", this.mSceneId);
            evtJson.AddField("paramStr", evtParam);
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.GUIDE_CHECK, evtJson));

            // 触发章节中第一个副本
            JSONObject dungeonJson = new JSONObject();
            dungeonJson.AddField("funcKey", "STORY_MAINCHAPTER");
            // Second check: the dungeon at the player's current turn; when the turn is outside
            // this chapter there is no such dungeon and no event is sent.
            DungeonItem dungeon = this.CurScene.GetDungeonByTurn(GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurrentTurn);
            if (dungeon != null)
            {
                JSONObject dungeonParam = new JSONObject();
                dungeonParam.AddField("chapter", this.mSceneId);
                dungeonParam.AddField("dungeon", dungeon.Id);
                dungeonJson.AddField("paramStr", dungeonParam);
                EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.GUIDE_CHECK, dungeonJson));
            }

            // 从战斗页面跳转过来，触发战斗结果
            if (mFromBattle)
            {
                JSONObject battleResultJson = new JSONObject();
                battleResultJson.AddField("funcKey", "STORY_BATTLERESULT");
                JSONObject battleResultParam = new JSONObject();
                battleResultParam.AddField("chapter", this.mSceneId);
                battleResultParam.AddField("dungeon", this.mLastDungeonID);
                battleResultParam.AddField("won", mBattleResult > 0 ? true : false);
                battleResultJson.AddField("paramStr", battleResultParam);
                EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.GUIDE_CHECK, battleResultJson));
            }
            // Cleared after the first Show so later Shows of the same open only send the chest
            // check.
            mbTheFirstCall = false;
        }


        // 触发宝箱开启
        JSONObject stroyboxJson = new JSONObject();
        // The chest guide check is sent on every Show; star count is added only when SceneMgr has
        // a current chapter.
        stroyboxJson.AddField("funcKey", "STORY_BOX");
        JSONObject stroyboxParam = new JSONObject();
        stroyboxParam.AddField("chapter", this.mSceneId);
        SceneItem currScene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem;
        if (currScene != null)
        {
            stroyboxParam.AddField("star", currScene.Star);
        }
        stroyboxJson.AddField("paramStr", stroyboxParam);
        // Set before the chest check is sent, so OnStoryDoing may now unlock fighting.
        mIsCheckAllGuide = true;
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.GUIDE_CHECK, stroyboxJson));
    }

    public override void Dispose()
    {
        // A second Dispose returns early. Listeners are removed in Close, not here.
        if (IsDisposed)
        {
            return;
        }

        this.mRedPoint = null;

        this.mTeamRedPoint = null;

        this.CurScene = null;
        this.Player = null;
        this.teamData = null;

        this.mRoot = null;
        this.GrpEnemyInfo = null;
        this.mGoEnemyList = null;
        this.mGoEnemyBoss = null;
        this.mGoEnemyNormal = null;
        this.GrpDugeonParent = null;
        this.GrpTreasureChests = null;
        this.mTeamRedPoint = null;
        this.mRedPoint = null;
        this.mDungeonScroll = null;
        this.mTeamPrefab = null;
        this.mBtnTeamGo = null;
        this.mCurDungeonItem = null;

        base.Dispose();
    }

    private void RemoveEvent()
    {
        // Mirrors RegisteEvent one to one; leaving out an entry would keep a handler on this page
        // after it closes.
        EventMgr.Instance.RemoveEventListener(EventID.TEAMFIGHT_TOGGLE_CLOSE, OnTeamChoosePageCompleted);
        EventMgr.Instance.RemoveEventListener(EventID.UI_DUNGEON_REQUEST, FreshSweepInfor);
        EventMgr.Instance.RemoveEventListener(EventID.UI_STORY_UPDATE, OnStoryDoing);
        EventMgr.Instance.RemoveEventListener(EventID.UI_FIGHT_RESULT_GET, OnBattleFresh);
        EventMgr.Instance.RemoveEventListener(EventID.UI_BOX_REWARD_GET, OnBoxRewordGet);
        EventMgr.Instance.RemoveEventListener(EventID.UI_DUNGEON_RESPOND, OnDungeonFresh);

        EventMgr.Instance.RemoveEventListener(EventID.UI_BUY, OnBuySuccess);
        EventMgr.Instance.RemoveEventListener(EventID.UI_TEAM_PAGE_CLOSE, OnTeamPageCloseEvt);
    }


    /// <summary>
    /// 初始化
    /// </summary>
    private void Initialize()
    {
        // Wires every static button once. The three common chests share one handler that reads the
        // chest index from the button name.
        Button button = null;

        // 顶部菜单
        button = this.FindElement<Button>(this.TopMenu, "BtnBack");
        AddButtonEventListener(button, OnClickBack);

        // 宝箱
        GameObject ComGrp = FindElementGo(GrpTreasureChests, "GrpCommon");
        int i;
        // Buttons must keep the names BtnBox0 to BtnBox2, because OnClickCommonBox parses the
        // character after "BtnBox" as the chest index.
        for (i = 0; i < 3; i++)
        {
            button = this.FindElement<Button>(ComGrp, "BtnBox" + i);
            AddButtonEventListener(button, OnClickCommonBox);
        }

        GameObject ElGrp = FindElementGo(GrpTreasureChests, "GrpElite");
        button = this.FindElement<Button>(ElGrp, "BtnBox");
        AddButtonEventListener(button, OnClickEliteBox);

        this.mDungeonScroll = this.FindElement<ScrollRect>("DungeonChooseUIPage/GrpChapterDetail/Mask");

        button = this.FindElement<Button>(GrpEnemyInfo, "GrpSweep/BtnSweep/BtnSweepYes");
        AddButtonEventListener(button, OnClickSweep);

        button = this.FindElement<Button>(GrpEnemyInfo, "GrpSweep/BtnSweepFive/BtnSweepFiveYes");
        AddButtonEventListener(button, OnClickSweepTen);

        button = this.FindElement<Button>(GrpEnemyInfo, "BtnBattleBegainAnime/BtnBattleBegain");
        AddButtonEventListener(button, OnClickFight);

        button = this.FindElement<Button>(GrpEnemyInfo, "GrpLeftTimes/BuyCnt");
        AddButtonEventListener(button, OnClickBuyCnt);
        button = this.FindElement<Button>(GrpEnemyInfo, "BtnTeam");
        // The team button is kept only when it exists; its listener call is made either way.
        if (button != null)
        {
            mBtnTeamGo = button.gameObject;
        }
        AddButtonEventListener(button, OnClickOpenTeamChange);

        button = this.FindElement<Button>("DungeonChooseUIPage/GrpChapterDetail/BtnLast");
        AddButtonEventListener(button, OnClickLastChapter);

        button = this.FindElement<Button>("DungeonChooseUIPage/GrpChapterDetail/BtnNext");
        AddButtonEventListener(button, OnClickNextChapter);

        // The rotation button and the plain next arrow both go to the next chapter; FillArrow
        // decides which one is visible.
        button = this.FindElement<Button>("DungeonChooseUIPage/GrpChapterDetail/BtnNextRotation");
        AddButtonEventListener(button, OnClickNextChapter);
    }


    /// <summary>
    /// 副本信息弹出按钮特效
    /// </summary>
    private void InitEffect()
    {
        // Adds the glow to the fight button and to box image 1 of each of the four chests; it runs
        // on every Show.
        GameObject FightBtn = FindElementGo(GrpEnemyInfo, "BtnBattleBegainAnime/BtnBattleBegain");
        EffectUtility.Instance.ShowEffectNewSync(FightBtn, EffectCfg, "fx_kaizhansaoguang_prefab", SortingOrder, true);

        GameObject boxImage = null;
        for (int i = 0; i < 3; i++)
        {
            boxImage = FindElementGo(GrpTreasureChests, string.Format("GrpCommon/BtnBox{0}/ImgBox1", i));
            EffectUtility.Instance.ShowEffectNewSync(boxImage, EffectCfg, "fx_baoxiangglow_prefab", SortingOrder, true);
        }

        boxImage = FindElementGo(GrpTreasureChests, "GrpElite/BtnBox/ImgBox1");
        EffectUtility.Instance.ShowEffectNewSync(boxImage, EffectCfg, "fx_baoxiangglow_prefab", SortingOrder, true);
    }


    /// <summary>
    /// 填充顶端菜单栏
    /// </summary>
    private void FillTopMenu()
    {
        FillMenu(this.TopMenu);
        Text txt = this.FindElement<Text>(this.TopMenu, "ImgFlag/Title");
        if (txt != null)
        {
            // The title shows the chapter number from the last two digits of the id; for example,
            // id 10003 gives chapter 3.
            int indexSub = CurScene.Id % 100;
            UIBasePage.FillText(txt, string.Format(KeywordsMgr.T("MSG_DUNGEONCHOOSE_CHAPTER"), indexSub));
        }
    }

    //===============================副本列表相关===================================
    IEnumerator DelayFillDungeonList(float delay)
    {
        // Waits the given seconds, then rebuilds the tiles and shows the detail panel.
        yield return new WaitForSeconds(delay);
        FillDungeonList();
        UIBasePage.ActiveGo(GrpEnemyInfo);
    }


    private void FillDungeonList(bool isShowBottomAnim = true)
    {
        // The "Item" child is the template; its siblings dungeon0, dungeon1 and so on are reused
        // or cloned from it.
        GameObject DungeonItemObject = FindElementGo("DungeonChooseUIPage/GrpChapterDetail/Mask/List/Item");
        if (DungeonItemObject == null)
        {
            return;
        }
        UIBasePage.HideChild(DungeonItemObject.transform.parent);
        DungeonItem[] DungeonItems = CurScene.DungeonItems;
        // The child count includes the template, so Num is the larger of the sibling count and the
        // dungeon count. Example: 12 children and 8 dungeons loop 12 times; i = 8 to 11 only
        // deactivate leftovers.
        int ActionNum = DungeonItemObject.transform.parent.childCount;
        int Num = ActionNum <= DungeonItems.Length ? DungeonItems.Length : ActionNum;
        for (int i = 0; i < Num; i++)
        {
            GameObject GrpDungeon = FindElementGo(DungeonItemObject.transform.parent.gameObject, "dungeon" + i);

            if (i >= DungeonItems.Length)
            {
                //有多的,不要了
                UIBasePage.DisActiveGo(GrpDungeon);
                continue;
            }
            // A missing tile is cloned from the template with the same parent and scale, then
            // named so later passes find it.
            if (GrpDungeon == null)
            {
                GrpDungeon = (GameObject)GameObject.Instantiate(DungeonItemObject);
                GrpDungeon.name = "dungeon" + i;
                GrpDungeon.transform.SetParent(DungeonItemObject.transform.parent);
                GrpDungeon.transform.localScale = DungeonItemObject.transform.localScale;
            }

            Button btn = GrpDungeon.GetComponent<Button>();
            if (btn != null)
            {
                btn.onClick.RemoveAllListeners();
            }
            // Each pass clears the old click listeners and binds the current dungeon id, so a
            // reused tile never fires for the previous chapter's dungeon.
            int idTemp = DungeonItems[i].Id;
            UIBasePage.RemoveAllButtonListeners(btn);
            AddButtonEventListener(btn, OnClickButtonDungeon, idTemp);
            if (!mFirstShow)            // 在界面打开第一次显示的时候不要重新设置激活状态
            {
                // A selection refresh (false) keeps tiles visible; a full fill (true) hides them
                // so ShowDungeon can switch them back on.
                if (!isShowBottomAnim)
                {
                    UIBasePage.ActiveGo(GrpDungeon);
                }
                else
                {
                    UIBasePage.DisActiveGo(GrpDungeon);
                }
            }

            FillDungeon(GrpDungeon, DungeonItems[i], i);
        }
    }

    private void SetDungeonBG(GameObject itemGo, int index)
    {
        // Shows exactly one of ImgBG0–ImgBG4 and hides the rest. FillDungeon uses 0, 1 and 2 for
        // normal, elite-monster and boss dungeons in normal chapters, and 3 and 4 for regular and
        // boss dungeons in elite chapters.
        for (int i = 0; i < 5; i++)
        {
            GameObject BG = FindElementGo(itemGo, "GrpAnime/ImgBG" + i);
            if (i == index)
            {
                UIBasePage.ActiveGo(BG);
            }
            else
            {
                UIBasePage.DisActiveGo(BG);
            }
        }
    }

    /// <summary>
    /// 填充副本
    /// </summary>
    /// <param name="itemGo"></param>
    /// <param name="dungeon"></param>
    /// <param name="index"></param>
    private void FillDungeon(GameObject itemGo, DungeonItem dungeon, int index)
    {
        // Fills one tile: name, a highlighted drop with a marker, background, selection state,
        // lock state, stars and icon. For the selected dungeon it also fills the detail panel.
        GameObject grpAnime = FindElementGo(itemGo, "GrpAnime");

        // 填充副本名称
        Text txt = this.FindElement<Text>(grpAnime, "LblName");
        UIBasePage.FillText(txt, dungeon.Name);

        // 填充副本难易程度
        GameObject GrpRelation = FindElementGo(grpAnime, "GrpRelation");

        ItemData[] drop;
        bool showFirstDrop = false;
        int showType = 0; // 0,表示什么都不显示 1 道具为装备 2 道具为伙伴 3 道具为伙伴并给出首次图

        // An unpassed dungeon with a non-empty first-drop list shows that list; otherwise it shows
        // the normal drop list. FillDropItemList, OnCilckShowItemInfo and RequestSweep repeat this
        // rule, so the indexes match.
        if (dungeon.HasPassed == 0 && dungeon.FirstDropList != null && dungeon.FirstDropList.Length > 0)
        {
            drop = dungeon.FirstDropList;
            showFirstDrop = true;
        }
        else
        {
            drop = dungeon.DropList;
        }

        PlayerActor[] froms = null;
        FightTeamData teamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
        // The exclusive-equipment check uses the current active team (or the first prefab), while
        // the bond check below uses mTeamPrefab captured on open.
        FightTeamPrefab ActiveTeam = teamData.CurrentActiveTeamPrefab;
        if (ActiveTeam == null)
        {
            ActiveTeam = teamData.FightTeamPrefabs[0];
        }
        if (ActiveTeam != null)
        {
            froms = ActiveTeam.Actors;
        }

        // exId ends as the last fellow item in the list, or else the first equipment item, or 0.
        // showType becomes 3 whenever the first-drop list is used, otherwise 2 beats 1. Example:
        // [equip A, fellow 10045] ends with exId 10045.
        int exId = 0;
        if (drop != null)
        {
            for (int j = 0; j < drop.Length; j++)
            {
                ItemData key = drop[j];
                int dId = key.ID;

                if (showFirstDrop)
                {
                    showType = 3;
                }

                if (key.Type == (int)EItemType.FELLOW)
                {
                    exId = key.ID;
                    // The fellow id is the item ID minus 10000; for example, 10045 gives 45. The
                    // bond marker (2) needs that fellow in the team's relations and not yet owned.
                    dId = key.ID - 10000;
                    if (this.mTeamPrefab != null && this.mTeamPrefab.IsContainsRelationID(dId))
                    {
                        if (Player.FellowInventory.GetFellow(dId) == null)
                        {
                            if (showType < 2)
                            {
                                showType = 2;
                            }
                        }
                    }  //if
                }
                else if (key.Type == (int)EItemType.EQUIP)
                {
                    // An equipment item only takes the spot when no earlier item did; the combine
                    // table is then read for whatever exId holds.
                    if (exId == 0)
                    {
                        exId = key.ID;
                    }
                    EquipCombineNewTable table = DataTableMgr.Instance.GetEquipCombineNewTable(exId);
                    if (table != null)
                    {
                        EquipItemNew equip = new EquipItemNew(table.CombineTargetID, 1);
                        for (int k = 0; froms != null && k < froms.Length; k++)
                        {
                            // Mark 1 applies when the combined equipment is exclusive to a fellow
                            // in the active team and no higher mark was set.
                            if (equip.ExclusiveFellowID == froms[k].ID && showType == 0)
                            {
                                showType = 1;
                            }
                        }
                    }  //if
                }  //if	
            }  //for
        }  //if

        // The relation icon shows only when some fellow or equipment drop was found; its small tip
        // image follows showType (hidden, exclusive, bond or first-drop mark).
        if (exId != 0)
        {
            UIBasePage.ActiveGo(GrpRelation);
            VirtualItem item = VirtualItem.Creator(exId);
            Image iconimg = this.FindElement<Image>(GrpRelation, "ImgIcon");
            UIUtility.FillIcon(item, iconimg);
            Image frameimg = this.FindElement<Image>(GrpRelation, "ImgFrame");
            UIUtility.FillFrame(item, frameimg);
            Image tip = this.FindElement<Image>(GrpRelation, "Image");
            if (tip != null)
            {
                if (showType == 0)
                {
                    UIBasePage.DisActiveGo(tip.gameObject);
                }
                else
                {
                    UIBasePage.ActiveGo(tip.gameObject);
                    if (showType == 1)
                    {
                        MLManager.SetImage(tip, "mark_text_zhuanshu");
                    }
                    else if (showType == 2)
                    {
                        MLManager.SetImage(tip, "mark_text_jiban");
                    }
                    else
                    {
                        MLManager.SetImage(tip, "mark_text_shoudiao");
                    }
                }
            }
        }
        else
        {
            UIBasePage.DisActiveGo(GrpRelation);
        }


        // Normal chapters (type 1) have three background styles; any other chapter type uses the
        // two styles at indexes 3 and 4.
        if (CurScene.Type == 1) //普通怪挂
        {
            if (dungeon.DungeonType == EnumInfo.DungeonMonsterType.Boss)
            {
                SetDungeonBG(itemGo, 2);
            }
            else if (dungeon.DungeonType == EnumInfo.DungeonMonsterType.Elite)
            {
                SetDungeonBG(itemGo, 1);
            }
            else
            {
                SetDungeonBG(itemGo, 0);
            }
        }
        else
        {
            if (dungeon.DungeonType == EnumInfo.DungeonMonsterType.Boss)
            {
                SetDungeonBG(itemGo, 4);
            }
            else
            {
                SetDungeonBG(itemGo, 3);
            }
        }

        // 图标
        Image ImgHead = null;

        // 如果当前没有选中的副本，那么得到从来判定应该选中哪个副本
        if (CurScene.CurrentDungeon == null || HighLightCurDun)
        {
            HighLightCurDun = false;

            if (this.mCurDungeon == 0)
            {
                if (Player.SceneMgr.CurrentTurn >= CurScene.DungeonItems[0].Turn && Player.SceneMgr.CurrentTurn <= (CurScene.DungeonItems[CurScene.DungeonItems.Length - 1].Turn))
                {
                    CurScene.CurrentDungeon = CurScene.GetDungeonByTurn(Player.SceneMgr.CurrentTurn);
                }
                else
                {
                    //如果当前回合已经完成所有副本，则定位在可扫荡的副本上.
                    int dungeonIndex = 0;
                    for (int i = 0; i < CurScene.DungeonItems.Length; i++)
                    {
                        dungeonIndex = i;
                        DungeonItem item = CurScene.DungeonItems[i];
                        if (item.Star < 3)
                        {
                            break;
                        }
                    }
                    CurScene.CurrentDungeon = CurScene.DungeonItems[dungeonIndex];
                }
            }
            else
            {
                CurScene.CurrentDungeon = CurScene.GetDungeonItem(this.mCurDungeon);
            }
        }

        // 如果当前有选中副本
        if (CurScene.CurrentDungeon != null)
        {
            // 如果当前迭代的这个块就是选中的副本，那么设置下其信息区以及滚动列表的位置
            if (CurScene.CurrentDungeon.Id == dungeon.Id)
            {
                FillEnemyInfo();
                ScrollPos = index;
                // 不派发Start消息
                OnDungeonSelect(itemGo, dungeon, true);
            }
            else
            {
                OnDungeonSelect(itemGo, dungeon, false);
            }
        }

        GameObject GrpLock = FindElementGo(itemGo, "GrpAnime/GrpLock");
        GameObject GrpUnlock = FindElementGo(itemGo, "GrpAnime/GrpUnlock");
        // A dungeon is open when progress is past its turn, or at its turn in a normal chapter, or
        // at its turn in an elite chapter whose UnLocked check passes.
        if (Player.SceneMgr.CurrentTurn > dungeon.Turn
            || (Player.SceneMgr.CurrentTurn == dungeon.Turn && (CurScene.Type == 1 || (dungeon.UnLocked() && CurScene.Type == 2))))
        {
            // 当前进度已经大于副本进度,显示解锁图标
            UIBasePage.ActiveGo(GrpUnlock);
            UIBasePage.DisActiveGo(GrpLock);

            // 填充副本星数
            GameObject GrpStar = FindElementGo(GrpUnlock, "GrpStar");
            // The tile has 18 star slots; the first dungeon.Star of them are shown.
            for (int i = 0; i < 18; i++)
            {
                GameObject StarBG = FindElementGo(GrpStar, "StarBG" + i.ToString());

                if (dungeon.Star > i)
                {
                    // 当前星数量大于当前StarBG的序号
                    UIBasePage.ActiveGo(StarBG);
                }
                else
                {
                    UIBasePage.DisActiveGo(StarBG);
                }
            }

            // 填充选中框及图标
            ImgHead = this.FindElement<Image>(GrpUnlock, "ImgHead");
            if (dungeon.MonsterList != null && dungeon.MonsterList.Count > 0)
            {
                // The tile icon uses the show id that GetShowShowMonster returns for the last
                // monster in the dungeon's list.
                int mondstID = dungeon.MonsterList[dungeon.MonsterList.Count - 1];
                int showID = dungeon.GetShowShowMonster(mondstID);
                UIUtility.FillDungeonIcon(showID, ImgHead);
            }
            itemGo.GetComponent<Button>().enabled = true;
        }
        else
        {
            // Locked tiles show the unlock description and cannot be clicked, with the exceptions
            // below.
            UIBasePage.DisActiveGo(GrpUnlock);
            UIBasePage.ActiveGo(GrpLock);
            itemGo.GetComponent<Button>().enabled = false;
            Text LblCondition = this.FindElement<Text>(GrpLock, "LblCondition");
            GameObject mark = FindElementGo(GrpLock, "ImgMark0");
            UIBasePage.FillText(LblCondition, dungeon.UnlockDescription);
            // 判定是否为下一副本，如果玩家已经进入副本战斗回合，再显示另一结果
            if (Player.SceneMgr.CurrentTurn == dungeon.Turn)
            {
                itemGo.GetComponent<Button>().enabled = true;

                DungeonItem mPreDungeon = dungeon.GetPreDungeon();
                if (mPreDungeon != null)
                {
                    UIBasePage.FillText(LblCondition, string.Format(KeywordsMgr.T("MSG_DUNGEONCHOOSE_UNLOCK_CONDITION"), mPreDungeon.Name));
                }
            }
            else if (Player.SceneMgr.CurrentTurn + 1 == dungeon.Turn)
            {
                itemGo.GetComponent<Button>().enabled = false;
                DungeonItem mPreDungeon = dungeon.GetPreDungeon();
                if (mPreDungeon != null)
                {
                    UIBasePage.FillText(LblCondition, string.Format(KeywordsMgr.T("MSG_DUNGEONCHOOSE_UNLOCK_CONDITION"), mPreDungeon.Name));
                }
            }
        }
    }

    /// <summary>
    /// 副本选中
    /// </summary>
    /// <param name="itemGo"></param>
    /// <param name="dungeon"></param>
    /// <param name="IsSelect"></param>
    private void OnDungeonSelect(GameObject itemGo, DungeonItem dungeon, bool IsSelect = false)
    {
        // Switches the tile's visible background between normal and "_Select" art in
        // res/atlas_dungeonchoose. It picks the same ImgBG index as SetDungeonBG, so the image
        // changed is the one shown.
        if (itemGo == null || dungeon == null)
        {
            return;
        }

        Image img = null;
        string imgName = string.Empty;
        if (CurScene.Type == 1)
        {
            if (dungeon.DungeonType == EnumInfo.DungeonMonsterType.Boss)
            {
                img = this.FindElement<Image>(itemGo, "GrpAnime/ImgBG2");
                imgName = "Dungeon_normalboss";
            }
            else if (dungeon.DungeonType == EnumInfo.DungeonMonsterType.Elite)
            {
                img = this.FindElement<Image>(itemGo, "GrpAnime/ImgBG1");
                imgName = "Dungeon_normalsmall";
            }
            else
            {
                img = this.FindElement<Image>(itemGo, "GrpAnime/ImgBG0");
                imgName = "Dungeon_normal";
            }
        }
        else
        {
            if (dungeon.DungeonType == EnumInfo.DungeonMonsterType.Boss)
            {
                img = this.FindElement<Image>(itemGo, "GrpAnime/ImgBG4");
                imgName = "Dungeon_eliteboss";
            }
            else
            {
                img = this.FindElement<Image>(itemGo, "GrpAnime/ImgBG3");
                imgName = "Dungeon_elite";
            }
        }

        if (img == null)
        {
            return;
        }
        if (IsSelect)
        {
            UIBasePage.FillImage(img, "res/atlas_dungeonchoose", imgName + "_Select");
        }
        else
        {
            UIBasePage.FillImage(img, "res/atlas_dungeonchoose", imgName);
        }
    }



    private IEnumerator ShowDungeon()
    {
        // Turns on one tile per dungeon, scrolls to the selection, waits 0.2 s, stops the tile
        // animators and only then lets bubbles appear.
        GameObject Grid = FindElementGo("DungeonChooseUIPage/GrpChapterDetail/Mask/List");
        if (Grid == null)
        {
            yield break;
        }
        GameObject item = null;
        for (int i = 0; i < CurScene.DungeonItems.Length; i++)
        {
            item = FindElementGo(Grid, "dungeon" + i);
            UIBasePage.ActiveGo(item);
        }

        // 刷新ScrollView
        yield return StartCoroutine(FirstSetScrollPos());

        yield return new WaitForSeconds(0.2f);
        HideAnim();
        mbInitDungeonOk = true;
    }

    private void HideAnim()
    {
        // Turns off each tile's GrpListAnime Animator so it no longer drives the tile after the
        // entry.
        GameObject Grid = FindElementGo("DungeonChooseUIPage/GrpChapterDetail/Mask/List");
        Animator anim = null;
        for (int i = 0; i < CurScene.DungeonItems.Length; i++)
        {
            GameObject item = FindElementGo(Grid, "dungeon" + i);
            anim = this.FindElement<Animator>(item, "GrpListAnime");
            if (anim != null)
            {
                anim.enabled = false;
            }
        }
    }
    private IEnumerator FirstSetScrollPos()
    {
        if (GrpDugeonParent != null && this.mDungeonScroll != null)
        {
            // Moves the list content down by the viewport height before scrolling starts.
            RectTransform rect = GrpDugeonParent.GetComponent<RectTransform>();
            rect.localPosition = new Vector2(rect.localPosition.x,
                                            -(this.mDungeonScroll.GetComponent<RectTransform>().rect.height));
        }
        // Target = 1 − ScrollPos/(count − 1), and each frame moves down by ScrollPos/100. Example:
        // 8 dungeons with ScrollPos 3 give a target of about 0.571 and a step of 0.03, about 15
        // frames from the top. ScrollPos 0 gives target 1, so nothing moves; one dungeon gives a
        // NaN target, and the loop does not run.
        float tagetpos = 1 - (float)ScrollPos / (float)(CurScene.DungeonItems.Length - 1);
        // A tile click clears mCanSetScrollPos and stops this loop on the next frame.
        while ((this.mDungeonScroll.verticalNormalizedPosition > tagetpos) && mCanSetScrollPos)
        {
            this.mDungeonScroll.verticalNormalizedPosition = this.mDungeonScroll.verticalNormalizedPosition - ScrollPos / 100.0f;
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Sets the previous and next chapter controls. The left arrow hides on the first chapter id of
    /// each type. When the last dungeon is passed and the next chapter may be entered, the rotation
    /// button shows while the next chapter has fewer passed dungeons than the threshold (10 normal,
    /// 5 elite). At exactly the threshold the plain arrow shows, and otherwise both hide.
    /// </summary>
    private void FillArrow()
    {
        GameObject LeftArrow = FindElementGo("DungeonChooseUIPage/GrpChapterDetail/BtnLast");
        GameObject RightArrow = FindElementGo("DungeonChooseUIPage/GrpChapterDetail/BtnNext");
        GameObject NextChapter = FindElementGo("DungeonChooseUIPage/GrpChapterDetail/BtnNextRotation");

        // 如果当前是普通副本
        if (CurScene.Type == 1)
        {
            // 如果当前是普通副本第一章，那么就隐藏左侧箭头
            if (CurScene.Id == 10001)
            {
                UIBasePage.DisActiveGo(LeftArrow);
            }
            else
            {
                UIBasePage.ActiveGo(LeftArrow);
            }

            // 统计下一章已通关的副本数
            NextScene = this.Player.SceneMgr.GetSceneItem(this.mSceneType, this.mSceneId + 1);
            UnLockItem unlockItem = UnLockData.Instance.GetUnLockItemBySceneID(CurScene.Id + 1);
            int HasPassNextSceneNum = 0;
            // Passed dungeons are counted only when the next chapter's data is loaded and its
            // unlock condition is met; otherwise the count stays 0 and the rotation button is
            // chosen.
            if (unlockItem != null && NextScene != null && unlockItem.CheckEnterCondition())
            {
                for (int i = 0; i < NextScene.DungeonItems.Length; i++)
                {
                    if (NextScene.DungeonItems[i].HasPassed == 1)
                    {
                        HasPassNextSceneNum++;
                    }
                }
            }
            // 如果当前副本最后一关已经通关，那么右侧箭头可用
            if (CurScene.DungeonItems[CurScene.DungeonItems.Length - 1].HasPassed >= 1 && HasPassNextSceneNum < 10 && unlockItem != null && unlockItem.CheckEnterCondition())
            {
                // 如果下一章的进度数据还没有，则请求开启
                SceneItem sceneItem = this.Player.SceneMgr.GetSceneItem(CurScene.Type, CurScene.Id + 1);
                // If the next chapter has no progress data yet, the server is asked to open it, so
                // the arrow leads somewhere.
                if (sceneItem == null)
                {
                    GameMgr.Instance.LocalPlayerInfo.SceneMgr.RequestOpenNewScene(CurScene.Type, CurScene.Id + 1);
                }

                UIBasePage.ActiveGo(NextChapter);
                UIBasePage.DisActiveGo(RightArrow);
            }
            else if (CurScene.DungeonItems[CurScene.DungeonItems.Length - 1].HasPassed >= 1 && HasPassNextSceneNum == 10 && unlockItem != null && unlockItem.CheckEnterCondition())
            {
                // 如果下一章的进度数据还没有，则请求开启
                SceneItem sceneItem = this.Player.SceneMgr.GetSceneItem(CurScene.Type, CurScene.Id + 1);
                if (sceneItem == null)
                {
                    GameMgr.Instance.LocalPlayerInfo.SceneMgr.RequestOpenNewScene(CurScene.Type, CurScene.Id + 1);
                }

                UIBasePage.DisActiveGo(NextChapter);
                UIBasePage.ActiveGo(RightArrow);
            }
            else
            {
                UIBasePage.DisActiveGo(NextChapter);
                UIBasePage.DisActiveGo(RightArrow);
            }

        }
        else
        {
            // 如果当前是精英副本第一章，那么就隐藏左侧箭头
            if (CurScene.Id == 20001)
            {
                UIBasePage.DisActiveGo(LeftArrow);
            }
            else
            {
                UIBasePage.ActiveGo(LeftArrow);
            }

            // 统计下一章已通关的副本数
            NextScene = this.Player.SceneMgr.GetSceneItem(this.mSceneType, this.mSceneId + 1);
            UnLockItem unlockItem = UnLockData.Instance.GetUnLockItemBySceneID(CurScene.Id + 1);
            int HasPassNextSceneNum = 0;

            if (unlockItem != null && NextScene != null && unlockItem.CheckEnterCondition())
            {
                for (int i = 0; i < NextScene.DungeonItems.Length; i++)
                {
                    if (NextScene.DungeonItems[i].HasPassed == 1)
                    {
                        HasPassNextSceneNum++;
                    }
                }
            }
            // 如果当前副本最后一关已经通关，那么右侧箭头可用
            if (CurScene.DungeonItems[CurScene.DungeonItems.Length - 1].HasPassed >= 1 && HasPassNextSceneNum < 5 && unlockItem != null && unlockItem.CheckEnterCondition())
            {
                // 如果下一章的进度数据还没有，则请求开启
                SceneItem sceneItem = this.Player.SceneMgr.GetSceneItem(CurScene.Type, CurScene.Id + 1);
                if (sceneItem == null)
                {
                    GameMgr.Instance.LocalPlayerInfo.SceneMgr.RequestOpenNewScene(CurScene.Type, CurScene.Id + 1);
                }

                UIBasePage.ActiveGo(NextChapter);
                UIBasePage.DisActiveGo(RightArrow);
            }
            else if (CurScene.DungeonItems[CurScene.DungeonItems.Length - 1].HasPassed >= 1 && HasPassNextSceneNum == 5 && unlockItem != null && unlockItem.CheckEnterCondition())
            {
                // 如果下一章的进度数据还没有，则请求开启
                SceneItem sceneItem = this.Player.SceneMgr.GetSceneItem(CurScene.Type, CurScene.Id + 1);
                if (sceneItem == null)
                {
                    GameMgr.Instance.LocalPlayerInfo.SceneMgr.RequestOpenNewScene(CurScene.Type, CurScene.Id + 1);
                }

                UIBasePage.DisActiveGo(NextChapter);
                UIBasePage.ActiveGo(RightArrow);
            }
            else
            {
                UIBasePage.DisActiveGo(NextChapter);
                UIBasePage.DisActiveGo(RightArrow);
            }
        }
    }
    //===============================副本列表相关===================================

    //================================进度信息相关=================================

    private void FillEnemyInfo()
    {

        // Uses the same selection rule as FillDungeon, so the panel can be filled even when no
        // tile has set a dungeon.
        if (CurScene.CurrentDungeon == null || HighLightCurDun)
        {
            HighLightCurDun = false;

            if (this.mCurDungeon == 0)
            {
                if (Player.SceneMgr.CurrentTurn >= CurScene.DungeonItems[0].Turn && Player.SceneMgr.CurrentTurn <= (CurScene.DungeonItems[CurScene.DungeonItems.Length - 1].Turn))
                {
                    CurScene.CurrentDungeon = CurScene.GetDungeonByTurn(Player.SceneMgr.CurrentTurn);
                }
                else
                {
                    int index = 0;
                    for (int i = 0; i < CurScene.DungeonItems.Length; i++)
                    {
                        index = i;
                        DungeonItem item = CurScene.DungeonItems[i];
                        if (item.Star < 3)
                        {
                            break;
                        }
                    }
                    CurScene.CurrentDungeon = CurScene.DungeonItems[index];
                }
            }
            else
            {
                CurScene.CurrentDungeon = CurScene.GetDungeonItem(this.mCurDungeon);
            }
        }

        DungeonItem dungeon = CurScene.CurrentDungeon;

        // The chapter artwork loads asynchronously; OnTextureLoad fits it once it arrives.
        FillDungeonTitleImg();

        Text txt = this.FindElement<Text>(GrpEnemyInfo, "BtnBattleBegainAnime/BtnBattleBegain/LblCurrencyNum");
        // The stamina cost turns red when the player has less stamina than the dungeon needs.
        if (Player.CurrentStamina < dungeon.Stamina)
        {
            UIBasePage.FillText(txt, string.Format("<color={0}>{1}</color>", "#f43e35", dungeon.Stamina));
        }
        else
        {
            UIBasePage.FillText(txt, dungeon.Stamina);
        }

        GameObject desObj = FindElementGo(GrpEnemyInfo, "LblDescribe");
        GameObject normalDesObj = FindElementGo(GrpEnemyInfo, "LblDescribeNormal");

        UIBasePage.ActiveGo(desObj);
        UIBasePage.DisActiveGo(normalDesObj);
        txt = this.FindElement<Text>(GrpEnemyInfo, "LblDescribe");
        UIBasePage.FillText(txt, dungeon.Describe);
        txt = this.FindElement<Text>(GrpEnemyInfo, "ImgBar/LblName");
        UIBasePage.FillText(txt, dungeon.Name);

        GameObject star;
        for (int i = 0; i < 3; i++)
        {
            star = FindElementGo(GrpEnemyInfo, "ImgBar/GrpStar/StarBG" + i);
            if (dungeon.Star > i)
            {
                UIBasePage.ActiveGo(star);
            }
            else
            {
                UIBasePage.DisActiveGo(star);
            }
        }


        GameObject grpLeftTimes = FindElementGo(GrpEnemyInfo, "GrpLeftTimes");
        GameObject EnterCopy = FindElementGo(GrpEnemyInfo, "BtnBattleBegainAnime");
        GameObject buyCnt = FindElementGo(grpLeftTimes, "BuyCnt");
        Text SweepText = this.FindElement<Text>(GrpEnemyInfo, "GrpSweep/BtnSweepFive/BtnSweepFiveYes/Text");
        // Elite chapters show attempts left as (RushMax − Rushed)/RushMax. At 0 left the buy
        // button replaces the fight button, and the multi-sweep label shows the remaining count.
        // Normal chapters label it 10.
        if (CurScene.Type == 2)
        {
            //精英副本
            UIBasePage.ActiveGo(grpLeftTimes);
            txt = this.FindElement<Text>(grpLeftTimes, "NubLeftTimes");
            UIBasePage.FillText(txt, string.Format("{0}/{1}", dungeon.RushMax - dungeon.Rushed, dungeon.RushMax));

            UIBasePage.FillText(SweepText, string.Format(KeywordsMgr.T("MSG_SWEEP_NUMBER"), dungeon.RushMax - dungeon.Rushed));
            if (dungeon.RushMax - dungeon.Rushed <= 0)
            {
                UIBasePage.ActiveGo(buyCnt);
                UIBasePage.DisActiveGo(EnterCopy);
            }
            else
            {
                UIBasePage.DisActiveGo(buyCnt);
                UIBasePage.ActiveGo(EnterCopy);
            }
        }
        else
        {
            UIBasePage.DisActiveGo(grpLeftTimes);
            UIBasePage.ActiveGo(EnterCopy);
            UIBasePage.FillText(SweepText, string.Format(KeywordsMgr.T("MSG_SWEEP_NUMBER"), 10));
        }

        GameObject SweepYes = FindElementGo(GrpEnemyInfo, "GrpSweep/BtnSweep/BtnSweepYes");
        GameObject SweepNo = FindElementGo(GrpEnemyInfo, "GrpSweep/BtnSweep/BtnSweepNo");
        UIBasePage.DisActiveGo(SweepNo);
        GameObject SweepFive = FindElementGo(GrpEnemyInfo, "GrpSweep/BtnSweepFive");
        // Both sweep buttons need 3 stars and are never shown in chapter 10001.
        if (dungeon.Star == 3 && CurScene.Id != 10001)
        {
            UIBasePage.ActiveGo(SweepYes);
            UIBasePage.ActiveGo(SweepFive);
        }
        else
        {
            UIBasePage.DisActiveGo(SweepYes);
            UIBasePage.DisActiveGo(SweepFive);
        }

        FillEnemyList(dungeon); //填充小怪列表
        FillDropItemList(dungeon);//填充掉落道具信息
    }

    private void FillDropItemList(DungeonItem dungeon)
    {
        // Fills drop cells drop0, drop1 and so on from the same list choice as FillDungeon, titled
        // as a sure drop for first clears and as a possible drop otherwise.
        GameObject GrpDrop = FindElementGo(GrpEnemyInfo, "GrpDrops/Mask/List");
        dropItemOrg = FindElementGo(GrpDrop, "Item");

        if (dropItemOrg == null)
        {
            return;
        }
        // The template is hidden so it never appears as a real drop.
        if (dropItemOrg.activeSelf)
        {
            dropItemOrg.SetActive(false);
        }

        ItemData[] drop = null;
        Text title = this.FindElement<Text>(GrpEnemyInfo, "GrpDrops/Text");
        if (dungeon.HasPassed == 0 && dungeon.FirstDropList != null && dungeon.FirstDropList.Length > 0)
        {
            drop = dungeon.FirstDropList;
            UIBasePage.FillText(title, KeywordsMgr.T("MSG_DUNGEONCHOOSE_MUST_DROP"));
        }
        else
        {
            drop = dungeon.DropList;
            UIBasePage.FillText(title, KeywordsMgr.T("MSG_DUNGEONCHOOSE_MAY_DROP"));
        }

        if (drop == null)
        {
            return;
        }
        Vector3 orgscale = dropItemOrg.transform.localScale;
        for (int i = 0; i < drop.Length; i++)
        {
            ItemData key = drop[i];
            GameObject GrpDrop1 = FindElementGo(GrpDrop, "drop" + i);
            if (GrpDrop1 == null)
            {
                GrpDrop1 = (GameObject)GameObject.Instantiate(dropItemOrg);
                GrpDrop1.name = "drop" + i;
                GrpDrop1.transform.SetParent(GrpDrop.transform);
                GrpDrop1.transform.localScale = orgscale;
            }
            Button button = GrpDrop1.GetComponent<Button>();
            UIBasePage.RemoveAllButtonListeners(button);
            AddButtonEventListener(button, OnCilckShowItemInfo);
            // Cells are rebound on each fill because the click handler reads the index from the
            // cell name.
            VirtualItem item = VirtualItem.Creator(key.ID, key.Type, key.Count);

            Image itemicon = this.FindElement<Image>(GrpDrop1, "ImgIcon");
            UIUtility.FillIcon(item, itemicon);
            Image iBack = this.FindElement<Image>(GrpDrop1, "ImgFrame");
            UIUtility.FillFrame(item, iBack);

            UIBasePage.ActiveGo(GrpDrop1);
        }

        // The child count includes the hidden template, so the leftovers are drop.Length to
        // childCount − 2. Example: template plus drop0–drop4 (6 children) and a new list of 3 hide
        // drop3 and drop4.
        for (int i = drop.Length; i < GrpDrop.transform.childCount - 1; i++)
        {
            GameObject GrpDrop1 = FindElementGo(GrpDrop, "drop" + i);
            UIBasePage.DisActiveGo(GrpDrop1);
        }
    }

    private void FillEnemyList(DungeonItem dungeonItem)
    {
        if (dungeonItem == null || this.mGoEnemyList == null)
        {
            return;
        }

        // Hides every entry first; only entries for the current dungeon are switched back on.
        UIUtility.SetChildVisible(mGoEnemyList.transform, false);

        List<int> list;
        GameObject go;
        GameObject goFellow;
        // Boss entries come first (true), then normal ones; a missing NPC table row is skipped and
        // leaves a gap in the entry numbering.
        list = TranscriptTool.Instance.GetShowEnemyMonsterOrBossByDungeon(dungeonItem, true);

        if (list != null && list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                int key = list[i];
                NpcTable data = DataTableMgr.Instance.GetNpcTable(key);
                if (data == null)
                {
                    continue;
                }
                int npId = data.NpcId;
                go = FindElementGo(mGoEnemyList, "EnemyBoss" + i);
                if (go == null)
                {
                    go = (GameObject)GameObject.Instantiate(mGoEnemyBoss);
                    go.name = "EnemyBoss" + i;
                    go.transform.SetParent(mGoEnemyBoss.transform.parent);
                    // Each new boss entry moves to the front, so entries created in one pass
                    // appear in reverse order, ahead of the normal entries.
                    go.transform.SetAsFirstSibling();
                    go.transform.localScale = mGoEnemyBoss.transform.localScale;
                }

                UIBasePage.ActiveGo(go);
                Button btn = go.GetComponent<Button>();
                UIBasePage.RemoveAllButtonListeners(btn);
                AddButtonEventListener(btn, OnCilckShowEnemyInfo, npId, true);
                goFellow = FindElementGo(go, "GrpFellow");
                if (goFellow != null && goFellow.transform.childCount > 0)
                {
                    UIUtility.FillFellowSkinForEnemy(key, goFellow.transform.GetChild(0).gameObject, false);
                }

                UIUtility.SetGameObjectActive(FindElementGo(go, "Boss"), true);
                // The boss type badge comes from the language-specific sprite folder and hides
                // when no sprite exists.
                Sprite sprite = ResMgr.Instance.LoadSprite("language/" + MLManager.language + "/sprites", PlayerActorUtil.GetShowFellowResourceName(npId));
                if (sprite != null)
                {
                    UIUtility.FillImage(go.transform, "Kind", sprite, true);
                    UIUtility.SetVisible(go.transform, "Kind", true);
                }
                else
                {
                    UIUtility.SetVisible(go.transform, "Kind", false);
                }
            }
        }


        list = TranscriptTool.Instance.GetShowEnemyMonsterOrBossByDungeon(dungeonItem, false);
        if (list != null && list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                int key = list[i];
                NpcTable data = DataTableMgr.Instance.GetNpcTable(key);
                if (data == null)
                {
                    continue;
                }
                int npId = data.NpcId;
                go = FindElementGo(mGoEnemyList, "EnemyNormal" + i);
                if (go == null)
                {
                    go = (GameObject)GameObject.Instantiate(mGoEnemyNormal);
                    go.name = "EnemyNormal" + i;
                    // Normal entries are cloned from the normal template but attached under the
                    // boss template's parent and scaled like it, then placed last.
                    go.transform.SetParent(mGoEnemyBoss.transform.parent);
                    go.transform.SetAsLastSibling();
                    go.transform.localScale = mGoEnemyBoss.transform.localScale;
                }

                UIBasePage.ActiveGo(go);
                Button btn = go.GetComponent<Button>();
                UIBasePage.RemoveAllButtonListeners(btn);
                AddButtonEventListener(btn, OnCilckShowEnemyInfo, npId, false);
                goFellow = FindElementGo(go, "GrpFellow");
                if (goFellow != null && goFellow.transform.childCount > 0)
                {
                    UIUtility.FillFellowSkinForEnemy(key, goFellow.transform.GetChild(0).gameObject, false);
                }
            }
        }
    }

    /// <summary>
    /// AssetPath is split on '-': the first part names the texture in res/dungeonimage, and
    /// OnTextureLoad uses the second part to pick the crop.
    /// </summary>
    private void FillDungeonTitleImg()
    {
        mLoadingImg = true;
        string path = CurScene.AssetPath;
        string[] names = path.Split('-');
        if (names != null && names.Length > 0)
        {
            ResMgr.Instance.LoadTextureAsset("res/dungeonimage", names[0], OnTextureLoad);
        }
    }

    private void OnTextureLoad(UnityEngine.Texture tex)
    {
        // A failed load leaves the current image in place.
        if (tex == null)
        {
            mLoadingImg = false;
            return;
        }
        Image img = this.FindElement<Image>(GrpEnemyInfo, "ImgView");
        string path = CurScene.AssetPath;
        string[] names = path.Split('-');
        if (names != null && names.Length > 1)
        {
            // A second part of "1" crops the 512×198 band starting at y = 314; any other second
            // part uses the band at y = 116. Example: "name-1" uses the 314 band. A path without
            // '-' gives no sprite change.
            if (names[1] == "1")
            {
                Sprite sprite = Sprite.Create(tex as Texture2D, new Rect(0.0f, 314.0f, 512.0f, 198.0f), Vector2.zero);
                if (img != null && sprite != null)
                {
                    img.sprite = sprite;
                }
            }
            else
            {
                Sprite sprite = Sprite.Create(tex as Texture2D, new Rect(0.0f, 116.0f, 512.0f, 198.0f), Vector2.zero);
                if (img != null && sprite != null)
                {
                    img.sprite = sprite;
                }
            }
        }

        // The image is set to white only once it has a sprite.
        if (img != null && img.sprite != null)
        {
            img.color = Color.white;
        }

        mLoadingImg = false;
    }

    private void OnCilckShowItemInfo(Button btn)
    {
        // Reads the character after "drop" in the cell name as the index into the same list
        // FillDropItemList used; for example, "drop3" gives 3.
        string childNumber = btn.name.Substring(4, 1);

        int index;
        if (int.TryParse(childNumber, out index))
        {
            RectTransform parent = this.FindElement<RectTransform>(btn.gameObject, "ImgIcon");
            ItemData itemData = null;

            DungeonItem dungeon = CurScene.CurrentDungeon;
            if (dungeon.HasPassed == 0 && dungeon.FirstDropList != null && dungeon.FirstDropList.Length > 0)
            {
                itemData = (ItemData)CurScene.CurrentDungeon.FirstDropList[index];
            }
            else
            {
                itemData = (ItemData)CurScene.CurrentDungeon.DropList[index];
            }

            if (itemData != null)
            {
                UIMessage.Instance.ShowDetailInfoByID(itemData.ID, parent, 1f);
            }
        }
    }

    private void OnCilckShowEnemyInfo(Button btn, object actor, object boss)
    {
        // The arguments are the boxed NPC id and boss flag that FillEnemyList bound.
        int key = (int)actor;
        bool isboss = (bool)boss;

        UIMessage.Instance.ShowEnemyInfo(key, btn.GetComponent<RectTransform>(), 1f, isboss);
    }

    //====================宝箱相关=======================
    /// <summary>
    /// 填充副本星级宝箱
    /// </summary>
    private void FillBoxInfo()
    {
        // Raises both chest canvases two orders above the page so they draw over the list.
        GameObject GrpCommon = FindElementGo(GrpTreasureChests, "GrpCommon");
        Canvas canvas = GrpCommon.GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.sortingOrder = this.SortingOrder + 2;
        }

        GameObject GrpElite = FindElementGo(GrpTreasureChests, "GrpElite");
        canvas = GrpElite.GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.sortingOrder = this.SortingOrder + 2;
        }

        if (this.CurScene.Type == 2)
        {
            // 精英副本
            UIBasePage.DisActiveGo(GrpCommon);
            UIBasePage.ActiveGo(GrpElite);

            Text txt = this.FindElement<Text>(GrpElite, "BtnBox/LblStarNum");
            UIBasePage.FillText(txt, CurScene.Star);
            // The single elite chest becomes claimable (state 1) once stars reach StarMax.
            if (this.CurScene.Chest[0].State == 0 && this.CurScene.Star >= this.CurScene.StarMax)
            {
                this.CurScene.Chest[0].State = 1;
            }
            GameObject btn = FindElementGo(GrpElite, "BtnBox");
            SetBoxState(btn, CurScene.Chest[0].State);

            GameObject GrpReward = FindElementGo(GrpElite, "GrpReward");
            UIBasePage.DisActiveGo(GrpReward);
        }
        else
        {
            // 普通副本
            UIBasePage.ActiveGo(GrpCommon);
            UIBasePage.DisActiveGo(GrpElite);

            Text txt = this.FindElement<Text>(GrpCommon, "LblStarNum");
            UIBasePage.FillText(txt, CurScene.Star);
            // Common chest thresholds are a third, two thirds and all of StarMax. Example: StarMax
            // 30 gives 10, 20 and 30. Reaching a threshold while a chest is at state 0 moves it to
            // 1 (claimable); state 2 is left as is.
            int[] starArr = new int[3] { this.CurScene.StarMax / 3, this.CurScene.StarMax / 3 * 2, this.CurScene.StarMax };
            int i = 0;
            for (i = 0; i < 3; i++)
            {
                if (this.CurScene.Star >= starArr[i] && this.CurScene.Chest[i].State == 0)
                {
                    this.CurScene.Chest[i].State = 1;
                }
            }
            for (i = 0; i < 3; i++)
            {
                GameObject btn = FindElementGo(GrpCommon, "BtnBox" + i);
                SetBoxState(btn, CurScene.Chest[i].State);

                txt = this.FindElement<Text>(btn, "LblStarNum");
                UIBasePage.FillText(txt, ((i + 1) * this.CurScene.StarMax / 3).ToString());
            }
        }
    }

    /// <summary>
    /// 设置宝箱状态
    /// </summary>
    /// <param name="box"></param>
    /// <param name="state"></param>
    private void SetBoxState(GameObject box, int state)
    {
        // Shows ImgBox0–ImgBox2 matching the chest state, so the state must stay between 0 and 2
        // for an image to show.
        for (int i = 0; i < 3; i++)
        {
            GameObject img = FindElementGo(box, "ImgBox" + i);
            if (i == state)
            {
                UIBasePage.ActiveGo(img);
            }
            else
            {
                UIBasePage.DisActiveGo(img);
            }
        }
    }




    //================================进度信息相关=================================

    //================================各按钮响应=================================

    /// <summary>
    /// 返回
    /// </summary>
    private void OnClickBack()
    {
        // A normal back releases the dungeon artwork package and closes the page; after a battle
        // it returns to the main city or world map instead.
        HideDialog();
        if (!mFromBattle)
        {
            ResMgr.Instance.ReleasePackage("res/dungeonimage");
            Close(null);
        }
        else
        {
            mFromBattle = false;
            TranscriptTool.Instance.ReturnToMainCityOrWorldMap(0, null);
        }

    }

    /// <summary>
    /// 前一地图
    /// </summary>
    private void OnClickLastChapter()
    {
        // Switching chapters resets the requested dungeon, hides bubbles and clears the bubble
        // dungeon. It then updates CurScene, the scene pair and SceneMgr before refilling
        // everything. ShowDungeon turns the tiles back on, since FillDungeonList hid them.
        SceneItem scene = Player.SceneMgr.GetSceneItem(CurScene.Type, CurScene.Id - 1);
        if (scene != null)
        {
            mCurDungeon = 0;
            HideDialog();
            curdungeon = null;
            CurScene = scene;
            mSceneType = CurScene.Type;
            mSceneId = CurScene.Id;
            FetchBossDungeon();
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem = CurScene;
            FillDungeonList();
            FillBoxInfo();
            FillArrow();
            FillTopMenu();
            this.mDungeonScroll.verticalNormalizedPosition = 1f;
            mCanSetScrollPos = true;
            StartCoroutine(ShowDungeon());
        }
    }

    private void FetchBossDungeon()
    {
        // The list is cleared first, so normal chapters end up with an empty list.
        mBossDungeonList.Clear();
        if (CurScene == null)
        {
            return;
        }
        if (CurScene.Type == 2)
        {
            DungeonItem[] items = CurScene.DungeonItems;
            if (items != null && items.Length > 0)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    if (!items[i].IsBossDungeon)
                    {
                        continue;
                    }
                    // Bosses beyond the player's progress, or failing UnLocked, are left out.
                    if (Player.SceneMgr.CurrentTurn < items[i].Turn || !items[i].UnLocked())
                    {
                        continue;
                    }
                    mBossDungeonList.Add(i);
                }

            }
        }
    }

    private void OnClickNextChapter()
    {
        // Until the extra assets are downloaded the next chapter cannot open; off Wi-Fi without
        // permission the player may allow mobile downloads, and the OR keeps a permission once
        // given.
        if (!HotAssetsMgr.Instance.HotAssetsDownloaded)
        {
            if (!HotAssetsMgr.Instance.IsWifiState && !HotAssetsMgr.Instance.EnableDowloadNotWifi)
            {
                UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_HOT_ASSETS_NOT_READY"), HotAssetsMgr.Instance.DownloadProgress));

                UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_NONE_WIFI_DOWNLOAD"),
                    KeywordsMgr.T("BTN_OK"),
                    KeywordsMgr.T("BTN_CANCEL"),
                    (btn) =>
                    {
                        HotAssetsMgr.Instance.EnableDowloadNotWifi |= btn == 1;
                    });

            }
            else
            {
                UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_HOT_ASSETS_NOT_READY"), HotAssetsMgr.Instance.DownloadProgress));
            }
            return;
        }
        // 下一章
        SceneItem scene = Player.SceneMgr.GetSceneItem(CurScene.Type, CurScene.Id + 1);
        if (scene != null)
        {
            mCurDungeon = 0;
            HideDialog();
            curdungeon = null;
            CurScene = scene;
            mSceneType = CurScene.Type;
            mSceneId = CurScene.Id;
            FetchBossDungeon();
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem = CurScene;
            FillDungeonList();
            FillBoxInfo();
            FillArrow();
            FillTopMenu();
            this.mDungeonScroll.verticalNormalizedPosition = 1;
            mCanSetScrollPos = true;
            StartCoroutine(ShowDungeon());
        }

    }

    /// <summary>
    /// 扫荡
    /// </summary>
    private void OnClickSweep()
    {
        // When an elite dungeon has no attempts left, a sweep opens the buy-attempts page instead,
        // unless the VIP purchase limit is reached.
        if (CurScene.Type == 2 && CurScene.CurrentDungeon.Rushed == CurScene.CurrentDungeon.RushMax)
        {
            VipData vipData = GameMgr.Instance.LocalPlayerInfo.VIP;
            if (CurScene.CurrentDungeon.PurchaseNumber >= vipData.CurVipItem.RefreshEliteCnt)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAX_BUY_TIME"));
            }
            else
            {
                JSONObject searchParam = new JSONObject();
                searchParam.AddField("overlap", true);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BUY_DUNGEON_TIMES, searchParam);
            }
        }
        else
        {
            RequestSweep(1);
        }
    }

    /// <summary>
    /// 十连扫荡
    /// </summary>
    private void OnClickSweepTen()
    {
        // Same attempt gate as the single sweep; otherwise a multi-sweep is requested, and
        // RequestSweep turns 10 into the real count.
        if (CurScene.Type == 2 && CurScene.CurrentDungeon.Rushed == CurScene.CurrentDungeon.RushMax)
        {
            VipData vipData = GameMgr.Instance.LocalPlayerInfo.VIP;
            if (CurScene.CurrentDungeon.PurchaseNumber >= vipData.CurVipItem.RefreshEliteCnt)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAX_BUY_TIME"));
            }
            else
            {
                JSONObject searchParam = new JSONObject();
                searchParam.AddField("overlap", true);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BUY_DUNGEON_TIMES, searchParam);
            }
        }
        else
        {
            RequestSweep(10);
        }
    }

    /// <summary>
    /// 判断所查看的精英副本上一关卡是否已经通关
    /// </summary>
    private bool EliteCopyCanfight()
    {
        // An elite fight needs a selected dungeon that passes UnLocked.
        return CurScene.CurrentDungeon != null && CurScene.CurrentDungeon.UnLocked();
    }

    /// <summary>  
    /// 进入关卡逻辑
    /// </summary>
    private void OnClickFight()
    {
        // The checks run in this order: guide lock, elite attempts, elite unlock, minimum team
        // size, then downloaded team assets. The first failure stops the fight.
        if (mIsCheckingGuide)
        {
            return;
        }
        if (CurScene.Type == 2 && CurScene.CurrentDungeon.Rushed >= CurScene.CurrentDungeon.RushMax)
        {
            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
            return;
        }

        if (CurScene != null && CurScene.Type == 2 && !EliteCopyCanfight())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T(string.Format("MSG_DUNGEONCHOOSE_STAR_LIMITE", CurScene.Id)));
            return;
        }

        if (!CheckTeam())
        {
            return;
        }

        if (!CheckTeamAssetsReady())
        {
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_HOT_ASSETS_NOT_READY"), HotAssetsMgr.Instance.DownloadProgress));

            if (!HotAssetsMgr.Instance.EnableDowloadNotWifi)
            {
                UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_NONE_WIFI_DOWNLOAD"),
                   KeywordsMgr.T("BTN_OK"),
                   KeywordsMgr.T("BTN_CANCEL"),
                   (btn) =>
                   {
                       HotAssetsMgr.Instance.EnableDowloadNotWifi |= btn == 1;
                   });
            }
            return;
        }

        // SceneMgr must hold this chapter before the battle starts; mBClickedFight then blocks
        // tile clicks until the page reopens or the connection drops.
        Player.SceneMgr.CurSceneItem = CurScene;

        BattleStartEndMgr btSetMgr = GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr;
        mBClickedFight = true;
        btSetMgr.StartBattle();
    }

    /// <summary>
    /// 检查队伍
    /// </summary>
    private bool CheckTeam()
    {
        // Without map data for the dungeon there is no minimum, and the check passes.
        MapItemData mapItemData = DataMgr.Instance.GetMapItemData(CurScene.CurrentDungeon.Id);
        if (mapItemData != null && SelectHeroCount < mapItemData.minHeroCount)
        {
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_BUILDTEAM_MIN_SET_TEAM"), mapItemData.minHeroCount));
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检查资源是否有效
    /// </summary>
    private bool CheckTeamAssetsReady()
    {
        // With everything downloaded, no per-actor check is needed. Otherwise any team actor whose
        // "monster/<prefab in lower case>" is still listed as a pending asset blocks the fight;
        // actors without avatar data are skipped.
        if (HotAssetsMgr.Instance.HotAssetsDownloaded)
        {
            return true;
        }
        FightTeamData fightTeamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
        foreach (var item in (fightTeamData.CurrentActiveTeamPrefab ?? fightTeamData.FightTeamPrefabs[0]).TeamActors)
        {
            if (item.Actor == null || item.Actor.AvatarData == null || string.IsNullOrEmpty(item.Actor.AvatarData.prefab))
            {
                continue;
            }
            if (HotAssetsMgr.Instance.HotAssetNames.Contains("monster/" + item.Actor.AvatarData.prefab.ToLower()))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary> 
    /// 玩家选择队伍上阵人数
    /// </summary>
    /// <returns></returns>
    private int SelectHeroCount
    {
        // Counts team slots that are non-null with a non-zero ActorId, and stores the slots in
        // teamData as it goes.
        get
        {
            FightTeamData fightTeamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
            teamData = (fightTeamData.CurrentActiveTeamPrefab ?? fightTeamData.FightTeamPrefabs[0]).TeamActors;
            int selectHeroCount = 0;
            for (int i = 0; i < teamData.Length; i++)
            {
                if (teamData[i] != null && teamData[i].ActorId != 0)
                {
                    selectHeroCount++;
                }
            }
            return selectHeroCount;
        }
    }

    /// <summary>
    /// 购买次数
    /// </summary>
    private void OnClickBuyCnt()
    {
        // Buying attempts only applies to elite chapters with every attempt used and purchases
        // left under the VIP limit; otherwise the player gets a message.
        if (CurScene.Type == 2)
        {
            if (CurScene.CurrentDungeon.Rushed == CurScene.CurrentDungeon.RushMax)
            {
                VipData vipData = GameMgr.Instance.LocalPlayerInfo.VIP;
                if (CurScene.CurrentDungeon.PurchaseNumber >= vipData.CurVipItem.RefreshEliteCnt)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAX_BUY_TIME"));
                }
                else
                {
                    JSONObject searchParam = new JSONObject();
                    searchParam.AddField("overlap", true);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BUY_DUNGEON_TIMES, searchParam);
                }

            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_DONOTNEED_BUYCNT"));
            }
        }
    }

    private void RequestSweep(int times)
    {
        // SceneMgr is pointed at this chapter even when the sweep is then refused; dungeons below
        // 3 stars return silently.
        Player.SceneMgr.CurSceneItem = CurScene;
        if (CurScene.CurrentDungeon.Star != 3)
        {
            return;
        }

        // For a multi-sweep, elite chapters sweep every remaining attempt and normal chapters
        // sweep 10. Stamina must cover cost × times. Example: cost 6 needs 60 in a normal chapter,
        // or 18 with 3 elite attempts left.
        if (times == 10)
        {
            DungeonItem item = CurScene.CurrentDungeon;
            if (this.mSceneType == (int)EnumInfo.DungeonType.ELITE)
            {
                times = item.RushMax - item.Rushed;
                if (times <= 0)
                {
                    UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                    return;
                }
            }

            if (GameMgr.Instance.LocalPlayerInfo.CurrentStamina < CurScene.CurrentDungeon.Stamina * times)
            {
                // When no stamina purchases remain, a message is shown; otherwise the buy-stamina
                // dialog opens.
                if (GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem.BuyStaminaCnt - GameMgr.Instance.LocalPlayerInfo.StaminaBuyCnt == 0)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_STAMINA_NOT_ENOUGH"));
                }
                else
                {
                    UITipsMgr.Instance.ShowBuyStaminaDlg(true);
                }
                return;
            }

            JSONObject jsonObject = new JSONObject();
            jsonObject.AddBoolField("overlap", true);
            // The sweep count travels in the JSON number field of the page parameters.
            if (this.mSceneType == (int)EnumInfo.DungeonType.NORMAL)
            {
                jsonObject.n = times;
            }
            else if (this.mSceneType == (int)EnumInfo.DungeonType.ELITE)
            {
                jsonObject.n = item.RushMax - item.Rushed;
            }

            DungeonItem dungeon = CurScene.CurrentDungeon;

            ItemData[] drop;
            if (dungeon.HasPassed == 0 && dungeon.FirstDropList != null && dungeon.FirstDropList.Length > 0)
            {
                drop = dungeon.FirstDropList;
            }
            else
            {
                drop = dungeon.DropList;
            }
            // The searched item is forwarded only when this dungeon's shown drop list contains it.
            bool isContain = false;
            for (int i = 0; drop != null && i < drop.Length; i++)
            {
                if (drop[i].ID == mFindID)
                {
                    isContain = true;
                    break;
                }
            }

            if (isContain)
            {
                if (mFindID != 0)
                {
                    jsonObject.AddField("findItemID", mFindID);
                }
                if (mNeedCount != 0)
                {
                    jsonObject.AddField("needCount", mNeedCount);
                }
            }
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SWEEP, jsonObject);
        }
        else
        {

            // A single sweep checks stamina first, then elite attempts, then hides the chest glow
            // before opening the sweep page.
            if (GameMgr.Instance.LocalPlayerInfo.CurrentStamina < CurScene.CurrentDungeon.Stamina)
            {
                if (GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem.BuyStaminaCnt - GameMgr.Instance.LocalPlayerInfo.StaminaBuyCnt == 0)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_STAMINA_NOT_ENOUGH"));
                }
                else
                {
                    UITipsMgr.Instance.ShowBuyStaminaDlg(true);
                }
                return;
            }

            if (CurScene.Type == 2 && CurScene.CurrentDungeon.Rushed >= CurScene.CurrentDungeon.RushMax)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                return;
            }

            SetBoxEffectState(false);

            JSONObject jsonObject = new JSONObject();
            jsonObject.AddBoolField("overlap", true);
            jsonObject.n = 1;

            // Unlike the multi-sweep, the single sweep forwards the searched item without checking
            // the drop list.
            if (mFindID != 0)
            {
                jsonObject.AddField("findItemID", mFindID);
            }
            if (mNeedCount != 0)
            {
                jsonObject.AddField("needCount", mNeedCount);
            }
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SWEEP, jsonObject);
        }
    }

    /// <summary>
    /// 打开队伍切换页面
    /// </summary>
    private void OnClickOpenTeamChange()
    {
        JSONObject jsonObject = new JSONObject();
        jsonObject.AddBoolField("fromDungeonChoosePage", true);

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, jsonObject);
    }

    private void SetBoxEffectState(bool b)
    {
        // True refills the chests; false turns off the glow objects BtnBox{i}/fx_baoxiangglow_{i}
        // found under the chest group.
        if (b)
        {
            FillBoxInfo();
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject effectBox = FindElementGo(GrpTreasureChests, string.Format("BtnBox{0}/fx_baoxiangglow_{1}", i, i));
                UIBasePage.DisActiveGo(effectBox);
            }
        }
    }

    private void OnClickCommonBox(Button btn)
    {
        // The character after "BtnBox" is the chest index; for example, "BtnBox2" gives 2.
        string childNumber = btn.name.Substring(6, 1);
        int index;
        if (int.TryParse(childNumber, out index))
        {
            int state = CurScene.Chest[index].State;
            switch (state)
            {
                // States 0 and 2 open a reward preview; param is the chest's star threshold, for
                // example StarMax 30 and index 1 give 20.
                case 0:
                case 2:
                    JSONObject searchParam = new JSONObject();
                    searchParam.AddField("overlap", true);
                    searchParam.AddField("title", KeywordsMgr.T("MSG_DUNGEONCHOOSE_REWARD"));
                    searchParam.AddField("boxId", CurScene.Chest[index].ID);
                    searchParam.AddField("state", CurScene.Chest[index].State);
                    searchParam.AddField("ptotocolType", 1);
                    searchParam.AddField("param", CurScene.StarMax / 3 * (index + 1));
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BOXREWORD, searchParam);
                    break;
                // State 1 claims the reward. The loading overlay appears only when no other
                // request is pending, and RequestBoxNum records the chest for OnBoxRewordGet.
                case 1:
                    if (!GameMgr.Instance.LocalPlayerInfo.SceneMgr.IsRequesting)
                    {
                        mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }
                    GameMgr.Instance.LocalPlayerInfo.SceneMgr.RequestSceneReward(CurScene.StarMax / 3 * (index + 1));
                    RequestBoxNum = index; //记录点击的Box编号
                    break;
            }
        }
        else
        {
            Log.e("cast error");
        }
    }

    private void OnClickEliteBox()
    {
        Log.d("OnClickEliteBox");

        // The elite chest is handled only when the chapter has exactly one chest; it becomes
        // claimable when stars equal StarMax.
        if (this.CurScene.Chest.Count == 1)
        {
            if (CurScene.Chest[0].State == 0 && this.CurScene.Star == this.CurScene.StarMax)
            {
                this.CurScene.Chest[0].State = 1;
            }

            switch (this.CurScene.Chest[0].State)
            {
                case 0:
                case 2:
                    JSONObject searchParam = new JSONObject();
                    searchParam.AddField("overlap", true);
                    searchParam.AddField("title", KeywordsMgr.T("MSG_DUNGEONCHOOSE_REWARD"));
                    searchParam.AddField("boxId", CurScene.Chest[0].ID);
                    searchParam.AddField("state", CurScene.Chest[0].State);
                    searchParam.AddField("ptotocolType", 1);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BOXREWORD, searchParam);
                    break;
                // Any state other than 0 or 2 requests the reward with StarMax as the threshold.
                default:
                    GameMgr.Instance.LocalPlayerInfo.SceneMgr.RequestSceneReward(this.CurScene.StarMax);

                    RequestBoxNum = 0; //记录点击的Box编号
                    break;
            }
        }
    }

    private void OnClickButtonDungeon(object param)
    {
        // After a fight has been started, tile clicks are ignored.
        if (mBClickedFight)
        {
            return;
        }
        mCanSetScrollPos = false; // 在点击的章节切换时使其不能自动滚动到默认选中地方
        Log.d("OnClickToggleDungeon");
        // 点击章节时刷新窗口数据、默认选中框及副本文字刷新   
        DungeonItem dungeonItem = CurScene.GetDungeonItem((int)param);
        // Setting CurrentDungeon and refilling with false redraws the selection and refills the
        // panel through the selected tile, without hiding tiles.
        CurScene.CurrentDungeon = dungeonItem;
        // 刷新副本选中框  
        FillDungeonList(false);

        // Normal chapters show a bubble only for the dungeon at the player's current turn; elite
        // chapters show one on every click with b = true, which picks the first dialog line.
        if (CurScene.Type == 1
            && dungeonItem.Turn == GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurrentTurn)
        {
            ShowDialog();
        }
        else if (CurScene.Type == 2)
        {
            ShowDialog(true);
        }
    }

    //请求完扫荡信息包后做的刷新
    private void FreshSweepInfor(CoreEvent evt)
    {
        // 0 means success: the panel and arrows are refilled; any other code goes to the common
        // server error handling.
        int returnState = (int)evt.Data;
        if (returnState == 0)
        {
            FillEnemyInfo();
            FillArrow();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(returnState);
        }
    }

    // 进入剧情引导
    void OnStoryDoing(CoreEvent evt)
    {
        // The event data is a double. A 0 sets mIsDoGuild. Once mIsCheckAllGuide is set, a nonzero
        // event unlocks fighting, while a 0 event (or one after an earlier 0) only clears
        // mIsDoGuild and keeps it locked.
        GameMgr.Instance.LocalPlayerInfo.IsShowPlot = true;
        if ((int)((double)evt.Data) == 0)
        {
            mIsDoGuild = true;
        }

        //标识副本章节剧情引导结束
        if (mIsCheckAllGuide)
        {
            if (!mIsDoGuild)
            {
                mIsCheckingGuide = false;
            }
            else
            {
                mIsDoGuild = false;
            }
        }
    }
    void OnBattleFresh(CoreEvent evt)
    {
        // The battle result event carries an array whose first element is the result code.
        object[] data = evt.Data as object[];
        int ret = (int)data[0];
        HandleRefresh(ret);
    }

    // 各种战斗刷新返回的分发
    void OnDungeonFresh(CoreEvent evt)
    {
        int ret = (int)evt.Data;
        HandleRefresh(ret);
    }

    /// <summary>
    /// On success the chapter is fetched again from SceneMgr before the boss list and panel are
    /// rebuilt, and CurScene is replaced with that fetched object.
    /// </summary>
    void HandleRefresh(int ret)
    {
        if (ret == 0)
        {

            SceneData scene = GameMgr.Instance.LocalPlayerInfo.SceneMgr;
            scene.CurSceneItem = scene.GetSceneItem(mSceneType, this.mSceneId);
            CurScene = scene.CurSceneItem;
            FetchBossDungeon();
            FillEnemyInfo();
        }
        else if (ret == (int)Response.OPERATION_OVER_LIMITED)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ENTER_MAX_CNT"));
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }
    }

    void OnBoxRewordGet(CoreEvent evt)
    {
        // The loading overlay from OnClickCommonBox is cleared whatever the result.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int result = (int)evt.Data;
        // 领取成功
        if (result == 0)
        {
            FillBoxInfo();
            if (RequestBoxNum != -1)
            {
                // Shows the contents of the chest recorded by the click, then clears the record.
                UIManager.Instance.MessagePopupGet(CurScene.Chest[RequestBoxNum].BoxContent);

                if (CurScene != null && CurScene.Id == 10001 && RequestBoxNum == 0)
                {
                    Log.d("王小明要求的8事件发生啦！！！！！！！！！！！！");
                }
                RequestBoxNum = -1;
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    void OnBuySuccess(CoreEvent evt)
    {
        // 0 means success: the top menu and panel are refilled; any other code goes to the common
        // error handling.
        if ((int)evt.Data == 0)
        {
            FillTopMenu();

            FillEnemyInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    // 队伍页面关闭事件分发
    private void OnTeamPageCloseEvt(CoreEvent evt)
    {
        ShowRedPoint();
    }
    // 显示红点
    private void ShowRedPoint()
    {
        // The red point is cloned only once per page and placed at the team button's top-right
        // corner plus the offset RedPointMgr gives.
        if (mRedPoint != null && mTeamRedPoint == null)
        {
            GameObject goClone = (GameObject)GameObject.Instantiate(mRedPoint);
            GameObject goTeam = FindElementGo("DungeonChooseUIPage/GrpChapterDetail/GrpEnemyInfo/BtnTeam");
            if (goTeam == null)
            {
                return;
            }
            goClone.transform.SetParent(goTeam.gameObject.transform);
            mTeamRedPoint = goClone;
            RectTransform rectclone = goClone.transform.GetComponent<RectTransform>();
            RectTransform recttab = goTeam.GetComponent<RectTransform>();
            rectclone.anchoredPosition = new Vector3(recttab.rect.width / 2, recttab.rect.height / 2) + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_TEAM_TOP_IN_DUNGEON);

            rectclone.localScale = Vector3.one;

            RectTransform rectImg = goClone.transform.Find("Image").GetComponent<RectTransform>();

        }
        // Its visibility follows the ERD_TEAM_TOP status on each call, including when the team
        // page closes.
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_TOP))
        {
            UIBasePage.ActiveGo(mTeamRedPoint);
        }
        else
        {
            UIBasePage.DisActiveGo(mTeamRedPoint);
        }
    }



    public override int Close(JSONObject parameter)
    {
        // Closing resets the scroll permission, listeners, selection flag and requested dungeon,
        // so the next open starts fresh.
        HideDialog();
        mCanSetScrollPos = true;
        RemoveEvent();
        this.HighLightCurDun = true;
        mCurDungeon = 0;

        UIBasePage.DisActiveGo(mRoot);
        return base.Close(parameter);
    }
    private void Update()
    {

        // Bubbles run in every chapter; the daily attempt refresh check only runs in elite
        // chapters (type 2).
        updateDialog();

        if (CurScene.Type == 2)
        {
            updateCountRefresh();
        }
    }

    private void updateCountRefresh()
    {
        // Uses the same 05:00 rollover as InitializePage. Example: Tuesday 04:59 still counts as
        // Monday (1), and at 05:00 the change to 2 triggers one refresh.
        int weekday = (int)TimeSync.LocalDateTime.DayOfWeek;
        if (TimeSync.LocalDateTime.Hour < 5)
        {
            weekday -= 1;
        }
        weekday = (weekday + 7) % 7;
        if (weekday == 0)
        {
            weekday = 7;
        }
        if (WeekdayPos != -1 && WeekdayPos != weekday)
        {
            WeekdayPos = weekday;
            RefreshPage();
        }
    }

    private void RefreshPage()
    {
        if (!mRefreshing)
        {
            // Asks the server for the elite chapter list again; the response event refreshes the
            // panel.
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.RequestSceneList(SceneData.SCENE_TYPE_ELITE);
        }
    }
    //-----------------------------顶部提示-------------------------//

    private bool mTipShowing = false;
    /// <summary>
    /// Seconds since a bubble was last shown or hidden; ShowDialog and HideDialog reset it.
    /// </summary>
    float time = 0;
    /// <summary>
    /// Dungeon whose bubble is shown in normal chapters, with its tile index in mDungeonIndex.
    /// </summary>
    private DungeonItem curdungeon;
    private int mDungeonIndex;

    /// <summary>
    /// Bubble objects that were shown; HideDialog clears it.
    /// </summary>
    private Queue<GameObject> GrpSpeaks = new Queue<GameObject>();
    void updateDialog()
    {
        // Nothing shows until the page is visible and ShowDungeon has finished.
        if (!mIsShowed || !mbInitDungeonOk)
        {
            return;
        }

        time += Time.deltaTime;
        // The first ready frame after opening shows a bubble at once.
        if (justOpen)
        {
            justOpen = false;
            ShowDialog();
            return;
        }
        // A bubble stays 4 s, then the page waits 3 s before the next. Example: shown at 0 s,
        // hidden at 4 s, shown again at 7 s.
        if (mTipShowing)
        {
            if (time >= 4f)
            {
                HideDialog();
            }
        }
        else
        {
            if (time >= 3f)
            {
                ShowDialog();
            }
        }
    }

    /// <summary>
    /// Nothing in this class sets it false, so ShowDialog looks up the next fight dungeon every
    /// time.
    /// </summary>
    private bool mbDungeonChanged = true;
    private void ShowDialog(bool b = false)
    {
        time = 0;
        if (CurScene.Type == 1)
        {
            if (mbDungeonChanged)
            {
                // Normal chapters show the Dialog text of the dungeon that TryGetNextFightDungeon
                // returns, on its tile.
                curdungeon = CurScene.TryGetNextFightDungeon(out mDungeonIndex);
            }
            GameObject goDungeon = FindElementGo(GrpDugeonParent, "dungeon" + mDungeonIndex);
            if (goDungeon != null && curdungeon != null)
            {
                GameObject GrpSpeak = FindElementGo(goDungeon, "GrpAnime/GrpSpeak");
                if (GrpSpeak == null)
                {
                    Log.e("null object");
                    return;
                }
                GrpSpeaks.Enqueue(GrpSpeak);
                UIBasePage.ActiveGo(GrpSpeak);
                Text txt = this.FindElement<Text>(GrpSpeak, "LblContent");
                UIBasePage.FillText(txt, curdungeon.Dialog);
                //已经显示了
                mTipShowing = true;
            }
        }
        else if (CurScene.Type == 2)
        {
            // Elite chapters first drop boss indexes that are no longer reached or unlocked, then
            // pick a random remaining one.
            DungeonItem[] items = CurScene.DungeonItems;
            for (int i = 0; i < items.Length; i++)
            {
                if (!items[i].IsBossDungeon)
                {
                    continue;
                }
                if (Player.SceneMgr.CurrentTurn < items[i].Turn || !items[i].UnLocked())
                {
                    if (mBossDungeonList.Contains(i))
                    {
                        mBossDungeonList.Remove(i);
                    }
                }
            }

            if (mBossDungeonList.Count > 0)
            {
                int j = UnityEngine.Random.Range(0, mBossDungeonList.Count);
                int index = mBossDungeonList[j];
                GameObject goDungeon = FindElementGo(GrpDugeonParent, "dungeon" + index);
                GameObject GrpSpeak = FindElementGo(goDungeon, "GrpAnime/GrpSpeak");
                if (GrpSpeak == null)
                {
                    Log.e("null object");
                    return;
                }
                GrpSpeaks.Enqueue(GrpSpeak);
                UIBasePage.ActiveGo(GrpSpeak);
                // The elite dialog is split on '|'. A click (b true) or a single part shows the
                // first part, and the timer shows the second. Example: "A|B" gives "A" on click
                // and "B" when timed.
                string[] namearr = items[index].Dialog.Split('|');
                Text txt = this.FindElement<Text>(GrpSpeak, "LblContent");
                if (b || namearr.Length == 1)
                {
                    UIBasePage.FillText(txt, namearr[0]);
                }
                else
                {
                    UIBasePage.FillText(txt, namearr[1]);
                }
                //已经显示了
                mTipShowing = true;
            }
        }
    }

    void HideDialog()
    {
        // Hides the bubble on every tile of the chapter, not only the queued ones, and restarts
        // the timer.
        time = 0;
        if (CurScene != null)
        {
            DungeonItem[] items = CurScene.DungeonItems;
            if (items != null && items.Length > 0)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    GameObject goDungeon = FindElementGo(GrpDugeonParent, "dungeon" + i);
                    GameObject GrpSpeak = FindElementGo(goDungeon, "GrpAnime/GrpSpeak");
                    UIBasePage.DisActiveGo(GrpSpeak);
                }
            }
        }
        GrpSpeaks.Clear();
        mTipShowing = false;
    }

    private void OnTeamChoosePageCompleted(CoreEvent e)
    {
        // The page hides when the team-select toggle closes.
        Hide();
    }

    public override void NotifyDeviceBackClicked()
    {
        // The device back key acts like the back button.
        base.NotifyDeviceBackClicked();
        OnClickBack();
    }
}
