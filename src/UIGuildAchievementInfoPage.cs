/*
 * Shows every guild achievement level as a horizontal row of cards. Each card has the guild flag,
 * the achievement icon, a star count, a finished mark, and the first level reward and daily
 * reward. InitOpenParam takes the current achievement and the achievement dictionary from the
 * current guild, and InitializePage builds all cards at once through FillAllAchievement.
 * FillContent shows the page and starts SetPos, which scrolls toward the current level. Cards and
 * stars are cloned from hidden templates only when no object with their name exists yet, and are
 * reused otherwise.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Assertions;

class UIGuildAchievementInfoPage : UIBasePage
{
    private GameObject mRoot;

    private ScrollRect mScroll;

    private GameObject mAchievementParent;
    private GameObject mAchievementOrigeItem;

    private GuildItem mCurGuild;
    private GuildAchievementData mCurrentAchievementData;
    private Dictionary<int, GuildAchievementData> mAchievementDic;

    public UIGuildAchievementInfoPage()
    {

    }

    public static UIBasePage Creator()
    {
        UIGuildAchievementInfoPage page = UIManager.Instance.UIRoot.AddComponent<UIGuildAchievementInfoPage>();
        page.PageID = UIPageIDs.PAGE_ID_GUILD_ACHIEVEMENT_INFO;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.IsShow3DBackground = false;
        page.StrAssetBundle = new string[] { "ui/guild:AchievementViewUIPage" };
        return page;
    }
    /// <summary>
    /// 从Json对象中获取打开Page的参数
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mCurGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        mCurrentAchievementData = mCurGuild.CurrentAchievementInfo;
        mAchievementDic = mCurGuild.AchievementDic;
    }

    /// <summary>
    /// 初始化页面
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        mRoot = FindElementGo("AchievementViewUIPage");
        mScroll = FindElement<ScrollRect>(mRoot, "ImgFrame/Mask");
        mAchievementParent = FindElementGo(mRoot, "ImgFrame/Mask/List");
        mAchievementOrigeItem = FindElementGo(mRoot, "ImgFrame/Mask/Group");
        // The template card is hidden. Clones are named "Item" plus the dictionary key.
        DisActiveGo(mAchievementOrigeItem);

        Button closeBtn = FindElement<Button>(mRoot, "ImgFrame/BtnClose");
        AddButtonEventListener(closeBtn, OnClickClose);

        FillAllAchievement();

    }

    public override void Dispose()
    {
        if (IsDisposed) return;

        mRoot = null;

        mScroll = null;

        mAchievementParent = null;
        mAchievementOrigeItem = null;

        mCurGuild = null;
        mCurrentAchievementData = null;
        mAchievementDic = null;

        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
        StartCoroutine(SetPos());

    }
    IEnumerator SetPos()
    {

        // After 0.1 s, the horizontal position is set to (level − 2) / (count − 2). Level 5 of 10
        // achievements gives 3 / 8 = 0.375, and level 2 gives 0, the left edge.
        yield return new WaitForSeconds(0.1f);
        int pos = mCurrentAchievementData.Level;
        mScroll.horizontalNormalizedPosition = (1f * (pos - 2)) / (mAchievementDic.Count - 2);

    }

    private void FillAllAchievement()
    {

        // Cards are filled in the dictionary's enumeration order, and each new clone is parented
        // after the existing ones.
        foreach (var item in mAchievementDic)
        {
            GuildAchievementData ach = item.Value;

            // A card is reused when a child named "Item" plus the key already exists, so refilling
            // does not duplicate cards.
            GameObject go = FindElementGo(mAchievementParent, "Item" + item.Key);
            if (go == null)
            {
                go = GameObject.Instantiate(mAchievementOrigeItem) as GameObject;
                go.name = "Item" + item.Key;
                go.transform.SetParent(mAchievementParent.transform);

                go.transform.localScale = mAchievementOrigeItem.transform.localScale;
            }

            Text ach_name = FindElement<Text>(go, "Title/Text");
            FillText(ach_name, ach.Name);

            Image logo = FindElement<Image>(go, "GrpFlag/Logo");
            Image bg = FindElement<Image>(go, "GrpFlag/bg");
            UIUtility.FillGuildFlag(logo, bg, mCurGuild.Flag);
            Image icon = FindElement<Image>(go, "GrpFlag/Dec");
            UIUtility.FillGuildAchievementIcon(icon, ach.Icon, bg, ach.BgIcon);

            //加载星级
            GameObject grpStars = FindElementGo(go, "GrpFlag/GrpStar"); ;
            GameObject star = FindElementGo(grpStars, "Star");
            // The child count is read before any star is cloned, and it bounds the hiding loop
            // below.
            int current = grpStars.transform.childCount;
            // Stars cycle from 1 to 3 with the level: level 4 gives 4 % 3 = 1 star, and level 6
            // gives 0, which becomes 3.
            int need11 = ach.Level % 3;
            if (need11 == 0)
            {
                need11 = 3;
            }
            for (int i = 0; i < need11; i++)
            {
                GameObject iGo = FindElementGo(grpStars, "Star" + i);
                if (iGo == null)
                {
                    iGo = GameObject.Instantiate(star) as GameObject;
                    iGo.name = "Star" + i;
                    iGo.transform.SetParent(grpStars.transform);
                    iGo.transform.localScale = star.transform.localScale;

                }

                ActiveGo(iGo);
            }

            for (int i = need11; i < current; i++)
            {
                GameObject iGo = FindElementGo(grpStars, "Star" + i);
                if (iGo != null)
                {
                    DisActiveGo(iGo);
                }
            }
            // The template "Star" is hidden last. It counts among the children, but only the
            // indexed clones "Star0" to "Star2" stay visible.
            DisActiveGo(star);


            GameObject isFinish = FindElementGo(go, "Finish");
            // Achievements at or below the guild's current level show the finished mark.
            if (ach.Level <= mCurrentAchievementData.Level)
            {
                ActiveGo(isFinish);
            }
            else
            {
                DisActiveGo(isFinish);
            }


            GameObject lvlRewardGo = FindElementGo(go, "BtnRewardUp");
            Image rewardIcon = FindElement<Image>(lvlRewardGo, "ImgIcon");
            Image rewardFrm = FindElement<Image>(lvlRewardGo, "ImgFrame");
            Text rewardInt = FindElement<Text>(lvlRewardGo, "LblNumber");

            ItemData[] rewardArr = ach.LevelRewards;
            // Only the first reward in each array is shown. An empty array hides the reward slot.
            if (rewardArr.Length > 0)
            {
                ItemData reward = rewardArr[0];
                Button rewardBtn = rewardIcon.GetComponent<Button>();
                // The first fill adds a Button to the icon. Later fills remove its old listeners,
                // so a click opens the item info only once.
                if (rewardBtn == null)
                {
                    if (rewardIcon != null)
                    {
                        rewardIcon.raycastTarget = true;
                        rewardBtn = rewardIcon.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    RemoveAllButtonListeners(rewardBtn);
                }
                // The lambda captures this iteration's reward, so each card's button opens its own
                // item.
                AddButtonEventListener(rewardBtn, (b) => OnCilckShowItemInfo(b, reward.ID));

                VirtualItem rewardItem = VirtualItem.Creator(reward.ID);
                UIUtility.FillIcon(rewardItem, rewardIcon);
                UIUtility.FillFrame(rewardItem, rewardFrm);

                // The level reward shows its count; the daily reward below has no count label.
                FillText(rewardInt, reward.Count);
                ActiveGo(lvlRewardGo);
            }
            else DisActiveGo(lvlRewardGo);


            GameObject dailyRewardGo = FindElementGo(go, "BtnRewarDown");
            rewardIcon = FindElement<Image>(dailyRewardGo, "ImgIcon");
            rewardFrm = FindElement<Image>(dailyRewardGo, "ImgFrame");

            rewardArr = ach.DailyRewards;
            if (rewardArr.Length > 0)
            {
                ItemData reward = rewardArr[0];
                Button rewardBtn = rewardIcon.GetComponent<Button>();
                if (rewardBtn == null)
                {
                    if (rewardIcon != null)
                    {
                        rewardIcon.raycastTarget = true;
                        rewardBtn = rewardIcon.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    RemoveAllButtonListeners(rewardBtn);
                }
                AddButtonEventListener(rewardBtn, (b) => OnCilckShowItemInfo(b, reward.ID));

                VirtualItem rewardItem = VirtualItem.Creator(reward.ID);
                UIUtility.FillIcon(rewardItem, rewardIcon);
                UIUtility.FillFrame(rewardItem, rewardFrm);

                ActiveGo(dailyRewardGo);
            }
            else DisActiveGo(dailyRewardGo);

            ActiveGo(go);
        }
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    private void OnClickClose()
    {
        Close();
    }
}
