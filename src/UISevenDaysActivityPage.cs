/*
 * Drives a Unity page for a seven-day activity: a column of seven day tabs, three content tabs
 * (daily welfare reward, daily tasks, half-price goods) and a live countdown to the activity's
 * end. InitInitOpenParam caches the player's activity and scene data, InitializePage looks up the
 * UI, registers three event handlers and asks TaskMgr for the task list, and FillContent then
 * works out the current day and switches the day and content toggles on, whose handlers fill the
 * visible part. mCurDay and mCurDayInfo hold the selected day, and every fill method, cell
 * callback and reward or purchase request reads them. Server replies arrive as events that refresh
 * the parts and red points. Update rechecks the end time once a second, unlocks newly opened days
 * and closes the page when time runs out.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///7日活动
/// </summary>
public class UISevenDaysActivityPage : UIBasePage
{
    private Text mLblEndTime;
    /// <summary>
    /// Gates the countdown in Update. Only InitSevenDayInfo sets it, after mEndTime is assigned, so
    /// Update never reads an unset end time.
    /// </summary>
    private bool mIsStartCalculationTime = false;
    private LocalPlayerInfoData mLocal;
    private SceneData mSceneMgr;
    /// <summary>
    /// Copied from the activity data in InitSevenDayInfo. The starting day and each countdown tick
    /// are both derived from its difference to TimeSync.LocalDateTime.
    /// </summary>
    private DateTime mEndTime;
    private SevenDaysActivityData mActivityData;
    /// <summary>
    /// 当日
    /// </summary>
    private int mCurDay;
    /// <summary>
    /// 每日数
    /// </summary>
    private int mOpenDayCount = 1;
    /// <summary>
    /// 活动标签
    /// </summary>
    private Toggle[] mActivityTog = null;
    /// <summary>
    /// 奖励部分
    /// </summary>
    private GameObject mPrizePart;
    /// <summary>
    /// 任务部分
    /// </summary>
    private GameObject mTaskPart;
    /// <summary>
    /// 半价抢购部分
    /// </summary>
    private GameObject mBuyPart;
    /// <summary>
    /// Entry of SevenDayInfos for the selected day. It is replaced whenever a day toggle turns on,
    /// and it decides what the prize, task and buy parts show and whether their buttons are live.
    /// </summary>
    private SevenDaysItem mCurDayInfo;
    /// <summary>
    /// 奖励Item
    /// </summary>
    private GameObject mInstanceWelfareItem;
    /// <summary>
    /// Parent of the pooled welfare item copies. FillPrizePart and OnSevenDayInfoRefresh use its
    /// childCount to know how many WelfareItemN children may exist.
    /// </summary>
    private GameObject mInstanceWelfareContainer;

    /// <summary>
    /// Task list of the selected day, shared by reference with that day's TodayTarget. The loop
    /// list's cell callback indexes it by cell index, so it must be set before totalCount is
    /// changed.
    /// </summary>
    private List<TaskItem> mTaskList;
    /// <summary>
    /// Half-price list of the selected day. OnClickBuy looks up prices in it by the same index the
    /// cell callback passed.
    /// </summary>
    private List<SevenDayHalfPriceItem> mHalfPriceItemList;

    /// <summary>
    /// Loop lists that call the CellCallback for each row index instead of holding one object per
    /// entry, so row objects are reused for different indices.
    /// </summary>
    private LoopVerticalScrollRect mTaskListScrollRect;
    private LoopVerticalScrollRect mHalfPriceListScrollRect;

    /// <summary>
    /// Interval in seconds between countdown refreshes in Update.
    /// </summary>
    private const float mUpdateSeconds1 = 1.0f;
    /// <summary>
    /// Starts at the full interval, so the first Update after the countdown begins refreshes at
    /// once instead of waiting one second.
    /// </summary>
    private float mUpdateSeconds = mUpdateSeconds1;
    /// <summary>
    /// Holds the remaining time as DateTime ticks; Update turns it into a TimeSpan for display.
    /// </summary>
    private long mRestEndSeconds;
    /// <summary>
    /// Task whose reward was last requested. OnSevenDayTaskRefresh marks it done when the server
    /// accepts the claim.
    /// </summary>
    private TaskItem mCompleteTask;
    /// <summary>
    /// Set before the first welfare item's effect starts loading asynchronously, so repeated
    /// FillPrizePart calls do not start a second load. OnItemEffectLoad sets it back to false when
    /// the effect or its parent is missing.
    /// </summary>
    private bool mIsLoadWelfareEffect = false;
    private ScrollRect mScroll;

    private GameObject mRoot = null;

    public UISevenDaysActivityPage()
        : base()
    {
    }

    /// <summary>
    /// Factory for the UI manager. The page is added as a component on the UI root and is
    /// configured to open and close with window animations, to stay on top, to dispose itself, and
    /// to use the SevenDayUIPage prefab named in its asset bundle list.
    /// </summary>
    public static UIBasePage Creator()
    {
        UISevenDaysActivityPage page = UIManager.Instance.UIRoot.AddComponent<UISevenDaysActivityPage>();
        page.PageID = UIPageIDs.PAGE_ID_SEVEN_DAYS_ACTIVITY;
        page.PageAnimInType = (int)EPageAnimType.PageAnimType_OpenWindow;
        page.PageAnimOutType = (int)EPageAnimType.PageAnimType_CloseWindow;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.StrAssetBundle = new string[]
        {
            "ui/activity:SevenDayUIPage"
		};
        return page;
    }
    /// <summary>
    /// Runs before InitializePage. Sound stays off through setup and toggling, and FillContent
    /// turns it back on at its end.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        CanPlaySound = false;
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mActivityData = mLocal.SevenDaysData;
        mSceneMgr = mLocal.SceneMgr;
    }
    /// <summary>
    /// Removes exactly the three listeners added in InitializePage. Without this the event manager
    /// would keep calling handlers on a page whose fields are nulled below. The pool is cleared
    /// before the references are dropped.
    /// </summary>
    public override void Dispose()
    {
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.EVT_GET_SEVENDAY_INFO_REFRESH, OnSevenDayInfoRefresh);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.EVT_SEVEN_DAY_INFO, OnSevenDayTaskRefresh);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.EVT_GET_TASK_INFO, OnGetTaskInfo);
        UIGameObjectPool.Clear();
        mLblEndTime = null;
        mLocal = null;
        mSceneMgr = null;
        mActivityData = null;
        mActivityTog = null;
        mPrizePart = null;
        mTaskPart = null;
        mBuyPart = null;
        mInstanceWelfareItem = null;
        mInstanceWelfareContainer = null;
        mCurDayInfo = null;
        mTaskList = null;
        mTaskListScrollRect = null;
        mHalfPriceListScrollRect = null;
        mCompleteTask = null;
        mScroll = null;
        mHalfPriceItemList = null;
        base.Dispose();
    }

    /// <summary>
    /// A lost connection means no reply will come, so both in-flight flags are cleared. Otherwise a
    /// later InitializePage or OnClickGetPrize would treat a request as pending and skip its
    /// loading popup.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        TaskMgr.Instance.IsRequesting = false;
        GameMgr.Instance.LocalPlayerInfo.SevenDaysData.IsRequesting = false;
    }

    /// <summary>
    /// Destroys the cells of both loop lists before the base close. Each list is checked for null
    /// because InitializePage only assigns them when their Mask objects exist.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        if (mTaskListScrollRect != null)
        {
            mTaskListScrollRect.DestroyCells();
        }
        if (mHalfPriceListScrollRect != null)
        {
            mHalfPriceListScrollRect.DestroyCells();
        }
        return base.Close(parameter);
    }

    /// <summary>
    /// Registers the reply handlers, caches the three content parts, both loop lists, the outer
    /// scroll view and the countdown label, loads optional backgrounds, wires the three content
    /// tabs and the close button, and finally requests the task list.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener((int)EGameEvent.EVT_GET_SEVENDAY_INFO_REFRESH, OnSevenDayInfoRefresh);
        EventMgr.Instance.AddEventListener((int)EGameEvent.EVT_SEVEN_DAY_INFO, OnSevenDayTaskRefresh);
        EventMgr.Instance.AddEventListener((int)EGameEvent.EVT_GET_TASK_INFO, OnGetTaskInfo);

        mRoot = FindElementGo("SevenDayUIPage");

        GameObject imgFrameGo = FindElementGo(mRoot, "ImgFrame");
        mPrizePart = FindElementGo(imgFrameGo, "GrpPrize");
        mTaskPart = FindElementGo(imgFrameGo, "GrpTask");
        mBuyPart = FindElementGo(imgFrameGo, "GrpBuy");

        GameObject taskMaskGo = FindElementGo(mTaskPart, "Mask");

        // The row object named Item under ImgFrame is hidden so it never appears as a stray row.
        GameObject grpTaskItemGo = FindElementGo(imgFrameGo, "Item");
        DisActiveGo(grpTaskItemGo);
        // The task list and its cell callback are set only when the Mask exists. Later code such
        // as FillTaskPart uses mTaskListScrollRect without a check.
        if (taskMaskGo != null)
        {
            mTaskListScrollRect = taskMaskGo.GetComponent<LoopVerticalScrollRect>();
            mTaskListScrollRect.CellCallback = OnUpdateTaskCellData;
        }

        // Outer scroll view holding the day tabs. ChangeScroll resets its position.
        mScroll = FindElement<ScrollRect>(mRoot, "ImgFrame/Mask");

        mInstanceWelfareContainer = FindElementGo(mPrizePart, "GrpReward");

        // Welfare item object that FillPrizePart copies from the pool. It is hidden here and moved
        // to its own sorting layer in FillContent.
        mInstanceWelfareItem = FindElementGo(imgFrameGo, "WelfareItem");
        VisibleGO(mInstanceWelfareItem, false);

        GameObject buyMaskGo = FindElementGo(mBuyPart, "Mask");
        GameObject grpBuyItemGo = FindElementGo(imgFrameGo, "BuyItem");
        DisActiveGo(grpBuyItemGo);

        if (buyMaskGo != null)
        {
            mHalfPriceListScrollRect = buyMaskGo.GetComponent<LoopVerticalScrollRect>();
            mHalfPriceListScrollRect.CellCallback = OnUpdateHalfPriceItemCellData;
        }

        mLblEndTime = FindElement<Text>(imgFrameGo, "Time");

        // Up to ten optional background images. For each index the path and sprite name come from
        // keyword entries, and an index is skipped when the atlas, path or name is empty, leaving
        // that image's current sprite in place.
        string bgAtlas = KeywordsMgr.ActivityBgT("SEVENDAY_ACTIVITY_ATLAS");
        for (int i = 1; i <= 10; i++)
        {
            string bgPath = KeywordsMgr.ActivityBgT("SEVENDAY_ACTIVITY_BG_PATH_" + i);
            string bgName = KeywordsMgr.ActivityBgT("SEVENDAY_ACTIVITY_BG_NAME_" + i);
            if (string.IsNullOrEmpty(bgAtlas) || string.IsNullOrEmpty(bgPath) || string.IsNullOrEmpty(bgName))
            {
                continue;
            }
            Image img = FindElement<Image>(mRoot, bgPath);
            if (img != null)
            {
                img.sprite = ResMgr.Instance.LoadSprite(bgAtlas, bgName);
            }
        }

        GameObject tabContainer = FindElementGo(imgFrameGo, "GrpTap");
        // Content tabs Tab0 to Tab2. Each toggle passes its index, and OnActivityToggleChanged
        // maps 0 to the prize part, 1 to tasks and 2 to half-price goods.
        mActivityTog = new Toggle[3];
        for (int i = 0; i < 3; i++)
        {
            Toggle tog = FindElement<Toggle>(tabContainer, "Tab" + i);
            // A separate copy per pass, so each listener receives its own index rather than the
            // loop variable.
            int paramIndex = i;

            AddToggleEventListener(tog, OnActivityToggleChanged, paramIndex);
            mActivityTog[i] = tog;
        }

        Button closeBtn = FindElement<Button>(imgFrameGo, "BtnClose");
        AddButtonEventListener(closeBtn, OnClickClose);


        // The loading popup is shown only when no task request is already running, but the request
        // is always sent. Its reply arrives as EVT_GET_TASK_INFO, and OnGetTaskInfo closes the
        // popup through mAnimActionId.
        if (!TaskMgr.Instance.IsRequesting)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }     
        TaskMgr.Instance.RequestTaskList();
    }

    /// <summary>
    /// Runs after InitializePage. It puts the welfare item object on its own sorting layer and
    /// places the frame effects relative to the page, then selects the current day, and only then
    /// turns sound back on.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        Show();

        // The welfare item gets its own Canvas with override sorting two above the page's
        // SortingOrder. This is set on the object before it is hidden, ahead of any copy being
        // fetched from it in FillPrizePart.
        Canvas canvas = mInstanceWelfareItem.GetComponent<Canvas>();
        if (canvas == null)
        {
            canvas = mInstanceWelfareItem.AddComponent<Canvas>();
        }
        canvas.overrideSorting = true;
        canvas.sortingOrder = SortingOrder + 2;

        DisActiveGo(mInstanceWelfareItem);

        GameObject effectGo = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI01_perfab");
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);

        effectGo = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI03_perfab");
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);

        // Must run after the content tab toggles exist, because it switches them on. Switching
        // them on fires the fill handlers.
        InitSevenDayInfo();

        CanPlaySound = true;
    }

    /// <summary>
    /// 初始化七日信息
    /// </summary>
    private void InitSevenDayInfo()
    {
        // Derives the current day from the time left. For example, 2 days 5 hours left gives Days
        // = 2 and mCurDay = 7 − 2 = 5. TimeSpan.Days truncates toward zero, so 5 hours left gives
        // 0 and day 7, and 5 hours past the end also gives 0 and day 7. Eight or more days left
        // (day 0 or less), or a full day or more past the end (day 8 or more), falls back to day
        // 1.
        mEndTime = mActivityData.CalculationEndTime;
        TimeSpan endTimeSpan = new TimeSpan(mEndTime.Ticks - TimeSync.LocalDateTime.Ticks);

        mCurDay = 7 - endTimeSpan.Days;
        if (mCurDay <= 0 || mCurDay > 7)
        {
            mCurDay = 1;
        }

        // Number of days opened so far. Update raises it and writes it back to the activity data
        // as days pass.
        mOpenDayCount = mActivityData.OpenDay;
        // mCurDay is 1-based and the list is 0-based, so day 5 reads SevenDayInfos[4]. The list
        // needs seven entries.
        mCurDayInfo = mActivityData.SevenDayInfos[mCurDay - 1];

        mIsStartCalculationTime = true;

        GameObject grpDayTogContainerGo = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");

        // Lays out the seven day tabs. Tabs before mCurDay are unlocked: the lock icon is hidden
        // and the Background button is disabled. Later tabs show the lock and keep the Background
        // button enabled. For example, with mCurDay = 3, Tab0 to Tab2 are open, Tab2 is selected
        // and Tab3 to Tab6 are locked.
        for (int k = 0; k < 7; k++)
        {
            Toggle tog = FindElement<Toggle>(grpDayTogContainerGo, "Tab" + k);
            Button bgBtn = FindElement<Button>(tog.gameObject, "Background");
            int paraIndex = k;
            GameObject lockGo = FindElementGo(tog.gameObject, "Lock");
            if (tog != null)
            {
                AddToggleEventListener(tog, OnDayToggleChanged, paraIndex);
                if (mCurDay > k)
                {
                    DisActiveGo(lockGo);
                    if (bgBtn != null)
                    {
                        bgBtn.enabled = false;
                    }

                    // On the current day's tab the content tab is chosen first: Tasks when the
                    // day's welfare is already collected, otherwise Welfare. Turning the toggle on
                    // fills that part. Setting tog.isOn afterwards fires OnDayToggleChanged, which
                    // refills the active part for this day and sets the tab red points.
                    if (mCurDay == k + 1)
                    {   
                        if (mCurDayInfo != null && mCurDayInfo.IsGetWelfare)
                        {
                            if (!mActivityTog[1].isOn)
                            {
                                mActivityTog[1].isOn = true;
                            }
                        }
                        else
                        {
                            if (!mActivityTog[0].isOn)
                            {
                                mActivityTog[0].isOn = true;
                            }
                        }
                        tog.isOn = true;
                    }
                }
                else
                {
                    ActiveGo(lockGo);
                    if (bgBtn != null)
                    {
                        bgBtn.enabled = true;
                    }
                }
            }
        }

        // The scroll reset runs as a coroutine so it happens after the tab changes above.
        StartCoroutine(ChangeScroll());
    }

    /// <summary>
    /// Waits 0.2 seconds of scaled game time, then moves the day list to its top, since a
    /// normalized vertical position of 1 is the top in a Unity ScrollRect.
    /// </summary>
    private IEnumerator ChangeScroll()
    {
        yield return new WaitForSeconds(0.2f);
        mScroll.verticalNormalizedPosition = 1;
    }

    /// <summary>
    /// 设置标签状态
    /// </summary>
    private void SetActivityTabs()
    {
        // Refills whichever content part is currently visible, for use after a day change. The buy
        // part is filled whenever neither the prize part nor the task part is active, including
        // when no part is shown yet.
        if (mPrizePart.activeSelf)
        {
            FillPrizePart();
        }
        else if (mTaskPart.activeSelf)
        {
            FillTaskPart();
        }
        else
        {
            FillBuyPart();
        }
    }

    /// <summary>
    /// 标签切换处理
    /// </summary>
    /// <param name="IsOn"></param>
    /// <param name="param"></param>
    private void OnActivityToggleChanged(bool IsOn, object param)
    {
        // Only the toggle that turns on does any work. The toggle turning off is ignored because
        // each fill method already hides the other two parts. An index outside 0 to 2 does
        // nothing.
        int pageIndex = (int)param;
        if (IsOn)
        {
            switch (pageIndex)
            {
                case 0:
                    FillPrizePart();
                    break;
                case 1:
                    FillTaskPart();
                    break;
                case 2:
                    FillBuyPart();
                    break;
            }
        }
    }

    /// <summary>
    /// 切换天，处于锁定状态不切换
    /// </summary>
    /// <param name="IsOn"></param>
    /// <param name="param"></param>
    private void OnDayToggleChanged(bool IsOn, object param)
    {
        // dayIndex is 0-based and mCurDay is 1-based, so Tab2 sets day 3 and SevenDayInfos[2].
        // Because reward requests, purchases and red points all use mCurDay, this handler decides
        // which day they act on.
        int dayIndex = (int)param;
        if (IsOn)
        {
            mCurDay = dayIndex + 1;
            mCurDayInfo = mActivityData.SevenDayInfos[dayIndex];
            SetActivityTabs();
            FillTaskRedPoint();
            FillWelfareRedPoint();
            FillHalfPriceRedPoint();
        }

    }

    /// <summary>
    /// Shows a popup for a tab index; the message gets the 1-based day, so index 2 shows day 3.
    /// </summary>
    private void OnDayBtnClick(object param)
    {
        int pageIndex = (int)param;
        UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_SEVEN_DAY_SEE"), pageIndex + 1));
    }

    /// <summary>
    /// 效果加载成功后设置挂接点和显示优先级
    /// </summary>
    /// <param name="effect"></param>
    /// <param name="parent"></param>
    private void OnItemEffectLoad(GameObject effect, GameObject parent)
    {
        // Puts a loaded effect under the welfare item at its local origin with unit scale, then
        // sorts it relative to the page. If the effect or the item is gone, the loading flag is
        // cleared so the next FillPrizePart can try again.
        if (parent != null && effect != null)
        {
            effect.transform.SetParent(parent.transform);
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;
            EffectUtility.Instance.SetEffectSortingOrder(effect, SortingOrder, 1);
        }
        else
        {
            mIsLoadWelfareEffect = false;
        }
    }

    /// <summary>
    /// Cell callback for the task list. Rows are recycled, so every element and every listener of
    /// the row is reset here for task idx. An index outside mTaskList is ignored.
    /// </summary>
    private void OnUpdateTaskCellData(GameObject taskItemGo, int idx)
    {
        if (mTaskList == null)
        {
            return;
        }
        if (idx < 0 || idx >= mTaskList.Count)
        {
            return;
        }

        taskItemGo.name = "Item" + idx;

        TaskItem taskItem = mTaskList[idx];

        GameObject operatingGo = FindElementGo(taskItemGo, "BtnOperating");
        // For a day that is not open yet the track button is hidden. On open days it is hidden
        // only for the listed task types. Its listeners are cleared before idx is bound, so a
        // recycled row never keeps an old index.
        if (mCurDayInfo.Day > mActivityData.OpenDay)
        {
            DisActiveGo(operatingGo);
        }
        else
        {
            Button trackBtn = operatingGo.GetComponent<Button>();
            if (taskItem.Type == (int)ETaskType.ETD_PLAYER_LEVEL || taskItem.Type == (int)ETaskType.ETD_PLAYER_GEM ||//探险家级数，宝石区域Type是day限制
               taskItem.Type == (int)ETaskType.ETD_SEVEN_DAY_EXP || taskItem.Type == (int)ETaskType.ETD_SEVEN_DAY_STAMINA ||//多人资源点，体力资源点默认有
               taskItem.Type == (int)ETaskType.ETD_EXPLORE_ADVENTURE || taskItem.Type == (int)ETaskType.ETD_SEVEN_DAY_EXPLORE || //活动冒险，探索点
               taskItem.Type == (int)ETaskType.ETD_SEVEN_DAY_ENERGY || taskItem.Type == (int)ETaskType.ETD_7DAY_ELITE
               )
            {
                DisActiveGo(operatingGo);
            }
            else
            {
                ActiveGo(operatingGo);
            }

            RemoveAllButtonListeners(trackBtn);
            AddButtonEventListener(trackBtn, OnBtnTrack, idx);
        }

        Text taskNameText = FindElement<Text>(taskItemGo, "ImgNameBG/LblName");
        Text taskDesText = FindElement<Text>(taskItemGo, "LblTaskState");
        taskNameText.text = taskItem.Name;
        taskDesText.text = taskItem.GetTaskStatus();

        VirtualItem[] reward = taskItem.Reward;
        // Fills up to three reward slots. A task with two rewards shows GrpRewardsDetail0 and
        // GrpRewardsDetail1 and hides GrpRewardsDetail2, and a slot object that is missing is
        // skipped.
        for (int i = 0; i < 3; i++)
        {
            GameObject rwGo = FindElementGo(taskItemGo, "GrpRewards/GridContent/GrpRewardsDetail" + i);
            if (i < reward.Length && rwGo != null)
            {
                VirtualItem vi = reward[i];
                Text numText = FindElement<Text>(rwGo, "Amount");
                FillText(numText, reward[i].Count);

                Image imgIcon = FindElement<Image>(rwGo, "Image");
                UIUtility.FillIcon(reward[i], imgIcon);

                Image imgFrame = FindElement<Image>(rwGo, "ImgFrame");
                UIUtility.FillFrame(reward[i], imgFrame);

                // The reward icon gets a Button the first time it is used, with raycasts enabled
                // so it can be clicked. A reused row clears its old listener first. vi is declared
                // inside the loop, so each listener shows its own item.
                Button btn = imgIcon.GetComponent<Button>();
                if (btn == null)
                {
                    if (imgIcon != null)
                    {
                        imgIcon.raycastTarget = true;
                        btn = imgIcon.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    RemoveAllButtonListeners(btn);
                }
                AddButtonEventListener(btn, (b) => { OnCilckShowItemInfo(b, vi.ID); });
                ActiveGo(rwGo);
            }
            else
            {
                DisActiveGo(rwGo);
            }
        }

        GameObject taskStateGo = FindElementGo(taskItemGo, "LblTaskState");
        if (taskStateGo != null)
        {
            // The status text shows only while the task is unfinished.
            taskStateGo.SetActive(!taskItem.IsDone);
        }


        Button receivedBtn = FindElement<Button>(taskItemGo, "BtnGo");
        GameObject finishMark = FindElementGo(taskItemGo, "ImgFinishMark");

        RemoveAllButtonListeners(receivedBtn);
        AddButtonEventListener(receivedBtn, OnBtnReceiveRewards, idx);

        // Row states. Unfinished: receive button and finish mark hidden. Done but not claimed:
        // receive button shown, but only if the day is open. Claimed: finish mark shown and
        // receive button hidden. A done task also hides the track button.
        if (taskItem.IsDone)
        {
            DisActiveGo(operatingGo);
            if (receivedBtn.gameObject != null)
            {
                receivedBtn.gameObject.SetActive(!taskItem.IsGetReward && mCurDayInfo.Day <= mActivityData.OpenDay);
            }
            if (finishMark != null)
            {
                finishMark.SetActive(taskItem.IsGetReward);
            }
        }
        else
        {
            DisActiveGo(receivedBtn.gameObject);
            DisActiveGo(finishMark);
        }
    }

    /// <summary>
    /// Cell callback for the half-price list. It works like the task callback: it ignores
    /// out-of-range indices and resets icon, frame, count, both prices and the buy button for item
    /// idx.
    /// </summary>
    private void OnUpdateHalfPriceItemCellData(GameObject halfPriceItemGo, int idx)
    {
        if (mHalfPriceItemList == null)
        {
            return;
        }
        if (idx < 0 || idx >= mHalfPriceItemList.Count)
        {
            return;
        }

        halfPriceItemGo.name = "BuyItem" + idx;
        SevenDayHalfPriceItem halfPriceItem = mHalfPriceItemList[idx];

        GameObject goodsGo = FindElementGo(halfPriceItemGo, "ImgItem");
        Image goodsIcon = FindElement<Image>(halfPriceItemGo, "ImgItem");
        Image goodsFrame = FindElement<Image>(halfPriceItemGo, "ImgItem/ImgFrame");
        Text goodsCount = FindElement<Text>(halfPriceItemGo, "ImgItem/LblNumber");

        ItemData vi = halfPriceItem.item;
        // The goods icon gets a Button on first use; a reused row clears the previous listener so
        // the info popup matches this row's item.
        Button btn = goodsIcon.GetComponent<Button>();
        if (btn == null)
        {
            if (goodsIcon != null)
            {
                goodsIcon.raycastTarget = true;
                btn = goodsIcon.gameObject.AddComponent<Button>();
            }
        }
        else
        {
            RemoveAllButtonListeners(btn);
        }
        AddButtonEventListener(btn, (b) => { OnCilckShowItemInfo(b, vi.ID); });
        UIUtility.FillIcon(vi.ID, goodsIcon);
        UIUtility.FillFrameByID(vi.ID, goodsFrame);
        FillText(goodsCount, vi.Count);

        Text itemBeforePrice = FindElement<Text>(halfPriceItemGo, "ImgPriceBeforeBG/PriceAmount");
        Text itemAfterPrice = FindElement<Text>(halfPriceItemGo, "ImgPriceAfterBG/PriceAmount");
        FillText(itemBeforePrice, halfPriceItem.beforePrice);
        FillText(itemAfterPrice, halfPriceItem.afterPrice);

        Button buyBtn = FindElement<Button>(halfPriceItemGo, "BtnBuy");
        GameObject buyBtnGo = FindElementGo(halfPriceItemGo, "BtnBuy");
        Text buyState = FindElement<Text>(halfPriceItemGo, "BtnBuy/Text");
        Image buyStateIcon = FindElement<Image>(halfPriceItemGo, "BtnBuy/Image");
        // Three buy-button states. For a day not yet open the button is hidden. For goods already
        // bought it is grey with the bought label and has no listener, so clicking does nothing.
        // Otherwise it is yellow and calls OnClickBuy with idx.
        if (mCurDayInfo.Day > mActivityData.OpenDay)
        {
            DisActiveGo(buyBtnGo);
        }
        else if (halfPriceItem.isBuy)
        {
            ActiveGo(buyBtnGo);
            RemoveAllButtonListeners(buyBtn);
            FillText(buyState, KeywordsMgr.T("MSG_VIP_HAVE_BUY"));
            FillImage(buyStateIcon, "res/atlas_newcommon", "btn_grey");
        }
        else
        {
            ActiveGo(buyBtnGo);
            RemoveAllButtonListeners(buyBtn);
            AddButtonEventListener(buyBtn, OnClickBuy, idx);
            FillText(buyState, KeywordsMgr.T("MSG_VIP_CAN_BUY"));
            FillImage(buyStateIcon, "res/atlas_newcommon", "btn_yellow");
        }
    }

    /// <summary>
    /// Fills the welfare part for mCurDayInfo. The receive button is shown only when the day is
    /// open and its welfare is not collected, or when there is no day info at all. A future day
    /// shows the lock text with its day number instead.
    /// </summary>
    private void FillPrizePart()
    {
        GameObject noPrizeGo = FindElementGo(mPrizePart, "LblDes");
        Button receivePrizeBtn = FindElement<Button>(mPrizePart, "BtnGet");
        bool isGetWelfare = false;
        if (mCurDayInfo != null)
        {
            if (mCurDayInfo.IsGetWelfare || mCurDayInfo.Day > mActivityData.OpenDay)
            {
                if (mCurDayInfo.Day > mActivityData.OpenDay)
                {
                    Text lockText = noPrizeGo.GetComponent<Text>();
                    FillText(lockText, string.Format(KeywordsMgr.T("MSG_SEVEN_LOCK_DES"), mCurDayInfo.Day));
                    ActiveGo(noPrizeGo);
                }
                else
                {
                    DisActiveGo(noPrizeGo);
                }

                // Only an open day can reach this branch with a true value, so isGetWelfare below
                // means the welfare was collected.
                isGetWelfare = mCurDayInfo.IsGetWelfare;

                DisActiveGo(receivePrizeBtn.gameObject);
            }
            else
            {
                DisActiveGo(noPrizeGo);
                RemoveAllButtonListeners(receivePrizeBtn);
                AddButtonEventListener(receivePrizeBtn, OnClickGetPrize);
                ActiveGo(receivePrizeBtn.gameObject);
            }
        }
        else
        {
            DisActiveGo(noPrizeGo);
            RemoveAllButtonListeners(receivePrizeBtn);
            AddButtonEventListener(receivePrizeBtn, OnClickGetPrize);
            ActiveGo(receivePrizeBtn.gameObject);
        }

        if (mCurDayInfo != null)
        {
            List<ItemData> welfaresDic = mCurDayInfo.WelfareItem;

            if (welfaresDic != null)
            {
                // The child count is read before any copies are fetched, so the trailing loop
                // below returns only items left over from a longer earlier list. For example, five
                // children before and three welfare items now returns WelfareItem3 and
                // WelfareItem4 to the pool. A longer new list makes that loop do nothing.
                int curItemCnt = mInstanceWelfareContainer.transform.childCount;
                for (int i=0; i<welfaresDic.Count; i++)
                {
                    // An existing child is reused by name. A fetched copy is named after the
                    // welfare item object plus the index, which gives the WelfareItemN name this
                    // lookup expects next time.
                    GameObject itemGo = FindElementGo(mPrizePart, "GrpReward/WelfareItem" + i);
                    if (itemGo == null)
                    {
                        itemGo = UIGameObjectPool.FetchGameObject(mInstanceWelfareItem, mInstanceWelfareContainer.transform);
                        itemGo.name = mInstanceWelfareItem.name + i;

                        // A GraphicRaycaster is what lets a Canvas receive UI clicks, so it is
                        // added when missing for the icon buttons on the item to respond.
                        GraphicRaycaster raycaster = itemGo.GetComponent<GraphicRaycaster>();
                        if(raycaster == null)
                        {
                            raycaster = itemGo.AddComponent<GraphicRaycaster>();
                        }
                    }

                    // Only the first item carries the highlight effect. It is loaded once while
                    // the welfare is uncollected, and when it already exists it is shown or hidden
                    // to match the collected state.
                    if (i == 0)
                    {
                        GameObject welcurEffect = FindElementGo(itemGo, "EFX_SevenDayUI02_perfab");
                        if (!isGetWelfare && welcurEffect == null && !mIsLoadWelfareEffect)
                        {
                            mIsLoadWelfareEffect = true;
                            ResMgr.Instance.LoadGameObjectAsset("effect-ui", "EFX_SevenDayUI02_perfab",
                        go => { OnItemEffectLoad(go, itemGo); });
                        }
                        else if (welcurEffect != null)
                        {
                            if (isGetWelfare)
                            {
                                DisActiveGo(welcurEffect);
                            }
                            else
                            {
                                ActiveGo(welcurEffect);
                            }
                        }
                    }

                    Image itemIcon = FindElement<Image>(itemGo, "Image");
                    Image itemFrame = FindElement<Image>(itemGo, "ImgFrame");
                    Text itemCount = FindElement<Text>(itemGo, "Amount");
                    Text itemName = FindElement<Text>(itemGo, "Name");
                    // The collected stamp is shown on every item once the day's welfare is taken.
                    GameObject itemCurGo = FindElementGo(itemGo, "Get");
                    if (isGetWelfare)
                    {
                        ActiveGo(itemCurGo);
                    }
                    else
                    {
                        DisActiveGo(itemCurGo);
                    }

                    ItemData iData = mCurDayInfo.WelfareItem[i];
                    VirtualItem vi = VirtualItem.Creator(iData.ID, iData.Type, iData.Count);
                    Button btn = itemIcon.GetComponent<Button>();
                    if (btn == null)
                    {
                        if (itemIcon != null)
                        {
                            itemIcon.raycastTarget = true;
                            btn = itemIcon.gameObject.AddComponent<Button>();
                        }
                    }
                    else
                    {
                        RemoveAllButtonListeners(btn);
                    }
                    AddButtonEventListener(btn, (b) => { OnCilckShowItemInfo(b, vi.ID); });
                    UIUtility.FillIcon(vi, itemIcon);
                    UIUtility.FillFrame(vi, itemFrame);
                    FillText(itemCount, vi.Count);
                    // The name colour is looked up by quality minus one, so quality 1 uses
                    // ColorInfo.rank[0].
                    FillText(itemName, string.Format("<color={0}>{1}</color>", ColorInfo.rank[vi.Quality - 1], vi.Name));
                }

                for (int j = welfaresDic.Count; j < curItemCnt; j++)
                {
                    GameObject itemGo = FindElementGo(mPrizePart, "GrpReward/WelfareItem" + j);
                    if (itemGo != null)
                    {
                        UIGameObjectPool.GarbageGameObject(mInstanceWelfareItem, itemGo);
                    }
                }
            }
        }

        // The prize part is shown only after its content is filled, and the other two parts are
        // hidden.
        DisActiveGo(mTaskPart);
        DisActiveGo(mBuyPart);
        ActiveGo(mPrizePart);
    }

    /// <summary>
    /// Points mTaskList at the selected day's tasks, clears the loop list's cells and sets
    /// totalCount, which leads to the cell callback being called for visible rows. A null list
    /// gives a count of 0. With no day info the list and count stay as they were and only the
    /// visible part changes.
    /// </summary>
    private void FillTaskPart()
    {
        if (mCurDayInfo != null)
        {
            mTaskList = mCurDayInfo.TodayTarget;
            mTaskListScrollRect.ClearCells();
            if (mTaskList == null)
            {
                mTaskListScrollRect.totalCount = mTaskList == null ? 0 : mTaskList.Count;
            }
            else
            {
                mTaskListScrollRect.totalCount = mTaskList.Count;
            }
        }

        DisActiveGo(mPrizePart);
        DisActiveGo(mBuyPart);
        ActiveGo(mTaskPart);
    }

    /// <summary>
    /// Same pattern as FillTaskPart for the half-price list, with a null list giving 0 rows.
    /// </summary>
    private void FillBuyPart()
    {
        if (mCurDayInfo != null)
        {
            mHalfPriceItemList = mCurDayInfo.HalfPriceItems;
            mHalfPriceListScrollRect.ClearCells();
            if (mHalfPriceItemList == null)
            {
                mHalfPriceListScrollRect.totalCount = mHalfPriceItemList == null ? 0 : mHalfPriceItemList.Count;
            }
            else
            {
                mHalfPriceListScrollRect.totalCount = mHalfPriceItemList.Count;
            }
        }

        DisActiveGo(mTaskPart);
        DisActiveGo(mPrizePart);
        ActiveGo(mBuyPart);
    }

    /// <summary>
    /// Unlocks the tab of the newest open day, Tab(mOpenDayCount − 1): for example, mOpenDayCount 4
    /// unlocks Tab3 by hiding its lock, enabling the toggle, disabling the Background button and
    /// adding the day listener. Update calls it when the day count changes.
    /// </summary>
    private void FillDayTabLock()
    {
        GameObject grpDayTogContainerGo = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
        Log.e("*****" + mOpenDayCount);
        Toggle tog = FindElement<Toggle>(grpDayTogContainerGo, "Tab" + (mOpenDayCount - 1));
        Button bgBtn = FindElement<Button>(tog.gameObject, "Background");
        int paraIndex = mOpenDayCount - 1; ;
        GameObject lockGo = FindElementGo(tog.gameObject, "Lock");
        if (tog != null)
        {
            DisActiveGo(lockGo);
            tog.enabled = true;
            bgBtn.enabled = false;
            AddToggleEventListener(tog, OnDayToggleChanged, paraIndex);
        }
    }

    /// <summary>
    /// Adds a red point to each opened day tab, days 1 to mOpenDayCount, then refreshes the three
    /// content tabs for the selected day.
    /// </summary>
    private void FillAllRedPoint()
    {
        GameObject grpDayTogContainerGo = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
        for (int i = 0; i < mOpenDayCount; i++)
        {
            GameObject dayTabContainerGo = FindElementGo(grpDayTogContainerGo, "Tab" + i);
            int day = i + 1;
            FillDayRedPoint(dayTabContainerGo, day);
        }

        FillTaskRedPoint();
        FillWelfareRedPoint();
        FillHalfPriceRedPoint();
    }

    /// <summary>
    /// Red point on a day tab, keyed by the 1-based day and placed using the tab's Background rect.
    /// </summary>
    private void FillDayRedPoint(GameObject parent, int day)
    {
        RectTransform rt = FindElementGo(parent, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(parent, rt, ERedPointIDs.ERD_SEVEN_DAY_DAY, day);
    }

    /// <summary>
    /// Also sets the task tab's label from a per-day keyword, so day 3 reads
    /// MSG_SEVEN_DAY_TASK_TAB_3. Both label objects get the same text. The red point is keyed by
    /// mCurDay and sized to the Background rect.
    /// </summary>
    private void FillTaskRedPoint()
    {
        GameObject toggleGroupGo = FindElementGo(mRoot, "ImgFrame/GrpTap");
        //任务Tab
        GameObject taskTabContainer = FindElementGo(toggleGroupGo, "Tab1");
        Text taskTabTextU = FindElement<Text>(taskTabContainer, "LblUp");
        Text taskTabTextD = FindElement<Text>(taskTabContainer, "LblDown");
        FillText(taskTabTextU, KeywordsMgr.T("MSG_SEVEN_DAY_TASK_TAB_" + mCurDay));
        FillText(taskTabTextD, KeywordsMgr.T("MSG_SEVEN_DAY_TASK_TAB_" + mCurDay));
        RectTransform rt = FindElementGo(taskTabContainer, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(taskTabContainer, ERedPointIDs.ERD_SEVEN_DAY_TASK, mCurDay, rt.rect.width, rt.rect.height);
    }

    /// <summary>
    /// Red point for the welfare tab of the selected day, sized to its Background rect, plus the
    /// fixed welfare label on both label objects.
    /// </summary>
    private void FillWelfareRedPoint()
    {
        GameObject toggleGroupGo = FindElementGo(mRoot, "ImgFrame/GrpTap");
        //福利Tab
        GameObject welfareTabContainer = FindElementGo(toggleGroupGo, "Tab0");
        RectTransform rt = FindElementGo(welfareTabContainer, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(welfareTabContainer, ERedPointIDs.ERD_SEVEN_DAY_WELFARE, mCurDay, rt.rect.width, rt.rect.height);

        Text welfareTabTextU = FindElement<Text>(welfareTabContainer, "LblUp");
        Text welfareTabTextD = FindElement<Text>(welfareTabContainer, "LblDown");
        FillText(welfareTabTextU, KeywordsMgr.T("MSG_SEVEN_WELFARE"));
        FillText(welfareTabTextD, KeywordsMgr.T("MSG_SEVEN_WELFARE"));
    }

    /// <summary>
    /// Red point for the half-price tab of the selected day, plus the fixed discount label on both
    /// label objects.
    /// </summary>
    private void FillHalfPriceRedPoint()
    {
        GameObject toggleGroupGo = FindElementGo(mRoot, "ImgFrame/GrpTap");
        //半价
        GameObject buyTabContainer = FindElementGo(toggleGroupGo, "Tab2");
        RectTransform rt = FindElementGo(buyTabContainer, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(buyTabContainer, ERedPointIDs.ERD_SEVEN_DAY_HALF_PRICE, mCurDay, rt.rect.width, rt.rect.height);

        Text hpTabTextU = FindElement<Text>(buyTabContainer, "LblUp");
        Text hpTabTextD = FindElement<Text>(buyTabContainer, "LblDown");
        FillText(hpTabTextU, KeywordsMgr.T("MSG_SEVEN_DISCOUNT"));
        FillText(hpTabTextD, KeywordsMgr.T("MSG_SEVEN_DISCOUNT"));
    }

    /// <summary>
    /// 7日任务要刷新任务状态（完成/未完成）
    /// </summary>
    private void SetTaskState()
    {
        // For each of the seven days, every task in TodayTarget is replaced in place by TaskMgr's
        // current task with the same ID and activity quest type, and the list is then sorted.
        // Because mTaskList shares the list reference, the visible day sees the new states without
        // being reassigned.
        for (int i = 0; i < 7; i++)
        {
            SevenDaysItem curDaysItem = mActivityData.SevenDayInfos[i];

            if (curDaysItem != null)
            {
                List<TaskItem> taskItems = curDaysItem.TodayTarget;
                for (int j = 0; taskItems != null && j < taskItems.Count; j++)
                {
                    TaskItem taskItem = TaskMgr.Instance.GetTask(taskItems[j].ID, SevenDaysActivityData.activity_quest_type);
                    taskItems[j] = taskItem;
                }
                TaskMgr.Instance.TaskSort(ref taskItems, (int)ETaskFilterType.ETD_ALL);
            }
        }
    }


    /// <summary>
    /// Coroutine that asks for the elite scene list if needed and then checks once per frame until
    /// it has arrived. The count check compares with sceneID minus 20000, so 20012 needs a count of
    /// at least 12. The target is capped at the last elite scene id when that id is positive and
    /// lower. The page closes before the world map opens, and a popup explains a locked or unopened
    /// case.
    /// </summary>
    private IEnumerator GetEliteSceneList(int sceneID, int sceneType)
    {
        if (!mSceneMgr.IsGotSceneList((int)ESceneType.ELITE_SCENE))
        {
            mSceneMgr.RequestSceneList((int)ESceneType.ELITE_SCENE);
        }
        while (!mSceneMgr.IsGotSceneList((int)ESceneType.ELITE_SCENE))
        {
            yield return 1;
        }

        int scenecount = mSceneMgr.GetSceneCount(sceneType);
        if (scenecount != 0)
        {
            if (scenecount >= (sceneID - 20000))
            {
                UIGameObjectPool.Clear();
                Close(null);
                int curEliteSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                if (sceneID > curEliteSceneID && curEliteSceneID > 0)
                {
                    sceneID = curEliteSceneID;
                }
                JSONObject jd = new JSONObject();
                jd.AddField("sceneId", sceneID);
                jd.AddField("sceneType", sceneType);

                //打开地图界面
                UIManager.Instance.OpenPage((int)EPageType.WorldMap, jd);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_TASK_NOT_OPEN_ELITE"));
        }
        yield return 1;
    }

    /// <summary>
    /// Waits for the scene list. If scene 50001 is missing, it clears the list flag, asks to open
    /// the scene, waits for that request to end, then requests and waits for the list again before
    /// opening the challenge page.
    /// </summary>
    private IEnumerator OpenChallengePage()
    {
        int mSceneType = (int)ESceneType.ENT_FIGHT_BOSS;
        if (!mSceneMgr.IsGotSceneList(mSceneType))
        {
            mSceneMgr.RequestSceneList(mSceneType);
        }
        while (!mSceneMgr.IsGotSceneList(mSceneType))
        {
            yield return 1;
        }

        SceneItem mCurScene = mSceneMgr.GetSceneItem(mSceneType, 50001);
        if (mCurScene == null)
        {
            mSceneMgr.ResetDictGotSceneFlags(mSceneType);
            mSceneMgr.RequestOpenNewScene(mSceneType, 50001);
            while (mSceneMgr.IsRequesting)
            {
                yield return 1;
            }
            mSceneMgr.RequestSceneList(mSceneType);
            while (!mSceneMgr.IsGotSceneList(mSceneType))
            {
                yield return 1;
            }
        }

        //显示挑战页面
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CHALLENGE);
    }

    /// <summary>
    /// Routes a task's track button to the page that progresses it. If the list was never filled,
    /// it falls back to the day's TodayTarget. The index is the one bound in the cell callback.
    /// </summary>
    private void OnBtnTrack(object param)
    {
        int idx = (int)param;
        if (mTaskList == null && mCurDayInfo != null)
        {
            mTaskList = mCurDayInfo.TodayTarget;
        }
        if (mTaskList == null)
        {
            return;
        }

        TaskItem taskItem = mTaskList[idx];
        if (taskItem == null)
        {
            return;
        }
        // Types not listed here close the page before routing. The listed types keep it open at
        // this point, and their branches below close it only on paths that navigate, so a
        // locked-content popup appears over the still-open page.
        if (taskItem.Type != (int)ETaskType.ETD_FLEET_RESISTANCE && taskItem.Type != (int)ETaskType.ETD_PASS_SCENE && taskItem.Type != (int)ETaskType.ETD_EXP &&
            taskItem.Type != (int)ETaskType.ETD_GOLD && taskItem.Type != (int)ETaskType.ETD_RECOVER_ITEM && taskItem.Type != (int)ETaskType.ETD_PLAYER_PROTECT &&
            taskItem.Type != (int)ETaskType.ETD_SEVEN_DAY_DUNGEON && taskItem.Type != (int)ETaskType.ETD_SEVEN_DAY_MINE &&
            taskItem.Type != (int)ETaskType.ETD_MULTIPLY_RES_ELITE_SCENE && taskItem.Type != (int)ETaskType.ETD_MULTIPLY_RES_ELITE_SCENE_SOC && taskItem.Type != (int)ETaskType.ETD_SHIP_LEVEL &&
            taskItem.Type != (int)ETaskType.ETD_FUNCTION && taskItem.Type != (int)ETaskType.ETP_GuildShopBuy && taskItem.Type != (int)ETaskType.ETD_SEVEN_GEM && taskItem.Type != (int)ETaskType.ETD_SEVEN_GEM_SOC)
        {
            UIGameObjectPool.Clear();
            Close(null);
        }
        if (taskItem.Type == (int)ETaskType.ETD_PLAY_DUNGEONS || taskItem.Type == (int)ETaskType.ETD_PLAY_ELITE_DUNGEONS)//副本
        {
            //进入主线场景
            UIManager.Instance.OpenPage((int)EPageType.MainScene);
        }
        else if (taskItem.Type == (int)ETaskType.ETD_CHALLENGE || taskItem.Type == (int)ETaskType.ETD_FRIEND_SHIP ||
                 taskItem.Type == (int)ETaskType.ETD_RADIATION_ISLAND || taskItem.Type == (int)ETaskType.ETD_EXPLORE_ADVENTURE ||
                 taskItem.Type == (int)ETaskType.ETD_RISK_EXPLORE || taskItem.Type == (int)ETaskType.ETD_ENT_LEVEL)
        {
            UIManager.Instance.OpenPage((int)EPageType.Function1);
        }
        else if (taskItem.Type == (int)ETaskType.ETD_SHIP_LEVEL || taskItem.Type == (int)ETaskType.ETD_FLEET_RESISTANCE)
        {
            // The scene info string carries the scene type in its first digit and the whole scene
            // id. For "10015", the type digit is 1 and needscene is 10015. If that type is
            // MAIN_SCENE, needcount is 10015 − 10000 = 15. A needed scene beyond the last reached
            // scene shows the unlock description; otherwise the world map opens, or the elite
            // coroutine runs.
            string sceneInfoStr = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            int mSceneType = int.Parse(sceneInfoStr.Substring(0, 1));
            int count = mSceneMgr.GetSceneCount(mSceneType);
            int needscene = int.Parse(sceneInfoStr);
            int opencount = 0;
            int needcount = 0;
            if (mSceneType == (int)ESceneType.MAIN_SCENE)
            {
                opencount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
                needcount = needscene - 10000;
            }
            else if (mSceneType == (int)ESceneType.ELITE_SCENE)
            {
                opencount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                needcount = needscene - 20000;
            }
            if (count >= needcount)
            {
                if (needscene > opencount && opencount > 0)
                {
                    UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(needscene);
                    if (unLockItem != null)
                    {
                        UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                    }
                }
                else
                {
                    if (mSceneType == (int)ESceneType.MAIN_SCENE)
                    {
                        UIGameObjectPool.Clear();
                        Close(null);
                        JSONObject jd = new JSONObject();
                        jd.AddField("sceneId", needscene);
                        jd.AddField("sceneType", mSceneType);

                        //打开地图界面
                        UIManager.Instance.OpenPage((int)EPageType.WorldMap, jd);
                    }
                    else if (mSceneType == (int)ESceneType.ELITE_SCENE)
                    {
                        StartCoroutine(GetEliteSceneList(needscene, mSceneType));
                    }
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_PASS_SCENE)
        {
            // Like the ship-level branch, but the scene count is checked only for main scenes.
            // Other scene types go to the elite coroutine, which does its own count check.
            string sceneInfoStr = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            int sceneId = int.Parse(sceneInfoStr);
            int mSceneType = int.Parse(sceneInfoStr.Substring(0, 1));
            int opencount = 0;
            if (mSceneType == (int)ESceneType.MAIN_SCENE)
            {
                opencount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
            }
            else if (mSceneType == (int)ESceneType.ELITE_SCENE)
            {
                opencount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }
            if (sceneId > opencount && opencount > 0)
            {
                UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(sceneId);
                if (unLockItem != null)
                {
                    UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                }
            }
            else
            {
                if (mSceneType == (int)ESceneType.MAIN_SCENE)
                {
                    int count = mSceneMgr.GetSceneCount(mSceneType);
                    if (count >= (sceneId - 10000))
                    {
                        UIGameObjectPool.Clear();
                        Close(null);
                        JSONObject jd = new JSONObject();
                        jd.AddField("sceneId", sceneId);
                        jd.AddField("sceneType", mSceneType);

                        //打开地图界面
                        UIManager.Instance.OpenPage((int)EPageType.WorldMap, jd);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
                    }
                }
                else
                {
                    StartCoroutine(GetEliteSceneList(sceneId, mSceneType));
                }
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_EXP || taskItem.Type == (int)ETaskType.ETD_SEVEN_DAY_MINE)
        {
            // When the info is not the experience resource, the resource id picks which daily page
            // to open through GetDailyPlaying, after checking that the function is unlocked.
            // Otherwise the page closes and the world map opens at 10000 plus the scene count: a
            // count of 8 gives 10008, capped at the last reached scene id when that id is
            // positive.
            string sceneInfoStr = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            if (int.Parse(sceneInfoStr) != (int)EMassiveResources.ENT_RESOURCE_EXP)
            {
                if (int.Parse(sceneInfoStr) == (int)EResource.EST_GOLD_MINE)
                {
                    if (UIManager.Instance.CheckFunction((int)EFucntionID.EFT_GOLD_MINE))
                    {
                        StartCoroutine(GetDailyPlaying((int)EFucntionID.EFT_GOLD_MINE));
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFucntionID.EFT_GOLD_MINE));
                    }
                }
                else if (int.Parse(sceneInfoStr) == (int)EResource.EST_SPORTS_GROUND)
                {
                    if (UIManager.Instance.CheckFunction((int)EFucntionID.EFT_STAMINA_RESOURCE))
                    {
                        StartCoroutine(GetDailyPlaying((int)EFucntionID.EFT_STAMINA_RESOURCE));
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFucntionID.EFT_STAMINA_RESOURCE));
                    }
                }
            }
            else
            {
                UIGameObjectPool.Clear();
                Close(null);
                int count = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneCount(int.Parse(sceneInfoStr));
                int sceneId = 10000 + count;
                int opencount = 0;
                if (int.Parse(sceneInfoStr) == (int)ESceneType.MAIN_SCENE)
                {
                    opencount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
                }
                else if (int.Parse(sceneInfoStr) == (int)ESceneType.ELITE_SCENE)
                {
                    opencount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                }
                if (sceneId > opencount && opencount > 0)
                {
                    sceneId = opencount;
                }
                JSONObject jd = new JSONObject();
                jd.AddField("sceneId", sceneId);
                jd.AddField("sceneType", int.Parse(sceneInfoStr));

                //打开地图界面
                UIManager.Instance.OpenPage((int)EPageType.WorldMap, jd);
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_GEM || taskItem.Type == (int)ETaskType.ETD_GEM_INLAY)
        {
            if (UIManager.Instance.CheckFunction((int)EFucntionID.EFT_GEM_INLAY))
            {
                UIManager.Instance.OpenPage((int)EPageType.GemInlayPage);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes((int)EFucntionID.EFT_GEM_INLAY));
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_SHOP_CLOTH)
        {
            if (UIManager.Instance.CheckFunction((int)EFucntionID.EFT_SHOP_CLOTH))
            {
                JSONObject jd = new JSONObject();
                jd.AddField("shopType", (int)EShopType.NORMAL);
                UIManager.Instance.OpenPage((int)EPageType.Clothing_Store, jd);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes((int)EFucntionID.EFT_SHOP_CLOTH));
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_GOLD)
        {
            UITipsMgr.Instance.ShowBuyGoldDlg(false);
        }
        else if (taskItem.Type == (int)ETaskType.ETD_RECOVER_ITEM)
        {
            // The scene id is the first five characters of the scene info, so "10023..." gives
            // 10023, and its first digit is the type. The locked check and routing then follow the
            // pass-scene branch.
            string sceneInfoStr = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            int sceneId = int.Parse(sceneInfoStr.Substring(0, 5));
            int mSceneType = int.Parse(sceneInfoStr.Substring(0, 1));
            int opencount = 0;
            if (int.Parse(sceneInfoStr) == (int)ESceneType.MAIN_SCENE)
            {
                opencount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
            }
            else if (int.Parse(sceneInfoStr) == (int)ESceneType.ELITE_SCENE)
            {
                opencount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }
            if (sceneId > opencount && opencount > 0)
            {
                UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(sceneId);
                if (unLockItem != null)
                {
                    UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                }
            }
            else
            {
                if (mSceneType == (int)ESceneType.MAIN_SCENE)
                {
                    int count = mSceneMgr.GetSceneCount(mSceneType);
                    if (count >= (sceneId - 10000))
                    {
                        UIGameObjectPool.Clear();
                        Close(null);
                        JSONObject jd = new JSONObject();
                        jd.AddField("sceneId", sceneId);
                        jd.AddField("sceneType", mSceneType);

                        //打开地图界面
                        UIManager.Instance.OpenPage((int)EPageType.WorldMap, jd);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
                    }
                }
                else
                {
                    StartCoroutine(GetEliteSceneList(sceneId, mSceneType));
                }
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_PLAYER_PROTECT)
        {
            // Appending "0001" to the type string builds the first scene of that type, so "1"
            // becomes 10001. That id is capped at the last reached scene id when the id is
            // positive.
            string sceneInfoStr = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            int sceneId = int.Parse(sceneInfoStr + "0001");
            int mSceneType = int.Parse(sceneInfoStr);
            int opencount = 0;
            if (int.Parse(sceneInfoStr) == (int)ESceneType.MAIN_SCENE)
            {
                opencount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
            }
            else if (int.Parse(sceneInfoStr) == (int)ESceneType.ELITE_SCENE)
            {
                opencount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }
            if (sceneId > opencount && opencount > 0)
            {
                sceneId = opencount;
            }
            if (mSceneType == (int)ESceneType.MAIN_SCENE)
            {
                UIGameObjectPool.Clear();
                Close(null);
                JSONObject jd = new JSONObject();
                jd.AddField("sceneId", sceneId);
                jd.AddField("sceneType", mSceneType);

                //打开地图界面
                UIManager.Instance.OpenPage((int)EPageType.WorldMap, jd);
            }
            else
            {
                StartCoroutine(GetEliteSceneList(sceneId, mSceneType));
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_FLOW_ENEMY || taskItem.Type == (int)ETaskType.ETD_FRIEND ||
            taskItem.Type == (int)ETaskType.ETD_FRIEND_CD || taskItem.Type == (int)ETaskType.ETD_FRIEND_FRIENDLY || taskItem.Type == (int)ETaskType.ETD_FQA)
        {
            UIManager.Instance.OpenPage((int)EPageType.FriendPage);
        }
        else if (taskItem.Type == (int)ETaskType.ETD_SEVEN_DAY_DUNGEON)
        {
            // Same first-scene id as the protect branch, but without the cap; main scenes open the
            // world map directly.
            string sceneInfoStr = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            int sceneId = int.Parse(sceneInfoStr + "0001");
            int mSceneType = int.Parse(sceneInfoStr);
            if (mSceneType == (int)ESceneType.MAIN_SCENE)
            {
                UIGameObjectPool.Clear();
                Close(null);
                JSONObject jd = new JSONObject();
                jd.AddField("sceneId", sceneId);
                jd.AddField("sceneType", mSceneType);

                //打开地图界面
                UIManager.Instance.OpenPage((int)EPageType.WorldMap, jd);
            }
            else
            {
                StartCoroutine(GetEliteSceneList(sceneId, mSceneType));
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETP_GuildShopBuy)
        {
            // Guild shop tasks need the guild function unlocked and a guild; a GuildID of 0 is
            // treated as having none.
            if (!UIManager.Instance.CheckFunction((int)EFucntionID.EFT_GUILD))
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFucntionID.EFT_GUILD));
            }
            else if (GameMgr.Instance.LocalPlayerInfo.GuildID == 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHOP_GUILD_UNLOCK"));
            }
            else
            {
                UIGameObjectPool.Clear();
                Close(null);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD);
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_SEVEN_GEM || taskItem.Type == (int)ETaskType.ETD_SEVEN_GEM_SOC)
        {
            // These branches each check a function unlock and show a specific message when it is
            // still locked.
            if (UIManager.Instance.CheckFunction((int)EFucntionID.EFT_GEM))
            {
                UIGameObjectPool.Clear();
                Close(null);
                UIManager.Instance.OpenPage((int)EPageType.AreaGemPage, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEVEN_TASK_GEM_NOT_OPEN"));
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_MULTIPLY_RES_ELITE_SCENE || taskItem.Type == (int)ETaskType.ETD_MULTIPLY_RES_ELITE_SCENE_SOC)
        {
            if (UIManager.Instance.CheckFunction((int)EFucntionID.EFT_MULTIPLY_RESOURCE))
            {
                UIGameObjectPool.Clear();
                Close(null);
                JSONObject jd = new JSONObject();
                UIManager.Instance.OpenPage((int)EPageType.BootyPage, jd);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_FUNCTION)
        {
            if (UIManager.Instance.CheckFunction((int)EFucntionID.EFT_FREE_TRADE))
            {
                UIGameObjectPool.Clear();
                Close(null);
                UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_TRADE, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEVEN_TASK_TRADE_NOT_OPEN"));
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_SEVEN_DAY_WORLD_EXPLORE)
        {
            // World-explore and sea-battle tasks load their data first through GetDailyPlaying,
            // after the unlock check.
            if (UIManager.Instance.CheckFunction((int)EFucntionID.EFT_EXP_RESOURCE))
            {
                StartCoroutine(GetDailyPlaying((int)EFucntionID.EFT_EXP_RESOURCE));
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFucntionID.EFT_EXP_RESOURCE));
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_SEVEN_DAY_SEABATTLE)
        {
            if (UIManager.Instance.CheckFunction((int)EFucntionID.EFT_SEABATTLE))
            {
                StartCoroutine(GetDailyPlaying((int)EFucntionID.EFT_SEABATTLE));
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFucntionID.EFT_SEABATTLE));
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_SEVEN_FRONTLINEEXERCISE)
        {
            if (UIManager.Instance.CheckFunction((int)EFucntionID.EFT_FRONT_LINE))
            {
                UIManager.Instance.OpenPage((int)EPageType.FrontLine, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFucntionID.EFT_FRONT_LINE));
            }
        }
        else if (taskItem.Type == (int)ETaskType.ETD_SEVEN_DAY_TACTICS)
        {
            if (UIManager.Instance.CheckFunction((int)EFucntionID.EFT_TACTICS))
            {
                UIManager.Instance.OpenPage((int)EPageType.TacticsPage, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFucntionID.EFT_TACTICS));
            }
        }
    }

    /// <summary>
    /// Each branch requests its data only when it is not yet loaded, then waits a frame at a time
    /// until the flag is set before opening the page. A function id with no branch does nothing.
    /// </summary>
    private IEnumerator GetDailyPlaying(int functionID)
    {
        if (functionID == (int)EFucntionID.EFT_EXP_RESOURCE)
        {
            WorldExploreData.Instance.RequestWorldExploreCount();
            while (!WorldExploreData.Instance.GetExploreCount)
            {
                yield return 1;
            }
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_WORLD_EXPLORE);

        }
        else if (functionID == (int)EFucntionID.EFT_SEABATTLE)
        {
            if (!SeaBattleManager.Instance.HasGetDataFromServer)
            {
                SeaBattleManager.Instance.RequestRefresh(-1);
            }
            while (!SeaBattleManager.Instance.HasGetDataFromServer)
            {
                yield return 1;
            }
            UIManager.Instance.OpenPage((int)EPageType.SeaArena);
        }
        else if (functionID == (int)EFucntionID.EFT_STAMINA_RESOURCE)
        {
            GoldResourceSceneData goldResourceData = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldResourceScene;
            if (!goldResourceData.IsGetRestCount)
            {
                goldResourceData.RequestGetGoldResourceRestCount();
            }
            while (!goldResourceData.IsGetRestCount)
            {
                yield return 1;
            }
            JSONObject param = new JSONObject();
            param.AddField("sceneType", (int)ESceneType.GOLD_RESOURCE_SCENE);
            UIManager.Instance.OpenPage((int)EPageType.ChallengeGold, param);
        }
        else if (functionID == (int)EFucntionID.EFT_GOLD_MINE)
        {
            ExpResourceSceneData expResourceData = GameMgr.Instance.LocalPlayerInfo.SceneMgr.ExpResourceScene;
            if (!expResourceData.IsGetRestCount)
            {
                expResourceData.RequestGetExpResourceRestCount();
            }
            while (!expResourceData.IsGetRestCount)
            {
                yield return 1;
            }
            JSONObject param = new JSONObject();
            param.AddField("sceneType", (int)ESceneType.EXP_RESOURCE_SCENE);
            UIManager.Instance.OpenPage((int)EPageType.ChallengeGold, param);
        }
    }

    /// <summary>
    /// Keeps the task in mCompleteTask so OnSevenDayTaskRefresh can mark it done. The claim uses
    /// mCurDay, and the loading popup appears only when the request returns EError.NONE.
    /// </summary>
    private void OnBtnReceiveRewards(object param)
    {
        int idx = (int)param;
        if (mTaskList == null && mCurDayInfo != null)
        {
            mTaskList = mCurDayInfo.TodayTarget;
        }
        if (mTaskList == null)
        {
            return;
        }

        mCompleteTask = mTaskList[idx];
        if (mCompleteTask != null && mCompleteTask.IsDone)
        {
            int ret = TaskMgr.Instance.RequestTaskReward(mCompleteTask, mCurDay);
            if (ret == (int)EError.NONE)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    /// <summary>
    /// Claims the welfare of mCurDay. The popup is skipped while a request is running, but the
    /// request is still made. The reply arrives as EVT_GET_SEVENDAY_INFO_REFRESH.
    /// </summary>
    private void OnClickGetPrize()
    {
        if (!mActivityData.IsRequesting)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
        mActivityData.RequestGetSevenDaysWelfare(mCurDay);
    }

    /// <summary>
    /// A purchase is refused locally when credit is below the discounted price. idx is the cell
    /// index, so it also selects the item sent to the server. The reply is handled by
    /// OnSevenDayInfoRefresh, whose non-prize branch refills the buy list.
    /// </summary>
    private void OnClickBuy(object param)
    {
        int idx = (int)param;
        if (mCurDayInfo != null && mLocal.Credit < mHalfPriceItemList[idx].afterPrice)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
            return;
        }
        int ret = mActivityData.RequestBuySevenDaysGift(mCurDay, idx);
        if (ret == (int)EError.NONE)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// The two frame effects are hidden and the pool is cleared before the page closes.
    /// </summary>
    private void OnClickClose()
    {
        GameObject effectGo = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI01_perfab");       
        DisActiveGo(effectGo);
        effectGo = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI03_perfab");
        DisActiveGo(effectGo);

        UIGameObjectPool.Clear();
        Close(null);
    }

    /// <summary>
    /// Shared reply for welfare claims and purchases, and it always clears the loading popup first.
    /// When the prize part is visible, the receive button is hidden, every item's stamp is shown,
    /// and its Animator is switched off and back on so the stamp animation plays again, and the
    /// first item's effect is hidden. Otherwise the buy list and its red point are refreshed. The
    /// current day's red point is updated either way.
    /// </summary>
    private void OnSevenDayInfoRefresh(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == (int)EError.NONE)
        {
            if (mPrizePart.activeSelf)
            {
                Button receivePrizeBtn = FindElement<Button>(mPrizePart, "BtnGet");
                DisActiveGo(receivePrizeBtn.gameObject);

                int curItemCnt = mInstanceWelfareContainer.transform.childCount;
                for (int i = 0; i < curItemCnt; i++)
                {
                    GameObject itemGo = FindElementGo(mPrizePart, "GrpReward/WelfareItem" + i);

                    if (itemGo != null)
                    {
                        GameObject itemCurGo = FindElementGo(itemGo, "Get");
                        Animator itemCurAnimator = FindElement<Animator>(itemCurGo, "Image");
                        if (itemCurAnimator.enabled)
                        {
                            itemCurAnimator.enabled = false;
                        }
                        itemCurAnimator.enabled = true;
                        ActiveGo(itemCurGo);

                        if (i == 0)
                        {
                            GameObject welcurEffect = FindElementGo(itemGo, "EFX_SevenDayUI02_perfab");
                            if (welcurEffect != null)
                            {
                                DisActiveGo(welcurEffect);
                            }
                        }
                    }
                }

                FillWelfareRedPoint();
            }

            else
            {
                FillBuyPart();
                FillHalfPriceRedPoint();
            }


            GameObject grpDayTogContainerGo = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
            GameObject curDayGo = FindElementGo(grpDayTogContainerGo, "Tab" + (mCurDay - 1));
            FillDayRedPoint(curDayGo, mCurDay);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// A successful claim marks the stored task done, sorts the list, rebuilds the task rows and
    /// refreshes the task tab and day red points.
    /// </summary>
    private void OnSevenDayTaskRefresh(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == (int)EError.NONE)
        {
            mCompleteTask.IsDone = true;
            TaskMgr.Instance.TaskSort(ref mTaskList, (int)ETaskFilterType.ETD_ALL);
            FillTaskPart();
            FillTaskRedPoint();

            GameObject grpDayTogContainerGo = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
            GameObject curDayGo = FindElementGo(grpDayTogContainerGo, "Tab" + (mCurDay - 1));
            FillDayRedPoint(curDayGo, mCurDay);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Reply to the RequestTaskList sent by InitializePage. It syncs task states for all seven
    /// days, rebuilds the task rows only when that part is shown, and then sets every red point.
    /// </summary>
    private void OnGetTaskInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == (int)EError.NONE)
        {
            SetTaskState();
            if (mTaskPart.activeSelf)
            {
                FillTaskPart();
            }
            FillAllRedPoint();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Countdown loop. Time accumulates until one second has passed, then the counter is set back
    /// to zero rather than reduced by one second.
    /// </summary>
    void Update()
    {
        if (mIsStartCalculationTime)
        {
            mUpdateSeconds += Time.deltaTime;
            if (mUpdateSeconds >= mUpdateSeconds1)
            {
                // With 2 days 3 hours left, the label shows 2, 3 and the remaining minutes and
                // seconds, and the open day count becomes 7 − 2 = 5. When that differs from the
                // stored count, the activity data is updated, the new day's tab is unlocked and
                // its red point added. Once no time is left, the page closes.
                mRestEndSeconds = mEndTime.Ticks - TimeSync.LocalDateTime.Ticks;
                if (mRestEndSeconds > 0)
                {
                    TimeSpan endTimeSpan = new TimeSpan(mRestEndSeconds);
                    string activityTimeText = string.Format(KeywordsMgr.T("MSG_SEVEN_DAY_DATA"),endTimeSpan.Days, endTimeSpan.Hours, endTimeSpan.Minutes, endTimeSpan.Seconds);
                    FillText(mLblEndTime, activityTimeText);


                    if (mOpenDayCount != 7 - endTimeSpan.Days)
                    {
                        mOpenDayCount = 7 - endTimeSpan.Days;
                        mActivityData.OpenDay = mOpenDayCount;

                        FillDayTabLock();
                        GameObject grpDayTogContainerGo = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
                        GameObject dayTabContainerGo = FindElementGo(grpDayTogContainerGo, "Tab" + (mOpenDayCount - 1));
                        FillDayRedPoint(dayTabContainerGo, mOpenDayCount);
                    }


                }
                else
                {
                    UIGameObjectPool.Clear();
                    Close(null);
                }
                mUpdateSeconds = 0;
            }
        }

    }
}
