/*
 * Runs a badge merge screen. The right side lists the player's unequipped badges of the chosen
 * star level in a recycled scroll list. The left side holds four slots, which the player fills by
 * clicking badges or with auto-add. A single combine sends the four selected instance ids.
 * Combine-ten sends the ids of the first 4×n listed badges, with n capped at 10. The result comes
 * back through the EID_BADGE_COMBINE event; the page then rebuilds the list and clears the slots.
 * The shared state is selectItems, mBadgeItems, filterStar and mIsCombining.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BadgeCombineUIPage : UIBasePage
{
    /// <summary>
    /// Badges consumed per merge; it sizes selectItems and is the divisor used to count how many
    /// merges combine-ten can do.
    /// </summary>
    const int MAX_SELECT_ITEM_COUNT = 4;
    /// <summary>
    /// Number of star icons under each item and under the left-side target preview.
    /// </summary>
    const int MAX_STAR_COUNT = 6;
    const string element_path_loop_scroll = "BadgeCombineUIPage/ImgFrame/GrpRight/ScrollRectContent";
    const string ATLAS_COMMON = "res/atlas_newcommon";
    /// <summary>
    /// Set in InitializePage and null before that, so each use checks it first.
    /// </summary>
    LoopScrollRect mScrollRect = null;

    /// <summary>
    /// Fixed slots where a null entry is an empty slot; index i is drawn into the child
    /// BadgeSlot{i}/GrpBadge of the left panel.
    /// </summary>
    BadgeItem[] selectItems = new BadgeItem[MAX_SELECT_ITEM_COUNT];
    /// <summary>
    /// Filtered and sorted list rebuilt by UpdateRight; a scroll cell index is an index into this
    /// list.
    /// </summary>
    List<BadgeItem> mBadgeItems = null;

    /// <summary>
    /// Current star filter, which is also the number of the highlighted Btn child (Btn1 to Btn5);
    /// the merge target is filterStar + 1.
    /// </summary>
    int filterStar = 0;
    /// <summary>
    /// Sprite names in ATLAS_COMMON for the highlighted and normal filter buttons.
    /// </summary>
    string mSelected = "btn_smallmenu01";
    string mNormal = "btn_smallmenu";

    /// <summary>
    /// True from sending a merge request until the result or failure arrives; while set, UpdateLeft
    /// keeps both combine buttons disabled.
    /// </summary>
    bool mIsCombining=false;
    /// <summary>
    /// Factory that adds the page to the UI root and sets its id, animations and asset bundle.
    /// </summary>
    public static UIBasePage Creator()
    {
        BadgeCombineUIPage page = UIManager.Instance.UIRoot.AddComponent<BadgeCombineUIPage>();

        page.PageID = UIPageIDs.PAGE_ID_BADGE_COMBINE;
        page.PageAnimInType = PageAnimType.BottomToTop;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.StrAssetBundle = new string[] { "ui/badge:BadgeCombineUIPage" };
        return page;
    }

    /// <summary>
    /// A missing filter_star field gives 1, and so does an explicit 0.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("filter_star"))
        {
            filterStar = (int)OpenPara["filter_star"].n;
        }
        else
        {
            filterStar = 1;
        }

		if (filterStar == 0)
			filterStar = 1;
    }

    public override int Close(JSONObject parameter)
    {
        if (mScrollRect != null)
            mScrollRect.ClearCells();

        return base.Close(parameter);
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Each of Btn1 to Btn5 passes its own index as the new star filter.
        for (int i = 1; i <= 5; ++i)
        {
            Button button = FindElement<Button>("BadgeCombineUIPage/ImgFrame/GrpRight/Btn" + i);
            RemoveAllButtonListeners(button);
            AddButtonEventListener(button, OnClickBtnChangeFilterStar, i);
        }
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(PageBody.transform, "BadgeCombineUIPage/ImgFrame/BtnClose"),
            () =>
            {
                Close(null);
            });
        mScrollRect = FindElement<LoopVerticalScrollRect>(element_path_loop_scroll);
        // Cells are filled on demand from mBadgeItems by index.
        if (mScrollRect != null)
            mScrollRect.CellCallback = UpdateCellItem;

        // Both listeners are removed again in Dispose.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BADGE_COMBINE, OnBadgeCombine);
        EventMgr.Instance.AddEventListener(E_EVENTS.E_EVENTS_MONEY_CHANGE, OnMoneyChange);
        // Content is filled before Show so the list and slots are ready when the page appears.
        UpdateContent();
        Show();
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BADGE_COMBINE, OnBadgeCombine);
        EventMgr.Instance.RemoveEventListener(E_EVENTS.E_EVENTS_MONEY_CHANGE, OnMoneyChange);
        selectItems = null;
        mScrollRect = null;
        base.Dispose();
    }

    /// <summary>
    /// Non-null data carries the resulting items and starts the success sequence; null data only
    /// clears mIsCombining.
    /// </summary>
    void OnBadgeCombine(CoreEvent ev)
    {
        ProtoItemInfo[] itemInfo = (ProtoItemInfo[])ev.Data;

        if (ev.Data != null)
		{
			OnCombineSucess(itemInfo);
		}
		else
			OnCombineFailed();
    }

    /// <summary>
    /// The event data is an item id; only a gold change refreshes the cost labels.
    /// </summary>
    void OnMoneyChange(CoreEvent ev)
    {
        if((int)ev.Data==(int)EItemID.GOLD)
            UpdateConsumeGold();
    }
    /// <summary>
    /// Drops selected badges whose star no longer matches the filter, so switching from 2 to 3
    /// stars empties slots holding 2-star badges. UpdateRight runs first because UpdateLeft reads
    /// mBadgeItems.Count.
    /// </summary>
    public void UpdateContent()
    {
        for (int i = 0; i < selectItems.Length; i++)
        {
            if (selectItems[i] != null && selectItems[i].Star != filterStar)
            {
                selectItems[i] = null;
            }
        }

        UpdateRight();
        UpdateLeft();
    }

    void UpdateCellItem(GameObject go, int idx)
    {
        // An index past the end of the list is ignored, such as a stale cell after the list
        // shrinks.
        if (mBadgeItems == null || mBadgeItems.Count <= idx)
            return;

        UpdateItem(go.transform, mBadgeItems[idx]);
    }

    /// <summary>
    /// Draws icon, quality frame, equipped marker, stars and level. With enableClick false, as for
    /// the left slots, the Choose marker and click handler are left untouched.
    /// </summary>
    void UpdateItem(Transform itemTransform, BadgeItem badgeItem, bool enableClick = true)
    {
        UIUtility.FillImage(itemTransform, "ImgBadge", badgeItem.LoadItemIconSprite());
        UIUtility.FillFrameByQuality(badgeItem.Quality, FindElement<Image>(itemTransform.gameObject, "ImgFrame"));
        UIUtility.SetVisible(itemTransform, "ImgEquiped", badgeItem.FellowId > 0);

        for (int i = 0; i < MAX_STAR_COUNT; ++i)
        {
            // Star i is shown when i < Star, so a 3-star badge shows Star0 to Star2.
            UIUtility.SetVisible(itemTransform, "GrpStar/Star" + i.ToString(), i < badgeItem.Star);
        }

        // Level 0 shows no text; level 5 shows "+5".
        if (badgeItem.Level > 0)
        {
            UIUtility.FillText(itemTransform, "LblNumberLevel", "+" + badgeItem.Level.ToString());
        }
        else
        {
            UIUtility.FillText(itemTransform, "LblNumberLevel", string.Empty);
        }

        if (enableClick)
        {
            UIUtility.SetVisible(itemTransform, "Choose", IsItemSelected(badgeItem));
            // The closure captures this cell's transform and badge, so a click toggles exactly
            // that badge.
            SetButtonEventListener(itemTransform.GetComponent<Button>(), () =>
            {
                OnClickItem(itemTransform, badgeItem);
            });
        }
    }

    /// <summary>
    /// Compares by reference, so it matches only the same BadgeItem object.
    /// </summary>
    bool IsItemSelected(BadgeItem item)
    {
        for (int i = 0; i < selectItems.Length; ++i)
        {
            if (selectItems[i] == item)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Toggle: a badge already in a slot is removed; otherwise it goes into the first empty slot.
    /// With all four slots full, clicking an unselected badge changes nothing and skips the redraw.
    /// </summary>
    void OnClickItem(Transform itemTransform, BadgeItem item)
    {
        bool selected = false;
        for (int i = 0; i < selectItems.Length; ++i)
        {
            if (selectItems[i] == item)
            {
                selectItems[i] = null;
                selected = true;
                break;
            }
        }

        if (!selected)
        {
            for (int i = 0; i < selectItems.Length; ++i)
            {
                if (selectItems[i] == null)
                {
                    selectItems[i] = item;
                    selected = true;
                    break;
                }
            }
        }

        if (selected)
        {
            UIUtility.SetVisible(itemTransform, "Choose", IsItemSelected(item));
            UpdateLeft();
        }
    }

    /// <summary>
    /// Redraws the whole left panel and hides the last result's name and image. It then draws the
    /// slots and target stars, rebinds the three buttons, sets their enabled states and updates
    /// costs.
    /// </summary>
    void UpdateLeft()
    {
        Transform left = this.PageBody.transform.Find("BadgeCombineUIPage/ImgFrame/GrpLeft");
		if (left == null)
		{
			return;
		}
        UIUtility.SetVisible(left, "Name", false);
        UIUtility.SetVisible(left, "Badge", false);

        for (int i = 0; i < selectItems.Length; i++)
        {
            if (selectItems[i] == null)
            {
                UIUtility.SetVisible(left, "BadgeSlot" + i.ToString() + "/GrpBadge", false);
            }
            else
            {
                Transform itemTransform = UIUtility.SetVisible(left, "BadgeSlot" + i.ToString() + "/GrpBadge", true);
				if (itemTransform != null)
				{
					UpdateItem(itemTransform, selectItems[i], false);
				}
            }
        }

        for (int i = 0; i < MAX_STAR_COUNT; ++i)
        {
            // The target preview shows filterStar + 1 stars; a filter of 2 shows Star0 to Star2.
            UIUtility.SetVisible(left, "GrpStar/Star" + i.ToString(), i < filterStar + 1);
        }

        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(left, "BtnGO"), OnClickCombine);
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(left, "BtnGOTEN"), OnClickCombineTen);
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(left, "BtnADD"), OnClickAutoAdd);

        // BtnGO is enabled only when all four slots are filled and no request is pending.
        bool checkResult = PocHelper.CheckAll<BadgeItem>(selectItems, (BadgeItem a) => { return a != null; });
        if (checkResult && !mIsCombining)
        {
            UIUtility.EnableButton(UIUtility.GetComponentByPath<Button>(left, "BtnGO"));
        }
        else
        {
            UIUtility.DisableButton(UIUtility.GetComponentByPath<Button>(left, "BtnGO"));
        }

        #region 合成十次-按钮
        // BtnGOTEN depends only on the list holding at least four badges, not on which badges are
        // selected.
        if (mBadgeItems.Count >= MAX_SELECT_ITEM_COUNT && !mIsCombining)
        {
            Log.d("检测按钮时的总数为" + mBadgeItems.Count);
            UIUtility.EnableButton(UIUtility.GetComponentByPath<Button>(left, "BtnGOTEN"));
        }
        else
        {
            Log.d("无法合成，按钮变灰，只剩余护符总数为" + mBadgeItems.Count);
            UIUtility.DisableButton(UIUtility.GetComponentByPath<Button>(left, "BtnGOTEN"));
        }
        #endregion

        UpdateConsumeGold();
    }

    /// <summary>
    /// Writes the single-merge cost and the combine-ten cost, colouring each red when it exceeds
    /// the player's gold and white otherwise.
    /// </summary>
    void UpdateConsumeGold()
    {
        Transform left = this.PageBody.transform.Find("BadgeCombineUIPage/ImgFrame/GrpLeft");
        try
        {
            Text goldCost = left.Find("GrpCost/LblAmount").GetComponent<Text>();
            int consumeGold = CombineNeedGold;

            goldCost.text = consumeGold.ToString();

            //设置合成十次的金币数
            Text goldCostALL = left.Find("GrpCostTEN/LblAmount").GetComponent<Text>();

            //有几次
            int combineTime = Mathf.Min(mBadgeItems.Count / MAX_SELECT_ITEM_COUNT, 10);
            // For example, 9 badges give min(9 / 4, 10) = 2 merges and cost 2 × price, and 50
            // badges are capped at 10. Fewer than four badges give 0 merges, so the label shows
            // the price of ten.
            int allCostGold;
            //若有次数，则用真实次数进行计算
            if (combineTime >0)
                allCostGold = CombineNeedGold * combineTime;
            //反之，用十次根据本等级计算
            else
                allCostGold = CombineNeedGold * 10;

            goldCostALL.text = allCostGold.ToString();
            Log.d("填充成功，数值为" + allCostGold.ToString());

            if (consumeGold > GameMgr.Instance.LocalPlayerInfo.Gold)
            {
                GradientWithShadow amountLabel = FindElement<GradientWithShadow>(left.gameObject,  "GrpCost/LblAmount");
                if (amountLabel != null)
                    amountLabel.SetTopAndBottomColor(Color.red);
            }
            else
            {
                GradientWithShadow amountLabel = FindElement<GradientWithShadow>(left.gameObject,  "GrpCost/LblAmount");
                if (amountLabel != null)
                    amountLabel.SetTopAndBottomColor(Color.white);
            }

            if (allCostGold > GameMgr.Instance.LocalPlayerInfo.Gold)
            {
                GradientWithShadow amountLabel = FindElement<GradientWithShadow>(left.gameObject, "GrpCostTEN/LblAmount");
                if (amountLabel != null)
                    amountLabel.SetTopAndBottomColor(Color.red);
            }
            else
            {
                GradientWithShadow amountLabel = FindElement<GradientWithShadow>(left.gameObject, "GrpCostTEN/LblAmount");
                if (amountLabel != null)
                    amountLabel.SetTopAndBottomColor(Color.white);
            }


        }
        catch
        {
            // If anything in the try block throws, both labels fall back to "0" in white.
            Text goldCost = UIUtility.GetComponentByPath<Text>(left.gameObject , "GrpCost/LblAmount");
            Text goldCostALL = UIUtility.GetComponentByPath<Text>(left.gameObject, "GrpCostTEN/LblAmount");
            if (goldCost != null)
            {
                goldCost.text = "0";
                goldCostALL.text = "0";
                goldCost.color = Color.white;
                goldCostALL.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Reads the merge config for the target star filterStar + 1 and scans its ConsumeItem rows. It
    /// returns element [2] of the first row whose element [1] is 1. No config, no such row, or an
    /// exception all give 0.
    /// </summary>
    int CombineNeedGold
    {
        get
        {
            try
            {
                BadgeMergeTable mergeTable = BadgeItem.GetMergeConfigByTargetStar(filterStar + 1);
                if (mergeTable != null && mergeTable.ConsumeItem != null && mergeTable.ConsumeItem.Length > 0)
                {
                    for (int i = 0; i < mergeTable.ConsumeItem.Length; ++i)
                    {
                        if (mergeTable.ConsumeItem[i][1] == 1)
                            return mergeTable.ConsumeItem[i][2];
                    }
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }
    }
    /// <summary>
    /// Merges up to ten times in one request using list order. With 13 badges, splitTime is 3, the
    /// cost is 3 × price and the first 12 instance ids are sent. The current slot selection is not
    /// used.
    /// </summary>
    void OnClickCombineTen() 
    {        
        int splitTime = Mathf.Min(mBadgeItems.Count / MAX_SELECT_ITEM_COUNT, 10);
        int allCostGold = CombineNeedGold * splitTime;
        if (allCostGold > GameMgr.Instance.LocalPlayerInfo.Gold)
        {
            UITipsMgr.Instance.ShowBuyGoldDlg(false);
            return;
        }
        Log.d("当前页面总护符数：" + mBadgeItems.Count);
        Log.d("本轮可合成" + splitTime + "个");

        //十次的ID，遍历得出
        int count = splitTime*4;
        int[] optionItemIds = new int[count];
        for (int spotcombineTimes = 0; spotcombineTimes < count; spotcombineTimes++)
        {
            optionItemIds[spotcombineTimes] = (int)mBadgeItems[spotcombineTimes].InstanceId;
            Log.d("第" + spotcombineTimes + "个护符的ID为" + optionItemIds[spotcombineTimes]);
        }              

        // The button is disabled and the flag set before the request, so any redraw before the
        // result keeps both combine buttons disabled.
        UIUtility.DisableButton(UIUtility.GetComponentByPath<Button>(PageBody, "BadgeCombineUIPage/ImgFrame/GrpLeft/BtnGOTEN"));
        mIsCombining = true;
        BadgeManager.Instance.RequestBadgeMergeStar(optionItemIds);
    }
    void OnClickCombine()
    {
        // All four slots must be filled before the gold check and the request.
        bool checkResult = PocHelper.CheckAll<BadgeItem>(selectItems, (BadgeItem a) => { return a != null; });
        if (!checkResult)
        {
            return;
        }

        int consumeGold = CombineNeedGold;
        if (consumeGold > GameMgr.Instance.LocalPlayerInfo.Gold)
        {          
            UITipsMgr.Instance.ShowBuyGoldDlg(false);
            return;
        }

        UIUtility.DisableButton(UIUtility.GetComponentByPath<Button>(PageBody, "BadgeCombineUIPage/ImgFrame/GrpLeft/BtnGO"));
        mIsCombining = true;
        // Ids are sent in slot order, BadgeSlot0 first.
        BadgeManager.Instance.RequestBadgeMergeStar(PocHelper.ConvertArray<BadgeItem, int>(selectItems, (BadgeItem a) => { return (int)a.InstanceId; }));
    }

    /// <summary>
    /// Fills each empty slot with the first listed badge not already selected. IsItemSelected sees
    /// the slots filled earlier in this loop, so no badge is placed twice. When too few badges
    /// remain, the extra slots stay null.
    /// </summary>
    void OnClickAutoAdd()
    {
        if (mBadgeItems == null)
            return;
        bool changed = false;
        for (int i = 0; i < selectItems.Length; ++i)
        {
            if (selectItems[i] == null)
            {
                selectItems[i] = PocHelper.FindFirst<BadgeItem>(mBadgeItems, (BadgeItem a) => { return !IsItemSelected(a); });
                changed = changed || selectItems[i] != null;
            }
        }

        // Redraws only when at least one slot was filled.
        if (changed)
        {
            UpdateContent();
        }
    }

    void UpdateRight()
    {
        // FindAll builds a new list, so the sort below does not reorder BadgeManager's own list.
        // Only badges of the current star with FellowId 0 are kept.
        List<BadgeItem> badgeItems = BadgeManager.Instance.BadgeItems;
        badgeItems = badgeItems.FindAll(a => { return a.Star == filterStar && a.FellowId == 0; });
        badgeItems.Sort(BadgeItem.CompareBadgeItem);
        mBadgeItems = badgeItems;

        if (mScrollRect != null)
        {
            // The scroll list gets the new count and redraws, since the number of cells follows
            // the filtered list.
            mScrollRect.totalCount = mBadgeItems.Count;
            mScrollRect.RefreshCells();
        }
    }

    void OnClickBtnChangeFilterStar(object data)
    {
        //去掉上一个按钮的图片
        GameObject last = PageBody.transform.Find("BadgeCombineUIPage/ImgFrame/GrpRight/Btn" + filterStar).gameObject;
        Image lastImage = last.GetComponent<Image>();
        lastImage.sprite = ResMgr.Instance.LoadSprite(ATLAS_COMMON, mNormal);

        Transform anim = PageBody.transform.Find("BadgeCombineUIPage/ImgFrame/GrpRight/GrpAnim/Mask/GrpButton");
        anim.gameObject.SetActive(true);

        filterStar = (int)data;
        anim.gameObject.SetActive(false);

        //设置这一个按钮的图片
        GameObject now = PageBody.transform.Find("BadgeCombineUIPage/ImgFrame/GrpRight/Btn" + filterStar).gameObject;
        Image nowImage = now.GetComponent<Image>();
        nowImage.sprite = ResMgr.Instance.LoadSprite(ATLAS_COMMON, mSelected);

        UpdateContent();
    }

    /// <summary>
    /// Runs as a coroutine so the result handling can wait for the effect.
    /// </summary>
    public void OnCombineSucess(ProtoItemInfo[] item)
    {
        StartCoroutine(DoCombineSucess(item));
    }

    public void OnCombineFailed()
    {
        mIsCombining = false;
    }

    /// <summary>
    /// Waits one second in both cases, playing the two merge effects only when a single item came
    /// back. It then processes the rewards, rebuilds the list and empties all slots. A single
    /// result also shows its name and large image. Finally it sets the combine-ten button and costs
    /// and clears mIsCombining.
    /// </summary>
    IEnumerator DoCombineSucess(ProtoItemInfo[] itemInfo)
    {
        Transform left = this.PageBody.transform.Find("BadgeCombineUIPage/ImgFrame/GrpLeft");
		if (left == null)
		{
            // The flag is cleared even on this early exit, so the combine buttons can be enabled
            // again.
            mIsCombining = false;
			yield break;
		}
        
         GameObject combineGo  = FindElementGo("BadgeCombineUIPage");

		//播放特效 （只有在单次合成时可以播放）
		 if (itemInfo.Length == 1)
		 {
             GameObject effGo_1 = EffectUtility.Instance.ShowEffectNewSync(combineGo, EffectCfg, "EFX_badgecombine_1_prefab", SortingOrder,true);
             GameObject effGo_2 = EffectUtility.Instance.ShowEffectNewSync(combineGo, EffectCfg, "EFX_badgecombine_2_prefab", SortingOrder, true);

             EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effGo_1 );
             EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effGo_2 );

            yield return new WaitForSeconds(1.0f);
         }
         else
         {
             yield return new WaitForSeconds(1);
         }

        RewardProcess.ProcessReward(RewardFrom.Unknown, itemInfo, true);
        // The list is rebuilt after the reward step, reading BadgeManager's badges again.
        UpdateRight();

        for (int i = 0; i < selectItems.Length; i++)
        {
            selectItems[i] = null;
            UIUtility.SetVisible(left, "BadgeSlot" + i.ToString() + "/GrpBadge", false);
        }

        if (itemInfo.Length == 1)
        {
            // Looks up the single resulting badge by its UID to show its name and large image.
            BadgeItem item = BadgeManager.Instance.GetBadgeItemByInstanceID(itemInfo[0].UID);
            UIUtility.FillText(left, "Name", item.Name);
            UIUtility.FillImage(left, "Badge", item.LoadBigImage());
        }
        #region 是否合成十次
        // Uses the same four-badge threshold as UpdateLeft, applied to the rebuilt list.
        if (mBadgeItems.Count < MAX_SELECT_ITEM_COUNT)
        {
            Log.d("当前数量不够合成一次，十次按钮关闭，剩余数：" + mBadgeItems.Count);
            UIUtility.DisableButton( UIUtility.GetComponentByPath<Button>(PageBody, "BadgeCombineUIPage/ImgFrame/GrpLeft/BtnGOTEN"));
        }
        else
        {
            UIUtility.EnableButton(UIUtility.GetComponentByPath<Button>(PageBody, "BadgeCombineUIPage/ImgFrame/GrpLeft/BtnGOTEN"));
        }
        #endregion
        UpdateConsumeGold();
        // Cleared last, after every label and button has been updated for the new state.
        mIsCombining = false;
    }
}
