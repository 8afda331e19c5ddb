/*
 * Runs the badge detail screen: a scrolling badge list on the left, the chosen badge's large view
 * in the centre, and a right panel with two tabs. One tab upgrades the badge by using another
 * badge with the same ID, and the other attaches an enchant item. Every fill method reads
 * mCurrentItem, which InitOpenParam sets from the open parameters, InitializePage falls back to
 * the first badge, and OnSelectItem replaces. Requests go to BadgeManager, and results come back
 * as EventMgr events, which InitializePage subscribes to and Dispose unsubscribes from. While the
 * level-up animation runs, mbDoingAnim makes most button handlers return early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ScrollRect = UnityEngine.UI.ScrollRect;

public class BadgeDetailUIPage : UIBasePage
{
	/// <summary>
	/// Adds the page component to the UI root and configures it. The bundle list holds three
	/// "bundle:asset" entries: the main page and the two overlay panels that InitializePage later
	/// finds under element_path_enchant_compare and element_path_relife_ui.
	/// </summary>
	public static UIBasePage Creator()
	{
		BadgeDetailUIPage page = UIManager.Instance.UIRoot.AddComponent<BadgeDetailUIPage>();
		page.PageID = UIPageIDs.PAGE_ID_BADGE_DETAIL;
		page.PageAnimInType = 1;
		page.PageAnimOutType = 0;
		page.IsLoadFromResource = false;
		page.IsTop = true;
		page.StrAssetBundle = new string[] { "ui/badge:BadgeDetailUIPage", "ui/badge:ChangeLogoUIPage",
											 "ui/badge:BadgeRelifeUIPage" };
		page.BodyOffset = new Vector2(48, 0);
		return page;
	}

	/// <summary>
	/// Paths that start with "BadgeDetailUIPage/" are looked up from the page. Shorter paths are
	/// relative to the cell, part or panel GameObject passed to the fill method that uses them.
	/// </summary>
	public const string element_path_main_body = "BadgeDetailUIPage";

	public const string element_path_scroll_rect = "BadgeDetailUIPage/ImgFrame/ScrollRectContent";
	public const string element_path_item_img_icon = "ImgBadge";
	public const string element_path_item_img_frame = "ImgFrame";
	/// <summary>
	/// string.Format replaces {0} with a star index from 0 to 5. The loops show star i only when i
	/// is less than the badge's Star value.
	/// </summary>
	public const string element_path_item_star_i = "GrpStar/Star{0}";
	public const string element_path_item_txt_level = "LblNumberLevel";
	public const string element_path_item_Weared = "ImgEquiped";

	public const string element_path_img_big_icon = "BadgeDetailUIPage/GrpMid/GrpBadge/Badge";
	public const string element_path_center_item_star_i = "BadgeDetailUIPage/GrpMid/GrpInfo/GrpStar/Star{0}";
	public const string element_path_center_item_name = "BadgeDetailUIPage/GrpMid/GrpInfo/GrpName/ContainerName/LblName";
	public const string element_path_center_item_txt_equip = "BadgeDetailUIPage/GrpMid/Text";
	public const string element_path_btn_info = "BadgeDetailUIPage/GrpMid/GrpInfo/BtnInfo";
	public const string element_path_btn_reset = "BadgeDetailUIPage/GrpMid/GrpInfo/BtnRelife";

	public const string element_path_toggle_0 = "BadgeDetailUIPage/GrpRight/TabAll/Tab0";
	public const string element_path_toggle_1 = "BadgeDetailUIPage/GrpRight/TabAll/Tab1";
	public const string element_path_logo_part = "BadgeDetailUIPage/GrpRight/ImgFrameRight/LogoPart";
	public const string element_path_strength_part = "BadgeDetailUIPage/GrpRight/ImgFrameRight/StrengthPart";
	
	/// <summary>
	/// Relative to the StrengthPart GameObject that FillStrengthPart receives.
	/// </summary>
	public const string element_path_strength_part_badge_item = "GrpUp/GrpBadge";
	public const string element_path_strength_part_badge_detail = "GrpUp/GrpNow/Tip";
	
	public const string element_path_strength_part_grp_down = "GrpDown";
	public const string element_path_strength_part_grp_max = "GrpMax";
	public const string element_path_strength_part_grp_next_detail = "GrpDown/GrpNext/Tip";

	public const string element_path_strength_part_grp_need_badge_item = "GrpDown/GrpNeed/GrpBadge";
	public const string element_path_strength_part_txt_have_count = "GrpDown/GrpNeed/Amount";
	public const string element_path_strength_part_btn_add = "GrpDown/GrpNeed/BtnAdd";
	public const string element_path_strength_part_btn_find = "GrpDown/GrpNeed/BtnFind";

	public const string element_path_strength_part_btn_go = "GrpDown/BtnGo";


	/// <summary>
	/// Relative to the LogoPart GameObject that FillLogoPart receives.
	/// </summary>
	public const string element_path_logo_part_btn_add = "GrpUp/BtnAdd";
	public const string element_path_logo_part_img_icon = "GrpUp/ImgIcon";
	public const string element_path_logo_part_img_frame = "GrpUp/ImgFrame";

	public const string element_path_logo_part_grp_down = "GrpDown";
	public const string element_path_logo_part_grp_no = "GrpNo";
	public const string element_path_logo_part_tip = "GrpDown/Tip";
	public const string element_path_logo_part_name = "GrpDown/Title/Text";
	public const string element_path_logo_part_grp_confirm = "GrpDown/GrpOK";
	public const string element_path_logo_part_btn_confirm = "GrpDown/GrpOK/BtnGo";
	public const string element_path_logo_part_btn_cancel = "GrpDown/GrpOK/BtnCancel";
	public const string element_path_logo_part_grp_change = "GrpDown/GrpChange";
	public const string element_path_logo_part_btn_change = "GrpDown/GrpChange/BtnChange";


	/// <summary>
	/// The GrpLeft side shows the enchant already on the badge and GrpRight shows the newly picked
	/// one. The item paths below are relative to either side.
	/// </summary>
	public const string element_path_enchant_compare = "ChangeLogoUIPage";
	public const string element_path_enchant_compare_left = "ChangeLogoUIPage/ImgFrame/GrpLeft";
	public const string element_path_enchant_compare_right = "ChangeLogoUIPage/ImgFrame/GrpRight";
	public const string element_path_enchant_compare_btn_comfirm = "ChangeLogoUIPage/ImgFrame/BtnOK";
	public const string element_path_enchant_compare_btn_cancel = "ChangeLogoUIPage/ImgFrame/BtnCancel";
	public const string element_path_enchant_compare_item_tip = "Tip";
	public const string element_path_enchant_compare_item_icon = "GrpLogo/ImgLogo";
	public const string element_path_enchant_compare_item_frame = "GrpLogo/ImgFrame";
	public const string element_path_enchant_compare_item_name = "GrpLogo/Name";

	/// <summary>
	/// Item paths are relative to each clone of the Item0 template that ShowRelifeUI creates.
	/// </summary>
	public const string element_path_relife_ui = "BadgeRelifeUIPage";
	public const string element_path_relife_ui_item = "ImgFrame/GrpItem/Mask/GridContent/Item0";
	public const string element_path_relife_ui_confirm = "ImgFrame/BtnOK";
	public const string element_path_relife_ui_close = "ImgFrame/BtnClose";
	public const string element_path_relife_ui_item_icon = "ImgItem";
	public const string element_path_relife_ui_item_frame = "ImgFrame";
	public const string element_path_relife_ui_item_name = "Name";
	public const string element_path_relife_ui_item_start_i = "GrpStar/Star{0}";
	public const string element_path_relife_ui_item_level = "LblNumberLevel";
	public const string element_path_relife_ui_consume = "ImgFrame/NoDamage";

	/// <summary>
	/// Relative to the NoDamage GameObject handled by FillConsume.
	/// </summary>
	public const string element_path_consume_icon = "Diamond";
	public const string element_path_consume_count = "Cost";

	/// <summary>
	/// One-shot effects played through PageEffectMgr when an enchant has just been applied.
	/// GetQualityActiveEfxName chooses one of the three by quality.
	/// </summary>
	public const string efx_active_blue = "EFX_badgedetail_light_blue_prefab";
	public const string efx_active_purple = "EFX_badgedetail_light_purple_prefab";
	public const string efx_active_yellow = "EFX_badgedetail_light_yellow_prefab";

	/// <summary>
	/// Looping effects shown while an applied enchant is displayed. StopBeforeEnchantKeepEffects
	/// turns off the other two so that only the one matching the quality stays on.
	/// </summary>
	public const string efx_keep_blue = "EFX_badgedetail_diaowen_blue_prefab";
	public const string efx_keep_purple = "EFX_badgedetail_diaowen_purple_prefab";
	public const string efx_keep_yellow = "EFX_badgedetail_diaowen_yellow_prefab";


	/// <summary>
	/// At this level or higher, the strength tab shows GrpMax instead of the upgrade controls.
	/// </summary>
	private const int max_badge_level = 10;

	/// <summary>
	/// ShowLevelUpEffect sets this to true and FillStarUpPage sets it back to false. While it is
	/// true, click handlers return without acting.
	/// </summary>
	private bool mbDoingAnim = false;
	/// <summary>
	/// The badge shown in the centre and right panels. It is compared by reference, both to find
	/// its list index and to decide which cell gets ImgLight.
	/// </summary>
	private BadgeItem mCurrentItem;
	/// <summary>
	/// 0 opens on the strength tab; any other value opens on the logo tab.
	/// </summary>
	private int mTabIndex;
	/// <summary>
	/// Material badge picked for the upgrade. OnUpgradeSelected sets it only when the picked
	/// badge's ID matches the current badge. It is cleared when the selection changes and after an
	/// upgrade result.
	/// </summary>
	private BadgeItem mSelectUpgradeItem;
	/// <summary>
	/// Enchant picked in the enchant page but not yet applied. When the current badge has no
	/// enchant, the logo tab previews this one with confirm and cancel buttons.
	/// </summary>
	private EnchantItem mSelectEnchantItem;

	/// <summary>
	/// Same list object as BadgeManager.Instance.BadgeItems. It feeds the scroll cells and the
	/// count of available upgrade materials.
	/// </summary>
	private List<BadgeItem> mBadgeItems;

	// prefab
	private GameObject mRoot;
	/// <summary>
	/// Transform of the cell that currently shows ImgLight, so that OnSelectItem can turn the light
	/// off on that cell before moving it.
	/// </summary>
	private Transform mChooseItem;
	private PageEffectMgr mPageEffectMgr;

	/// <summary>
	/// A recycling list that calls UpdateCellItem for each cell index it displays.
	/// </summary>
	private LoopVerticalScrollRect mScrollRect;

	/// <summary>
	/// Reads optional "item" (a badge instance ID) and "tab" fields. For example,
	/// {"item":1234,"tab":1} opens on that badge with the logo tab. A missing field keeps the
	/// default: a null item, which InitializePage replaces with the first badge, and tab 0.
	/// </summary>
	public override void InitOpenParam()
	{
		base.InitOpenParam();
		if (OpenPara != null && OpenPara.HasField("item"))
		{
			mCurrentItem = BadgeManager.Instance.GetBadgeItemByInstanceID((int)OpenPara["item"].i);
		}
		if (OpenPara != null && OpenPara.HasField("tab"))
		{
			mTabIndex = (int)OpenPara["tab"].i;
		}
	}

	/// <summary>
	/// Finds the page elements, hides both overlays, picks the fallback badge, sets the starting
	/// tab and subscribes to the five badge events that BadgeManager results arrive through.
	/// </summary>
	public override void InitializePage()
	{
		base.InitializePage();
		mRoot = FindElementGo(element_path_main_body);
		//TopMenu
		InitAutoRefreshTopMenu(FindElementGo("BadgeDetailUIPage/TopMenu"));
		//left
		GameObject item = FindElementGo("BadgeDetailUIPage/ImgFrame/ScrollRectContent/Item");
		// The template cell under the scroll content is hidden.
		DisActiveGo(item);
		mScrollRect = FindElement<LoopVerticalScrollRect>(element_path_scroll_rect);
		if (mScrollRect != null)
		{
			mScrollRect.CellCallback = UpdateCellItem;
		}
		// enchant
		SetUISortingOrderDiff(FindElementGo(element_path_enchant_compare), 2);
		SetUISortingOrderDiff(FindElementGo(element_path_relife_ui),2);
		DisActiveGo(FindElementGo(element_path_enchant_compare));
		DisActiveGo(FindElementGo(element_path_relife_ui));

		mBadgeItems = BadgeManager.Instance.BadgeItems;
		// Used when no "item" parameter was given or when the instance lookup returned null.
		if (mCurrentItem == null)
		{
			mCurrentItem = mBadgeItems[0];
		}
		mPageEffectMgr = new PageEffectMgr(this, element_path_main_body);

		Toggle toggleLeft = FindElement<Toggle>(element_path_toggle_0);
		Toggle toggleRight = FindElement<Toggle>(element_path_toggle_1);
		GameObject logoPart = FindElementGo(element_path_logo_part);
		GameObject strengthPart = FindElementGo(element_path_strength_part);
		// Only sets the starting tab. FillRight may later force the strength tab for badges with
		// fewer than 4 stars.
		if (toggleLeft != null && toggleRight != null)
		{
			if (mTabIndex == 0)
			{
				toggleLeft.isOn = true;
				toggleRight.isOn = false;
				ActiveGo(strengthPart);
				DisActiveGo(logoPart);
			}
			else
			{
				toggleLeft.isOn = false;
				toggleRight.isOn = true;
				DisActiveGo(strengthPart);
				ActiveGo(logoPart);
			}
		}
		// Each handler added here is removed with the same delegate in Dispose.
		EventMgr.Instance.AddEventListener((int)GameEvent.BADGE_DETAIL_UPGRADE_SELECT, OnUpgradeSelected);
		EventMgr.Instance.AddEventListener((int)GameEvent.BADGE_DETAIL_UPGRADE, OnUpgradeItem);
		EventMgr.Instance.AddEventListener((int)GameEvent.BADGE_DETAIL_ENCHANT_SELECT, OnEnchantSelected);
		EventMgr.Instance.AddEventListener((int)GameEvent.BADGE_DETAIL_ENCHANT, OnEnchantItem);
		EventMgr.Instance.AddEventListener((int)GameEvent.BADGE_DETAIL_RESET, OnResetItem);
	}

	/// <summary>
	/// Listeners are removed before the fields are cleared, so no event handler runs against the
	/// nulled state.
	/// </summary>
	public override void Dispose()
	{
		EventMgr.Instance.RemoveEventListener((int)GameEvent.BADGE_DETAIL_UPGRADE_SELECT, OnUpgradeSelected);
		EventMgr.Instance.RemoveEventListener((int)GameEvent.BADGE_DETAIL_UPGRADE, OnUpgradeItem);
		EventMgr.Instance.RemoveEventListener((int)GameEvent.BADGE_DETAIL_ENCHANT_SELECT, OnEnchantSelected);
		EventMgr.Instance.RemoveEventListener((int)GameEvent.BADGE_DETAIL_ENCHANT, OnEnchantItem);
		EventMgr.Instance.RemoveEventListener((int)GameEvent.BADGE_DETAIL_RESET, OnResetItem);

		mCurrentItem = null;
		mSelectUpgradeItem = null;
		mSelectEnchantItem = null;
		mBadgeItems = null;
		mRoot = null;
		mScrollRect = null;
		if (mPageEffectMgr != null)
		{
			mPageEffectMgr.Dispose();
			mPageEffectMgr = null;
		}
		base.Dispose();
	}

	#region Event

	/// <summary>
	/// Receives the enchant picked in the enchant page. If the badge has no enchant yet, the pick
	/// is previewed in the logo tab. Otherwise a side-by-side compare panel asks the user to
	/// confirm replacing the old enchant.
	/// </summary>
	private void OnEnchantSelected(CoreEvent ev)
	{
		EnchantItem eitem = ev.Data as EnchantItem;
		if (eitem != null)
		{
			mSelectEnchantItem = eitem;
			if (mCurrentItem.EnchantItem == null)
			{
				FillLogoPart(FindElementGo(element_path_logo_part));
			}
			else
			{
				ShowEnchantCompare(mCurrentItem.EnchantItem, mSelectEnchantItem);
			}
		}
	}

	private void ShowEnchantCompare(EnchantItem oldItem, EnchantItem newItem)
	{
		GameObject compare = FindElementGo(element_path_enchant_compare);
		FillCompareItem(FindElementGo(element_path_enchant_compare_left), oldItem);
		FillCompareItem(FindElementGo(element_path_enchant_compare_right), newItem);
		SetButtonEventListener(FindElement<Button>(element_path_enchant_compare_btn_comfirm), OnClickCompareConfirm);
		SetButtonEventListener(FindElement<Button>(element_path_enchant_compare_btn_cancel), OnClickCompareCancel);
		ActiveGo(compare);
	}

	/// <summary>
	/// Sends the replace request and closes the panel. The outcome arrives as BADGE_DETAIL_ENCHANT
	/// and is handled by OnEnchantItem.
	/// </summary>
	private void OnClickCompareConfirm()
	{
		if (mbDoingAnim == true)
		{
			return;
		}
		BadgeManager.Instance.RequestBadgeAddEnchant((int)mCurrentItem.InstanceId, mSelectEnchantItem.ID);
		DisActiveGo(FindElementGo(element_path_enchant_compare));
	}

	/// <summary>
	/// Drops the pick. The logo tab is not refilled because it still shows the existing enchant.
	/// </summary>
	private void OnClickCompareCancel()
	{
		if (mbDoingAnim == true)
		{
			return;
		}
		mSelectEnchantItem = null;
		DisActiveGo(FindElementGo(element_path_enchant_compare));
	}

	/// <summary>
	/// Does nothing when either side or the enchant is null, which leaves that side's previous
	/// contents in place.
	/// </summary>
	private void FillCompareItem(GameObject go, EnchantItem item)
	{
		if (go == null || item == null)
		{
			return;
		}
		UIUtility.FillText(go.transform, element_path_enchant_compare_item_tip, item.Description);
		UIUtility.FillImage(go.transform, element_path_enchant_compare_item_icon, item.LoadItemIconSprite());
		UIUtility.FillFrame(item, FindElement<Image>(go, element_path_enchant_compare_item_frame));
		UIUtility.FillText(go.transform, element_path_enchant_compare_item_name, ColorInfo.QualityString(item.Name, item.Quality));
	}

	/// <summary>
	/// Handles an applied enchant. It clears the pending pick, plays the one-shot effect for the
	/// new enchant's quality and refills the logo tab, which now takes the change-button branch.
	/// </summary>
	private void OnEnchantItem(CoreEvent ev)
	{
		mSelectEnchantItem = null;
		if (mCurrentItem != null && mCurrentItem.EnchantItem != null)
		{
			ShowEnchantActiveEffect(mCurrentItem.EnchantItem.Quality);
		}
		FillLogoPart(FindElementGo(element_path_logo_part));
	}

	/// <summary>
	/// Accepts a material only if it shares the current badge's ID. For example, with a current ID
	/// of 5, a picked badge with ID 7 is ignored and the previous material stays.
	/// </summary>
	private void OnUpgradeSelected(CoreEvent ev)
	{
		BadgeItem block = ev.Data as BadgeItem;
		if (block != null && mCurrentItem != null && block.ID == mCurrentItem.ID)
		{
			mSelectUpgradeItem = block;
			FillStrengthPart(FindElementGo(element_path_strength_part));
		}
	}

	/// <summary>
	/// Handles a level-up result. The consumed material is cleared, and the list, centre and
	/// strength tab are redrawn with the new level before the animation starts.
	/// </summary>
	private void OnUpgradeItem(CoreEvent ev)
	{
		mSelectUpgradeItem = null;
		FillLeft();
		FillCenter();
		FillStrengthPart(FindElementGo(element_path_strength_part));
		StartCoroutine(ShowLevelUpEffect());
	}

	/// <summary>
	/// Blocks input, plays two effects lasting 0.4 s and 0.5 s, waits one second and then opens the
	/// star-up panel. The block is lifted only at the end of FillStarUpPage.
	/// </summary>
	private IEnumerator ShowLevelUpEffect()
	{
		mbDoingAnim = true;
		GameObject effect = EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "EFX_badgedetailUIPage_prefab", SortingOrder, true);
		EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effect, 0.4f);
		GameObject effectBao = EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "EFX_badgedetailUIPage_1_prefab", SortingOrder, true);
		EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effectBao, 0.5f);
		yield return new WaitForSeconds(1f);
		ShowStarUpPage();
	}

	/// <summary>
	/// Loaded on first use and then reused, so later level-ups only refill it.
	/// </summary>
	GameObject StarUpPage = null;
	private void ShowStarUpPage()
	{
		if (StarUpPage == null)
		{
			ResMgr.Instance.LoadGameObjectAsset("ui/badge", "BadgeUpUIPage", OnStarUpPageLoad);
		}
		else
		{
			FillStarUpPage();
		}
	}

	/// <summary>
	/// Parents the loaded panel under the page body. Zero offsets make its edges match its anchors.
	/// Existing close listeners are removed before adding this one, so the close handler is
	/// registered only once.
	/// </summary>
	private void OnStarUpPageLoad(GameObject go)
	{
		if (go)
		{
			StarUpPage = go;
			go.transform.SetParent(PageBody.transform);
			RectTransform rt = go.GetComponent<RectTransform>();
			rt.offsetMin = Vector2.zero;
			rt.offsetMax = Vector2.zero;
			go.transform.localScale = Vector3.one;
			Button bnClose = FindElement<Button>(go, "BtnClose");
			RemoveAllButtonListeners(bnClose);
			AddButtonEventListener(bnClose, OnClickCloseStarUpPage);
			FillStarUpPage();
		}
	}

	/// <summary>
	/// Turns off the glow effect while the panel is up. The panel shows the badge before and after
	/// the level-up plus the new detail text, and the input block is released at the end.
	/// </summary>
	private void FillStarUpPage()
	{
		if (StarUpPage.activeInHierarchy == false)
		{
			ActiveGo(StarUpPage);
		}
		EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "EFX_fellowattrlaterload_glow_prefab", SortingOrder, false);
		GameObject badgeGo = FindElementGo(StarUpPage, "ImgFrame/Before");
		FillStarUpBadge(badgeGo, true);
		badgeGo = FindElementGo(StarUpPage, "ImgFrame/After");
		FillStarUpBadge(badgeGo, false);
		Text txt = FindElement<Text>(StarUpPage, "ImgFrame/GrpAttribute/Tip");
		FillText(txt, mCurrentItem.DetailString);
		mbDoingAnim = false;
	}

	/// <summary>
	/// Both sides use the current badge, because it has already been updated. The "before" side
	/// subtracts one level: at Level 3, Before shows "+2" and After shows "+3". The star count is
	/// the same on both sides.
	/// </summary>
	private void FillStarUpBadge(GameObject item, bool before)
	{
		Image icon = FindElement<Image>(item, "Item/ImgBadge");
		UIUtility.FillIcon(mCurrentItem, icon);
		icon = FindElement<Image>(item, "Item/ImgFrame");
		UIUtility.FillFrame(mCurrentItem, icon);
		GameObject starGo = FindElementGo(item, "Item/GrpStar");
		for (int i = 0; i < 6; i++)
		{
			GameObject star = FindElementGo(starGo, "Star" + i);
			if (i < mCurrentItem.Star)
			{
				ActiveGo(star);
			}
			else
			{
				DisActiveGo(star);
			}
		}
		Text nameGo = FindElement<Text>(item, "Item/Name");
		Text lvGo = FindElement<Text>(item, "Item/LblNumberLevel");
		if (before == true)
		{
			FillText(nameGo, ColorInfo.QualityString(mCurrentItem.GetFullNameWithLevel(mCurrentItem.Level - 1), mCurrentItem.Quality));
			FillText(lvGo, "+" + (mCurrentItem.Level - 1));
		}
		else
		{
			FillText(nameGo, ColorInfo.QualityString(mCurrentItem.GetFullNameWithLevel(mCurrentItem.Level), mCurrentItem.Quality));
			FillText(lvGo, "+" + mCurrentItem.Level);
		}
	}
	
	/// <summary>
	/// Restores the glow effect using the same 4-star threshold that FillCenter uses.
	/// </summary>
	private void OnClickCloseStarUpPage()
	{
		DisActiveGo(StarUpPage);
		if (mCurrentItem.Star >= 4)
		{
			EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "EFX_fellowattrlaterload_glow_prefab", SortingOrder, true);
		}
		else
		{
			EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "EFX_fellowattrlaterload_glow_prefab", SortingOrder, false);
		}
	}

	/// <summary>
	/// Handles the reborn result by redrawing all three areas.
	/// </summary>
	private void OnResetItem(CoreEvent ev)
	{
		FillLeft();
		FillCenter();
		FillRight();
	}

	#endregion

	#region Left Part

	/// <summary>
	/// Indexes beyond the list are ignored. The first time cell 0 is filled, it becomes
	/// mChooseItem, so OnSelectItem has a cell to turn the light off on.
	/// </summary>
	private void UpdateCellItem(GameObject go, int idx)
	{
		if (mBadgeItems != null && mBadgeItems.Count > idx)
		{
			if (idx == 0 && mChooseItem == null)
			{
				mChooseItem = go.transform;
			}
			FillBadgeItem(go.transform, mBadgeItems[idx], true);
		}
	}

	#endregion

	/// <summary>
	/// Hides the overlays through Show, then fills left, centre and right in that order.
	/// </summary>
	public override void FillContent()
	{
		base.FillContent();
		Show();
		FillLeft();
		FillCenter();
		FillRight();
	}

	public override void Show()
	{
		base.Show();
		DisActiveGo(FindElementGo(element_path_enchant_compare));
		DisActiveGo(FindElementGo(element_path_relife_ui));
	}

	#region Left Part

	/// <summary>
	/// Resizes the list, redraws the visible cells and scrolls to the current badge. If the badge
	/// is not in the list (index -1), it scrolls to 0.
	/// </summary>
	private void FillLeft()
	{
		mScrollRect.totalCount = mBadgeItems.Count;
		mScrollRect.RefreshCells();
		int index = mBadgeItems.FindIndex(a => a == mCurrentItem);
		mScrollRect.MoveTo(index < 0 ? 0 : index);
	}
	#endregion
	#region Center Part

	/// <summary>
	/// Shows the name, stars, large image and glow for the current badge. It also shows which
	/// fellow has the badge equipped and wires the reset and info buttons.
	/// </summary>
	private void FillCenter()
	{
		if (mCurrentItem == null)
		{
			return;
		}
		UIUtility.FillText(PageBody.transform, element_path_center_item_name, ColorInfo.QualityString(mCurrentItem.FullName, mCurrentItem.Quality));
		// Six star slots. For example, Star 3 shows slots 0, 1 and 2 and hides 3 to 5.
		for (int i = 0; i < 6; i++)
		{
			UIUtility.SetVisible(PageBody.transform, string.Format(element_path_center_item_star_i, i), i < mCurrentItem.Star);
		}
		UIUtility.FillImage(PageBody.transform, element_path_img_big_icon, mCurrentItem.LoadBigImage());
		if (mCurrentItem.Star >= 4)
		{
			EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "EFX_fellowattrlaterload_glow_prefab", SortingOrder, true);
		}
		else
		{
			EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "EFX_fellowattrlaterload_glow_prefab", SortingOrder, false);
		}
		// A FellowId of 0 or less skips the lookup, and if no fellow is found the equip text is
		// empty.
		var player = mCurrentItem.FellowId <= 0 ? null : GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mCurrentItem.FellowId);
		UIUtility.FillText(PageBody.transform, element_path_center_item_txt_equip, player != null ? string.Format(KeywordsMgr.T("MSG_BADGE_EQUIP_BY"), player.Name) : string.Empty);
		// The reset button is shown only when there are levels to reset.
		if (mCurrentItem.Level > 0)
		{
			ActiveGo(FindElementGo(element_path_btn_reset));
			SetButtonEventListener(FindElement<Button>(element_path_btn_reset), OnClickReset);
		}
		else
		{
			DisActiveGo(FindElementGo(element_path_btn_reset));
		}
		SetButtonEventListener(FindElement<Button>(element_path_btn_info), OnClickInfo);
	}
	#endregion
	#region Right Part

	/// <summary>
	/// Wires the two tab toggles, then decides which tab to show from the badge's star count and
	/// the toggles' current states.
	/// </summary>
	private void FillRight()
	{
		Toggle toggleLeft = FindElement<Toggle>(element_path_toggle_0);
		Toggle toggleRight = FindElement<Toggle>(element_path_toggle_1);
		GameObject logoPart = FindElementGo(element_path_logo_part);
		GameObject strengthPart = FindElementGo(element_path_strength_part);

		// The listeners capture the part GameObjects found above. Switching to the strength tab
		// also turns off the enchant loop effects.
		SetToggleEventListener(toggleLeft, (bool b) =>
		{
			if (b)
			{
				ActiveGo(strengthPart);
				DisActiveGo(logoPart);
				StopEnchantKeepEffects();
				FillStrengthPart(strengthPart);
			}
		});
		SetToggleEventListener(toggleRight, (bool b) =>
		{
			if (b)
			{
				ActiveGo(logoPart);
				DisActiveGo(strengthPart);
				FillLogoPart(logoPart);
			}
		});
		// Badges below 4 stars cannot take enchants, so the logo tab is hidden and the strength
		// tab is forced on.
		if (mCurrentItem.Star < 4)
		{
			toggleRight.isOn = false;
			toggleLeft.isOn = true;
			toggleRight.gameObject.SetActive(false);
			FillStrengthPart(strengthPart);
		}
		else
		{
			toggleRight.gameObject.SetActive(true);
			// Refills whichever tab is already on. If neither is on, the strength tab is switched
			// on.
			if (toggleLeft.isOn)
			{
				FillStrengthPart(strengthPart);
			}
			else if (toggleRight.isOn)
			{
				FillLogoPart(logoPart);
			}
			else
			{
				toggleLeft.isOn = true;
			}
		}
	}

	/// <summary>
	/// Has three states. With no enchant and no pick, it shows the empty group, with the add button
	/// only at 4 stars or more. With a pick but no applied enchant, it previews the pick with
	/// confirm and cancel. With an applied enchant, it shows that enchant with a change button and
	/// its loop effect.
	/// </summary>
	private void FillLogoPart(GameObject partGo)
	{
		if (mCurrentItem == null || partGo == null)
		{
			return;
		}
		if (mCurrentItem.EnchantItem == null && mSelectEnchantItem == null)
		{
			if (mCurrentItem.Star >= 4)
			{
				ActiveGo(FindElementGo(partGo, element_path_logo_part_btn_add));
			}
			else
			{
				DisActiveGo(FindElementGo(partGo, element_path_logo_part_btn_add));
			}
			DisActiveGo(FindElementGo(partGo, element_path_logo_part_img_icon));
			DisActiveGo(FindElementGo(partGo, element_path_logo_part_img_frame));
			DisActiveGo(FindElementGo(partGo, element_path_logo_part_grp_down));
			ActiveGo(FindElementGo(partGo, element_path_logo_part_grp_no));
			SetButtonEventListener(FindElement<Button>(partGo, element_path_logo_part_btn_add), OnClickEnchantAdd);
			StopEnchantKeepEffects();
		}
		else
		{
			// The applied enchant takes precedence over a pending pick.
			EnchantItem eitem = mCurrentItem.EnchantItem == null ? mSelectEnchantItem : mCurrentItem.EnchantItem;
			DisActiveGo(FindElementGo(partGo, element_path_logo_part_btn_add));
			ActiveGo(FindElementGo(partGo, element_path_logo_part_img_icon));
			ActiveGo(FindElementGo(partGo, element_path_logo_part_img_frame));
			ActiveGo(FindElementGo(partGo, element_path_logo_part_grp_down));
			DisActiveGo(FindElementGo(partGo, element_path_logo_part_grp_no));

			UIUtility.FillImage(partGo.transform, element_path_logo_part_img_icon, eitem.LoadItemIconSprite());

			// Raises the icon one canvas order above its parent.
			SetUISortingOrderDiff(FindElementGo(partGo, element_path_logo_part_img_icon), 1);

			UIUtility.FillFrame(eitem, FindElement<Image>(partGo, element_path_logo_part_img_frame));
			UIUtility.FillText(partGo.transform, element_path_logo_part_tip, eitem.Description);
			UIUtility.FillText(partGo.transform, element_path_logo_part_name, eitem.Name);
			if (mCurrentItem.EnchantItem != null)
			{
				DisActiveGo(FindElementGo(partGo, element_path_logo_part_grp_confirm));
				ActiveGo(FindElementGo(partGo, element_path_logo_part_grp_change));
				SetButtonEventListener(FindElement<Button>(partGo, element_path_logo_part_btn_change), OnClickEnchantChange);
				// For example, at quality 4 the blue and yellow loops are stopped and the purple
				// loop is shown.
				StopBeforeEnchantKeepEffects(GetQualityKeepEfxName(eitem.Quality));
				ShowEnchantKeepEffect(eitem.Quality);
			}
			else
			{
				ActiveGo(FindElementGo(partGo, element_path_logo_part_grp_confirm));
				DisActiveGo(FindElementGo(partGo, element_path_logo_part_grp_change));
				SetButtonEventListener(FindElement<Button>(partGo, element_path_logo_part_btn_confirm), OnClickEnchantConfirm);
				SetButtonEventListener(FindElement<Button>(partGo, element_path_logo_part_btn_cancel), OnClickEnchantCancel);
				StopEnchantKeepEffects();
			}
		}
	}

	/// <summary>
	/// Opens the enchant picker. The choice returns through BADGE_DETAIL_ENCHANT_SELECT.
	/// </summary>
	private void OnClickEnchantAdd()
	{
		if (mbDoingAnim == true)
		{
			return;
		}
		UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BADGE_ENCHANT);
	}

	private void OnClickEnchantChange()
	{
		if (mbDoingAnim == true)
		{
			return;
		}
		UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BADGE_ENCHANT);
	}

	/// <summary>
	/// Applies the previewed pick directly. No compare panel is needed because the badge has no
	/// enchant.
	/// </summary>
	private void OnClickEnchantConfirm()
	{
		if (mbDoingAnim == true)
		{
			return;
		}
		BadgeManager.Instance.RequestBadgeAddEnchant((int)mCurrentItem.InstanceId, mSelectEnchantItem.ID);
	}

	/// <summary>
	/// Discards the pick, and the logo tab returns to its empty state.
	/// </summary>
	private void OnClickEnchantCancel()
	{
		if (mbDoingAnim == true)
		{
			return;
		}
		mSelectEnchantItem = null;
		FillLogoPart(FindElementGo(element_path_logo_part));
	}

	/// <summary>
	/// Shows the badge and its current stats. Below max level, it also shows the next-level stats,
	/// the material slot and buttons that depend on how many spare copies exist.
	/// </summary>
	private void FillStrengthPart(GameObject partGo)
	{
		if (mCurrentItem == null)
		{
			return;
		}
		FillBadgeItem(FindElement<Transform>(partGo, element_path_strength_part_badge_item), mCurrentItem);
		FillText(FindElement<Text>(partGo, element_path_strength_part_badge_detail), mCurrentItem.DetailString);

		if (mCurrentItem.Level >= max_badge_level)
		{
			UIUtility.SetVisible(partGo.transform, element_path_strength_part_grp_max, true);
			UIUtility.SetVisible(partGo.transform, element_path_strength_part_grp_down, false);
		}
		else
		{
			UIUtility.SetVisible(partGo.transform, element_path_strength_part_grp_max, false);
			UIUtility.SetVisible(partGo.transform, element_path_strength_part_grp_down, true);
			FillText(FindElement<Text>(partGo, element_path_strength_part_grp_next_detail), mCurrentItem.UpgradeDetailString);
			// Until a material is picked, the slot shows the current badge's look without its
			// level, as a placeholder.
			FillBadgeItem(FindElement<Transform>(partGo, element_path_strength_part_grp_need_badge_item), mCurrentItem, false);
			SetButtonEventListener(FindElement<Button>(partGo, element_path_strength_part_grp_need_badge_item), OnClickUpgradeItem);

			// Counts other badges with the same ID, excluding the current instance by reference.
			// For example, with three copies of ID 5, one of which is current, the count is 2. A
			// count of 0 shows the find button instead of the add button.
			var count = PocHelper.CheckElementCount(mBadgeItems, (a) => { return a.ID == mCurrentItem.ID && a != mCurrentItem; });
			FillText(FindElement<Text>(partGo, element_path_strength_part_txt_have_count), count);
			if (count == 0)
			{
				DisActiveGo(FindElementGo(partGo, element_path_strength_part_btn_add));
				ActiveGo(FindElementGo(partGo, element_path_strength_part_btn_find));
				SetButtonEventListener(FindElement<Button>(partGo, element_path_strength_part_btn_find), OnClickUpgradeFind);
			}
			else
			{
				DisActiveGo(FindElementGo(partGo, element_path_strength_part_btn_find));
				// A picked material fills the slot with its own level, and the add button is
				// hidden.
				if (mSelectUpgradeItem != null)
				{
					FillBadgeItem(FindElement<Transform>(partGo, element_path_strength_part_grp_need_badge_item), mSelectUpgradeItem);
					DisActiveGo(FindElementGo(partGo, element_path_strength_part_btn_add));
				}
				else
				{
					FillBadgeItem(FindElement<Transform>(partGo, element_path_strength_part_grp_need_badge_item), mCurrentItem, false);
					ActiveGo(FindElementGo(partGo, element_path_strength_part_btn_add));
				}
				SetButtonEventListener(FindElement<Button>(partGo, element_path_strength_part_grp_need_badge_item), OnClickUpgradeAdd);
				SetButtonEventListener(FindElement<Button>(partGo, element_path_strength_part_btn_add), OnClickUpgradeAdd);
			}
			SetButtonEventListener(FindElement<Button>(partGo, element_path_strength_part_btn_go), OnClickUpgradeGo);
		}
	}

	/// <summary>
	/// Opens the badge list with the overlap flag and the badge ID in its parameters.
	/// </summary>
	private void OnClickUpgradeFind()
	{
		if (mbDoingAnim == true)
		{
			return;
		}
		JSONObject para = new JSONObject();
		para.AddField("overlap", true);
		para.AddField("ID", mCurrentItem.ID);
		UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BADGE_LIST, para);
	}

	/// <summary>
	/// Opens the badge list for choosing a material, passing the current instance ID. The choice
	/// returns through BADGE_DETAIL_UPGRADE_SELECT.
	/// </summary>
	private void OnClickUpgradeAdd()
	{
		if (mbDoingAnim == true)
		{
			return;
		}
		JSONObject para = new JSONObject();
		para.AddField("upgrade_badge", mCurrentItem.InstanceId);
		UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BADGE_LIST, para);
	}

	private void OnClickUpgradeItem()
	{
		OnClickUpgradeAdd();
	}

	/// <summary>
	/// Without a material it shows a prompt. A material with a different ID, or the current badge
	/// itself, does nothing. A material that has levels of its own asks for confirmation and sends
	/// the request only on BUTTON_MID. A level-0 material is sent straight away.
	/// </summary>
	private void OnClickUpgradeGo()
	{
		if (mbDoingAnim == true)
		{
			return;
		}
		if (mSelectUpgradeItem == null)
		{
			UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_UPGRADE_BADGE_SELECT"));
		}
		else
		{
			if (mSelectUpgradeItem.ID != mCurrentItem.ID)
			{
				return;
			}
			if (mSelectUpgradeItem.InstanceId != mCurrentItem.InstanceId)
			{
				if (mSelectUpgradeItem.Level > 0)
				{
					UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_BADGE_UPGRADE"), KeywordsMgr.T("BTN_YES"), KeywordsMgr.T("BTN_NO"), (btn) =>
					{
						if (btn == (int)GameDefine.BUTTON_STYLE_MODE.BUTTON_MID)
						{
							BadgeManager.Instance.RequestBadgeLevelUp((int)mCurrentItem.InstanceId, (int)mSelectUpgradeItem.InstanceId);
						}
					}, true);
				}
				else
				{
					BadgeManager.Instance.RequestBadgeLevelUp((int)mCurrentItem.InstanceId, (int)mSelectUpgradeItem.InstanceId);
				}
			}
		}
	}

	/// <summary>
	/// Shared by list cells, the strength badge and the material slot. With showLevel false the
	/// level label is blank. ImgEquiped shows when FellowId is not 0, and ImgLight marks the
	/// current badge. Clicking the cell selects that badge.
	/// </summary>
	private void FillBadgeItem(Transform t, BadgeItem item, bool showLevel = true)
	{
		if (t == null || item == null)
		{
			return;
		}
		UIUtility.FillImage(t, element_path_item_img_icon, item.LoadItemIconSprite());
		UIUtility.FillFrameByQuality(item.Quality, FindElement<Image>(t.gameObject, element_path_item_img_frame));
		for (int j = 0; j < 6; j++)
		{
			UIUtility.SetVisible(t, string.Format(element_path_item_star_i, j), j < item.Star);
		}
		if (showLevel == true)
		{
			if (item.Level > 0)
			{
				UIUtility.FillText(t, element_path_item_txt_level, "+" + item.Level);
			}
			else
			{
				UIUtility.FillText(t, element_path_item_txt_level, string.Empty);
			}
		}
		else
		{
			UIUtility.FillText(t, element_path_item_txt_level, string.Empty);
		}
		UIUtility.SetVisible(t, element_path_item_Weared, item.FellowId != 0);
		UIUtility.SetVisible(t, "ImgLight", item == mCurrentItem);

		SetButtonEventListener(t.GetComponent<Button>(), () =>
		{
			OnSelectItem(t, item);
		});
	}

	/// <summary>
	/// Selecting the badge already shown does nothing. Otherwise the light moves to the clicked
	/// cell and the upgrade and enchant picks are cleared, since they belonged to the previous
	/// badge. The centre and right are redrawn, while the list keeps its cells.
	/// </summary>
	private void OnSelectItem(Transform t, BadgeItem item)
	{
		if (mCurrentItem == item)
		{
			return;
		}

		mCurrentItem = item;
		UIUtility.SetVisible(mChooseItem, "ImgLight", false);
		UIUtility.SetVisible(t, "ImgLight", true);
		mChooseItem = t;
		mSelectUpgradeItem = null;
		mSelectEnchantItem = null;
		FillCenter();
		FillRight();
	}

	private void OnClickReset()
	{
		if (mbDoingAnim) return;
		ShowRelifeUI(FindElementGo(element_path_relife_ui), mCurrentItem);
	}

	private void OnClickInfo()
	{
		UIMessage.Instance.ShowDetailInfo(mCurrentItem, null);
	}

	/// <summary>
	/// Clones the template Level + 1 times. For example, Level 3 gives 4 clones. Each clone is
	/// filled from a new BadgeItem built with the same ID and the other two constructor arguments
	/// set to 0. Closing or confirming destroys the clones.
	/// </summary>
	private void ShowRelifeUI(GameObject go, BadgeItem item)
	{
		GameObject tpl = FindElementGo(go, element_path_relife_ui_item);

		List<GameObject> itemGos = new List<GameObject>();
		if (tpl != null)
		{
			tpl.SetActive(false);
			BadgeItem fakeItem = new BadgeItem(item.ID, 0, 0);
			for (int i = 0; i <= item.Level; i++)
			{
				GameObject itemGo = GameObject.Instantiate(tpl) as GameObject;
				itemGo.transform.SetParent(tpl.transform.parent);
				itemGo.transform.localScale = tpl.transform.localScale;
				itemGos.Add(itemGo);
				FillReliveItem(itemGo.transform, fakeItem);
				itemGo.SetActive(true);
			}
		}
		FillConsume(FindElementGo(go, element_path_relife_ui_consume), item.RebornConsumeItem);
		// Destroys the clones, hides the panel and requests the reborn. The result arrives as
		// BADGE_DETAIL_RESET and is handled by OnResetItem.
		SetButtonEventListener(FindElement<Button>(go, element_path_relife_ui_confirm), () =>
		{
			for (int i = 0; i < itemGos.Count; i++)
			{
				UnityEngine.Object.Destroy(itemGos[i]);
			}
			itemGos.Clear();
			DisActiveGo(go);
			BadgeManager.Instance.RequestBadgeReborn((int)item.InstanceId);
		});
		SetButtonEventListener(FindElement<Button>(go, element_path_relife_ui_close), () =>
		{
			if (mbDoingAnim == true)
			{
				return;
			}
			for (int i = 0; i < itemGos.Count; i++)
			{
				UnityEngine.Object.Destroy(itemGos[i]);
			}
			itemGos.Clear();
			DisActiveGo(go);
		});
		ActiveGo(go);
	}

	/// <summary>
	/// Same layout logic as FillBadgeItem for the panel's own paths, but with the name and without
	/// the click, equip or light handling.
	/// </summary>
	private void FillReliveItem(Transform t, BadgeItem item)
	{
		if (t == null || item == null)
		{
			return;
		}
		UIUtility.FillText(t, element_path_relife_ui_item_name, ColorInfo.QualityString(item.Name, item.Quality));
		UIUtility.FillImage(t, element_path_relife_ui_item_icon, item.LoadItemIconSprite());
		UIUtility.FillFrameByQuality(item.Quality, FindElement<Image>(t.gameObject, element_path_relife_ui_item_frame));
		for (int j = 0; j < 6; j++)
		{
			UIUtility.SetVisible(t, string.Format(element_path_relife_ui_item_start_i, j), j < item.Star);
		}
		if (item.Level > 0)
		{
			UIUtility.FillText(t, element_path_relife_ui_item_level, "+" + item.Level);
		}
		else
		{
			UIUtility.FillText(t, element_path_relife_ui_item_level, string.Empty);
		}
	}

	/// <summary>
	/// Reads only the first cost entry, taking [0][0] as the trade type and [0][2] as the amount;
	/// [0][1] is not read. For example, a diamond-type entry with 50 in slot 2 shows the diamond
	/// icon and "50". A null or empty cost, or an unknown type, hides the group.
	/// </summary>
	private void FillConsume(GameObject go, int[][] consume)
	{
		if (go == null)
		{
			return;
		}

		if (consume == null || consume.Length == 0)
		{
			DisActiveGo(go);
		}
		else
		{
			try
			{
				int type = consume[0][0];
				int count = consume[0][2];
				if (type == (int)GameDefine.TRADE_TYPE.TRADE_TYPE_DIAMOND)
				{
					UIUtility.SyncSetImage(FindElement<Image>(go, element_path_consume_icon), "res/atlas_common", "icon_diamond");
					UIUtility.FillText(go.transform, element_path_consume_count, count.ToString());
				}
				else if (type == (int)GameDefine.TRADE_TYPE.TRADE_TYPE_GOLD)
				{
					UIUtility.SyncSetImage(FindElement<Image>(go, element_path_consume_icon), "res/atlas_common", "icon_gold");
					UIUtility.FillText(go.transform, element_path_consume_count, count.ToString());
				}
				else
				{
					DisActiveGo(go);
				}
			}
			catch (Exception e)
			{
				Log.E("{0}, {1}", e.Message, e.StackTrace);
			}
		}
	}

	#endregion

	#region Effect

	/// <summary>
	/// Quality 3 or lower maps to blue, 4 to purple and anything higher to yellow. For example,
	/// quality 2 gives the blue effect.
	/// </summary>
	private string GetQualityActiveEfxName(int quality)
	{
		if (quality <= 3) return efx_active_blue;

		else if (quality == 4) return efx_active_purple;

		else return efx_active_yellow;
	}

	private string GetQualityKeepEfxName(int quality)
	{
		if (quality <= 3) return efx_keep_blue;

		else if (quality == 4) return efx_keep_purple;

		else return efx_keep_yellow;
	}

	/// <summary>
	/// Calls ShowEffectNewSync with false for all three loop effects, whatever their current state.
	/// </summary>
	private void StopEnchantKeepEffects()
	{
		EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, efx_keep_blue, SortingOrder, false);
		EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, efx_keep_purple, SortingOrder, false);
		EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, efx_keep_yellow, SortingOrder, false);
	}

	/// <summary>
	/// Turns off every loop effect except the one named, so that one keeps running while
	/// ShowEnchantKeepEffect shows it.
	/// </summary>
	private void StopBeforeEnchantKeepEffects(string nowName)
	{
		if (nowName != efx_keep_blue)
			EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, efx_keep_blue, SortingOrder, false);
		if (nowName != efx_keep_purple)
			EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, efx_keep_purple, SortingOrder, false);
		if (nowName != efx_keep_yellow)
			EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, efx_keep_yellow, SortingOrder, false);
	}

	private void ShowEnchantKeepEffect(int quality)
	{
		EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, GetQualityKeepEfxName(quality), SortingOrder, true);
	}

	private void ShowEnchantActiveEffect(int quality)
	{
		mPageEffectMgr.ShowEffect(GetQualityActiveEfxName(quality), null, 0.0f, 1);
	}

	/// <summary>
	/// Sets the element's canvas order relative to its parent canvas and enables automatic
	/// raycaster handling. A null GameObject is ignored.
	/// </summary>
	private void SetUISortingOrderDiff(GameObject go, int diffValue)
	{
		if (go == null)
		{
			return;
		}
		SyncCanvasOrderWithParent syncOrder = go.GetComponent<SyncCanvasOrderWithParent>(true);
		syncOrder.autoEnableGraphicRayCaster = true;
		syncOrder.orderBaseOnParentCanvas = diffValue;
	}
	#endregion
}
