/*
 * Lets the player claim one equipment reward once their favourable exp reaches the current
 * threshold. InitOpenParam reads the threshold and the candidate equipment from the local player's
 * lottery data and preselects the first entry. InitializePage wires the buttons, the recycling
 * scroll list and the reward event, and shows the available or unavailable state. Cells are filled
 * on demand by OnUpdateCellCallback, and clicks go through OnClickEquip to mSelectEquipId.
 * OnBtnGetClick sends the request behind a loading popup, and OnLotteryFavourableReward either
 * grants the returned items and closes the page or reports the server error.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIEquipLotterySFellowPage : UIBasePage
{
    private EquipLotteryData mLotterData;
    /// <summary>
    /// Favourable exp needed for the current reward, from GetCurrentFavourableMaxValue on the total
    /// exp; it is compared with TotalFavourableExp to decide whether claiming is allowed.
    /// </summary>
    private int mNeedFavourable = 0;

    /// <summary>
    /// Candidate equipment for the current exp; the scroll list shows one cell per entry, indexed
    /// by dataIndex.
    /// </summary>
    private List<EquipItemNew> mEquips = null;

    private GameObject mGoImgFrame; 
    private Button mBtnClose;
    private Button mBtnView;
    private Button mBtnGet;
    private GameObject mAvailableImg, mUnAvailableImg;

    private LoopHorizontalScrollRect mScroolRect = null;

    public static UIBasePage Creator()
    {
        UIEquipLotterySFellowPage page = UIManager.Instance.gameObject.AddComponent<UIEquipLotterySFellowPage>();

        page.PageID = UIPageIDs.PAGE_ID_EQUIP_LOTTERY_S_FELLOW_REWARD;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[] { "ui/pages:SFellowUIPage" };

        return page;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        mLotterData.BRequesting = false;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mLotterData = GameMgr.Instance.LocalPlayerInfo.EquipLottery;
        mNeedFavourable = mLotterData.GetCurrentFavourableMaxValue(mLotterData.TotalFavourableExp);

        mEquips = mLotterData.GetEquipListByFavourable(mLotterData.TotalFavourableExp);

        // The first entry becomes the default selection; with no entries mSelectEquipId stays 0,
        // and the View and Get buttons then return without acting.
        if (null != mEquips && mEquips.Count != 0)
        {
            mSelectEquipId = mEquips[0].ID;
        }
    }
    /// <summary>
    /// Handle returned by PopupAnimLoading, kept so the reward event can close that loading popup;
    /// -1 means none was opened.
    /// </summary>
    private int mLoadingIndexLotteryData = -1;

    public override void InitializePage()
    {
        base.InitializePage();

        // Registered here and removed in Dispose, so the page hears the reward result only while
        // it exists.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, OnLotteryFavourableReward);

        mGoImgFrame = FindElementGo("SFellowUIPage/ImgFrame");

        mBtnClose = FindElement<Button>(mGoImgFrame, "BtnClose");
        AddButtonEventListener(mBtnClose, new ButtonListenerNoParam(OnBtnCloseClick));

        mScroolRect = FindElement<LoopHorizontalScrollRect>(mGoImgFrame, "Global/GrpSFellow/BG/Mask");
        if (mScroolRect != null)
        {
            // The scroll rect calls this to fill each cell it shows.
            mScroolRect.CellCallback = OnUpdateCellCallback;
        }

        mBtnView = FindElement<Button>(mGoImgFrame,"BtnView");
        AddButtonEventListener(mBtnView, new ButtonListenerNoParam(OnBtnViewClick));

        mBtnGet = FindElement<Button>(mGoImgFrame, "BtnGet");
        AddButtonEventListener(mBtnGet, new ButtonListenerNoParam(OnBtnGetClick));
        
        Text textTitle = FindElement<Text>(mGoImgFrame, "Image/Title");
        if (mEquips.Count > 0)
        {
            FillText(textTitle, KeywordsMgr.T("MSG_EQUIP_PUB_FAVOURABLE_TITLE"));
        }

        this.mAvailableImg = FindElementGo(mGoImgFrame, "Choose/Available");
        this.mUnAvailableImg = FindElementGo(mGoImgFrame, "Choose/NotAvailable");
        // Below the threshold, the NotAvailable group shows, SetButtonColor is passed false, and
        // the middle label is formatted with the needed value; otherwise the Available group
        // shows. In either case only the LblMid label stays visible. The Get button stays
        // clickable and rechecks the threshold itself.
        if(mLotterData.TotalFavourableExp < mNeedFavourable)
        {
            DisActiveGo(mAvailableImg);
            ActiveGo(mUnAvailableImg);
            UIUtility.SetButtonColor(mBtnGet.gameObject, false);
            
            DisActiveGo(FindElementGo(mUnAvailableImg, "NotAvailableImg"));
            GameObject labelGo = FindElementGo(mUnAvailableImg, "NotAvailableLbl");
            ActiveGo(labelGo);

            DisActiveGo(FindElementGo(labelGo, "LblFront"));
            DisActiveGo(FindElementGo(labelGo, "LblBack"));
            DisActiveGo(FindElementGo(labelGo, "ImageMark"));
            ActiveGo(FindElementGo(labelGo, "LblMid"));
            FillText(FindElement<Text>(labelGo, "LblMid"), string.Format(KeywordsMgr.T("MSG_EQUIP_PUB_FAVOURABLE_ENOUGH_MID"), mNeedFavourable));
        }
        else
        {
            ActiveGo(mAvailableImg);
            DisActiveGo(mUnAvailableImg);
            UIUtility.SetButtonColor(mBtnGet.gameObject, true);
            DisActiveGo(FindElementGo(mAvailableImg, "AvailableImg"));

            GameObject labelGo = FindElementGo(mAvailableImg, "AvailableLbl");
            ActiveGo(labelGo);

            DisActiveGo(FindElementGo(labelGo, "LblFront"));
            DisActiveGo(FindElementGo(labelGo, "LblBack"));
            DisActiveGo(FindElementGo(labelGo, "ImageMark"));
            ActiveGo(FindElementGo(labelGo, "LblMid"));
            FillText(FindElement<Text>(labelGo, "LblMid"), KeywordsMgr.T("MSG_EQUIP_PUB_FAVOURABLE_NOT_ENOUGH_MID"));
        }
    }

    public override void FillContent()
    {
        base.FillContent();
        FillFellowListInfo();
        Show();
    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// Removes the listener added in InitializePage and destroys the scroll cells; the IsDisposed
    /// guard makes repeat calls do nothing.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed == true)
            return;

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, OnLotteryFavourableReward);

        mNeedFavourable = 0;
        mLotterData = null;
        mGoImgFrame = null;
        mBtnClose = null;
        mBtnView = null;
        mBtnGet = null;
        mSelectEquipId = 0;
        if (null != mEquips)
        {
            mEquips.Clear();
            mEquips = null;
        }

        if (null != mScroolRect)
        {
            mScroolRect.DestroyCells();
        }

        base.Dispose();
    }

    /// <summary>
    /// Reset followed by totalCount makes the scroll rect lay out one cell per entry of mEquips,
    /// filling the visible ones through OnUpdateCellCallback.
    /// </summary>
    private void FillFellowListInfo()
    {
        if (null == mScroolRect)
        {
            return;
        }

        mScroolRect.Reset();
        mScroolRect.totalCount = mEquips.Count;
    }

    private void OnUpdateCellCallback(GameObject go, int dataIndex)
    {
        // A null cell or a dataIndex outside mEquips is ignored.
        if (null ==  go || dataIndex < 0 || dataIndex >= mEquips.Count)
        {
            return;
        }

        EquipItemNew equipNode = mEquips[dataIndex];

        DisActiveGo(FindElementGo(go, "GrpFellow"));
        GameObject equipNodeObj = FindElementGo(go, "GrpEquip");
        ActiveGo(equipNodeObj);

        Text textName = FindElement<Text>(equipNodeObj, "Name");
        textName.text = equipNode.Name;

        Image imgEquipPaint = FindElement<Image>(equipNodeObj, "EquipPaint");
        FillImage(imgEquipPaint, "res/bigequips", equipNode.ImageName);
        if (null != imgEquipPaint)
        {
            imgEquipPaint.rectTransform.localScale = new Vector2(0.8f, 0.8f);
            imgEquipPaint.rectTransform.anchoredPosition = new Vector2(0, 100);
        }
        Button fellow = go.GetComponent<Button>();
        if (null != fellow)
        {
            // Listeners are removed first because the callback can fill the same cell again;
            // without this, each fill would add another OnClickEquip.
            RemoveAllButtonListeners(fellow);
            AddButtonEventListener(fellow, OnClickEquip, equipNode.ID);
            Image selImg = FindElement<Image>(go, "Select");
            if (selImg != null)
            {
                // The Select mark is shown only on the cell whose ID matches the current
                // selection, and that image is remembered so the next click can hide it.
                bool isSel = equipNode.ID == mSelectEquipId;
                selImg.gameObject.SetActive(isSel);
                if (isSel)
                {
                    mCurSelectedImg = selImg;
                }
            }
            // 设置初始select
            if (mCurSelectedImg == null && dataIndex == 0)
            {
                // When no cell has been marked yet, the first cell is selected through the same
                // handler as a click, which also sets mSelectEquipId to its ID.
                OnClickEquip(fellow, equipNode.ID);
            }
        }
        go.SetActive(true);
    }

    private void OnBtnViewClick()
    {
        if (mSelectEquipId == 0)
        {
            return;
        }

        UIMessage.Instance.ShowDetailInfoByID(mSelectEquipId, null, 1f);
    }

    private void OnBtnGetClick()
    {
        if (mSelectEquipId == 0)
        {
            return;
        }

        // Below the threshold, only a popup with the needed value is shown and no request goes
        // out.
        if (mLotterData.TotalFavourableExp < mNeedFavourable)
        {
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_EQUIP_PUB_FAVOURABLE_COUNT_GET_FELLOW"), mNeedFavourable));
            return;
        }

        // Stored so OnLotteryFavourableReward can close this loading popup when the result
        // arrives.
        mLoadingIndexLotteryData = UIManager.Instance.PopupAnimLoading();

        int equipId = mSelectEquipId;
         // The threshold is recomputed from the current total exp and used as the key into the
         // activity group's score table. When that entry's first reward is a combine scroll, the
         // request sends the CombineTargetID from the combine table for the selected ID; for
         // example, a selected 501 whose combine row targets 9001 sends 9001. Otherwise the
         // selected ID is sent as it is.
         int currentValue = mLotterData.GetCurrentFavourableMaxValue(mLotterData.TotalFavourableExp);
        ActivityLotteryScoreTable table = DataTableMgr.Instance.GetActivityLotteryScoreTable(mLotterData.ActivityGroupID);
        ActivityLotteryScoreTable.stActivityLotteryScoreParam param;
        if (table != null && table.data.TryGetValue(currentValue, out param))
        {
            if(param.RewardItemList.Length > 0)
            {
                ItemData data = param.RewardItemList[0];
                if (data.Type == (int)EItemType.EQUIP_CONBINE_SCROLL)
                {
                    EquipCombineNewTable equipTable = DataTableMgr.Instance.GetEquipCombineNewTable(mSelectEquipId);
                    if (equipTable != null)
                    {
                        equipId = equipTable.CombineTargetID;
                    }
                }
            }
        }
        // The threshold sent is mNeedFavourable as computed when the page opened.
        this.mLotterData.RequestLotteryFavourableReward(equipId, mNeedFavourable);
    }

    /// <summary>
    /// evt.Data carries an int result code; 0 takes the grant path, and any other value goes to the
    /// server error handler.
    /// </summary>
    private void OnLotteryFavourableReward(CoreEvent evt)
    {
        if (mLoadingIndexLotteryData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexLotteryData);
        }
        int rst = (int)evt.Data;
        if (rst == 0)
        {
            // FavourableReward and FavourableRewardUID are read as parallel lists: item i gets the
            // single UID at index i, so the UID list needs at least as many entries as the item
            // list.
            List<VirtualItem> virs = mLotterData.FavourableReward;
            List<int> virUids = mLotterData.FavourableRewardUID;
            int reslen = (virs != null) ? virs.Count : 0;
            Log.d("virs长度为" + virs.Count);

            ProtoItemInfo[] result = new ProtoItemInfo[reslen];

            for (int i = 0; i < virs.Count; i++)
            {
                int[] uids = new int[1] { virUids[i] };
                result[i] = new ProtoItemInfo(virs[i].ID, virs[i].Type, virs[i].Count , uids);
            }
            // The whole array goes through ProcessReward first, then each entry goes through
            // ProcessItemInfo, after which the page closes.
            RewardProcess.ProcessReward(RewardFrom.Lottery, result);

            for (int i = 0; i < result.Length; i++)
            {
                Log.d("物品ID为"+ result[i].item_id + "种类为" + result[i].item_type +"数量为"+ result[i].item_num );
                RewardProcess.ProcessItemInfo(result[i]);
            }
            OnBtnCloseClick();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(rst);
        }
    }

    private int mSelectEquipId = 0;
    private Image mCurSelectedImg = null;
    /// <summary>
    /// Hides the previously marked Select image and marks the one under the clicked button. If that
    /// button has no Select child, the old image is still hidden but stays remembered.
    /// </summary>
    private void OnClickEquip(Button itemBtn, object equipId)
    {
        mSelectEquipId = (int)equipId;
           
        if (mCurSelectedImg != null)
        {
            mCurSelectedImg.gameObject.SetActive(false);
        }

        Image img = FindElement<Image>(itemBtn.gameObject, "Select");
        if (img != null)
        {
            img.gameObject.SetActive(true);
            mCurSelectedImg = img;
        }
    }

    [NoToLua]
    private void OnBtnCloseClick() { Close(null); }
}
