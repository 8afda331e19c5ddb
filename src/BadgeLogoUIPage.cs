/*
 * Lets the player choose an enchant item from the badge inventory for a badge. InitOpenParam finds
 * the badge equipped by the fellow id it is given. InitializePage builds the list — enchant items
 * only, limited by the badge's stars, sorted by quality — and hooks it to a recycling scroll view.
 * Show then sizes and refreshes the scroll, or shows an empty panel that leads to the illustrated
 * page. Choosing a cell closes the page and dispatches HERO_BADGE_GLYPH_SELECT with the chosen
 * item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BadgeLogoUIPage : UIBasePage
{
    private const int MAX_SELECT_ITEM_COUNT = 4;

    private const string element_path_loop_scroll = "LogoUIPage/ImgFrame/ScrollRectContent";
    private const string element_path_btn_close = "LogoUIPage/ImgFrame/BtnClose";

    private LoopScrollRect mScrollRect;

    /// <summary>
    /// May stay null; then InitializePage applies no star filter.
    /// </summary>
    private BadgeItem mBadgeToEnchant;
    private List<EnchantItem> mEnchangeItems;

    public static UIBasePage Creator()
    {
        BadgeLogoUIPage ret = UIManager.Instance.UIRoot.AddComponent<BadgeLogoUIPage>();

        ret.PageID = UIPageIDs.PAGE_ID_BADGE_ENCHANT;
        ret.PageAnimInType = (int)UIBasePage.ANIM_FADEIN;
        ret.PageAnimOutType = (int)UIBasePage.ANIM_NO;
        ret.IsLoadFromResource = false;
        ret.IsTop = true;

        ret.StrAssetBundle = new string[] { "ui/badge:LogoUIPage" };

        return ret;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara != null && OpenPara.HasField("badge_item"))
        {
            // The "badge_item" value is a fellow id, used to find the badge that fellow has
            // equipped.
            mBadgeToEnchant = BadgeManager.Instance.GetEquipBadgeItemByFellowID(OpenPara["badge_item"].i);
        }
		
    }

    public override void Show()
    {
        base.Show();
        UpdateContent();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        SetButtonEventListener(FindElement<Button>(element_path_btn_close), () =>
        {
            Close();
        });

        // Only items of the enchant type that really are EnchantItem objects pass, so the cast
        // that follows cannot fail.
        List<EnchantItem> items = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemsByInventoryType((int)EInventoryType.BADGE)
            .FindAll(a => a.Type == (int)EItemType.BADGE_ENCHANT_ITEM && a as EnchantItem != null).ConvertAll(a => (EnchantItem)a);

        if (mBadgeToEnchant != null)
        { 
            // A 4-star badge keeps items needing 4 stars or fewer.
            items = items.FindAll(a => a.NeedBadgeStar <= mBadgeToEnchant.Star);
        }
        // Lowest quality first; List.Sort is not stable, so items of equal quality may change
        // order.
        items.Sort(delegate(EnchantItem a, EnchantItem b)
        {
            return a.Quality > b.Quality ? 1 : a.Quality < b.Quality ? -1 : 0;
        });

        mEnchangeItems = items;

        mScrollRect = FindElement<LoopVerticalScrollRect>(element_path_loop_scroll);
        if (mScrollRect != null)
        {
            // The callback must be in place before Show, because UpdateContent refreshes the
            // cells.
            mScrollRect.CellCallback = UpdateCellItem;
        }
		this.Show();
    }

    public override void Dispose()
    {
        mScrollRect = null;
        mBadgeToEnchant = null;
        mEnchangeItems = null;

        base.Dispose();
    }

    public void UpdateContent()
    {
        // An empty list hides the scroll and shows the GrpNo panel, whose click opens the
        // illustrated page, or an unlock message if that function is still locked.
        if (mEnchangeItems == null || mEnchangeItems.Count == 0)
        {
            DisActiveGo(FindElementGo(element_path_loop_scroll));
            ActiveGo(FindElementGo("LogoUIPage/ImgFrame/GrpNo"));
            SetButtonEventListener(FindElement<Button>("LogoUIPage/ImgFrame/GrpNo"), OnClickGrpNo);
            return;
        }

        // The count is set before the refresh so the scroll asks for exactly that many cells.
        mScrollRect.totalCount = mEnchangeItems.Count;
        mScrollRect.RefreshCells();
    }	
	
	private void OnClickGrpNo()
	{
        if (UIManager.Instance.CheckFunction(EFunctionSpec.EFunctionSpec_Illustrated))
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BADGE_PIC, null);
        }
        else
        {
            UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(EFunctionSpec.EFunctionSpec_Illustrated));
        }
	}

    private void UpdateCellItem(GameObject go, int idx)
    {
        // Guards against indexes past the end of the list.
        if (mEnchangeItems != null && mEnchangeItems.Count > idx)
        {
            UpdateItem(go.transform, mEnchangeItems[idx]);
        }
    }

    private void UpdateItem(Transform itemTransform, EnchantItem enchantItem)
    {
        if (itemTransform == null || enchantItem == null)
        {
            return;
        }
        UIUtility.FillImage(itemTransform, "GrpLogo/Logo/ImgLogo", enchantItem.LoadItemIconSprite());
        UIUtility.FillFrameByQuality(enchantItem.Quality, UIUtility.GetComponentByPath<Image>(itemTransform, "GrpLogo/Logo/ImgFrame", false));
        UIUtility.FillText(itemTransform, "GrpLogo/Logo/Amount", enchantItem.Count.ToString(), enchantItem.Count != 1);
        UIUtility.FillText(itemTransform, "GrpLogo/Detail", enchantItem.Description);
        UIUtility.FillText(itemTransform, "GrpLogo/ImgBG/LblName", ColorInfo.QualityString(enchantItem.Name, enchantItem.Quality));

        // The listener is set again each time a cell is reused, so its closure holds the item now
        // shown in that cell.
        SetButtonEventListener(FindElement<Button>(itemTransform.gameObject, "GrpLogo"), () =>
        {
            OnClickItem(itemTransform, enchantItem);
        });
    }

    private void OnClickItem(Transform itemTransform, EnchantItem item)
    {
        // The page closes before the event goes out; the chosen item is the event's data.
        Close();
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EVENT_CORE.HERO_BADGE_GLYPH_SELECT, item));
    }
}
