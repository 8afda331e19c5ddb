/*
 * Shows the fellow ranking: the local player's own rank, fighting value and fellow at the top, the
 * rank-1 row in a fixed RankFirst slot, and every later row in a vertical scroll list. On Start it
 * registers itself as the data manager's ui, so each Reset or received page calls FillContent
 * back, then asks for the first page. FillContent rebinds the rows and the cell count from the
 * manager. The scroll list pulls rows through OnUpdateItemData, and scrolling to the limit
 * requests the next page.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

public class FellowRank : MonoBehaviour
{
	private LoopVerticalScrollRect mScrollRect;

	/// <summary>
	/// The manager's own list, rebound on each FillContent; index 0 holds rank 1.
	/// </summary>
	private List<FellowRankItem> mItems;

	void Start()
	{
		// ui must be set before Reset, because Reset calls FillContent only when ui is non-null.
		FellowRankDataMgr.Instance.ui = this;
		FellowRankDataMgr.Instance.Reset();
		// Does nothing while a request is pending, after the table has ended or once 100 rows are
		// held.
		FellowRankDataMgr.Instance.RequestNext();

		mScrollRect = UIUtility.GetComponentByPath<LoopVerticalScrollRect>(gameObject, "Mask");
		if (mScrollRect != null)
		{
			mScrollRect.CellCallback = OnUpdateItemData;
			mScrollRect.onValueChanged.AddListener(OnScrollValueChanged);
		}
	}

	public void FillContent()
	{
		UIUtility.FillText(transform, "Rank", FellowRankDataMgr.Instance.myRankValue.ToString());
		UIUtility.FillText(transform, "Fight", FellowRankDataMgr.Instance.myFightingValue.ToString());

		if (string.IsNullOrEmpty(FellowRankDataMgr.Instance.myFellowInfo.name))
		{
			UIUtility.SetVisible(transform, "Hero", false);
		}
		else
		{ 
			Transform myHero = UIUtility.SetVisible(transform, "Hero", true);
			if (myHero != null)
			{
				UIUtility.FillText(myHero, "LblNumberLevel", FellowRankDataMgr.Instance.myFellowInfo.level.ToString());
				UIUtility.FillImage(myHero, "ImgHero", ResMgr.Instance.LoadSprite("ui/comm/herolib", FellowRankDataMgr.Instance.myFellowInfo.icon));
				int borderRank = PlayerActorUtil.GetQualityRank(FellowRankDataMgr.Instance.myFellowInfo.quality);
				UIUtility.FillImage(myHero, "ImgFrame", ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + borderRank));
				// Star icons ImgFellowStar0 to ImgFellowStar5: icon i is visible while i is below
				// the star count, so 3 stars show icons 0 to 2.
				for (int i = 0; i < 6; ++i)
				{
					UIUtility.SetVisible(myHero, "GrpFellowStar/ImgFellowStar" + i, i < FellowRankDataMgr.Instance.myFellowInfo.star);  
				}
			}
		}
			
		mItems = FellowRankDataMgr.Instance.items;

		Transform first = transform.Find("RankFirst");
		if (first != null)
		{
			// Rank 1 always goes in RankFirst rather than the list; with no rows the slot is
			// hidden.
			if (mItems.Count > 0)
			{
				FillItem(first, mItems[0]);
			}
			else
			{
				first.gameObject.SetActive(false);
			}
		}

		Transform mask = transform.Find("Mask/List");
		// Looked up again because Reset can call FillContent from Start before mScrollRect is
		// assigned.
		mScrollRect = UIUtility.GetComponentByPath<LoopVerticalScrollRect>(gameObject, "Mask");
		if (mask == null || mScrollRect == null)
		{
			return;
		}

		// The list holds every row but the first, e.g. 20 rows give 19 cells; zero or one row
		// gives no cells.
		mScrollRect.totalCount = mItems.Count > 1 ? mItems.Count - 1 : 0;

		FellowRankDataMgr.Instance.dirty = false;
	}

	/// <summary>
	/// Binds one ranking row to a UI object: click handler, rank badge, names, fighting value,
	/// fellow skin and local-player highlight. A null row hides the object.
	/// </summary>
	private void FillItem(Transform item, FellowRankItem itemData)
	{
		if (itemData == null)
		{
			item.gameObject.SetActive(false);
			return;
		}
		else
		{
			item.gameObject.SetActive(true);
		}

		Button b = item.GetComponent<Button>();
		if (b != null)
		{
			// The same object is filled repeatedly (RankFirst on each FillContent, cells on each
			// callback), so old handlers are cleared to keep one per row.
			b.onClick.RemoveAllListeners();
			b.onClick.AddListener(()=> OnClickItem(itemData.rankValue));
		}

		// The Button stays on the outer object, but all later lookups run under GrpRank when that
		// child exists.
		Transform grpRank = item.Find("GrpRank");
		if (grpRank != null)
		{
			item = grpRank;
		}

		// Rank 1 only sets the portrait; 2 and 3 get their own background and number sprites; 4 to
		// 10 share background 5 with a numbered sprite such as arena_num_7; above 10 the number is
		// written as text.
		if (itemData.rankValue == 1)
		{
			UIUtility.FillImage(item, "Head", PortraitData.Instance.LoadIcon(itemData.iconId));
		}
		if (itemData.rankValue == 2)
		{
			UIUtility.FillImage(item, null, ResMgr.Instance.LoadSprite("res/atlas_arenalist", "arena_rankbg_2"));
			UIUtility.FillImage(item, "ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity", "arena_num_2nd"));
			UIUtility.SetVisible(item, "LblRank", false);
		}
		else if (itemData.rankValue == 3)
		{
			UIUtility.FillImage(item, null, ResMgr.Instance.LoadSprite("res/atlas_arenalist", "arena_rankbg_3"));
			UIUtility.FillImage(item, "ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity", "arena_num_3rd"));
			UIUtility.SetVisible(item, "LblRank", false);
		}
		else if (itemData.rankValue > 3 && itemData.rankValue <= 10)
		{
			UIUtility.FillImage(item, null, ResMgr.Instance.LoadSprite("res/atlas_arenalist", "arena_rankbg_5"));
			UIUtility.FillImage(item, "ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity", "arena_num_" + itemData.rankValue));
			UIUtility.SetVisible(item, "LblRank", false);
		}
		else if (itemData.rankValue > 10)
		{
			UIUtility.FillImage(item, null, ResMgr.Instance.LoadSprite("res/atlas_arenalist", "arena_rankbg_5"));
			UIUtility.FillText(item, "LblRank", itemData.rankValue.ToString());
			UIUtility.SetVisible(item, "ImgRank", false);
		}

		UIUtility.FillText(item, "Fight", itemData.fellowInfo.fightingValue.ToString());
		UIUtility.FillText(item, "Name", itemData.charactername);
		UIUtility.FillText(item, "FellowName", itemData.fellowInfo.name);

		// A temporary actor carrying the row's fellow id, level, quality and star feeds the skin
		// shown on Hero's first child.
		PlayerActor tmp = PlayerActor.CreatePlayerActor(itemData.fellowInfo.id);
		tmp.Level = itemData.fellowInfo.level;
		tmp.Quality = itemData.fellowInfo.quality;
		tmp.Star = itemData.fellowInfo.star;

		Transform hero = item.Find("Hero");
		if (hero != null && hero.childCount > 0)
		{
			UIUtility.FillFellowSkin(tmp, hero.GetChild(0).gameObject);
		}
			
		Color nameColor = UIUtility.IntToColor((uint)0xFFFAD0FF);
		// The local player's row is matched by character id and gets the Select marker and a
		// different name color.
		if (itemData.characterid == GameMgr.Instance.LocalPlayerInfo.Cid)
		{
			nameColor = UIUtility.IntToColor((uint)0xE97909FF);
			UIUtility.SetVisible(item, "Select", true);
		}
		else
		{
			UIUtility.SetVisible(item, "Select", false);
		}
		Text textName = UIUtility.GetComponentByPath<Text>(item.gameObject, "Name");
		if (textName != null)
		{
			textName.color = nameColor;
		}
	}

	private void OnClickItem(int rankValue)
	{
		FellowRankDataMgr.Instance.RequestFellowRankDetail(rankValue);
	}

	void OnScrollValueChanged(Vector2 scrollValue)
	{
		if (!FellowRankDataMgr.Instance.end && !FellowRankDataMgr.Instance.requesting)
		{
			var oldCount = FellowRankDataMgr.Instance.items.Count;
			// A page is requested once the vertical value reaches 1; the manager checks end and
			// requesting again.
			var readToLoad = scrollValue.y >= 1f;
			if (readToLoad)
			{
				FellowRankDataMgr.Instance.RequestNext();
			}
		}
	}

	private void OnUpdateItemData(GameObject item, int idx)
	{
		// Cells start at the second row, so cell 0 shows mItems[1], which is rank 2.
		item.name = "Item" + idx;
		FillItem(item.transform, mItems[idx + 1]);
	}
}
