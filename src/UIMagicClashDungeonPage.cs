/*
 * Drives the MagicClash dungeon page: it asks mMagicClashData for scene info and the remaining
 * play count, then builds a left-hand list of scenes with their lock state, a right-hand panel for
 * the chosen scene (weekday resist hint, rewards, play and sweep buttons) and a rank/reward tab
 * pair. Data arrives through EventMgr callbacks registered in InitializePage and removed in
 * Dispose. FirstFill runs only once both the info response and the rest count are in, and
 * FillDungeonInfo then requests the rank list, whose callback fills the rank tab and the reward
 * claim states. A popup loaded on demand lets the player buy extra plays with credit. A game day
 * starts at 05:00 local time, and Update closes the page through a dialog when that day changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 坤争龙战
/// </summary>
public class UIMagicClashDungeonPage : UIBasePage {

    private int mSceneType;
    private bool mFromBattle = false;
    private LocalPlayerInfoData mLocalPlayer;
    /// <summary>
    /// Shared scene state from the local player's SceneMgr; it supplies scenes, counts, sweep
    /// flags, rank and reward lists, and sends the info, count, rank, buy and reward requests this
    /// page makes.
    /// </summary>
    private MagicClashSceneData mMagicClashData = null;
    /// <summary>
    /// Scene list shown on the left; it starts as the empty mResourceSceneItem, so fills before the
    /// info response draw nothing, and OnGetMagicClashInfo replaces it with
    /// mMagicClashData.ResourceSceneItem.
    /// </summary>
    private List<ResourceSceneItem> mScenes;
    /// <summary>
    /// Scene shown in the right panel; it stays null until FirstFill, which is why OnMoneyChange
    /// skips FillDungeonInfo while it is still null.
    /// </summary>
    private ResourceSceneItem mCurSceneItem;
    /// <summary>
    /// Set once the scene info response succeeds; OnGetcount calls FirstFill only after that, so a
    /// count that arrives first waits for the info.
    /// </summary>
    private bool mIsGetResourceInfo = false;
    /// <summary>
    /// List entry whose Unlock/Select marker is currently shown; OnBtnChooseDungeon hides its
    /// marker before moving the selection.
    /// </summary>
    private GameObject mCurrentChooseGo;
    /// <summary>
    /// Item id from the open parameters, passed on to the sweep page when it is non-zero.
    /// </summary>
    private int mFindID = 0;
    private GameObject imgBg = null;
    // 购买次数
    private GameObject mBuyCntPart = null;
    
    /// <summary>
    /// Set when the buy popup asset load is started, so repeated clicks while the load is pending
    /// do not start a second load.
    /// </summary>
    private bool mIsLoadBuyCntPart = false;

    private InputField mTimesInput;
    private Button mMinisBtn;
    private Button mAddBtn;
    /// <summary>
    /// Number of plays chosen in the buy popup, kept between 1 and mMaxBuyCnt by the minus and add
    /// buttons.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// Purchases still allowed: the VIP limit minus HaveBuyCount, e.g. 5 - 2 = 3.
    /// </summary>
    private int mMaxBuyCnt = 0;
    private VipItem mCurVipItem;
    /// <summary>
    /// Credit price of count purchases, recomputed by SetBuyCntCost and checked again in
    /// OnClickBuyCnt.
    /// </summary>
    private int mTotalCost = 0;
    private GameObject mOrigeItem;
    private GameObject mOrigeParent;
    //排名奖励
    private int mCurrentType = 0;
    /// <summary>
    /// Rank tab content, followed by the reward tab content; OnBtnRank and OnBtnReward each show
    /// one of them and hide the other.
    /// </summary>
    private GameObject mMagicClashRank = null;
    private GameObject mMagicClashReward = null;
    private GameObject mRank = null;
    private GameObject mRoot = null;
    private LoopVerticalScrollRect mScrollRect;
    /// <summary>
    /// Rank rows from the last rank response, one list row per entry.
    /// </summary>
    private List<MagicClashSceneData> mItems = null;
    private List<ResourceSceneItem> mResourceSceneItem = new List<ResourceSceneItem>();
    /// <summary>
    /// Per-tier reward claim states, read by tier index in RefreshReward.
    /// </summary>
    private List<MagicClashSceneData> mAchievementCheck = null;
    private int mTimeCost;
    /// <summary>
    /// Game weekday (1 to 7) recorded at page init; it is -1 until then, which keeps Update from
    /// closing the page before InitializePage runs.
    /// </summary>
    private int WeekdayPos = -1;
    private int pos;
    /// <summary>
    /// Set once the player confirms the day-change dialog, so ShutPage shows no further dialog
    /// while the page closes.
    /// </summary>
    private bool mShuting = false;

    public UIMagicClashDungeonPage()
    {

    }

    /// <summary>
    /// Factory for the page: adds the component to the UI root and sets its page id, open
    /// animation, asset bundle entry and disposal flags before returning it.
    /// </summary>
    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.UIRoot.AddComponent<UIMagicClashDungeonPage>();
        page.PageID = UIPageIDs.PAGE_ID_MAGICCLASH;
        page.IsTop = true;
        page.PageAnimInType = (int)UIAnimationType.ScaleFromTopHalfQuarter;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsShow3DBackground = false;
        page.StrAssetBundle = new string[] { "ui/dungeon:NewMagicClashUIPage" };
        return page;
    }

    /// <summary>
    /// Reads sceneType, fromBattle (any value above zero counts as true) and findItemID from
    /// OpenPara when present; missing fields leave the defaults unchanged.
    /// </summary>
    public override void InitOpenParam()
    {
        if (OpenPara != null)
        {
            if (OpenPara.HasField("sceneType"))
            {
                mSceneType = (int)OpenPara["sceneType"].n;
            }
            if (OpenPara.HasField("fromBattle"))
            {
                mFromBattle = (int)OpenPara["fromBattle"].n > 0 ? true : false;
            }
            if (OpenPara.HasField("findItemID"))
            {
                mFindID = (int)OpenPara.GetField("findItemID").n;
            }
        }
        // 以上的OpenPara要先赋值，因此延后调用
        base.InitOpenParam();
    }

    /// <summary>
    /// Registers the event handlers, caches the rank, list and right-panel objects, hides the row
    /// templates, then starts the info request and records the current game weekday.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();


        // Every event registered here is removed again in Dispose, so the two lists must stay in
        // step.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, new CoreEvent.EventCallback(OnMoneyChange));
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_MAGICCLASH_GET_FINISH_COUNT, new CoreEvent.EventCallback(OnGetcount));   //成功回调扫荡，兼容播完动画的调用以及没有文件加载
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_MAGICCLASH_GET_INFO, new CoreEvent.EventCallback(OnGetMagicClashInfo));
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_END_DUNGEON, new CoreEvent.EventCallback(OnBattleResultResponse));
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_MAGICCLASH_RANK, new CoreEvent.EventCallback(OnMagicClashRank));
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_MAGICCLASH_BUYCOUNT, new CoreEvent.EventCallback(OnMagicClashRefresh));
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_MAGICCLASH_REWARD, new CoreEvent.EventCallback(OnMagicClashReward));
        mRoot = FindElementGo("NewMagicClashUIPage");
        //排名和奖励界面
        mRank = FindElementGo("NewMagicClashUIPage/ImgFrame/GrpRank");
        mMagicClashRank = FindElementGo(mRank, "BtnRank");
        GameObject itemRank = FindElementGo(mRank, "BtnRank/PlayerRank/Item0");
        // The row templates are kept inactive; FillRankPart and OnBtnReward clone them into the
        // list containers.
        UIBasePage.DisActiveGo(itemRank);
        GameObject itemReward = FindElementGo(mRank, "BtnReward/PlayerReward/Task0");
        UIBasePage.DisActiveGo(itemReward);
        mMagicClashReward = FindElementGo(mRank, "BtnReward");
        // The page opens on the rank tab; mCurrentType stays 0 until a tab button is pressed.
        UIBasePage.ActiveGo(mMagicClashRank);
        UIBasePage.DisActiveGo(mMagicClashReward);
        Button button = FindElement<Button>(mRank, "BtnRankGo");
        AddButtonEventListener(button, new ButtonListenerNoParam(OnBtnRank));
        button = FindElement<Button>(mRank, "BtnRewardGo");
        AddButtonEventListener(button, new ButtonListenerNoParam(OnBtnReward));

        mLocalPlayer = GameMgr.Instance.LocalPlayerInfo;

        mOrigeParent = FindElementGo("NewMagicClashUIPage/ImgFrame/GrpLeft/List");
        mOrigeItem = FindElementGo(mOrigeParent, "Item");

        imgBg = FindElementGo("NewMagicClashUIPage/ImgFrame/GrpRight");
        GameObject expGo = FindElementGo(imgBg, "Exp");
        Button btnBuyPower = FindElement<Button>(imgBg, "BtnPlus");
        AddButtonEventListener(btnBuyPower, new ButtonListenerNoParam(OnBtnAdd));

        UIBasePage.ActiveGo(expGo);

        mMagicClashData = mLocalPlayer.SceneMgr.MagicClashScene;
        // Until the info response arrives, mScenes points at an empty list.
        mScenes = mResourceSceneItem;

        // A loading animation is shown only when no info request is already pending;
        // OnGetMagicClashInfo clears it through mAnimActionId.
        if (!mMagicClashData.IsRequesting) {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
        mMagicClashData.RequestGetMagicClashInfo();

        int weekday;           
        // Game weekday: DayOfWeek numbers Sunday as 0, hours before 05:00 count as the previous
        // day, and Sunday is mapped to 7, giving Monday 1 through Sunday 7. Example: Monday 03:00
        // gives 1 - 1 = 0, then (0 + 7) % 7 = 0, then 7, so it is still Sunday; Sunday 03:00 gives
        // -1, then 6.
        weekday = (int)TimeSync.LocalDateTime.DayOfWeek;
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

        

        // Hooks the top menu refresh and the right panel's sweep, battle and team buttons.
        Initialize();
    }

    /// <summary>
    /// Guarded by IsDisposed, so a second call does nothing; removes the listeners registered in
    /// InitializePage and drops cached references before the base disposal.
    /// </summary>
    public override void Dispose()
    {

        if (IsDisposed)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, new CoreEvent.EventCallback(OnMoneyChange));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_MAGICCLASH_GET_FINISH_COUNT, new CoreEvent.EventCallback(OnGetcount));   //成功回调扫荡，兼容播完动画的调用以及没有文件加载
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_MAGICCLASH_GET_INFO, new CoreEvent.EventCallback(OnGetMagicClashInfo));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_END_DUNGEON, new CoreEvent.EventCallback(OnBattleResultResponse));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_MAGICCLASH_BUYCOUNT, new CoreEvent.EventCallback(OnMagicClashRefresh));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_MAGICCLASH_RANK, new CoreEvent.EventCallback(OnMagicClashRank));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_MAGICCLASH_REWARD, new CoreEvent.EventCallback(OnMagicClashReward));

        mBuyCntPart = null;
        mLocalPlayer = null;
        mMagicClashData = null;
        mScenes = null;
        mCurSceneItem = null;
        mCurrentChooseGo = null;
        mOrigeItem = null;
        mOrigeParent = null;
        mMinisBtn = null;
        mAddBtn = null;

        base.Dispose();
    }

    /// <summary>
    /// Clears the pending flag on a lost connection, so the next InitializePage treats no request
    /// as in flight and shows its loading animation again.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        if (mMagicClashData != null) {
            mMagicClashData.IsRequesting = false;
        }
    }
    
    // Fill GameObject's content  
    public override void FillContent(){
        // Draws the top menu and shows the page; scene content is filled later, when the info and
        // count responses arrive.
        base.FillContent();

        FillTopMenu();
        Show();

        Animator animator = this.FindElement<Animator>("NewMagicClashUIPage/TopMenu");
        if (animator != null) { animator.enabled = true; }
        
        //判断是否升级等弹出页面
        int tmpEndBattlePopPage = GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage;
        // EndBattlePopPage names a page to open after a battle; each case resets it to 0 first, so
        // the follow-up page opens only once.
        switch (tmpEndBattlePopPage) {
            case UIPageIDs.PAGE_ID_DRAW_CARD:
                GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DRAW_CARD);//升级
                break;
            case UIPageIDs.PAGE_ID_FELLOW:
                GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                // The fellow page is opened for the first fellow in the inventory, and only when
                // that list is non-empty; the flag is cleared either way.
                List<PlayerActor> fellowHaveEquip = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
                if (fellowHaveEquip != null && fellowHaveEquip.Count > 0) {
                    JSONObject jO = new JSONObject();
                    jO.AddField("starLevelUp", fellowHaveEquip[0].ID);
                    jO.AddField("skipCloseAnimation", true);//参数：立即打开，无开门动画
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW, jO);//武将
                }
                break;
            case UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM:
                GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                JSONObject failDramaPage = new JSONObject();
                failDramaPage.AddField("skipCloseAnimation", true);//参数：立即打开，无开门动画
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, failDramaPage);
                break;
        }
    }

    private void FillTopMenu()
    {
        GameObject menu = FindElementGo("NewMagicClashUIPage/TopMenu");
        FillMenu(menu);
        Text title = this.FindElement<Text>(menu, "ImgFlag/Title");
        if (title != null)
        {
            FillText(title, KeywordsMgr.T("MSG_MAGICCLASH"));  
        }

    }

    /// <summary>
    /// Fills the rank tab from mMagicClashData.Rankitems and the player's best time, reusing rows
    /// named Item0, Item1 and so on and cloning the template for missing ones, then hides leftover
    /// rows and refreshes the reward claim states.
    /// </summary>
    private void FillRankPart()
    {
        GameObject rankListGo = FindElementGo(mMagicClashRank, "PlayerRank/List");
        GameObject rankItemTemplate = FindElementGo(mMagicClashRank, "PlayerRank/Item0");
        mItems = mMagicClashData.Rankitems;
        mTimeCost = mMagicClashData.SelfBestTime;

        // A best time of 0 means no recorded run.
        if (mTimeCost == 0)
        {
            Text thisTime = this.FindElement<Text>(mRoot, "ImgFrame/CostTime");
            UIBasePage.FillText(thisTime, KeywordsMgr.T("MSG_MAGICCLASH_MYTIME_NOT_HAVE"));
        }
        else
        {
            Text thisTime = this.FindElement<Text>(mRoot, "ImgFrame/CostTime");
            // Times are in milliseconds; the remainder after whole minutes gives the seconds and
            // milliseconds shown. Example: 75432 gives 75432 % 60000 = 15432, so 15 seconds and
            // 432 ms, printed with two and three digits.
            int mThisSecond1 = (int)mTimeCost / 60000;
            int mThisMillisecond1 = (int)mTimeCost % 60000 / 1000;
            int mThisMillisecond2 = (int)mTimeCost % 60000 % 1000;
            FillText(thisTime, KeywordsMgr.T("MSG_MAGICCLASH_MYTIME_HAVE")
                         + string.Format("{0:D2} " + KeywordsMgr.T("MSG_MAGICCLASH_SEC") + " {1:D3}", mThisMillisecond1, mThisMillisecond2));

        }

        Log.d("排行榜上榜人员数目：" + mItems.Count);

        for (int i = 0; i < mItems.Count; ++i)
        {
            GameObject ItemRankGo = FindElementGo(rankListGo, "Item" + i);
            if (ItemRankGo == null)
            {
                // New clones are appended under the list and named, so the next refill finds and
                // reuses them.
                ItemRankGo = GameObject.Instantiate(rankItemTemplate);
                ItemRankGo.name = "Item" + i;
                ItemRankGo.transform.SetParent(rankListGo.transform);
                ItemRankGo.transform.localScale = Vector3.one;
            }



            Image headIcon = this.FindElement<Image>(ItemRankGo, "GrpRank/Head");
            Image rank = this.FindElement<Image>(ItemRankGo, "GrpRank/Rank");
            Text Name = this.FindElement<Text>(ItemRankGo, "GrpRank/Name");
            Text Time = this.FindElement<Text>(ItemRankGo, "GrpRank/Time");
            Text ServerId = this.FindElement<Text>(ItemRankGo, "GrpRank/Server/ServerName");

            UIBasePage.FillText(Name, mItems[i].name);
            UIBasePage.FillText(ServerId, "["+ mItems[i].serverId +KeywordsMgr.T("MSG_MAGICCLASH_SERVER_NAME"));
            int mSecond = mItems[i].costTime / 60000;
            int mMillisecond1 = (int)mItems[i].costTime % 60000 / 1000;
            int mMillisecond2 = (int)mItems[i].costTime % 60000 % 1000;
            UIBasePage.FillText(Time, "" + string.Format("{0:D2} " + KeywordsMgr.T("MSG_MAGICCLASH_SEC") + " {1:D3}", mMillisecond1, mMillisecond2));
            UIUtility.FillPlayerIcon(mItems[i].head_icon_id, headIcon);
            // Rows 0 to 2 use dedicated medal sprites, and rows 3 to 9 use the numbered sprites
            // arena_num_4 to arena_num_10; rows from 10 on keep whatever sprite the cloned row
            // already had.
            if (i==0)
            {
                UIBasePage.FillImage(rank, "res/atlas_maincity", "arena_num_1st");
            } else if (i == 1) {
                UIBasePage.FillImage(rank, "res/atlas_maincity", "arena_num_2nd");
            } else if (i == 2){
                UIBasePage.FillImage(rank, "res/atlas_maincity", "arena_num_3rd");
            } else if (i >= 3 && i <= 9)
            {
                UIBasePage.FillImage(rank, "res/atlas_maincity", "arena_num_" + (i + 1));
            }

            if (ItemRankGo != null)
            {
                Button button = ItemRankGo.GetComponent<Button>();
                if (button == null)
                {
                    // Rows are reused across refills, so an existing button has its old listeners
                    // removed before the new one is added, leaving a single handler per row.
                    button = ItemRankGo.gameObject.AddComponent<Button>();
                }
                else
                {
                    RemoveAllButtonListeners(button);
                }
                //添加到延后执行
                int rankNum = i;

                AddButtonEventListener(button, (Button b) => {
                    // The scene id is read when the row is clicked, so it follows the scene chosen
                    // at that moment.
                    OnCheckItem1(rankNum, mCurSceneItem.SceneID);
                });
            }
            UIBasePage.ActiveGo(ItemRankGo);
        }

        // Rows beyond the current rank count are hidden by name; childCount also includes the
        // template, so some names may not exist, and the null check skips them.
        for (int j = mItems.Count; j < rankListGo.transform.childCount; ++j)
        {
            GameObject Itemflog = FindElementGo(rankListGo, "Item" + j);
            if (Itemflog != null)
            {
                UIBasePage.DisActiveGo(Itemflog);
            }
        }

        // Claim states depend on the scene's reward table and are refreshed with every rank fill.
        RefreshReward();


    }


    private void Initialize()
    {
        // back button listener
        GameObject menu = FindElementGo("NewMagicClashUIPage/TopMenu");
        InitAutoRefreshTopMenu(menu);

        GameObject grpRight = FindElementGo("NewMagicClashUIPage/ImgFrame/GrpRight");
        Button btnSweep = FindElement<Button>(grpRight, "BtnSweep");
        AddButtonEventListener(btnSweep, new ButtonListenerNoParam(OnBtnSweep));
        Button btnGoBattle = FindElement<Button>(grpRight, "BtnGo");
        AddButtonEventListener(btnGoBattle, new ButtonListenerNoParam(OnBtnStartBattle));
        Button desTeam = FindElement<Button>(grpRight, "BtnTeam");
        AddButtonEventListener(desTeam, new ButtonListenerNoParam(OnBtnTeam));
    }

    /// <summary>
    /// Builds one entry per scene under the list parent, named Item plus its index, shows each one
    /// as unlocked or as locked with a hint, then hides the template.
    /// </summary>
    private void FillDungeonList()
    {
        for (int i = 0; i < mScenes.Count; ++i)
        {
            // Indices run from last to first; on a first fill each clone is appended after the
            // previous one, so the last scene's entry comes first among the clones.
            int realIdx = mScenes.Count - 1 - i;
            GameObject destItemClone = FindElementGo(mOrigeParent, "Item" + realIdx);
            if (destItemClone == null)
            {
                destItemClone = GameObject.Instantiate(mOrigeItem);
                destItemClone.transform.SetParent(mOrigeParent.transform);
                destItemClone.transform.localScale = Vector3.one;
                destItemClone.name = "Item" + realIdx;
            }

            ResourceSceneItem curDridungeon = mScenes[realIdx];
            GameObject lockGrp = FindElementGo(destItemClone, "Lock");
            GameObject unlockGrp = FindElementGo(destItemClone, "Unlock");

            // unlockCondition holds when the previous scene is passed. unlockThird decides whether
            // a locked entry shows a hint: always for index 1, never for index 0, and for later
            // indices only when the scene two back is passed and the previous scene meets its own
            // condition.
            bool unlockCondition = true;
            bool unlockThird = false;
            ResourceSceneItem preDridungeon = null;
            if (realIdx > 0)
            {
                preDridungeon = mScenes[realIdx - 1];
                if (!preDridungeon.IsPass)
                {
                    unlockCondition = false;
                }
            }
            if (realIdx > 1)
            {
                ResourceSceneItem beforePreDridungeon = mScenes[realIdx - 2];
                if (beforePreDridungeon.IsPass && preDridungeon.CheckUnLockCondition())
                {
                    unlockThird = true;
                }
            }
            else if (realIdx == 1)
            {
                unlockThird = true;
            }

            // An entry is unlocked when its own condition holds and it is either first or its
            // predecessor is passed. Example: scene 0 passed and scene 1 not passed, with all
            // conditions met: index 1 is unlocked, index 2 is locked with a hint naming scene 1,
            // and index 3 is locked with no hint because index 1 is not passed.
            if ((curDridungeon.CheckUnLockCondition()) && ((realIdx == 0) ||(unlockCondition == true)))
            {
                Text title = this.FindElement<Text>(unlockGrp, "Level");
                UIBasePage.FillText(title, curDridungeon.Description);

                GameObject sel = FindElementGo(unlockGrp, "Select");
                // Reference comparison: the entry holding the current scene object gets the select
                // marker and becomes mCurrentChooseGo.
                if (curDridungeon == mCurSceneItem)
                {
                    mCurrentChooseGo = destItemClone;
                    UIBasePage.ActiveGo(sel);
                }
                else
                {
                    UIBasePage.DisActiveGo(sel);
                }

                UIBasePage.DisActiveGo(lockGrp);
                UIBasePage.ActiveGo(unlockGrp);
            }
            else
            {
                Text preTitle = this.FindElement<Text>(lockGrp, "Misson");

                if (unlockThird)
                {
                    if (preTitle != null)
                    {
                        UIBasePage.ActiveGo(preTitle.gameObject);
                    }

                    // A hinted locked entry names its own unmet condition first; otherwise it asks
                    // the player to pass the previous scene.
                    if (!curDridungeon.CheckUnLockCondition())
                    {
                        UIBasePage.FillText(preTitle, curDridungeon.UnLockConditionDes + KeywordsMgr.T("NOTICE_OPEN"));
                    }
                    else if (preDridungeon != null)
                    {
                        UIBasePage.FillText(preTitle, String.Format(KeywordsMgr.T("MSG_RESOURCE_PRE_PASS"), preDridungeon.Description));
                    }
                }
                else
                {
                    UIBasePage.DisActiveGo(preTitle.gameObject);
                }

                Text title = this.FindElement<Text>(lockGrp, "Name");
                UIBasePage.FillText(title, curDridungeon.Description);
                UIBasePage.ActiveGo(lockGrp);
                UIBasePage.DisActiveGo(unlockGrp);
            }

            UIBasePage.ActiveGo(destItemClone);
            if (destItemClone != null)
            {
                Button button = destItemClone.GetComponent<Button>();
                // Entries are reused on refill, so old click handlers are removed before the
                // scene-bound handler is added.
                RemoveAllButtonListeners(button);
                //界面按钮响应
                AddButtonEventListener(button, new ButtonListenerWithParam2(OnBtnChooseDungeon), curDridungeon);
            }
        }

        UIBasePage.DisActiveGo(mOrigeItem);
    }
    
    private void OnUpdateResourceDungeonCellData(GameObject itemGo, int idx)
    {
        if (idx < 0 || idx >= mScenes.Count)
        {
            return;
        }
    }

    /// <summary>
    /// Fills the right panel for mCurSceneItem: the weekday resist hint, reward icons, the buy-play
    /// button, recommended and own power, maximum gold, and the sweep and battle buttons with the
    /// remaining play count; it also requests the scene's rank list.
    /// </summary>
    private void FillDungeonInfo()
    {
        GameObject grpRight = FindElementGo("NewMagicClashUIPage/ImgFrame/GrpRight");
        GameObject grpReward = FindElementGo(grpRight, "Reward");
        GameObject itemGo = FindElementGo(grpReward, "Item");
        GameObject GrpResistAttentionGo = FindElementGo(grpRight, "ResistAttention/PhysicalResist");
        GameObject GrpResistAttentionGo1 = FindElementGo(grpRight, "ResistAttention/MagicResist");
        GameObject GrpResistAttentionGo2 = FindElementGo(grpRight, "ResistAttention/DoubleResist");
        // Taken before any clone is made; the hide loop below runs up to this count and skips
        // names that do not exist.
        int maxChildCount = grpReward.transform.childCount;
        int weekday;
        weekday = (int)TimeSync.LocalDateTime.DayOfWeek;
        if (TimeSync.LocalDateTime.Hour < 5)
        {
            weekday -= 1;
        }
        weekday = (weekday + 7) % 7;
        if (weekday == 0)
        {
            weekday = 7;
        }
        // Same game-weekday rule as InitializePage. Days ONE, THREE and FIVE show the physical
        // resist hint, TWO, FOUR and SIX show the magic one, and every remaining day shows the
        // double resist hint.
        switch (weekday)
        {
            case (int)CHINESE_DAYOFWEEK.ONE:
            case (int)CHINESE_DAYOFWEEK.THREE:
            case (int)CHINESE_DAYOFWEEK.FIVE:
                UIBasePage.ActiveGo(GrpResistAttentionGo);
                UIBasePage.DisActiveGo(GrpResistAttentionGo1);
                UIBasePage.DisActiveGo(GrpResistAttentionGo2);
                break;
            case (int)CHINESE_DAYOFWEEK.TWO:
            case (int)CHINESE_DAYOFWEEK.FOUR:
            case (int)CHINESE_DAYOFWEEK.SIX:
                UIBasePage.DisActiveGo(GrpResistAttentionGo);
                UIBasePage.ActiveGo(GrpResistAttentionGo1);
                UIBasePage.DisActiveGo(GrpResistAttentionGo2);
                break;
            default:
                UIBasePage.DisActiveGo(GrpResistAttentionGo);
                UIBasePage.DisActiveGo(GrpResistAttentionGo1);
                UIBasePage.ActiveGo(GrpResistAttentionGo2);
                break;
        }
        Log.d("今天是周" + weekday);


        ItemData[] showItems = mCurSceneItem.ShowItems;
        int showNum = showItems.Length;
        // The rank response comes back through OnMagicClashRank, which redraws the rank tab; the
        // tab reopened below uses the data held until then.
        mMagicClashData.RequestGetMagicClashRank(mCurSceneItem.SceneID);
        Log.d("页面当前type为" + mCurrentType);
        // mCurrentType keeps the tab the player last picked, so changing scene redraws that same
        // tab for the new scene.
        if (mCurrentType == 1)
        {
            Log.d("页面转换为rank"); 
            OnBtnRank();
        }else if (mCurrentType == 2) {
            Log.d("页面转换为reward");
            OnBtnReward();
        }

        for (int i = 0; i < showNum; ++i)
        {
            GameObject rewardGo = FindElementGo(grpReward, "reward" + i);
            if (rewardGo == null)
            {
                rewardGo = GameObject.Instantiate(itemGo);
                rewardGo.name = "reward" + i;
                rewardGo.transform.SetParent(grpReward.transform);
                rewardGo.transform.localScale = Vector3.one;
            }

            Image imgItem = this.FindElement<Image>(rewardGo, "ImgItem");
            ItemData itemData = showItems[i];

            UIUtility.FillIcon(itemData.ID, imgItem);

            if (imgItem != null)
            {
                imgItem.raycastTarget = true;
                Button button = imgItem.GetComponent<Button>();
                if (button == null)
                {
                    button = imgItem.gameObject.AddComponent<Button>();
                }
                else
                {
                    RemoveAllButtonListeners(button);
                }
                // itemData is declared inside the loop, so each icon's handler shows its own item.
                AddButtonEventListener(button, (b) => {
                    OnCilckShowItemInfo(b, itemData.ID);
                });
            }

            Image imgFrame = this.FindElement<Image>(rewardGo, "ImgFrame");
            UIUtility.FillFrameByID(itemData.ID, imgFrame);

            Text countText = this.FindElement<Text>(rewardGo, "LblNumberLevel");
            UIBasePage.FillText(countText, itemData.Count);
        }
        for (int j = showNum; j < maxChildCount; ++j)
        {
            GameObject rewardGo = FindElementGo(grpReward, "reward" + j);
            if (rewardGo != null)
            {
                UIBasePage.DisActiveGo(rewardGo);
            }
        }
        UIBasePage.DisActiveGo(itemGo);

        GameObject btnPlus = FindElementGo(imgBg, "BtnPlus");

        mCurVipItem = GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem;
        // Example: a VIP limit of 5 with 2 already bought gives 3, so the plus button shows; at 0
        // or below it is hidden.
        mMaxBuyCnt = mCurVipItem.MagicClashBuyTimes - mMagicClashData.HaveBuyCount;

        if (mMaxBuyCnt > 0) {
            UIBasePage.ActiveGo(btnPlus);
        } else {
            UIBasePage.DisActiveGo(btnPlus);
        }

        Text title1 = this.FindElement<Text>(grpRight, "Fight");//战力
        UIBasePage.FillText(title1, mCurSceneItem.RecommendMight);
        title1 = this.FindElement<Text>(grpRight, "FightMine");//战力
        UIBasePage.FillText(title1, mLocalPlayer.FightPower);
        Text title2 = this.FindElement<Text>(grpRight, "RewardMax");
        UIBasePage.FillText(title2, mCurSceneItem.MaxGold);
        Image btnBattle = this.FindElement<Image>(grpRight, "BtnGo");
        Image btnSweep = this.FindElement<Image>(grpRight, "BtnSweep");
        GameObject Sweeplock = FindElementGo(grpRight, "BtnSweep/Lock");
        Text title3 = this.FindElement<Text>(grpRight, "Times/Amount");//可挑战次数
        if (mMagicClashData != null) {
            // sweepDetail is read at SceneID - 1, so scene ids start at 1 and match array
            // positions. Sweep is yellow and unlocked only with plays left and a flag of 1; with
            // no plays left and a flag of 1 it is grey but unlocked; any other case shows the
            // lock.
            if (mMagicClashData.RestPlayCount > 0 && mMagicClashData.sweepDetail[mCurSceneItem.SceneID - 1] == 1) {
                UIBasePage.FillImage(btnSweep, "res/atlas_newcommon", "btn_yellow");
                UIBasePage.DisActiveGo(Sweeplock);
                Log.d("该关卡扫荡开启结果为 " + mMagicClashData.sweepDetail[mCurSceneItem.SceneID - 1]);
            } else if (mMagicClashData.RestPlayCount == 0 && mMagicClashData.sweepDetail[mCurSceneItem.SceneID - 1] == 1) {
                UIBasePage.DisActiveGo(Sweeplock);
                UIBasePage.FillImage(btnSweep, "res/atlas_newcommon", "btn_grey");
            } else {
                UIBasePage.ActiveGo(Sweeplock);
                UIBasePage.FillImage(btnSweep, "res/atlas_newcommon", "btn_grey");
            }
            // The total is the base count plus purchases; e.g. 3 base plays and 2 bought, with
            // none left, shows a red 0 over 5.
            if (mMagicClashData.RestPlayCount <= 0) {
                UIBasePage.FillImage(btnBattle, "res/atlas_newcommon", "btn_grey");
                UIBasePage.FillText(title3, string.Format("<color={0}>{1}</color>", "#f43e35", mMagicClashData.RestPlayCount) + "/" + (mMagicClashData.MaxPlayCount + mMagicClashData.HaveBuyCount));
            } else {
                UIBasePage.FillImage(btnBattle, "res/atlas_newcommon", "btn_yellow");
                UIBasePage.FillText(title3, "" + mMagicClashData.RestPlayCount + "/" + (mMagicClashData.MaxPlayCount + mMagicClashData.HaveBuyCount));
            }
        }
    }

    /// <summary>
    /// Loads the buy popup through a callback on first use; once it is loaded, later clicks only
    /// reset and show it.
    /// </summary>
    private void OnBtnAdd()
    {
        if (mBuyCntPart == null)
        {
            if (!mIsLoadBuyCntPart)
            {
                mIsLoadBuyCntPart = true;
                ResMgr.Instance.LoadGameObjectAsset("ui/commprefab", "PopupBuyTimes", new ResMgr.GameObjectLoaderCallback(OnBuyCntGoLoad));
            }
        }
        else
        {
            FillBuyCntPart();
        }
    }

    /// <summary>
    /// Places the loaded popup under the page root, gives it a GraphicRaycaster so its own canvas
    /// receives clicks, and sorts it three above the page so it draws on top; it then wires the
    /// buttons and fills the popup.
    /// </summary>
    private void OnBuyCntGoLoad(GameObject go)
    {
        if (go != null)
        {
            mBuyCntPart = go;
            mBuyCntPart.transform.SetParent(mRoot.transform);
            mBuyCntPart.transform.localPosition = Vector3.zero;
            mBuyCntPart.transform.localScale = Vector3.one;
            UIBasePage.ActiveGo(mBuyCntPart);

            GraphicRaycaster ray = mBuyCntPart.GetComponent<GraphicRaycaster>();
            if (ray == null)
            {
                mBuyCntPart.AddComponent<GraphicRaycaster>();
            }

            Canvas canvas = mBuyCntPart.GetComponent<Canvas>();
            if (canvas != null)
            {
                canvas.overrideSorting = true;
                canvas.sortingOrder = SortingOrder + 3;
            }

            Button btnClose = this.FindElement<Button>(mBuyCntPart, "GrpFrame/BtnClose");
            AddButtonEventListener(btnClose, new ButtonListenerNoParam(OnClickCloseBuyCntPart));
            Button btnBuy = this.FindElement<Button>(mBuyCntPart, "GrpFrame/BtnBuy");
            AddButtonEventListener(btnBuy, new ButtonListenerNoParam(OnClickBuyCnt));
            mMinisBtn = this.FindElement<Button>(mBuyCntPart, "GrpFrame/ImgOperateInfoBG/BtnMinus");
            AddButtonEventListener(mMinisBtn, new ButtonListenerNoParam(OnClickMinusBuyCnt));
            mAddBtn = this.FindElement<Button>(mBuyCntPart, "GrpFrame/ImgOperateInfoBG/BtnAdd");
            AddButtonEventListener(mAddBtn, new ButtonListenerNoParam(OnClickAddBuyCnt));
            mTimesInput = this.FindElement<InputField>(mBuyCntPart, "GrpFrame/ImgOperateInfoBG/ImgSellNumBG");

            FillBuyCntPart();
        }
    }

    /// <summary>
    /// Each opening starts from one purchase; when no purchase is left, both step buttons are
    /// disabled.
    /// </summary>
    private void FillBuyCntPart()
    {
        count = 1;
        mMaxBuyCnt = mCurVipItem.MagicClashBuyTimes - mMagicClashData.HaveBuyCount;
        if (mMaxBuyCnt < 1)
        {
            UIUtility.DisableButton(mAddBtn);
            UIUtility.DisableButton(mMinisBtn);
        }
        else
        {
            UIUtility.EnableButton(mAddBtn);
            UIUtility.EnableButton(mMinisBtn);
        }
        ChangeBuyTimes(count);
        UIBasePage.ActiveGo(mBuyCntPart);
    }

    private void ChangeBuyTimes(int times)
    {
        SetCanBuyLeftCnt(times);
        SetBuyCntCost(times);
    }

    private void SetCanBuyLeftCnt(int times)
    {
        Text timesHintText = this.FindElement<Text>(mBuyCntPart, "GrpFrame/LblTimeHint");
        // Shows the purchases left after this choice over the VIP limit; e.g. a limit of 5 with 2
        // bought and 3 chosen leaves 0, shown in red.
        int left = mMaxBuyCnt - times;

        string textContent = System.String.Empty;
        if (left == 0)
        {
            textContent = System.String.Format("<color=#f43e35>{0}/{1}</color>", left , mCurVipItem.MagicClashBuyTimes);
        }
        else
        {
            textContent = System.String.Format("<color=#a8ee39>{0}/{1}</color>", left, mCurVipItem.MagicClashBuyTimes);
        }

        UIBasePage.FillText(timesHintText, textContent);
    }

    private void SetBuyCntCost(int times)
    {
        mTimesInput.text = times.ToString();
        Text costText = this.FindElement<Text>(mBuyCntPart, "GrpFrame/ImgCurrency0/LblNum");
        VipData vipData = GameMgr.Instance.LocalPlayerInfo.VIP;
        int magicClashHaveBuyCnt = mMagicClashData.HaveBuyCount;
        mTotalCost = 0;
        // Each purchase has its own price by its running index; e.g. 2 bought and a count of 3 sum
        // the prices for indices 2, 3 and 4. The bound uses the field count, which is the value
        // every caller passes as times.
        for (int i = magicClashHaveBuyCnt; i < magicClashHaveBuyCnt + count; ++i)
        {
            mTotalCost += vipData.GetBuyMagicClashCntCost(i);
        }
        // Red text marks a total above the player's credit.
        if (GameMgr.Instance.LocalPlayerInfo.Credit >= mTotalCost)
        {
            UIBasePage.FillText(costText, System.String.Format("<color=#000000>{0}</color>", mTotalCost));
        }
        else
        {
            UIBasePage.FillText(costText, System.String.Format("<color=#f43e35>{0}</color>", mTotalCost));
        }
    }

    private void OnClickMinusBuyCnt()
    {
        // Keeps count at 1 or more; reaching 1 greys the minus button, and any step down
        // re-enables the plus button.
        if (count <= 1) return;
        UIUtility.EnableButton(mAddBtn);
        count--;
        if (count <= 1)
        {
            UIUtility.DisableButton(mMinisBtn);
        }
        ChangeBuyTimes(count);
    }

    private void OnClickAddBuyCnt()
    {
        // Stops at mMaxBuyCnt; e.g. with 3 allowed the count goes 1, 2, 3, and the next click
        // greys the plus button instead of adding.
        if (count >= mMaxBuyCnt)
        {
            UIUtility.DisableButton(mAddBtn);
            return;
        }
        UIUtility.EnableButton(mMinisBtn);
        count++;
        ChangeBuyTimes(count);
    }

    private void OnClickBuyCnt()
    {
        // Checks the limit, then the credit against the last computed total. A request code of 0
        // starts the loading animation that OnMagicClashRefresh clears, and the popup is hidden
        // after any request attempt.
        if (mMaxBuyCnt > 0 && mMaxBuyCnt >= count)
        {
            if (GameMgr.Instance.LocalPlayerInfo.Credit >= mTotalCost)
            {
                int code = mMagicClashData.RequestGetMagicClashBuyCount(count);
                if (code == 0) {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
                UIBasePage.DisActiveGo(mBuyCntPart);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
            }
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAX_BUY_TIME"));
        }
    }

    private void OnClickCloseBuyCntPart()
    {
        UIBasePage.DisActiveGo(mBuyCntPart);
        // Redraws the right panel when the popup closes, so the buy button and counts are current.
        FillDungeonInfo();
    }

    //排名奖励功能
    private void OnBtnRank()
    {
        // Remembered so FillDungeonInfo reopens the rank tab after a scene change.
        mCurrentType = 1;

        Image ImgBtnRank = this.FindElement<Image>(mRank, "BtnRankGo");
        Image ImgBtnReward = this.FindElement<Image>(mRank, "BtnRewardGo");

        UIBasePage.ActiveGo(mMagicClashRank);
        UIBasePage.DisActiveGo(mMagicClashReward);
        UIBasePage.FillImage(ImgBtnRank, "res/atlas_newcommon", "btn_yellow");
        UIBasePage.FillImage(ImgBtnReward, "res/atlas_newcommon", "btn_normal");
        FillRankPart();

    }
    private void OnBtnReward()
    {
        mCurrentType = 2;

        Image ImgBtnRank = this.FindElement<Image>(mRank, "BtnRankGo");
        Image ImgBtnReward = this.FindElement<Image>(mRank, "BtnRewardGo");

        UIBasePage.DisActiveGo(mMagicClashRank);
        UIBasePage.ActiveGo(mMagicClashReward);

        UIBasePage.FillImage(ImgBtnRank, "res/atlas_newcommon", "btn_normal");
        UIBasePage.FillImage(ImgBtnReward, "res/atlas_newcommon", "btn_yellow");

        // Builds one row per reward tier in the current scene's table, named Task plus its index,
        // each with a time threshold and its reward icons; extra rows are hidden and the claim
        // states refreshed.
        MagicClashRewardsTable magicClashRewardsTable = DataTableMgr.Instance.GetMagicClashRewardsTable(mCurSceneItem.SceneID);
        int rewardNum = magicClashRewardsTable.GetRewardNum();
        GameObject listReward2 = FindElementGo(mMagicClashReward, "PlayerReward/List1");
        GameObject taskTemplate = FindElementGo(mMagicClashReward, "PlayerReward/Task0");
        for (int p = 0; p < rewardNum; ++p) {
            GameObject itemTaskGo = FindElementGo(listReward2, "Task" + p);
            if (itemTaskGo == null) {
                itemTaskGo = GameObject.Instantiate(taskTemplate);
                itemTaskGo.name = "Task" + p;
                itemTaskGo.transform.SetParent(listReward2.transform);
                itemTaskGo.transform.localScale = Vector3.one;
            }
            int nodeTime = magicClashRewardsTable.GetTimeNodeByIndex(p);
            Text nodeTimeText = this.FindElement<Text>(itemTaskGo, "Text");
            // Only the seconds part of the threshold goes into the text: 90000 ms gives 90000 %
            // 60000 = 30000, so 30.
            int mSecond = nodeTime / 60000;
            int mMillisecond1 = (int)nodeTime % 60000 / 1000;
            int mMillisecond2 = (int)nodeTime % 60000 % 1000;

            UIBasePage.FillText(nodeTimeText, string.Format(KeywordsMgr.T("MSG_MAGICCLASH_SECOND_COVER_DIFFICULTY"), mMillisecond1));
            Text Pos = this.FindElement<Text>(itemTaskGo, "pos");
            UIBasePage.FillText(Pos, p);



            GameObject grpReward = FindElementGo(itemTaskGo, "Reward");
            GameObject itemGo = FindElementGo(grpReward, "Item");
            ItemData[] showItems = magicClashRewardsTable.GetRewardByIndex(p);
            int showNum = showItems.Length;

            for (int j = 0; j < showNum; ++j) {
                GameObject rewardGo = FindElementGo(grpReward, "reward" + j);
                if (rewardGo == null) {
                    rewardGo = GameObject.Instantiate(itemGo);
                    rewardGo.name = "reward" + j;
                    rewardGo.transform.SetParent(grpReward.transform);
                    rewardGo.transform.localScale = Vector3.one;
                }

                Image imgItem = this.FindElement<Image>(rewardGo, "ImgItem");
                ItemData itemData = showItems[j];

                UIUtility.FillIcon(itemData.ID, imgItem);

                if (imgItem != null) {
                    imgItem.raycastTarget = true;
                    Button button = imgItem.GetComponent<Button>();
                    if (button == null) {
                        button = imgItem.gameObject.AddComponent<Button>();
                    } else {
                        RemoveAllButtonListeners(button);
                    }
                    AddButtonEventListener(button, (b) => {
                        OnCilckShowItemInfo(b, itemData.ID);
                    });

                }

                Image imgFrame = this.FindElement<Image>(rewardGo, "ImgFrame");
                UIUtility.FillFrameByID(itemData.ID, imgFrame);
                Text countText = this.FindElement<Text>(rewardGo, "LblNumberLevel");

                // Counts of 10000 or more are shown in thousands using integer division, so 25000
                // shows 25k and 12500 shows 12k.
                if (itemData.Count >= 10000) {
                    UIBasePage.FillText(countText, (itemData.Count / 1000) + "k");
                } else {
                    UIBasePage.FillText(countText, itemData.Count);
                }
            }
            UIBasePage.ActiveGo(itemTaskGo);
            UIBasePage.DisActiveGo(itemGo);
        }

        // Rows past the tier count are hidden; names that do not exist are skipped.
        for (int j = rewardNum; j < listReward2.transform.childCount; ++j) {
            GameObject Itemflog = FindElementGo(listReward2, "Task" + j);
            if (Itemflog != null) {
                UIBasePage.DisActiveGo(Itemflog);
            }
        }

        RefreshReward();
    }
    /// <summary>
    /// Sets each tier row's button from its claim state: 0 shows the not-done button, 1 the claim
    /// button, 2 the claimed mark. RewardList is read by tier index, so it needs at least as many
    /// entries as the table has tiers.
    /// </summary>
    private void RefreshReward()
    {
        MagicClashRewardsTable magicClashRewardsTable = DataTableMgr.Instance.GetMagicClashRewardsTable(mCurSceneItem.SceneID);
        int rewardNum = magicClashRewardsTable.GetRewardNum();
        mAchievementCheck = mMagicClashData.RewardList;
        for (int p = 0; p < rewardNum; ++p) {
            GameObject listReward3 = FindElementGo(mMagicClashReward, "PlayerReward/List1");
            GameObject Item = FindElementGo(listReward3, "Task" + p);
            GameObject ItemBtnNo = FindElementGo(Item, "BtnNo");
            GameObject ItemBtnGo = FindElementGo(Item, "BtnGo");
            GameObject ItemBtnYlq = FindElementGo(Item, "yilingqu");

            if (mAchievementCheck[p].rewardCheck == 0) {//未完成状态
                UIBasePage.ActiveGo(ItemBtnNo);
                UIBasePage.DisActiveGo(ItemBtnGo);
                UIBasePage.DisActiveGo(ItemBtnYlq);
                Button btnItemNo = this.FindElement<Button>(Item, "BtnNo");
                AddButtonEventListener(btnItemNo, new ButtonListenerNoParam(OnBtnNoReward));
            } else if (mAchievementCheck[p].rewardCheck == 1) {//完成未领取状态
                UIBasePage.DisActiveGo(ItemBtnNo);
                UIBasePage.ActiveGo(ItemBtnGo);
                UIBasePage.DisActiveGo(ItemBtnYlq);
                Button btnItemGo = this.FindElement<Button>(Item, "BtnGo");
                // The tier index is copied and passed as the handler argument, so each claim
                // button requests its own tier.
                int parm2 = p;
                // Old handlers are removed, so repeated refreshes leave one claim request per
                // click.
                RemoveAllButtonListeners(btnItemGo);
                AddButtonEventListener(btnItemGo, new ButtonListenerWithParam(OnBtnGoReward), parm2);
            } else if (mAchievementCheck[p].rewardCheck == 2) {//完成领取状态
                UIBasePage.DisActiveGo(ItemBtnNo);
                UIBasePage.DisActiveGo(ItemBtnGo);
                UIBasePage.ActiveGo(ItemBtnYlq);
                Button btnItemYlq = this.FindElement<Button>(Item, "yilingqu");
                AddButtonEventListener(btnItemYlq, new ButtonListenerNoParam(OnBtnYiLingQu));
            }
        }
    }

    /// <summary>
    /// Takes the current scene from the shared data and draws the list and right panel; it runs
    /// once both the info and the rest count are available, and again after each later count
    /// response.
    /// </summary>
    private void FirstFill()
    {
        if (mMagicClashData != null)
        {
            mCurSceneItem = mMagicClashData.CurrentScene;
        }

        FillDungeonList();
        FillDungeonInfo();
    }

    //右侧副本信息
    private void OnBtnChooseDungeon(Button btn, object param)
    {
        // Selects a scene if it is unlocked; otherwise it explains why not. The previous scene is
        // found at mScenes[SceneID - 2], so scene ids must equal list position plus one; e.g.
        // SceneID 3 checks mScenes[1].
        ResourceSceneItem gridDesItem = (ResourceSceneItem)param;

        bool unlockCondition = true;
        ResourceSceneItem preDridungeon = null;
        Log.d("当前页面id为：" + gridDesItem.SceneID);
        if (gridDesItem.SceneID > 1)
        {
            preDridungeon = mScenes[(gridDesItem.SceneID) - 2];
            if (!preDridungeon.IsPass)
            {
                unlockCondition = false;
            }
        }
        if (gridDesItem.CheckUnLockCondition() && (unlockCondition != false))
        {
            mCurSceneItem = gridDesItem;
            FillDungeonInfo();

            // The marker moves only when a different entry is picked: the old entry's marker is
            // hidden and the new one shown.
            if (mCurrentChooseGo != btn.gameObject)
            {
                GameObject goSelect = FindElementGo(btn.gameObject, "Unlock/Select");
                GameObject goCurSelected = FindElementGo(mCurrentChooseGo, "Unlock/Select");
                UIBasePage.DisActiveGo(goCurSelected);
                mCurrentChooseGo = btn.gameObject;
                UIBasePage.ActiveGo(goSelect);
            }

        }
        else
        {
            // Locked message: the scene's condition text, a comma if that text is not empty, then
            // a request to pass the previous scene; for scene 1 the open notice is appended
            // instead.
            string msg = gridDesItem.UnLockConditionDes;
            if (preDridungeon != null)
            {
                if (msg != String.Empty)
                {
                    msg += ",";
                }
                msg += String.Format(KeywordsMgr.T("MSG_RESOURCE_PRE_PASS"), preDridungeon.Description);
            }
            else
            {
                msg += KeywordsMgr.T("NOTICE_OPEN");
            }
            UIManager.Instance.MessagePopUp(msg);
        }
    }

    private void OnClickBack()
    {
        Close(null);
    }

    private void OnBtnSweep()
    {
        //已经扫荡，点击提示：大英雄，您已经扫荡了
        if (mMagicClashData.sweepDetail[mCurSceneItem.SceneID - 1] == 0) {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RESOURCE_PASS"));
            return;
        }

        // With plays left, the chosen scene is stored as the current scene, and a scene item for
        // the fixed id 30003, also used by OnBtnStartBattle, is set on SceneMgr before the sweep
        // page opens.
        if (mMagicClashData != null)
        {
            if (mMagicClashData.RestPlayCount <= 0)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH, null);
            }
            else
            {
                mMagicClashData.CurrentScene = mCurSceneItem;
                //根据玩家选择的难度，找到相应战斗地图ID所对应的fighting_ground.sceneID,从而贯穿扫荡协议
                SceneItem scOnGo = new SceneItem(30003, SceneType.MagicClash);
                DungeonItem dong = new DungeonItem(30003, mCurSceneItem.FightDungeonID);
                scOnGo.CurrentDungeon = dong;
                mLocalPlayer.SceneMgr.CurSceneItem = scOnGo;
                //扫荡弹框显示
                JSONObject jData = new JSONObject();

                jData.AddBoolField("overlap", true);
                jData.n = 1;
                if (mFindID != 0)
                {
                    jData.AddField("findItemID", mFindID);
                }
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SWEEP, jData);
            }
        }
    }

    /// <summary>
    /// Shows the top-most day-change dialog, but not after the player has confirmed it. It first
    /// closes any open OK dialog and all loading animations; confirming the dialog closes the page.
    /// </summary>
    private void ShutPage()
    {
        if (!mShuting) {
            UIManager.Instance.CloseOpenPage(UIPageIDs.PAGE_ID_DIALOG_OK);
            UIManager.Instance.MessageMostTopDialog(KeywordsMgr.T("MSG_DAILY_ACTIVITY_MAGICCLASH_SHUTPAGE"), KeywordsMgr.T("BTN_OK"), OnClickShutPage,false);
            UIManager.Instance.CleanAllAnimLoading();
        }
    }
    private void OnClickShutPage(int btn)
    {
        mShuting = true;
        OnClickBack();
    }

    /// <summary>
    /// Runs every frame: it recomputes the game weekday and, once that differs from WeekdayPos,
    /// stores the new day and calls ShutPage, so the dialog is raised once per day change. Example:
    /// at 05:00 on Tuesday the value moves from 1 to 2.
    /// </summary>
    private void Update()
    {
        int weekday;
        weekday = (int)TimeSync.LocalDateTime.DayOfWeek;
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
            ShutPage();

        }

    }
    /// <summary>
    /// Starts a battle only if the game day still matches WeekdayPos; otherwise it calls ShutPage
    /// instead.
    /// </summary>
    private void OnBtnStartBattle()
    {
        int weekday;


        weekday = (int)TimeSync.LocalDateTime.DayOfWeek;
        if (TimeSync.LocalDateTime.Hour < 5)
        {
            weekday -= 1;
        }
        weekday = (weekday + 7) % 7;
        if (weekday == 0)
        {
            weekday = 7;
        }
        if (WeekdayPos != weekday)
        {
            ShutPage();

        }
        else
        {
            SceneItem svStart = null;
            DungeonItem dongStart = null;
            // With no plays left only the tip is shown; the scene objects are created together, so
            // they stay null on that path and the log branch below runs.
            if (mMagicClashData.RestPlayCount <= 0)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH, null);
            }
            else
            {
                mMagicClashData.CurrentScene = mCurSceneItem;
                svStart = new SceneItem(30003, SceneType.MagicClash);
                dongStart = new DungeonItem(30003, mCurSceneItem.FightDungeonID);


            }
            if (svStart != null && dongStart != null)
            {
                svStart.CurrentDungeon = dongStart;
                // The same scene setup as for sweeping is stored in SceneMgr before StartBattle is
                // called.
                mLocalPlayer.SceneMgr.CurSceneItem = svStart;
                BattleStartEndMgr battleStartEndMgr = GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr;
                battleStartEndMgr.StartBattle();
            }
            else
            {
                if (svStart == null)
                    Log.e("resource scene == null");
                else
                    Log.e("resource dungeon == null");
            }

        }

    }

    /// <summary>
    /// 伙伴配置
    /// </summary>
    private void OnBtnTeam()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM);
    }

    /// <summary>
    /// Result code 0 refreshes the top menu and, once a scene is chosen, the right panel; other
    /// codes go to the shared server error handler.
    /// </summary>
    private void OnMoneyChange(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
            if (mCurSceneItem != null)
            {
                FillDungeonInfo();
            }
        }   
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Count response: redraws everything only after the info response has set mIsGetResourceInfo.
    /// </summary>
    private void OnGetcount(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            if (mIsGetResourceInfo)
            {
                FirstFill();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Always clears the loading animation. On success it asks for the rest count, switches mScenes
    /// to the received list, and draws at once if the count is already known; otherwise it waits
    /// for OnGetcount.
    /// </summary>
    private void OnGetMagicClashInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0)
        {
            mMagicClashData.RequestGetMagicClashRestCount();
            mScenes = mMagicClashData.ResourceSceneItem;
            mIsGetResourceInfo = true;
            if (mMagicClashData.IsGetRestCount)
            {
                FirstFill();
            } 

        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// After a battle, the list and panel are redrawn with the data held now; the count request
    /// leads to OnGetcount, which runs FirstFill again and resets the chosen scene to the current
    /// one.
    /// </summary>
    private void OnBattleResultResponse(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            mMagicClashData.RequestGetMagicClashRestCount();
            FillDungeonList();
            FillDungeonInfo();

        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Opens the rank detail page with the zero-based row index and the scene id.
    /// </summary>
    private void OnCheckItem1(int rank, int SceenId)
    {
        JSONObject param = new JSONObject();
        param.AddField("rank", rank);
        param.AddField("SceenId", SceenId);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_MAGICCLASH_RANK, param);

    }

    //排名奖励操作
    private void OnBtnNoReward()
    {
        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RESOURCE_REWORD_FAIL"));
    }
    /// <summary>
    /// Requests the reward for the tier index bound in RefreshReward; the response arrives in
    /// OnMagicClashReward.
    /// </summary>
    private void OnBtnGoReward(object obj)
    {
        int pos = (int)obj;
        Log.d("pos数值为" + pos);
        mMagicClashData.RequestGetMagicClashReward(mCurSceneItem.SceneID, pos);
    }

    private void OnBtnYiLingQu()
    {
        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_BOX_HAVEGET"));
    }


    /// <summary>
    /// Buy response: clears the loading animation and, on success, redraws the top menu and right
    /// panel.
    /// </summary>
    private void OnMagicClashRefresh(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0) {
            FillTopMenu();
            FillDungeonInfo();
        } else {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Rank response to the request sent by FillDungeonInfo.
    /// </summary>
    private void OnMagicClashRank(CoreEvent evt)
    {
        if ((int)evt.Data == 0) {
            FillRankPart();
        } else {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Reward claim response: on success it rebuilds the reward tab, which also switches the view
    /// to it.
    /// </summary>
    private void OnMagicClashReward(CoreEvent evt)
    {
        if ((int)evt.Data == 0) {
            OnBtnReward();
        } else {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
