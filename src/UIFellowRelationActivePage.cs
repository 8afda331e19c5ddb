/*
 * Plays an animated reveal of relation items whose RelationItemID matches the one passed in.
 * InitOpenParam reads the fellow ID, the relation item ID and an optional sorting order.
 * InitializePage collects the matching items, either from every actor of the current fight team or
 * from a single fellow. FillContent shows the page and starts ShowRelation. ShowRelation steps
 * through the collected items with timed pauses and redraws one shared GrpAnim group through
 * FillRelation for each item. It adds the close handler only once the sequence ends; that handler
 * raises CLOSE_RELATION_TIP_PAGE and then closes the page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFellowRelationActivePage : UIBasePage
{
    private GameObject mRoot;
    private int mRelationItemID;
    private int mFellowID;
	private List<RelationItem> mAllRelation;
    private GameObject mMarkGo;
    /// <summary>
    /// Left at 0 when not passed, which keeps the page's own sorting order; see Show.
    /// </summary>
    private int sortingOrder;

    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIFellowRelationActivePage>();
        page.PageID = (int)(UIPageIDs.PAGE_ID_FELLOW_RELATION_ACTIVE);
        page.IsLoadFromResource = false;
        page.IsTop = true;
        // The page is disposed automatically unless it is a resident page.
        page.IsAutoDispose = !page.IsResidentPage;
        page.IsShow3DBackground = false;
        page.PageAnimInType = PageAnimation.FellowPageIn;
        page.PageAnimOutType = PageAnimation.FellowPageOut;
        page.StrAssetBundle = new string[] { "ui/fellow:RelationOnUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara != null && OpenPara.HasField("fellowID"))
        {
            mFellowID = (int)OpenPara.GetField("fellowID").n;
        }

        if (OpenPara != null && OpenPara.HasField("relationItemID"))
        {
            mRelationItemID = (int)OpenPara.GetField("relationItemID").n;
        }

        if (OpenPara != null && OpenPara.HasField("sortingOrder"))
        {
            sortingOrder = (int)OpenPara["sortingOrder"].n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        mRoot = FindElementGo("RelationOnUIPage");
        mMarkGo = FindElementGo(mRoot,"ImgFrame/SA");
        DisActiveGo(mMarkGo);

		mAllRelation = new List<RelationItem>();
		FightTeamData fightTeam = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
		FightTeamPrefab fightTeamPrefab = fightTeam.CurrentActiveTeamPrefab;
		// With no active team prefab, the first saved prefab is used instead.
		if (fightTeamPrefab == null)
			fightTeamPrefab = fightTeam.FightTeamPrefabs[0];
		if (fightTeamPrefab != null)
		{
			PlayerActor[] actors = fightTeamPrefab.Actors;
		    PlayerActor locationPlayer = null;
			// A fellow ID of 0 means all team actors are searched. Every matching item from every
			// actor is added, so the list can hold several entries.
			if (mFellowID == 0)
			{
			    for (int i = 0; i < actors.Length; i++)
			    {
			        var rsItems = actors[i].FellowRelation.CurRelationItems;
			        for (int j = 0; j < rsItems.Count; j++)
			        {
			            if (rsItems[j].RelationItemID == mRelationItemID)
			            {
			                mAllRelation.Add(rsItems[j]);
			            }
			        }
			    }
			}
		    else
			{
				// Team actors are searched first; if several share the ID, the last match wins.
				// The fellow inventory is used only when no team actor matches.
				for (int i = 0; i < actors.Length; i++)
				{
				    if (actors[i].ID == mFellowID)
				        locationPlayer = actors[i];
				}
                if (locationPlayer==null)
                    locationPlayer = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mFellowID);
			    var itemAry = locationPlayer.FellowRelation.CurRelationItems;
			    for (int j = 0; j < itemAry.Count; j++)
			    {
			        if (itemAry[j].RelationItemID == mRelationItemID)
			        {
			            mAllRelation.Add(itemAry[j]);
			        }
			    }
		    }
		}
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;

        mRoot = null;

		// The list is cleared and released here, and ShowRelation reads it each time it loops.
		if (mAllRelation != null)
		{
		    mAllRelation.Clear();
			mAllRelation = null;
		}
        mMarkGo = null;
        base.Dispose();

    }

    public override void FillContent()
    {
        base.FillContent();
        Show();

        // The coroutine is started after Show, so the page is already visible when the first delay
        // begins.
        StartCoroutine(ShowRelation());
    }

    public override void Show()
    {
        base.Show();
        // This is set after base.Show so that a passed order overrides whatever the base class
        // assigned.
        if (sortingOrder > 0)
        {
            SortingOrder = sortingOrder;
        }
    }

    private void OnClickClose()
    {
        VirtualItem item = VirtualItem.Creator(mRelationItemID);

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.CLOSE_RELATION_TIP_PAGE, 0));
        Close();
    }

    private IEnumerator ShowRelation()
    {
        // Timing: 0.5 s at the start, 1 s per item, and a 0.1 s hidden gap between items; the last
        // item stays visible. For example, 3 items take 0.5+1+0.1+1+0.1+1 = 3.7 s before the close
        // listener is added.
        yield return new WaitForSeconds(0.5f);
        GameObject grpGo = FindElementGo(mRoot,"ImgFrame/GrpAnim");

        for (int i = 0; i < mAllRelation.Count; i++)
        {
			ActiveGo(grpGo);
			RelationItem item = mAllRelation[i];
			// Each item shown is flagged as new on the shared RelationItem object, not on a copy
			// made here.
			item.IsNew = true;
            FillRelation(item, grpGo);
            yield return new WaitForSeconds(1f);
            if (i != mAllRelation.Count - 1)
            {
                DisActiveGo(grpGo);
                yield return new WaitForSeconds(0.1f);
            }
        }
        // This page adds no close listener until the last item has been shown.
        var btnClose = FindElement<Button>(mRoot, "ImgBackground");
		AddButtonEventListener(btnClose, OnClickClose);
    }

    private void FillRelation(RelationItem relation, GameObject grpGo)
    {
        Image imgMark = FindElement<Image>(mRoot, "ImgFrame/SA");
        // Class 2 selects the S mark and S background; any other class value selects A.
        if (relation.Class == 2)
        {
            FillImage(imgMark, "res/atlas_relation", "relation_mark_S");
        }
        else
            FillImage(imgMark, "res/atlas_relation", "relation_mark_A");
        ActiveGo(mMarkGo);

		Image imgRelationBG = FindElement<Image>(grpGo, "GrpRelation");
		if (relation.Class == 2)
		{
			FillImage(imgRelationBG, "res/atlas_relation", "fellow_relationS_on");
		}
		else
			FillImage(imgRelationBG, "res/atlas_relation", "fellow_relationA_on");


        GameObject starBgRoot = FindElementGo(grpGo, "GrpStar");
        GameObject starRoot = FindElementGo(grpGo, "GrpStarBG");
        int star = relation.CurrentRelationAttribute.Star;
		// A star value of 0 hides both star groups. Otherwise all six slots are activated, and
		// FillNewStar gets the star count and slot index to decide how each slot looks.
		if (star == 0)
        {
			DisActiveGo(starBgRoot);
			DisActiveGo(starRoot);
			
		}
		else
		{
			ActiveGo(starBgRoot);
			ActiveGo(starRoot);
		    for (int i = 0; i < 6; i++)
		    {
		        ActiveGo(FindElementGo(starRoot, "Star" + i));
		        GameObject go = FindElementGo(starBgRoot, "Star" + i);
		        UIUtility.FillNewStar(go, star, i);
		    }
        }
		Text txtName = FindElement<Text>(grpGo, "GrpRelation/Name");
		FillText(txtName, relation.Name);
		Text txtAttribute = FindElement<Text>(grpGo, "Attribute");
		FillText(txtAttribute, relation.CurrentRelationAttribute.GetAttributeTypeDes() +
								relation.CurrentRelationAttribute.GetAttributeAddDes());
      
		// Slot Item0 always shows the relation's own fellow: the generic icon group is hidden and
		// the fellow skin is filled.
		GameObject itemGo0 = FindElementGo(grpGo, "Item0/GrpItem");
        DisActiveGo(FindElementGo(itemGo0, "GrpOther"));
        ActiveGo(FindElementGo(itemGo0,"GrpFellow"));

        Transform fellowSP = itemGo0.transform.Find("GrpFellow");
        // Only the first child of GrpFellow receives the skin; if there are no children, the skin
        // step is skipped.
        if (fellowSP != null && fellowSP.childCount > 0)
        {
			UIUtility.FillFellowSkin(relation.Fellow, fellowSP.GetChild(0).gameObject, true, true);
        }
		GameObject itemGo1 = FindElementGo(grpGo, "Item1/GrpItem");

		GameObject itemNormalGo = FindElementGo(itemGo1, "GrpOther");

	    GameObject itemFellowGo = FindElementGo(itemGo1, "GrpFellow");

        // Slot Item1 depends on the item type. A fellow item gets a skin, and anything else gets
        // an icon and a frame.
        VirtualItem item = VirtualItem.Creator(relation.RelationItemID);
	    if (item.Type == (int)EItemType.FELLOW)
	    {
            Transform fellowSP2 = itemGo1.transform.Find("GrpFellow");
            if (fellowSP2 != null && fellowSP2.childCount > 0)
            {
                // The owned fellow is preferred, so its current look is shown; otherwise a new
                // actor is built from the ID just for display.
                PlayerActor fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(relation.RelationItemID);
                if (fellow == null)
                {
                    fellow = PlayerActor.CreatePlayerActor(relation.RelationItemID);
                }
                UIUtility.FillFellowSkin(fellow, fellowSP2.GetChild(0).gameObject, true, true);
            }
			DisActiveGo(itemNormalGo);
			ActiveGo(itemFellowGo);

	    }else
	    {

            Image imgRelationItem = FindElement<Image>(itemNormalGo, "ImgIcon");
            UIUtility.FillIcon(item, imgRelationItem);
	
            Image imgRelationItemFrame = FindElement<Image>(itemNormalGo, "ImgFrame");
            UIUtility.FillFrame(item, imgRelationItemFrame);
			ActiveGo(itemNormalGo);
			DisActiveGo(itemFellowGo);
        }

    }

}
