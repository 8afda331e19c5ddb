/*
 * Draws the guild ranking list: the first-placed guild goes into a fixed RankFirst slot, and every
 * later rank goes into a recycling vertical scroll list. The rows come from the GuildRankDataMgr
 * singleton. Start registers this view as its ui, so the manager can call FillContent whenever a
 * page of rows arrives or a cached list is reused. A scroll position reaching y = 1 asks the
 * manager for the next page. Clicking a row asks it for that guild's detail, which may then open a
 * detail page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GuildRank : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start and again in FillContent, because Reset can call FillContent before Start
    /// reaches this lookup.
    /// </summary>
    LoopVerticalScrollRect mScrollRect;
    List<GuildRankItem> mItems;

    void Start()
    {
        // The view must be registered before Reset, since Reset refreshes through ui; within the
        // manager's 30-second window Reset keeps the cached rows and only redraws.
        GuildRankDataMgr.Instance.ui = this;
        GuildRankDataMgr.Instance.Reset();
        GuildRankDataMgr.Instance.RequestNext();

        mScrollRect = UIUtility.GetComponentByPath<LoopVerticalScrollRect>(gameObject, "Mask");
        if (mScrollRect != null)
        {
            mScrollRect.CellCallback = OnUpdateItemData;
            mScrollRect.onValueChanged.AddListener(OnScrollValueChanged);
        }
    }

    public void FillContent()
    {
        UIUtility.FillText(transform, "Rank", GuildRankDataMgr.Instance.myRankValue.ToString());
        UIUtility.FillText(transform, "Fight", GuildRankDataMgr.Instance.myFightingValue.ToString());

        mItems = GuildRankDataMgr.Instance.items;

        // Top 1
        Transform firstItem = transform.Find("RankFirst");
        if (firstItem != null)
        {
            if (mItems.Count > 0)
            {
                FillItem(firstItem, mItems[0]);
            }
            else
            {
                firstItem.gameObject.SetActive(false);
            }
        }

        // List
        Transform scrollView = transform.Find("Mask/List");
        mScrollRect = UIUtility.GetComponentByPath<LoopVerticalScrollRect>(gameObject, "Mask");

        if (scrollView == null || mScrollRect == null)
        {
            return;
        }

        // Rank 1 is shown outside the list, so the list holds one cell fewer: 21 loaded rows give
        // 20 cells, and one or zero rows give none.
        mScrollRect.totalCount = mItems.Count > 1 ? mItems.Count - 1 : 0;
        // Marks the manager's data as drawn; OnRequestGuildRank sets it back to true on each new
        // page.
        GuildRankDataMgr.Instance.dirty = false;
    }

    void FillItem(Transform item, GuildRankItem itemData)
    {
        if (itemData == null)
        {
            item.gameObject.SetActive(false);
            return;
        }

        item.gameObject.SetActive(true);

        Button button = item.GetComponent<Button>();
        if (button != null)
        {
            // Cells are reused for different rows, so old listeners are cleared first; otherwise
            // one click would request several guilds.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                OnClickItem(itemData.rankValue);
            });
        }

        // group
        Transform grp = item.Find("GrpRank");
        // When a GrpRank child exists, every later lookup and fill runs against it instead of the
        // item root.
        if (grp != null) item = grp;

        // Only rank 1 gets the guild flag, achievement decoration, stars and activity value, and
        // its head image is hidden.
        if (itemData.rankValue == 1 && item != null)
        {
            UIUtility.SetVisible(item, "Head", false);
            Transform grpFlag = item.Find("GrpFlag");
            UIUtility.SetVisible(item, "GrpFlag", true);

            var logo = UIUtility.GetComponentByPath<Image>(grpFlag, "Logo");
            var bg = UIUtility.GetComponentByPath<Image>(grpFlag, "bg");
            UIUtility.FillGuildFlag(logo, bg, itemData.guildIconId, itemData.guildColorId);

            var dec = UIUtility.GetComponentByPath<Image>(grpFlag, "Dec");
            UIUtility.FillGuildAchievementIcon(dec, bg, itemData.guildAchievementLevel);

            // star
            Transform grpStar = item.Find("GrpFlag/GrpStar");
            Transform starRef = item.Find("GrpFlag/GrpStar/Star");
            if (starRef != null)
            {
                GameObject go = starRef.gameObject;
                int count = grpStar.childCount;
                // One to three stars: the remainder of level divided by 3, with 0 mapped to 3, so
                // level 4 shows 1 star and level 6 shows 3.
                int starCount = itemData.guildAchievementLevel % 3;
                if (starCount == 0) starCount = 3;
                for (int i = 0; i < starCount; i++)
                {
                    Transform star_i = grpStar.Find("Star" + i);
                    // Missing StarN objects are cloned from the Star template, which is itself
                    // hidden afterwards so only the numbered copies show.
                    if (star_i == null)
                    {
                        star_i = Object.Instantiate(go).transform;
                        star_i.name = "Star" + i;
                        star_i.SetParent(grpStar);
                        star_i.localScale = go.transform.localScale;
                    }
                    if (star_i != null) star_i.gameObject.SetActive(true);
                }
                for (int i = starCount; i < count; i++)
                {
                    Transform star_i = grpStar.Find("Star" + i);
                    if (star_i != null) star_i.gameObject.SetActive(false);
                }
                go.SetActive(false);
            }

            UIUtility.FillText(item, "Active", itemData.activeValue.ToString());
        }

        // Ranks 2 and 3 get their own background and number sprite, 4 to 10 a shared background
        // with a per-rank sprite, and above 10 a text label; rank 1 matches none of these.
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

        UIUtility.FillText(item, "Fight", itemData.fightingValue.ToString());
        UIUtility.FillText(item, "Name", itemData.name);
        UIUtility.FillText(item, "People", itemData.peopleCount + "/" + itemData.maxPeopleCount);

        Color uiColor = UIUtility.IntToColor(0xFFFAD0FF);
        // Rows of the local player's own guild get a different name color and the Select marker.
        if (itemData.guildId == GameMgr.Instance.LocalPlayerInfo.GuildID)
        {
            uiColor = UIUtility.IntToColor(0xE97909FF);
            UIUtility.SetVisible(item, "Select", true);
        }
        else
        {
            UIUtility.SetVisible(item, "Select", false);
        }

        Text nameText = UIUtility.GetComponentByPath<Text>(item.gameObject, "Name");
        if (nameText != null) nameText.color = uiColor;
    }

    void OnClickItem(int rankValue)
    {
        GuildRankDataMgr.Instance.RequestGuildRankDetail(rankValue);
    }

    void OnScrollValueChanged(Vector2 scrollValue)
    {
        // Ignored while a page is in flight or the ranking is marked finished, so repeated scroll
        // events send at most one request at a time.
        if (GuildRankDataMgr.Instance.end || GuildRankDataMgr.Instance.requesting) return;
        

        if (scrollValue.y >= 1)
        {
            // reached bottom
            GuildRankDataMgr.Instance.RequestNext();
        }
    }

    void OnUpdateItemData(GameObject item, int idx)
    {
        item.name = "Item" + idx;
        // Cell idx maps to items[idx + 1] because items[0] sits in RankFirst; cell 0 shows rank 2.
        FillItem(item.transform, mItems[idx + 1]);
    }
}
