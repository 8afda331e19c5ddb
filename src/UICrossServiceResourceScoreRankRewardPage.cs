/*
 * Shows the cross-server score reward table: the local player's rank and the reward for the range
 * containing it, then one row per table entry with its rank range and up to four rewards.
 * FillMyInfo, FillScrollRect and GetFuzzyRank read the fields that GetInfoFromTable sets in
 * InitializePage, so the table must be read first. Each reward icon is made a button that opens
 * item info for its own item id. The player's rank is shown as the table range containing it
 * rather than always as the exact number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UICrossServiceResourceScoreRankRewardPage : UIBasePage 
{
    private GameObject mRoot;
    private GameObject mFrameGo;

    //跨服搬运
    private CrossServiceResourceData mResourceMgr;

    /// <summary>
    /// Table rows, each a rank range of one or two values plus its reward items; empty when the
    /// table is missing.
    /// </summary>
    private List<FreightRankInfoTable.stFreightRankInfoParam> mRankAndRewardList;//排名-奖励列表

    /// <summary>
    /// Range of the row containing the local player's rank, or a one-element list holding that rank
    /// when no row matches.
    /// </summary>
    private List<int> mRangeList;
    /// <summary>
    /// Rewards of that matched row, or an empty array so FillMyInfo hides every slot.
    /// </summary>
    private ItemData[] mRewardList;

    /// <summary>
    /// Largest rank any table row covers; a self rank above it is shown as beyond the table.
    /// </summary>
    private int mRankMax = 0;

    public UICrossServiceResourceScoreRankRewardPage()
    {

    }

    /// <summary>
    /// Adds the page component to the UI root and sets its open options: popup animation in, none
    /// out, the named asset bundle, kept on top, disposed automatically.
    /// </summary>
    public static UIBasePage Creator()
    {
        UICrossServiceResourceScoreRankRewardPage page = UIManager.Instance.UIRoot.AddComponent<UICrossServiceResourceScoreRankRewardPage>();
        page.PageID = UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK_REWARD;
        page.PageAnimInType = (int)EUIPageAnimInType.PopupOut;
        page.PageAnimOutType = 0;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/resource:CrossServiceResourceScoreRankRewardUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Registered here and removed in Dispose.
        EventMgr.Instance.AddEventListener((int)EUIEventID.GetSceneInfo, OnGetSceneInfo);

        mRoot = FindElementGo("CrossServiceResourceScoreRankRewardUIPage");
        mFrameGo = FindElementGo(mRoot, "ImgFrame");
        mResourceMgr = GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr;

        Text title = FindElement<Text>(mFrameGo, "Title");
        FillText(title, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_REWARD_TITLE"));
        Text topMyReward = FindElement<Text>(mFrameGo, "Mask/List/Title/Name");
        FillText(topMyReward, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_REWARD_TITLE2"));

        // Must run before FillContent, which reads the fields it sets.
        GetInfoFromTable();

        Button btnClose = FindElement<Button>(mFrameGo, "BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;

        EventMgr.Instance.RemoveEventListener((int)EUIEventID.GetSceneInfo, OnGetSceneInfo);

        mRoot = null;

        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();
        FillMyInfo();
        FillScrollRect();
        Show();
    }

    /// <summary>
    /// One pass over the table keeps the range and rewards of the row containing CurrentSelfRank, a
    /// later match replacing an earlier one, and tracks mRankMax: a one-value row sets it outright,
    /// a two-value row raises it only when its end is larger. With rows [1], [2,3], [4,20] and rank
    /// 10, mRangeList is [4,20] and mRankMax is 20.
    /// </summary>
    private void GetInfoFromTable()
    {
        FreightRankInfoTable table = DataTableMgr.Instance.GetFreightRankInfoTable((int)EStringTableType.EST_FreightScoreList);

        if(table != null)
        {
            mRankAndRewardList = table.data;
        }
        else
        {
            mRankAndRewardList = new List<FreightRankInfoTable.stFreightRankInfoParam>();
        }
        for (int i = 0; i < mRankAndRewardList.Count; i++)
        {
            FreightRankInfoTable.stFreightRankInfoParam item = mRankAndRewardList[i];
            List<int> RankRange = item.RankRange;
            if ((RankRange.Count == 1 && (mResourceMgr.CurrentSelfRank == RankRange[0])) ||
                (RankRange.Count > 1 && (mResourceMgr.CurrentSelfRank >= RankRange[0]) && (mResourceMgr.CurrentSelfRank <= RankRange[1])))
            {
                mRangeList = item.RankRange;
                mRewardList = item.RankRewards;
            }
            if (RankRange.Count == 1)
            {
                mRankMax = RankRange[0];
            }
            else if (RankRange.Count > 1 && mRankMax < RankRange[1])
            {
                mRankMax = RankRange[1];
            }
        }
        // Defaults keep FillMyInfo from meeting nulls; an unranked player with rank 0 gets [0],
        // which shows the no-reward-rank text.
        if (null == mRangeList)
        {
            mRangeList = new List<int>() { mResourceMgr.CurrentSelfRank };
        }
        if (null == mRewardList)
        {
            mRewardList = new ItemData[0] { };
        }
    }

    /// <summary>
    /// Fills the player's own row: the rank text (beyond mRankMax, fuzzy span, or not ranked), then
    /// the reward range, then the four reward slots.
    /// </summary>
    private void FillMyInfo()
    {
        GameObject goYouReward = FindElementGo(mFrameGo, "Mask/List/YourRank");

        Text text = FindElement<Text>(goYouReward, "Rank");
        GameObject goRank = FindElementGo(goYouReward, "Rank");

        Text topMyReward = FindElement<Text>(goYouReward, "Text");
        FillText(topMyReward, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_REWARD_SEND_TIME"));

        if(mResourceMgr.CurrentSelfRank > mRankMax)
        {
            FillText(text, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_YOUR_RANK_AFTER_MAX"), mRankMax));
        }
        else if(mResourceMgr.CurrentSelfRank > 0)
        {
            FillText(text, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_YOUR_RANK"), GetFuzzyRank(mResourceMgr.CurrentSelfRank)));
        }
        else
        {
            FillText(text, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_NO_RANK"));
        }

        text = FindElement<Text>(goYouReward, "Rank/RewardRank");
        // A range starting at zero or below shows the null-rank text; one value, or two equal
        // values, uses the single-rank text; otherwise the start-end text.
        if(mRangeList.Count > 0 && mRangeList[0] <= 0)
        {
            FillText(text, KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_RANK_NULL"));
        }
        else if(mRangeList.Count == 1)
        {
            FillText(text, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_RANK_REWARD_A"), mRangeList[0]));
        }
        else if (mRangeList.Count == 2 && mRangeList[0] == mRangeList[1])
        {
            FillText(text, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_RANK_REWARD_A"), mRangeList[0]));
        }
        else
        {
            FillText(text, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_RANK_REWARD_B"), mRangeList[0], mRangeList[1]));
        }

        ActiveGo(goRank);
       
        // Four slots, Reward0 to Reward3, are looked up; rewards past the fourth are not shown and
        // unused slots are hidden.
        GameObject[] objs = new GameObject[4];
        for (int i = 0; i < objs.Length; ++i)
        {
            objs[i] = FindElementGo(goYouReward, "Reward" + i);
        }

        for (int i = 0; i < objs.Length; ++i)
        {
            if (mRewardList.Length > i)
            {
                Image image = objs[i].GetComponent<Image>();

                UIUtility.FillSpesialIcon(mRewardList[i].ID, image);

                // An icon without a Button gets one and is made a raycast target; an existing
                // Button has its listeners cleared first so refills do not stack handlers.
                Button button = image.GetComponent<Button>();
                if (button == null)
                {
                    if (image != null)
                    {
                        image.raycastTarget = true;
                        button = image.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    RemoveAllButtonListeners(button);
                }

                // Copied into a local on each pass so each closure opens its own item.
                int itemId = mRewardList[i].ID;
                AddButtonEventListener(button, (_btn) => { OnCilckShowItemInfo(_btn, itemId); });

                text = FindElement<Text>(objs[i], "Amount");
                FillText(text, mRewardList[i].Count);

                ActiveGo(objs[i]);
            }
            else
            {
                DisActiveGo(objs[i]);
            }
        }


    }

    /// <summary>
    /// Clones the GrpReward/Rank template once per table row under GrpReward, writes its range with
    /// the single or span text, and fills four reward slots the same way FillMyInfo does.
    /// </summary>
    private void FillScrollRect()
    {
        ScrollRect ScrollMask = FindElement<ScrollRect>(mFrameGo, "Mask");


        GameObject goGrpReward = FindElementGo(mFrameGo, "Mask/List/GrpReward");
        GameObject goReward = FindElementGo(mFrameGo, "Mask/List/GrpReward/Rank");

        GameObject[] objs = new GameObject[4];
        for (int i = 0; i < mRankAndRewardList.Count; i++)
        {
            GameObject go = GameObject.Instantiate(goReward);
            go.transform.SetParent(goGrpReward.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            ActiveGo(go);

            GameObject goBG = FindElementGo(go, "bg");
            // Even rows show the bg object, giving alternating stripes.
            if (i%2 == 0)
            {
                ActiveGo(goBG);
            }
            else
            {
                DisActiveGo(goBG);
            }

            Text text = FindElement<Text>(go, "Rank");
            if (mRankAndRewardList[i].RankRange.Count == 1)
            {
                FillText(text, string.Format(KeywordsMgr.T("EXPEDITION_RANK_A"), mRankAndRewardList[i].RankRange[0]));
            }
            else if (mRankAndRewardList[i].RankRange.Count == 2 && (mRankAndRewardList[i].RankRange[0] == mRankAndRewardList[i].RankRange[1]))
            {
                FillText(text, string.Format(KeywordsMgr.T("EXPEDITION_RANK_A"), mRankAndRewardList[i].RankRange[0]));
                
            }
            else
            {
                FillText(text, string.Format(KeywordsMgr.T("EXPEDITION_RANK_B"), mRankAndRewardList[i].RankRange[0], mRankAndRewardList[i].RankRange[1]));
            }

            for (int j = 0; j < objs.Length; ++j)
            {
                objs[j] = FindElementGo(go, "Reward" + j);
            }

            for (int j = 0; j < objs.Length; ++j)
            {
                if (mRankAndRewardList[i].RankRewards.Length > j)
                {
                    Image image = objs[j].GetComponent<Image>();

                    UIUtility.FillSpesialIcon(mRankAndRewardList[i].RankRewards[j].ID, image);

                    Button button = image.GetComponent<Button>();
                    if (button == null)
                    {
                        if (image != null)
                        {
                            image.raycastTarget = true;
                            button = image.gameObject.AddComponent<Button>();
                        }
                    }
                    else
                    {
                        RemoveAllButtonListeners(button);
                    }

                    int itemId = mRankAndRewardList[i].RankRewards[j].ID;
                    AddButtonEventListener(button, (_btn) => { OnCilckShowItemInfo(_btn, itemId); });

                    text = FindElement<Text>(objs[j], "Amount");
                    FillText(text, mRankAndRewardList[i].RankRewards[j].Count);

                    ActiveGo(objs[j]);
                }
                else
                {
                    DisActiveGo(objs[j]);
                }
            }
        }

        // Resets the list's y position to 0 after the rows are added, so it starts at the top.
        GameObject ListReward = FindElementGo(mFrameGo, "Mask/List");
        Vector3 v = ListReward.transform.localPosition;
        v.y = 0;
        ListReward.transform.localPosition = v;
    }

    private void OnClickClose()
    {
        Close(null);
    }

    private void OnGetSceneInfo(CoreEvent evt)
    {
        // Clears the loading popup; a non-zero code shows the server message.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        int code = (int)evt.Data;
        if (code == 0)//检测是否请求成功
        {
           
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(code);
        }
    }

    //根据排名作模糊处理
    private string GetFuzzyRank(int rank)
    {
        string str = string.Empty;
        // Returns empty for ranks of zero or less or above mRankMax. Only rows whose start is
        // above 0 and below mRankMax are checked, and the last matching row wins; with rows [1],
        // [2,3], [4,20] and mRankMax 20, rank 10 gives "4-20" and rank 1 gives "1".
        if(rank > 0 && rank <= mRankMax)
        {
            for (int i = 0; i < mRankAndRewardList.Count; i++)
            {
                if (mRankAndRewardList[i].RankRange[0] > 0 && mRankAndRewardList[i].RankRange[0] < mRankMax)
                {
                    if (mRankAndRewardList[i].RankRange.Count == 1)
                    {
                        if (rank == mRankAndRewardList[i].RankRange[0])
                        {
                            str = mRankAndRewardList[i].RankRange[0].ToString();
                        }
                    }
                    else if (mRankAndRewardList[i].RankRange.Count == 2 &&
                        (mRankAndRewardList[i].RankRange[0] <= rank) &&
                        (mRankAndRewardList[i].RankRange[1] >= rank))
                    {
                        if (mRankAndRewardList[i].RankRange[0] == mRankAndRewardList[i].RankRange[1])
                        {
                            str = mRankAndRewardList[i].RankRange[0].ToString();
                        }
                        else
                        {
                            str = mRankAndRewardList[i].RankRange[0] + "-" + mRankAndRewardList[i].RankRange[1];
                        }
                    }
                }
            }
        }


        return str;
    }
}
