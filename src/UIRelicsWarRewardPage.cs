/*
 * Popup listing relic-war rewards from the war_reward table. InitializePage finds the two list
 * containers and the item template, then SortList splits the rows by type and orders each group by
 * remaining. FillContent clones the template once per row under ListMy or ListAll and fills its
 * rank label and reward icons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRelicsWarRewardPage : UIBasePage
{
    GameObject mRoot;
    GameObject mImgFrame;
    LoopScrollRect mScrollRect;
    List<WarReward> mListMy;
    List<WarReward> mListAll;
    List<WarReward> mList;
    GameObject mMaskListMy;
    GameObject mMaskListAll;
    GameObject mItem;

    public static UIBasePage Creator()
    {
        var ui = UIManager.Instance.UIRoot.AddComponent<UIRelicsWarRewardPage>();
        ui.PageID = UIPageIDs.PAGE_ID_RELIC_REWARD;
        ui.IsTop = true;
        ui.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        ui.PageAnimOutType = PageAnimType.ScaleOut;
        ui.IsAutoDispose = true;
        ui.IsShow3DBackground = false;
        ui.IsLoadFromResource = false;
        ui.StrAssetBundle = new string[] { "ui/dungeon:RelicsWarRewardPage" };

        return ui;
    }

    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("RelicsWarRewardPage");
        mImgFrame = FindElementGo(mRoot, "ImgFrame");
        mMaskListMy = FindElementGo(mImgFrame, "Mask/Conent/ListMy");
        mMaskListAll = FindElementGo(mImgFrame, "Mask/Conent/ListAll");
        mItem = FindElementGo(mImgFrame, "Mask/Item");

        var btn = FindElement<Button>(mImgFrame, "BtnClose");
        AddButtonEventListener(btn, OnClose);
        SortList();
    }

    /// <summary>
    /// Rows whose type is neither 1 nor 2 are dropped, so every mList entry is type 1 or type 2 and
    /// FillConent always takes one of its two branches.
    /// </summary>
    void SortList()
    {
        mListMy = new List<WarReward>();
        mListAll = new List<WarReward>();
        mList = new List<WarReward>();
        var _tables = DataTableMgr.Instance.GetTableByName("war_reward");
        for (int i = 0; i < _tables.Count; i++)
        {
            WarReward war = _tables[i] as WarReward;
            if (war.type == 1)
            {
                mListMy.Add(war);
            }
            if (war.type == 2)
            {
                mListAll.Add(war);
            }
        }

        // Pairwise swap sort: any later element with a smaller remaining is swapped into position
        // i, leaving remaining ascending. For example, [8,2,16]: at i=0, 8 swaps with 2, giving
        // [2,8,16], and no further swaps follow.
        for (int i = 0; i < mListMy.Count; i++)
        {
            for (int j = i + 1; j < mListMy.Count; j++)
            {
                if (mListMy[i].remaining > mListMy[j].remaining)
                {
                    WarReward info = new WarReward();
                    info = mListMy[i];
                    mListMy[i] = mListMy[j];
                    mListMy[j] = info;
                }
            }
        }

        // mList holds all type 1 rows first, then all type 2 rows, and clones are appended to
        // their containers in this order.
        mList.AddRange(mListMy);
        for (int i = 0; i < mListAll.Count; i++)
        {
            for (int j = i + 1; j < mListAll.Count; j++)
            {
                if (mListAll[i].remaining > mListAll[j].remaining)
                {
                    WarReward info = new WarReward();
                    info = mListAll[i];
                    mListAll[i] = mListAll[j];
                    mListAll[j] = info;
                }
            }
        }
        mList.AddRange(mListAll);
    }

    public override void FillContent()
    {
        base.FillContent();
        FillConent();
        Show();
    }

    /// <summary>
    /// Each row gets its own clone of mItem, and the clone's Image child carries the rank badge for
    /// both types.
    /// </summary>
    void FillConent()
    {
        for (int i = 0; i < mList.Count; i++)
        {
            var war = mList[i];
            GameObject itemCopy = UnityEngine.Object.Instantiate(mItem);
            Image image = UIUtility.FindComponent<Image>(itemCopy, "Image");

            if (war.type == 1)
            {
                UIBasePage.DisActiveGo(FindElementGo(itemCopy, "Text"));
                UIBasePage.ActiveGo(FindElementGo(itemCopy, "Image"));
                itemCopy.transform.SetParent(mMaskListMy.transform);
                // Type 1 picks the badge by threshold: remaining 12 is below 16 but at least 8, so
                // jl8q; a value of 1 or less gives gj.
                if (war.remaining >= 16) MLManager.SetImage(image, "relicsfight_text_jl16q");
                else if (war.remaining >= 8) MLManager.SetImage(image, "relicsfight_text_jl8q");
                else if (war.remaining >= 4) MLManager.SetImage(image, "relicsfight_text_jl4q");
                else if (war.remaining >= 2) MLManager.SetImage(image, "relicsfight_text_jljs");
                else MLManager.SetImage(image, "relicsfight_text_gj");
            }
            else if (war.type == 2)
            {
                itemCopy.transform.SetParent(mMaskListAll.transform);
                UIBasePage.DisActiveGo(FindElementGo(itemCopy, "Image"));
                UIBasePage.ActiveGo(FindElementGo(itemCopy, "Text"));
                // Type 2 first shows "In Top" plus remaining as text. Only the exact values 16, 8,
                // 4, 2 and 1 swap it for the matching badge, so 32 keeps the text "In Top32".
                UIBasePage.FillText(FindElement<Text>(itemCopy, "Text"), "In Top" + mList[i].remaining);
                if (war.remaining == 16)
                {
                    MLManager.SetImage(image, "relicsfight_text_jl16q");
                    UIBasePage.DisActiveGo(FindElementGo(itemCopy, "Text"));
                    UIBasePage.ActiveGo(FindElementGo(itemCopy, "Image"));
                }
                else if (war.remaining == 8)
                {
                    MLManager.SetImage(image, "relicsfight_text_jl8q");
                    UIBasePage.DisActiveGo(FindElementGo(itemCopy, "Text"));
                    UIBasePage.ActiveGo(FindElementGo(itemCopy, "Image"));
                }
                else if (war.remaining == 4)
                {
                    MLManager.SetImage(image, "relicsfight_text_jl4q");
                    UIBasePage.DisActiveGo(FindElementGo(itemCopy, "Text"));
                    UIBasePage.ActiveGo(FindElementGo(itemCopy, "Image"));
                }
                else if (war.remaining == 2)
                {
                    MLManager.SetImage(image, "relicsfight_text_jljs");
                    UIBasePage.DisActiveGo(FindElementGo(itemCopy, "Text"));
                    UIBasePage.ActiveGo(FindElementGo(itemCopy, "Image"));
                }
                else if (war.remaining == 1)
                {
                    MLManager.SetImage(image, "relicsfight_text_gj");
                    UIBasePage.DisActiveGo(FindElementGo(itemCopy, "Text"));
                    UIBasePage.ActiveGo(FindElementGo(itemCopy, "Image"));
                }
            }
            // Scale is reset after SetParent, which keeps world scale by default and could
            // otherwise leave the clone scaled by its container.
            itemCopy.transform.localScale = Vector3.one;

            GameObject goReward = FindElementGo(itemCopy, "Reward");
            // Each existing slot under Reward shows rewardInfo[j] while j is within the array;
            // extra slots are hidden. For example, 4 slots and 2 rewards show slots 0 and 1 and
            // hide 2 and 3.
            for (int j = 0; j < goReward.transform.childCount; j++)
            {
                if (j < war.rewardInfo.Length)
                {
                    GameObject go = goReward.transform.GetChild(j).gameObject;
                    Image imgItem = FindElement<Image>(go, "ImgItem");
                    UIUtility.FillIcon(war.rewardInfo[j].ID, imgItem);

                    if (imgItem != null)
                    {
                        imgItem.raycastTarget = true;
                        Button imgBtn = imgItem.GetComponent<Button>();
                        if (imgBtn == null)
                        {
                            imgBtn = imgItem.gameObject.AddComponent<Button>();
                        }
                        else
                        {
                            UIBasePage.RemoveAllButtonListeners(imgBtn);
                        }
                        ItemData item = war.rewardInfo[j];
                        // item is a per-iteration local, so each button's lambda opens info for
                        // its own reward ID.
                        AddButtonEventListener(imgBtn, (btn) =>
                        {
                            OnCilckShowItemInfo(btn, item.ID);
                        });
                    }

                    Image imgFrame = FindElement<Image>(go, "ImgItem/ImgFrame");
                    UIUtility.FillFrameByID(war.rewardInfo[j].ID, imgFrame);

                    Text itemLevel = FindElement<Text>(go, "ImgItem/Level");
                    UIBasePage.FillText(itemLevel, war.rewardInfo[j].Count);
                    // Counts of 10000 or more are shown in thousands with a k suffix, so 25000
                    // becomes 25k; smaller counts are shown as they are.
                    if (war.rewardInfo[j].Count >= 10000)
                    {
                        UIBasePage.FillText(itemLevel, (war.rewardInfo[j].Count / 1000) + "k");
                    }
                    else
                    {
                        UIBasePage.FillText(itemLevel, war.rewardInfo[j].Count);
                    }

                    UIBasePage.ActiveGo(go);
                }
                else
                {
                    UIBasePage.DisActiveGo(goReward.transform.GetChild(j).gameObject);
                }
            }
            UIBasePage.ActiveGo(itemCopy);
        }
    }

    void OnClose()
    {
        Close();
    }
}
