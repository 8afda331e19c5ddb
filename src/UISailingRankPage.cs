/*
 * Shows the sailing expedition leaderboard with the local player's own rank row. InitializePage
 * sends a rank-list request, and the list reply then starts a second request for the top-score
 * entry, so the two replies always arrive in that order. The second reply calls Refresh, which
 * puts the top-score entry in front of the list and hands the rows to a looping scroll rect. The
 * scroll rect calls RefreshGameobject for each visible row, and the position of a row decides its
 * background, rank badge and score label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISailingRankPage : UIBasePage
{
    /// <summary>
    /// Sprite atlases for VIP badges, row backgrounds, rank number icons and the top-score icon.
    /// </summary>
    public const string SailingRankVipAtlas = "res/atlas_vip";
    public const string SailingRankBgAtlas = "res/atlas_arenalist";
    public const string SailingRankIconAtlas = "res/atlas_arenaatlas";
    public const string CommonAtlas = "res/atlas_common";

    private LocalPlayerInfoData _localPlayerData;
    private TheWorldOfAdventureData _adventureData;
    private GameObject _imgFrame;
    private LoopVerticalScrollRect scrollRect;

    #region 数据操作
    private bool _isSending;
    /// <summary>
    /// The handle of the loading popup that is open; -1 means there is none to clear.
    /// </summary>
    private int _isRequest = -1;
    private int _start;
    /// <summary>
    /// Page size for rank-list requests; it also decides whether _start moves forward.
    /// </summary>
    private int _delta = 100;
    /// <summary>
    /// Tells Refresh whether row 0 already holds the top-score entry of the current list.
    /// </summary>
    private bool _isTopScoreAdded;

    private List<AdventurePlayerRankInfo> _sailingRankList;
    private AdventurePlayerRankInfo _topScoreRankInfo;
    #endregion

    public UISailingRankPage() { }

    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UISailingRankPage>();
        page.PageID = UIPageIDs.PAGE_ID_SAILING_RANK;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[] { "ui/Expedition:SailingRankUIPage" };
        return page;
    }
    #region Unity回调
    /// <summary>
    /// Resets all request and paging state, so a reopened page starts from rank 0 with no loading
    /// handle.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        _localPlayerData = GameMgr.Instance.LocalPlayerInfo;
        _adventureData = _localPlayerData.TheWorldOfAdventureData;
        _isRequest = -1;
        _isSending = false;
        _isTopScoreAdded = false;
        _start = 0;
        _delta = 100;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        RegisterEvent();
        // A return value of 0 means the request was sent, and only then is a loading popup shown
        // and its handle kept.
        int ret = _adventureData.RequestGetSailingRankList( _start, _delta );

        if (ret == 0)
        {
            _isRequest = UIManager.Instance.PopupAnimLoading();
        }

        _imgFrame = FindElementGo("SailingRankUIPage/ImgFrame");

        Button _btnClose = FindElement<Button>(_imgFrame, "BtnClose");
        AddButtonEventListener(_btnClose, OnClickClose);

        _btnClose = FindElement<Button>(_imgFrame, "Player/BtnInfo");
        AddButtonEventListener(_btnClose, OnClickRewardRule);

        // 获取列表
        scrollRect = FindElement<LoopVerticalScrollRect>(_imgFrame, "Mask");

        if (scrollRect != null)
        {
            // The scroll rect may ask for indices outside the data, so those calls are ignored
            // before the row is filled.
            scrollRect.CellCallback = (go, idx) =>
            {
                if (idx < 0 || idx >= scrollRect.totalCount)
                {
                    return;
                }

                RefreshGameobject(go, idx);
            };
        }
    }
    #endregion

    #region 事件绑定
    private void RegisterEvent()
    {
        // Both listeners are removed in UnregisterEvent, which Dispose calls.
        EventMgr.Instance.AddEventListener((int)CoreEvent.NetType.ReqSailingRankList, OnGetSailingRankList);
        EventMgr.Instance.AddEventListener((int)CoreEvent.NetType.ReqSailingTopData, OnGetSailingMyRank);
    }

    private void UnregisterEvent()
    {
        EventMgr.Instance.RemoveEventListener((int)CoreEvent.NetType.ReqSailingRankList, OnGetSailingRankList);
        EventMgr.Instance.RemoveEventListener((int)CoreEvent.NetType.ReqSailingTopData, OnGetSailingMyRank);
    }

    /// <summary>
    /// Second step of the fetch: clears the loading popup, stores the top-score entry and redraws;
    /// on an error code the server error message is shown and the list is left as it was.
    /// </summary>
    private void OnGetSailingMyRank(CoreEvent evt)
    {
        if (_isRequest > 0)
        {
            UIManager.Instance.CleanAnimLoading(_isRequest);
        }
        
        int nRet = (int)evt.Data;
        if (nRet == 0)
        {
            _isRequest = -1;
            _topScoreRankInfo = _adventureData.SailingTopRankInfo;

            Refresh();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(nRet);
        }
    }

    /// <summary>
    /// First step of the fetch: keeps a reference to the fetched list, marks the top-score row as
    /// not yet inserted, then requests the top-score entry.
    /// </summary>
    private void OnGetSailingRankList(CoreEvent evt)
    {
        if (_isRequest > 0)
        {
            UIManager.Instance.CleanAnimLoading(_isRequest);
        }
        
        int nRet = (int)evt.Data;
        if (nRet == 0)
        {
            _sailingRankList = _adventureData.AdventureRankInfoList;
            _isTopScoreAdded = false;
            // _start moves forward only when a full page came back, e.g. 100 rows take it from 0
            // to 100, while 37 rows leave it unchanged.
            if (_delta == _adventureData.AdventureRankInfoList.Count)
            {
                _start += _delta;
            }

            // A loading popup is shown again for the second request, and its handle replaces the
            // one just cleared.
            int ret = _adventureData.RequestGetTopScoreRankInfo();
            if (ret == 0)
            {
                _isRequest = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(nRet);
        }
    }
    #endregion

    #region 界面效果

    /// <summary>
    /// The player's own row is filled on every call, but the list is drawn only once the list, the
    /// scroll rect and the top-score entry all exist.
    /// </summary>
    public void Refresh()
    {
        FillMySailingRank();

        if (_sailingRankList == null || scrollRect == null || _topScoreRankInfo == null)
        {
            return;
        }

        // Row 0 becomes the top-score entry, which moves each ranked player down by one. A row's
        // index is then its rank, e.g. idx 1 is 1st place. The list is shared with _adventureData,
        // so the entry is inserted once per fetched list and replaced on later refreshes.
        if (_isTopScoreAdded)
        {
            _sailingRankList[0] = _topScoreRankInfo;
        }
        else
        {
            _sailingRankList.Insert(0, _topScoreRankInfo);
            _isTopScoreAdded = true;
        }

        // totalCount includes the inserted top-score row, e.g. 100 fetched players give 101 cells.
        scrollRect.totalCount = _sailingRankList == null ? 0 : _sailingRankList.Count;
        scrollRect.RefreshCells();
    }

    public override void FillContent()
    {
        base.FillContent();

        // This can run before either reply has arrived; Refresh then fills only the player's own
        // row.
        Refresh();

        Show();
    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// Fills one leaderboard row from the list entry at idx; because row 0 is the top-score entry,
    /// idx is also the rank shown.
    /// </summary>
    void RefreshGameobject(GameObject go, int idx)
    {
        AdventurePlayerRankInfo current = _sailingRankList[idx];

        go.name = "item" + idx;

        Image imgBg = go.GetComponent<Image>();
        UIBasePage.FillImage(imgBg, SailingRankBgAtlas, GetSailingRankBGString(idx));

        imgBg = FindElement<Image>(go, "Image/VipIcon");
        UIBasePage.FillImage(imgBg, SailingRankVipAtlas, GetVIPString(current.VipLevel));

        imgBg = FindElement<Image>(go, "Image/Head");
        UIUtility.FillPlayerIcon(current.HeadIcon, imgBg);

        Text lblName = FindElement<Text>(go, "Image/Name");
        // Entries with a nickname and a non-zero UserId show the server area format followed by
        // the nickname; all others show the not-ranked text.
        if (!string.IsNullOrEmpty(current.NickName) && current.UserId != 0)
        {
            UIBasePage.FillText(lblName, string.Format(KeywordsMgr.T(TextConst.MSG_GLOBAL_ARENA_PLAYER_SERVER_AREA) + "{1}", DataTableMgr.Instance.GetServerAreaIdByCid(current.UserId), current.NickName));
        }
        else
        {
            UIBasePage.FillText(lblName, KeywordsMgr.T(errorCode.ADVENTURE_SHOW_SELF_NOT_RANK));
        }

        Text lblLevel = FindElement<Text>(go, "Image/Level");
        UIBasePage.FillText(lblLevel, string.Format(KeywordsMgr.T(TextConst.MSG_CROSS_SERVICE_RESOURCE_PLAYER_LEVEL), current.Level));

        Text lblScore = FindElement<Text>(go, "Image/Score");
        // Row 0 uses the highest-score label and every other row uses the daily-score label.
        if (idx == 0)
        {
            UIBasePage.FillText(lblScore, string.Format(KeywordsMgr.T(errorCode.EXPEDITION_HIGHEST_SCORE), current.Score));
        }
        else
        {
            UIBasePage.FillText(lblScore, string.Format(KeywordsMgr.T(errorCode.EXPEDITION_DAILY_SCORE), current.Score));
        }


        GameObject goImgRank = FindElementGo(go, "Image/Rank");
        GameObject goLblRank = FindElementGo(go, "Image/RankText");
        GameObject goImgTopRank = FindElementGo(go, "Image/TopRank");

        // Indices 0 to 10 get an image: row 0 gets the top-score icon from the common atlas, and
        // ranks 1 to 10 get number icons from the rank atlas; exactly one of the three rank
        // elements is left active.
        if (GetSailingRankIconString(idx) != string.Empty)
        {
            if (idx == 0)
            {
                imgBg = goImgTopRank.GetComponent<Image>();
                UIBasePage.FillImage(imgBg, CommonAtlas, GetSailingRankIconString(idx));

                UIBasePage.ActiveGo(goImgTopRank);
                UIBasePage.DisActiveGo(goImgRank);
                UIBasePage.DisActiveGo(goLblRank);
            }
            else
            {
                imgBg = goImgRank.GetComponent<Image>();
                UIBasePage.FillImage(imgBg, SailingRankIconAtlas, GetSailingRankIconString(idx));

                UIBasePage.ActiveGo(goImgRank);
                UIBasePage.DisActiveGo(goLblRank);
                UIBasePage.DisActiveGo(goImgTopRank);
            }
        }
        else
        {
            // From index 11 the rank is shown as text, e.g. idx 11 shows "11".
            Text lblRank = goLblRank.GetComponent<Text>();
            UIBasePage.FillText(lblRank, idx);
            UIBasePage.ActiveGo(goLblRank);
            UIBasePage.DisActiveGo(goImgRank);
            UIBasePage.DisActiveGo(goImgTopRank);
        }

        UIBasePage.ActiveGo(go);
    }

    private void FillMySailingRank()
    {
        GameObject goPlayer = FindElementGo(_imgFrame, "Player");

        Text lblMyRank = FindElement<Text>(goPlayer, "MyRank");
        // Ranks above 100 show the after-max text with 100, ranks from 1 to 100 show the bracket
        // from GetFuzzyRank, and 0 or less shows not ranked.
        if (_adventureData.CurrentSelfRank > 100)
        {
            UIBasePage.FillText(lblMyRank, KeywordsMgr.T(TextConst.MSG_GLOBAL_ARENA_MY_RANK) + string.Format( KeywordsMgr.T(TextConst.MSG_RANK_AFTER_MAX), 100));
        }
        else if (_adventureData.CurrentSelfRank > 0)
        {
            UIBasePage.FillText(lblMyRank, string.Format(KeywordsMgr.T(TextConst.MSG_GLOBAL_ARENA_MY_RANK) + "{0}", GetFuzzyRank(_adventureData.CurrentSelfRank)));
        }
        else
        {
            UIBasePage.FillText(lblMyRank, string.Format(KeywordsMgr.T(TextConst.MSG_GLOBAL_ARENA_MY_RANK) + KeywordsMgr.T(errorCode.ADVENTURE_SHOW_SELF_NOT_RANK)));
        }


        Text lblPlayerName = FindElement<Text>(goPlayer, "Name");
        UIBasePage.FillText(lblPlayerName, string.Format("{0}", _localPlayerData.NickName));

        Text lblPlayerLevel = FindElement<Text>(goPlayer, "Level");
        UIBasePage.FillText(lblPlayerLevel, string.Format(KeywordsMgr.T(TextConst.MSG_CROSS_SERVICE_RESOURCE_PLAYER_LEVEL), _localPlayerData.Level));

        Text lblPlayerScore = FindElement<Text>(goPlayer, "Score");
        UIBasePage.FillText(lblPlayerScore, string.Format(KeywordsMgr.T(errorCode.EXPEDITION_DAILY_SCORE), _adventureData.CurrentScore));

        Image imgBg = FindElement<Image>(goPlayer, "VipIcon");
        UIBasePage.FillImage(imgBg, SailingRankVipAtlas, GetVIPString(_localPlayerData.VIPLv));
    }

    /// <summary>
    /// Turns a rank from 1 to 100 into the label of the reward bracket that holds it, using the
    /// rank reward table; any other rank, or a rank no row matches, gives an empty string.
    /// </summary>
    private string GetFuzzyRank(int rank)
    {
        string ret = string.Empty;
        if (rank > 0 && rank <= 100)
        {
            List<YuanzhengRankInfoTable.YuanzhengRankInfoStruct> rankList = DataTableMgr.Instance.GetAllYuanzhengRankRewardList();
            for (int i = 0; i < rankList.Count; i++)
            {
                var rankInfo = rankList[i];
                // Only rows whose first bound is from 1 to 99 are checked, and when several rows
                // match, the last one wins.
                if (rankInfo.RankRange[0] > 0 && rankInfo.RankRange[0] < 100)
                {
                    if (rankInfo.RankRange.Count == 1)
                    {
                        if (rank == rankList[i].RankRange[0])
                        {
                            ret = rankList[i].RankRange[0].ToString();
                        }
                    }
                    else if (rankInfo.RankRange.Count == 2)
                    {
                        if (rankInfo.RankRange[0] <= rank && rankInfo.RankRange[1] >= rank)
                        {
                            // A two-value row with equal bounds reads as one number, e.g. [5,5]
                            // gives "5", while [4,10] gives "4-10" for rank 7.
                            if (rankInfo.RankRange[0] == rankList[i].RankRange[1])
                            {
                                ret = rankInfo.RankRange[0].ToString();
                            }
                            else
                            {
                                ret = rankInfo.RankRange[0] + "-" + rankList[i].RankRange[1];
                            }
                        }
                    }
                }
            }
        }
        else
        {
            ret = string.Empty;
        }
        return ret;
    }

    /// <summary>
    /// Indices 0, 1 and 2 get their own backgrounds, and every index from 3 up shares
    /// "arena_rankbg_4"; a negative index gives an empty name.
    /// </summary>
    private string GetSailingRankBGString(int i)
    {
        string ret = string.Empty;
        if (i < 0)
        {
            return ret;
        }
        else
        {
            switch( i )
            {
                case 0:
                    ret = "arena_rankbg_1";
                    break;
                case 1:
                    ret = "arena_rankbg_2";
                    break;
                case 2:
                    ret = "arena_rankbg_3";
                    break;
                default:
                    ret = "arena_rankbg_4";
                    break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Returns an empty name outside 0 to 10, which makes RefreshGameobject fall back to text;
    /// indices 4 to 10 build their name from the number, e.g. 7 gives "arena_num_7".
    /// </summary>
    private string GetSailingRankIconString(int i)
    {
        string ret = string.Empty;
        if (i < 0 || i > 10)
        {
            return ret;
        }
        else
        {
            switch(i)
            {
                case 0:
                    ret = "voyage_icon_jfw";
                    break;
                case 1:
                    ret = "arena_num_1st";
                    break;
                case 2:
                    ret = "arena_num_2nd";
                    break;
                case 3:
                    ret = "arena_num_3rd";
                    break;
                default:
                    ret = "arena_num_" + i;
                    break;
            }
        }
        return ret;
    }

    /// <summary>
    /// The sprite name is the VIP level added to "vip_", e.g. level 3 gives "vip_3"; a negative
    /// level gives an empty name.
    /// </summary>
    private string GetVIPString(int i)
    {
        string ret = string.Empty;
        if (i < 0)
        {
            return ret;
        }
        ret = "vip_" + (i);
        return ret;
    }
    #endregion

    /// <summary>
    /// The IsDisposed check means the listeners are unregistered only once, before the references
    /// are cleared.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        UnregisterEvent();
        _imgFrame = null;
        _localPlayerData = null;
        _adventureData = null;
        scrollRect = null;
        _sailingRankList = null;
        _topScoreRankInfo = null;
        base.Dispose();
    }

    #region 界面点击操作
    void OnClickClose()
    {
        Close();
    }

    /// <summary>
    /// Passes the player's current rank and score to the reward-rule page when the adventure data
    /// is present; otherwise that page opens with an empty object.
    /// </summary>
    void OnClickRewardRule(Button btn)
    {
        JSONObject curJsb = new JSONObject();
        
        if (_adventureData != null)
        {
            curJsb.AddField("myrank", _adventureData.CurrentSelfRank);
            curJsb.AddField("myscore", _adventureData.CurrentScore);
        }

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SAILING_RANK_REWARD_RULE, curJsb);
    }

    #endregion
}
