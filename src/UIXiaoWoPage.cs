/*
 * Lists the player's packages in fixed rows, each found by the product ID in its name, with a buy
 * button whose label and action depend on package state and player level. InitializePage binds
 * each row's button once, draws all rows and asks for the current status; status and purchase
 * events redraw the rows. A purchase request disables every active button under the page for up to
 * five seconds and shows a loading animation after a half-second delay counted in Update; the
 * purchase event undoes both early.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;


class UIXiaoWoPage : UIBasePage 
{
    GameObject mRoot;
    GameObject mGridGo;
    LocalPlayerInfoData mLocal;

    /// <summary>
    /// 礼包行对象
    /// </summary>
    LianTongPackageItem[] mPackageItems;

    /// <summary>
    /// Buttons disabled for a purchase; set to null once re-enabled, which tells the delayed
    /// coroutine there is nothing left to do.
    /// </summary>
    Button[] mEnableButtons;

    /// <summary>
    /// Seconds left before the loading animation shows; 0 means nothing is pending.
    /// </summary>
    float mDelayShowCircle;

    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UIXiaoWoPage>();

        page.PageID = UIPageIDs.PAGE_ID_XIAO_WO;
        page.IsLoadFromResource = false;

        page.IsAutoDispose = true;
        page.IsTop = true;
        page.IsShow3DBackground = false;

        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;

        page.StrAssetBundle = new string[] { "ui/vip:LianTongPackageUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        EventMgr.Instance.RemoveEventListener(EventID.OnGetLianTongPackageStatus, OnGetPackageInfo);
        EventMgr.Instance.RemoveEventListener(EventID.BuyLianTongPackageSuccess, OnGetBuyPackageSuccess);
        mRoot = null;
        mLocal = null;
        mPackageItems = null;
        mGridGo = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener(EventID.OnGetLianTongPackageStatus, OnGetPackageInfo);
        EventMgr.Instance.AddEventListener(EventID.BuyLianTongPackageSuccess, OnGetBuyPackageSuccess);
        mRoot = FindElementGo("LianTongPackageUIPage");


        mLocal = GameMgr.Instance.LocalPlayerInfo;
        GameObject topMenu = FindElementGo(mRoot, "TopMenu");
        InitAutoRefreshTopMenu(topMenu);

        
        Button btn = FindElement<Button>(mRoot, "TopMenu/BtnBack");
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnBtnBack);
        mGridGo = FindElementGo(mRoot, "GrpVip/ScrollRectContent/GridContent");
        
        Dictionary<int, LianTongPackageItem> packageItems = mLocal.LianTongPackage.Packages;
        // Rows are matched by "Item" plus ProductID, so the layout must hold one such row per
        // package; the pay listener is bound only here, while FillPackages runs many times.
        mPackageItems = new LianTongPackageItem[packageItems.Count];
        int i = 0;
        foreach (LianTongPackageItem packageItem in packageItems.Values)
        {
            mPackageItems[i] = packageItem;
            i++;
            GameObject itemGo = FindElementGo(mGridGo, "Item" + packageItem.ProductID);
            Button payBtn = FindElement<Button>(itemGo, "BtnBuy");
            AddButtonEventListener(payBtn, OnClickPay, packageItem);
        }
        FillPackages();
        // Rows are first drawn from cached data, then redrawn in OnGetPackageInfo when the status
        // reply arrives.
        mLocal.LianTongPackage.RequestLianTongPackageStatus();
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
        SetEffecttLayer();
    }

    private void FillPackages()
    {
        for (int i = 0; i < mPackageItems.Length; i++)
        {
            LianTongPackageItem packageItem = mPackageItems[i];
            GameObject rowGo = FindElementGo(mGridGo, "Item" + packageItem.ProductID);
            Text nameText = FindElement<Text>(rowGo, "Name");
            FillText(nameText,packageItem.Name);//名称
            nameText = FindElement<Text>(rowGo, "DayDescribe/Day");
            FillText(nameText, packageItem.RestDays);//数量
            Image img = null;
            GameObject gridRewardsGo = FindElementGo(rowGo, "Mask/GridContent");
            // Item0 is both the first reward slot and the template: j = 0 finds Item0 itself, and
            // Item1 and up are cloned from it when missing and reused afterwards.
            GameObject item0Go = FindElementGo(gridRewardsGo,"Item0");
            ItemData[] rewards = packageItem.PackageRewards;
            for (int j = 0; j < rewards.Length; j++)
            {
                ItemData reward = rewards[j];
                GameObject itemGo = FindElementGo(gridRewardsGo, "Item" + j);
                if (itemGo == null)
                {
                    itemGo = GameObject.Instantiate(item0Go) as GameObject;
                    itemGo.name = "Item" + j;
                    itemGo.transform.SetParent(gridRewardsGo.transform);
                    itemGo.transform.localScale = item0Go.transform.localScale;
                }
                img = FindElement<Image>(itemGo, "ImgItem");
                Button itemBtn = img.GetComponent<Button>();
                // A slot without a Button gets one on its icon, with raycasts enabled so it can be
                // clicked; an existing one loses its old listeners so redraws do not stack
                // handlers.
                if (itemBtn == null)
                {
                    if (img != null)
                    {
                        img.raycastTarget = true;
                        itemBtn = img.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    RemoveAllButtonListeners(itemBtn);//移除按钮以前的事件
                }
                // reward is declared inside the loop, so each lambda captures its own slot's
                // reward, not the last one.
                AddButtonEventListener(itemBtn, (btn) => { OnCilckShowItemInfo(btn, reward.ID); }) ;
                UIUtility.FillIcon(reward.ID, img);
                img = FindElement<Image>(itemGo, "ImgFrame");
                UIUtility.FillFrameByID(reward.ID, img);
                nameText = FindElement<Text>(itemGo, "LblAmount");
                FillText(nameText,"X"+GetNumberText(reward.Count));
                ActiveGo(itemGo);
            }
            GameObject alreadyGetGo = FindElementGo(rowGo, "ImgGet");
            GameObject payBtnGo = FindElementGo(rowGo, "BtnBuy");
            // HaveGet hides the buy button; otherwise the label is chosen in order: level too low
            // shows the required level on a grey button, HaveBuy a claim label, and anything else
            // the price, e.g. 30 formats as ￥30.00.
            if (packageItem.PackageState == LianTongPackageData.HaveGet)
            {
                ActiveGo(alreadyGetGo);
                DisActiveGo(payBtnGo);
            }
            else
            {
                DisActiveGo(alreadyGetGo);
                ActiveGo(payBtnGo);
                nameText = FindElement<Text>(payBtnGo, "Text");
                img = FindElement<Image>(payBtnGo, "Image");
                if(mLocal.Level < packageItem.OpenLevel)
                {
                    FillImage(img, "res/atlas_newcommon", "btn_grey");
                    FillText(nameText, string.Format(KeywordsMgr.T("MSG_XIAOWO_PACKAGE_NO_OPEN"), packageItem.OpenLevel));
                }else if(packageItem.PackageState == LianTongPackageData.HaveBuy)
                {
                    FillImage(img, "res/atlas_newcommon", "btn_yellow");
                    FillText(nameText, KeywordsMgr.T("MSG_VIP_MONTH_GET"));
                }else
                {
                    FillImage(img, "res/atlas_newcommon", "btn_normal");
                    FillText(nameText, KeywordsMgr.T("MSG_XIAOWO_MONTH_PRICE") + string.Format("￥{0:F2}",packageItem.Price));
                }
            }
        }
    }

    /// <summary>
    /// 设置特效层
    /// </summary>
    private void SetEffecttLayer()
    {
        
        GameObject effectGo = FindElementGo(mRoot, "fx_VIP02_perfab");
        // Effects are layered at offsets 1, 1 and 3 above the page's own sorting order.
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder,1);
        GameObject vip01Go = FindElementGo(mRoot, "fx_VIP01_perfab");
        vip01Go.transform.localPosition = new Vector3(0, 110,0);
        DisActiveGo(vip01Go);
        effectGo = FindElementGo(vip01Go, "light2");
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder,1);
        effectGo = FindElementGo(vip01Go, "xingxing");
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder,3);

    }

    private void DoDisenableButtons()
    {
        if (mRoot != null)
        {
            // By default GetComponentsInChildren collects only active buttons, so hidden ones are
            // left untouched.
            mEnableButtons = mRoot.GetComponentsInChildren<Button>();
            for (int i = 0; mEnableButtons != null && i < mEnableButtons.Length; i++)
            {
                mEnableButtons[i].enabled = false;
            }
            // Re-enables the buttons after five seconds when no purchase event has done so first.
            StartCoroutine(EnableButtons(5.0f));
        }
    }

    private IEnumerator EnableButtons(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (mEnableButtons != null)
        {
            for (int i = 0; i < mEnableButtons.Length; i++)
            {
                mEnableButtons[i].enabled = true;
            }
            mEnableButtons = null;
            UIManager.Instance.CleanAnimLoading(mAnimActionId);
        }
    }


    private void OnClickPay(object param)
    {
        LianTongPackageItem packageItem = (LianTongPackageItem)param;
        // Checks run in the same order as the row label in FillPackages, so the action matches the
        // button text.
        if (packageItem.PackageState == LianTongPackageData.HaveGet)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T(string.Empty));
        }else if(mLocal.Level < packageItem.OpenLevel)
        {
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_XIAOWO_PACKAGE_NO_OPEN_POPUP"), packageItem.OpenLevel));

        }else if(packageItem.PackageState == LianTongPackageData.HaveBuy)
        {
            // A bought but unclaimed package is claimed; the loading animation shows only when the
            // request was sent.
            int res = packageItem.RequestPackageReceive();
            if (res == GameCode.OK)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            DoDisenableButtons();
            mLocal.VIP.RequestBuyRecharge(packageItem.ProductID, 0);
            // The loading ID is reset and the animation deferred 0.5 s through Update; a reply
            // inside that time sets the delay to 0, so it never shows.
            mAnimActionId = 0;
            mDelayShowCircle = 0.5f;
        }
    }

    void Update()
    {
        // Counts the delay down each frame; once it drops below zero it is reset to 0 and the
        // loading animation is shown once.
        if (mDelayShowCircle < 0)
        {
            mDelayShowCircle = 0;
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }else if (mDelayShowCircle > 0)
        {
            mDelayShowCircle -= Time.deltaTime;
        }
    }

    public void OnBtnBack()
    {
        // Sends the back-to-second-page event with data 0 before closing.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UIBackToSecondPage, 0));
        Close();
    }

    private void OnGetPackageInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == GameCode.OK)
        {
            FillPackages();
        }else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnGetBuyPackageSuccess(CoreEvent evt)
    {
        // Re-enables the purchase-disabled buttons and cancels any pending loading animation on
        // success or error; the coroutine then finds mEnableButtons null and skips.
        for (int i = 0; mEnableButtons != null && i < mEnableButtons.Length; i++)
        {
            mEnableButtons[i].enabled = true;
        }

        mEnableButtons = null;
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        mDelayShowCircle = 0;
        if ((int)evt.Data == GameCode.OK)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHOP_BUY_SUCCESS"));
            FillPackages();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
