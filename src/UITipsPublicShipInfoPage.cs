/*
 * Shows a detail popup for a ship given by an item id, which may be of type SHIP_UP_FRAGMENT.
 * InitOpenParam reads the id and its type, and InitializePage finds the close button and scroll
 * view. FillContent builds a fresh ShipItem in FillShipInfo, fills the header, a progress slider
 * and the attribute, skill, part and story sections, then shows the page. Update keeps the list at
 * its top until NotifyAnimEnd, and Dispose unhooks the button and clears references.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宝物详细介绍界面
/// </summary>
public class UITipsPublicShipInfoPage : UIBasePage
{
	private LocalPlayerInfoData mLocalPlayerData = null;
	private int mItemType = -1;
	private int mItemId = -1;
	/// <summary>
	/// Rebuilt from the item id on every FillShipInfo call.
	/// </summary>
	private ShipItem mShipItem;

	private Button mBtnClose;
	private ScrollRect mScroll;
	private bool mIsAnimEnd;

    #region 该页面基本函数

    /// <summary>
    /// Adds the page component to the UIManager's GameObject and configures it to load the
    /// PublicShipInfoUIPage prefab from ui/commprefab.
    /// </summary>
    public static UIBasePage Creator()
    {
		UIBasePage page = UIManager.Instance.gameObject.AddComponent<UITipsPublicShipInfoPage>();
        page.PageID = UIPageIDs.PAGE_ID_PUBLIC_SHIP_INFO;
        page.IsLoadFromResource = false;
		page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = UIAnimType.Show;
        page.PageAnimOutType = UIAnimType.Hide;
        page.StrAssetBundle = new string[] { "ui/commprefab:PublicShipInfoUIPage" };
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
			// value, and a failed table lookup leaves mItemType unchanged.
			mItemId = (int)OpenPara["itemId"].n;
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
		mBtnClose 		= FindElement<Button>("PublicShipInfoUIPage/ImgFrame/BtnClose");
		mScroll 		= FindElement<ScrollRect>("PublicShipInfoUIPage/ImgFrame/ImgDetailBG/Mask");
		AddButtonEventListener(mBtnClose, OnBtnCloseClick);
    }

    /// <summary>
    /// 添加本页面所需要的元素
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
		FillShipInfo();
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
        // Listeners are removed while mBtnClose still holds the button, before references are
        // cleared and the base class disposes.
        UIBasePage.RemoveAllButtonListeners(mBtnClose);

        mLocalPlayerData 			= null;
		mItemType 					= -1;
		mItemId 					= -1;
		mShipItem					= null;

		mBtnClose 					= null;
		mScroll						= null;

        base.Dispose();
    }

    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();
		// Stops Update from resetting the scroll position.
		mIsAnimEnd = true;
    }

	void Update ()
	{
		// Pins the list to its top each frame until the opening animation ends; 1 is a
		// ScrollRect's top.
		if (!mIsAnimEnd) {
			if(mScroll != null) {
				mScroll.verticalNormalizedPosition = 1;
			}
		}
	}
	#endregion 
	#region 事件处理函数
	private void FillShipInfo()
	{
		int itemId = mItemId;
		// SHIP_UP_FRAGMENT ids are offset by 5000 to get the ship id, e.g. 5012 becomes 12; other
		// ids are used as they are.
		if (mItemType == (int)EItemType.SHIP_UP_FRAGMENT) {
			itemId = mItemId - 5000;
		}


		mShipItem = new ShipItem(itemId);
		if (mShipItem == null)
			return;

		LocalPlayerInfoData local = GameMgr.Instance.LocalPlayerInfo;

        Transform grpInfo = FindElement<Transform>("PublicShipInfoUIPage/ImgFrame");
		Transform trans = null;
		if (grpInfo != null) {
			UIUtility.FillPublicShipInfoIcon (grpInfo,"GrpShip/ImgShip",mShipItem);
			// Color index is Quality - 1, so Quality 1 takes the first entry.
			UIUtility.FillText (grpInfo, "GrpShip/Name", string.Format ("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy [mShipItem.Quality - 1], mShipItem.Name));
			trans = grpInfo.Find ("GrpShip/SliderFellowStone");
			if (mItemType == (int)EItemType.SHIP_UP_FRAGMENT) {
				// The owned count uses the fragment's own id, not the offset ship id.
				long curNum = local.Inventory.GetItemQuantity (mItemId);
	            int totalNum = 1;
	            // The required total comes from the ship whose ID matches: SoulMax's count when
	            // unlocked (0 if SoulMax is null), else the first condition item's amount, else 1;
	            // with no match it stays 1.
	            foreach (var item in local.Ship.AllShips)
	            {
	                if (item.ID == mItemId - 5000)
	                {
	                    if (item.IsUnLock)
	                    {
	                        totalNum = item.SoulMax != null ? item.SoulMax.Count : 0;
	                    }
	                    else
	                    {
	                        if (item.ConditionItems.Count > 0)
	                        {
	                            ConditionItemParam config = item.ConditionItems[0];
	                            totalNum = config.itemNum;
	                        }
	                        else
	                        {
	                            totalNum = 1;
	                        }
	                    }
	                }
	            }

				if (trans != null) {
	                // A total of 0 hides the slider instead of dividing by zero; 7 owned of 20
	                // gives value 0.35 and the label 7/20, with float division forced by 1f.
	                if (totalNum > 0) {
	                    trans.gameObject.SetActive(true);
	                    trans.GetComponent<Slider>().value = 1f * curNum / totalNum;
	                    UIUtility.FillText(trans, "Amount", string.Format("{0}/{1}", curNum, totalNum));
	                }
	                else {
	                    trans.gameObject.SetActive(false);
	                }
				}
			} else if (trans != null) {
				// Items of other types never show the slider.
				trans.gameObject.SetActive (false);
			}
		}

		// info
		trans= FindElement<Transform>("PublicShipInfoUIPage/ImgFrame/ImgDetailBG/Mask/List");
		Transform sectionTrans= null;
		Transform itemTemplate= null;

		if (trans != null) {
			// 基础属性激活
			sectionTrans = trans.Find ("Attribute/GrpAttribute");
			// One row per ShipAttList entry is reused by name or cloned from Item0 and activated;
			// the loop stops at once if Item0 is missing.
			UIUtility.SetChildVisible (sectionTrans, false);
			if (sectionTrans != null) {
				itemTemplate= sectionTrans.Find ("Item0");
				GameObject[] rows = new GameObject[mShipItem.ShipAttList.Count];
				for (int i = 0;i<mShipItem.ShipAttList.Count;i++) {
					if (itemTemplate == null)
						break;
					Transform existingRow = sectionTrans.Find ("Item" + i);
					if (existingRow == null) {
						rows [i] = GameObject.Instantiate (itemTemplate.gameObject) as GameObject;
						rows [i].name = "Item" + i;
						rows [i].transform.parent = itemTemplate.parent;
						rows [i].transform.localScale = itemTemplate.localScale;
					} else {
						rows [i] = existingRow.gameObject;
					}
					rows [i].SetActive (true);
					// Level label formats MSG_STAR with the entry's ShipLevel; the property label
					// shows its description.
					UIUtility.FillText (rows [i].transform, "Level", string.Format(KeywordsMgr.T("MSG_STAR"),mShipItem.ShipAttList [i].ShipLevel)) ;
					UIUtility.FillText (rows [i].transform, "LblProperty", mShipItem.ShipAttList [i].Des) ;
				}
			}

			// 技能
			sectionTrans = trans.Find ("Skill");
			// Only the first skill is shown, and the section is left as it is when the ship has no
			// skills.
			if (sectionTrans != null && mShipItem.ShipSkillList.Count > 0) {
				ShipSkillData data = mShipItem.ShipSkillList [0];
				Transform transIcon = sectionTrans.Find ("GrpSkill/Skill/Mask/ImgSkill");
				if( transIcon != null && transIcon.GetComponent<Image>() != null ) {
					transIcon.GetComponent<Image>().sprite = UIUtility.LoadSkillSprite (data.IconName);
				}
				UIUtility.FillText (sectionTrans, "GrpSkill/Name", data.Name) ;
				UIUtility.FillText (sectionTrans, "GrpSkill/LblProperty", data.Description) ;
			}

			// 部件
			sectionTrans = trans.Find ("Part");
			if (sectionTrans != null) {
				// Each part gets row ItemN, reused or cloned from Item0 and activated, showing
				// name and description joined by a full-width colon.
				UIUtility.SetChildVisible (sectionTrans.Find("GrpPart"), false);
				if (mShipItem.ShipParts.Count > 0) {
					itemTemplate= sectionTrans.Find ("GrpPart/Item0");
					GameObject partGo = null;
					for (int i = 0; i < mShipItem.ShipParts.Count; i++) {
						if (itemTemplate == null)
							break;
						Transform existingRow = sectionTrans.Find ("GrpPart/Item"+i);
						if( existingRow == null ) {
							partGo = GameObject.Instantiate( itemTemplate.gameObject ) as GameObject;
							partGo.name = "Item" + i;
							partGo.transform.parent = itemTemplate.parent;
							partGo.transform.localScale = itemTemplate.localScale;
						} else {
							partGo = existingRow.gameObject ;
						}
						UIUtility.FillText (partGo.transform, "LblProperty", string.Format("{0}：{1}", mShipItem.ShipParts[i].Name, mShipItem.ShipParts[i].Des)) ;
						partGo.SetActive (true);
					}
				}
			}

			// 背景故事
			sectionTrans = trans.Find ("Story/GrpStory");
			// Story section shows the ship's background text.
			UIUtility.FillText (sectionTrans, "Text", mShipItem.BackGroundDes);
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
