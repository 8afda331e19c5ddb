/*
 * Shows a popup listing reward items for each rank position, with a title. InitOpenParam turns the
 * "items" open parameter into one item array per rank, and falls back to an empty set and a
 * built-in title. FillContent walks the prefab's numbered rank rows, fills one row per array and
 * hides the rest. Each row's scrolling list fills its cells on demand through UpdateItem.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



class UIPopupRankRewardListPage : UIBasePage
{

	/// <summary>
	/// Outer index is the rank position (index 0 feeds row "Rank1") and the inner array is that
	/// rank's rewards. After InitOpenParam it is never null, only possibly empty.
	/// </summary>
	ProtoItemInfo[][] itemsArray;
	string title;

	public static UIBasePage Creator ()
	{
		var newPage = UIManager.Instance.UIRoot.AddComponent<UIPopupRankRewardListPage> ();

		newPage.PageID = UIPageIDs.PAGE_ID_ADVENTURE_BOSS_RANK_REWARD;

		newPage.PageAnimInType = UIBasePage.ANIM_SCALEIN;
		newPage.PageAnimOutType = UIBasePage.ANIM_NO;
		newPage.IsTop = true;

		newPage.IsLoadFromResource = false;
		newPage.StrAssetBundle = new string[] {
			"ui/commprefab:PopupRankRewardList"
		};

		return newPage;
	}

	#region implemented abstract members of UIBasePage

	public override void InitOpenParam ()
	{
		base.InitOpenParam ();

		// Each element of "items" is parsed on its own, so the outer count equals the JSON array's
		// count.
		if (OpenPara.HasField ("items")) {
			var itemsParsed = OpenPara ["items"];
			itemsArray = new ProtoItemInfo[itemsParsed.Count][];

			for (int i = 0; i < itemsArray.Length; i++) {
				itemsArray [i] = ProtoItemInfo.ParseArray (itemsParsed [i]);
			}

		} else {
			itemsArray = new ProtoItemInfo[0][];
		}

		if (OpenPara.HasField ("title")) {
			title = OpenPara ["title"].str;
		} else {
			// Built-in default title, used when the caller supplies none.
			title = "排行奖励";
		}
	}

	public override void Dispose ()
	{
		base.Dispose ();
	}

	public override int Close (JSONObject parameter)
	{
		return base.Close (parameter);
	}

	public override void InitializePage ()
	{
		base.InitializePage ();

		SetButtonEventListener (FindElement<Button> ("PopupRankRewardList/BtnClose"), () => Close (null));


		UIUtility.FillText (PageBody.transform, "PopupRankRewardList/GrpFrame/LblTitle", title);
	}

	public override void FillContent ()
	{
		base.FillContent ();

		// Rows are located by name ("Rank1", "Rank2", …) until a lookup fails, so the prefab
		// decides how many rows exist. With 5 rows and 3 arrays, Rank1–Rank3 are filled and
		// Rank4–Rank5 are hidden; arrays beyond the last row are not shown.
		int rankIndex = 0;
		var rankItemGo = FindElementGo ("PopupRankRewardList/GrpFrame/List/Rank" + (rankIndex + 1));

		while (rankItemGo != null) {
			if (rankIndex < itemsArray.Length) {
				FillRank (rankItemGo, itemsArray [rankIndex]);
			} else {
				rankItemGo.SetActive (false);
			}

			rankIndex++;
			rankItemGo = FindElementGo ("PopupRankRewardList/GrpFrame/List/Rank" + (rankIndex + 1));
		}

		Show ();
	}

	void UpdateItem (GameObject itemGo, int idx, ProtoItemInfo[] items)
	{
		// Guards against cell indices past this rank's reward count.
		if (idx >= items.Length) {
			return;
		}

		ProtoItemInfo itemData = items [idx];
        UIUtility.FillImage(itemGo.transform, "Image", UIUtility.LoadItemIconByIdType(itemData.item_id, itemData.item_type));
        UIUtility.FillImage(itemGo.transform, "ImageFrame", UIUtility.LoadItemFrameByIdType(itemData.item_id, itemData.item_type));
        UIUtility.FillText(itemGo.transform, "Amount", itemData.item_num.ToString());

		// Tapping the icon opens item details anchored at this cell.
		SetButtonEventListener (FindElement<Button> (itemGo, "Image"), () => {
			UIMessage.Instance.ShowDetailInfoByID(itemData.item_id, itemGo.transform as RectTransform);
		});
	}



	void FillRank (GameObject rankGo, ProtoItemInfo[] items)
	{
		var rewards = FindElement<LoopScrollRect> (rankGo, "Rewards");
		if (rewards != null) {
			// The lambda captures this rank's array, so every recycled cell indexes into the right
			// list. totalCount must be set before RefreshCells redraws.
			rewards.CellCallback = (itemGo, idx) => {
				UpdateItem (itemGo, idx, items);
			};

			rewards.totalCount = items.Length;
			rewards.RefreshCells ();
		}
	}


	#endregion

	#region Events Callback

	void OnClickClose ()
	{
		Close (null);
	}

	#endregion

}
