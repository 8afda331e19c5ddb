/*
 * Shows a seven-day activity panel: a row of seven day tabs, plus three section tabs for the
 * selected day (a welfare prize, a task list and half-price purchases). InitializePage finds the
 * UI elements, registers three event listeners and asks the activity data for its status. Its
 * callback, InitSevenDayInfo, works out the current day from the end time, locks or unlocks the
 * day tabs and selects the current tab. Toggle handlers keep mCurDay and mCurDayInfo in step and
 * refill the visible section. Button handlers send requests through the activity data, and the
 * event handlers redraw when results arrive. Update runs a once-per-second countdown that unlocks
 * each new day and closes the page when time runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

/// <summary>
/// 周年庆三周年七日活动
/// </summary>
public class UIThirdWeekActivityPage : UIBasePage
{
    /// <summary>
    /// Taken from the local player in InitOpenParam. It supplies the end time, the open day count
    /// and the per-day entries, and it sends every claim, buy and reward request made here.
    /// </summary>
    private ThirdWeekActivityData mActivityData;
    private Text mLblEndTime;
    /// <summary>
    /// Set to true only by InitSevenDayInfo. Update skips all countdown work until the day data has
    /// arrived.
    /// </summary>
    private bool mIsStartCalculationTime;
    private LocalPlayerInfoData mLocal;
    private SceneData mSceneMgr;
    private DateTime mEndTime;
    /// <summary>
    /// One-based selected day, 1 to 7. It is used as a red-point key, in keyword names and in claim
    /// and buy requests, while the tab and array indices use mCurDay - 1.
    /// </summary>
    private int mCurDay;
    private Toggle[] mActivityTog;
    private GameObject mPrizePart;
    private GameObject mTaskPart;
    private GameObject mBuyPart;
    /// <summary>
    /// The SevenDayInfos entry for the selected day. Every section fill and cell callback reads its
    /// Day, lists and flags.
    /// </summary>
    private SevenDaysItem mCurDayInfo;
    private GameObject mInstanceWelfareItem;
    private GameObject mInstanceWelfareContainer;
    /// <summary>
    /// The list behind the task scroll cells. FillTaskPart sets it, and the cell index passed to
    /// buttons is an index into it, so it must match what the scroll rect is drawing.
    /// </summary>
    private List<TaskItem> mTaskList;
    private List<SevenDayHalfPriceItem> mHalfPriceItemList;
    private LoopVerticalScrollRect mTaskListScrollRect;
    private LoopVerticalScrollRect mHalfPriceListScrollRect;
    /// <summary>
    /// The task whose reward was last requested. OnSevenDayTaskRefresh marks it done when the
    /// request completes.
    /// </summary>
    private TaskItem mCompleteTask;
    /// <summary>
    /// Keeps FillPrizePart from starting a second load of the welfare effect while one is pending.
    /// It is cleared only when a load delivers a null effect or parent, so the next fill can try
    /// again.
    /// </summary>
    private bool mIsLoadWelfareEffect;
    /// <summary>
    /// Holds the remaining time as DateTime ticks (100 ns units), not seconds. Update builds a
    /// TimeSpan from it.
    /// </summary>
    private long mRestEndSeconds;
    private int mCurrentWeek = 3;
    private ScrollRect mScroll;

    /// <summary>
    /// Number of days unlocked so far. It starts at 1, is taken from OpenDay in InitSevenDayInfo,
    /// and is raised by Update as the end time approaches.
    /// </summary>
    private int mOpenDayCount = 1;

    /// <summary>
    /// Seconds collected since the last countdown refresh. It starts at 1 so the first Update after
    /// timing begins refreshes the label at once instead of a second later.
    /// </summary>
    private float mUpdateSeconds = 1.0f;
    private GameObject mRoot;

    public UIThirdWeekActivityPage()
    {

    }

    /// <summary>
    /// Adds the page as a component on the UI root and sets its id, animations and asset bundle.
    /// The bundle entry names the SevenDayUIPage asset, whose root InitializePage looks up by that
    /// same name.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIThirdWeekActivityPage page = UIManager.Instance.UIRoot.AddComponent<UIThirdWeekActivityPage>();
        page.PageID = UIPageIDs.PAGE_ID_THIRD_WEEK_ACTIVITY;
        page.PageAnimInType = EGUIPageAnimType.AnchoredPosition;
        page.PageAnimOutType = EGUIPageAnimType.Disappear;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.StrAssetBundle = new string[] { "ui/activity:SevenDayUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Sound stays off while the page is being built and is turned back on at the end of
        // FillContent.
        this.CanPlaySound = false;

        // These cached references must be set before InitializePage, which calls
        // RequestQuestStatus on mActivityData.
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mActivityData = mLocal.ThirdWeekActivityData;
        mSceneMgr = mLocal.SceneMgr;
    }

    public override void Dispose()
    {
        // Removes the same three listeners InitializePage added, so the events no longer call into
        // a disposed page.
        EventMgr.Instance.RemoveEventListener((int)EEventType.ThirdWeekActivityRefresh, OnSevenDayInfoRefresh);
        EventMgr.Instance.RemoveEventListener((int)EEventType.GetRequestThirdWeekStatus, OnGetState);
        EventMgr.Instance.RemoveEventListener((int)EEventType.GetTasks, OnGetTaskInfo);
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
    /// Clears the in-flight request flags on the task manager and the activity data. Otherwise a
    /// request lost with the connection would leave them set, and OnClickGetPrize, for one, checks
    /// IsRequesting before showing its loading animation.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        TaskMgr.Instance.IsRequesting = false;
        GameMgr.Instance.LocalPlayerInfo.ThirdWeekActivityData.IsRequesting = false;
    }

    public override int Close(JSONObject parameter = null)
    {
		// Both scroll rects are checked for null because InitializePage assigns them only when
		// their Mask object is found.
		if(mTaskListScrollRect!=null)
		{
			mTaskListScrollRect.DestroyCells();
		}
		if(mHalfPriceListScrollRect!=null)
		{
			mHalfPriceListScrollRect.DestroyCells();
		}
        return base.Close(parameter);
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // The refresh event carries claim and buy results, the status event carries the result of
        // the status request, and the tasks event fires when task data is fetched. Each has a
        // matching On handler below.
        EventMgr.Instance.AddEventListener((int)EEventType.ThirdWeekActivityRefresh, OnSevenDayInfoRefresh);
        EventMgr.Instance.AddEventListener((int)EEventType.GetRequestThirdWeekStatus, OnGetState);
        EventMgr.Instance.AddEventListener((int)EEventType.GetTasks, OnGetTaskInfo);
        mRoot = FindElementGo("SevenDayUIPage");
        GameObject mFrame = FindElementGo(mRoot, "ImgFrame");

        mPrizePart = FindElementGo(mFrame, "GrpPrize");
        mTaskPart = FindElementGo(mFrame, "GrpTask");
        mBuyPart = FindElementGo(mFrame, "GrpBuy");

        GameObject mtaskSetsMask = FindElementGo(mTaskPart, "Mask");
        DisActiveGo(FindElementGo(mFrame, "Item"));

        if (mtaskSetsMask != null)
        {
            mTaskListScrollRect = mtaskSetsMask.GetComponent<LoopVerticalScrollRect>();
            // The loop scroll rect calls OnUpdateTaskCellData with a cell object and a row index
            // whenever it needs that row drawn.
            mTaskListScrollRect.CellCallback = OnUpdateTaskCellData;
        }
        mScroll = this.FindElement<ScrollRect>(mRoot, "ImgFrame/Mask");
        mInstanceWelfareContainer = FindElementGo(mPrizePart, "GrpReward");
        // The welfare item is a hidden template. FillPrizePart fetches copies of it from
        // UIGameObjectPool into the GrpReward container.
        mInstanceWelfareItem = FindElementGo(mFrame, "WelfareItem");
        this.VisibleGO(mInstanceWelfareItem,false);

        GameObject mtaskBuyPartMask = FindElementGo(mBuyPart, "Mask");
        DisActiveGo(FindElementGo(mFrame, "BuyItem"));

        if (mtaskBuyPartMask != null)
        {
            mHalfPriceListScrollRect = mtaskBuyPartMask.GetComponent<LoopVerticalScrollRect>();
            // Half-price rows are drawn on demand in the same way, through
            // OnUpdateHalfPriceItemCellData.
            mHalfPriceListScrollRect.CellCallback = OnUpdateHalfPriceItemCellData;
        }

        mLblEndTime = FindElement<Text>(mFrame, "Time");

        string activityPath = KeywordsMgr.ActivityBgT("SEVENDAY_ACTIVITY_ATLAS");

        // Tries keyword pairs numbered 1 to 10. A brand image is replaced only when the atlas,
        // path and sprite name keywords are all non-empty and the image element exists, so unused
        // numbers are skipped.
        for (int index = 1; index <= 10; index++)
        {
            string brandPath = KeywordsMgr.ActivityBgT("THIRD_WEEK_ACTIVITY_BG_PATH_" + index);
            string brandName = KeywordsMgr.ActivityBgT("THIRD_WEEK_ACTIVITY_BG_NAME_" + index);
            if (!string.IsNullOrEmpty(activityPath) && !string.IsNullOrEmpty(brandPath) && !string.IsNullOrEmpty(brandName))
            {
                Image brand = FindElement<Image>(mRoot, brandPath);
                if (brand != null)
                {
                    brand.sprite = ResMgr.Instance.LoadSprite(activityPath,brandName);
                }
            }
        }

        GameObject mTopBar = FindElementGo(mFrame, "GrpTap");

        // Section tab indices are fixed: 0 is the prize part, 1 the task part and 2 the buy part.
        // OnActivityToggleChanged switches on the same numbers.
        mActivityTog = new Toggle[3];

        for (int i = 0; i < 3; i++)
        {
            Toggle tog = FindElement<Toggle>(mTopBar, "Tab" + i);
            int index = i;
            // The index is boxed and handed back as the listener's param, which
            // OnActivityToggleChanged casts back to int.
            AddToggleEventListener(tog, OnActivityToggleChanged, index);
            mActivityTog[i] = tog;
        }

        Button but = FindElement<Button>(mFrame, "BtnClose");
        AddButtonEventListener(but, OnClickClose);

        // Nothing about days is known yet. InitSevenDayInfo runs as the callback once the status
        // has arrived, so the day tabs, mCurDay and the countdown all wait for it.
        mActivityData.RequestQuestStatus(InitSevenDayInfo);
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
        // Gives the welfare template its own Canvas with override sorting, two above the page's
        // sorting order, so it draws above the page layers.
        Canvas canvas = mInstanceWelfareItem.GetComponent<Canvas>();
        if (canvas == null)
        {
            canvas = mInstanceWelfareItem.AddComponent<Canvas>();
        }
        canvas.overrideSorting = true;
        canvas.sortingOrder = this.SortingOrder + 2;

        // The template itself stays hidden; only the pooled items fetched from it are shown.
        DisActiveGo(mInstanceWelfareItem);

        GameObject effect1 = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI01_perfab");
        // The first frame effect is sorted relative to the page, while the third effect is hidden
        // until used.
        EffectUtility.Instance.SetEffectSortingOrder(effect1, this.SortingOrder, 1);

        GameObject effect3 = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI03_perfab");
        DisActiveGo(effect3);

        // Pairs with InitOpenParam, which turned sound off before the page was built.
        CanPlaySound = true;
    }

    private void InitSevenDayInfo()
    {
        mEndTime = mActivityData.CalculationEndTime;
        // Counts whole days left before the end time. For example, 4 days 5 hours left gives
        // span.Days = 4 and mCurDay = 7 - 4 = 3, and less than a day left gives day 7.
        TimeSpan span = new TimeSpan(mEndTime.Ticks - TimeSync.LocalDateTime.Ticks); 
        mCurDay = 7 - span.Days;
        // When the span is 7 or more days, or the end has already passed, 7 - Days falls outside 1
        // to 7 and day 1 is used instead. For example, 7 days 2 hours gives 0, which becomes 1.
        if (mCurDay <= 0 || mCurDay > 7)
        {
            mCurDay = 1;
        } 

        mOpenDayCount = mActivityData.OpenDay;
        // SevenDayInfos is indexed from zero, so day 3 reads entry 2. The entry must be assigned
        // before the loop below turns tabs on, because those toggles fill sections from it.
        mCurDayInfo = mActivityData.SevenDayInfos[mCurDay-1];
        mIsStartCalculationTime = true;

        GameObject mDayPart = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");

        // Tabs before the current day (i < mCurDay) get their lock hidden and their Background
        // button disabled. Later tabs show the lock and keep the button enabled.
        for (int i = 0; i < 7; i++)
        {
            Toggle tog = FindElement<Toggle>(mDayPart, "Tab" + i);
            Button but = FindElement<Button>(tog.gameObject, "Background");
            int curDay = i;
            GameObject goLock = FindElementGo(tog.gameObject, "Lock");
            if (tog != null)
            {
                AddToggleEventListener(tog, OnDayToggleChanged, curDay);

                if (mCurDay > i)
                {
                    DisActiveGo(goLock);

                    if (but != null)
                    {
                        but.enabled = false;
                    }
                    // The current day's tab is Tab(mCurDay - 1). If its welfare was already
                    // received, the task section is selected; otherwise the prize section is.
                    if (mCurDay == i + 1)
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
                        // Setting isOn on a Unity Toggle raises its value-changed event when the
                        // value changes, which selects this day through the listener added above.
                        tog.isOn = true;
                    } 
                }
                else
                {
                    ActiveGo(goLock);
                    if (but != null)
                    {
                        but.enabled = true;
                    }
                }
            }
        }

        // Waits 0.2 seconds and then sets the day list's vertical position to 1, which is the top
        // of a ScrollRect.
        StartCoroutine(ChangeScroll());
        // Red points are drawn for the unlocked days Tab0 to Tab(mOpenDayCount - 1) and for the
        // three sections of the current day.
        FillAllRedPoint();
    }

    IEnumerator ChangeScroll()
    {
        yield return new WaitForSeconds(0.2f);
        mScroll.verticalNormalizedPosition = 1.0f;
    }

    /// <summary>
    /// Refills whichever section is visible. The buy part is the fallback when neither the prize
    /// part nor the task part is active.
    /// </summary>
    private void SetActivityTabs()
    {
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

    void OnActivityToggleChanged(bool IsOn, System.Object param)
    {
        int index = (int)param;

        // Only the tab being turned on does any work. Each Fill method hides the other two parts
        // itself, so the turn-off event of the old tab can be ignored.
        if (IsOn)
        {
            switch (index)
            {
                case 0: FillPrizePart(); break;
                case 1: FillTaskPart(); break;
                case 2: FillBuyPart(); break;
            }
        }
    }

    void OnDayToggleChanged(bool IsOn, System.Object param)
    {
        // The param is the zero-based tab index. For example, Tab2 gives mCurDay = 3 and reads
        // SevenDayInfos[2].
        int curDay = (int)param;
       
        if (IsOn)
        {
            mCurDay = curDay + 1;
            mCurDayInfo = mActivityData.SevenDayInfos[curDay];
            // The visible section and all three section red points are rebuilt for the new day,
            // because their content and red-point keys depend on mCurDay.
            SetActivityTabs();
            FillTaskRedPoint();
            FillWelfareRedPoint();
            FillHalfPriceRedPoint();
        }
    }

    void OnDayBtnClick(System.Object param)
    {
        int day = (int)param;
        UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_SEVEN_DAY_SEE"), day + 1));
    }

    void OnItemEffectLoad(GameObject effect , GameObject parent)
    {
        // On success, the loaded effect is attached under the welfare item at zero offset and unit
        // scale, and sorted one step relative to the page.
        if (parent != null && effect != null)
        {
            effect.transform.SetParent(parent.transform);
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;
            EffectUtility.Instance.SetEffectSortingOrder(effect, this.SortingOrder, 1);
        }
        else
        {
            // A missing effect or item clears the pending flag, so a later FillPrizePart can start
            // the load again.
            mIsLoadWelfareEffect = false;
        }
    }

    private void OnUpdateTaskCellData(GameObject taskItemGo, int idx)
    {
        // Returns without drawing when there is no list or the index is outside it, so the cell
        // keeps whatever it showed before.
        if (mTaskList == null)
        {
            return;
        }

        if (idx < 0 || idx >= mTaskList.Count)
        {
            return;
        }

        // Cells are named by row index, so each cell object shows which row it was last filled
        // for.
        taskItemGo.name = "Item" + idx;

        TaskItem ti = mTaskList[idx];

        GameObject goGo = FindElementGo(taskItemGo, "BtnOperating");
        Button btnGo = null;

        // For a day later than the open day, the operate button is hidden and gets no listener, so
        // tasks of locked days cannot be acted on.
        if (mCurDayInfo.Day > mActivityData.OpenDay)
        {
            DisActiveGo(goGo);
        }
        else
        {
            btnGo = goGo.GetComponent<Button>();

            // These task types have no jump target here, so their operate button is hidden. All
            // other types show it.
            if (ti.Type == (int)ETaskType.ETT_CONSORTIA_DONATE ||
                ti.Type == (int)ETaskType.ETT_LOGIN_REWARD ||
                ti.Type == (int)ETaskType.ETT_BACKGROUND_CHANGE ||
                ti.Type == (int)ETaskType.ETT_SCENE_READY ||
                ti.Type == (int)ETaskType.ETT_GEM_INLAY ||
                ti.Type == (int)ETaskType.ETT_STONETOWER ||
                ti.Type == (int)ETaskType.ETT_CONSORTIA_LEVELUP ||
                ti.Type == (int)ETaskType.ETT_TOWER_THREESTAR)
            {
                DisActiveGo(goGo);
            }
            else
            {
                ActiveGo(goGo);
            }

            // Cells can be filled again for other rows, so old listeners are removed before the
            // new row index is bound. Otherwise one click would run OnBtnTrack for several rows.
            RemoveAllButtonListeners(btnGo);
            AddButtonEventListener(btnGo, OnBtnTrack, idx);
        }

        Text nameText = FindElement<Text>(taskItemGo, "ImgNameBG/LblName");
        Text stateText = FindElement<Text>(taskItemGo, "LblTaskState");

        nameText.text = ti.Name;
        stateText.text = ti.GetTaskStatus();

        VirtualItem[] vi = ti.Reward;

        // There are three fixed reward slots. Slot i is filled only when the task has an i-th
        // reward and the slot object exists; for example, two rewards fill slots 0 and 1 and hide
        // slot 2.
        for (int i = 0; i < 3; i++)
        {
            GameObject itemGo = FindElementGo(taskItemGo, "GrpRewards/GridContent/GrpRewardsDetail" + i);

            if (i < vi.Length&& itemGo != null)
            {
                // A per-iteration local captured by the lambda, so each icon button opens the info
                // of its own reward.
                VirtualItem virtualItem = vi[i];
                Text amount = FindElement<Text>(itemGo, "Amount");
                FillText(amount, vi[i].Count);

                Image icon = FindElement<Image>(itemGo, "Image");
                UIUtility.FillIcon(vi[i], icon);
                Image frameImg = FindElement<Image>(itemGo, "ImgFrame");
                UIUtility.FillFrame(vi[i], frameImg);

                // The first fill gives the icon a raycast-enabled Button. Later fills only clear
                // the old listener before adding the new one.
                Button btn = icon.GetComponent<Button>();

                if (btn == null)
                {
                    if (icon != null)
                    {
                        icon.raycastTarget = true;
                        btn = icon.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    RemoveAllButtonListeners(btn);
                }

                AddButtonEventListener(btn, (go)=>
                {
                    OnCilckShowItemInfo(go, virtualItem.ID);
                });

                ActiveGo(itemGo);
            }
            else
            {
                DisActiveGo(itemGo);
            }
        }

        GameObject finishTaskGo = FindElementGo(taskItemGo, "LblTaskState");
        if (finishTaskGo != null)
        {
            // The progress label is shown only while the task is unfinished.
            finishTaskGo.SetActive(!ti.IsDone);
        }

        Button btnReceive = FindElement<Button>(taskItemGo, "BtnGo");

        GameObject finishReward = FindElementGo(taskItemGo, "ImgFinishMark");

        // The receive listener is bound to every cell, but the button is shown only in the
        // done-and-unclaimed case below.
        RemoveAllButtonListeners(btnReceive);
        AddButtonEventListener(btnReceive, OnBtnReceiveRewards, idx);

        // A done task hides the operate button. The receive button is shown only if the reward is
        // not yet taken and the day is open, and the finish mark shows once the reward is taken.
        // An unfinished task shows neither.
        if (ti.IsDone)
        {
            DisActiveGo(goGo);
            if (btnReceive.gameObject != null)
            {
                btnReceive.gameObject.SetActive( !ti.IsGetReward && !(mCurDayInfo.Day > mActivityData.OpenDay));
            }

            if (finishReward != null)
            {
                finishReward.SetActive(ti.IsGetReward);
            }
        }
        else
        {
            DisActiveGo(btnReceive.gameObject);
            DisActiveGo(finishReward);
        }
    }

    private void OnUpdateHalfPriceItemCellData(GameObject halfPriceItemGo, int idx)
    {

        // Applies the same guards as the task cells: no list or an out-of-range index leaves the
        // cell untouched.
        if (mHalfPriceItemList == null)
        {
            return;
        }

        if (idx < 0 || idx >= mHalfPriceItemList.Count)
        {
            return;
        }

        halfPriceItemGo.name = "BuyItem" + idx;

        SevenDayHalfPriceItem hpi = mHalfPriceItemList[idx];

        GameObject itemGo = FindElementGo(halfPriceItemGo, "ImgItem");
        Image icon = FindElement<Image>(halfPriceItemGo, "ImgItem");
        Image bg = FindElement<Image>(halfPriceItemGo, "ImgItem/ImgFrame");
        Text amount = FindElement<Text>(halfPriceItemGo, "ImgItem/LblNumber");

        ItemData vi = hpi.item;

        // The item icon is given a Button on first use and has its listener replaced on later
        // fills. The lambda captures vi, so it opens this row's item.
        Button button = icon.GetComponent<Button>();

        if (button == null)
        {
            if (icon != null)
            {
                icon.raycastTarget = true;
                button = icon.gameObject.AddComponent<Button>();
            }
        }
        else
        {
            RemoveAllButtonListeners(button);
        }

        AddButtonEventListener(button, (go) =>
        {
            OnCilckShowItemInfo(go, vi.ID);
        });

        UIUtility.FillIcon(vi.ID, icon);
        UIUtility.FillFrameByID(vi.ID, bg);
        FillText(amount, vi.Count);

        Text before = FindElement<Text>(halfPriceItemGo, "ImgPriceBeforeBG/PriceAmount");
        Text after = FindElement<Text>(halfPriceItemGo, "ImgPriceAfterBG/PriceAmount");
        // Shows the original price and the discounted price. OnClickBuy checks credit against
        // afterPrice.
        FillText(before, hpi.beforePrice);
        FillText(after, hpi.afterPrice);

        Button btnBuy = FindElement<Button>(halfPriceItemGo, "BtnBuy");
        GameObject btnGo = FindElementGo(halfPriceItemGo, "BtnBuy");

        Text label = FindElement<Text>(halfPriceItemGo, "BtnBuy/Text");
        Image img = FindElement<Image>(halfPriceItemGo, "BtnBuy/Image");

        // Three button states. A day not yet open hides the button. A bought item shows a grey
        // "bought" button with no listener. Otherwise a yellow "buy" button calls OnClickBuy with
        // this row index.
        if (mCurDayInfo.Day > mActivityData.OpenDay)
        {
            DisActiveGo(btnGo);

        }
        else if (hpi.isBuy)
        {
            ActiveGo(btnGo);

            RemoveAllButtonListeners(btnBuy);

            FillText(label, KeywordsMgr.T("MSG_VIP_HAVE_BUY"));
            FillImage(img, "res/atlas_newcommon", "btn_grey");
        }
        else
        {
            ActiveGo(btnGo);

            RemoveAllButtonListeners(btnBuy);

            AddButtonEventListener(btnBuy, OnClickBuy, idx);

            FillText(label, KeywordsMgr.T("MSG_VIP_CAN_BUY"));
            FillImage(img, "res/atlas_newcommon", "btn_yellow");
        } 
    }

    /// <summary>
    /// Builds the prize section for mCurDayInfo and then makes it the only visible part.
    /// </summary>
    void FillPrizePart()
    {
        GameObject goTips = FindElementGo(mPrizePart, "LblDes");
        Button btnGet = FindElement<Button>(mPrizePart, "BtnGet");
        bool getPrize = false;

        // The claim button is hidden when the welfare was already received or the day is later
        // than the open day. The lock text, formatted with the day number, appears only in the
        // later-day case.
        if (mCurDayInfo != null && (mCurDayInfo.IsGetWelfare || mCurDayInfo.Day > mActivityData.OpenDay))
        {
            if (mCurDayInfo.Day > mActivityData.OpenDay)
            {
                Text tips = goTips.GetComponent<Text>();
                FillText(tips, string.Format(KeywordsMgr.T("MSG_SEVEN_LOCK_DES"), mCurDayInfo.Day));
                ActiveGo(goTips);
            }
            else
            {
                DisActiveGo(goTips);
            }

            // getPrize is true only for a received welfare. It drives the "Get" marks and whether
            // the first item's effect shows.
            getPrize = mCurDayInfo.IsGetWelfare;

            DisActiveGo(btnGet.gameObject);
        }
        else
        {
            // An open, unclaimed day shows the claim button bound to OnClickGetPrize and hides the
            // lock text.
            DisActiveGo(goTips);
         
            RemoveAllButtonListeners(btnGet);
            AddButtonEventListener(btnGet, OnClickGetPrize);
            ActiveGo(btnGet.gameObject);
        }

        if (mCurDayInfo != null)
        {
            List<ItemData> vis = mCurDayInfo.WelfareItem;

            if (vis != null)
            {
                // The child count is taken before filling, so the loop after the fill knows which
                // leftover items from a previous day to return.
                int count = mInstanceWelfareContainer.transform.childCount;

                for (int i = 0; i < vis.Count; i++)
                {
                    // Items are reused by name. A fetched item is named after the template plus
                    // the index, and the template is the object named WelfareItem, so the name
                    // matches this lookup on the next fill.
                    GameObject itemGo = FindElementGo(mPrizePart, "GrpReward/WelfareItem" + i);

                    if (itemGo == null)
                    {
                        itemGo = UIGameObjectPool.FetchGameObject(mInstanceWelfareItem, mInstanceWelfareContainer.transform);
                        itemGo.name = mInstanceWelfareItem.name + i;
                        GraphicRaycaster graphicRaycaster = itemGo.GetComponent<GraphicRaycaster>();
                        if (graphicRaycaster == null)
                        {
                            graphicRaycaster = itemGo.AddComponent<GraphicRaycaster>();
                        }

                    }

                    // Only the first reward item carries the welfare effect. A load starts only
                    // when the welfare is unclaimed, the item has no effect yet and no load is
                    // pending; an existing effect is shown or hidden according to getPrize.
                    if (i == 0)
                    {
                        GameObject effect = FindElementGo(itemGo, "EFX_SevenDayUI02_perfab");

                        if (!getPrize && effect == null && !mIsLoadWelfareEffect)
                        {
                            mIsLoadWelfareEffect = true;
                            ResMgr.Instance.LoadGameObjectAsset("effect-ui", "EFX_SevenDayUI02_perfab", (go) =>
                                {
                                    OnItemEffectLoad(go, itemGo);
                                });
                        }
                        else if (effect != null)
                        {
                            if (getPrize)
                            {
                                DisActiveGo(effect);
                            }
                            else
                            {
                                ActiveGo(effect);
                            }
                        }
                    }

                    Image icon = FindElement<Image>(itemGo, "Image");
                    Image frame = FindElement<Image>(itemGo, "ImgFrame");
                    Text amount = FindElement<Text>(itemGo, "Amount");
                    Text name = FindElement<Text>(itemGo, "Name");
                    GameObject goGet = FindElementGo(itemGo, "Get");

                    if (getPrize)
                    {
                        ActiveGo(goGet);
                    }
                    else
                    {
                        DisActiveGo(goGet);
                    }

                    ItemData item = mCurDayInfo.WelfareItem[i];
                    // A VirtualItem is built from the item's id, type and count, and supplies the
                    // icon, frame, quality and display name below.
                    VirtualItem vi = VirtualItem.Creator(item.ID, item.Type, item.Count);

                    Button button = icon.GetComponent<Button>();

                    if (button == null)
                    {
                        if (icon != null)
                        {
                            icon.raycastTarget = true;
                            button = icon.gameObject.AddComponent<Button>();
                        }
                    }
                    else
                    {
                        RemoveAllButtonListeners(button);
                    }

                    AddButtonEventListener(button, (go) =>
                    {
                        OnCilckShowItemInfo(go, vi.ID);
                    });

                    UIUtility.FillIcon(vi, icon);
                    UIUtility.FillFrame(vi, frame);
                    FillText(amount, vi.Count);
                    // The name is coloured by quality, with quality 1 reading ColorInfo.rank[0].
                    // For example, quality 3 uses rank[2].
                    FillText(name, string.Format("<color={0}>{1}</color>", ColorInfo.rank[vi.Quality-1], vi.Name));
                }

                // Returns surplus items to the pool. For example, if the container held 4 items
                // and this day has 2 rewards, WelfareItem2 and WelfareItem3 are returned.
                for (int i = vis.Count; i < count; i++)
                {
                    GameObject go = FindElementGo(mPrizePart, "GrpReward/WelfareItem" + i);
                    if (go != null)
                    {
                        UIGameObjectPool.GarbageGameObject(mInstanceWelfareItem,go);
                    }
                }
            }
        }

        // The prize section stays hidden until it has been filled, then it is shown and the other
        // two are hidden.
        DisActiveGo(mTaskPart);
        DisActiveGo(mBuyPart);
        ActiveGo(mPrizePart);
    }

    void FillTaskPart()
    {
        if (mCurDayInfo != null)
        {
            // Rebinds the list and resets the scroll rect's cells. totalCount is the row count the
            // scroll rect draws through OnUpdateTaskCellData, and a null list gives 0 rows.
            mTaskList = mCurDayInfo.TodayTarget;

            mTaskListScrollRect.ClearCells();
            mTaskListScrollRect.totalCount = mTaskList == null ? 0 : mTaskList.Count;
        }

        DisActiveGo(mPrizePart);
        DisActiveGo(mBuyPart);
        ActiveGo(mTaskPart);
    }

    void FillBuyPart()
    {
        if (mCurDayInfo != null)
        {
            // Same pattern for the buy list. The row count comes from HalfPriceItems, or is 0 when
            // the list is null.
            mHalfPriceItemList =  mCurDayInfo.HalfPriceItems;
            mHalfPriceListScrollRect.ClearCells();
            mHalfPriceListScrollRect.totalCount = mHalfPriceItemList == null ? 0 : mHalfPriceItemList.Count;
        }

        DisActiveGo(mTaskPart);
        DisActiveGo(mPrizePart);
        ActiveGo(mBuyPart);
    }

    /// <summary>
    /// Unlocks the tab for the latest open day. mOpenDayCount is one-based, so a count of 4 unlocks
    /// Tab3: its lock is hidden, its Background button disabled and the day listener added.
    /// </summary>
    void FillDayTabLock()
    {
        GameObject mDayPart = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");

        Log.e("*****" + mOpenDayCount);

        Toggle tog = FindElement<Toggle>(mDayPart, "Tab" + (mOpenDayCount - 1));
        Button but = FindElement<Button>(tog.gameObject, "Background");

        int curDay = mOpenDayCount - 1;
        GameObject goLock = FindElementGo(tog.gameObject, "Lock");

        if (tog != null)
        {
            DisActiveGo(goLock);
            tog.enabled = true;
            but.enabled = false;
            AddToggleEventListener(tog, OnDayToggleChanged, curDay);
        }
    }

    void FillAllRedPoint()
    {
        GameObject mDayPart = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");

        // Day red points are keyed by one-based day, so Tab0 gets day 1. Only unlocked days get
        // one.
        for (int i = 0; i < mOpenDayCount; i++)
        {
            GameObject tog = FindElementGo(mDayPart, "Tab" + i);
            int curDay = i + 1;
            FillDayRedPoint(tog,curDay);
        }
        FillTaskRedPoint();
        FillWelfareRedPoint();
        FillHalfPriceRedPoint();
    }

    void FillDayRedPoint(GameObject parent , int day)
    {
        // The red point is placed on the tab and sized from its Background rect.
        RectTransform parentRect = FindElementGo(parent, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(parent, parentRect, ERedPointIDs.ERD_THIRD_WEEK_DAY, day);
    }

    void FillTaskRedPoint()
    {
        GameObject topBarGo = FindElementGo(mRoot, "ImgFrame/GrpTap");
        GameObject partGo = FindElementGo(topBarGo, "Tab1");

        Text txtUp = FindElement<Text>(partGo, "LblUp");
        Text txtDown = FindElement<Text>(partGo, "LblDown");

        // The task tab's two labels read a day-specific keyword, for example
        // MSG_THIRD_WEEK_TASK_TAB_3 on day 3. The red point is keyed by mCurDay and sized from the
        // tab's Background.
        FillText(txtUp, KeywordsMgr.T("MSG_THIRD_WEEK_TASK_TAB_" + mCurDay));
        FillText(txtDown, KeywordsMgr.T("MSG_THIRD_WEEK_TASK_TAB_" + mCurDay));

        RectTransform rootRect = FindElementGo(partGo, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(partGo, ERedPointIDs.ERD_THIRD_WEEK_TASK, mCurDay, rootRect.rect.width, rootRect.rect.height);
    }

    void FillWelfareRedPoint()
    {
        GameObject topBarGo = FindElementGo(mRoot, "ImgFrame/GrpTap");
        GameObject partGo = FindElementGo(topBarGo, "Tab0");

        RectTransform rootRect = FindElementGo(partGo, "Background").GetComponent<RectTransform>();
        // The welfare red point is keyed by mCurDay. The tab labels use a fixed keyword that does
        // not depend on the day.
        RedPointMgr.Instance.AddRedPoint(partGo, ERedPointIDs.ERD_THIRD_WEEK_WELFARE, mCurDay, rootRect.rect.width, rootRect.rect.height);

        Text txtUp = FindElement<Text>(partGo, "LblUp");
        Text txtDown = FindElement<Text>(partGo, "LblDown");

        FillText(txtUp, KeywordsMgr.T("MSG_SEVEN_WELFARE"));
        FillText(txtDown, KeywordsMgr.T("MSG_SEVEN_WELFARE"));
    }

    void FillHalfPriceRedPoint()
    {
        GameObject topBarGo = FindElementGo(mRoot, "ImgFrame/GrpTap");
        GameObject partGo = FindElementGo(topBarGo, "Tab2");

        RectTransform rootRect = FindElementGo(partGo, "Background").GetComponent<RectTransform>();
        // The half-price red point is keyed by mCurDay, with fixed labels.
        RedPointMgr.Instance.AddRedPoint(partGo, ERedPointIDs.ERD_THIRD_WEEK_HALF_PRICE, mCurDay, rootRect.rect.width, rootRect.rect.height);

        Text txtUp = FindElement<Text>(partGo, "LblUp");
        Text txtDown = FindElement<Text>(partGo, "LblDown");

        FillText(txtUp, KeywordsMgr.T("MSG_SEVEN_DISCOUNT"));
        FillText(txtDown, KeywordsMgr.T("MSG_SEVEN_DISCOUNT"));
    }

    void SetTaskState()
    {
        // For each of the seven days, every TodayTarget entry is replaced by TaskMgr's task with
        // the same ID in the third-week period. The list is then sorted by status, and null day
        // entries are skipped.
        for (int i = 0; i < 7; i++)
        {
            SevenDaysItem itemInfo = mActivityData.SevenDayInfos[i];

            if (itemInfo == null)
            {
                continue;
            }

            List<TaskItem> tasisks = itemInfo.TodayTarget;

            for (int j = 0; tasisks != null && j < tasisks.Count; j++)
            {
                TaskItem item = tasisks[j];
                TaskItem replace = TaskMgr.Instance.GetTask(item.ID, (int)ETaskPeriodType.ETPT_THIRD_WEEK);
                // The entry is replaced in place in the day's own list, so views of that same list
                // see the new task objects.
                tasisks[j] = replace;
            }

            TaskMgr.Instance.TaskSort(ref tasisks, (int)TaskMgr.ETaskSort.STATUS);
        }
    }

    /// <summary>
    /// 获取精英副本
    /// </summary>
    /// <param name="sceneID">Scene ID.</param>
    /// <param name="sceneType">Scene type.</param>
    private IEnumerator GetEliteSceneList(int sceneID, int sceneType)
    {
        // The elite scene list is requested only if it has not been fetched, and the loop below
        // waits one frame at a time until it arrives.
        if (!mSceneMgr.IsGotSceneList(SceneData.SCENE_TYPE_ELITE))
            mSceneMgr.RequestSceneList(SceneData.SCENE_TYPE_ELITE);

        while (!mSceneMgr.IsGotSceneList(SceneData.SCENE_TYPE_ELITE))
            yield return 1;

        // The player's scene count for the type gates entry. For example, scene 20012 needs at
        // least 12 scenes (20012 - 20000), and a count of 0 shows the "elite not open" message
        // instead.
        int scenecount = this.mSceneMgr.GetSceneCount(sceneType);
        if (scenecount != 0)
        {
            if (scenecount >= sceneID - 20000)
            {
                UIGameObjectPool.Clear();
                // The page closes before the dungeon page opens, and the rest of this branch runs
                // in the same step.
                this.Close();

                // The target is clamped to the last elite scene when it lies beyond it and the
                // last ID is positive. For example, target 20012 with last 20008 opens 20008,
                // while a last ID of 0 leaves the target as it is.
                int mLastSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();

                //解锁跳转到解锁副本
                if (sceneID > mLastSceneID && mLastSceneID > 0)
                {
                    sceneID = mLastSceneID;
                }

                JSONObject jsonData = new JSONObject();
                jsonData.AddField("sceneId", sceneID);
                jsonData.AddField("sceneType", sceneType);

                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonData);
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

    private IEnumerator OpenChallengePage()
    {
        int mSceneType = SceneData.SCENE_TYPE_CHALLENGE; // 试炼关卡
        if (!mSceneMgr.IsGotSceneList(mSceneType))
            mSceneMgr.RequestSceneList(mSceneType);

        while (!mSceneMgr.IsGotSceneList(mSceneType))
            yield return 1;

        SceneItem mCurScene = mSceneMgr.GetSceneItem(mSceneType, 50001);
        if (mCurScene == null)
        {
            mSceneMgr.ResetDictGotSceneFlags(mSceneType);
            mSceneMgr.RequestOpenNewScene(mSceneType, 50001);
            while (mSceneMgr.IsRequesting)
                yield return 1;
            mSceneMgr.RequestSceneList(mSceneType);
            while (!mSceneMgr.IsGotSceneList(mSceneType))
                yield return 1;
        }

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CHALLENGE);
    }

    private void OnBtnTrack(System.Object param)
    {
        // The index comes from the operate button bound in OnUpdateTaskCellData. The list is taken
        // from the day's TodayTarget if it was never set.
        int idx = (int)param;
        if (mTaskList == null && mCurDayInfo != null)
        {
            mTaskList = mCurDayInfo.TodayTarget;
        }

        if (mTaskList == null)
        {
            return;
        }

        TaskItem ti = mTaskList[idx];
        if (ti == null)
        {
            return;
        }

        // Task types not in this list close the page before jumping. The listed types are left
        // open here, and their branches below decide for themselves: for example, they close
        // before opening a dungeon scene but not when they only show a lock message.
        if (ti.Type != (int)ETaskType.ETT_TEAM_ELITE &&
            ti.Type != (int)ETaskType.ETT_ELITE_THREESTAR &&
            ti.Type != (int)ETaskType.ETT_CHALLENGE_THREESTAR &&
            ti.Type != (int)ETaskType.ETT_BUY_GOLD &&
            ti.Type != (int)ETaskType.ETT_OPEN_MINE &&
            ti.Type != (int)ETaskType.ETT_OPEN_TRIALTOWER &&
            ti.Type != (int)ETaskType.ETT_OPEN_SCENE &&
            ti.Type != (int)ETaskType.ETT_TRIALTOWER_THREESTAR &&
            ti.Type != (int)ETaskType.ETT_ACTIVENESS &&
            ti.Type != (int)ETaskType.ETT_OPEN_ACTIVENESS &&
            ti.Type != (int)ETaskType.ETT_SPIRITLINGCAMP &&
            ti.Type != (int)ETaskType.ETT_TEAM_ELITE &&
            ti.Type != (int)ETaskType.ETT_OPEN_TRADE &&
            ti.Type != (int)ETaskType.ETT_OPEN_GUILDBATTLE &&
            ti.Type != (int)ETaskType.ETT_OPEN_SPIRITLING &&
            ti.Type != (int)ETaskType.ETT_OPEN_GEMLOOT)
        {
            UIGameObjectPool.Clear();
            this.Close();
        }

        if (ti.Type == (int)ETaskType.ETT_ELITE ||
            ti.Type == (int)ETaskType.ETT_CONELITE)  //精英副本
        {
            UIManager.Instance.OpenPage((int)EGUIPageID.ElitePage);
        }
        else if (ti.Type == (int)ETaskType.ETT_CHALLENGE ||
                ti.Type == (int)ETaskType.ETT_TRIALTOWER ||
                ti.Type == (int)ETaskType.ETT_TRIALTOWERHARD ||
                ti.Type == (int)ETaskType.ETT_TRIALTOWERSUPER ||
                ti.Type == (int)ETaskType.ETT_STONETOWER ||
                ti.Type == (int)ETaskType.ETT_TOWER)
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CHALLENGE);
        }
        else if (ti.Type == (int)ETaskType.ETT_SPIRITLINGCAMP ||
                ti.Type == (int)ETaskType.ETT_TEAM_ELITE)
        {
            // The scene info string is parsed twice: its first character as the scene type and the
            // whole string as the scene ID. For example, "20015" gives type 2 and ID 20015.
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(ti.ID);

            int sceneType = int.Parse(sceneInfo.Substring(0, 1));
            int sceneCount = mSceneMgr.GetSceneCount(sceneType);

            int mTaskSceneID = int.Parse(sceneInfo);

            int mLastSceneID = 0;
            int scenecount = 0;

            // The required scene count is the ID minus 10000 for SCENE_TYPE_COMMON and the ID
            // minus 20000 for SCENE_TYPE_ELITE; other types keep 0. For example, common scene
            // 10008 needs 8 scenes.
            if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                mLastSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
                scenecount = mTaskSceneID - 10000;
            }
            else if (sceneType == SceneData.SCENE_TYPE_ELITE)
            {
                mLastSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                scenecount = mTaskSceneID - 20000;
            }

            if (sceneCount >= scenecount)
            {
                // A target beyond the last scene, when the last scene ID is positive, shows that
                // scene's unlock description if unlock data exists, or else a generic locked
                // message.
                if (mTaskSceneID > mLastSceneID && mLastSceneID > 0)
                {
                    UnLockItem mCurUnLockItem = UnLockData.Instance.GetUnLockItemBySceneID(mTaskSceneID);
                    if (mCurUnLockItem != null)
                    {
                        UIManager.Instance.MessagePopUp(mCurUnLockItem.GetEnterDes());
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                    }
                }
                else
                {
                    // A common scene closes the page and opens the dungeon directly. An elite
                    // scene goes through GetEliteSceneList, which fetches the list first and
                    // checks its own count.
                    if (sceneType == SceneData.SCENE_TYPE_COMMON)
                    {
                        UIGameObjectPool.Clear();
                        this.Close();

                        JSONObject jsonData = new JSONObject();
                        jsonData.AddField("sceneId", mTaskSceneID);
                        jsonData.AddField("sceneType", sceneType);

                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonData);
                    }
                    else if (sceneType == SceneData.SCENE_TYPE_ELITE)
                    {
                        StartCoroutine(GetEliteSceneList(mTaskSceneID, sceneType));
                    }
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_ELITE_THREESTAR)
        {
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(ti.ID);
            int mTaskSceneID = int.Parse(sceneInfo);
            int sceneType = int.Parse(sceneInfo.Substring(0, 1));

            int mLastSceneID = 0;

            if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                mLastSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
            }
            else if (sceneType == SceneData.SCENE_TYPE_ELITE)
            {
                mLastSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }

            // The lock check against the last scene comes before any count check. Only common
            // scenes are count-checked here; other types are checked inside GetEliteSceneList.
            if (mTaskSceneID > mLastSceneID && mLastSceneID > 0)
            {
                UnLockItem mCurUnLockItem = UnLockData.Instance.GetUnLockItemBySceneID(mTaskSceneID);
                if (mCurUnLockItem != null)
                {
                    UIManager.Instance.MessagePopUp(mCurUnLockItem.GetEnterDes());
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                }
            }
            else
            {
                if (sceneType == SceneData.SCENE_TYPE_COMMON)
                {
                    int sceneCount = mSceneMgr.GetSceneCount(sceneType);

                    if (sceneCount >= mTaskSceneID - 10000)
                    {

                        UIGameObjectPool.Clear();
                        this.Close();

                        JSONObject jsonData = new JSONObject();
                        jsonData.AddField("sceneId", mTaskSceneID);
                        jsonData.AddField("sceneType", sceneType);

                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonData);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
                    }
                }
                else
                {
                    StartCoroutine(GetEliteSceneList(mTaskSceneID, sceneType));
                }
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_CHALLENGE_THREESTAR ||
                 ti.Type == (int)ETaskType.ETT_TRIALTOWER_THREESTAR)
        {
            // In this branch the scene info is compared as a whole with scene-type constants, so
            // it holds a type and not an ID. Resource-exp opens through the gold-lease function
            // and resource-gold through the resource function, and other non-common values do
            // nothing.
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(ti.ID);

            if (int.Parse(sceneInfo) != SceneData.SCENE_TYPE_COMMON)
            {
                if (int.Parse(sceneInfo) == SceneData.SCENE_TYPE_RESOURCE_EXP)
                {
                    if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_GOLD_LEASE))
                    {
                        StartCoroutine(GetDailyPlaying((int)EFunctionOpenType.EFOT_GOLD_LEASE));
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_GOLD_LEASE));
                    }
                }
                else if (int.Parse(sceneInfo) == SceneData.SCENE_TYPE_RESOURCE_GOLD)
                {
                    if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_RESOURCE))
                    {
                        StartCoroutine(GetDailyPlaying((int)EFunctionOpenType.EFOT_RESOURCE));
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_RESOURCE));
                    }
                }
            }
            else
            {
                UIGameObjectPool.Clear();
                this.Close();

                int sceneCount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneCount(int.Parse(sceneInfo));
                // The target is the next common scene after the player's count, for example 12
                // scenes gives 10012. It is clamped to the last scene ID when beyond it, for
                // example 10009.
                int mTaskSceneID = 10000 + sceneCount;
                int mLastSceneID = 0;

                if (int.Parse(sceneInfo) == SceneData.SCENE_TYPE_COMMON)
                {
                    mLastSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
                }
                else if (int.Parse(sceneInfo) == SceneData.SCENE_TYPE_ELITE)
                {
                    mLastSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                }

                if (mTaskSceneID > mLastSceneID && mLastSceneID > 0)
                {
                    mTaskSceneID = mLastSceneID;
                }

                JSONObject jsonData = new JSONObject();
                jsonData.AddField("sceneId", mTaskSceneID);
                jsonData.AddField("sceneType", int.Parse(sceneInfo));
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonData);
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_ARENA_CHALLENGE ||
                 ti.Type == (int)ETaskType.ETT_ARENA_WIN)
        {
            // Each function-gated branch checks CheckFunction first. When the function is locked,
            // it shows that function's unlock description and keeps the page open.
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_ARENA))
            {
                UIManager.Instance.OpenPage((int)EGUIPageID.ChampionShipEntranceUIPage);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_ARENA));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_GLOBAL_ARENA)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_GLOBAL_ARENA))
            {
                JSONObject json = new JSONObject();
                json.AddField("globalArena", 1);
                UIManager.Instance.OpenPage((int)EGUIPageID.ChampionShipEntranceUIPage, json);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_GLOBAL_ARENA));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_ARENA)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_MALL))
            {
                JSONObject json = new JSONObject();
                json.AddField("shopType", (int)EShopType.EST_NORMAL);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, json);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_MALL));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_BUY_GOLD)
        {
            // Opens the buy-gold dialog over this page, which was not closed for this type.
            UITipsMgr.Instance.ShowBuyGoldDlg(false);
        }
        else if (ti.Type == (int)ETaskType.ETT_OPEN_MINE)
        {
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(ti.ID);

            // The first five characters are parsed as the scene ID and the first character as the
            // type. For example, "10023" gives ID 10023 and type 1.
            int mTaskSceneID = int.Parse(sceneInfo.Substring(0, 5));
            int sceneType = int.Parse(sceneInfo.Substring(0, 1));

            int mLastSceneID = 0;

            if (int.Parse(sceneInfo) == SceneData.SCENE_TYPE_COMMON)
            {
                mLastSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();

            }
            else if (int.Parse(sceneInfo) == SceneData.SCENE_TYPE_ELITE)
            {
                mLastSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }

            if (mTaskSceneID > mLastSceneID && mLastSceneID > 0)
            {
                UnLockItem mCurUnLockItem = UnLockData.Instance.GetUnLockItemBySceneID(mTaskSceneID);
                if (mCurUnLockItem != null)
                {
                    UIManager.Instance.MessagePopUp(mCurUnLockItem.GetEnterDes());
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                }
            }
            else
            {
                // Common scenes need a count of at least ID - 10000 before the page closes and the
                // dungeon opens. Other types go through GetEliteSceneList.
                if (sceneType == SceneData.SCENE_TYPE_COMMON)
                {
                    int sceneCount = mSceneMgr.GetSceneCount(sceneType);

                    if (sceneCount >= mTaskSceneID - 10000)
                    {

                        UIGameObjectPool.Clear();
                        this.Close();

                        JSONObject jsonData = new JSONObject();
                        jsonData.AddField("sceneId", mTaskSceneID);
                        jsonData.AddField("sceneType", sceneType);

                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonData);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
                    }
                }
                else
                {
                    StartCoroutine(GetEliteSceneList(mTaskSceneID, sceneType));
                }
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_OPEN_TRIALTOWER)
        {
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(ti.ID);
            // The scene info is a type here, and appending "0001" forms the first scene of that
            // type. For example, "1" becomes 10001 and type 1.
            int mTaskSceneID = int.Parse(sceneInfo + "0001");
            int sceneType = int.Parse(sceneInfo);

            int mLastSceneID = 0;

            if (int.Parse(sceneInfo) == SceneData.SCENE_TYPE_COMMON)
            {
                mLastSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
            }
            else if (int.Parse(sceneInfo) == SceneData.SCENE_TYPE_ELITE)
            {
                mLastSceneID = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }

            //解锁未完成副本时默认跳转到解锁怪
            if (mTaskSceneID > mLastSceneID && mLastSceneID > 0)
            {
                mTaskSceneID = mLastSceneID;
            }

            if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                UIGameObjectPool.Clear();
                this.Close();
                JSONObject jsonData = new JSONObject();
                jsonData.AddField("sceneId", mTaskSceneID);
                jsonData.AddField("sceneType", sceneType);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonData);
            }
            else
            {
                StartCoroutine(GetEliteSceneList(mTaskSceneID, sceneType));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_HERO_LEVELUP ||
                 ti.Type == (int)ETaskType.ETT_HERO_STARUP ||
                 ti.Type == (int)ETaskType.ETT_HERO_SKILL ||
                 ti.Type == (int)ETaskType.ETT_HERO_EQUIP ||
                 ti.Type == (int)ETaskType.ETT_HERO_AWAKE)
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW);
        }
        else if (ti.Type == (int)ETaskType.ETT_OPEN_SCENE)
        {
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(ti.ID);
            // Builds the same first-scene ID as the trial-tower branch, but without clamping to
            // the last scene.
            int mTaskSceneID = int.Parse(sceneInfo + "0001");
            int sceneType = int.Parse(sceneInfo);

            if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                UIGameObjectPool.Clear();
                this.Close();
                JSONObject jsonData = new JSONObject();
                jsonData.AddField("sceneId", mTaskSceneID);
                jsonData.AddField("sceneType", sceneType);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonData);
            }
            else
            {
                StartCoroutine(GetEliteSceneList(mTaskSceneID, sceneType));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_OPEN_GUILDBATTLE)
        {
            // Three checks run in order: the guild function must be open, the player must have a
            // guild (GuildID 0 shows the no-guild message), and only then does the page close and
            // the guild page open.
            if (!UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_GUILD))
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_GUILD));
            }
            else if (GameMgr.Instance.LocalPlayerInfo.GuildID == 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHOP_GUILD_UNLOCK"));
            }
            else
            {
                UIGameObjectPool.Clear();
                this.Close();
                UIManager.Instance.OpenPage((int)EGUIPageID.Consortia);
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_OPEN_SPIRITLING ||
                 ti.Type == (int)ETaskType.ETT_OPEN_GEMLOOT)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_GEM))
            {
                UIGameObjectPool.Clear();
                this.Close();
                UIManager.Instance.OpenPage((int)EGUIPageID.GemLootPage);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEVEN_TASK_GEM_NOT_OPEN"));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_ACTIVENESS ||
                 ti.Type == (int)ETaskType.ETT_OPEN_ACTIVENESS)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_ACTIVENESS))
            {
                UIGameObjectPool.Clear();
                this.Close();
                JSONObject json = new JSONObject();
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DAILY_ACTIVITY, json);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_OPEN_TRADE)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_TRADESHIP))
            {
                UIGameObjectPool.Clear();
                this.Close();
                UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_TRADE);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEVEN_TASK_TRADE_NOT_OPEN"));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_RANKING)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_RANK))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RANK);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_RANK));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_PHYSICAL_STRENGTH)
        {
            // World explore and sea battle open through GetDailyPlaying, which waits for their
            // server data before opening the page.
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_WORLDEXPLORE))
            {
                StartCoroutine(GetDailyPlaying((int)EFunctionOpenType.EFOT_WORLDEXPLORE));
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_WORLDEXPLORE));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_SEABATTLE)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_SEABATTLE))
            {
                StartCoroutine(GetDailyPlaying((int)EFunctionOpenType.EFOT_SEABATTLE));
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_SEABATTLE));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_WORLD_BOSS)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_WORLD_BOSS))
            {
                UIManager.Instance.OpenPage((int)EGUIPageID.WorldBossGropPage);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_WORLD_BOSS));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_RANKING_LEVEL)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_RANK))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RANK);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_RANK));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_RANKING_POWER)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_RANK))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RANK);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_RANK));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_WORLD_ARENANUM)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_ARENA))
            {
                UIManager.Instance.OpenPage((int)EGUIPageID.ChampionShipEntranceUIPage);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_ARENA));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_SEABATTLE_PoINT)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_SEABATTLE))
            {
                StartCoroutine(GetDailyPlaying((int)EFunctionOpenType.EFOT_SEABATTLE));
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_SEABATTLE));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_ACTIVENESS_DAILY)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_ACTIVENESS))
            {
                UIGameObjectPool.Clear();
                this.Close();
                JSONObject json = new JSONObject();
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DAILY_ACTIVITY, json);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_ACTIVENESS_WEEK)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_ACTIVENESS))
            {
                UIGameObjectPool.Clear();
                this.Close();
                JSONObject json = new JSONObject();
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DAILY_ACTIVITY, json);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_WORLD_BOSS_ATTACK)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_WORLD_BOSS))
            {
                UIManager.Instance.OpenPage((int)EGUIPageID.WorldBossGropPage);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_WORLD_BOSS));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_WORLD_BOSS_DAMAGE)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_WORLD_BOSS))
            {
                UIManager.Instance.OpenPage((int)EGUIPageID.WorldBossGropPage);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_WORLD_BOSS));
            }
        }
        else if (ti.Type == (int)ETaskType.ETT_WORLD_BOSS_RANK)
        {
            if (UIManager.Instance.CheckFunction((int)EFunctionOpenType.EFOT_WORLD_BOSS))
            {
                UIManager.Instance.OpenPage((int)EGUIPageID.WorldBossGropPage);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes((int)EFunctionOpenType.EFOT_WORLD_BOSS));
            }
        }
        else
        {
            // Any task type not handled above only closes the page; it was not closed earlier
            // because every other type returns through its own branch.
            UIGameObjectPool.Clear();
            this.Close();
        }
    }

    private IEnumerator GetDailyPlaying(int functionID)
    {
        // Each branch makes sure its data is loaded, then waits one frame at a time until the
        // data's ready flag is set, then opens the page. World explore always sends its request,
        // while the other branches request only when the flag is still false.
        if (functionID == (int)EFunctionOpenType.EFOT_WORLDEXPLORE)
        {
            WorldExploreData.Instance.RequestWorldExploreCount();
            while (!WorldExploreData.Instance.GetExploreCount)
                yield return 1;
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_WORLD_EXPLORE);
        }
        else if (functionID == (int)EFunctionOpenType.EFOT_SEABATTLE)
        {
            if (!SeaBattleManager.Instance.HasGetDataFromServer)
            {
                SeaBattleManager.Instance.RequestRefresh();
            }
            while (!SeaBattleManager.Instance.HasGetDataFromServer)
                yield return 1;

            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE);

        }
        else if (functionID == (int)EFunctionOpenType.EFOT_RESOURCE)
        {
            GoldResourceSceneData goldResourceData = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldResourceScene;
            if (!goldResourceData.IsGetRestCount)
            {
                goldResourceData.RequestGetGoldResourceRestCount();
            }
            while (!goldResourceData.IsGetRestCount)
                yield return 1;

            // Both resource branches open the same dungeon page and pass the scene type in the
            // JSON to choose gold or exp.
            JSONObject param = new JSONObject();
            param.AddField("sceneType", SceneData.SCENE_TYPE_RESOURCE_GOLD);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, param);
        }
        else if (functionID == (int)EFunctionOpenType.EFOT_GOLD_LEASE)
        {
            ExpResourceSceneData expResourceData = GameMgr.Instance.LocalPlayerInfo.SceneMgr.ExpResourceScene;
            if (!expResourceData.IsGetRestCount)
            {
                expResourceData.RequestGetExpResourceRestCount();
            }
            while (!expResourceData.IsGetRestCount)
                yield return 1;
            JSONObject param = new JSONObject();
            param.AddField("sceneType", SceneData.SCENE_TYPE_RESOURCE_EXP);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, param);
        }
    }

    void OnBtnReceiveRewards(System.Object param)
    {
        // The index comes from the receive button bound in OnUpdateTaskCellData.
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

        if (mCompleteTask != null)
        {
            // Only a done task sends the reward request. A result of 0 shows the loading
            // animation, whose id OnSevenDayTaskRefresh later clears.
            if (mCompleteTask.IsDone)
            {
                int checku = mActivityData.RequestTaskReward(mCompleteTask, OnSevenDayTaskRefresh);
                if (checku == 0)
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    void OnClickGetPrize()
    {
        // The loading animation is shown only when no request is in flight, but the welfare
        // request is sent either way. Its result arrives through the refresh event in
        // OnSevenDayInfoRefresh.
        if (!mActivityData.IsRequesting)
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        mActivityData.RequestGetSevenDaysWelfare(mCurDay);
    }

    void OnClickBuy(System.Object param)
    {
        int idx = (int)param;

        // The credit check uses the discounted price. For example, 80 credit against an afterPrice
        // of 100 shows the not-enough message and sends no request.
        if (mCurDayInfo != null && mLocal.Credit < mHalfPriceItemList[idx].afterPrice)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
        }
        else
        {
            // The request is sent with the one-based day and the row index. A result of 0 shows
            // loading until OnSevenDayInfoRefresh clears it.
            int check = mActivityData.RequestBuySevenDaysGift(mCurDay, idx);

            if (check == 0)
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    void OnClickClose()
    {
        // Both frame effects are hidden and the pool is cleared before the page closes.
        GameObject effect1 = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI01_perfab");
        DisActiveGo(effect1);
        GameObject effect3 = FindElementGo(mRoot, "ImgFrame/EFX_SevenDayUI03_perfab");
        DisActiveGo(effect3);

        UIGameObjectPool.Clear();
        this.Close();
    }

    void OnSevenDayInfoRefresh(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        // The refresh event carries 0 on success and an error code otherwise. The visible part
        // tells which action finished: the prize part means a claim, anything else means a
        // purchase.
        if ((int)evt.Data == 0)
        {
            if (mPrizePart.activeSelf)
            {
                Button btnGet = FindElement<Button>(mPrizePart, "BtnGet");
                DisActiveGo(btnGet.gameObject);

                int count = mInstanceWelfareContainer.transform.childCount;

                for (int i = 0; i < count; i++)
                {
                    GameObject itemGo = FindElementGo(mPrizePart, "GrpReward/WelfareItem" + i);

                    if (itemGo != null)
                    {
                        GameObject goGet = FindElementGo(itemGo, "Get");
                        // Turning the Animator off and then on restarts its animation, so each
                        // "Get" mark plays again when the claim succeeds.
                        Animator anim = this.FindElement<Animator>(goGet, "Image");
                        if (anim.enabled)
                        {
                            anim.enabled = false;
                        }
                        anim.enabled = true;

                        ActiveGo(goGet);

                        // Only the first item carries the welfare effect, and it is hidden once
                        // claimed.
                        if (i == 0)
                        {
                            GameObject effect = FindElementGo(itemGo, "EFX_SevenDayUI02_perfab");
                            if (effect != null)
                            {
                                DisActiveGo(effect);
                            }
                        }
                    }
                }
                FillWelfareRedPoint();
            }
            else
            {
                // After a purchase the buy list is redrawn, so the bought row shows its grey
                // state.
                FillBuyPart();
                FillHalfPriceRedPoint();
            }
            GameObject mDayPart = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
            // The day tab's red point is refreshed with the one-based mCurDay, at tab index
            // mCurDay - 1.
            GameObject tog = FindElementGo(mDayPart, "Tab" + (mCurDay - 1));
            FillDayRedPoint(tog, mCurDay);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void OnSevenDayTaskRefresh()
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        // The completed task is marked done locally, re-sorted by status and redrawn, and then the
        // red points are refreshed.
        mCompleteTask.IsDone = true;

        TaskMgr.Instance.TaskSort(ref mTaskList, (int)TaskMgr.ETaskSort.STATUS);

        FillTaskPart();

        FillTaskRedPoint();

        GameObject mDayPart = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
        GameObject tog = FindElementGo(mDayPart, "Tab" + (mCurDay - 1));
        FillDayRedPoint(tog, mCurDay);
    }

    void OnGetTaskInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        // On success the day lists are synced with TaskMgr. The task section is redrawn only if
        // visible, and all red points are redrawn.
        if ((int)evt.Data == 0)
        {
            SetTaskState();
            if (mTaskPart.activeSelf)
                FillTaskPart();

            FillAllRedPoint();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnGetState(CoreEvent evt)
    {
        // Only a non-zero code is handled here: the days are still built from the current data,
        // and then the error is reported.
        if ((int)evt.Data != 0)
        {
            InitSevenDayInfo();
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void Update()
    {
        if (mIsStartCalculationTime)
        {
            // Frame times are added up, and the countdown refreshes once at least one second has
            // passed.
            mUpdateSeconds += Time.deltaTime;

            if (mUpdateSeconds >= 1f)
            {
                // The remaining time in ticks. For example, 2 days 3 hours left shows 2 days and 3
                // hours in the label and makes the open day 7 - 2 = 5.
                mRestEndSeconds = mEndTime.Ticks - TimeSync.LocalDateTime.Ticks;

                if (mRestEndSeconds > 0)
                {
                    TimeSpan span = new TimeSpan(mRestEndSeconds); 

                    string strTimeFormat = string.Format(KeywordsMgr.T("MSG_SEVEN_DAY_DATA"),
                                                         span.Days,
                                                         span.Hours,
                                                         span.Minutes,
                                                         span.Seconds);
                    FillText(mLblEndTime, strTimeFormat);

                    // When the open day changes, the new value is written back to the activity
                    // data, the new day's tab is unlocked and a red point is added for it. For
                    // example, moving from 4 to 5 unlocks Tab4 with day key 5.
                    if (mOpenDayCount != (7 - span.Days))
                    {
                        mOpenDayCount = 7 - span.Days;
                        mActivityData.OpenDay = mOpenDayCount;

                        FillDayTabLock();
                        GameObject mDayPart = FindElementGo(mRoot, "ImgFrame/Mask/GrpDay");
                        GameObject tog = FindElementGo(mDayPart, "Tab" + (mOpenDayCount - 1));

                        FillDayRedPoint(tog, mOpenDayCount);
                    }

                }
                else
                {
                    // Once the end time is reached, a close event with data 0 is sent, the pool is
                    // cleared and the page closes.
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EEventType.CloseThirdWeekPage, 0)); 
                    UIGameObjectPool.Clear();
                    this.Close();
                }

                // Reset to 0, so the next refresh comes after another full second of frames.
                mUpdateSeconds = 0;
            }
        }
    }
}
