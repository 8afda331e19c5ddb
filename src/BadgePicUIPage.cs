/*
 * Builds a two-column catalog page with a badge tab and an enchant tab: the left loop list shows
 * one cell per group, and the right list shows every entry of the selected group. Both data sets
 * are read once from data tables during InitializePage and grouped by type. Each tab's toggle
 * swaps the template cells and fill callbacks of both lists and resets the shared selection index.
 * A left cell's toggle moves that index and refills the right list, whose callbacks read the group
 * at that index from the active tab's data. The badge tab is switched on at the end of
 * initialization, so it is the tab shown first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class BadgePicUIPage : UIBasePage
{
    //base page settings
    public static UIBasePage Creator()
    {
		// Adds the page as a component on the shared UI root object and sets its page ID,
		// animation types and asset bundle entry before returning it.
		BadgePicUIPage panel = UIManager.Instance.UIRoot.AddComponent<BadgePicUIPage>();
		panel.PageID = UIPageIDs.PAGE_ID_BADGE_PIC;
		panel.PageAnimInType = 1;
		panel.PageAnimOutType = 0;
		panel.IsLoadFromResource = false;
		panel.IsTop = true;
		panel.StrAssetBundle = new string[1]{"ui/badge:BadgePicUIPage"};
		return panel;
    }

	/// <summary>
	/// These paths are looked up from the page root; the four list-item paths point at the cells
	/// that the tabs assign to the lists as templates.
	/// </summary>
	const string element_path_btn_close = @"BadgePicUIPage/ImgFrame/BtnClose";
    const string element_path_loop_scroll_left = @"BadgePicUIPage/ImgFrame/ListLeft";
    const string element_path_loop_scroll_right = @"BadgePicUIPage/ImgFrame/ListRight";
    const string element_path_loop_scroll_item_badge = @"BadgePicUIPage/ImgFrame/ListLeft/GrpBadge";
    const string element_path_loop_scroll_item_enchant = @"BadgePicUIPage/ImgFrame/ListLeft/GrpLogo";
    const string element_path_loop_scroll_item_badge_detail = @"BadgePicUIPage/ImgFrame/ListRight/GrpBadgeItem";
    const string element_path_loop_scroll_item_enchant_detail = @"BadgePicUIPage/ImgFrame/ListRight/GrpLogoItem";
    const string element_path_tog_badge = @"BadgePicUIPage/ImgFrame/GrpTap/Tab0";
	const string element_path_tog_enchant = @"BadgePicUIPage/ImgFrame/GrpTap/Tab1";

    /// <summary>
    /// Paths from here down are relative to a single cell, not to the page root; the star path
    /// takes an index from 0 to 5 through string.Format.
    /// </summary>
    const string element_path_badge_item_name = @"Name";
    const string element_path_badge_item_bigimg = @"Badge";
    const string element_path_badge_item_checkmark = @"CheckMark";
    const string element_path_badge_item_detail_tip = @"GrpItem/Detail";
    const string element_path_badge_item_detail_icon = @"GrpItem/GrpBadge/ImgBadge";
    const string element_path_badge_item_detail_frame = @"GrpItem/GrpBadge/ImgFrame";
    const string element_path_badge_item_detail_star_i = @"GrpItem/GrpBadge/GrpStar/Star{0}";

    const string element_path_enchant_item_name = @"Name";
    const string element_path_enchant_item_icon = @"GrpLogo/ImgLogo";
    const string element_path_enchant_item_frame = @"GrpLogo/ImgFrame";
    const string element_path_enchant_item_checkmark = @"CheckMark";
    const string element_path_enchant_item_detail_tip = @"GrpItem/Detail";
    const string element_path_enchant_item_detail_icon = @"GrpItem/GrpLogo/ImgLogo";
    const string element_path_enchant_item_detail_frame = @"GrpItem/GrpLogo/ImgFrame";

    LoopVerticalScrollRect mScrollRectLeft;
    LoopVerticalScrollRect mScrollRectRight;

    Transform mScrollItemBadge;
    Transform mScrollItemEnchant;
    Transform mScrollItemBadgeDetail;
    Transform mScrollItemEnchantDetail;

    /// <summary>
    /// Holds one inner list per badge or enchant type; after fetching, each badge group is in
    /// ascending star order and each enchant group is in ascending quality order.
    /// </summary>
    List<List<BadgeItem>> mBadgeItems;
    List<List<EnchantItem>> mEnchantItems;

    /// <summary>
    /// Index into the outer list of the active tab's data. The left cells use it to highlight a
    /// group and the right cells to pick the entries they show.
    /// </summary>
    int mSelectIdx;
    
    public override void InitializePage()
    {
        base.InitializePage();
        SetButtonEventListener(FindElement<Button>(element_path_btn_close), () =>
        {
            Close();
        });

        // Data must be fetched before the toggles below can fire, because their listeners read the
        // group counts.
        FetchBadgeData();
        FetchEnchantData();

        mScrollRectLeft = FindElement<LoopVerticalScrollRect>(element_path_loop_scroll_left);
        mScrollRectRight = FindElement<LoopVerticalScrollRect>(element_path_loop_scroll_right);

        mScrollItemBadge = FindElement<Transform>(element_path_loop_scroll_item_badge);
        mScrollItemEnchant = FindElement<Transform>(element_path_loop_scroll_item_enchant);
        mScrollItemBadgeDetail = FindElement<Transform>(element_path_loop_scroll_item_badge_detail);
        mScrollItemEnchantDetail = FindElement<Transform>(element_path_loop_scroll_item_enchant_detail);
        
        var tog_badge = FindElement<Toggle>(element_path_tog_badge);
        SetToggleEventListener(tog_badge, (b) =>
        {
            if (b)
            {
                // The previous tab's cells are destroyed before the template and callback change,
                // so no cell built from the other template is reused.
                mScrollRectLeft.DestroyCells();
                mScrollRectLeft.Cell = mScrollItemBadge;
                mScrollRectLeft.CellCallback = UpdateBadgeCell;
                mScrollRectRight.DestroyCells();
                mScrollRectRight.Cell = mScrollItemBadgeDetail;
                mScrollRectRight.CellCallback = UpdateBadgeDetailCell;

                // Switching tabs always resets the selection to the first group, before the left
                // cells mark it; with no groups the right list keeps its previous count.
                mSelectIdx = 0;
                mScrollRectLeft.totalCount = mBadgeItems.Count;
                mScrollRectLeft.RefreshCells();

                // Indexing group 0 of an empty list would throw, so the right list is only
                // refilled when at least one group exists.
                if(mBadgeItems.Count > mSelectIdx)
                {
                    mScrollRectRight.totalCount = mBadgeItems[mSelectIdx].Count;
                    mScrollRectRight.RefreshCells();
                }
            }
        });
        var tog_enchant = FindElement<Toggle>(element_path_tog_enchant);
        SetToggleEventListener(tog_enchant, (b) =>
        {
            if (b)
            {
                mScrollRectLeft.DestroyCells();
                mScrollRectLeft.Cell = mScrollItemEnchant;
                mScrollRectLeft.CellCallback = UpdateEnchantCell;
                mScrollRectRight.DestroyCells();
                mScrollRectRight.Cell = mScrollItemEnchantDetail;
                mScrollRectRight.CellCallback = UpdateEnchantDetailCell;


                // Same sequence as the badge tab, using the enchant templates, callbacks and
                // groups.
                mSelectIdx = 0;
                mScrollRectLeft.totalCount = mEnchantItems.Count;
                mScrollRectLeft.RefreshCells();

                if(mEnchantItems.Count > mSelectIdx)
                {
                    mScrollRectRight.totalCount = mEnchantItems[mSelectIdx].Count;
                    mScrollRectRight.RefreshCells();
                }
            }
        });
        // Turning the badge tab on runs its listener above, which builds both lists; until then
        // neither list has a cell template or callback.
        tog_badge.isOn = true;
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    public override void Dispose()
    {
        // Repeated calls return early, so the references are cleared and base disposal runs only
        // once.
        if (IsDisposed)
            return;
        
        mScrollRectLeft = null;
        mScrollRectRight = null;

        mScrollItemBadge = null;
        mScrollItemEnchant = null;
        mScrollItemBadgeDetail = null;
        mScrollItemEnchantDetail = null;

        mBadgeItems = null;
        mEnchantItems = null;
        
        base.Dispose();
    }

    void FetchBadgeData()
    {
        var badgesByType = new Dictionary<int, List<BadgeTableItem>>();
        var table = DataTableMgr.Instance.GetTableByName("badge");
        var tableEnum = table.GetEnumerator();
        while (tableEnum.MoveNext())
        {
            var tableData = tableEnum.Current.Value as BadgeTable;
            // Only the first row of each badge table entry is used; entries with no rows or with
            // badge type 0 are skipped.
            if (tableData.Items == null || tableData.Items.Length == 0 || tableData.Items[0].BadgeType == 0)
                continue;

            if(!badgesByType.ContainsKey(tableData.Items[0].BadgeType))
            {
                badgesByType.Add(tableData.Items[0].BadgeType, new List<BadgeTableItem>());
            }
            badgesByType[tableData.Items[0].BadgeType].Add(tableData.Items[0]);
        }

        // Dictionary values come out in no defined order, so the groups get their final order from
        // the sort at the end.
        var groups = new List<List<BadgeTableItem>>(badgesByType.Values);
        mBadgeItems = groups.ConvertAll<List<BadgeItem>>((a) =>
        {
            return a.ConvertAll<BadgeItem>((b) =>
            {
                // Each row becomes a BadgeItem built from its ID with two zero arguments; star and
                // quality are then read from that item by the sorts.
                return new BadgeItem(b.ID, 0, 0);
            });
        });
        // Sorts each group by ascending star, so index 0 holds the lowest-star badge; for example,
        // stars 3, 1, 2 become 1, 2, 3, and the star-1 badge is the one the left cell shows.
        PocHelper.DoForAll(mBadgeItems, (a) =>
        {
            a.Sort((lhs, rhs) =>
            {
                return lhs.Star - rhs.Star;
            });
        });
        // Groups are then ordered by the quality of their first badge; List.Sort is not stable, so
        // groups with equal quality can come out in any order.
        mBadgeItems.Sort((lhs, rhs) =>
        {
            return lhs[0].Quality - rhs[0].Quality;
        });
    }

    void FetchEnchantData()
    {
        var enchantsByType = new Dictionary<int, List<EnchantTable>>();
        var table = DataTableMgr.Instance.GetTableByName("enchants");
        var tableEnum = table.GetEnumerator();
        while (tableEnum.MoveNext())
        {
            var tableData = tableEnum.Current.Value as EnchantTable;
            // Enchant rows are grouped by EnchantType directly, and rows of type 0 are skipped.
            if (tableData.EnchantType == 0)
                continue;
            
            if(!enchantsByType.ContainsKey(tableData.EnchantType))
            {
                enchantsByType.Add(tableData.EnchantType, new List<EnchantTable>());
            }
            enchantsByType[tableData.EnchantType].Add(tableData);
        }

        var groups = new List<List<EnchantTable>>(enchantsByType.Values);
        mEnchantItems = groups.ConvertAll<List<EnchantItem>>((a) =>
        {
            return a.ConvertAll<EnchantItem>((b) =>
            {
                return new EnchantItem(b.ID);
            });
        });
        // Only the entries inside each group are sorted, by ascending quality; the groups
        // themselves keep the dictionary's enumeration order.
        PocHelper.DoForAll(mEnchantItems, (a) =>
        {
            a.Sort((lhs, rhs) =>
            {
                return lhs.Quality - rhs.Quality;
            });
        });
    }

    void UpdateBadgeCell(GameObject go, int idx)
    {
        // Returns without filling when the list asks for a row beyond the group count.
        if(mBadgeItems.Count <= idx)
            return;

        // The group's first item, which after sorting has the lowest star, represents the whole
        // group in the left list.
        var badgeItem = mBadgeItems[idx][0];
        UIUtility.FillText(go.transform, element_path_badge_item_name, badgeItem.Name);
        UIUtility.FillImage(go.transform, element_path_badge_item_bigimg, badgeItem.LoadBigImage());
        var toggle = go.GetComponent<Toggle>();
        if(toggle != null)
        {
            SetToggleEventListener(go.GetComponent<Toggle>(), (b) =>
            {
                // Reacts only when a different group is selected, so re-selecting the current cell
                // does not refresh the right list.
                if(b && mSelectIdx != idx)
                {
                    mSelectIdx = idx;
                    mScrollRectRight.totalCount = mBadgeItems[mSelectIdx].Count;
                    mScrollRectRight.RefreshCells();
                }
            });
            // Brings the reused cell's toggle in line with the selection, flipping isOn only when
            // it differs. When it turns on for the selected index, the listener sees mSelectIdx
            // equal to idx and does nothing.
            if(toggle.isOn != (idx == mSelectIdx))
                toggle.isOn = !toggle.isOn;
        }
    }

    void UpdateBadgeDetailCell(GameObject go, int idx)
    {
        // Both the selected group and the row index are checked, because the right list's count
        // can be left over from before a tab switch that found no groups.
        if(mBadgeItems.Count <= mSelectIdx)
            return;
        if(mBadgeItems[mSelectIdx].Count <= idx)
            return;
        
        var badgeItem = mBadgeItems[mSelectIdx][idx];
        UIUtility.FillImage(go.transform, element_path_badge_item_detail_icon, badgeItem.LoadItemIconSprite());
        UIUtility.FillFrame(badgeItem, FindElement<Image>(go, element_path_badge_item_detail_frame));
        // Shows the first Star of six star icons; for Star 3, Star0 to Star2 are visible and Star3
        // to Star5 are hidden.
        for(int i = 0; i < 6; i ++)
            UIUtility.SetVisible(go.transform, string.Format(element_path_badge_item_detail_star_i, i), i < badgeItem.Star);
        UIUtility.FillText(go.transform, element_path_badge_item_detail_tip, badgeItem.DetailString);
    }

    void UpdateEnchantCell(GameObject go, int idx)
    {
        if(mEnchantItems.Count <= idx)
            return;

        // The group's lowest-quality enchant stands for the group, and its quality picks the
        // frame.
        var enchantItem = mEnchantItems[idx][0];
        UIUtility.FillText(go.transform, element_path_enchant_item_name, enchantItem.Name);
        UIUtility.FillImage(go.transform, element_path_enchant_item_icon, enchantItem.LoadItemIconSprite());
        UIUtility.FillFrameByQuality(enchantItem.Quality, FindElement<Image>(go, element_path_enchant_item_frame));
        var toggle = go.GetComponent<Toggle>();
        if(toggle != null)
        {
            SetToggleEventListener(go.GetComponent<Toggle>(), (b) =>
            {
                if(b && mSelectIdx != idx)
                {
                    mSelectIdx = idx;
                    mScrollRectRight.totalCount = mEnchantItems[mSelectIdx].Count;
                    mScrollRectRight.RefreshCells();
                }
            });
            // Same toggle sync as the badge cells: the flip fires the listener, which ignores the
            // already selected index.
            if(toggle.isOn != (idx == mSelectIdx))
                toggle.isOn = !toggle.isOn;
        }
    }

    void UpdateEnchantDetailCell(GameObject go, int idx)
    {
        if(mEnchantItems.Count <= mSelectIdx)
            return;
        if(mEnchantItems[mSelectIdx].Count <= idx)
            return;
        
        var enchantItem = mEnchantItems[mSelectIdx][idx];
        UIUtility.FillImage(go.transform, element_path_enchant_item_detail_icon, enchantItem.LoadItemIconSprite());
        UIUtility.FillFrameByQuality(enchantItem.Quality, FindElement<Image>(go, element_path_enchant_item_detail_frame));
        UIUtility.FillText(go.transform, element_path_enchant_item_detail_tip, enchantItem.Description);
    }
}
