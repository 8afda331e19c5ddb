/*
 * Shows a daily activity page with up to seven day tabs and three content parts: a day prize with
 * a claim button, a scrolling task list and a scrolling discounted-purchase list, all drawn from
 * PartyDayActivityData.Instance. InitializePage looks up and wires the view objects once.
 * FillContent draws with the field defaults and then requests quest status, whose callback selects
 * the current day and redraws with red points. mSelectedDay (1-based) and mSelectedPart (0 prize,
 * 1 task, 2 buy) are the state every fill method reads; toggles, server callbacks and a refresh
 * event change or redraw it, while Update counts down and closes the page at the end time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every view field is assigned in InitializePage, and the fill and callback methods read them
/// without null checks, so InitializePage has to run before FillContent or any listener fires.
/// </summary>
public class UIPartyDayActivityPage : UIBasePage
{
    public UIPartyDayActivityPage()
    {
    }

    /// <summary>
    /// Factory for the UI manager. It adds the page as a component on the shared UI root, tags it
    /// with the party-day page id, and sets animation types 1 in and 2 out, auto-dispose, top-most,
    /// and the asset bundle entry ui/activity:PartyDayUIPage from which its layout is taken.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIPartyDayActivityPage page = UIManager.Instance.UIRoot.AddComponent<UIPartyDayActivityPage>();
        page.PageID = UIPageIDs.PAGE_ID_PARTY_DAY;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.StrAssetBundle = new string[] { "ui/activity:PartyDayUIPage" };
        return page;
    }

    /// <summary>
    /// The page opens with CanPlaySound false. InitializePage sets it back to true only after the
    /// part toggles and the close button are wired.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        base.CanPlaySound = false;
    }

    /// <summary>
    /// Removes the refresh listener that InitializePage added and clears the shared
    /// UIGameObjectPool, which also holds the welfare reward clones. It then drops the page's
    /// references to its view objects. The new delegate passed to RemoveEventListener matches the
    /// one that was added because C# delegates over the same method and target compare equal.
    /// </summary>
    public override void Dispose()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GET_SEVEN_DAYS_REFRESH, new CoreEvent.EventCallback(this.OnRefreshData));
        UIGameObjectPool.Clear();
        this.mLblEndTime = null;
        this.mActivityTog = null;
        this.mDayTog = null;
        this.mPrizePart = null;
        this.mTaskPart = null;
        this.mBuyPart = null;
        this.mInstanceWelfareItem = null;
        this.mInstanceWelfareContainer = null;
        this.mTaskListScrollRect = null;
        this.mHalfPriceListScrollRect = null;
        this.mScroll = null;
        this.mDayTabs = null;
        this.mTaskList = null;
        base.Dispose();
    }

    /// <summary>
    /// Destroys the rows of both looping lists before the base close, so the row objects they built
    /// go with the page. The null checks cover a layout in which InitializePage found no Mask for a
    /// list and left its scroll rect unset.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        if (this.mTaskListScrollRect != null)
        {
            this.mTaskListScrollRect.DestroyCells();
        }
        if (this.mHalfPriceListScrollRect != null)
        {
            this.mHalfPriceListScrollRect.DestroyCells();
        }
        return base.Close(parameter);
    }

    /// <summary>
    /// Looks up the three part groups, both looping lists, the outer scroll, the reward template,
    /// the countdown label and the tab toggles under PartyDayUIPage/ImgFrame, and wires their
    /// listeners. It ends by subscribing to the refresh event. All lookups are by child path, so
    /// renaming an object in the layout breaks the matching lookup here.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        GameObject frameGo = base.FindElementGo("PartyDayUIPage/ImgFrame");
        this.mPrizePart = base.FindElementGo(frameGo, "GrpPrize");
        this.mTaskPart = base.FindElementGo(frameGo, "GrpTask");
        this.mBuyPart = base.FindElementGo(frameGo, "GrpBuy");
        GameObject taskMaskGo = base.FindElementGo(this.mTaskPart, "Mask");
        // Hides the Item object under the task list's mask before the list's scroll component is
        // read.
        UIBasePage.DisActiveGo(base.FindElementGo(taskMaskGo, "Item"));
        if (taskMaskGo != null)
        {
            this.mTaskListScrollRect = taskMaskGo.GetComponent<LoopVerticalScrollRect>();
            // Whenever the looping list needs to show a row, it calls OnUpdateTaskCellData with
            // that row's object and its index into mTaskList.
            this.mTaskListScrollRect.CellCallback = new LoopScrollRect.UpdateCellCallback(this.OnUpdateTaskCellData);
        }
        GameObject buyMaskGo = base.FindElementGo(this.mBuyPart, "Mask");
        UIBasePage.DisActiveGo(base.FindElementGo(frameGo, "BuyItem"));
        if (buyMaskGo != null)
        {
            this.mHalfPriceListScrollRect = buyMaskGo.GetComponent<LoopVerticalScrollRect>();
            // Rows of the buy list are filled by OnUpdateHalfPriceItemCellData, which indexes
            // mHalfPriceItemList.
            this.mHalfPriceListScrollRect.CellCallback = new LoopScrollRect.UpdateCellCallback(this.OnUpdateHalfPriceItemCellData);
        }
        // mScroll is the outer scroll view under ImgFrame/Mask, which also contains the GrpDay day
        // tabs. ChangeScroll moves it back to the top after each full redraw.
        this.mScroll = base.FindElement<ScrollRect>("PartyDayUIPage/ImgFrame/Mask");
        this.mInstanceWelfareContainer = base.FindElementGo(this.mPrizePart, "GrpReward");
        // WelfareItem is the template that FillPrizePart clones into GrpReward through
        // UIGameObjectPool. It is hidden here and again below, so only its clones ever show.
        this.mInstanceWelfareItem = base.FindElementGo(frameGo, "WelfareItem");
        this.VisibleGO(this.mInstanceWelfareItem, false);
        this.mLblEndTime = base.FindElement<Text>(frameGo, "Time");
        GameObject parent = base.FindElementGo(frameGo, "GrpTap");
        // There are three part tabs, Tab0 to Tab2 under GrpTap. The index given to each listener
        // becomes mSelectedPart, and FillSelectedDay reads 0 as prize, 1 as task and 2 as buy.
        this.mActivityTog = new Toggle[3];
        for (int i = 0; i < 3; i++)
        {
            Toggle tabToggle = base.FindElement<Toggle>(parent, "Tab" + i);
            // The loop index is boxed into the param object and returned to
            // OnActivityToggleChanged as its second argument.
            int param = i;
            this.AddToggleEventListener(tabToggle, new UIBasePage.ToggleListenerWithParam(this.OnActivityToggleChanged), param);
            this.mActivityTog[i] = tabToggle;
        }
        Button closeButton = base.FindElement<Button>(frameGo, "BtnClose");
        this.AddButtonEventListener(closeButton, new UIBasePage.ButtonListenerNoParam(this.OnClickClose));
        // The template gets its own override-sorting Canvas two orders above the page, and every
        // pooled clone carries it. For example, a page at SortingOrder 100 puts each reward cell
        // at 102. A Canvas is added only when the template has none.
        Canvas welfareCanvas = this.mInstanceWelfareItem.GetComponent<Canvas>();
        if (welfareCanvas == null)
        {
            welfareCanvas = this.mInstanceWelfareItem.AddComponent<Canvas>();
        }
        welfareCanvas.overrideSorting = true;
        welfareCanvas.sortingOrder = base.SortingOrder + 2;
        UIBasePage.DisActiveGo(this.mInstanceWelfareItem);
        base.CanPlaySound = true;
        // There are seven day tabs, Tab0 to Tab6 under GrpDay, and tab j stands for day j + 1. The
        // loop runs over all seven even when some are hidden.
        this.mDayTog = new Toggle[7];
        this.mDayTabs = base.FindElementGo("PartyDayUIPage/ImgFrame/Mask/GrpDay");
        if (this.mDayTabs != null)
        {
            for (int j = 0; j < this.mDayTog.Length; j++)
            {
                this.mDayTog[j] = base.FindElement<Toggle>(this.mDayTabs, "Tab" + j);
                if (this.mDayTog[j] != null)
                {
                    // Tabs at or beyond PartyDayActivityData.max_day_count are hidden. With a
                    // count of 5, tabs 0 to 4 show and tabs 5 and 6 are hidden.
                    this.mDayTog[j].gameObject.SetActive(j < PartyDayActivityData.max_day_count);
                }
                int param = j;
                this.AddToggleEventListener(this.mDayTog[j], new UIBasePage.ToggleListenerWithParam(this.OnDayToggleChanged), param);
                // A tab's Lock overlay comes off once the current activity day has reached that
                // tab's day. With CurrentTimeDay 3, tabs 0 to 2 (days 1 to 3) are unlocked and
                // tabs 3 to 6 keep their lock.
                if (PartyDayActivityData.Instance.CurrentTimeDay > j)
                {
                    UIUtility.SetVisible(this.mDayTabs.transform, "Tab" + j + "/Lock", false);
                }
                else
                {
                    UIUtility.SetVisible(this.mDayTabs.transform, "Tab" + j + "/Lock", true);
                }
            }
        }
        // Any EID_GET_SEVEN_DAYS_REFRESH event redraws the selected part through OnRefreshData.
        // Dispose removes this listener.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GET_SEVEN_DAYS_REFRESH, new CoreEvent.EventCallback(this.OnRefreshData));
    }

    /// <summary>
    /// The first draw uses the field defaults, day 1 and the prize part. When RequestQuestStatus
    /// calls back, OnQuestStatus moves the selection to the current day and redraws everything, red
    /// points included.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        this.FillAll();
        PartyDayActivityData.Instance.RequestQuestStatus(new PartyDayActivityData.RequestCallback(this.OnQuestStatus));
    }

    /// <summary>
    /// Redraws only the selected part. Selection, toggle states and red points are left unchanged.
    /// </summary>
    private void OnRefreshData(CoreEvent ev)
    {
        this.FillSelectedDay();
    }

    /// <summary>
    /// On every show, the frame's EFX_SevenDayUI01_perfab effect is re-sorted to the page's
    /// SortingOrder with an argument of 1, so it follows the page's layer. FillAll calls Show too,
    /// so this runs on each full redraw.
    /// </summary>
    public override void Show()
    {
        base.Show();
        GameObject effect = base.FindElementGo("PartyDayUIPage/ImgFrame/EFX_SevenDayUI01_perfab");
        EffectUtility.Instance.SetEffectSortingOrder(effect, base.SortingOrder, 1);
    }

    /// <summary>
    /// Selects the current activity day and opens the task part if that day's reward is already
    /// taken, otherwise the prize part. For example, on day 3 with day 3's reward claimed,
    /// mSelectedDay becomes 3 and mSelectedPart becomes 1. Day red points are added only after this
    /// first status reply.
    /// </summary>
    private void OnQuestStatus()
    {
        this.mSelectedDay = PartyDayActivityData.Instance.CurrentTimeDay;
        this.mSelectedPart = PartyDayActivityData.Instance.CheckDayRewardGet(this.mSelectedDay) ? 1 : 0;
        this.FillAll();
        this.FillAllRedPoint();
    }

    /// <summary>
    /// Brings all toggles in line with the selection, then fills the selected part, resets the
    /// scroll and re-shows the page. Day tab i is on when i + 1 equals mSelectedDay, and part tab j
    /// is on when j equals mSelectedPart.
    /// </summary>
    private void FillAll()
    {
        for (int i = 0; i < this.mDayTog.Length; i++)
        {
            // isOn is written only when it differs. The change listeners that these writes fire
            // compare against the already-updated mSelectedDay and mSelectedPart, so they ignore
            // these writes and no second fill happens.
            if (this.mDayTog[i] != null && this.mDayTog[i].isOn != (i + 1 == this.mSelectedDay))
            {
                this.mDayTog[i].isOn = (i + 1 == this.mSelectedDay);
            }
        }
        for (int j = 0; j < this.mActivityTog.Length; j++)
        {
            if (this.mActivityTog[j] != null && this.mActivityTog[j].isOn != (j == this.mSelectedPart))
            {
                this.mActivityTog[j].isOn = (j == this.mSelectedPart);
            }
        }
        this.FillSelectedDay();
        // ChangeScroll waits 0.1 seconds before it sets the outer scroll to the top. The move
        // therefore happens after this frame's layout changes, not during them.
        base.StartCoroutine(this.ChangeScroll());
        this.Show();
    }

    /// <summary>
    /// Turns on exactly one of the three part groups from mSelectedPart, then fills the group that
    /// is now active. A value outside 0 to 2 hides all three groups, and SetActivityTabs then falls
    /// through to FillBuyPart.
    /// </summary>
    private void FillSelectedDay()
    {
        this.mPrizePart.SetActive(this.mSelectedPart == 0);
        this.mTaskPart.SetActive(this.mSelectedPart == 1);
        this.mBuyPart.SetActive(this.mSelectedPart == 2);
        this.SetActivityTabs();
    }

    /// <summary>
    /// In a Unity ScrollRect, a verticalNormalizedPosition of 1 is the top of the content.
    /// </summary>
    private IEnumerator ChangeScroll()
    {
        yield return new WaitForSeconds(0.1f);
        this.mScroll.verticalNormalizedPosition = 1f;
        yield break;
    }

    /// <summary>
    /// Chooses the fill method from which group is active, not from mSelectedPart, so it depends on
    /// FillSelectedDay having just set those active states. The buy part is filled whenever neither
    /// the prize group nor the task group is active.
    /// </summary>
    private void SetActivityTabs()
    {
        if (this.mPrizePart.activeSelf)
        {
            this.FillPrizePart();
        }
        else if (this.mTaskPart.activeSelf)
        {
            this.FillTaskPart();
        }
        else
        {
            this.FillBuyPart();
        }
    }

    /// <summary>
    /// Acts only when a tab turns on and that tab differs from the current part. This ignores the
    /// off event from the previously selected tab and the echo from FillAll's own isOn writes.
    /// param is the boxed tab index from InitializePage.
    /// </summary>
    private void OnActivityToggleChanged(bool IsOn, object param)
    {
        if (IsOn && this.mSelectedPart != (int)param)
        {
            this.mSelectedPart = (int)param;
            this.FillSelectedDay();
        }
    }

    /// <summary>
    /// param is the 0-based tab index, so Tab2 selects day 3. A day change also refreshes the
    /// labels and red points of the three part tabs, because those are keyed on mSelectedDay. A
    /// part change does not need this.
    /// </summary>
    private void OnDayToggleChanged(bool IsOn, object param)
    {
        if (IsOn && this.mSelectedDay != (int)param + 1)
        {
            this.mSelectedDay = (int)param + 1;
            this.FillSelectedDay();
            this.FillTaskRedPoint();
            this.FillWelfareRedPoint();
            this.FillHalfPriceRedPoint();
        }
    }

    /// <summary>
    /// Callback from the asynchronous effect load in FillPrizePart. It parents the effect under the
    /// reward cell at local origin with unit scale and sorts it with the page. If either object is
    /// missing, the loading flag is cleared so a later prize fill may load again. After a success
    /// the flag stays set, and later fills only activate an effect they find under the cell.
    /// </summary>
    private void OnItemEffectLoad(GameObject effect, GameObject parent)
    {
        if (parent != null && effect != null)
        {
            effect.transform.SetParent(parent.transform);
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;
            EffectUtility.Instance.SetEffectSortingOrder(effect, base.SortingOrder, 1);
        }
        else
        {
            this.mIsLoadWelfareEffect = false;
        }
    }

    /// <summary>
    /// Fills one row of the looping task list from mTaskList[idx]. Calls made before a list is set,
    /// or with an index outside it, leave the row untouched. The same row object is reused for
    /// different indexes, so every element is set or reset here rather than relying on its previous
    /// state.
    /// </summary>
    private void OnUpdateTaskCellData(GameObject taskItemGo, int idx)
    {
        if (this.mTaskList == null)
        {
            return;
        }
        if (idx < 0 || idx >= this.mTaskList.Count)
        {
            return;
        }
        // The row is renamed after the index it currently shows.
        taskItemGo.name = "Item" + idx;
        int currentTimeDay = PartyDayActivityData.Instance.CurrentTimeDay;
        TaskItem taskItem = this.mTaskList[idx];
        GameObject operatingGo = base.FindElementGo(taskItemGo, "BtnOperating");
        Button trackButton = base.FindElement<Button>(taskItemGo, "BtnOperating");
        Button receiveButton = base.FindElement<Button>(taskItemGo, "BtnGo");
        GameObject finishMarkGo = base.FindElementGo(taskItemGo, "ImgFinishMark");
        GameObject taskStateGo = base.FindElementGo(taskItemGo, "LblTaskState");
        if (finishMarkGo != null)
        {
            finishMarkGo.SetActive(taskItem.IsGetReward);
        }
        if (receiveButton != null)
        {
            // The receive button shows only when the task is done, its reward is unclaimed and the
            // selected day has been reached. If the current day is 2 and day 3 is being viewed,
            // the button stays hidden even for a finished task.
            receiveButton.gameObject.SetActive(taskItem.IsDone && !taskItem.IsGetReward && PartyDayActivityData.Instance.CurrentTimeDay >= this.mSelectedDay);
            if (receiveButton.gameObject.activeSelf)
            {
                // Old listeners are removed before the new one is added because rows are reused.
                // Without this, one click could request rewards for every task the row had shown
                // before.
                UIBasePage.RemoveAllButtonListeners(receiveButton);
                this.AddButtonEventListener(receiveButton, new UIBasePage.ButtonListenerWithParam(this.OnBtnReceiveRewards), taskItem);
            }
        }
        // Tracking needs the selected day to be reached, the task to be unfinished, and
        // TaskIDs.CanTrack to accept the task type. The track listener is reset in the same way as
        // the receive one.
        bool canTrack = currentTimeDay >= this.mSelectedDay && !taskItem.IsDone && TaskIDs.CanTrack(taskItem.Type);
        if (trackButton != null)
        {
            trackButton.gameObject.SetActive(canTrack);
            if (trackButton.gameObject.activeSelf)
            {
                UIBasePage.RemoveAllButtonListeners(trackButton);
                this.AddButtonEventListener(trackButton, new UIBasePage.ButtonListenerWithParam(this.OnBtnTrack), taskItem);
            }
        }
        if (taskStateGo != null)
        {
            taskStateGo.SetActive(!taskItem.IsDone);
        }
        Text nameText = base.FindElement<Text>(taskItemGo, "ImgNameBG/LblName");
        Text stateText = base.FindElement<Text>(taskItemGo, "LblTaskState");
        nameText.text = taskItem.Name;
        stateText.text = taskItem.GetTaskStatus();
        VirtualItem[] reward = taskItem.Reward;
        // Each row has three reward slots, GrpRewardsDetail0 to 2. Slots beyond reward.Length are
        // hidden, so two rewards fill slots 0 and 1 and hide slot 2. Any reward past the third is
        // not shown.
        for (int i = 0; i < 3; i++)
        {
            GameObject rewardGo = base.FindElementGo(taskItemGo, "GrpRewards/GridContent/GrpRewardsDetail" + i);
            if (i < reward.Length && rewardGo != null)
            {
                // vi is declared inside the loop, so each icon's click lambda captures its own
                // reward's ID.
                VirtualItem vi = reward[i];
                Text amountText = base.FindElement<Text>(rewardGo, "Amount");
                UIBasePage.FillText(amountText, reward[i].Count);
                Image image = base.FindElement<Image>(rewardGo, "Image");
                UIUtility.FillIcon(reward[i], image);
                Image frameImage = base.FindElement<Image>(rewardGo, "ImgFrame");
                UIUtility.FillFrame(reward[i], frameImage);
                // The first time an icon is used it gets a Button and raycastTarget is turned on,
                // so the image can take clicks. On later reuse its old listener is removed before
                // the new one is added.
                Button iconButton = image.GetComponent<Button>();
                if (iconButton == null)
                {
                    if (image != null)
                    {
                        image.raycastTarget = true;
                        iconButton = image.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    UIBasePage.RemoveAllButtonListeners(iconButton);
                }
                this.AddButtonEventListener(iconButton, delegate(Button b)
                {
                    this.OnCilckShowItemInfo(b, vi.ID);
                });
                UIBasePage.ActiveGo(rewardGo);
            }
            else
            {
                UIBasePage.DisActiveGo(rewardGo);
            }
        }
    }

    /// <summary>
    /// Fills one row of the buy list from mHalfPriceItemList[idx]: item icon, frame and count, the
    /// prices before and after, and the buy button state. Null lists and out-of-range indexes are
    /// ignored. As with task rows, listeners are cleared before being added because rows are
    /// reused.
    /// </summary>
    private void OnUpdateHalfPriceItemCellData(GameObject halfPriceItemGo, int idx)
    {
        if (this.mHalfPriceItemList == null)
        {
            return;
        }
        if (idx < 0 || idx >= this.mHalfPriceItemList.Count)
        {
            return;
        }
        halfPriceItemGo.name = "BuyItem" + idx;
        SevenDayHalfPriceItem sevenDayHalfPriceItem = this.mHalfPriceItemList[idx];
        GameObject parent = base.FindElementGo(halfPriceItemGo, "ImgItem");
        Image image = base.FindElement<Image>(halfPriceItemGo, "ImgItem");
        Image frameImage = base.FindElement<Image>(halfPriceItemGo, "ImgItem/ImgFrame");
        Text numberText = base.FindElement<Text>(halfPriceItemGo, "ImgItem/LblNumber");
        ItemData item = sevenDayHalfPriceItem.item;
        Button button = image.GetComponent<Button>();
        if (button == null)
        {
            if (image != null)
            {
                image.raycastTarget = true;
                button = image.gameObject.AddComponent<Button>();
            }
        }
        else
        {
            UIBasePage.RemoveAllButtonListeners(button);
        }
        this.AddButtonEventListener(button, delegate(Button b)
        {
            this.OnCilckShowItemInfo(b, item.ID);
        });
        UIUtility.FillIcon(item.ID, image);
        UIUtility.FillFrameByID(item.ID, frameImage);
        UIBasePage.FillText(numberText, item.Count);
        Text priceBeforeText = base.FindElement<Text>(halfPriceItemGo, "ImgPriceBeforeBG/PriceAmount");
        Text priceAfterText = base.FindElement<Text>(halfPriceItemGo, "ImgPriceAfterBG/PriceAmount");
        UIBasePage.FillText(priceBeforeText, sevenDayHalfPriceItem.beforePrice);
        UIBasePage.FillText(priceAfterText, sevenDayHalfPriceItem.afterPrice);
        Button buyButton = base.FindElement<Button>(halfPriceItemGo, "BtnBuy");
        GameObject buyButtonGo = base.FindElementGo(halfPriceItemGo, "BtnBuy");
        Text buyText = base.FindElement<Text>(halfPriceItemGo, "BtnBuy/Text");
        Image buyImage = base.FindElement<Image>(halfPriceItemGo, "BtnBuy/Image");
        // For a day not yet reached, the buy button is hidden. For an item already bought, it
        // shows the bought text on a grey image and has no listener, so clicks do nothing.
        // Otherwise it shows a yellow buy button wired to OnClickBuy.
        if (PartyDayActivityData.Instance.CurrentTimeDay < this.mSelectedDay)
        {
            UIBasePage.DisActiveGo(buyButtonGo);
        }
        else if (sevenDayHalfPriceItem.isBuy)
        {
            UIBasePage.ActiveGo(buyButtonGo);
            UIBasePage.RemoveAllButtonListeners(buyButton);
            UIBasePage.FillText(buyText, KeywordsMgr.T("MSG_VIP_HAVE_BUY"));
            UIBasePage.FillImage(buyImage, "res/atlas_newcommon", "btn_grey");
        }
        else
        {
            UIBasePage.ActiveGo(buyButtonGo);
            UIBasePage.RemoveAllButtonListeners(buyButton);
            // The row index is passed to OnClickBuy, which uses it both to read the price from
            // mHalfPriceItemList and as the item index in the buy request. This index has to
            // follow the order of the day item's HalfPriceItems.
            this.AddButtonEventListener(buyButton, new UIBasePage.ButtonListenerWithParam(this.OnClickBuy), idx);
            UIBasePage.FillText(buyText, KeywordsMgr.T("MSG_VIP_CAN_BUY"));
            UIBasePage.FillImage(buyImage, "res/atlas_newcommon", "btn_yellow");
        }
    }

    /// <summary>
    /// Fills the prize part for mSelectedDay: the claim button, the lock description, and one
    /// reward cell per WelfareItem entry. Missing cells are taken from the pool and extra ones are
    /// returned to it. Without a day item, the part is left as it was.
    /// </summary>
    private void FillPrizePart()
    {
        SevenDaysItem dayItem = PartyDayActivityData.Instance.GetDayItem(this.mSelectedDay);
        if (dayItem == null)
        {
            return;
        }
        // canClaim is true when the day is reached and its reward is not yet taken. With current
        // day 4 and selected day 2 already claimed, the day is reached but canClaim is false, so
        // the button hides.
        bool dayReached = PartyDayActivityData.Instance.CurrentTimeDay >= this.mSelectedDay;
        bool rewardTaken = PartyDayActivityData.Instance.CheckDayRewardGet(this.mSelectedDay);
        bool canClaim = dayReached && !rewardTaken;
        GameObject parent = base.FindElementGo(this.mPrizePart, "LblDes");
        Button button = base.FindElement<Button>(this.mPrizePart, "BtnGet");
        if (button != null)
        {
            button.gameObject.SetActive(canClaim);
            if (canClaim)
            {
                UIBasePage.RemoveAllButtonListeners(button);
                this.AddButtonEventListener(button, new UIBasePage.ButtonListenerNoParam(this.OnClickGetPrize));
            }
            // Before the day is reached, LblDes shows MSG_SEVEN_LOCK_DES formatted with the day
            // number, for example 5 for day 5. Once the day is reached, the text is hidden. Both
            // happen only when BtnGet was found.
            if (dayReached)
            {
                UIBasePage.DisActiveGo(parent);
            }
            else
            {
                Text lockText = parent.GetComponent<Text>();
                UIBasePage.FillText(lockText, string.Format(KeywordsMgr.T("MSG_SEVEN_LOCK_DES"), this.mSelectedDay));
                UIBasePage.ActiveGo(parent);
            }
        }
        List<ItemData> welfareItem = dayItem.WelfareItem;
        if (welfareItem != null)
        {
            // childCount is read before any clones are added, so the cleanup loop below only
            // checks indexes that existed when the fill started.
            int childCount = this.mInstanceWelfareContainer.transform.childCount;
            for (int i = 0; i < welfareItem.Count; i++)
            {
                // An existing cell named WelfareItem<i> under GrpReward is reused. Otherwise a
                // clone is fetched from the pool into the container and named with the template's
                // name plus the index, so this lookup finds it on the next fill.
                GameObject welfareGo = base.FindElementGo(this.mPrizePart, "GrpReward/WelfareItem" + i);
                if (welfareGo == null)
                {
                    welfareGo = UIGameObjectPool.FetchGameObject(this.mInstanceWelfareItem, this.mInstanceWelfareContainer.transform);
                    welfareGo.name = this.mInstanceWelfareItem.name + i;
                    // Each clone carries the template's override-sorting Canvas. A nested Canvas
                    // needs its own GraphicRaycaster for its buttons to receive clicks, so one is
                    // added if missing.
                    GraphicRaycaster graphicRaycaster = welfareGo.GetComponent<GraphicRaycaster>();
                    if (graphicRaycaster == null)
                    {
                        graphicRaycaster = welfareGo.AddComponent<GraphicRaycaster>();
                    }
                }
                // Only the first reward cell has the highlight effect. It shows while the reward
                // cannot be claimed and hides while it can. The effect is loaded at most once:
                // mIsLoadWelfareEffect blocks a second load while one is pending.
                if (i == 0)
                {
                    GameObject effectGo = base.FindElementGo(welfareGo, "EFX_SevenDayUI02_perfab");
                    if (!canClaim)
                    {
                        if (!this.mIsLoadWelfareEffect && effectGo == null)
                        {
                            this.mIsLoadWelfareEffect = true;
                            // The lambda captures this iteration's welfareGo, so the loaded effect
                            // attaches to cell 0 even if the page is filled again before loading
                            // finishes.
                            ResMgr.Instance.LoadGameObjectAsset("effect-ui", "EFX_SevenDayUI02_perfab", delegate(GameObject go)
                            {
                                this.OnItemEffectLoad(go, welfareGo);
                            });
                        }
                        else
                        {
                            UIBasePage.ActiveGo(effectGo);
                        }
                    }
                    else
                    {
                        UIBasePage.DisActiveGo(effectGo);
                    }
                }
                GameObject getMarkGo = base.FindElementGo(welfareGo, "Get");
                if (getMarkGo != null)
                {
                    // The Get mark on each cell follows whether the day's reward has been taken,
                    // so all cells of a claimed day show it.
                    getMarkGo.SetActive(rewardTaken);
                }
                Image image = base.FindElement<Image>(welfareGo, "Image");
                Image frameImage = base.FindElement<Image>(welfareGo, "ImgFrame");
                Text amountText = base.FindElement<Text>(welfareGo, "Amount");
                Text nameText = base.FindElement<Text>(welfareGo, "Name");
                ItemData itemData = dayItem.WelfareItem[i];
                // Each ItemData is turned into a VirtualItem, which supplies the icon, frame,
                // count, name and quality for the cell.
                VirtualItem vi = VirtualItem.Creator(itemData.ID, itemData.Type, itemData.Count);
                Button iconButton = image.GetComponent<Button>();
                if (iconButton == null)
                {
                    if (image != null)
                    {
                        image.raycastTarget = true;
                        iconButton = image.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    UIBasePage.RemoveAllButtonListeners(iconButton);
                }
                this.AddButtonEventListener(iconButton, delegate(Button b)
                {
                    this.OnCilckShowItemInfo(b, vi.ID);
                });
                UIUtility.FillIcon(vi, image);
                UIUtility.FillFrame(vi, frameImage);
                UIBasePage.FillText(amountText, vi.Count);
                // Quality is treated as 1-based when indexing ColorInfo.rank, so quality 3 colours
                // the name with rank[2].
                UIBasePage.FillText(nameText, string.Format("<color={0}>{1}</color>", ColorInfo.rank[vi.Quality - 1], vi.Name));
            }
            // Cells whose index is at or past the new reward count go back to the pool. With 5
            // children and 3 rewards, WelfareItem3 and WelfareItem4 are returned. Children without
            // a matching name are skipped.
            for (int j = welfareItem.Count; j < childCount; j++)
            {
                GameObject welfareGo = base.FindElementGo(this.mPrizePart, "GrpReward/WelfareItem" + j);
                if (welfareGo != null)
                {
                    UIGameObjectPool.GarbageGameObject(this.mInstanceWelfareItem, welfareGo);
                }
            }
        }
    }

    /// <summary>
    /// Points mTaskList at the day's TodayTarget, clears the old rows, and sizes the looping list
    /// to the task count. Rows are then filled through OnUpdateTaskCellData, and a null list gives
    /// zero rows. Without a day item, the previous list and its rows stay.
    /// </summary>
    private void FillTaskPart()
    {
        SevenDaysItem dayItem = PartyDayActivityData.Instance.GetDayItem(this.mSelectedDay);
        if (dayItem == null)
        {
            return;
        }
        this.mTaskList = dayItem.TodayTarget;
        this.mTaskListScrollRect.ClearCells();
        this.mTaskListScrollRect.totalCount = ((this.mTaskList != null) ? this.mTaskList.Count : 0);
    }

    /// <summary>
    /// Works the same way for the day's HalfPriceItems. When the day item is missing, the previous
    /// list and rows are kept.
    /// </summary>
    private void FillBuyPart()
    {
        SevenDaysItem dayItem = PartyDayActivityData.Instance.GetDayItem(this.mSelectedDay);
        if (dayItem != null)
        {
            this.mHalfPriceItemList = dayItem.HalfPriceItems;
            this.mHalfPriceListScrollRect.ClearCells();
            this.mHalfPriceListScrollRect.totalCount = ((this.mHalfPriceItemList != null) ? this.mHalfPriceItemList.Count : 0);
        }
    }

    /// <summary>
    /// Adds red points only to day tabs that are already unlocked, capped at seven tabs. With
    /// CurrentTimeDay 3, tabs 0 to 2 get days 1 to 3. With a current day of 9, all seven tabs get
    /// one. It then refreshes the three part tabs for the selected day.
    /// </summary>
    private void FillAllRedPoint()
    {
        int shownDays = Mathf.Min(PartyDayActivityData.Instance.CurrentTimeDay, 7);
        for (int i = 0; i < shownDays; i++)
        {
            GameObject parent = base.FindElementGo(this.mDayTabs, "Tab" + i);
            int day = i + 1;
            this.FillDayRedPoint(parent, day);
        }
        this.FillTaskRedPoint();
        this.FillWelfareRedPoint();
        this.FillHalfPriceRedPoint();
    }

    /// <summary>
    /// Registers the red point for a 1-based day on its tab, using the tab's Background rect.
    /// Callers pass Tab(day - 1) for the parent.
    /// </summary>
    private void FillDayRedPoint(GameObject parent, int day)
    {
        RectTransform backgroundRect = base.FindElementGo(parent, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(parent, backgroundRect, ERedPointIDs.ERD_PARTY_DAY_DAY, day);
    }

    /// <summary>
    /// Sets both labels of the task tab (Tab1) to a text key that ends in the selected day, so day
    /// 4 reads MSG_SECOND_WEEK_TASK_TAB_4. It then registers the task red point for that day, sized
    /// to the tab's Background rect.
    /// </summary>
    private void FillTaskRedPoint()
    {
        GameObject parent = base.FindElementGo("PartyDayUIPage/ImgFrame/GrpTap");
        GameObject tabGo = base.FindElementGo(parent, "Tab1");
        Text upText = base.FindElement<Text>(tabGo, "LblUp");
        Text downText = base.FindElement<Text>(tabGo, "LblDown");
        UIBasePage.FillText(upText, KeywordsMgr.T("MSG_SECOND_WEEK_TASK_TAB_" + this.mSelectedDay));
        UIBasePage.FillText(downText, KeywordsMgr.T("MSG_SECOND_WEEK_TASK_TAB_" + this.mSelectedDay));
        RectTransform backgroundRect = base.FindElementGo(tabGo, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(tabGo, ERedPointIDs.ERD_PARTY_DAY_TASK, this.mSelectedDay, backgroundRect.rect.width, backgroundRect.rect.height);
    }

    /// <summary>
    /// The welfare tab (Tab0) gets the selected day's welfare red point, sized to its Background
    /// rect, and a fixed label on both text objects.
    /// </summary>
    private void FillWelfareRedPoint()
    {
        GameObject parent = base.FindElementGo("PartyDayUIPage/ImgFrame/GrpTap");
        GameObject tabGo = base.FindElementGo(parent, "Tab0");
        RectTransform backgroundRect = base.FindElementGo(tabGo, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(tabGo, ERedPointIDs.ERD_PARTY_DAY_WELFARE, this.mSelectedDay, backgroundRect.rect.width, backgroundRect.rect.height);
        Text upText = base.FindElement<Text>(tabGo, "LblUp");
        Text downText = base.FindElement<Text>(tabGo, "LblDown");
        UIBasePage.FillText(upText, KeywordsMgr.T("MSG_SEVEN_WELFARE"));
        UIBasePage.FillText(downText, KeywordsMgr.T("MSG_SEVEN_WELFARE"));
    }

    /// <summary>
    /// The discount tab (Tab2) is handled the same way, with the half-price red point and the
    /// discount label.
    /// </summary>
    private void FillHalfPriceRedPoint()
    {
        GameObject parent = base.FindElementGo("PartyDayUIPage/ImgFrame/GrpTap");
        GameObject tabGo = base.FindElementGo(parent, "Tab2");
        RectTransform backgroundRect = base.FindElementGo(tabGo, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(tabGo, ERedPointIDs.ERD_PARTY_DAY_HALF_PRICE, this.mSelectedDay, backgroundRect.rect.width, backgroundRect.rect.height);
        Text upText = base.FindElement<Text>(tabGo, "LblUp");
        Text downText = base.FindElement<Text>(tabGo, "LblDown");
        UIBasePage.FillText(upText, KeywordsMgr.T("MSG_SEVEN_DISCOUNT"));
        UIBasePage.FillText(downText, KeywordsMgr.T("MSG_SEVEN_DISCOUNT"));
    }

    /// <summary>
    /// Coroutine that requests the elite scene list when it is missing and waits for it, even when
    /// sceneType is another type. It then checks sceneID against the player's count for sceneType.
    /// The scene's number within its type is sceneID - 10000, so 10005 needs a count of at least 5.
    /// When allowed, it closes this page and opens the dungeon page, using the last elite scene id
    /// instead if that id is positive and lower.
    /// </summary>
    private IEnumerator GetEliteSceneList(int sceneID, int sceneType)
    {
        SceneData sceneMgr = GameMgr.Instance.LocalPlayerInfo.SceneMgr;
        if (!sceneMgr.IsGotSceneList(SceneData.SCENE_TYPE_ELITE))
        {
            sceneMgr.RequestSceneList(SceneData.SCENE_TYPE_ELITE);
        }
        while (!sceneMgr.IsGotSceneList(SceneData.SCENE_TYPE_ELITE))
        {
            // yield return 1 waits one frame. The loop has no time limit.
            yield return 1;
        }
        int scenecount = sceneMgr.GetSceneCount(sceneType);
        // A count of zero for the type shows the not-open message. A count that is too low shows
        // the locked-dungeon message.
        if (scenecount != 0)
        {
            if (scenecount >= sceneID - 10000)
            {
                // The pool is cleared and this page closed before the dungeon page opens, so
                // nothing pooled by this page outlives it.
                UIGameObjectPool.Clear();
                this.Close(null);
                int lastEliteSceneId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                if (sceneID > lastEliteSceneId && lastEliteSceneId > 0)
                {
                    sceneID = lastEliteSceneId;
                }
                JSONObject jsonobject = new JSONObject();
                jsonobject.AddField("sceneId", sceneID);
                jsonobject.AddField("sceneType", sceneType);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonobject);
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
    /// Sends the track button to the page where a task of this type can be worked on. Task types
    /// are compared as raw numbers. Most branches first check a function unlock or the player's
    /// dungeon progress and show a message if it fails. Some branches clear the pool and close this
    /// page before opening the target, others open it on top, and any type not listed just closes
    /// the page.
    /// </summary>
    private void OnBtnTrack(object param)
    {
        LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        SceneData sceneMgr = localPlayerInfo.SceneMgr;
        TaskItem taskItem = (TaskItem)param;
        if (taskItem.Type == 1 || taskItem.Type == 14)
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DRAW_CARD, null);
        }
        else if (taskItem.Type == 2 || taskItem.Type == 6 || taskItem.Type == 13 || taskItem.Type == 21 || taskItem.Type == 23 || taskItem.Type == 27)
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW, null);
        }
        else if (taskItem.Type == 3 || taskItem.Type == 7)
        {
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            // For these types, sceneInfo is a numeric scene id whose first digit is read as the
            // scene type. For "10005" that gives type 1, and the count must be at least 10005 -
            // 10000 = 5.
            int sceneType = int.Parse(sceneInfo.Substring(0, 1));
            int sceneCount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneCount(sceneType);
            if (sceneCount >= int.Parse(sceneInfo) - 10000)
            {
                int sceneId = int.Parse(sceneInfo);
                int lastSceneId = 0;
                if (sceneType == SceneData.SCENE_TYPE_COMMON)
                {
                    lastSceneId = sceneMgr.GetLastSceneID();
                }
                else if (sceneType == SceneData.SCENE_TYPE_ELITE)
                {
                    lastSceneId = sceneMgr.GetLastEliteSceneID();
                }
                // When a last reachable scene is known (positive) and the target lies beyond it,
                // the unlock description from UnLockData is shown if one exists, otherwise a
                // generic locked message. Other cases open the dungeon page directly.
                if (sceneId > lastSceneId && lastSceneId > 0)
                {
                    UnLockItem unLockItemBySceneID = UnLockData.Instance.GetUnLockItemBySceneID(sceneId);
                    if (unLockItemBySceneID != null)
                    {
                        UIManager.Instance.MessagePopUp(unLockItemBySceneID.GetEnterDes());
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                    }
                }
                else
                {
                    JSONObject jsonobject = new JSONObject();
                    jsonobject.AddField("sceneId", sceneId);
                    jsonobject.AddField("sceneType", sceneType);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonobject);
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else if (taskItem.Type == 10)
        {
            // Type 10 does not compare against the cleared count here. That check happens in
            // GetEliteSceneList after the elite list arrives.
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            int sceneId = int.Parse(sceneInfo);
            int sceneType = int.Parse(sceneInfo.Substring(0, 1));
            int lastSceneId = 0;
            if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                lastSceneId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
            }
            else if (sceneType == SceneData.SCENE_TYPE_ELITE)
            {
                lastSceneId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }
            if (sceneId > lastSceneId && lastSceneId > 0)
            {
                UnLockItem unLockItemBySceneID = UnLockData.Instance.GetUnLockItemBySceneID(sceneId);
                if (unLockItemBySceneID != null)
                {
                    UIManager.Instance.MessagePopUp(unLockItemBySceneID.GetEnterDes());
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                }
            }
            else
            {
                base.StartCoroutine(this.GetEliteSceneList(sceneId, sceneType));
            }
        }
        else if (taskItem.Type == 11 || taskItem.Type == 39)
        {
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            // For types 11 and 39, sceneInfo is a small code. 11 opens the experience resource
            // dungeon and 3 the coin one, each after its function unlock check; 1 and 2 go to the
            // dungeon branch below. Any other code does nothing.
            if (int.Parse(sceneInfo) != 1 && int.Parse(sceneInfo) != 2)
            {
                if (int.Parse(sceneInfo) == 11)
                {
                    if (UIManager.Instance.CheckFunction(FunctionID.ExpResourceDungeon))
                    {
                        base.StartCoroutine(this.GetDailyPlaying(FunctionID.ExpResourceDungeon));
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.ExpResourceDungeon));
                    }
                }
                else if (int.Parse(sceneInfo) == 3)
                {
                    if (UIManager.Instance.CheckFunction(FunctionID.CoinResourceDungeon))
                    {
                        base.StartCoroutine(this.GetDailyPlaying(FunctionID.CoinResourceDungeon));
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.CoinResourceDungeon));
                    }
                }
            }
            else
            {
                UIGameObjectPool.Clear();
                int sceneCount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneCount(int.Parse(sceneInfo));
                int sceneId = 10000 + sceneCount;
                int lastSceneId = 0;
                if (int.Parse(sceneInfo) == 1)
                {
                    lastSceneId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
                }
                else if (int.Parse(sceneInfo) == 2)
                {
                    // For code 2, a locked elite dungeon function stops here with its unlock
                    // description. The pool has already been cleared at this point.
                    if (!UIManager.Instance.CheckFunction(FunctionID.EliteDungeon))
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.EliteDungeon));
                        return;
                    }
                    lastSceneId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                }
                if (sceneId > lastSceneId && lastSceneId > 0)
                {
                    sceneId = lastSceneId;
                }
                // This page closes before the dungeon page opens, with the code from sceneInfo as
                // the scene type.
                this.Close(null);
                JSONObject jsonobject = new JSONObject();
                jsonobject.AddField("sceneId", lastSceneId);
                jsonobject.AddField("sceneType", int.Parse(sceneInfo));
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonobject);
            }
        }
        else if (taskItem.Type == 12 || taskItem.Type == 30)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Arena))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ARENA_MAIN, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Arena));
            }
        }
        else if (taskItem.Type == 15)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Shop))
            {
                JSONObject jsonobject = new JSONObject();
                jsonobject.AddField("shopType", (int)EShopType.NORMAL);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, jsonobject);
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Shop));
            }
        }
        else if (taskItem.Type == 0x11)
        {
            // From here the type values are written in hex; 0x11 is 17.
            UITipsMgr.Instance.ShowBuyGoldDlg(false);
        }
        else if (taskItem.Type == 0x12)
        {
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            int sceneId = int.Parse(sceneInfo.Substring(0, 5));
            int sceneType = int.Parse(sceneInfo.Substring(0, 1));
            int lastSceneId = 0;
            if (int.Parse(sceneInfo) == 1)
            {
                lastSceneId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
            }
            else if (int.Parse(sceneInfo) == 2)
            {
                lastSceneId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }
            if (sceneId > lastSceneId && lastSceneId > 0)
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
            else if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                // Common scenes are checked against the cleared count and opened directly. Any
                // other scene type goes through GetEliteSceneList, which waits for the elite list
                // first.
                int sceneCount = sceneMgr.GetSceneCount(sceneType);
                if (sceneCount >= sceneId - 10000)
                {
                    UIGameObjectPool.Clear();
                    this.Close(null);
                    JSONObject jsonobject = new JSONObject();
                    jsonobject.AddField("sceneId", sceneId);
                    jsonobject.AddField("sceneType", sceneType);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonobject);
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
                }
            }
            else
            {
                base.StartCoroutine(this.GetEliteSceneList(sceneId, sceneType));
            }
        }
        else if (taskItem.Type == 0x13)
        {
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            // Here sceneInfo is the scene type alone, and appending "0001" builds the first scene
            // of that type. "1" gives scene 10001 of type 1.
            int sceneId = int.Parse(sceneInfo + "0001");
            int sceneType = int.Parse(sceneInfo);
            // Common scenes close this page and open directly, clamped to a lower positive last
            // scene id. Other types go through GetEliteSceneList.
            if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                UIGameObjectPool.Clear();
                this.Close(null);
                int lastSceneId = 0;
                if (int.Parse(sceneInfo) == 1)
                {
                    lastSceneId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
                }
                else if (int.Parse(sceneInfo) == 2)
                {
                    lastSceneId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                }
                if (sceneId > lastSceneId && lastSceneId > 0)
                {
                    sceneId = lastSceneId;
                }
                JSONObject jsonobject = new JSONObject();
                jsonobject.AddField("sceneId", sceneId);
                jsonobject.AddField("sceneType", sceneType);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SCENE, jsonobject);
            }
            else
            {
                base.StartCoroutine(this.GetEliteSceneList(sceneId, sceneType));
            }
        }
        else if (taskItem.Type == 0x14 || taskItem.Type == 0x18 || taskItem.Type == 0x1a || taskItem.Type == 0x1c || taskItem.Type == 0x1d)
        {
            // Types 0x14, 0x18, 0x1a, 0x1c and 0x1d (20, 24, 26, 28 and 29) all open the team
            // selection page without any unlock check.
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, null);
        }
        else if (taskItem.Type == 0x16)
        {
            // Type 0x16 builds the first scene of the type the same way, but always goes through
            // GetEliteSceneList, whatever the type.
            string sceneInfo = TaskMgr.Instance.GetSceneInfo(taskItem.ID);
            int sceneId = int.Parse(sceneInfo + "0001");
            int sceneType = int.Parse(sceneInfo);
            base.StartCoroutine(this.GetEliteSceneList(sceneId, sceneType));
        }
        else if (taskItem.Type == 0x20)
        {
            // Guild tasks need the guild function to be open and a nonzero GuildID. A GuildID of 0
            // gets the guild-locked message instead of the page.
            if (!UIManager.Instance.CheckFunction(FunctionID.Guild))
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Guild));
            }
            else if (localPlayerInfo.GuildID == 0L)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHOP_GUILD_UNLOCK"));
            }
            else
            {
                UIGameObjectPool.Clear();
                this.Close(null);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD_BUILDING, null);
            }
        }
        else if (taskItem.Type == 0x21 || taskItem.Type == 0x22)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Gem))
            {
                UIGameObjectPool.Clear();
                this.Close(null);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEMLIST, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEVEN_TASK_GEM_NOT_OPEN"));
            }
        }
        else if (taskItem.Type == 0x31 || taskItem.Type == 0x30)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.TheWorldOfAdventure))
            {
                UIGameObjectPool.Clear();
                this.Close(null);
                JSONObject jsonobject = new JSONObject();
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_THE_WORLD_OF_ADVENTURE, jsonobject);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else if (taskItem.Type == 0x26)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.ShipPlay))
            {
                UIGameObjectPool.Clear();
                this.Close(null);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DAILY_ACTIVITY, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEVEN_TASK_TRADE_NOT_OPEN"));
            }
        }
        else if (taskItem.Type == 0x29)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.TreasurePlay))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasurePlay));
            }
        }
        else if (taskItem.Type == 0x2a)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.WorldExplore))
            {
                base.StartCoroutine(this.GetDailyPlaying(FunctionID.WorldExplore));
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.WorldExplore));
            }
        }
        else if (taskItem.Type == 0x2e)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.SeaBattleActivity))
            {
                base.StartCoroutine(this.GetDailyPlaying(FunctionID.SeaBattleActivity));
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.SeaBattleActivity));
            }
        }
        else if (taskItem.Type == 0x2f)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.TreasureShipGame))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasureShipGame));
            }
        }
        else if (taskItem.Type == 50)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.TreasurePlay))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasurePlay));
            }
        }
        else if (taskItem.Type == 0x33)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.TreasurePlay))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasurePlay));
            }
        }
        else if (taskItem.Type == 0x34)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Arena))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ARENA_MAIN, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Arena));
            }
        }
        else if (taskItem.Type == 0x35)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.SeaBattleActivity))
            {
                base.StartCoroutine(this.GetDailyPlaying(FunctionID.SeaBattleActivity));
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.SeaBattleActivity));
            }
        }
        else if (taskItem.Type == 0x36)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.TheWorldOfAdventure))
            {
                UIGameObjectPool.Clear();
                this.Close(null);
                JSONObject jsonobject = new JSONObject();
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_THE_WORLD_OF_ADVENTURE, jsonobject);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else if (taskItem.Type == 0x37)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.TheWorldOfAdventure))
            {
                UIGameObjectPool.Clear();
                this.Close(null);
                JSONObject jsonobject = new JSONObject();
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_THE_WORLD_OF_ADVENTURE, jsonobject);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else if (taskItem.Type == 0x38)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.TreasureShipGame))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasureShipGame));
            }
        }
        else if (taskItem.Type == 0x39)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.TreasureShipGame))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasureShipGame));
            }
        }
        else if (taskItem.Type == 0x3a)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.TreasureShipGame))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME, null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(localPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasureShipGame));
            }
        }
        else
        {
            // Any type not matched above only clears the pool and closes this page.
            UIGameObjectPool.Clear();
            this.Close(null);
        }
    }

    /// <summary>
    /// Coroutine that loads the data a target page needs and then opens that page. For each
    /// supported function it sends a request, then checks the matching received flag every frame
    /// until it is set. World explore always sends its request; the other functions send one only
    /// when their flag is not yet set. Any other function id ends at once without opening anything.
    /// </summary>
    private IEnumerator GetDailyPlaying(int functionID)
    {
        if (functionID == FunctionID.WorldExplore)
        {
            // The false argument is passed straight to RequestWorldExploreCount. The loop below
            // then waits on GetExploreCount.
            WorldExploreData.Instance.RequestWorldExploreCount(false);
            while (!WorldExploreData.Instance.GetExploreCount)
            {
                yield return 1;
            }
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_WORLD_EXPLORE, null);
        }
        else if (functionID == FunctionID.SeaBattleActivity)
        {
            if (!SeaBattleManager.Instance.HasGetDataFromServer)
            {
                SeaBattleManager.Instance.RequestRefresh(-1, null);
            }
            while (!SeaBattleManager.Instance.HasGetDataFromServer)
            {
                yield return 1;
            }
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY, null);
        }
        else if (functionID == FunctionID.CoinResourceDungeon)
        {
            GoldResourceSceneData goldResourceScene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldResourceScene;
            if (!goldResourceScene.IsGetRestCount)
            {
                goldResourceScene.RequestGetGoldResourceRestCount();
            }
            while (!goldResourceScene.IsGetRestCount)
            {
                yield return 1;
            }
            JSONObject jsonobject = new JSONObject();
            jsonobject.AddField("sceneType", SceneData.SCENE_TYPE_RESOURCE_GOLD);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, jsonobject);
        }
        else if (functionID == FunctionID.ExpResourceDungeon)
        {
            ExpResourceSceneData expResourceScene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.ExpResourceScene;
            if (!expResourceScene.IsGetRestCount)
            {
                expResourceScene.RequestGetExpResourceRestCount();
            }
            while (!expResourceScene.IsGetRestCount)
            {
                yield return 1;
            }
            JSONObject jsonobject = new JSONObject();
            jsonobject.AddField("sceneType", SceneData.SCENE_TYPE_RESOURCE_EXP);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, jsonobject);
        }
        yield break;
    }

    /// <summary>
    /// param is the TaskItem bound to the row's receive button. Its type, id and sequence identify
    /// the quest to finish, and OnGetTaskReward redraws when the request calls back.
    /// </summary>
    private void OnBtnReceiveRewards(object param)
    {
        TaskItem taskItem = (TaskItem)param;
        PartyDayActivityData.Instance.RequestEquipQuestFinish(taskItem.Type, taskItem.ID, taskItem.Sequence, new PartyDayActivityData.RequestCallback(this.OnGetTaskReward));
    }

    /// <summary>
    /// Redraws the selected part and the task tab's red point, then the selected day tab's red
    /// point. The tab index is mSelectedDay - 1, so day 3 uses Tab2.
    /// </summary>
    private void OnGetTaskReward()
    {
        this.FillSelectedDay();
        this.FillTaskRedPoint();
        GameObject parent = base.FindElementGo(this.mDayTabs, "Tab" + (this.mSelectedDay - 1));
        this.FillDayRedPoint(parent, this.mSelectedDay);
    }

    /// <summary>
    /// Claims the reward of the selected day. This button only shows while canClaim is true in
    /// FillPrizePart.
    /// </summary>
    private void OnClickGetPrize()
    {
        PartyDayActivityData.Instance.RequestGetDayReward(this.mSelectedDay, new PartyDayActivityData.RequestCallback(this.OnGetDayReward));
    }

    /// <summary>
    /// After a claim, the prize part is redrawn, which hides the button and shows the Get marks.
    /// The day tab red point and the welfare tab red point are refreshed too.
    /// </summary>
    private void OnGetDayReward()
    {
        this.FillSelectedDay();
        GameObject parent = base.FindElementGo(this.mDayTabs, "Tab" + (this.mSelectedDay - 1));
        this.FillDayRedPoint(parent, this.mSelectedDay);
        this.FillWelfareRedPoint();
    }

    /// <summary>
    /// idx is the buy row's index into mHalfPriceItemList. Credit is checked here before any
    /// request: with 80 credit and a price of 100, the not-enough message shows and nothing is
    /// sent.
    /// </summary>
    private void OnClickBuy(object param)
    {
        int idx = (int)param;
        if (GameMgr.Instance.LocalPlayerInfo.Credit < this.mHalfPriceItemList[idx].afterPrice)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
        }
        else
        {
            PartyDayActivityData.Instance.RequestBuyDayItem(this.mSelectedDay, idx, new PartyDayActivityData.RequestCallback(this.OnBuyItem));
        }
    }

    /// <summary>
    /// After a purchase, the buy list is redrawn so the row switches to its bought state, and the
    /// day tab and discount tab red points are refreshed.
    /// </summary>
    private void OnBuyItem()
    {
        this.FillSelectedDay();
        GameObject parent = base.FindElementGo(this.mDayTabs, "Tab" + (this.mSelectedDay - 1));
        this.FillDayRedPoint(parent, this.mSelectedDay);
        this.FillHalfPriceRedPoint();
    }

    /// <summary>
    /// Deactivates the frame's two effects, clears the pool and closes the page.
    /// </summary>
    private void OnClickClose()
    {
        GameObject effectGo = base.FindElementGo("PartyDayUIPage/ImgFrame/EFX_SevenDayUI01_perfab");
        UIBasePage.DisActiveGo(effectGo);
        effectGo = base.FindElementGo("PartyDayUIPage/ImgFrame/EFX_SevenDayUI03_perfab");
        UIBasePage.DisActiveGo(effectGo);
        UIGameObjectPool.Clear();
        this.Close(null);
    }

    /// <summary>
    /// Unity calls this each frame. It does nothing until the page is shown, then recomputes the
    /// time left as EndTime minus the synced local time.
    /// </summary>
    private void Update()
    {
        if (!this.mIsShowed)
        {
            return;
        }
        TimeSpan timeSpan = PartyDayActivityData.Instance.EndTime.Subtract(TimeSync.LocalDateTime);
        // When the time left reaches zero or below, the page dispatches EID_REFRESH_SEVERDAY with
        // 0, clears the pool and closes itself.
        if (timeSpan.TotalSeconds <= 0.0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_REFRESH_SEVERDAY, 0));
            UIGameObjectPool.Clear();
            this.Close(null);
        }
        else
        {
            // The countdown text takes days, hours, minutes and seconds as format arguments 0 to
            // 3. For 1 day, 2 hours, 3 minutes and 4 seconds it passes 1, 2, 3 and 4.
            UIBasePage.FillText(this.mLblEndTime, string.Format(KeywordsMgr.T("MSG_SEVEN_DAY_DATA"), new object[]
            {
                timeSpan.Days,
                timeSpan.Hours,
                timeSpan.Minutes,
                timeSpan.Seconds
            }));
        }
    }

    /// <summary>
    /// Countdown label, rewritten every frame by Update.
    /// </summary>
    private Text mLblEndTime;

    /// <summary>
    /// Part tabs, with each index equal to the mSelectedPart value it selects.
    /// </summary>
    private Toggle[] mActivityTog;

    /// <summary>
    /// Day tabs, where index j is day j + 1. An entry stays null if its tab was not found in the
    /// layout.
    /// </summary>
    private Toggle[] mDayTog;

    private GameObject mPrizePart;

    private GameObject mTaskPart;

    private GameObject mBuyPart;

    /// <summary>
    /// Hidden template for reward cells. FillPrizePart fetches its clones from the pool and returns
    /// them there.
    /// </summary>
    private GameObject mInstanceWelfareItem;

    /// <summary>
    /// GrpReward, the parent of the reward cell clones. Its child count bounds the cleanup in
    /// FillPrizePart.
    /// </summary>
    private GameObject mInstanceWelfareContainer;

    private LoopVerticalScrollRect mTaskListScrollRect;

    private LoopVerticalScrollRect mHalfPriceListScrollRect;

    /// <summary>
    /// Buy rows for the selected day, replaced by FillBuyPart and indexed by both the buy cell
    /// callback and OnClickBuy.
    /// </summary>
    private List<SevenDayHalfPriceItem> mHalfPriceItemList;

    /// <summary>
    /// Set while an effect load is pending and kept after a successful attach. It is cleared only
    /// when the load callback gets a missing object.
    /// </summary>
    private bool mIsLoadWelfareEffect;

    private ScrollRect mScroll;

    private GameObject mDayTabs;

    /// <summary>
    /// Tasks of the selected day, replaced by FillTaskPart and read by the task cell callback.
    /// </summary>
    private List<TaskItem> mTaskList;

    /// <summary>
    /// 0 prize, 1 task, 2 buy. It starts at 0, and OnQuestStatus changes it to 1 when the current
    /// day's reward is already taken.
    /// </summary>
    private int mSelectedPart;

    /// <summary>
    /// 1-based day, starting at 1, so the first fill shows day 1 until OnQuestStatus selects the
    /// current day.
    /// </summary>
    private int mSelectedDay = 1;
}
