/*
 * Shows a popup describing one badge: its quality-colored name, large image, star row, detail and
 * max-level text, and either its enchant or a placeholder when it has none. Creator attaches the
 * page to the UI manager's object and points it at its prefab. The open parameters then choose the
 * badge, InitializePage wires the close button, and FillContent writes every field from that one
 * badge before calling Show. Close clears the shared message-showing flag, and Dispose drops the
 * badge reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITipsPublicBadgeInfoPage : UIBasePage
{

	private const string element_path_btn_close = "PublicBadgeInfoUIPage/ImgFrame/BtnClose";

	private const string element_path_item_name = "PublicBadgeInfoUIPage/ImgFrame/GrpBadge/Name";
	private const string element_path_item_star_i = "PublicBadgeInfoUIPage/ImgFrame/GrpBadge/GrpStar/Star{0}";
	private const string element_path_item_bigimg = "PublicBadgeInfoUIPage/ImgFrame/GrpBadge/ImgBadge";
	private const string element_path_item_tip = "PublicBadgeInfoUIPage/ImgFrame/ImgDetailBG/Badge/GrpUp/Text";
	private const string element_path_item_tip_upgrade_max = "PublicBadgeInfoUIPage/ImgFrame/ImgDetailBG/Badge/GrpDown/Text";
	private const string element_path_enchant_have = "PublicBadgeInfoUIPage/ImgFrame/ImgDetailBG/Logo/GrpHave";
	private const string element_path_enchant_havenot = "PublicBadgeInfoUIPage/ImgFrame/ImgDetailBG/Logo/GrpNo";
	private const string element_path_enchant_havenot_tip = "PublicBadgeInfoUIPage/ImgFrame/ImgDetailBG/Logo/GrpNo/Tip";
	private const string element_path_enchant_icon = "PublicBadgeInfoUIPage/ImgFrame/ImgDetailBG/Logo/GrpHave/GrpLogo/ImgLogo";
	private const string element_path_enchant_frame = "PublicBadgeInfoUIPage/ImgFrame/ImgDetailBG/Logo/GrpHave/GrpLogo/ImgFrame";
	private const string element_path_enchant_name = "PublicBadgeInfoUIPage/ImgFrame/ImgDetailBG/Logo/GrpHave/Name";
	private const string element_path_enchant_tip = "PublicBadgeInfoUIPage/ImgFrame/ImgDetailBG/Logo/GrpHave/Tip";

	/// <summary>
	/// Badge shown by FillContent. It is set only from the open parameters and cleared by Dispose.
	/// </summary>
	private BadgeItem mBadgeItem;

	
	public static UIBasePage Creator()
	{ 
			UITipsPublicBadgeInfoPage pageNewAddScript = UIManager.Instance.gameObject.AddComponent<UITipsPublicBadgeInfoPage>();
			pageNewAddScript.PageID = UIPageIDs.PAGE_ID_PUBLIC_BADGE_INFO;
			pageNewAddScript.IsLoadFromResource = false;
			pageNewAddScript.IsAutoDispose = true;
			pageNewAddScript.IsTop = true;
			pageNewAddScript.PageAnimInType = 1;
			pageNewAddScript.PageAnimOutType = 2;
			pageNewAddScript.StrAssetBundle = new string[]{
				"ui/commprefab:PublicBadgeInfoUIPage"
	
			};
			return pageNewAddScript;
	}	

	public override void InitOpenParam()
	{
		base.InitOpenParam();

		// An instance ID looks up an existing badge through BadgeManager. When "itemID" is also
		// given, it is checked second and replaces this result with a new badge built from the
		// table ID.
		if (OpenPara.HasField("item"))
		{
			mBadgeItem = BadgeManager.Instance.GetBadgeItemByInstanceID(OpenPara["item"].i);
		}
		if (OpenPara.HasField("itemID"))
		{
			mBadgeItem = new BadgeItem(OpenPara["itemID"].i, 0L, 0);
		}
	}

	public override void InitializePage()
	{
		base.InitializePage();

		SetButtonEventListener(FindElement<Button>(element_path_btn_close), delegate ()
			{
				Close();
			}
		);
	}

	public override void FillContent()
	{
		base.FillContent();

		// With no badge (neither key given, or the lookup returned null), the page closes without
		// ever calling Show.
		if (mBadgeItem == null)
		{
			Close();
			return;
		}



		UIUtility.FillText(PageBody.transform, element_path_item_name, ColorInfo.QualityString(mBadgeItem.FullName, mBadgeItem.Quality));
		UIUtility.FillImage(PageBody.transform, element_path_item_bigimg, mBadgeItem.LoadBigImage());

		// There are six star slots, Star0 to Star5. Slot i shows while i is below the badge's star
		// count, so a 3-star badge lights Star0 to Star2 and hides the rest.
		for(int i = 0; i < 6; i++)
		{
			UIUtility.SetVisible(PageBody.transform, string.Format(element_path_item_star_i, i)	, (i < mBadgeItem.Star));
		}

		UIUtility.FillText(PageBody.transform, element_path_item_tip, mBadgeItem.DetailString);
		UIUtility.FillText(PageBody.transform, element_path_item_tip_upgrade_max, mBadgeItem.MaxDetailString);

		// A positive EnchantId shows the enchant group filled from the badge's EnchantItem.
		// Otherwise the placeholder group is shown instead.
		if (mBadgeItem.EnchantId > 0)
		{
			ActiveGo(FindElementGo(element_path_enchant_have));
			DisActiveGo(FindElementGo(element_path_enchant_havenot));

			EnchantItem item = mBadgeItem.EnchantItem;
			UIUtility.FillImage(PageBody.transform, element_path_enchant_icon, item.LoadItemIconSprite());
			UIUtility.FillFrameByQuality(item.Quality, FindElement<Image>(element_path_enchant_frame));
			UIUtility.FillText(PageBody.transform, element_path_enchant_name, ColorInfo.QualityString(item.Name, item.Quality));
			UIUtility.FillText(PageBody.transform, element_path_enchant_tip, item.Description);
		}
		else
		{
			DisActiveGo(FindElementGo(element_path_enchant_have));
			ActiveGo(FindElementGo(element_path_enchant_havenot));
			// The placeholder tip shows only for badges under 4 stars.
			UIUtility.SetVisible(PageBody.transform, element_path_enchant_havenot_tip, (mBadgeItem.Star < 4));
		}

		Show();
		
	}

	public override void Dispose()
	{
		mBadgeItem = null;
		base.Dispose();
	}

	public override int Close(JSONObject parameter = null)
	{
		// Clears the shared message-showing flag before the base close runs.
		UIMessage.Instance.BShowing = false;

		return base.Close(parameter);
	}

}
