/*
 * Builds a panel inside a host page that lists rank and score rewards for one activity type and
 * shows the player's rank and score. The first OpenPage loads the prefab asynchronously, puts it
 * under the host page body and fills it. Later calls only refresh the rank and score.
 * FillRewardItems looks up the activity_lottery_rank table entry for the type and clones a hidden
 * template once per rank row and once per score row. Filling rank rows also raises mRankMax, the
 * highest rank the rows cover. FillRankAndScore and GetFuzzyRank then use it to turn the player's
 * rank into text. The rank button opens the score rank page with that text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIActivityRankDescPage
{
    /// <summary>
    /// The host page supplies the parent for the loaded body, its disposed state, and the
    /// button-listener and item-info helpers used for reward icons.
    /// </summary>
    public UIActivityRankDescPage(UIBasePage host)
    {
        HostPage = host;
    }

    public UIBasePage HostPage { get; private set; }
    public int ActivityType { get; private set; }

    /// <summary>
    /// mRankMax starts at 0, meaning no rank row has been filled yet, and FillRankAndScore reloads
    /// the reward rows while it stays 0.
    /// </summary>
    private int mMyRank = 0;
    private int mMyScore = 0;
    private bool mbInitRankButton = false;
    private string mRankStr;
    private int mRankMax = 0;

    public GameObject BodyPage { get; private set; }

    public void OpenPage( int activityType )
    {
        ActivityType = activityType;
        LoadGameAssets();
    }

    private void LoadGameAssets()
    {
        // The Unity object test is false both before the first load and after the body object has
        // been destroyed, and either case loads the prefab again.
        if (!BodyPage)
        {
            // 新开界面的操作
            ResMgr.Instance.LoadGameObjectAsset("ui/pages", "ActivityRankDescUIPage", OnGameAssetsLoaded);
        }
        else
        {
            // 旧有界面的操作
            CheckActivityType();
            FillRankAndScore();
        }
    }

    private void OnGameAssetsLoaded(GameObject go)
    {
        // If the host page is gone or disposed by the time the asset arrives, the loaded object is
        // destroyed instead of being attached.
        if (!HostPage || HostPage.IsDisposed || !go)
        {
            if (go)
            {
                go.Destroy();
            }
            return;
        }
        go.SetActive(true);
        go.transform.SetParent(HostPage.PageBody.transform);
        RectTransform tmRect = go.GetComponent<RectTransform>();
        if (tmRect != null)
        {
            // Centres the body with centred anchors and pivot and gives it the UI root's size
            // delta, so it matches the root's area.
            var root = UIManager.Instance.UIRoot.GetComponent<RectTransform>();
            tmRect.localPosition = Vector3.zero;
            tmRect.localScale = Vector3.one;
            tmRect.anchorMin = new Vector2(0.5f, 0.5f);
            tmRect.anchorMax = new Vector2(0.5f, 0.5f);
            tmRect.pivot = new Vector2(0.5f, 0.5f);
            tmRect.anchoredPosition = Vector2.zero;
            tmRect.sizeDelta = root.sizeDelta;
        }
        BodyPage = go;
        FillContent();
    }

    /// <summary>
    /// Looks up a child by relative path with transform.Find. Returns null when the parent or the
    /// child is missing.
    /// </summary>
    private GameObject FindElementGo(GameObject go, string name)
    {
        if (go)
        {
            var tm = go.transform.Find(name);
            if (tm != null)
            {
                return tm.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Same lookup as FindElementGo, returning the requested component, or null when the object,
    /// the child or the component is missing.
    /// </summary>
    private T FindElement<T>(GameObject go, string name) where T : Component
    {
        if (go)
        {
            var tm = go.transform.Find(name);
            if (tm != null)
            {
                return tm.GetComponent<T>();
            }
        }
        return default(T);
    }

    private void FillContent()
    {
        Text tmLbTitle = FindElement<Text>(BodyPage, "grpContent/bg/txtDesc");
        if (tmLbTitle)
        {
            tmLbTitle.text = KeywordsMgr.T("MSG_ACTIVITY_PUB_REWARD_TITLE");       
        }
        // Reward rows are filled before the rank text because filling rank rows is what sets
        // mRankMax.
        CheckActivityType();
        FillRewardItems(ActivityType);
        FillRankAndScore();
    }

    void CheckActivityType()
    {
        LocalPlayerInfoData _localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
    }
    /// <summary>
    /// 填写排名相关内容
    /// </summary>
    public void FillRankAndScore()
    {
        // 判断是否为空table只加载一次
        if (mRankMax == 0)
        {
            FillRewardItems(ActivityType);
        }

        GameObject GoTips = FindElementGo(BodyPage, "grpContent/grpTips");
        //显示我的排名信息
        Text LbMyRank = FindElement<Text>(GoTips, "txtRank");
        if (LbMyRank)
        {
            // With mRankMax 100: rank 150 gives the after-max text with 100, rank 37 gives the row
            // label from GetFuzzyRank, and rank 0 or below gives the not-ranked text. A positive
            // rank while mRankMax is still 0 also takes the after-max branch.
            if( GameMgr.Instance.LocalPlayerInfo.ActivityLottery.CurrentSelfRank > mRankMax)
            {             
                mRankStr = string.Format(KeywordsMgr.T("MSG_RANK_AFTER_MAX"), mRankMax);
            }
            else if(GameMgr.Instance.LocalPlayerInfo.ActivityLottery.CurrentSelfRank > 0)
            {
                mRankStr = GetFuzzyRank(GameMgr.Instance.LocalPlayerInfo.ActivityLottery.CurrentSelfRank);
            }
            else
            {
                mRankStr = KeywordsMgr.T("ADVENTURE_SHOW_SELF_NOT_RANK");
            }
            LbMyRank.text = string.Format(KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_RANK_RICH"), mRankStr);
        }
        //显示我的积分
        Text LbMyScore = FindElement<Text>(GoTips, "txtScore");
        if (LbMyScore)
        {
            LbMyScore.text = string.Format(KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_SCORE_RICH"), GameMgr.Instance.LocalPlayerInfo.ActivityLottery.TotalScore);
        }
        //显示按纽事件
        if (false == mbInitRankButton)
        {
            Button BtnInfo = FindElement<Button>(GoTips, "btnRank");
            // Clears the button's listeners before adding OnClickRank, so repeated calls leave a
            // single handler.
            BtnInfo.onClick.RemoveAllListeners();
            BtnInfo.onClick.AddListener(OnClickRank);
        }
    }
    void OnClickRank()
    {
        // Passes the rank text shown on this panel to the score rank page in a JSON field named
        // rankStr.
        JSONObject jsonObject = new JSONObject();
        jsonObject.AddField("rankStr", mRankStr);
        UIManager.Instance.OpenPage( ( int ) UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_SCORE_RANK, jsonObject );
    }
    void FillRewardItems(int type)
    {
        //获取排名奖励的条件字段
        var rankRewardTables = DataTableMgr.Instance.GetTableByName( "activity_lottery_rank" );
        TableBase tableBase = null;
        // Table entries are keyed by activity type. A missing table or entry logs a warning and
        // adds no rows.
        if (rankRewardTables == null || rankRewardTables.TryGetValue (type, out tableBase) == false)
        {
            Log.w("FillRewardItems: activity_lottery_rank no records.");
            return;
        }
        GameObject rewardItem = FindElementGo(BodyPage, "grpContent/grpItems/Item");
        if (rewardItem)
        {
            // The template stays hidden so only its clones show in the grid.
            rewardItem.SetActive(false);
        }
        GameObject rewardGridGo = FindElementGo(BodyPage, "grpContent/grpItems/content");
        if (rewardItem == null || rewardGridGo == null)
            return;
        var tmRankTable = tableBase as ActivityLotteryRankTable;
        //生成排名奖励
        for (int i = 0; i < tmRankTable.RankItems.Length; i++)
        {
            GameObject item = GameObject.Instantiate(rewardItem) as GameObject;
            item.transform.SetParent(rewardGridGo.transform);
            item.transform.localScale = Vector3.one;
            item.transform.localEulerAngles = Vector3.zero;
            item.transform.localPosition = Vector3.zero;
            item.SetActive(true);
            // SortRankItem runs on every pass and reorders the table's own array in place by first
            // rank bound, ascending, so row i is always read from the sorted order.
            FillRankRewardItem(item, SortRankItem(tmRankTable.RankItems), i);
        }
        //生成积分奖励
        for (int i = 0; i < tmRankTable.ScoreItems.Length; i++)
        {
            GameObject item = GameObject.Instantiate(rewardItem) as GameObject;
            item.transform.SetParent(rewardGridGo.transform);
            item.transform.localScale = Vector3.one;
            item.transform.localEulerAngles = Vector3.zero;
            item.transform.localPosition = Vector3.zero;
            item.SetActive(true);
            // Score rows are ordered in place by first bound, descending, so the highest score
            // threshold is shown first.
            FillScoreRewardItem(item, SortScoreItem(tmRankTable.ScoreItems), i);
        }
    }

    /// <summary>
    /// Exchange sort, O(n²), that swaps entries of the given array and returns the same array. Rows
    /// with an equal first bound are not swapped with each other.
    /// </summary>
    ActivityLotteryRankTable.ActivityRankItem[] SortRankItem(ActivityLotteryRankTable.ActivityRankItem[] tableRankItem)
    {
        for (int i = 0; i < tableRankItem.Length - 1; i++)
        {
            for (int j = i + 1; j < tableRankItem.Length; j++)
            {
                if (tableRankItem[i].RankRange[0] > tableRankItem[j].RankRange[0])
                {
                    var temp = tableRankItem[i];
                    tableRankItem[i] = tableRankItem[j];
                    tableRankItem[j] = temp;
                }
            }
        }
        return tableRankItem;
    }

    /// <summary>
    /// Same exchange sort as SortRankItem with the comparison reversed, giving descending order by
    /// first bound.
    /// </summary>
    ActivityLotteryRankTable.ActivityRankItem[] SortScoreItem(ActivityLotteryRankTable.ActivityRankItem[] tableRankItem)
    {
        for (int i = 0; i < tableRankItem.Length - 1; i++)
        {
            for (int j = i + 1; j < tableRankItem.Length; j++)
            {
                if (tableRankItem[i].RankRange[0] < tableRankItem[j].RankRange[0])
                {
                    var temp = tableRankItem[i];
                    tableRankItem[i] = tableRankItem[j];
                    tableRankItem[j] = temp;
                }
            }
        }
        return tableRankItem;
    }

    void FillRankRewardItem(GameObject go, ActivityLotteryRankTable.ActivityRankItem[] tableRankItems, int idx)
    {
        //排名range信息
        if (tableRankItems[idx].RankRange.Length == 0)
        {
            return;
        }
        // A one-value row sets mRankMax to that value, and a range row raises it to its upper
        // bound. For sorted rows [1], [2,3] and [4,10], mRankMax goes 1, 3, 10.
        if (tableRankItems[idx].RankRange.Length == 1)
        {
            mRankMax = tableRankItems[idx].RankRange[0];
        }
        else if (tableRankItems[idx].RankRange.Length > 1 && mRankMax < tableRankItems[idx].RankRange[1])
        {
            mRankMax = tableRankItems[idx].RankRange[1];
        }
        Text txtTitle = FindElement<Text>(go, "bgTitle/Text");
        // A single value or equal bounds uses the one-number title, and ascending bounds use the
        // range title with both numbers. Any other pair uses a third format with the first bound
        // only.
        if (tableRankItems[idx].RankRange.Length == 1 || tableRankItems[idx].RankRange[0] == tableRankItems[idx].RankRange[1])
        {
            if (txtTitle)
            {
                txtTitle.text = string.Format(KeywordsMgr.T("MSG_ARENA_RANK_RULE_CA"), tableRankItems[idx].RankRange[0]);
            }
        }
        else if (tableRankItems[idx].RankRange[0] < tableRankItems[idx].RankRange[1])
        {
            if (txtTitle)
            {
                txtTitle.text = string.Format(KeywordsMgr.T("MSG_ARENA_RANK_RULE_CB"), tableRankItems[idx].RankRange[0], tableRankItems[idx].RankRange[1]);
            }
        }
        else
        {
            if (txtTitle)
            {
                txtTitle.text = string.Format(KeywordsMgr.T("MSG_ARENA_RANK_RULE_CC"), tableRankItems[idx].RankRange[0]);
            }
        }

        GameObject rewardItem = FindElementGo(go, "grpRewards/reward");
        if (rewardItem == null)
        {
            return;
        }
        rewardItem.SetActive(false);
        GameObject rewardGridGo = FindElementGo(go, "grpRewards");
        // Clones the hidden reward template once per reward, names the clones item0, item1 and so
        // on, and fills each one.
        for (int i = 0; i < tableRankItems[idx].RewardList.Length; i++)
        {
            GameObject item = UnityEngine.Object.Instantiate(rewardItem) as GameObject;
            item.transform.SetParent(rewardGridGo.transform);
            item.transform.localScale = Vector3.one;
            item.transform.localEulerAngles = Vector3.zero;
            item.transform.localPosition = Vector3.zero;
            item.name = string.Format("item{0}", i);
            item.SetActive(true);
            FillRewardItem(item, tableRankItems[idx].RewardList[i]);
        }
    }

    void FillScoreRewardItem(GameObject go, ActivityLotteryRankTable.ActivityRankItem[] tableRankItems, int idx)
    {
        //排名range信息
        if (tableRankItems[idx].RankRange.Length == 0)
        {
            return;
        }
        Text txtTitle = FindElement<Text>(go, "bgTitle/Text");
        // Score titles use the one-number format for a single value, equal bounds or descending
        // bounds, and the two-number format only when the first bound is below the second.
        if (tableRankItems[idx].RankRange.Length == 1 || tableRankItems[idx].RankRange[0] == tableRankItems[idx].RankRange[1])
        {
            if (txtTitle)
            {
                txtTitle.text = string.Format(KeywordsMgr.T("EXPEDITION_SCORE_A"), tableRankItems[idx].RankRange[0]);
            }
        }
        else if (tableRankItems[idx].RankRange[0] < tableRankItems[idx].RankRange[1])
        {
            if (txtTitle)
            {
                txtTitle.text = string.Format(KeywordsMgr.T("EXPEDITION_SCORE_B"), tableRankItems[idx].RankRange[0], tableRankItems[idx].RankRange[1]);
            }
        }
        else
        {
            if (txtTitle)
            {
                txtTitle.text = string.Format(KeywordsMgr.T("EXPEDITION_SCORE_A"), tableRankItems[idx].RankRange[0]);
            }
        }

        GameObject rewardItem = FindElementGo(go, "grpRewards/reward");
        if (rewardItem == null)
        {
            return;
        }
        rewardItem.SetActive(false);
        GameObject rewardGridGo = FindElementGo(go, "grpRewards");
        for (int i = 0; i < tableRankItems[idx].RewardList.Length; i++)
        {
            GameObject item = UnityEngine.Object.Instantiate(rewardItem) as GameObject;
            item.transform.SetParent(rewardGridGo.transform);
            item.transform.localScale = Vector3.one;
            item.transform.localEulerAngles = Vector3.zero;
            item.transform.localPosition = Vector3.zero;
            item.name = string.Format("item{0}", i);
            item.SetActive(true);
            FillRewardItem(item, tableRankItems[idx].RewardList[i]);
        }
    }

    /// <summary>
    /// Fills one reward cell: icon, frame, amount and a click handler that shows the item's info
    /// through the host page.
    /// </summary>
    void FillRewardItem(GameObject go, ItemData item)
    {
        Image iconImg = FindElement<Image>(go, "Image");
        UIUtility.FillIcon(item.ID, iconImg);
        if (iconImg != null)
        {
            Button iconBtn = iconImg.GetComponent<Button>();
            // Icons without a button get one added and are made raycast targets so they can
            // receive clicks. Existing buttons have their old listeners removed first, because
            // cells can be filled again.
            if (iconBtn == null)
            {
                iconImg.raycastTarget = true;
                iconBtn = iconImg.gameObject.AddComponent<Button>();
            }
            else
            {
                UIBasePage.RemoveAllButtonListeners(iconBtn);
            }
            HostPage.AddButtonEventListener(iconBtn, new UIBasePage.ButtonListener(b => HostPage.OnCilckShowItemInfo(b, item.ID)));
        }

        GameObject goEffect = FindElementGo(go, "Effect");
        Image frameImg = FindElement<Image>(go, "ImageFrame");

        int quality = 1;
        ItemTable tItem = DataTableMgr.Instance.GetItemTable(item.ID);
        // Only items whose table quality is 5 show the effect object. A missing item row hides it.
        if ( tItem != null && tItem.Quality == 5)
        {
            if (goEffect != null)
            {
                goEffect.SetActive(true);
            }
        }
        else if (goEffect != null)
        {
            goEffect.SetActive(false);
        }
        UIUtility.FillFrameByID (item.ID, frameImg);
        Text txtQuanlityImg = FindElement<Text>(go, "Amount");
        txtQuanlityImg.text = item.Count.ToString();
    }

    /// <summary>
    /// Returns the label of the rank row that contains the given rank, either a single number or
    /// "first-last", and an empty string when no row matches or the rank is outside 1 to mRankMax.
    /// </summary>
    string GetFuzzyRank(int rank)
    {
        string tmRank = string.Empty;
        var rankRewardTables = DataTableMgr.Instance.GetTableByName ("activity_lottery_rank");
        TableBase tableBase = null;
        if (rankRewardTables != null && rankRewardTables.TryGetValue(ActivityType, out tableBase))
        {
            ActivityLotteryRankTable tmRankTable = tableBase as ActivityLotteryRankTable;
            if(rank > 0 && rank <= mRankMax)
            {
                for(int i =0; i< tmRankTable.RankItems.Length; i++)
                {
                    // Only rows whose first bound is above 0 and below mRankMax are checked, and a
                    // later matching row overwrites an earlier one. With mRankMax 10, rank 7 in
                    // row [4,10] gives "4-10", and rank 5 in row [5] gives "5".
                    if(tmRankTable.RankItems[i].RankRange[0] > 0 && tmRankTable.RankItems[i].RankRange[0] < mRankMax)
                    {
                        if(tmRankTable.RankItems[i].RankRange.Length == 1 && rank == tmRankTable.RankItems[i].RankRange[0])
                        {
                            tmRank = tmRankTable.RankItems[i].RankRange[0].ToString();
                        }
                        else if (tmRankTable.RankItems[i].RankRange.Length == 2 && tmRankTable.RankItems[i].RankRange[0] <= rank && tmRankTable.RankItems[i].RankRange[1] >= rank)
                        {
                            if (tmRankTable.RankItems[i].RankRange[0] == tmRankTable.RankItems[i].RankRange[1])
                            {
                                tmRank = tmRankTable.RankItems[i].RankRange[0].ToString();
                            }
                            else
                            {
                                tmRank = tmRankTable.RankItems[i].RankRange[0] + "-" + tmRankTable.RankItems[i].RankRange[1];
                            }
                        }
                    }
                }
            }
        }
        return tmRank;
    }
}
