/*
 * Shows a description panel for an equipment lottery ranking activity inside a host page: reward
 * tiers by rank and by score, the local player's rank and total score, and a button that opens the
 * full score ranking page. OpenPage records the activity type and either loads the panel prefab
 * asynchronously or, if it already exists, only refreshes the rank and score texts. Once loaded,
 * the prefab is centred under the host's body and one cloned row is built per rank tier and per
 * score tier from the equip_lottery_rank row for that activity type. Building the rank rows sets
 * mRankMax, which the rank text and GetFuzzyRank then use to turn the player's exact rank into a
 * bracket label or an out-of-range message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 装备抽奖排行说明界面
/// </summary>
public class UIEquipPubRankDescPage
{
    /// <summary>
    /// 我的排名
    /// </summary>
    private int mMyRank = 0;
    /// <summary>
    /// 我的分数
    /// </summary>
    private int mMyScore = 0;
    private bool mbInitRankButton = false;
    /// <summary>
    /// The rank label last written to the panel; OnClickRank passes it on to the ranking page.
    /// </summary>
    private string mRankStr = string.Empty;
    /// <summary>
    /// Highest rank covered by the rank reward tiers. It stays 0 until FillRankRewardItem has run
    /// for at least one tier.
    /// </summary>
    private int mRankMax = 0;

    /// <summary>
    /// 所属页
    /// </summary>
    public UIEquipPubRankDescPage(UIBasePage host)
    {
        HostPage = host;
    }

    /// <summary>
    /// Owning page: supplies the parent transform, the page ID sent with the ranking request and
    /// the item-info click helpers.
    /// </summary>
    public UIBasePage HostPage { get; private set; }
    /// <summary>
    /// Key into the equip_lottery_rank table, used both for building reward rows and for mapping
    /// the player's rank to a bracket.
    /// </summary>
    public int ActivityType { get; private set; }
    /// <summary>
    /// Instance of the loaded panel prefab, null until the asynchronous load finishes; whether it
    /// is set decides if a call loads the panel or just refreshes it.
    /// </summary>
    public GameObject BodyPage { get; private set; }

    /// <summary>
    /// 打开页面
    /// </summary>
    public void OpenPage(int activityType)
    {
        ActivityType = activityType;
        LoadGameAssets();
    }


    private void LoadGameAssets()
    {
        // First open loads the prefab and fills everything in the callback. Later opens reuse the
        // existing panel and only refresh rank and score, so reward rows are not cloned a second
        // time.
        if (!BodyPage)
        {

            ResMgr.Instance.LoadGameObjectAsset("ui/pages", "ActivityRankDescUIPage", OnGameAssetsLoaded);
        }
        else
        {
            CheckActivityType();
            FillRankAndScore();
        }
    }

    private void OnGameAssetsLoaded(GameObject go)
    {
        // The load is asynchronous, so the host may have been disposed in the meantime; the orphan
        // instance is then destroyed instead of being attached.
        if (HostPage == null || HostPage.IsDisposed || go == null)
        {
            if (go != null)
            {
                go.Destroy();
            }
            return;
        }
        go.SetActive(true);
        go.transform.SetParent(HostPage.PageBody.transform);

        // Centre-anchored and sized to the UI root, so the panel covers the whole screen area
        // regardless of the prefab's own layout settings.
        RectTransform rt = go.GetComponent<RectTransform>();
        if (rt != null)
        {
            RectTransform rootTransform = UIManager.Instance.UIRoot.GetComponent<RectTransform>();
            rt.localPosition = Vector3.zero;
            rt.localScale = Vector3.one;
            rt.anchorMin = new Vector2(0.5f, 0.5f);
            rt.anchorMax = new Vector2(0.5f, 0.5f);
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.anchoredPosition = Vector2.zero;
            rt.sizeDelta = rootTransform.sizeDelta;
        }
        // BodyPage must be set before FillContent, because every lookup below searches beneath it.
        BodyPage = go;
        FillContent();
    }

    /// <summary>
    /// 查找子对象
    /// </summary>
    private GameObject FindElementGo(GameObject go, string name)
    {
        if (go)
        {
            Transform trans = go.transform.Find(name);
            if (trans != null)
            {
                return trans.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// 查找子对象
    /// </summary>
    private T FindElement<T>(GameObject go, string name)
        where T : Component
    {
        if (go)
        {
            Transform trans = go.transform.Find(name);
            if (trans != null)
            {
                return trans.GetComponent<T>();
            }
        }
        return null;
    }

    /// <summary>
    /// 填充内容
    /// </summary>
    private void FillContent()
    {
        Text txtDesc = FindElement<Text>(BodyPage, "grpContent/bg/txtDesc");
        if (txtDesc)
        {
            txtDesc.text = KeywordsMgr.T("MSG_ACTIVITY_PUB_REWARD_TITLE");
        }
        CheckActivityType();
        FillRewardItems(ActivityType);
        FillRankAndScore();
    }

    private void CheckActivityType()
    {
        LocalPlayerInfoData localPlayerInfoData = GameMgr.Instance.LocalPlayerInfo;
    }

    /// <summary>
    /// 填充排名
    /// </summary>
    public void FillRankAndScore()
    {
        // mRankMax is only known after the rank tiers have been processed, so the reward rows are
        // built first when it is still 0.
        if (mRankMax == 0)
            FillRewardItems(ActivityType);
        GameObject grpTipsGo = FindElementGo(BodyPage, "grpContent/grpTips");
        //排名
        Text txtRank = FindElement<Text>(grpTipsGo, "txtRank");
        if (txtRank)
        {
            // Example with mRankMax = 100: rank 150 shows the after-max message formatted with
            // 100, rank 7 shows a bracket label from GetFuzzyRank, and rank 0 or below shows the
            // not-ranked text. If mRankMax is 0, any positive rank takes the first branch.
            if (GameMgr.Instance.LocalPlayerInfo.EquipLottery.CurrentSelfRank > mRankMax)
            {
                mRankStr = string.Format(KeywordsMgr.T("MSG_RANK_AFTER_MAX"), mRankMax);
            }
            else if (GameMgr.Instance.LocalPlayerInfo.EquipLottery.CurrentSelfRank > 0)
            {
                mRankStr = GetFuzzyRank(GameMgr.Instance.LocalPlayerInfo.EquipLottery.CurrentSelfRank);
            }
            else
            {
                mRankStr = KeywordsMgr.T("ADVENTURE_SHOW_SELF_NOT_RANK");
            }
            txtRank.text = string.Format(KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_RANK_RICH"), mRankStr);
        }
        //分数
        Text txtScore = FindElement<Text>(grpTipsGo, "txtScore");
        if (txtScore)
        {
            txtScore.text = string.Format(KeywordsMgr.T("MSG_GLOBAL_ARENA_MY_SCORE_RICH"), GameMgr.Instance.LocalPlayerInfo.EquipLottery.TotalScore);
        }

        if (!mbInitRankButton)
        {
            Button btnRank = FindElement<Button>(grpTipsGo, "btnRank");
            // Clearing the listeners first means repeated refreshes leave exactly one OnClickRank
            // handler on the button.
            btnRank.onClick.RemoveAllListeners();
            btnRank.onClick.AddListener(OnClickRank);
        }
    }

    /// <summary>
    /// 查看排行榜
    /// </summary>
    private void OnClickRank()
    {
        // Sends the same rank label the player just saw, plus this host's page ID, to the score
        // ranking page.
        JSONObject inputPara = new JSONObject();
        inputPara.AddField("rankStr", mRankStr);

        inputPara.AddField("openPageID", HostPage.PageID);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_SCORE_RANK, inputPara);
    }

    /// <summary>
    /// 填充奖励
    /// </summary>
    void FillRewardItems(int type)
    {
        // The table is keyed by activity type; a missing table or row only logs a warning and
        // leaves the panel without reward rows.
        Dictionary<int, TableBase> tableAllItems = DataTableMgr.Instance.GetTableByName("equip_lottery_rank");
        TableBase tableItem = null;
        if (tableAllItems == null || !tableAllItems.TryGetValue(type, out tableItem))
        {
            Log.w("FillRewardItems: equip_lottery_rank no records.");
            return;
        }
        GameObject rewardItemTemplateGo = FindElementGo(BodyPage, "grpContent/grpItems/Item");
        if (rewardItemTemplateGo)
        {
            // The template row stays hidden and serves only as the source for clones, so it never
            // appears as an empty tier.
            rewardItemTemplateGo.SetActive(false);
        }
        GameObject contentGo = FindElementGo(BodyPage, "grpContent/grpItems/content");
        if (!rewardItemTemplateGo || !contentGo) { return; }
        EquipLotteryRankTable item = tableItem as EquipLotteryRankTable;
        for (int i = 0; i < item.RankItems.Length; i++)
        {
            GameObject itemInstance = GameObject.Instantiate(rewardItemTemplateGo) as GameObject;
            itemInstance.transform.SetParent(contentGo.transform);
            itemInstance.transform.localScale = Vector3.one;
            itemInstance.transform.localEulerAngles = Vector3.zero;
            itemInstance.transform.localPosition = Vector3.zero;
            itemInstance.SetActive(true);
            // Rank rows come first, ordered by ascending start rank, and then score rows, ordered
            // by descending threshold, all placed into the same content container.
            FillRankRewardItem(itemInstance, SortRankItem(item.RankItems), i);
        }

        for (int i = 0; i < item.ScoreItems.Length; i++)
        {
            GameObject itemInstance = GameObject.Instantiate(rewardItemTemplateGo) as GameObject;
            itemInstance.transform.SetParent(contentGo.transform);
            itemInstance.transform.localScale = Vector3.one;
            itemInstance.transform.localEulerAngles = Vector3.zero;
            itemInstance.transform.localPosition = Vector3.zero;
            itemInstance.SetActive(true);
            FillScoreRewardItem(itemInstance, SortScoreItem(item.ScoreItems), i);
        }

    }

    //小到大
    EquipLotteryRankTable.ActivityRankItem[] SortRankItem(EquipLotteryRankTable.ActivityRankItem[] tableRankItem)
    {
        // Exchange sort done in place on the array it is given, so the table row's own RankItems
        // order changes too. For example, start ranks [11, 1, 4] become [1, 4, 11]. Every item
        // needs at least one RankRange value.
        for (int j = 0; j < tableRankItem.Length - 1; j++)
        {
            for (int u = j + 1; u < tableRankItem.Length; u++)
            {
                if (tableRankItem[j].RankRange[0] > tableRankItem[u].RankRange[0])
                {
                    EquipLotteryRankTable.ActivityRankItem it = tableRankItem[j];
                    tableRankItem[j] = tableRankItem[u];
                    tableRankItem[u] = it;
                }
            }
        }
        return tableRankItem;
    }
    //大到小
    EquipLotteryRankTable.ActivityRankItem[] SortScoreItem(EquipLotteryRankTable.ActivityRankItem[] tableRankItem)
    {
        // Same exchange sort with the comparison reversed, so start values [100, 500, 200] become
        // [500, 200, 100] and the highest score tier is listed first.
        for (int j = 0; j < tableRankItem.Length - 1; j++)
        {
            for (int u = j + 1; u < tableRankItem.Length; u++)
            {
                if (tableRankItem[j].RankRange[0] < tableRankItem[u].RankRange[0])
                {
                    EquipLotteryRankTable.ActivityRankItem it = tableRankItem[j];
                    tableRankItem[j] = tableRankItem[u];
                    tableRankItem[u] = it;
                }
            }
        }
        return tableRankItem;
    }
    void FillRankRewardItem(GameObject go, EquipLotteryRankTable.ActivityRankItem[] tableRankItems, int idx)
    {
        if (tableRankItems[idx].RankRange.Length == 0)
        {
            return;
        }
        // A one-value range sets mRankMax to that value outright, while a two-value range can only
        // raise it to its upper end. With the sorted tiers [1], [2,3] and [4,10], the value goes
        // 1, then 3, then 10.
        if (tableRankItems[idx].RankRange.Length == 1)
            mRankMax = tableRankItems[idx].RankRange[0];
        else if (tableRankItems[idx].RankRange.Length > 1)
        {
            if (mRankMax < tableRankItems[idx].RankRange[1])
                mRankMax = tableRankItems[idx].RankRange[1];
        }
        Text txtRange = FindElement<Text>(go, "bgTitle/Text");
        // The Length == 1 test short-circuits before RankRange[1] is read, so single-value tiers
        // never index past the end. [5,5] shows the single-rank text for 5, [4,10] the span text
        // for 4 and 10, and a reversed pair shows the third format with its start value.
        if (tableRankItems[idx].RankRange.Length == 1 || tableRankItems[idx].RankRange[0] == tableRankItems[idx].RankRange[1])
        {
            if (txtRange)
            {
                txtRange.text = string.Format(KeywordsMgr.T("MSG_ARENA_RANK_RULE_CA"), tableRankItems[idx].RankRange[0]);
            }
        }
        else if (tableRankItems[idx].RankRange[0] < tableRankItems[idx].RankRange[1])
        {
            if (txtRange)
            {
                txtRange.text = string.Format(KeywordsMgr.T("MSG_ARENA_RANK_RULE_CB"), tableRankItems[idx].RankRange[0],
                   tableRankItems[idx].RankRange[1]);
            }
        }
        else
        {
            if (txtRange)
            {
                txtRange.text = string.Format(KeywordsMgr.T("MSG_ARENA_RANK_RULE_CC"), tableRankItems[idx].RankRange[0]);
            }
        }


        //奖励
        GameObject reward = FindElementGo(go, "grpRewards/reward");
        // Each tier row carries its own hidden reward template; clones are named item0, item1 and
        // so on and are parented to grpRewards next to it.
        if (!reward) { return; }
        reward.SetActive(false);
        GameObject grpRewards = FindElementGo(go, "grpRewards");
        for (int i = 0; i < tableRankItems[idx].RewardList.Length; i++)
        {
            GameObject itemInstance = GameObject.Instantiate(reward) as GameObject;
            itemInstance.transform.SetParent(grpRewards.transform);
            itemInstance.transform.localScale = Vector3.one;
            itemInstance.transform.localEulerAngles = Vector3.zero;
            itemInstance.transform.localPosition = Vector3.zero;
            itemInstance.name = string.Format("item{0}", i);
            itemInstance.SetActive(true);
            FillRewardItem(itemInstance, tableRankItems[idx].RewardList[i]);
        }
    }

    /// <summary>
    /// 积分
    /// </summary>
    /// <param name="go"></param>
    /// <param name="tableRankItems"></param>
    /// <param name="idx"></param>
    void FillScoreRewardItem(GameObject go, EquipLotteryRankTable.ActivityRankItem[] tableRankItems, int idx)
    {
        // Builds a score tier row like the rank rows, but it leaves mRankMax untouched. A reversed
        // pair falls back to the same single-value text as a one-value range.
        if (tableRankItems[idx].RankRange.Length == 0)
        {
            return;
        }

        Text txtRange = FindElement<Text>(go, "bgTitle/Text");
        if (tableRankItems[idx].RankRange.Length == 1 || tableRankItems[idx].RankRange[0] == tableRankItems[idx].RankRange[1])
        {
            if (txtRange)
            {
                txtRange.text = string.Format(KeywordsMgr.T("EXPEDITION_SCORE_A"), tableRankItems[idx].RankRange[0]);
            }
        }
        else if (tableRankItems[idx].RankRange[0] < tableRankItems[idx].RankRange[1])
        {
            if (txtRange)
            {
                txtRange.text = string.Format(KeywordsMgr.T("EXPEDITION_SCORE_B"), tableRankItems[idx].RankRange[0],
                   tableRankItems[idx].RankRange[1]);
            }
        }
        else
        {
            if (txtRange)
            {
                txtRange.text = string.Format(KeywordsMgr.T("EXPEDITION_SCORE_A"), tableRankItems[idx].RankRange[0]);
            }
        }


        //奖励
        GameObject reward = FindElementGo(go, "grpRewards/reward");
        if (!reward) { return; }
        reward.SetActive(false);
        GameObject grpRewards = FindElementGo(go, "grpRewards");
        // One reward slot per RewardList entry, filled in list order.
        for (int i = 0; i < tableRankItems[idx].RewardList.Length; i++)
        {
            GameObject itemInstance = GameObject.Instantiate(reward) as GameObject;
            itemInstance.transform.SetParent(grpRewards.transform);
            itemInstance.transform.localScale = Vector3.one;
            itemInstance.transform.localEulerAngles = Vector3.zero;
            itemInstance.transform.localPosition = Vector3.zero;
            itemInstance.name = string.Format("item{0}", i);
            itemInstance.SetActive(true);
            FillRewardItem(itemInstance, tableRankItems[idx].RewardList[i]);
        }
    }

    /// <summary>
    /// 填充奖励小条
    /// </summary>
    private void FillRewardItem(GameObject go, ItemData item)
    {
        Image icon = FindElement<Image>(go, "Image");
        UIUtility.FillIcon(item.ID, icon);
        if (icon != null)
        {
            // A Button is added on first use, with raycasting enabled so the image can receive
            // clicks. An existing Button has its listeners cleared so reused slots do not collect
            // extra handlers.
            Button btn = icon.GetComponent<Button>();
            if (btn == null)
            {
                icon.raycastTarget = true;
                btn = icon.gameObject.AddComponent<Button>();
            }
            else
            {
                UIBasePage.RemoveAllButtonListeners(btn);
            }

            // The lambda captures this slot's item, so each slot opens info for its own item ID.
            HostPage.AddButtonEventListener(btn, (Button b) =>
            {
                HostPage.OnCilckShowItemInfo(b, item.ID);
            });
        }
        GameObject fx = FindElementGo(go, "Effect");
        Image imgBg = FindElement<Image>(go, "ImageFrame");
        var tableItem = DataTableMgr.Instance.GetItemTable(item.ID);
        // The effect object is shown only for items whose table quality is 5, and it is hidden for
        // every other item, including those with no table entry.
        if (tableItem != null && tableItem.Quality == 5)
        {
            if (fx != null)
                fx.SetActive(true);
        }
        else
        {
            if (fx != null)
                fx.SetActive(false);
        }
        UIUtility.FillFrameByID(item.ID, imgBg);
        Text txt = FindElement<Text>(go, "Amount");
        // The count is written without a null check, so the slot template needs an Amount child
        // with a Text.
        txt.text = item.Count.ToString();
    }
    #region 排名集合
    /// <summary>
    /// 返回排名集合
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    private string GetFuzzyRank(int rank)
    {
        // Returns an empty string when the table row is missing, when the rank lies outside
        // 1..mRankMax, or when no tier contains it.
        string rankString = string.Empty;
        Dictionary<int, TableBase> tableAllItems = DataTableMgr.Instance.GetTableByName("equip_lottery_rank");
        TableBase tableItem = null;
        if (tableAllItems != null && tableAllItems.TryGetValue(ActivityType, out tableItem))
        {
            EquipLotteryRankTable item = tableItem as EquipLotteryRankTable;
            // Relies on mRankMax already being set by the rank rows, which FillRankAndScore makes
            // sure of before calling this method.
            if (rank > 0 && rank <= mRankMax)
            {
                for (int i = 0; i < item.RankItems.Length; i++)
                {
                    if (item.RankItems[i].RankRange[0] > 0 && item.RankItems[i].RankRange[0] <= mRankMax)
                    {
                        // The loop does not stop at a match, so a later matching tier overwrites
                        // an earlier one. Example: rank 7 with tiers [1], [2,3] and [4,10] gives
                        // "4-10", and rank 1 gives "1".
                        if (item.RankItems[i].RankRange.Length == 1 && rank == item.RankItems[i].RankRange[0])
                        {
                            rankString = item.RankItems[i].RankRange[0].ToString();
                        }
                        else if (item.RankItems[i].RankRange.Length == 2 && item.RankItems[i].RankRange[0] <= rank && item.RankItems[i].RankRange[1] >= rank)
                        {
                            // A two-value tier whose ends are equal is shown as a single number
                            // rather than as a span like "5-5".
                            if (item.RankItems[i].RankRange[0] == item.RankItems[i].RankRange[1])
                            {
                                rankString = item.RankItems[i].RankRange[0].ToString();
                            }
                            else
                            {
                                rankString = item.RankItems[i].RankRange[0] + "-" + item.RankItems[i].RankRange[1];
                            }
                        }
                    }
                }
            }
        }
        return rankString;
    }
    #endregion
}
