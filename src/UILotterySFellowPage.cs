/*
 * Lets the player choose one fellow from a list that depends on total favourability, then claim
 * that fellow as a reward. InitOpenParam reads the lottery data, works out the favour needed and
 * the candidate list, and preselects the first candidate. InitializePage binds the widgets,
 * registers the reward-event listener and shows whether a claim is available. FillContent sizes
 * the looping scroll list, whose cell callback draws each fellow. The Get button sends a request
 * behind a loading popup; the reply event either hands the rewards to RewardProcess and closes the
 * page or shows the server error.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// S将页面
/// </summary>
public class UILotterySFellowPage : UIBasePage
{
    /// <summary>
    /// Attaches the page as a component on the UIManager's GameObject and loads its prefab from the
    /// "ui/pages:SFellowUIPage" asset bundle.
    /// </summary>
    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UILotterySFellowPage>();
        page.PageID = UIPageIDs.PAGE_ID_LOTTERY_S_FELLOW_REWARD;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new string[] { "ui/pages:SFellowUIPage" };
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        return page;
    }

    private const int MaxFellowCount = 7;

    private int mNeedFavourable = 0; // 到达等级需要好感度
    private LotteryData mLotterData = null;
    private List<PlayerActor> mFellows = null;

    private GameObject mGoImgFrame = null;
    private Button mBtnClose = null;
    private Button mBtnView = null;
    private Button mBtnGet = null;
    private GameObject mAvailableImg = null;
    private GameObject mUnAvailableImg = null;

    private LoopHorizontalScrollRect mScroolRect = null;

    /// <summary>
    /// A value of 0 means no selection, and both the View and Get handlers return early on it.
    /// </summary>
    private int mSelectFellowId = 0;
    /// <summary>
    /// Holds the Select frame that is shown now, so OnClickFellow can hide it when the choice moves
    /// to another fellow.
    /// </summary>
    private Image mCurSelectedImg = null;

    /// <summary>
    /// Handle from PopupAnimLoading; it starts at -1, and the reply handler closes the loading
    /// popup only when the handle is positive.
    /// </summary>
    private int mLoadingIndexLotteryData = -1;

    #region base operation

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the requesting flag so the lottery data is not left marked as waiting on a reply
        // after the connection drops.
        mLotterData.BRequesting = false;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        
        // 初始化数据
        mLotterData = GameMgr.Instance.LocalPlayerInfo.Lottery;
        // The threshold is the top value of the favour tier that matches the current total; a
        // claim is allowed only once TotalFavourableExp reaches it.
        mNeedFavourable = mLotterData.GetCurrentFavourableMaxValue(mLotterData.TotalFavourableExp);
        // If the list is null or empty, mSelectFellowId stays 0 and no fellow is selected.
        mFellows = mLotterData.GetPlayerActorListByFavourable(mLotterData.TotalFavourableExp);

        // 默认选择第一个
        if (mFellows != null && mFellows.Count > 0)
        {
            PlayerActor fellow = mFellows[0];
            mSelectFellowId = fellow.ID;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        
        // Dispose removes this listener, so each page instance registers it once.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, OnLotteryFavourableReward);

        mGoImgFrame = FindElementGo("SFellowUIPage/ImgFrame");
        mBtnClose = FindElement<Button>(mGoImgFrame, "BtnClose");
        AddButtonEventListener(mBtnClose, OnBtnCloseClick);

        mScroolRect = FindElement<LoopHorizontalScrollRect>(mGoImgFrame, "Global/GrpSFellow/BG/Mask");
        if (mScroolRect != null)
        {
            mScroolRect.CellCallback = OnUpdateCellCallback;
        }
        
        mBtnView = FindElement<Button>(mGoImgFrame, "BtnView");
        AddButtonEventListener(mBtnView, OnBtnViewClick);

        mBtnGet = FindElement<Button>(mGoImgFrame, "BtnGet");
        AddButtonEventListener(mBtnGet, OnBtnGetClick);

        mAvailableImg = FindElementGo(mGoImgFrame, "Choose/Available");
        mUnAvailableImg = FindElementGo(mGoImgFrame, "Choose/NotAvailable");

        // Sets the available or unavailable image and the Get button colour; OnBtnGetClick checks
        // the same condition again before it sends anything.
        if (mLotterData.TotalFavourableExp < mNeedFavourable)
        {
            DisActiveGo(mAvailableImg);
            ActiveGo(mUnAvailableImg);

            // 设置选择按钮的图片
            UIUtility.SetButtonColor(mBtnGet.gameObject, false);
        }
        else
        {
            ActiveGo(mAvailableImg);
            DisActiveGo(mUnAvailableImg);

            // 设置选择按钮的图片
            UIUtility.SetButtonColor(mBtnGet.gameObject, true);
        }
    }


    public override void FillContent()
    {
        base.FillContent();

        // Sets the list count before Show, so the scroll rect can build its cells from mFellows.
        FillFellowListInfo();

        Show();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Dispose()
    {
        // Stops a second Dispose from removing the listener or destroying the cells twice.
        if (IsDisposed)
            return;

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, OnLotteryFavourableReward);

        mNeedFavourable = 0;
        mLotterData = null;
        mGoImgFrame = null;
        mBtnClose = null;
        mBtnView = null;
        mBtnGet = null;
        mSelectFellowId = 0;
        if (mFellows != null)
        {
            mFellows.Clear();
            mFellows = null;
        }

        if (mScroolRect != null) mScroolRect.DestroyCells();

        base.Dispose();
    }


    #endregion

    

    private void FillFellowListInfo()
    {
        if (mScroolRect == null)
            return;

        // Reset runs before the count is set so the list rebuilds from the start. mFellows must be
        // non-null here, or reading Count throws.
        mScroolRect.Reset();
        mScroolRect.totalCount = mFellows.Count;
    }

    void OnUpdateCellCallback(GameObject go, int dataIndex)
    {
        // Skips any index the scroll rect asks for outside the current list.
        if (go == null || dataIndex < 0 || dataIndex >= mFellows.Count)
            return;

        // 设置数据
        var theFellow = mFellows[dataIndex];

        // 名字和立绘
        var fellowName = FindElement<Text>(go, "GrpFellow/Name");
        fellowName.text = theFellow.Name;
        var fellowPaint = FindElement<Image>(go, "GrpFellow/HeroPaint");
        // The sprite name is built from the fellow ID; for example, ID 1203 gives "role-1203" in
        // "res/heropaint".
        FillImage(fellowPaint, "res/heropaint", "role-" + theFellow.ID);
        var fellowKind = FindElement<Image>(go, "GrpFellow/Kind");
        UIUtility.FillFellowMainType(theFellow.CharacterType, fellowKind);

        Button itemBtn = go.GetComponent<Button>();
        if (itemBtn != null)
        {
            // Cells are reused, so old listeners are removed before this cell is bound to the
            // current fellow's ID.
            RemoveAllButtonListeners(itemBtn);
            AddButtonEventListener(itemBtn, OnClickFellow, theFellow.ID);

            // 默认选择    
            if (mCurSelectedImg == null && dataIndex == 0)
            {
                OnClickFellow(itemBtn, theFellow.ID);
            }

            // 更新选中框
            if (mSelectFellowId != theFellow.ID)
            {
                UIBasePage.DisActiveGo(FindElementGo(go, "Select"));
            }
            else
            {
                UIBasePage.ActiveGo(FindElementGo(go, "Select"));
            }
        }

        // 星星选择
        var goStar = FindElementGo(go, "GrpFellow/GrpStar");
        var starParentTrans = goStar.transform;
        var starTemplate = FindElementGo(goStar, "Star");
        // Six slots, Star0 to Star5, are looked up; any missing slot is cloned from the "Star"
        // template under the same parent with the same scale. FillNewStar then receives the
        // fellow's star count and the slot index. The template itself is hidden afterwards.
        for (int i = 0; i < 6; ++i)
        {
            GameObject star = FindElementGo(goStar, "Star" + i);
            if (star == null)
            {
                star = Instantiate(starTemplate);
                star.name = "Star" + i;
                star.transform.SetParent(starParentTrans);
                star.transform.localScale = starTemplate.transform.localScale;
            }
            UIUtility.FillNewStar(star, theFellow.Star, i, 0);
        }
        DisActiveGo(starTemplate);

        go.SetActive(true);
    }

    [NoToLua]
    void OnBtnCloseClick()
    {
        Close();
    }

    void OnBtnViewClick()
    {
        if (mSelectFellowId == 0)
            return;

        UIMessage.Instance.ShowDetailInfoByID(mSelectFellowId);
    }

    void OnBtnGetClick()
    {
        if (mSelectFellowId == 0)
            return;

        // If favour is below the threshold, a message shows the required amount instead of sending
        // a request.
        if (mLotterData.TotalFavourableExp < mNeedFavourable)
        {
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("LOTTERY_FAVOURABLE_COUNT_GET_FELLOW"), mNeedFavourable));
            return;
        }

        // 弹出Loading界面
        mLoadingIndexLotteryData = UIManager.Instance.PopupAnimLoading();

        int id = mSelectFellowId;
        var table = DataTableMgr.Instance.GetTableByName("lottery_favourable");
        // When the first AddItemList item of this tier's row is of type SOUL, 10000 is added to
        // the ID; for example, fellow 1203 is sent as 11203.
        int maxFavorV = mLotterData.GetCurrentFavourableMaxValue(mLotterData.TotalFavourableExp);
        LotteryFavourableTable lotteryFavourableTable = DataTableMgr.Instance.GetLotteryFavourableTable(maxFavorV);
        if (lotteryFavourableTable != null && lotteryFavourableTable.AddItemList != null && lotteryFavourableTable.AddItemList.Length > 0)
        {
            ItemData tempItem = lotteryFavourableTable.AddItemList[0];
            if(tempItem.Type == (int)EItemType.SOUL)
            {
                id += 10000;
            }
        }

        // The request carries the possibly offset ID together with the favour cost.
        mLotterData.RequestLotteryFavourableReward(id, mNeedFavourable);
    }

    void OnLotteryFavourableReward(CoreEvent evt)
    {
        // 关闭Loading界面
        if (mLoadingIndexLotteryData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexLotteryData);
        }

        // evt.Data holds a result code: 0 means success, and any other value goes to
        // DealServerErrorMessage.
        int resultV = (int)evt.Data;
        // 封装物品信息
        if (resultV == 0)
        {
            var vitems = mLotterData.FavourableReward;
            // A null FavourableReward gives an empty array, so ProcessReward still runs with no
            // items.
            int rewardCount = (vitems != null) ? vitems.Count : 0;
            ProtoItemInfo[] rewardInfos = new ProtoItemInfo[rewardCount];
            for (int i = 0; i < rewardCount; ++i)
            {
                var item = vitems[i];
                // Each slot is written in place through a ref to the array element.
                ref ProtoItemInfo reward = ref rewardInfos[i];
                reward = new ProtoItemInfo(item.ID, item.Type, item.Count);
            }

            RewardProcess.ProcessReward(RewardFrom.Lottery, rewardInfos);

            // 关闭界面
            OnBtnCloseClick();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(resultV);
        }
    }

    void OnClickFellow(Button itemBtn, object fellowId)
    {
        // The ID was boxed when the listener was bound in OnUpdateCellCallback and is unboxed
        // here.
        mSelectFellowId = (int)fellowId;

        // 取消并设置选择标志
        if (mCurSelectedImg != null)
        {
            mCurSelectedImg.gameObject.SetActive(false);
        }
        var selectImg = FindElement<Image>(itemBtn.gameObject, "Select");
        if (selectImg != null)
        {
            selectImg.gameObject.SetActive(true);
            mCurSelectedImg = selectImg;
        }
    }
}
