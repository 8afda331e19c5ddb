/*
 * Shows the cross-server score leaderboard as two parts: a panel with the local player's rank,
 * name, level, scores and VIP icon, and a recycled vertical list with a top record at row 0
 * followed by ranked players. Loading runs as a chain. Opening the page requests the first page of
 * the list, and that reply triggers a request for the top record. The top-record reply reads the
 * rank table and calls Refresh. As cells scroll into view, RefreshGameobject may request the next
 * page, whose reply refreshes the list again; mIsAdd, mStartIndex and mAnimActionId are shared
 * between these requests and their event handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UICrossServiceResourceScoreRankPage : UIBasePage 
{
    private GameObject mRoot;

    //跨服搬运
    private LocalPlayerInfoData mLocalData;
    /// <summary>
    /// Manager that sends the rank requests and holds their replies; the handlers read
    /// RankInfoList, SailingTopRankInfo, CurrentSelfRank and the scores from it.
    /// </summary>
    private CrossServiceResourceData mResourceMgr;

    /// <summary>
    /// Offset of the next page to request; it advances by mGetCount only when a page reply
    /// succeeds, so after the first reply it is 100.
    /// </summary>
    private int mStartIndex = 0;
    private int mGetCount = 100;

    /// <summary>
    /// Set from the top-record reply; while it is null, a successful list reply is taken as the
    /// initial load.
    /// </summary>
    private ResourceEnemyItem mTopScoreRankInfo = null;
    /// <summary>
    /// Taken from the manager's RankInfoList on each successful list reply; since Refresh puts the
    /// top record at row 0, from row 1 on the row index equals the shown rank.
    /// </summary>
    private List<ResourceEnemyItem> mSailingRankList = null;

    private LoopVerticalScrollRect mScrollRect = null;

    /// <summary>
    /// Set while a next-page request started from a cell is outstanding, so further scrolling sends
    /// no duplicates; cleared when any list reply arrives, success or error.
    /// </summary>
    private bool mIsAdd = false;

    /// <summary>
    /// Largest rank covered by the reward table, computed in GetRankInfo; a self rank above it is
    /// shown as beyond the table.
    /// </summary>
    private int mRankMax = 0;

    /// <summary>
    /// Rank text for the local player: the single rank or the start-end span of the table row
    /// containing it; stays empty if no row matches.
    /// </summary>
    private string mFuzzyRank = "";

    public UICrossServiceResourceScoreRankPage()
    {

    }

    /// <summary>
    /// Adds the page component to the UI root and sets how the UI manager opens it: popup animation
    /// in, none out, loaded from the named asset bundle, kept on top and disposed automatically.
    /// </summary>
    public static UIBasePage Creator()
    {
        UICrossServiceResourceScoreRankPage page = UIManager.Instance.UIRoot.AddComponent<UICrossServiceResourceScoreRankPage>();
        page.PageID = UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK;
        page.PageAnimInType = (int)EUIPageAnimInType.PopupOut;
        page.PageAnimOutType = 0;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/resource:CrossServiceResourceScoreRankUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Registered here and removed in Dispose; these two handlers drive the whole loading
        // chain.
        EventMgr.Instance.AddEventListener((int)EUIEventID.GetSailingRankList, OnGetSailingRankList);
        EventMgr.Instance.AddEventListener((int)EUIEventID.GetSailingTopRank, OnGetSailingTopRank);

        mRoot = FindElementGo("CrossServiceResourceScoreRankUIPage");
        mLocalData = GameMgr.Instance.LocalPlayerInfo;
        mResourceMgr = mLocalData.CrossServiceResourceMgr;

        mScrollRect = FindElement<LoopVerticalScrollRect>(mRoot, "ImgFrame/Mask");
        if (mScrollRect != null)
        {
            // The scroll view reuses cell objects and calls this for each index it shows; indexes
            // outside totalCount are ignored.
            mScrollRect.CellCallback = delegate (GameObject go, int idx)
            {
                if (idx < 0 || idx >= mScrollRect.totalCount)
                {
                    return;
                }
                RefreshGameobject(go, idx);
            };
        }

        Button btnInfo = FindElement<Button>(mRoot, "ImgFrame/Player/BtnInfo");
        AddButtonEventListener(btnInfo, OnClickRewardRule);

        Button btnClose = FindElement<Button>(mRoot, "ImgFrame/BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);

        // Starts the chain with the first page at offset 0. The loading popup is shown only if the
        // request was sent, and its id is kept so the reply handler can clear it.
        int ret = mResourceMgr.RequestGetSailingRankList(mStartIndex, mGetCount, true);
        if (ret == (int)ETcpErrno.ETCPERR_SUCCESS)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    public override void Dispose()
    {
        // Returning early on a second call keeps the listeners from being removed twice.
        if (IsDisposed)
            return;

        EventMgr.Instance.RemoveEventListener((int)EUIEventID.GetSailingRankList, OnGetSailingRankList);
        EventMgr.Instance.RemoveEventListener((int)EUIEventID.GetSailingTopRank, OnGetSailingTopRank);

        mRoot = null;
        mLocalData = null;
        mResourceMgr = null;

        mTopScoreRankInfo = null;
        mSailingRankList = null;
        mScrollRect = null;

        base.Dispose();
    }

    public override int Close(JSONObject parameter)
    {
        if (mScrollRect != null)
        {
            // Destroys the pooled cells before the base close runs.
            mScrollRect.DestroyCells();
        }

        return base.Close(parameter);
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();
    }


    /// <summary>
    /// Walks the reward table once to find the row containing CurrentSelfRank and the largest rank
    /// covered. For rows [1], [2], [3,10], [11,50] and rank 7, mFuzzyRank becomes "3-10" and
    /// mRankMax becomes 50. A missing table gives an empty list, leaving both fields unchanged.
    /// </summary>
    private void GetRankInfo()
    {
        //获取排名范围奖励对应关系
        FreightRankInfoTable mInfoTable = DataTableMgr.Instance.GetFreightRankInfoTable((int)EStringTableType.EST_FreightScoreList);
        List<FreightRankInfoTable.stFreightRankInfoParam> rankInfoList = null;
        if (mInfoTable != null)
        {
            rankInfoList = mInfoTable.data;
        }
        else
        {
            rankInfoList = new List<FreightRankInfoTable.stFreightRankInfoParam>();
        }
        for (int i = 0; i < rankInfoList.Count; i++)
        {
            FreightRankInfoTable.stFreightRankInfoParam item = rankInfoList[i];
            List<int> RankRange = item.RankRange;

            // A one-value row matches only that exact rank; a two-value row matches when start <=
            // rank <= end.
            if (item.RankRange.Count == 1 && mResourceMgr.CurrentSelfRank == item.RankRange[0])
            {
                mFuzzyRank = item.RankRange[0].ToString();
            }

            else if (item.RankRange.Count > 1 &&
                    (item.RankRange[0] <= mResourceMgr.CurrentSelfRank) &&
                    (item.RankRange[1] >= mResourceMgr.CurrentSelfRank) )
            {
                // A two-value row with equal ends is shown as one rank, e.g. [5,5] gives "5".
                if(item.RankRange[0] == item.RankRange[1])
                {
                    mFuzzyRank = item.RankRange[0].ToString();
                }
                
                else
                {
                    mFuzzyRank = item.RankRange[0] + "-" + item.RankRange[1];
                }
                
            }

            // A one-value row sets mRankMax to its value outright; a two-value row raises it only
            // when its end is larger.
            if (RankRange.Count == 1)
            {
                mRankMax = RankRange[0];
            }
            else if (RankRange.Count > 1 && mRankMax < RankRange[1])
            {
                mRankMax = RankRange[1];
            }
        }
    }

    /// <summary>
    /// Fills the player panel first, so it updates even when the list or top record is not yet
    /// available, then resizes the list and redraws the visible cells.
    /// </summary>
    public void Refresh()
    {
        FillMySailingRank();
        if(mSailingRankList == null || mScrollRect == null || null == mTopScoreRankInfo)
        {
            return;
        }
        // The top record is inserted only while the list has at most one page, and only if it is
        // not already at row 0, since the list is the manager's own RankInfoList and is refreshed
        // again on later page replies.
        if(mSailingRankList.Count <= mGetCount &&
           (mSailingRankList.Count == 0 || !ReferenceEquals(mSailingRankList[0], mTopScoreRankInfo)))
        {
            mSailingRankList.Insert(0, mTopScoreRankInfo);
        }
        // totalCount includes the top record, so it is the number of listed players plus one.
        mScrollRect.totalCount = mSailingRankList == null ? 0 : mSailingRankList.Count;
        mScrollRect.RefreshCells();
    }

    /// <summary>
    /// Chooses one of three rank texts: beyond the table when the rank exceeds mRankMax, the fuzzy
    /// span when positive, not ranked when zero or less. With mRankMax 50, rank 60 shows the beyond
    /// text with 50 and rank 7 shows "3-10".
    /// </summary>
    private void FillMySailingRank()
    {
        GameObject goPlayer = FindElementGo(mRoot, "ImgFrame/Player");
        Text text = FindElement<Text>(goPlayer, "MyRank");

        if(mResourceMgr.CurrentSelfRank > mRankMax)
        {
            FillText(text, KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_RANK") + string.Format(KeywordsMgr.T("MSG_RANK_AFTER_MAX"), mRankMax));
        }
        else if(mResourceMgr.CurrentSelfRank > 0)
        {
            FillText(text, string.Format(KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_RANK") + "{0}", mFuzzyRank));
        }
        else
        {
            FillText(text, string.Format(KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_RANK") + KeywordsMgr.T("ADVENTURE_SHOW_SELF_NOT_RANK")));
        }
        text = FindElement<Text>(goPlayer, "Name");
        FillText(text, string.Format("{0}", mLocalData.NickName));
        text = FindElement<Text>(goPlayer, "Level");
        FillText(text, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_PLAYER_LEVEL"), mLocalData.Level));
        text = FindElement<Text>(goPlayer, "HistoryScore");
        FillText(text, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_HIGHEST_SCORE"), mResourceMgr.HighestScore));
        text = FindElement<Text>(goPlayer, "Score");
        FillText(text, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_CURRENT_SCORE"), mResourceMgr.CurrentScore));

        Image imgVip = FindElement<Image>(goPlayer, "VipIcon");
        FillImage(imgVip, "res/atlas_vip", GetVIPString(mLocalData.VIPLv));
    }

    private void RefreshGameobject(GameObject go, int idx)
    {
        // Requests the next page once the shown index is within half a page of mStartIndex, while
        // the list holds at most mStartIndex + 1 rows and fewer than 1000. After the first reply
        // mStartIndex is 100, so showing row 50 or later with 101 rows requests rows from offset
        // 100.
        if (!mIsAdd && idx >= mStartIndex - mGetCount / 2 && mSailingRankList.Count <= mStartIndex + 1 && mSailingRankList.Count < 1000)
        {
            mIsAdd = true;
            int ret = mResourceMgr.RequestGetSailingRankList(mStartIndex, mGetCount, false);
            if (ret == (int)ETcpErrno.ETCPERR_SUCCESS)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }

        // idx was already checked against totalCount by the cell callback.
        ResourceEnemyItem item = mSailingRankList[idx];

        go.name = "item" + idx;

        Image image = go.GetComponent<Image>();

        FillImage(image, "res/atlas_arenalist", GetSailingRankBGString(idx));

        image = FindElement<Image>(go, "Image/VipIcon");
        FillImage(image, "res/atlas_vip", GetVIPString(item.VipLevel));

        image = FindElement<Image>(go, "Image/Head");
        UIUtility.FillPlayerIcon(item.HeadID, image);

        Text text = FindElement<Text>(go, "Image/Name");
        // Rows with no name or a zero Cid show the not-ranked text; otherwise the server area id
        // from the Cid fills {0} of the keyword and the name is appended as {1}.
        if (!string.IsNullOrEmpty(item.Name) && item.Cid != 0)
        {
            string srvid = DataTableMgr.Instance.GetServerAreaIdByCid(item.Cid);
            FillText(text, string.Format(KeywordsMgr.T("MSG_GLOBAL_ARENA_PLAYER_SERVER_AREA") + "{1}", srvid, item.Name));
        }
        else
        {
            FillText(text, KeywordsMgr.T("ADVENTURE_SHOW_SELF_NOT_RANK"));
        }

        text = FindElement<Text>(go, "Image/Level");
        FillText(text, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_PLAYER_LEVEL"), item.Level));

        text = FindElement<Text>(go, "Image/Score");
        // Row 0 is the top record, so it shows the highest-score label while other rows show the
        // current score.
        if(idx == 0)
        {
            FillText(text, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_HIGHEST_SCORE"), item.Score));
        }
        else
        {
            FillText(text, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_CURRENT_SCORE"), item.Score));
        }


        GameObject goRankIcon = FindElementGo(go, "Image/Rank");
        GameObject goRankText = FindElementGo(go, "Image/RankText");
        GameObject goRankImg = FindElementGo(go, "Image/TopRank");

        // Rows 0 to 10 get an icon sprite, row 0 from the shipments atlas into TopRank and rows 1
        // to 10 into Rank; from row 11 on, the index itself is written as the rank text. Only one
        // of the three rank objects stays active.
        if (GetSailingRankIconString(idx) != string.Empty)
        {
            if(idx == 0)
            {
                image = goRankImg.GetComponent<Image>();
                FillImage(image, "res/atlas_shipments", GetSailingRankIconString(idx));
                ActiveGo(goRankImg);
                DisActiveGo(goRankIcon);
                DisActiveGo(goRankText);
            }
            else
            {
                image = goRankIcon.GetComponent<Image>();
                FillImage(image, "res/atlas_arenaatlas", GetSailingRankIconString(idx));
                ActiveGo(goRankIcon);
                DisActiveGo(goRankImg);
                DisActiveGo(goRankText);
            }

        }
        else
        {
            text = goRankText.GetComponent<Text>();
            FillText(text, idx);
            ActiveGo(goRankText);
            DisActiveGo(goRankIcon);
            DisActiveGo(goRankImg);
        }
        ActiveGo(go);
    }

    /// <summary>
    /// Rows 0, 1 and 2 each get their own background; every later row shares the fourth.
    /// </summary>
    private string GetSailingRankBGString(int i)
    {
        string str = string.Empty;
        if (i < 0)
        {
            return str;
        }
        switch (i)
        {
            case 0:
                str = "arena_rankbg_1";
                break;
            case 1:
                str = "arena_rankbg_2";
                break;
            case 2:
                str = "arena_rankbg_3";
                break;
            default:
                str = "arena_rankbg_4";
                break;
        }
        return str;
    }

    private string GetSailingRankIconString(int i)
    {
        string str = string.Empty;
        // Returns empty for indexes below 0 or above 10, which RefreshGameobject treats as
        // plain-text rank; rows 4 to 10 build the sprite name from the index.
        if (i < 0 || i > 10)
        {
            return str;
        }
        switch (i)
        {
            case 0:
                str = "shipments_icon_sydk";
                break;
            case 1:
                str = "arena_num_1st";
                break;
            case 2:
                str = "arena_num_2nd";
                break;
            case 3:
                str = "arena_num_3rd";
                break;
            default:
                str = "arena_num_" + i;
                break;
        }
        return str;
    }

    /// <summary>
    /// Builds the sprite name from the VIP level; a negative level gives an empty name.
    /// </summary>
    private string GetVIPString(int i)
    {
        string str = string.Empty;
        if (i < 0)
        {
            return str;
        }
        str = "vip_" + i;
        return str;
    }

    private void OnClickRewardRule(Button btn)
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK_REWARD, null);
    }

    private void OnClickClose()
    {
        Close(null);
    }

    /// <summary>
    /// Handles the top-record reply: on success it stores the record, reads the rank table and
    /// refreshes; on error it shows the server message and the list is never filled.
    /// </summary>
    private void OnGetSailingTopRank(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        int code = (int)evt.Data;
        if (code == 0)//检测是否请求成功
        {
            mTopScoreRankInfo = mResourceMgr.SailingTopRankInfo;
            GetRankInfo();
            Refresh();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(code);
        }
    }

    /// <summary>
    /// Handles every list reply, the first page and later ones alike.
    /// </summary>
    private void OnGetSailingRankList(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        // Cleared before the result is checked, so a failed page can be requested again by
        // scrolling.
        mIsAdd = false;
        int code = (int)evt.Data;
        if (code == 0)//检测是否请求成功
        {
            mSailingRankList = mResourceMgr.RankInfoList;
            // Advances only on success, so a failed page is requested again from the same offset.
            mStartIndex += mGetCount;
            // Until the top record has arrived, the reply is treated as the initial load, so the
            // top record is fetched next. Otherwise a later page arrived, and the view just refreshes.
            if (mTopScoreRankInfo == null)
            {
                int ret = mResourceMgr.RequestGetTopScoreRankInfo();
                if (ret == (int)ETcpErrno.ETCPERR_SUCCESS)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
            else
            {
                Refresh();
            }

        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(code);
        }
    }
}
