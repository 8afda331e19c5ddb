/*
 * Shows a paged leaderboard of lottery scores in a recycling vertical scroll list, with a header
 * row for the local player. The page reads from one of two data sources, the player's EquipLottery
 * or ActivityLottery, chosen from mOpenPageID and then mShownFrom. InitializePage requests the
 * first batch of mGetCount entries and waits for the rank-list event. OnGetSailingRankList takes
 * that source's RankInfoList, moves mStartIndex forward and calls Refresh, which redraws the
 * header and resizes the list. The cell callback fills each row and asks for the next batch as the
 * user nears the end, while Update closes the page as the chosen activity's end time approaches.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIMysteryPubScoreRankPage : UIBasePage
{
    private GameObject mRoot;                 // 当前page的根节点
    private LocalPlayerInfoData mLocalData;   // 当前玩家数据
    private ActivityLotteryData mLottery;     // 当前玩家抽卡活动数据
    /// <summary>
    /// Batch size for every rank request. Half of it also sets how early the next batch is
    /// requested.
    /// </summary>
    private int mGetCount = 100;              // 每次拉取的个数
    /// <summary>
    /// Offset for the next request. It starts at 0 and grows by mGetCount after each successful
    /// reply, so after two loads it is 200.
    /// </summary>
    private int mStartIndex;
    private System.Collections.Generic.List<LotteryRankItem> mRankList; // 排行列表
    private LoopVerticalScrollRect mScrollRect;// 滑动控制
    /// <summary>
    /// True while a load-more request is outstanding, which stops the cell callback from sending
    /// duplicates. It is cleared in OnGetSailingRankList whether the reply succeeds or fails.
    /// </summary>
    private bool mIsAdd;
    /// <summary>
    /// When this is non-null, it replaces the numeric rank in the header.
    /// </summary>
    private string mFuzzyRankStr;// 模糊排名
    /// <summary>
    /// Compared with UIPageDefine.UISailingScoreRank and UIArenaScoreRank to pick the data source.
    /// Any other value falls back to mShownFrom.
    /// </summary>
    private int mOpenPageID;                  // 打开页面 
    private int mShownFrom = 0;                  //1-活动关闭后打开页面，0-正常打开页面
    private float mUpdateSeconds;

    public UIMysteryPubScoreRankPage() { }

    /// <summary>
    /// 初始化page参数
    /// </summary>
    public static UIBasePage Creator()
    {
        // The page is added as a component on the shared UI root and set to draw on top and to
        // dispose automatically. Its prefab comes from the listed asset bundle entry, not from
        // Resources.
        UIMysteryPubScoreRankPage _uiPage = UIManager.Instance.UIRoot.AddComponent<UIMysteryPubScoreRankPage>();
        _uiPage.PageID = UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_SCORE_RANK;
        _uiPage.PageAnimInType = (int)UIPageManager.PageAnimDefine.UIAnimLeftIn2Normal;
        _uiPage.PageAnimOutType = (int)UIBasePage.ANIM_RIGHTOUT;
        _uiPage.IsLoadFromResource = false;
        _uiPage.IsTop = true;
        _uiPage.IsAutoDispose = true;
        _uiPage.StrAssetBundle = new string[] { "ui/pages:MysteryPubScoreRankUIPage" };
        return _uiPage;
    }

    /// <summary>
    /// 初始化界面打开前参数
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Each key is optional. A missing key leaves the field as it was: null rank text, and 0
        // for the two ints.
        if (OpenPara != null && OpenPara.HasField("rankStr"))
            mFuzzyRankStr = OpenPara.GetField("rankStr").str;

        if (OpenPara != null && OpenPara.HasField("openPageID"))
            mOpenPageID = (int)OpenPara.GetField("openPageID").i;

        if (OpenPara != null && OpenPara.HasField("shownFrom"))
            mShownFrom = (int)OpenPara.GetField("shownFrom").i;
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        // The listener is registered before the first request is sent, so the reply is not missed.
        // Dispose removes it.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_ACTIVITY_LOTTERY_GET_RANK_LIST, OnGetSailingRankList);

        mRoot = FindElementGo("MysteryPubScoreRankUIPage");
        mLocalData = GameMgr.Instance.LocalPlayerInfo;
        mLottery = mLocalData.ActivityLottery;

        mScrollRect = FindElement<LoopVerticalScrollRect>(mRoot, "ImgFrame/Mask");

        if (mScrollRect != null)
        {
            // Indices outside totalCount are ignored. totalCount is set in Refresh from the list's
            // count.
            mScrollRect.CellCallback = (go, idx) =>
            {
                // 滑动到最上面时，第一个点
                if (idx < 0
                    || idx >= (int)mScrollRect.totalCount)
                    return;

                RefreshGameobject(go, idx);
            };
        }

        Text label_title = FindElement<Text>(mRoot, "ImgFrame/ImgTitle/Title");
        FillText(label_title, KeywordsMgr.T("MSG_ACTIVITY_PUB_RANK_TITLE"));

        Button btn_info = FindElement<Button>(mRoot, "ImgFrame/Player/BtnInfo");
        AddButtonEventListener(btn_info, OnClickRewardRule);

        Button btn_close = FindElement<Button>(mRoot, "ImgFrame/BtnClose");
        AddButtonEventListener(btn_close, OnClickClose);

        Log.d("openpageID=" + mOpenPageID);
        // Source choice: UISailingScoreRank uses EquipLottery and UIArenaScoreRank uses mLottery.
        // Otherwise mShownFrom 1 uses mLottery and any other value uses EquipLottery.
        // RefreshGameobject and OnGetSailingRankList repeat this branching, so all three must stay
        // in step or requests and reads would hit different sources.
        if (mOpenPageID == (int)UIPageDefine.UISailingScoreRank)
        {
            Log.d("aaaaaaaaaaaaaaaaaaaaaaaaaaaa");
            // A return of 0 counts as a request sent. Only then is a loading animation shown, and
            // its id is kept so the reply handler can clear it.
            int ret = mLocalData.EquipLottery.RequestLotteryRank((int)mStartIndex, mGetCount, true);
            if (ret == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        else if (mOpenPageID == (int)UIPageDefine.UIArenaScoreRank)
        {
            int ret = mLottery.RequestLotteryRank((int)mStartIndex, mGetCount, true);
            if (ret == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        else if (mShownFrom == 1)
        {
            Log.d("活动关闭后打开神秘酒馆排行页面");
            int ret = mLottery.RequestLotteryRank((int)mStartIndex, mGetCount, true);
            if (ret == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            Log.d("活动关闭后打开装备酒馆排行页面");
            int ret = mLocalData.EquipLottery.RequestLotteryRank((int)mStartIndex, mGetCount, true);
            if (ret == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    public override void Dispose()
    {
        // Makes a second Dispose call do nothing, so the listener is not removed twice.
        if (IsDisposed)
            return;
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_ACTIVITY_LOTTERY_GET_RANK_LIST, OnGetSailingRankList);
        mRoot = null;
        mLocalData = null;
        mLottery = null;
        mRankList = null;
        mScrollRect = null;
        base.Dispose();
    }

    public override int Close(JSONObject parameter)
    {
        // 释放资源
        if (mScrollRect != null)
            mScrollRect.DestroyCells();
        return base.Close(parameter);
    }

    /// <summary>
    /// 填充内容
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    public void Refresh()
    {
        FillMySailingRank();
        // The header is drawn on every refresh, but the list is resized only once rank data has
        // arrived.
        if (mRankList == null || mScrollRect == null)
            return;

        mScrollRect.totalCount = mRankList == null ? 0 : (int)mRankList.Count;
        mScrollRect.RefreshCells();
    }

    private void FillMySailingRank()
    {
        GameObject goPlayer = FindElementGo(mRoot, "ImgFrame/Player");

        Text rank = this.FindElement<Text>(goPlayer, "MyRank");

        // Header rank priority: the fuzzy string first, then ActivityLottery's CurrentSelfRank
        // when mShownFrom is 1, otherwise EquipLottery's. Those two branches also set the matching
        // title. A rank of 0 or below shows the "not ranked" keyword instead of a number.
        if (mFuzzyRankStr != null)
        {
            FillText(rank, string.Format(KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_RANK") + mFuzzyRankStr));
        }
        else if (mShownFrom == 1)
        {
            Log.d("打开神秘酒馆排行页面");
            Text title = FindElement<Text>(mRoot, "ImgFrame/ImgTitle/Title");
            FillText(title, KeywordsMgr.T("MSG_ACTIVITY_PUB_RANK_TITLE"));
            if (GameMgr.Instance.LocalPlayerInfo.ActivityLottery.CurrentSelfRank > 0)
                FillText(rank, KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_RANK") + GameMgr.Instance.LocalPlayerInfo.ActivityLottery.CurrentSelfRank);
            else
                FillText(rank, KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_RANK") + KeywordsMgr.T("ADVENTURE_SHOW_SELF_NOT_RANK"));
        }
        else
        {
            Log.d("打开装备酒馆排行页面");
            Text title = FindElement<Text>(mRoot, "ImgFrame/ImgTitle/Title");
            FillText(title, KeywordsMgr.T("MSG_ACTIVITY_EQUIPPUB_RANK_TITLE"));
            if (GameMgr.Instance.LocalPlayerInfo.EquipLottery.CurrentSelfRank > 0)
                FillText(rank, KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_RANK") + GameMgr.Instance.LocalPlayerInfo.EquipLottery.CurrentSelfRank);
            else
                FillText(rank, KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_RANK") + KeywordsMgr.T("ADVENTURE_SHOW_SELF_NOT_RANK"));
        }

        Text name = FindElement<Text>(goPlayer, "Name");
        FillText(name, string.Format("{0}", mLocalData.NickName));

        Text score = FindElement<Text>(goPlayer, "Score");
        GameObject go_score = FindElementGo(goPlayer, "Score");
        // The score is shown only for the two page IDs and is hidden in both fallback cases.
        if (mOpenPageID == (int)UIPageDefine.UISailingScoreRank)
        {
            ActiveGo(go_score);
            FillText(score, string.Format(KeywordsMgr.T("MSG_SCORE"), mLocalData.EquipLottery.TotalScore));
        }
        else if (mOpenPageID == (int)UIPageDefine.UIArenaScoreRank)
        {
            ActiveGo(go_score);
            FillText(score, string.Format(KeywordsMgr.T("MSG_SCORE"), mLottery.TotalScore));
        }
        else if (mShownFrom == 1)
        {
            DisActiveGo(go_score);
        }
        else
        {
            DisActiveGo(go_score);
        }
        Image icon = FindElement<Image>(goPlayer, "VipIcon");
        // The VIP level maps to a sprite name through GetVIPString, so level 3 becomes "vip_3".
        FillImage(icon, "res/atlas_vip", GetVIPString(mLocalData.VIPLv));
    }

    private void RefreshGameobject(GameObject go, int idx)
    {

        // 滑动到最下面时，再拉取n个，
        if (mIsAdd == false
            && idx >= mStartIndex - (mGetCount / 2)
            && mRankList.Count == mStartIndex
            && mRankList.Count < 1000)
        {
            mIsAdd = true;

            if (mOpenPageID == (int)UIPageDefine.UISailingScoreRank)
            {
                Log.d("aaaaaaaaaaaaaaaaaaaaaaaaaaaa");
                int ret = mLocalData.EquipLottery.RequestLotteryRank((int)mStartIndex, mGetCount, true);
                if (ret == 0)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
            else if (mOpenPageID == (int)UIPageDefine.UIArenaScoreRank)
            {
                int ret = mLottery.RequestLotteryRank((int)mStartIndex, mGetCount, true);
                if (ret == 0)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
            else if (mShownFrom == 1)
            {
                Log.d("活动关闭后打开神秘酒馆排行页面");
                int ret = mLottery.RequestLotteryRank((int)mStartIndex, mGetCount, true);
                if (ret == 0)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
            else
            {
                Log.d("活动关闭后打开装备酒馆排行页面");
                int ret = mLocalData.EquipLottery.RequestLotteryRank((int)mStartIndex, mGetCount, true);
                if (ret == 0)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
        }

        // idx is the 0-based list position and also the rank position, so the shown rank is idx +
        // 1.
        LotteryRankItem data = mRankList[idx];
        go.name = "item" + idx;
        Image img = go.GetComponent<Image>();

        // Rows 0–2 get their own backgrounds, and every row from idx 3 shares the fourth.
        FillImage(img, "res/atlas_arenalist", GetSailingRankBGString(idx));

        img = FindElement<Image>(go, "Image/VipIcon");
        FillImage(img, "res/atlas_vip", GetVIPString(data.VipLevel));

        img = FindElement<Image>(go, "Image/Head");
        UIUtility.FillPlayerIcon(data.HeadID, img);

        Text name = FindElement<Text>(go, "Image/Name");
        // The keyword format fills {0} with the server area id from the row's Cid. The player name
        // is appended as {1}.
        FillText(name, string.Format(KeywordsMgr.T("MSG_GLOBAL_ARENA_PLAYER_SERVER_AREA") + "{1}", DataTableMgr.Instance.GetServerAreaIdByCid(data.Cid), data.Name));

        name = FindElement<Text>(go, "Image/Score");
        FillText(name, string.Format(KeywordsMgr.T("MSG_SCORE"), data.Score));

        GameObject go_icon = FindElementGo(go, "Image/Rank");
        GameObject go_text = FindElementGo(go, "Image/RankText");

        // Rows 0–9 show a rank image and hide the number text. From idx 10 on, the number is shown
        // instead, so idx 12 displays 13.
        if (GetSailingRankIconString(idx) != string.Empty)
        {
            img = go_icon.GetComponent<Image>();
            FillImage(img, "res/atlas_arenaatlas", GetSailingRankIconString(idx));
            ActiveGo(go_icon);
            DisActiveGo(go_text);
        }
        else
        {
            name = go_text.GetComponent<Text>();
            FillText(name, idx + 1);
            ActiveGo(go_text);
            DisActiveGo(go_icon);
        }
        ActiveGo(go);
    }

    private string GetSailingRankBGString(int i)
    {
        string str = string.Empty;
        // Negative indices give an empty name.
        if (i < 0) return str;
        switch (i)
        {
            case 0: str = "arena_rankbg_1"; break;
            case 1: str = "arena_rankbg_2"; break;
            case 2: str = "arena_rankbg_3"; break;
            default: str = "arena_rankbg_4"; break;
        }
        return str;
    }

    private string GetSailingRankIconString(int i)
    {
        string str = string.Empty;
        // Only the top ten have rank images. Anything outside 0–9 returns empty, which makes
        // RefreshGameobject use the text label.
        if (i < 0 || i > 9)
        {
            return str; //只显示前10的图片
        }
        switch (i)
        {
            case 0: str = "arena_num_1st"; break;
            case 1: str = "arena_num_2nd"; break;
            case 2: str = "arena_num_3rd"; break;
            // For idx 3–9 the name is built from the 1-based rank, for example idx 4 gives
            // "arena_num_5".
            default: str = "arena_num_" + (i + 1); break;
        }
        return str;
    }

    private string GetVIPString(int i)
    {
        string str = string.Empty;
        // A negative level gives an empty sprite name.
        if (i < 0) return str;
        str = "vip_" + i;
        return str;
    }

    private void OnClickRewardRule(UnityEngine.UI.Button btn)
    {
        // Opens the reward rule page with no parameters.
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SAILING_RANK_REWARD_RULE, null);
    }

    private void OnClickClose()
    {
        this.Close(null);
    }

    private void OnGetSailingRankList(CoreEvent evt)
    {
        // The loading animation is cleared and mIsAdd is reset before the error check. A failed
        // request therefore still lets a later cell refresh try again.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        mIsAdd = false;
        // The event carries an int result code, where 0 means success.
        int err = (int)evt.Data;

        if (err == 0)
        {
            if (mOpenPageID == (int)UIPageDefine.UISailingScoreRank)
            {
                mRankList = mLocalData.EquipLottery.RankInfoList;
            }
            else if (mOpenPageID == (int)UIPageDefine.UIArenaScoreRank)
            {
                mRankList = mLottery.RankInfoList;
            }
            else if (mShownFrom == 1)
            {
                mRankList = mLottery.RankInfoList;
            }
            else
            {
                mRankList = mLocalData.EquipLottery.RankInfoList;
            }
            // The offset advances by a full batch no matter how many entries arrived. This is why
            // a short batch ends paging through the count check in RefreshGameobject.
            mStartIndex += mGetCount;
            Refresh();
        }
        else
        {
            // Nonzero codes go to the shared server-error handler, and the list and offset stay
            // unchanged.
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }

    void Update()
    {
        // Only the two page IDs run a countdown. The fallback views never close themselves here.
        if (mOpenPageID == (int)UIPageDefine.UISailingScoreRank || mOpenPageID == (int)UIPageDefine.UIArenaScoreRank)
        {
            mUpdateSeconds += Time.deltaTime;
            // The end-time check first runs after at least one second of accumulated frame time.
            if (mUpdateSeconds >= 1f)
            {
                long differenceValue = 0;
                if (mOpenPageID == (int)UIPageDefine.UISailingScoreRank)
                {
                    DateTime endtime = mLocalData.EquipLottery.EndTime;
                    // Ticks are 100-nanosecond units, so the difference is the time remaining
                    // until the lottery ends, measured against the synced local clock.
                    differenceValue = endtime.Ticks - TimeSync.LocalDateTime.Ticks;
                }
                else if (mOpenPageID == (int)UIPageDefine.UIArenaScoreRank)
                {
                    DateTime endtime = mLottery.EndTime;
                    differenceValue = endtime.Ticks - TimeSync.LocalDateTime.Ticks;
                }

                if (differenceValue > 0)
                {
                    TimeSpan diffTime = new TimeSpan(differenceValue);
                    // The page closes when 5 seconds or less remain, or when the end time has
                    // already passed. Example: 3 seconds left is 30,000,000 ticks, TotalSeconds is
                    // 3, and the page closes.
                    if (diffTime.TotalSeconds <= 5)
                        Close(null); //倒计时过0，关闭界面
                }
                else
                {
                    Close(null); //倒计时过0，关闭界面
                }
            }
        }
    }
}
