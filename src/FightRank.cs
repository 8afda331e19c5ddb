/*
 * Shows the fighting-power leaderboard. On start it registers itself as the FightRankDataMgr view,
 * resets the manager and asks for the first page; the manager then calls FillContent whenever new
 * rows arrive. The rank-1 entry is drawn into a fixed "RankFirst" slot, and every later entry goes
 * into a recycling vertical list, so list cell idx shows items[idx + 1]. Scrolling to the end asks
 * the manager for the next page, and clicking a row asks it for that player's details.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class FightRank : MonoBehaviour
{
	LoopVerticalScrollRect mScrollRect;
	List<FightRankItem> mItems;

	// Use this for initialization
	void Start()
	{
		// Registration comes before Reset because Reset redraws through the registered view when
		// one is set.
		FightRankDataMgr.Instance.ui = this;
		FightRankDataMgr.Instance.Reset();
		FightRankDataMgr.Instance.RequestNext();

		mScrollRect = UIUtility.GetComponentByPath<LoopVerticalScrollRect>(gameObject, "Mask", false);
		if (mScrollRect != null) {
			mScrollRect.CellCallback = OnUpdateItemData;
			mScrollRect.onValueChanged.AddListener(OnScrollValueChanged);
		}
	}

	public void FillContent()
	{
        UIUtility.FillText(transform, "Rank", FightRankDataMgr.Instance.myRankValue.ToString(), true);
        UIUtility.FillText(transform, "Fight", FightRankDataMgr.Instance.myFightingValue.ToString(), true);
        // mItems refers to the manager's own list, so rows appended by later pages are seen here
        // without copying.
        mItems = FightRankDataMgr.Instance.items;

        Transform first = transform.Find("RankFirst");
        if (first != null) {
            if (mItems.Count > 0) {
                FillItem(first.transform, mItems[0]);//第1名
            } else {
                first.gameObject.SetActive(false);
            }
        }
		
		Transform item = transform.Find("Mask/List");
		mScrollRect = UIUtility.GetComponentByPath<LoopVerticalScrollRect>(gameObject, "Mask", false);
		if (item == null || mScrollRect == null){
			return;
		}
		// The top entry has its own slot, so the list holds one cell fewer: 21 entries give 20
		// cells, and 0 or 1 entries give none.
		mScrollRect.totalCount = mItems.Count > 1 ? mItems.Count - 1 : 0;
		// Marks that the view now matches the manager's data.
		FightRankDataMgr.Instance.dirty = false;
	}

	/// <summary>
	/// Fills one row's widgets from an entry and hides the row when the entry is null. Button
	/// listeners are cleared first because list cells are reused, and old handlers would otherwise
	/// report an earlier row's rank.
	/// </summary>
	void FillItem(Transform item, FightRankItem itemData)
	{
		if (itemData == null) {
			item.gameObject.SetActive(false);
			return;
		}
        
        
        item.gameObject.SetActive(true);

        Button btn = item.GetComponent<Button>();
        if (btn != null) {
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => {
                    OnClickItem(itemData.rankValue);
                });
        }

        Transform tNew = item.Find("GrpRank");
        // Some row layouts nest their widgets under "GrpRank"; when that node exists, all lookups
        // below use it.
        if (tNew != null) item = tNew;

        // Only rank 1 gets a portrait. Ranks 2 and 3 get their own background and numeral sprites.
        // Ranks 4 to 10 share a background and load a numeral named by rank, so rank 7 loads
        // "arena_num_7". Above 10 the rank is printed as text and the numeral image is hidden.
        if (itemData.rankValue == 1) {
            UIUtility.FillImage(item, "Head", PortraitData.Instance.LoadIcon(itemData.iconId));
        }
        if (itemData.rankValue == 2) {
            UIUtility.FillImage(item, null, ResMgr.Instance.LoadSprite("res/atlas_arenalist", "arena_rankbg_2"));
            UIUtility.FillImage(item, "ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity", "arena_num_2nd"));
            UIUtility.SetVisible(item, "LblRank", false);
        }
        else if(itemData.rankValue == 3) {
            UIUtility.FillImage(item, null, ResMgr.Instance.LoadSprite("res/atlas_arenalist", "arena_rankbg_3"));
            UIUtility.FillImage(item, "ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity", "arena_num_3rd"));
            UIUtility.SetVisible(item, "LblRank", false);
        }
        else if(itemData.rankValue > 3 && itemData.rankValue <= 10){
            UIUtility.FillImage(item, null, ResMgr.Instance.LoadSprite("res/atlas_arenalist", "arena_rankbg_5"));
            UIUtility.FillImage(item, "ImgRank", ResMgr.Instance.LoadSprite("res/atlas_maincity", "arena_num_" + itemData.rankValue));
            UIUtility.SetVisible(item, "LblRank", false);
        }
        else if(itemData.rankValue > 10){
            UIUtility.FillImage(item, null, ResMgr.Instance.LoadSprite("res/atlas_arenalist", "arena_rankbg_5"));
            UIUtility.FillText(item, "LblRank", itemData.rankValue.ToString());
            UIUtility.SetVisible(item, "ImgRank", false);
        }
        UIUtility.FillText(item, "Fight", itemData.fightingValue.ToString());
        UIUtility.FillText(item, "Level", "LV." + itemData.level.ToString());
        UIUtility.FillText(item, "Name", itemData.name);
        // When GameMgr.Instance.Banshu is set the VIP badge is hidden; otherwise the sprite is
        // picked by level, "vip_" plus vipLevel.
        if (GameMgr.Instance.Banshu) {
			Transform vipNode=item.transform.Find("VIP");
            if(vipNode!=null)
            {
                vipNode.gameObject.SetActive(false);
            }
        }
        else
        {
            UIUtility.FillImage(item, "VIP", ResMgr.Instance.LoadSprite("res/atlas_vip", "vip_" + itemData.vipLevel));
        }

		Color color = UIUtility.IntToColor(0xfffad0ff);
		// The local player's own row gets a different name colour and its "Select" marker shown.
		if (itemData.characterid == GameMgr.Instance.LocalPlayerInfo.Cid) {
			color = UIUtility.IntToColor(0xe97909ff);
			UIUtility.SetVisible(item, "Select", true);
		} else {
			UIUtility.SetVisible(item, "Select", false);
		}

		Text text = UIUtility.GetComponentByPath<Text>(item.gameObject, "Name", false);
		if (text != null) {
			text.color = color;
		}
	}

	private void OnClickItem(int rankValue) {
		FightRankDataMgr.Instance.RequestFightRankDetail(rankValue);
	}

	// Update is called once per frame
	void Update()
	{
	}

	void OnScrollValueChanged(Vector2 scrollValue)
	{
		// No new page while the manager has flagged the end or a reply is still pending, so
		// dragging at the edge cannot stack requests.
		if (FightRankDataMgr.Instance.end || FightRankDataMgr.Instance.requesting) {
			return;
		}

		int curItemsCount = FightRankDataMgr.Instance.items.Count;
		// A new page is requested once the vertical scroll value reaches 1.
		bool reachedBottom = scrollValue.y >= 1f;
		if (reachedBottom){
			FightRankDataMgr.Instance.RequestNext();
		}
	}

	// 注意rank0就是mItems1,依次类推
	void OnUpdateItemData(GameObject item, int idx)
	{
		// Cells are renamed by index; cell 0 shows items[1], the rank-2 entry.
		item.name = "Item" + idx;
        FillItem(item.transform, mItems[idx + 1]);
	}
}
