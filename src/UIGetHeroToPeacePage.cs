/*
 * Dialog that shows a hero's icon, frame and combine-stone count, taken from the HeroId open
 * parameter. Tapping the black background dispatches GET_SHARD_HERO and closes the page. An
 * optional sortingOrder parameter replaces the sorting order whenever the page is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGetHeroToPeacePage : UIDialogPage
{
	private int HeroId = 0;
	private int sortorder;

	public static UIBasePage Creator()
	{
		UIGetHeroToPeacePage page = UIManager.Instance.gameObject.AddComponent<UIGetHeroToPeacePage>();
		page.PageID = UIPageIDs.PAGE_ID_GET_HERO_TO_PEACE;
		page.IsAutoDispose = true;
		page.IsLoadFromResource = false;
		page.PageAnimInType = (int)UIPageAnimation.PageAnimIn.ScaleFromBig1;
		page.PageAnimOutType = (int)UIBasePage.ANIM_FADEOUT;
		page.StrAssetBundle = new string[] { "ui/fellow:GetHeroToPeace" };
		return page;
	}

	public override void InitOpenParam()
	{
		base.InitOpenParam();
		if (OpenPara != null && OpenPara.HasField("HeroId"))
		{
			HeroId = (int)OpenPara["HeroId"].n;
		}
		if (OpenPara != null && OpenPara.HasField("sortingOrder"))
		{
			sortorder = (int)OpenPara["sortingOrder"].n;
		}
	}

	public override void InitializePage()
	{
		base.InitializePage();
		// When HeroId is 0, the page is shown with nothing filled and the background gets no close
		// listener.
		if(HeroId != 0)
		{
			int star = PlayerActorUtil.GetRoleStar(HeroId);
			var imgIcon = FindElement<Image>("GetHeroToPeace/ImgBlackBg/Item/ImgIcon");
			UIUtility.FillIcon(HeroId, imgIcon);
			var imgFrame = FindElement<Image>("GetHeroToPeace/ImgBlackBg/Item/ImgFrame");
			// The frame comes from a virtual item whose ID is HeroId plus 10000, so hero 25 uses
			// item 10025.
			VirtualItem virtualItem = VirtualItem.Creator(10000 + HeroId);
			UIUtility.FillFrame(virtualItem, imgFrame);
			var lblNumber = FindElement<Text>("GetHeroToPeace/ImgBlackBg/Item/LblNumber");
			FillText(lblNumber, DataTableMgr.Instance.GetHeroCombineStoneNum(HeroId));
			Button downBtn = FindElement<Button>("GetHeroToPeace/ImgBlackBg");
			AddButtonEventListener(downBtn, OnClickBtnClose);
		}
		Show();
	}

	public override void Show()
	{
		base.Show();
		// This runs after base.Show, so it overrides the order the base sets. A value of 0 or less
		// keeps the base order.
		if(sortorder > 0)
		{
			this.SortingOrder = sortorder;
		}
	}

	public void OnClickBtnClose()
	{
		// Listeners receive GET_SHARD_HERO with argument 0 before the page closes.
		EventMgr.Instance.DispatchEvent(
						 new CoreEvent(EventEnum.GET_SHARD_HERO, 0));
		Close();
	}
}
