/*
 * Shows a popup of obtained rewards and reveals them one slot at a time through coroutines.
 * InitOpenParam reads box items, open type, proto items and a fellow id from the open parameters.
 * InitializePage finds and hides the slot templates and registers three close listeners.
 * FillContent then starts one reveal: proto items first, then a single fellow, else box rewards. A
 * fellow entry opens the fellow page and spins on isstop until a close handler releases it, while
 * OnBtnBack either pages on to the next ten proto items or closes the popup.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;


public class UIPopupGetPage : UIBasePage
{
	/// <summary>
	/// Open types choose how slots are filled: Common and ExpeditionQuick cap each page at ten
	/// entries, Task hides names and clamps the scroll to the bottom, and Badge and Crystal use
	/// their own templates.
	/// </summary>
	public const int OpenTypeCommon = 0;
	public const int OpenTypeTask = 1;
	public const int OpenTypeBadge = 2;
	public const int OpenTypeCrystal = 3;
	public const int OpenTypeExpeditionQuick = 4;
	List<VirtualItem> mBoxContent;
	/// <summary>
	/// Keeps its earlier value when openType is absent; on a fresh instance that is 0, which is
	/// OpenTypeCommon.
	/// </summary>
	private int mCurType;
	GameObject mRoot;
	GameObject mMask;
	GameObject mMaskList;
	GameObject mMaskOrgItem;
	GameObject mMaskBadgeOrigeItem;
	GameObject mMaskCrystalOrigeItem;
	
	Button btnClose;
	ScrollRect mScroll;
	/// <summary>
	/// Clones made for the current display; CleanData destroys them on refill and on Close.
	/// </summary>
	List<GameObject> mInstGOList = new List<GameObject>();

	/// <summary>
	/// Fellow id last passed to FillHeroPanel, read by the close handlers and reset to 0 once one
	/// of them succeeds.
	/// </summary>
	int mHeroID2Peace = 0;

	/// <summary>
	/// The running reveal coroutine; OnBtnBack returns at once while this is non-null.
	/// </summary>
	Coroutine mShow;

	private ProtoItemInfo[] protoItems;

	/// <summary>
	/// Index of the last proto item filled, so that OnBtnBack can resume at the next one.
	/// </summary>
	private int lastShowItemInfoIdx = 0;

	/// <summary>
	/// Used only when proto_items is absent and the value is above 0; FillGotHero then shows just
	/// this fellow.
	/// </summary>
	private int mFellowId = 0;

    /// <summary>
    /// Gate the reveal coroutines spin on while the fellow page is open; it is set true at once for
    /// non-fellow entries or when that page fails to open, otherwise by OnGetPageCloseEvt or
    /// OnRequestCloseHeroPeace.
    /// </summary>
    bool isstop;

    /// <summary>
    /// Updated only when a freight reward string is present; it toggles the ImgDouble marker on
    /// each filled slot.
    /// </summary>
    bool mIsDouble = false;

    /// <summary>
    /// Effect prefabs passed to ShowEffectByVirtualItem for every filled slot, and for the template
    /// with a null item.
    /// </summary>
    string[] mEffectPONames = new string[]{ 
		"EFX_popupget_huodewupin_purple_prefab", 
		"EFX_popupget_huodewupin_yellow_prefab",
		"EFX_popupget_huode_s_prefab",
		"EFX_popupget_huode_ss_prefab"};

	/// <summary>
	/// Factory that adds the page as a component on UIManager's object and sets its page id,
	/// top-most flag, animations and prefab bundle.
	/// </summary>
	public static UIBasePage Creator()
	{
		UIPopupGetPage ui = UIManager.Instance.gameObject.AddComponent<UIPopupGetPage>();

		ui.PageID = UIPageIDs.PAGE_ID_POPUPGET;

		ui.IsAutoDispose = !ui.IsResidentPage;
		ui.IsLoadFromResource = false;
		ui.IsTop = true;
		ui.PageAnimInType = 1;
		ui.PageAnimOutType = 2;
        ui.StrAssetBundle = new string[]{"ui/commprefab:PopupGet"};

		return ui;
	}

	/// <summary>
	/// Reads indexed fields boxItemID0, boxItemID1 and so on up to the first missing id; fields for
	/// indexes 0, 1 and 3 give two items, because index 2 stops the loop. Type and number are read
	/// with each present id.
	/// </summary>
	public override void InitOpenParam()
	{
		base.InitOpenParam();
		mBoxContent = new List<VirtualItem>();

		for(int i = 0;OpenPara.HasField("boxItemID"+i);i ++)
		{
			mBoxContent.Add(VirtualItem.Creator((int)OpenPara.GetField("boxItemID"+i).n,
			                                    (int)OpenPara.GetField("boxItemType"+i).n,
			                                    (int)OpenPara.GetField("boxItemNumber"+i).n));

			// Indexing by i reaches the item just added, because the list starts empty and gains
			// exactly one entry per index.
			if ((int)OpenPara.GetField("boxItemType"+i).n == (int)EItemType.FELLOW)
			{
				// 展示英雄信息的时候每个数量都要写1
				mBoxContent [i].Count = 1;
			}
		}

		if (OpenPara.HasField ("openType"))
		{
			mCurType = (int)OpenPara.GetField ("openType").n;
		}

		// When present, proto_items takes priority over the box list and the fellow id in
		// FillContent; otherwise it is reset to null so that an earlier list is not shown again.
		if (OpenPara.HasField ("proto_items"))
		{
			protoItems = ProtoItemInfo.ParseArray(OpenPara ["proto_items"]);
		}
		else
		{
			protoItems = null;
		}

		if (OpenPara.HasField ("fellowID"))
		{
			mFellowId = (int)OpenPara.GetField ("fellowID").n;
		}
    }

    /// <summary>
    /// Destroys the clones before the base close runs.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        CleanData();
        return base.Close(parameter);
    }

    /// <summary>
    /// Returns early if already disposed; otherwise it removes the three listeners added in
    /// InitializePage and drops the template references.
    /// </summary>
    public override void Dispose()
    {
        if (this.IsDisposed)
        {
            return;
        }

		EventMgr.Instance.RemoveEventListener(EventEnum.EVENT_REQUEST_CLOSE_HEROPEACE, OnRequestCloseHeroPeace);
		EventMgr.Instance.RemoveEventListener(EventEnum.EVENT_SERVER_PAGE_CLOSE, OnGetPageCloseEvt);
		EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);

        mRoot = null;
		mMask = null;
        mMaskList = null;
        mMaskOrgItem = null;
		mMaskBadgeOrigeItem = null;
		mMaskCrystalOrigeItem = null;
        base.Dispose();
    }

	public override void InitializePage()
	{
		base.InitializePage();
        
		EventMgr.Instance.AddEventListener(EventEnum.EVENT_REQUEST_CLOSE_HEROPEACE, OnRequestCloseHeroPeace);
		EventMgr.Instance.AddEventListener(EventEnum.EVENT_SERVER_PAGE_CLOSE, OnGetPageCloseEvt);
		EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);

        mRoot = FindElementGo("PopupGet");
		mMask = FindElementGo(mRoot, "ImgOBJList/Mask");
		mMaskList = FindElementGo(mMask, "List");

		mMaskOrgItem = FindElementGo(mRoot, "ImgOBJList/item");

		// Templates stay hidden so that only their clones appear in the list.
		DisActiveGo(mMaskOrgItem);

		mMaskBadgeOrigeItem = FindElementGo(mRoot, "ImgOBJList/Badge");
		DisActiveGo(mMaskBadgeOrigeItem);

		mMaskCrystalOrigeItem = FindElementGo(mRoot, "ImgOBJList/Crystal");	// 精华碎片
		DisActiveGo(mMaskCrystalOrigeItem);

		btnClose = FindElement<Button>(mRoot, string.Empty);
		// Stays disabled until a reveal coroutine finishes and re-enables it.
		btnClose.interactable = false;
		AddButtonEventListener(btnClose, OnBtnBack);

		mScroll = FindElement<ScrollRect>(mMask, string.Empty);
	}

	/// <summary>
	/// Builds the slots, plays two effects and fills the source label, then starts exactly one
	/// reveal coroutine and stores it in mShow.
	/// </summary>
	public override void FillContent()
	{
		base.FillContent();
		InitData();
		Show();
		EffectUtility.Instance.ShowEffectNewSync(mRoot,EffectCfg,"fx_TreasureWakeUp_2_prefab",SortingOrder,true);
		EffectUtility.Instance.ShowEffectNewSync(mRoot,EffectCfg,"fx_hero_zhanshi_prefab",SortingOrder,true);

		Text mTextFrom = FindElement<Text>(mRoot,"ImgOBJList/GetFrom");

		CrossServiceResourceData resData = GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr;

		// The freight string is shown once and then cleared; mIsDouble changes only on this
		// branch, so otherwise it keeps its last value.
		if (!string.IsNullOrEmpty(resData.FreightGetRewardStr))
		{
			FillText(mTextFrom, resData.FreightGetRewardStr);
			resData.FreightGetRewardStr = string.Empty;

			mIsDouble = resData.IsDouble;
		}
		else
		{
			FillText(mTextFrom, string.Empty);
		}

		if (protoItems != null)
		{
			mShow = StartCoroutine(ShowProtoItems());
		}
		else if (mFellowId > 0)
		{
			mShow = StartCoroutine(FillGotHero(mFellowId));
		}
		else
		{
			mShow = StartCoroutine(ShowReward());
		}
	}

	/// <summary>
	/// Destroys old clones, then clones the standard template once per box item, capped at 10 for
	/// Common and ExpeditionQuick; 14 items give RewordItem0 to RewordItem9 for Common but 14 slots
	/// for Task. The clones start inactive, and ShowProtoItems later reuses them by name.
	/// </summary>
	void InitData()
	{
		CleanData();
		ActiveGo(mMask);
		EffectUtility.Instance.ShowEffectByVirtualItem(mMaskOrgItem, null, EffectCfg, mEffectPONames, SortingOrder, true);

		int showCount = mBoxContent.Count;

		if (mCurType == OpenTypeCommon && showCount > 10)
		{
			showCount = 10;
		}

		if (mCurType == OpenTypeExpeditionQuick && showCount > 10)
		{
			showCount = 10;
		}

		for(int i =0;i<showCount;i++)
		{
			GameObject item = GameObject.Instantiate(mMaskOrgItem) as GameObject;
			item.transform.SetParent (mMaskList.transform);
			item.transform.localScale = mMaskOrgItem.transform.localScale;
			item.name = "RewordItem"+i;
			item.SetActive (false);

			mInstGOList.Add(item);
		}
	}

	void CleanData()
	{
		if (mInstGOList == null)
		{
			return;
		}

		for(int i =0;i<mInstGOList.Count;i++)
		{
			Destroy(mInstGOList[i]);
		}

		mInstGOList.Clear();
	}

	/// <summary>
	/// Reveals box rewards in order, 0.1 s apart, pausing on each fellow until isstop is set.
	/// </summary>
	IEnumerator ShowReward()
	{
		btnClose.interactable = false;

		for(int i = 0;i <mBoxContent.Count && i < mInstGOList.Count;i ++)
		{
			VirtualItem vi = mBoxContent[i];
			// Slots exist only for the first showCount entries made in InitData, so the loop stops
			// at the last slot.
			GameObject item = FindElementGo(mMaskList,"RewordItem"+i);

			ActiveGo(item);

			Image img = FindElement<Image>(item, "ImgIco");
			Image imgFrame = FindElement<Image>(item, "ImgFrame");
	
			UIUtility.FillIcon(vi, img);
			UIUtility.FillFrame(vi, imgFrame);

			Text tex = FindElement<Text>(item, "LblNumber");

			FillNumber(tex, vi.Count);

			tex = FindElement<Text>(item,"name");

			// Quality - 1 indexes the colour table, so quality 1 takes the first colour.
			if (mCurType == OpenTypeCommon || mCurType == OpenTypeExpeditionQuick)
			{
				FillText(tex, 
				         string.Format("<color={0}>{1}</color>",
				              EnumInfo.FontColorInfo.ColorQualitiy[vi.Quality - 1] , vi.Name));
			}
			else
			{
				DisActiveGo(tex.gameObject);
			}

			GameObject tipGo = FindElementGo(item, "ImgDouble");

            if (mIsDouble)
            {
				ActiveGo(tipGo);
            }
            else
            {
				DisActiveGo(tipGo);
            }

			EffectUtility.Instance.ShowEffectByVirtualItem(item, vi, EffectCfg, mEffectPONames, SortingOrder, true);

			// Stores the id for the close handlers and opens the fellow page two sorting layers
			// above; a null result from OpenPageWithRet lets the loop continue at once.
			if (vi.Type == (int)EItemType.FELLOW)
			{
				isstop = false;
				JSONObject param = new JSONObject();
				param.AddField("overlap", true);
				param.AddField("fellowID",vi.ID);
				param.AddField("sortingOrder",SortingOrder+2);
				FillHeroPanel(vi.ID);
                UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL, param);
                    if (page == null)
                    {
                        isstop = true;
                    }
			}
			else
			{
				isstop = true;
			}
			// Yields one frame per pass until a close handler sets isstop.
			while(!isstop)
			{
				yield return 1;
			}

			// This check runs on every entry's ID, whatever its type. A listed id is removed, so
			// it is handled once, and after 0.2 s the slot shows item 10000 + ID instead; fellow
			// 42 becomes item 10042, with its count from GetHeroCombineStoneNum.
			if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(vi.ID))
			{
				GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Remove(vi.ID);
				yield return new WaitForSeconds(0.2f);
				int count = DataTableMgr.Instance.GetHeroCombineStoneNum(vi.ID);
				VirtualItem soulStone = VirtualItem.Creator(10000+vi.ID);
				soulStone.Count = count;

				UIUtility.FillIcon(soulStone, img);
				UIUtility.FillFrame(soulStone, imgFrame);
				
				FillText(FindElement<Text>(item, "LblNumber"), soulStone.Count.ToString());
				
				EffectUtility.Instance.ShowEffectByVirtualItem(item, soulStone, EffectCfg, mEffectPONames, SortingOrder, true);
			}

			yield return new WaitForSeconds(0.1f);
		}

		if (mScroll != null)
		{
			// Task clamps the scroll and moves it to the bottom, where the normalized position is
			// 0; the other types stay elastic.
			mScroll.movementType = mCurType == OpenTypeTask ? ScrollRect.MovementType.Clamped : ScrollRect.MovementType.Elastic;

			if (mCurType == OpenTypeTask)
			{
				mScroll.verticalNormalizedPosition = 0;
			}
		}

		mShow = null;

		EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.EVENT_PAGE_SERVERED,0));

        // The button is re-enabled only 0.5 s after EVENT_PAGE_SERVERED is sent.
        yield return new WaitForSeconds(0.5f);

        btnClose.interactable = true;
	}

	/// <summary>
	/// Shows one page of protoItems from startIdx, reusing slots named by position within the page
	/// and cloning the open type's template when a slot is missing. With 25 Common items, the first
	/// call shows 0–9, and later calls from OnBtnBack show 10–19 and then 20–24.
	/// </summary>
	IEnumerator ShowProtoItems(int startIdx = 0)
	{
		if (mMaskList == null)
		{
			yield break;
		}

		if (mMaskOrgItem == null)
		{
			yield break;
		}

		btnClose.interactable = false;

		// Hides every slot first, so slots left over from a longer previous page stay hidden.
		for(int i = 0; i < mMaskList.transform.childCount; i++)
		{
			mMaskList.transform.GetChild(i).gameObject.SetActive(false);
		}

		for(int i = startIdx; i < protoItems.Length;i ++)
		{
			GameObject item = FindElementGo(mMaskList,"RewordItem"+(i - startIdx));
			
			if (item == null )
			{
				if (mCurType == OpenTypeBadge)
				{
					item = Instantiate(mMaskBadgeOrigeItem) as GameObject;
				}
				else if (mCurType == OpenTypeCrystal)
				{
					item = Instantiate(mMaskCrystalOrigeItem) as GameObject;
				}
				else
				{
					item = Instantiate(mMaskOrgItem) as GameObject;
				}

				item.transform.SetParent(mMaskList.transform);

				if (mCurType == OpenTypeBadge)
				{
					item.transform.localScale = mMaskBadgeOrigeItem.transform.localScale;
				}
				else if(mCurType == OpenTypeCrystal)
				{
					item.transform.localScale = mMaskCrystalOrigeItem.transform.localScale;
				}
				else
				{
					item.transform.localScale = mMaskOrgItem.transform.localScale;
				}

				item.name = "RewordItem" + (i - startIdx);
				item.SetActive(false);

				mInstGOList.Add(item);
			}
			// Each fill coroutine is awaited, so items appear in sequence.
			if (mCurType == OpenTypeBadge)
			{
				yield return StartCoroutine(FillProtoBadgeItem(item, protoItems[i]));
			}
			else if (mCurType == OpenTypeCrystal)
			{
				yield return StartCoroutine(FillProtoCrystalItem(item, protoItems[i]));
			}
			else
			{
				yield return StartCoroutine(FillProtoItem(item, protoItems[i]));
			}

			lastShowItemInfoIdx = i;

			// Stops after ten items on the page for Common and ExpeditionQuick; the other types
			// show all items.
			if (mCurType == OpenTypeCommon && (lastShowItemInfoIdx - startIdx) >= 9)
			{
				break;
			}

			if (mCurType == OpenTypeExpeditionQuick && (lastShowItemInfoIdx - startIdx) >= 9)
			{
				break;
			}
        }

		if (mScroll != null)
		{
			mScroll.movementType = mCurType == OpenTypeTask? ScrollRect.MovementType.Clamped : ScrollRect.MovementType.Elastic;
			if(mCurType == OpenTypeTask && mScroll != null)
			{
				mScroll.verticalNormalizedPosition = 0;
			}
		}

		EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.EVENT_PAGE_SERVERED,0));
            
        yield return new WaitForSeconds(0.5f);

		mShow = null;

		btnClose.interactable = true;
	}

	/// <summary>
	/// Fills a standard slot by item id and, like ShowReward, waits on fellows and swaps listed
	/// fellows for item 10000 + id.
	/// </summary>
	IEnumerator FillProtoItem(GameObject itemGo, ProtoItemInfo itemInfo)
	{
		ActiveGo(itemGo);
		
		Image img = FindElement<Image>(itemGo, "ImgIco");
		Image imgFrame = FindElement<Image>(itemGo, "ImgFrame");
		Text tex = FindElement<Text>(itemGo, "LblNumber");
		Text name = FindElement<Text>(itemGo, "name");

		GameObject tipGo = FindElementGo(itemGo, "ImgDouble");

		if (mIsDouble)
		{
			ActiveGo(tipGo);
		}
		else
		{
			DisActiveGo(tipGo);
		}
		
		UIUtility.FillIcon(itemInfo.item_id, img);
		UIUtility.FillFrameByID(itemInfo.item_id, imgFrame);

		// Ids 901 through 907 inclusive get an empty count label instead of a number.
		if (itemInfo.item_id >= 901 && itemInfo.item_id <= 907)
		{
			FillText(tex, string.Empty);
		}
		else
		{
			FillNumber(tex, itemInfo.item_num);
		}

		VirtualItem vi = VirtualItem.Creator(itemInfo.item_id);
		
		EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, vi, EffectCfg, mEffectPONames, SortingOrder, true);

		// The name label is optional; Task hides it, and the other types colour it by quality.
		if (name != null)
		{
			if (mCurType == OpenTypeTask)
			{
				DisActiveGo(name.gameObject);
			}
			else
			{
				FillText(name, 
				         string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[vi.Quality - 1], vi.Name));
				ActiveGo(name.gameObject);
			}
		}

		if(itemInfo.item_type == (int)EItemType.FELLOW)
		{
			isstop = false;
			JSONObject param = new JSONObject();
			param.AddField("overlap", true);
			param.AddField("fellowID",itemInfo.item_id);
			param.AddField("sortingOrder",SortingOrder+2);
			FillHeroPanel(itemInfo.item_id);
			UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL, param);
			if (page == null)
			{
				isstop = true;
			}
		}
		else
		{
			isstop = true;
		}
		while(!isstop)
		{
			yield return 1;
		}

		if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(itemInfo.item_id))
		{
			GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Remove(itemInfo.item_id);
			yield return new WaitForSeconds(0.2f);

			UIUtility.FillIcon(10000 + itemInfo.item_id, img);
			UIUtility.FillFrameByID(10000 + itemInfo.item_id, imgFrame);
			
			FillText(tex, DataTableMgr.Instance.GetHeroCombineStoneNum(itemInfo.item_id).ToString());
			
			EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, VirtualItem.Creator(10000 + itemInfo.item_id), EffectCfg, mEffectPONames, SortingOrder, true);
		}
		
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Fills a badge slot with no count. It lights as many of Star0–Star5 as BadgeStar, so 3 lights
	/// Star0 to Star2.
	/// </summary>
	IEnumerator FillProtoBadgeItem(GameObject itemGo, ProtoItemInfo itemInfo)
	{
		ActiveGo(itemGo);

		Image img = FindElement<Image>(itemGo, "ImgIco");
		Image imgFrame = FindElement<Image>(itemGo, "ImgFrame");
		Text tex = FindElement<Text>(itemGo, "LblNumber");
		Text name = FindElement<Text>(itemGo, "name");

		UIUtility.FillIcon(itemInfo.item_id, img);
		UIUtility.FillFrameByID(itemInfo.item_id, imgFrame);
		FillText(tex, string.Empty);
				
		VirtualItem vi = VirtualItem.Creator(itemInfo.item_id);

		EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, vi, EffectCfg, mEffectPONames, SortingOrder, true);

		if (name != null)
		{
			if (mCurType == OpenTypeTask)
			{
				DisActiveGo(name.gameObject);
			}
			else
			{
				FillText(name, 
				         string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[vi.Quality - 1], vi.Name));
				ActiveGo(name.gameObject);
			}
		}

		BadgeItem currentItem = BadgeManager.Instance.GetBadgeItemByInstanceID(itemInfo.UID);

		GameObject grpStar = FindElementGo(itemGo, "GrpStar");

		for (int i = 0; i < 6; i++)
		{
			GameObject star = FindElementGo(grpStar, "Star" + i);

			if (itemInfo.BadgeStar > i)
			{
				ActiveGo(star);
			}
			else
			{
				DisActiveGo(star);
			}
		}

		Text lblDes = FindElement<Text>(itemGo, "Effect");
		BadgeTableItem tableItem = DataTableMgr.Instance.GetBadgeTableItem(itemInfo.item_id, itemInfo.BadgeLevel);

		// The detail text from the badge instance matching UID is shown only when the list holds
		// exactly one entry.
		if (protoItems.Length == 1)
		{
			FillText(lblDes, currentItem.DetailString);
		}
		else
		{
			FillText(lblDes, string.Empty);
		}

		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Fills a crystal slot with its count, quality-coloured name and item description, then waits
	/// 0.1 s; it opens no fellow page.
	/// </summary>
	IEnumerator FillProtoCrystalItem(GameObject itemGo, ProtoItemInfo itemInfo)
	{
		ActiveGo(itemGo);
		
		Image img = FindElement<Image>(itemGo, "ImgIco");
		Image imgFrame = FindElement<Image>(itemGo, "ImgFrame");
		Text name = FindElement<Text>(itemGo, "name");
		
		UIUtility.FillIcon(itemInfo.item_id, img);
		UIUtility.FillFrameByID(itemInfo.item_id, imgFrame);
		
		Text lbl = FindElement<Text>(itemGo, "LblNumber");

		FillText(lbl, itemInfo.item_num);

		VirtualItem vi = VirtualItem.Creator(itemInfo.item_id);
		
		EffectUtility.Instance.ShowEffectByVirtualItem(itemGo, vi, EffectCfg, mEffectPONames, SortingOrder, true);
		
		FillText(name, 
		         string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[vi.Quality - 1], vi.Name));

		Text lblDes = FindElement<Text>(itemGo, "Effect");
		FillText(lblDes, vi.Description);

		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Single-fellow mode: opens the fellow page and waits for isstop, drops the id from
	/// AllFellowToPeaceID if it is listed, then clears mShow and calls OnBtnBack. With protoItems
	/// null, that call closes the popup.
	/// </summary>
	IEnumerator FillGotHero(int fellowId)
	{
		isstop = false;
		JSONObject param = new JSONObject();
		param.AddField("overlap", true);
		param.AddField("fellowID",fellowId);
		param.AddField("sortingOrder",SortingOrder+2);
		FillHeroPanel(fellowId);
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL, param);
            if (page == null)
            {
                isstop = true;
            }

		while(!isstop)
		{
			yield return 1;
		}
		
		if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(fellowId))
		{
			GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Remove(fellowId);
			yield return new WaitForSeconds(0.2f);
		}

		mShow = null;

		OnBtnBack();
	}

	/// <summary>
	/// Only stores the id that the close handlers act on.
	/// </summary>
	void FillHeroPanel(int FellowID)
    {
        mHeroID2Peace = FellowID;

	}

	/// <summary>
	/// Ignored while a reveal runs. If proto items remain for Common or ExpeditionQuick, it shows
	/// the next page; otherwise it warns on temporary inventory overflow, dispatches
	/// EVENT_BATTLE_CONTINUE_WON, closes, resets IsDouble and shows the stamina dialog once by
	/// clearing its flag.
	/// </summary>
	void OnBtnBack()
	{
		if (mShow != null)
			return;

		// With 25 items and lastShowItemInfoIdx at 9, 9 < 24, so the next page starts at 10.
		if ((mCurType == OpenTypeCommon || mCurType == OpenTypeExpeditionQuick) && protoItems != null && lastShowItemInfoIdx < (protoItems.Length - 1))
		{
			StartCoroutine(ShowProtoItems(lastShowItemInfoIdx + 1));
			return;
		}

        if (GameMgr.Instance.LocalPlayerInfo.TempInventory.IsShowTempInventory)
        {
			UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_OVERFLOW"));
        }

		EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.EVENT_BATTLE_CONTINUE_WON, 0));

		EffectUtility.Instance.HideEffectByGameObject(mMask);
        Close(null);

		GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.IsDouble = false;

		if (GameMgr.Instance.LocalPlayerInfo.IsShowStaminaOverflow)
		{
			GameMgr.Instance.LocalPlayerInfo.IsShowStaminaOverflow = false;
			UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_STAMINA_HAVE_OVERFLOW"), KeywordsMgr.T("BTN_OK"));
		}
	}

	/// <summary>
	/// Acts only while the page is shown. On success a listed fellow gets the to-peace message,
	/// otherwise PID_FELLOW_GET opens for it; any error goes to DealServerErrorMessage. This
	/// handler never sets isstop.
	/// </summary>
	void OnFellowGetScrollCloseEvt(CoreEvent evt)
	{
		if (!mIsShowed)
		{
			return;
		}

		int error = (int)evt.Data;
		
		if (error == 0)
		{
			if (mHeroID2Peace != 0 && GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
			{
				UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace, SortingOrder + 2);
			}
			else if (mHeroID2Peace != 0)
			{
				JSONObject param = new JSONObject();
				param.AddField("overlap", true);
				param.AddField("fellowID",mHeroID2Peace);
				param.AddField("sortingOrder",SortingOrder + 2);
                UIManager.Instance.OpenPage(UIPageIDs.PID_FELLOW_GET, param);
			}

			mHeroID2Peace = 0;
		}
		else
		{
			UIManager.Instance.DealServerErrorMessage(error);
		}
	}

	/// <summary>
	/// On success a listed fellow gets the to-peace message and the wait continues; otherwise
	/// isstop is released. The id is reset either way.
	/// </summary>
	void OnGetPageCloseEvt(CoreEvent evt)
	{
		if (!mIsShowed)
		{
			return;
		}

        int error = (int)evt.Data;

		if (error == 0)
		{
			if (mHeroID2Peace != 0 && GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
			{
				UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace, SortingOrder + 2);
			}
			else
			{
				isstop = true;
			}

			mHeroID2Peace = 0;
		}
		else
		{
			// 显示失败的原因
			UIManager.Instance.DealServerErrorMessage(error);
		}
	}

	/// <summary>
	/// Releases the reveal wait on success, which ends the pause after a to-peace message.
	/// </summary>
	private void OnRequestCloseHeroPeace(CoreEvent evt)
	{
		if (!mIsShowed)
		{
			return;
		}
		
		int error = (int)evt.Data;
		
		if (error == 0)
		{
			isstop = true;
		}
		else
		{
			// 显示失败的原因
			UIManager.Instance.DealServerErrorMessage(error);
		}
	}
}
