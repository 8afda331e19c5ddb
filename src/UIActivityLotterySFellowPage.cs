/*
 * Shows a popup where the player picks one fellow from the list the lottery data returns for the
 * current favourable total, and claims it once that total reaches the required value.
 * InitOpenParam reads the player's lottery data, the threshold and the fellow list, and preselects
 * the first fellow. InitializePage wires the buttons, the looping scroll view's cell callback and
 * the reward event, and shows either the available or the not-available panel. FillContent sets
 * the cell count, and the scroll view then fills each cell through OnUpdateCellCallback. Cell
 * filling and clicks share the selection state in mSelectFellowId and mCurSelectedImg. Get sends a
 * request through the lottery data, and the reward event handler hands out the rewards and closes
 * the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIActivityLotterySFellowPage : UIBasePage
{
    #region 生命周期相关方法
    /// <summary>
    /// Adds the page as a component on the UIManager object and sets it up as a top-level popup
    /// that disposes itself, animates in and out, and loads its prefab from the listed asset bundle
    /// entry.
    /// </summary>
    public static UIBasePage Creator( )
    {
        UIActivityLotterySFellowPage _page = UIManager.Instance.gameObject.AddComponent<UIActivityLotterySFellowPage>();
        _page.PageID = UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_S_FELLOW_REWARD;
        _page.IsLoadFromResource = false;
        _page.IsAutoDispose = true;
        _page.IsTop = true;
        _page.PageAnimInType = PageAnimType.PopUp;
        _page.PageAnimOutType = PageAnimType.PopDown;
        _page.StrAssetBundle = new string[] { "ui/pages:SFellowUIPage" };
        return _page;
    }

    public override void ConnectionLost( int type )
    {
        base.ConnectionLost( type );
        // Resets the lottery data's requesting flag so it does not stay set after the connection
        // is lost.
        this.mLotterData.BRequesting = false;
    }

    public override void InitOpenParam( )
    {
        base.InitOpenParam();
        this.mLotterData = GameMgr.Instance.LocalPlayerInfo.ActivityLottery;
        this.mNeedFavourable = this.mLotterData.GetCurrentFavourableMaxValue(this.mLotterData.TotalFavourableExp);
        this.mFellows = this.mLotterData.GetPlayerActorListByFavourable(this.mLotterData.TotalFavourableExp);
        // When the list is empty, mSelectFellowId keeps its value, 0 on a fresh page, and the View
        // and Get handlers do nothing while it is 0.
        if (this.mFellows != null && this.mFellows.Count > 0)
        {
            this.mSelectFellowId = this.mFellows[0].ID;
        }
    }

    public override void InitializePage( )
    {
        base.InitializePage();
        // The listener registered here is removed in Dispose.
        EventMgr.Instance.AddEventListener( GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, new CoreEvent.EventCallback( this.OnLotteryFavourableReward ) );
        mGoImgFrame = FindElementGo("SFellowUIPage/ImgFrame");
        mBtnClose = this.FindElement<Button>(mGoImgFrame, "BtnClose");
        AddButtonEventListener( mBtnClose, OnBtnCloseClick );
        mScroolRect = FindElement<LoopHorizontalScrollRect>(mGoImgFrame, "Global/GrpSFellow/BG/Mask");
        if (mScroolRect != null)
        {
            mScroolRect.CellCallback = OnUpdateCellCallback;
        }
        mBtnView = this.FindElement<Button>(mGoImgFrame, "BtnView");
        AddButtonEventListener( mBtnView, OnBtnViewClick );
        mBtnGet = this.FindElement<Button>(mGoImgFrame, "BtnGet");
        AddButtonEventListener( mBtnGet, OnBtnGetClick );
        Text tmpTitle = FindElement<Text>(mGoImgFrame, "Image/Title");
        if (this.mFellows.Count > 0)
        {
            FillText(tmpTitle, string.Format(KeywordsMgr.T("MSG_ACTIVITY_PUB_FAVOURABLE_TITLE"), this.mFellows[0].RoleMarkStr));
        }
        mAvailableImg = FindElementGo(mGoImgFrame, "Choose/Available");
        mUnAvailableImg = FindElementGo(mGoImgFrame, "Choose/NotAvailable");

        // Worked case: with TotalFavourableExp 80 and mNeedFavourable 100, this branch shows the
        // not-available panel, greys the Get button, and writes 100 plus the soul count for the
        // selected fellow into its labels. Otherwise the available panel and an active-coloured
        // button are shown.
        if (this.mLotterData.TotalFavourableExp < this.mNeedFavourable)
        {
            DisActiveGo(mAvailableImg);
            ActiveGo(mUnAvailableImg);

            UIUtility.SetButtonColor(mBtnGet.gameObject, false);
            DisActiveGo(FindElementGo(mUnAvailableImg, "NotAvailableImg"));
            GameObject tmpNotEnough = FindElementGo(mUnAvailableImg, "NotAvailableLbl");
            ActiveGo(tmpNotEnough);
            FillText(FindElement<Text>(tmpNotEnough, "LblFront"), string.Format(KeywordsMgr.T("MSG_ACTIVITY_PUB_FAVOURABLE_ENOUGH_FRONT"), this.mNeedFavourable));
            FillText(FindElement<Text>(tmpNotEnough, "LblBack"), string.Format(KeywordsMgr.T("MSG_ACTIVITY_PUB_FAVOURABLE_ENOUGH_BACK"), PlayerActorUtil.GetSoulToFellow(this.mSelectFellowId)));
            UIUtility.FillFellowMark(this.mSelectFellowId, FindElement<Image>(tmpNotEnough, "ImageMark"));
        }
        else
        {
            ActiveGo(mAvailableImg);
            DisActiveGo(mUnAvailableImg);
            UIUtility.SetButtonColor(mBtnGet.gameObject, true);
            DisActiveGo(FindElementGo(mAvailableImg, "AvailableImg"));
            GameObject tmpAvalable = FindElementGo(mAvailableImg, "AvailableLbl");
            ActiveGo(tmpAvalable);
            FillText(FindElement<Text>(tmpAvalable, "LblFront"), KeywordsMgr.T("MSG_ACTIVITY_PUB_FAVOURABLE_NOT_ENOUGH_FRONT"));
            FillText(FindElement<Text>(tmpAvalable, "LblBack"), KeywordsMgr.T("MSG_ACTIVITY_PUB_FAVOURABLE_NOT_ENOUGH_BACK"));
            UIUtility.FillFellowMark(this.mSelectFellowId, FindElement<Image>(tmpAvalable, "ImageMark"));
        }
    }

    public override void FillContent( )
    {
        base.FillContent();
        // Setting the scroll view's total count is what makes the scroll view call
        // OnUpdateCellCallback for the visible cells.
        FillFellowListInfo();
        Show();
    }

    public override void Show( )
    {
        base.Show();
    }

    public override void Dispose( )
    {
        // Returns early if the page is already disposed, so the teardown below runs once.
        if (this.IsDisposed)
        {
            return;
        }
        EventMgr.Instance.RemoveEventListener( GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, new CoreEvent.EventCallback( this.OnLotteryFavourableReward ) );

        this.mNeedFavourable = 0;
        this.mLotterData = null;
        this.mGoImgFrame = null;
        this.mBtnClose = null;
        this.mBtnView = null;
        this.mBtnGet = null;
        this.mSelectFellowId = 0;
        if (this.mFellows != null)
        {
            this.mFellows.Clear();
            this.mFellows = null;
        }
        if (this.mScroolRect != null)
        {
            // Destroys the scroll view's cells when the page is disposed.
            this.mScroolRect.DestroyCells();
        }
        base.Dispose();
    }

    #endregion
    #region 自定义方法

    /// <summary>
    /// 加载所有英雄
    /// </summary>
    private void FillFellowListInfo( )
    {
        if (mScroolRect == null)
        {
            return;
        }
        // Resets the scroll view before setting the count to the size of mFellows. Nothing happens
        // if the scroll view was not found.
        mScroolRect.Reset();
        mScroolRect.totalCount = mFellows.Count;
    }

    /// <summary>
    /// 更新每个Cell的信息
    /// </summary>
    /// <param name="go"></param>
    /// <param name="dataIndex"></param>
    private void OnUpdateCellCallback( GameObject go, int dataIndex )
    {
        // Cells can be asked for with any index, so indexes outside mFellows and missing objects
        // are ignored.
        if (go == null || dataIndex < 0 || dataIndex >= mFellows.Count)
        {
            return;
        }
        PlayerActor tmpActorInfo = mFellows[dataIndex];
        Text tmpName = FindElement<Text>(go, "GrpFellow/Name");
        tmpName.text = tmpActorInfo.Name;
        Image tmpPaint = FindElement<Image>(go, "GrpFellow/HeroPaint");
        FillImage(tmpPaint, "res/heropaint", "role-" + tmpActorInfo.ID);
        Image tmpSmallKind = FindElement<Image>(go, "GrpFellow/Kind");
        UIUtility.FillFellowMainType(tmpActorInfo.CharacterType, tmpSmallKind);

        Button tmpFellowBtn = go.GetComponent<Button>();
        if (tmpFellowBtn != null)
        {       
            // Cells are reused for other indexes, so old listeners are removed first. Otherwise
            // one click would also fire the handlers for fellows the cell showed before.
            RemoveAllButtonListeners( tmpFellowBtn );
            AddButtonEventListener( tmpFellowBtn, this.OnClickFellow, tmpActorInfo.ID );

            // A filled cell shows its highlight only when its fellow matches mSelectFellowId, so
            // recycled cells follow the current selection.
            Image tmpSelectImg = FindElement<Image>(go, "Select");
            if (tmpActorInfo.ID == mSelectFellowId)
            {
                // Goes through the click handler so the previous highlight is hidden and this
                // cell's Select image becomes the tracked one.
                OnClickFellow(tmpFellowBtn, tmpActorInfo.ID);
            }
            else if (tmpSelectImg != null)
            {
                tmpSelectImg.gameObject.SetActive(false);
                if (mCurSelectedImg == tmpSelectImg)
                {
                    // Drops the tracked image when its reused cell now shows another fellow, so a
                    // later click does not hide this cell's highlight.
                    mCurSelectedImg = null;
                }
            }
        }

        //英雄星级
        GameObject tmpStarGrp = FindElementGo(go, "GrpFellow/GrpStar");
        Transform starTrp = tmpStarGrp.transform;

        GameObject tmpStarTemplate = FindElementGo(tmpStarGrp, "Star");
        // Uses six star slots named Star0 to Star5. A missing slot is cloned from the Star
        // template under the same parent, so each slot is created once per cell. FillNewStar then
        // sets slot i from the fellow's star count, and the template is hidden afterwards.
        for (int i = 0; i < 6; i++)
        {
            GameObject goStart = FindElementGo(tmpStarGrp, "Star" + i);

            if (goStart == null)
            {
                goStart = GameObject.Instantiate(tmpStarTemplate);
                goStart.name = "Star" + i;
                goStart.transform.SetParent(starTrp);
                goStart.transform.localScale = tmpStarTemplate.transform.localScale;
            }
            UIUtility.FillNewStar(goStart, tmpActorInfo.Star, i);
        }
        DisActiveGo(tmpStarTemplate);

        go.SetActive(true);
    }

    private void OnBtnViewClick( )
    {
        // A value of 0 means no fellow is selected.
        if (this.mSelectFellowId == 0)
        {
            return;
        }
        UIMessage.Instance.ShowDetailInfoByID( this.mSelectFellowId, null, 1.0f );
    }

    private void OnBtnGetClick( )
    {
        if (this.mSelectFellowId == 0)
        {
            return;
        }
        // Checks the threshold again at click time and shows the required amount instead of
        // sending a request.
        if (this.mLotterData.TotalFavourableExp < this.mNeedFavourable)
        {
            UIManager.Instance.MessagePopUp( string.Format( KeywordsMgr.T( "MSG_ACTIVITY_PUB_FAVOURABLE_COUNT_GET_FELLOW" ), this.mNeedFavourable ) );
            return;
        }
        // Keeps the loading index so the reward handler can close the loading indicator. The
        // default -1 means there is none to close.
        this.mLoadingIndexLotteryData = UIManager.Instance.PopupAnimLoading();

        int tmpRewardID = this.mSelectFellowId;

        List<PlayerActor> tmpFellows = new List<PlayerActor>();
        // The ID sent is the fellow ID unless the score table row for the current maximum value
        // has a character-soul item as its first reward. In that case 10000 is added, so fellow
        // 305 is sent as 10305.
        int tmpMaxValue = this.mLotterData.GetCurrentFavourableMaxValue(this.mLotterData.TotalFavourableExp);
        ActivityLotteryScoreTable tmpReward = DataTableMgr.Instance.GetActivityLotteryScoreTable(this.mLotterData.ActivityGroupID);
        ActivityLotteryScoreTable.stActivityLotteryScoreParam tmpScore;
        if (tmpReward != null && tmpReward.data.TryGetValue(tmpMaxValue, out tmpScore))
        {
            if (tmpScore.RewardItemList.Length > 0)
            {
                ItemData tmpItemData = tmpScore.RewardItemList[0];
                if(tmpItemData.Type == (int)RES_TYPE.RES_TYPE_CHARACTER_SOUL)
                {
                    tmpRewardID = this.mSelectFellowId + 10000;
                }
            }
        }

        this.mLotterData.RequestLotteryFavourableReward(tmpRewardID,this.mNeedFavourable);
    }

    private void OnLotteryFavourableReward(CoreEvent evt)
    {
        if (this.mLoadingIndexLotteryData > 0)
        {
            UIManager.Instance.CleanAnimLoading( this.mLoadingIndexLotteryData );
        }
        // The event data holds the server's result code as a boxed int.
        int tmpRetValue = (int)evt.Data;
        if (tmpRetValue == ( int ) ERROR_CODE.ERR_SUCCEED)
        {
            // Turns the lottery data's reward list into ProtoItemInfo entries for the reward
            // process. A null list gives an empty array.
            List<VirtualItem> list = this.mLotterData.FavourableReward;
            int tmpCnt = list != null ? list.Count : 0;
            ProtoItemInfo[] tmpRewards = new ProtoItemInfo[tmpCnt];
            for (int i = 0; i < tmpCnt; i++)
            {
                tmpRewards[i] = new ProtoItemInfo(list[i].ID, list[i].Type, list[i].Count);
            }
            RewardProcess.ProcessReward( RewardFrom.Lottery, tmpRewards );
            this.OnBtnCloseClick();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(tmpRetValue);
        }
    }

    /// <summary>
    /// 点击英雄列表
    /// </summary>
    /// <param name="fellowId"></param>
    private void OnClickFellow(Button itemBtn, object fellowId)
    {
        // The fellow ID comes in boxed, as passed to AddButtonEventListener in
        // OnUpdateCellCallback.
        this.mSelectFellowId = (int)fellowId;

        if (mCurSelectedImg != null)
        {
            mCurSelectedImg.gameObject.SetActive(false);
        }
        Image mSelectImg = FindElement<Image>(itemBtn.gameObject, "Select");
        if (mSelectImg != null)
        {
            mSelectImg.gameObject.SetActive(true);
            mCurSelectedImg = mSelectImg;
        }
    }

    [NoToLua]
    private void OnBtnCloseClick( )
    {
        this.Close();
    }

    #endregion
    #region var 命名规则：控件类型 + 控件中文名（建议文档中的定义）
    private const int MaxFellowCount = 7;
    /// <summary>
    /// Favourable value needed to claim, taken in InitOpenParam from the current total.
    /// </summary>
    private int mNeedFavourable = 0;
    private ActivityLotteryData mLotterData;
    private List<PlayerActor> mFellows;

    private GameObject mGoImgFrame;
    private Button mBtnClose;
    private Button mBtnView;
    private Button mBtnGet;
    private GameObject mAvailableImg;
    private GameObject mUnAvailableImg;

    private LoopHorizontalScrollRect mScroolRect;
    private int mSelectFellowId;
    private Image mCurSelectedImg;
    /// <summary>
    /// Index from PopupAnimLoading. Only values above 0 are cleaned up in
    /// OnLotteryFavourableReward.
    /// </summary>
    private int mLoadingIndexLotteryData = -1;
    #endregion
}
