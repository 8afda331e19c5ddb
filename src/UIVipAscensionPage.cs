/*
 * Shows one VIP level's gift box at a time, lets the player page between levels with left and
 * right arrows, buy the shown level's box, and preview the next level's box. SetData builds the
 * browsable range from the player's not-yet-seen VIP levels and a level-to-box map, then
 * FillVipGiftInfo and FillTopAndBottom draw the shown level. The arrow handlers only change
 * mShowVip and redraw. Each draw removes the shown level from the not-seen list, which the arrows'
 * "New" markers read. A purchase event marks the bought box as owned locally, and a level-up event
 * rebuilds everything through SetData.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

class UIVipAscensionPage : UIBasePage
{

    /// <summary>
    /// Highest VIP level; when the shown level equals it, the bottom area shows the full-level
    /// state instead of a next-level preview.
    /// </summary>
    int mMaxVipLevel;

    GameObject mRoot;
    GameObject mGrpGo;
    /// <summary>
    /// Cleared after the first SetData, so only that first call moves mShowVip to the highest
    /// unseen level; later rebuilds keep the level the player is on.
    /// </summary>
    bool mIsFirstShow = true;
    Dictionary<int, VipChargeTable> mGiftTables;
    LocalPlayerInfoData mLocal;
    VipData mVipData;

    /// <summary>
    /// Level currently drawn; it starts at 0, so the first SetData lifts it to the largest unseen
    /// level above 0.
    /// </summary>
    int mShowVip;
    int[] mCanShowLevels;
    /// <summary>
    /// 得到每级VIP对应的礼包ID
    /// </summary>
    Dictionary<int, int> mVipGiftID;
    /// <summary>
    /// mMinLevel and mMaxLevel bound arrow paging and span the unseen levels plus mShowVip, e.g.
    /// unseen {3, 5} with mShowVip 5 gives 3 and 5.
    /// </summary>
    int mMinLevel;
    int mMaxLevel;
    /// <summary>
    /// Box ID of the last accepted purchase request; OnBuySuccess adds it to the owned list.
    /// </summary>
    int mBuyBoxID;

    /// <summary>
    /// Factory for this page ID: adds the page as a component on the UI manager's object and sets
    /// how it loads, animates and layers before it is shown.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UIVipAscensionPage>();

        page.PageID = UIPageIDs.PAGE_ID_VIP_UP;
        page.IsLoadFromResource = false;

        page.IsAutoDispose = true;
        page.IsTop = true;
        page.IsShow3DBackground = false;

        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;

        page.StrAssetBundle = new string[] { "ui/activity:VIPAscensionUIPage" };
        return page;
    }

    /// <summary>
    /// Caches the player, VIP data, charge tables and max level once at open; the fill methods read
    /// these fields without fetching them again, and Dispose clears them.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mVipData = mLocal.VIP;

        mGiftTables = mLocal.VipChargeInfo.GiftTables;
        mMaxVipLevel = mVipData.MaxVipLevel;
    }

    public override void Dispose()
    {
        // Returns early on a second Dispose so listeners are not removed and fields not cleared
        // twice.
        if (IsDisposed)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener(EventID.BuyVIPPackSuccess, OnBuySuccess);
        EventMgr.Instance.RemoveEventListener(EventID.LevelUp,OnLevelUp);
        mRoot = null;
        mGrpGo = null;
        mCanShowLevels = null;
        if(mVipGiftID != null)
        {
            mVipGiftID.Clear();
            mVipGiftID = null;
        }
        mGiftTables = null;
        mLocal = null;
        mVipData = null;

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        // Added once here and removed in Dispose; both handlers redraw from the fields set up
        // below, so SetData has to run after mGrpGo is found.
        EventMgr.Instance.AddEventListener(EventID.BuyVIPPackSuccess, OnBuySuccess);
        EventMgr.Instance.AddEventListener(EventID.LevelUp, OnLevelUp);
        mRoot = FindElementGo("VIPAscensionUIPage");
        mGrpGo = FindElementGo(mRoot, "GrpFrame");
        Button btnClose = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);
        Button btnBuy = FindElement<Button>(mGrpGo, "UP/GrpCost/BtnIntensify");
        AddButtonEventListener(btnBuy, OnClickBuyGift);
        Button btnLeft = FindElement<Button>(mGrpGo,"Before");
        AddButtonEventListener(btnLeft, OnClickArrowLeft);
        Button btnRight = FindElement<Button>(mGrpGo,"After");
        AddButtonEventListener(btnRight, OnClickArrowRight);
        SetData();
    }

    /// <summary>
    /// 填充内容：弹出界面时调用
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        Show();
    }


    /// <summary>
    /// 设置可查看的VIP礼包数据
    /// </summary>
    private void SetData()
    {
        if(mCanShowLevels != null)
        {
            mCanShowLevels = null;
        }
        // Rebuilt on every call from the not-yet-seen list, so arrow bounds follow that list as it
        // stands when SetData runs, widened to take in the shown level. Mathf.Min and Mathf.Max
        // below expect at least one entry.
        mCanShowLevels = new int[mVipData.TempNoSeeVipList.Count];
        if (mVipGiftID == null)
        {
            mVipGiftID = new Dictionary<int, int>();
        }
        else
        {
            mVipGiftID.Clear();
        }
        for (int i = 0; i < mCanShowLevels.Length; i++)
        {
            mCanShowLevels[i] = mVipData.TempNoSeeVipList[i];
            int vip = mVipData.TempNoSeeVipList[i];
            RoleVipLevelTable vipTable = DataTableMgr.Instance.GetRoleVipLevelTable(vip);
            if(vipTable != null)
            {
                mVipGiftID.Add(vip, vipTable.ChestID);
            }
            // Picks the largest unseen level on the first call only, e.g. unseen {2, 4, 3} gives
            // 4.
            if (mIsFirstShow && vip > mShowVip)
            {
                mShowVip = vip;
            }
        }
        mIsFirstShow = false;
        mMinLevel = Mathf.Min(Mathf.Min(mCanShowLevels), mShowVip);
        mMaxLevel = Mathf.Max(Mathf.Max(mCanShowLevels), mShowVip);
        FillVipGiftInfo();
        FillTopAndBottom();
    }

    /// <summary>
    /// 填充最上方和最下方的VIP信息
    /// </summary>
    private void FillTopAndBottom()
    {
        Image vipLevel = FindElement<Image>(mGrpGo, "Crown/Level");
        // The crown shows the player's actual VIP level, not the level being browsed.
        FillImage(vipLevel, "res/atlas_vip","vip_" + mLocal.VIPLv);
        GameObject fullGo = FindElementGo(mGrpGo, "Down/FullLevel");
        GameObject notFullGo = FindElementGo(mGrpGo, "Down/NotFullLevel");
        // At the top level there is nothing to preview; otherwise the next level's box contents
        // fill the NotFullLevel area.
        if (mShowVip == mMaxVipLevel)
        {
            ActiveGo(fullGo);
            DisActiveGo(notFullGo);
        }
        else
        {
            DisActiveGo(fullGo);
            ActiveGo(notFullGo);
            RoleVipLevelTable vipTable = DataTableMgr.Instance.GetRoleVipLevelTable(mShowVip + 1);
            if (vipTable != null)
            {
                BoxData nextBoxData = new BoxData(vipTable.ChestID);
                if (nextBoxData != null)
                {
                    Log.d("下一级宝箱ID为" + vipTable.ChestID);
                    FillBoxList(notFullGo, nextBoxData.BoxContent);
                }
            }
        }

    }

    private void FillVipGiftInfo()
    {
        GameObject centerGo = FindElementGo(mGrpGo, "UP");
        GameObject leftGo = FindElementGo(mGrpGo,"Before");
        GameObject rightGo = FindElementGo(mGrpGo,"After");
        // With fewer than two unseen levels both arrows hide; at the lower bound only right shows,
        // at the upper bound only left. Arrows step by one level, so levels between the bounds
        // that were never unseen can be shown too, e.g. bounds 3 and 5 let the player visit 4.
        if (mCanShowLevels.Length < 2)
        {
            DisActiveGo(leftGo);
            DisActiveGo(rightGo);
        }
        else if (mShowVip == mMinLevel)
        {
            DisActiveGo(leftGo);
            ActiveGo(rightGo);
        }
        else if (mShowVip == mMaxLevel)
        {
            ActiveGo(leftGo);
            DisActiveGo(rightGo);
        }
        else
        {
            ActiveGo(leftGo);
            ActiveGo(rightGo);
        }

    
        GameObject leftNew = FindElementGo(leftGo,"New");
        // An arrow gets a "New" marker while the adjacent level is still unseen; the list shrinks
        // as levels are drawn.
        if(mVipData.TempNoSeeVipList.Contains(mShowVip - 1))
        {
            ActiveGo(leftNew);
        }else
        {
            DisActiveGo(leftNew);
        }
        GameObject rightNew = FindElementGo(rightGo, "New");
        if (mVipData.TempNoSeeVipList.Contains(mShowVip + 1))
        {
            ActiveGo(rightNew);
        }
        else
        {
            DisActiveGo(rightNew);
        }
        RoleVipLevelTable vipTable = DataTableMgr.Instance.GetRoleVipLevelTable(mShowVip);
        if (vipTable != null)
        {
            int boxID = vipTable.ChestID;
            BoxData data = new BoxData(boxID);
            if (data != null)
            {
                Log.d("当前宝箱ID为" + boxID);
                FillBoxList(centerGo, data.BoxContent);
            }
            Text nextVIPLabel = FindElement<Text>(centerGo, "Text1");
            FillText(nextVIPLabel,vipTable.EmphasiSprivilege);
            GameObject buyButtonGo = FindElementGo(centerGo, "GrpCost");
            GameObject buyBtnGo = FindElementGo(buyButtonGo, "BtnIntensify");//购买按钮
            GameObject alreadyGetGo = FindElementGo(buyButtonGo, "Image");//已领取状态
            // The buy button is swapped for the claimed mark when the box ID is in the player's
            // package list; OnBuySuccess adds to that list before redrawing.
            if (mLocal.PackageList.Contains(boxID))
            {
                ActiveGo(alreadyGetGo);
                DisActiveGo(buyBtnGo);
            }
            else
            {
                DisActiveGo(alreadyGetGo);
                ActiveGo(buyBtnGo);
            }
            VipChargeTable chargeTable = DataTableMgr.Instance.GetVipChargeTable(boxID);
            if (chargeTable != null)
            {
                int price = chargeTable.Price;//原来价
                int offPrice = chargeTable.Discount;//折扣价
                Text priceText = FindElement<Text>(buyButtonGo, "LblNum");
                FillText(priceText, price);
                Text discount = FindElement<Text>(buyButtonGo, "LblNum2");
                // Discount is read in ten-thousandths and truncated: price 100 with Discount 8000
                // gives (int)(100 * 8000 / 10000f) = 80. The same formula decides buying in
                // OnClickBuyGift.
                int discountPrice = (int)(price * offPrice / 10000f);
                if (discountPrice > mLocal.Credit)
                {
                    FillText(discount, string.Format("<color={0}>{1}</color>", ColorInfo.red, discountPrice));
                }
                else
                {
                    FillText(discount, discountPrice);
                }
            }
        }
        // Marks the shown level as seen on every draw, including arrow clicks and the redraw after
        // a purchase.
        mVipData.RemoveNoSeeVip(mShowVip);
    }
    /// <summary>
    /// 显示不同的宝箱奖励列表
    /// </summary>
    /// <param name="GrpGo"></param>
    /// <param name="rewards"></param>
    private void FillBoxList(GameObject GrpGo, VirtualItem[] rewards)
    {

        // The "Item" child is a template: reward i goes into a slot named RewordItem{i}, cloned
        // from it the first time it is needed and reused on later fills.
        GameObject listGo = FindElementGo(GrpGo, "List");
        GameObject item0Go = FindElementGo(listGo, "Item");
        // Counted before cloning; slots from rewards.Length up to this count are hidden, e.g. 5
        // children and 3 rewards hide RewordItem3 and RewordItem4 if they exist.
        int maxCount = listGo.transform.childCount;
        for (int i = 0; i < rewards.Length; i++)
        {
            VirtualItem item = rewards[i];
            GameObject itemGo = FindElementGo(listGo, string.Format("RewordItem{0}", i));
            if (itemGo == null)
            {
                itemGo = GameObject.Instantiate(item0Go) as GameObject;
                itemGo.transform.SetParent(listGo.transform);
                itemGo.transform.localScale = item0Go.transform.localScale;
                itemGo.name = "RewordItem" + i;
            }
            Button btn = itemGo.GetComponent<Button>();
            RemoveAllButtonListeners(btn);
            // The click listener is rebound on every fill, so a reused slot shows the reward it
            // currently displays.
            AddButtonEventListener(btn, OnCilckShowItemInfo, item);
            Image img = FindElement<Image>(itemGo, "Image");
            Image imgBg = FindElement<Image>(itemGo,"ImgBG");
            UIUtility.FillIcon(item, img);
            UIUtility.FillFrame(item, imgBg);
            Text numberText = FindElement<Text>(itemGo, "LblNumber");
            FillNumber(numberText, item.Count);
            ActiveGo(itemGo);
        }


        for (int i = rewards.Length; i < maxCount; i++)
        {
            GameObject itemGo = FindElementGo(listGo, string.Format("RewordItem{0}", i));
            if (itemGo != null)
            {
                DisActiveGo(itemGo);
            }
        }

        // The template is hidden after copying so it never shows as an extra reward.
        DisActiveGo(item0Go);
    }

    private void OnCilckShowItemInfo(Button btn, object param)
    {
        VirtualItem item = (VirtualItem)param;
        UIMessage.Instance.ShowDetailInfo(item, btn.GetComponent<RectTransform>(), 1);
    }

    /// <summary>
    /// 左侧的按钮
    /// </summary>
    private void OnClickArrowLeft()
    {
        // No bound check here; FillVipGiftInfo hides the left arrow at mMinLevel and the right
        // arrow at mMaxLevel.
        mShowVip--;
        FillVipGiftInfo();
        FillTopAndBottom();
    }
    /// <summary>
    /// 右侧的按钮
    /// </summary>
    private void OnClickArrowRight()
    {
        mShowVip++;
        FillVipGiftInfo();
        FillTopAndBottom();
    }

    /// <summary>
    /// 点击购买当前礼包
    /// </summary>
    private void OnClickBuyGift()
    {
        int giftID = 0;
        // A missing entry falls back to the shown level's table; with no table giftID stays 0,
        // which is treated as nothing to buy.
        if (!mVipGiftID.TryGetValue(mShowVip, out giftID))
        {
            RoleVipLevelTable levelTable = DataTableMgr.Instance.GetRoleVipLevelTable(mShowVip);
            if (levelTable != null)
            {
                giftID = levelTable.ChestID;
            }
        }
        if (giftID != 0)
        {
            VipChargeTable vipTable = DataTableMgr.Instance.GetVipChargeTable(giftID);
            int price = 0;
            int discount = 0;
            if (vipTable != null)
            {
                price = vipTable.Price;//原来价
                discount = vipTable.Discount;//折扣价
            }
            // Short on Credit opens the pay dialog instead of sending a request. With no charge
            // table, price and discount stay 0, so the check passes and the request is still sent.
            if (mLocal.Credit < (int)(price * discount/ 10000.0f))
            {
                UITipsMgr.Instance.ShowPayDlg();
            }
            else
            {
                // The second argument 2 is the value OnBuySuccess looks for in the event data.
                int res = mLocal.VIP.RequestBuyVipPackage(giftID, 2);

                if (res == GameCode.OK)
                {
                    mBuyBoxID = giftID;
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }

        }

    }
    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    private void OnClickClose()
    {
        Close();
    }

    /// <summary>
    /// 购买成功
    /// </summary>
    /// <param name="evt"></param>
    private void OnBuySuccess(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        // Only events carrying 2 update the page; the box is added locally so the redraw shows it
        // as claimed.
        if ((int)evt.Data == 2)
        {
            mLocal.PackageList.Add(mBuyBoxID);
            Log.d("mBuyBoxID" + mBuyBoxID + " PackageList.Count" + mLocal.PackageList.Count);
            FillVipGiftInfo();
        }
    }

    /// <summary>
    /// 升级成功
    /// </summary>
    /// <param name="evt"></param>
    private void OnLevelUp(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == GameCode.OK)
        {
            // Rebuilds the unseen list, gift map and bounds; mShowVip is kept because the
            // first-show flag is already cleared.
            SetData();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
