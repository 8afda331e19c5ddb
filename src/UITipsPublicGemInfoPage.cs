/*
 * Shows a detail popup for a gem: either the player's own gem, looked up by gemId, or a generic
 * one built from an item id. InitOpenParam reads the open parameters and item type. InitializePage
 * finds the close button and scroll view. FillContent fills the header and the attribute,
 * extra-attribute and story sections through FillGemInfo, then shows the page. Until NotifyAnimEnd
 * fires, Update keeps the list at its top; Dispose unhooks the button and clears the references.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宝石信息界面
/// </summary>
public class UITipsPublicGemInfoPage : UIBasePage
{
	private LocalPlayerInfoData mLocalPlayerData = null;
	/// <summary>
	/// Stays -1 when no item table matches; FillGemInfo compares it with the fragment type.
	/// </summary>
	private int mItemType = -1;
	private int mItemId = -1;
	private long mGemId;
	private GemItem mGemItem;
	/// <summary>
	/// Set only when gemId is passed; otherwise SetTextColor draws every text grey.
	/// </summary>
	private bool mIsGem = false;

	private Button mBtnClose;
	private ScrollRect mScroll;
	private bool mIsAnimEnd;

    #region 该页面基本函数

    /// <summary>
    /// Adds the page component to the UIManager's GameObject and configures it to load the
    /// PublicTreasureInfoUIPage prefab from ui/commprefab.
    /// </summary>
    public static UIBasePage Creator()
    {
		UIBasePage page = UIManager.Instance.gameObject.AddComponent<UITipsPublicGemInfoPage>();
        page.PageID = UIPageIDs.PAGE_ID_PUBLIC_GEM_INFO;
        page.IsLoadFromResource = false;
		page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = UIAnimType.Show;
        page.PageAnimOutType = UIAnimType.Hide;
        page.StrAssetBundle = new string[] { "ui/commprefab:PublicTreasureInfoUIPage" };
        return page;
    }

    /// <summary>
    /// 由UIStack调用，表示断线重连的时候，调用该页面中相应的方法
    /// </summary>
    /// <param name="type"></param>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

    /// <summary>
    /// 初始化本页面需要显示的数据
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara.HasField("itemId"))
        {
			// Numeric parameter truncated to int; without itemId the field keeps its current
			// value.
			mItemId = (int)OpenPara["itemId"].n;
		}
		if (OpenPara.HasField("gemId")) {
			// Set whenever gemId is present, even if 0, though FillGemInfo looks the gem up only
			// for a nonzero id.
			mGemId = (long)OpenPara["gemId"].n;
			mIsGem = true;
		}	

		ItemTable table = DataTableMgr.Instance.GetItemTable(mItemId);
        if (table != null) {
			mItemType = table.ItemType;
		}

		mLocalPlayerData = GameMgr.Instance.LocalPlayerInfo;
		mIsAnimEnd= false;
    }

    /// <summary>
    /// 初始化游戏数据
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
		mBtnClose 		= FindElement<Button>("PublicTreasureInfoUIPage/ImgFrame/BtnClose");
		mScroll 		= FindElement<ScrollRect>("PublicTreasureInfoUIPage/ImgFrame/ImgDetailBG/Mask");
		AddButtonEventListener(mBtnClose, OnBtnCloseClick);
    }

    /// <summary>
    /// 添加本页面所需要的元素
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
		FillGemInfo();
        Show();
    }
    
    /// <summary>
    /// 显示操作
    /// </summary>
    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public override void Dispose()
    {
        UIBasePage.RemoveAllButtonListeners(mBtnClose);

        mLocalPlayerData 			= null;
		mItemType 					= -1;
		mItemId 					= -1;
		mGemItem					= null;

		mBtnClose 					= null;
		mScroll						= null;

        base.Dispose();
    }

    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();
		mIsAnimEnd = true;
    }

	void Update ()
	{
		// Until the opening animation ends, the list is pinned to its top each frame; normalized
		// position 1 is a ScrollRect's top.
		if (!mIsAnimEnd) {
			if(mScroll != null) {
				mScroll.verticalNormalizedPosition = 1;
			}
		}
	}
	#endregion
	#region 事件处理函数
	private void FillGemInfo()
	{
		int itemId = mItemId;
		// GEM_FRAGMENT ids are divided by 100 with integer division, e.g. 40301 becomes 403.
		if (mItemType == (int)EItemType.GEM_FRAGMENT) {
			itemId = mItemId/100;
		}

		// Uses the player's gem for a nonzero gemId; if none is found, a GemItem is built from
		// itemId with 0 as second argument.
		if (mGemId != 0) {
			mGemItem = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetGem(mGemId);
		}
		if (mGemItem == null) {
			mGemItem = new GemItem(itemId, 0);
		}

		if (mGemItem == null)
			return;

        Transform grpInfo = FindElement<Transform>("PublicTreasureInfoUIPage/ImgFrame/GrpTreasure");
		Transform trans = null;



		if (grpInfo != null) {
			ResMgr.Instance.LoadTextureAsset("ui/treasure", mGemItem.LargeIconName, OnGemTextureLoaded);
			// Color index is Quality - 1, so Quality 1 takes the first entry.
			UIUtility.FillText (grpInfo, "Name", string.Format ("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy [mGemItem.Quality - 1], mGemItem.Name));
		}


		// info
		grpInfo= FindElement<Transform>("PublicTreasureInfoUIPage/ImgFrame/ImgDetailBG/Mask/List");
		Transform itemTemplate= null;

		if (grpInfo != null) {
			// 基础属性
			trans = grpInfo.Find ("Attribute/GrpAttribute");
			// Rows Item0 and Item1 are reused by name or cloned from the Item template and then
			// activated, so repeated fills add no rows.
			UIUtility.SetChildVisible (trans, false);
			itemTemplate= grpInfo.Find ("Attribute/GrpAttribute/Item");
			if (trans != null && itemTemplate != null) {
				Transform mainRow = trans.Find ("Item0");
				Transform fightRow = trans.Find ("Item1");

				if (mainRow == null) {
					mainRow= GameObject.Instantiate (itemTemplate) as Transform;
					mainRow.name = "Item0";
					mainRow.transform.parent = itemTemplate.transform.parent;
					mainRow.transform.localScale = itemTemplate.transform.localScale;
				}
				if (fightRow == null) {
					fightRow = GameObject.Instantiate (itemTemplate) as Transform;
					fightRow.name = "Item1";
					fightRow.transform.parent = itemTemplate.transform.parent;
					fightRow.transform.localScale = itemTemplate.transform.localScale;
				}
				mainRow.gameObject.SetActive (true);
				fightRow.gameObject.SetActive (true);

				UIUtility.FillText (mainRow, "Kind", PlayerActorUtil.GetAttrName (mGemItem.MainAttrType));
				UIUtility.FillText (mainRow, "LblProperty", PlayerActorUtil.GetAttrValueDes(mGemItem.MainAttrType, mGemItem.GetAttr(mGemItem.MainAttrType), 0));
				UIUtility.FillText (fightRow, "Kind", PlayerActorUtil.GetAttrName (mGemItem.FightAttrType));
				UIUtility.FillText (fightRow, "LblProperty", PlayerActorUtil.GetAttrValueDes(mGemItem.FightAttrType, mGemItem.GetAttr(mGemItem.FightAttrType), 0));
			}

			//  额外属性激活
			trans = grpInfo.Find ("Intensify/GrpIntensify");
			if (trans != null) {
				// Item0 is the template; each ExtraAttrStar entry gets row ItemN, found by name or
				// cloned.
				GameObject otemplate = FindElementGo (trans.gameObject, "Item0");
				for(int i =0 ; i < mGemItem.ExtraAttrStar.Count; i++) {
					GameObject rowGo = FindElementGo (trans.gameObject,"Item"+i);
					if (rowGo == null) {
						rowGo = GameObject.Instantiate (otemplate) as GameObject;
						rowGo.transform.parent = otemplate.transform.parent;
						rowGo.transform.localPosition = Vector3.zero;
						rowGo.transform.localScale = Vector3.one;
						rowGo.name = "Item" + i;
					}

					string extraDes = mGemItem.GetExtraAttrDes (mGemItem.ExtraAttrStar[i]);
					// Height is 30 per 15 characters plus 30, by integer division: 40 characters
					// give (2 + 1) * 30 = 90.
					rowGo.GetComponent<LayoutElement>().preferredHeight = (float)((extraDes.Length/15 + 1)* 30);


					Text levelText = FindElement<Text>(rowGo, "Level");
					// Texts are dark only when a real gem's level has reached this entry's star
					// value.
					FillText (levelText, string.Format(KeywordsMgr.T("MSG_GEM_ACTIVE_LEVEL"), mGemItem.ExtraAttrStar[i]));
					SetTextColor (levelText, mIsGem, mGemItem.Level >= mGemItem.ExtraAttrStar[i]);

					Text propertyText = FindElement<Text>(rowGo, "LblProperty");
					FillText (propertyText, extraDes);
					SetTextColor (propertyText, mIsGem, mGemItem.Level >= mGemItem.ExtraAttrStar[i]);
					ActiveGo (rowGo);
				}
				// Rows from Count up to the parent's child count go through DisActiveGo: 5
				// children and 3 entries cover Item3 and Item4.
				int minUnActive = otemplate.transform.parent.childCount;
				int maxUnActive = mGemItem.ExtraAttrStar.Count;
				for (int i = maxUnActive; i < minUnActive; i++) {
					GameObject un = FindElementGo (trans.gameObject,"Item"+i);
					if (un != null) {
						DisActiveGo(un);
					}
				}

			}

			// 背景故事
			trans = grpInfo.Find ("Story/GrpStory");
			UIUtility.FillText (trans, "Text", mGemItem.Description);
		}
	}

	/// <summary>
	/// Dark only for an active entry of a real gem, grey otherwise; a null text is skipped.
	/// </summary>
	private void SetTextColor(Text text, bool isGem,bool isActive)
	{
		if (text == null)
			return;

		if (isGem) {
			if (isActive) {
				text.color = new Color (0.16f, 0.1f, 0.02f);
			}  else {
				text.color = new Color (0.54f, 0.53f, 0.50f);
			}
		} else {
			text.color = new Color (0.54f, 0.53f, 0.50f);
		}

	}

	/// <summary>
	/// A null texture or missing RawImage leaves the icon unchanged.
	/// </summary>
	[NoToLua]
	private void OnGemTextureLoaded(Texture tex)
	{
		if (tex != null) {
            RawImage image = FindElement<RawImage>("PublicTreasureInfoUIPage/ImgFrame/GrpTreasure/ImgTreasure");
			if (image != null) {
				image.texture = tex;
			}
		}
	}

	/// <summary>
	/// Closes the page, then clears UIMessage's BShowing flag.
	/// </summary>
	[NoToLua]
	private void OnBtnCloseClick()
	{
		Close ();
		UIMessage.Instance.BShowing = false;
	}
	#endregion
}
