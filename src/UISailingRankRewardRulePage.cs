/*
 * Rank reward rules page for sailing expeditions. InitOpenParam reads the player's rank and score
 * and loads every rank/reward row. It takes the largest first RankRange bound as _max, then picks
 * the player's own range and rewards by rank when the rank is 1–100 and by score otherwise.
 * FillContent writes the player's section with FillMyInfo and clones one row per table entry with
 * FillScrollRect. A row whose first bound lies in 1–99 shows as a rank range, any other row as a
 * score range, and the row whose first bound equals _max shows as a single score. GetFuzzyRank
 * turns a rank into the label of the table range that contains it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISailingRankRewardRulePage : UIBasePage 
{
    public UISailingRankRewardRulePage() { }

    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UISailingRankRewardRulePage>();
        page.PageID = UIPageIDs.PAGE_ID_SAILING_RANK_REWARD_RULE;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.StrAssetBundle = new string[] { "ui/Expedition:SailingRankRewardRulePage" };
        return page;
    }

    private GameObject _imgFrame;
    /// <summary>
    /// Rank and score stay 0 when absent from the open parameters, and rank 0 routes every lookup
    /// to the score.
    /// </summary>
    private int _myRank;
    private int _score;
    /// <summary>
    /// Largest first bound across all table rows. It marks the top score tier and stays 0 when the
    /// table is empty.
    /// </summary>
    private int _max = 0;
    /// <summary>
    /// Bounds of the player's own reward range. Readers handle zero, one or two values.
    /// </summary>
    private List<int> _rangeList;
    private ItemData[] _rewardList;
    private List<YuanzhengRankInfoTable.YuanzhengRankInfoStruct> _rankAndRewardList;

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null)
        {
            if (OpenPara.HasField("myrank"))
            {
                _myRank = (int)OpenPara["myrank"].n;
            }

            if (OpenPara.HasField("myscore"))
            {
                _score = (int)OpenPara["myscore"].n;
            }
        }

        _rankAndRewardList = DataTableMgr.Instance.GetAllYuanzhengRankRewardList();
        // Seeding from row 0 lets the loop keep a running maximum, and the guard avoids indexing
        // an empty list. E.g. first bounds 1, 4, 11, 500, 1000 give _max 1000.
        if (_rankAndRewardList.Count > 0)
        {
            _max = _rankAndRewardList[0].RankRange[0];
        }
        for (int i = 0; i < _rankAndRewardList.Count; i++)
        {
            YuanzhengRankInfoTable.YuanzhengRankInfoStruct _struct = _rankAndRewardList[i];
            if (_struct.RankRange[0] > _max)
            {
                _max = _rankAndRewardList[i].RankRange[0];
            }
        }

        // Ranks 1 to 100 look up by rank. A rank of 0, a negative rank or one above 100 falls back
        // to the score, e.g. rank 150 with score 3200 looks up 3200.
        if (_myRank > 0 && _myRank <= 100)
        {
            _rangeList = DataTableMgr.Instance.GetYuanzhengRankRangeLsit(_myRank);
            _rewardList = DataTableMgr.Instance.GetYuanzhengRankRewardList(_myRank);
        }
        else
        {
            _rangeList = DataTableMgr.Instance.GetYuanzhengRankRangeLsit(_score);
            _rewardList = DataTableMgr.Instance.GetYuanzhengRankRewardList(_score);
        }
        
    }

    public override void  InitializePage()
    {
        base.InitializePage();

        // Kept as the root for the later lookups in FillMyInfo and FillScrollRect.
        _imgFrame = FindElementGo("SailingRankRewardRulePage/ImgFrame");
        Button btnClose = FindElement<Button>(_imgFrame, "BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);
    }

    public override void  FillContent()
    {
        base.FillContent();
        // Both fill methods read the lists built in InitOpenParam, so that must have run before
        // FillContent.
        FillMyInfo();
        FillScrollRect();
        Show();
    }

    private void FillMyInfo()
    {
        GameObject rankRoot = FindElementGo(_imgFrame, "Mask/List/YourRank");
        Text rankText = FindElement<Text>(rankRoot, "Rank");
        Text scoreText = FindElement<Text>(rankRoot, "RankScore");
        GameObject rankObj = FindElementGo(rankRoot, "Rank");
        GameObject scoreObj = FindElementGo(rankRoot, "RankScore");
        // fill
        Text tipsText = FindElement<Text>(rankRoot, "Text");
        FillText(tipsText, KeywordsMgr.T("EXPEDITION_REWARD_SEND_TIME"));

        // Uses the same 1–100 test as InitOpenParam, so _rangeList holds rank bounds in this
        // branch and score bounds in the other.
        if (_myRank > 0 && _myRank <= 100)
        {
            FillText(rankText, string.Format(KeywordsMgr.T("EXPEDITION_YOUR_RANK"), GetFuzzyRank(_myRank)));

            // The same variable is reused for the child label that shows the reward range.
            rankText = FindElement<Text>(rankRoot, "Rank/RewardRank");

            // One value, or two equal values, uses the single-rank text, e.g. [4,4] shows 4.
            // [4,10] uses the two-bound text. Any other count leaves the label unchanged.
            if (_rangeList.Count == 1)
            {
                FillText(rankText, string.Format(KeywordsMgr.T("EXPEDITION_REWARD_RANK_A"), _rangeList[0]));
            }
            else if (_rangeList.Count == 2)
            {
                if (_rangeList[0] == _rangeList[1])
                {
                    FillText(rankText, string.Format(KeywordsMgr.T("EXPEDITION_REWARD_RANK_A"), _rangeList[0]));
                }
                else
                {
                    FillText(rankText, string.Format(KeywordsMgr.T("EXPEDITION_REWARD_RANK_B"), _rangeList[0], _rangeList[1]));
                }
            }

            DisActiveGo(scoreObj);
            ActiveGo(rankObj);
        }
        else
        {
            // Outside the top 100 the rank line only says the player is past 100, and the score
            // line is shown instead.
            FillText(rankText, string.Format(KeywordsMgr.T("EXPEDITION_YOUR_RANK_AFTER_MAX"), 100));

            // A negative score is shown as 0.
            int score = Mathf.Max(_score, 0);
            FillText(scoreText, string.Format(KeywordsMgr.T("EXPEDITION_YOUR_SCORE"), score));
            scoreText = FindElement<Text>(rankRoot, "RankScore/RewardScore");

            if (_rangeList.Count > 0)
            {
                // A first bound equal to _max marks the top score tier, which shows one value even
                // if a second bound exists. A non-top range needs two bounds to get text.
                if (_rangeList[0] == _max)
                {
                    FillText(scoreText, string.Format(KeywordsMgr.T("EXPEDITION_REWARD_SCORE_A"), _rangeList[0]));
                }
                else if (_rangeList.Count == 2)
                {
                    if (_rangeList[0] == _rangeList[1])
                    {
                        FillText(scoreText, string.Format(KeywordsMgr.T("EXPEDITION_REWARD_SCORE_A"), _rangeList[0]));
                    }
                    else
                    {
                        FillText(scoreText, string.Format(KeywordsMgr.T("EXPEDITION_REWARD_SCORE_B"), _rangeList[0], _rangeList[1]));
                    }
                }
            }
            else
            {
                FillText(scoreText, KeywordsMgr.T("EXPEDITION_NO_REWARD_SCORE"));
            }

            ActiveGo(scoreObj);
            DisActiveGo(rankObj);
        }
        
        // Fills up to four reward slots. Slots past the end of _rewardList are hidden, e.g. two
        // rewards show Reward0 and Reward1 and hide Reward2 and Reward3.
        GameObject[] rewardItems = new GameObject[4];
        for (int i = 0; i < rewardItems.Length; i++)
        {
            rewardItems[i] = FindElementGo(rankRoot, "Reward" + i);
        }

        for (int i = 0; i < rewardItems.Length; i++)
        {
            if (_rewardList.Length > i)
            {
                var img = rewardItems[i].GetComponent<Image>();
                UIUtility.FillSpesialIcon(_rewardList[i].ID, img);

                Text countText = FindElement<Text>(rewardItems[i], "Amount");
                FillText(countText, _rewardList[i].Count);

                ActiveGo(rewardItems[i]);
            }
            else
            {
                DisActiveGo(rewardItems[i]);
            }
        }
    }

    private void FillScrollRect()
    {
        ScrollRect _scrollRect = FindElement<ScrollRect>(_imgFrame, "Mask");
        GameObject _scollRoot = FindElementGo(_imgFrame, "Mask/List/GrpReward");
        GameObject _rankItem = FindElementGo(_imgFrame, "Mask/List/GrpReward/Rank");

        // The array is reused for every row and refilled from that row's clone.
        GameObject[] rewardItems = new GameObject[4];
        for (int i = 0; i < _rankAndRewardList.Count; i++)
        {
            // Each table row becomes a clone of the Rank template under GrpReward. The clone is
            // reset to zero local position and unit scale, then activated.
            GameObject newItem = GameObject.Instantiate(_rankItem) as GameObject;
            newItem.transform.SetParent(_scollRoot.transform);
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.localScale = Vector3.one;
            ActiveGo(newItem);
            GameObject bg = FindElementGo(newItem, "bg");
            // bg is shown on even rows (0, 2, 4 …) and hidden on odd ones, so the rows alternate.
            if (i % 2 == 0)
            {
                ActiveGo(bg);
            }
            else
            {
                DisActiveGo(bg);
            }

            Text rankText = FindElement<Text>(newItem, "Rank");

            #region 战报显示
            YuanzhengRankInfoTable.YuanzhengRankInfoStruct _struct = _rankAndRewardList[i];
            // A first bound from 1 to 99 is a rank row. A bound of 100 or more, or 0 or less,
            // takes the score branch, so a row starting at 100 shows as a score row.
            if (_struct.RankRange[0] > 0 && _rankAndRewardList[i].RankRange[0] < 100)
            {

                if (_rankAndRewardList[i].RankRange.Count == 1)
                {
                    FillText(rankText, string.Format(KeywordsMgr.T("EXPEDITION_RANK_A"), _rankAndRewardList[i].RankRange[0]));
                }
                else if (_rankAndRewardList[i].RankRange.Count == 2)
                {
                    if (_rankAndRewardList[i].RankRange[0] == _rankAndRewardList[i].RankRange[1])
                    {
                        FillText(rankText, string.Format(KeywordsMgr.T("EXPEDITION_RANK_A"), _rankAndRewardList[i].RankRange[0]));
                    }
                    else
                    {
                        FillText(rankText, string.Format(KeywordsMgr.T("EXPEDITION_RANK_B"), _rankAndRewardList[i].RankRange[0], _rankAndRewardList[i].RankRange[1]));
                    }
                }
            }
            else
            {
                // Score rows use GetNumberText for their numbers. The top tier shows one number.
                // Other rows need exactly two bounds, and a one-bound row that is not the top tier
                // keeps the label text it was cloned with.
                if (_rankAndRewardList[i].RankRange[0] == _max)
                {
                    FillText(rankText, string.Format(KeywordsMgr.T("EXPEDITION_SCORE_A"), GetNumberText(_rankAndRewardList[i].RankRange[0])));
                }
                else if (_rankAndRewardList[i].RankRange.Count == 2)
                {
                    FillText(rankText, string.Format(KeywordsMgr.T("EXPEDITION_SCORE_B"), GetNumberText(_rankAndRewardList[i].RankRange[0]), GetNumberText(_rankAndRewardList[i].RankRange[1])));
                }
            }
            #endregion

            for (int j = 0; j < rewardItems.Length; j++)
            {
                rewardItems[j] = FindElementGo(newItem, "Reward" + j);
            }

            for (int j = 0; j < rewardItems.Length; j++)
            {
                if (_rankAndRewardList[i].RankRewards.Length > j)
                {
                    ItemData rewardItemData = _rankAndRewardList[i].RankRewards[j];
                    var img = rewardItems[j].GetComponent<Image>();
                    UIUtility.FillSpesialIcon(_rankAndRewardList[i].RankRewards[j].ID, img);

                    var btn = rewardItems[j].GetComponent<Button>();
                    // Cleared before adding, so each clone's button carries one click handler
                    // bound to its own reward data and RectTransform.
                    RemoveAllButtonListeners(btn);
                    AddButtonEventListener(btn, OnClickItem, rewardItemData, rewardItems[j].GetComponent<RectTransform>());

                    Text countText = FindElement<Text>(rewardItems[j], "Amount");
                    FillText(countText, _rankAndRewardList[i].RankRewards[j].Count);
                    ActiveGo(rewardItems[j]);
                }
                else
                {
                    DisActiveGo(rewardItems[j]);
                }
            }
        }

        // After all rows are built, the list content's local y is set to 0 and x and z are kept.
        GameObject _contentRect = FindElementGo(_imgFrame, "Mask/List");
        Vector3 _scrollRectCurPos = _contentRect.transform.localPosition;
        _scrollRectCurPos.y = 0;
        _contentRect.transform.localPosition = _scrollRectCurPos;
    }

    public void OnClickItem(Button btn, object param, object trans)
    {
        // param and trans are the two extra values given to AddButtonEventListener in
        // FillScrollRect, so they must be an ItemData and a RectTransform.
        ItemData rewardItemData = (ItemData)param;
        RectTransform itemTrans = (RectTransform)trans;
        VirtualItem tmpItem = VirtualItem.Creator(rewardItemData.ID, rewardItemData.Type, rewardItemData.Count);
        UIMessage.Instance.ShowDetailInfoByID(rewardItemData.ID, itemTrans, 1.0f);
    }
  
    public override void  Dispose()
    {
        // Makes a second Dispose do nothing.
        if (IsDisposed)
        {
            return;
        }

        _imgFrame = null;
        _rangeList = null;
        _rewardList = null;
        _rankAndRewardList = null;


        base.Dispose();
    }

    void OnClickClose()
    {
        Close();
    }

    /// <summary>
    /// Scans rank rows (first bound 1–99) for the one that contains rank and returns its label. A
    /// one-value row, or two equal bounds, gives a single number, and other rows give "low-high",
    /// e.g. rank 7 in [4,10] gives "4-10". A later match overwrites an earlier one, and a rank
    /// outside 1–100 or with no matching row returns an empty string.
    /// </summary>
    private string GetFuzzyRank(int rank)
    {
        string tem = string.Empty;
        if (rank > 0 && rank <= 100)
        {
            for (int i = 0; i < _rankAndRewardList.Count; i++)
            {
                YuanzhengRankInfoTable.YuanzhengRankInfoStruct _struct = _rankAndRewardList[i];
                if (_struct.RankRange[0] > 0 && _rankAndRewardList[i].RankRange[0] < 100)
                {
                    if (_rankAndRewardList[i].RankRange.Count == 1)
                    {
                        if (rank == _rankAndRewardList[i].RankRange[0])
                        {
                            tem = _rankAndRewardList[i].RankRange[0].ToString();
                            continue;
                        }
                    }
                    else if (_rankAndRewardList[i].RankRange.Count == 2)
                    {
                        if (_rankAndRewardList[i].RankRange[0] <= rank && _rankAndRewardList[i].RankRange[1] >= rank)
                        {
                            if (_rankAndRewardList[i].RankRange[0] == _rankAndRewardList[i].RankRange[1])
                            {
                                tem = _rankAndRewardList[i].RankRange[0].ToString();
                            }
                            else
                            {
                                tem = _rankAndRewardList[i].RankRange[0] + "-" + _rankAndRewardList[i].RankRange[1];
                            }
                        }
                    }
                }
            }
        }

        return tem;
    }
}
