/*
 * Plays a short sequence of relation upgrades after a star-up. For each matching relation it shows
 * the relation's name, the hero owning it, the relation's target item, and the bonus and stars
 * before and after. InitializePage collects the relations from every actor in the current fight
 * team, or from the first team prefab when none is active. It keeps only activated relations with
 * the opened item ID whose current star equals the hero's star capped at 18. FillContent starts
 * the sequence, and the close button is wired only once the sequence ends. Closing dispatches
 * CloseRelationActivePage before closing the page.
 */
using System.Collections.Generic;


using UnityEngine;
using UnityEngine.UI;

public class UIFellowRelationStarUpActivePage : UIBasePage
{
    public static UIBasePage Creator()
    {
        UIFellowRelationStarUpActivePage page = UIManager.Instance.gameObject.AddComponent<UIFellowRelationStarUpActivePage>();
        page.PageID = (ushort)UIPageIDs.PAGE_ID_FELLOW_RELATION_STAR_UP_ACTIVE;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = !(page.IsResidentPage);
        page.IsShow3DBackground = false;
        page.PageAnimInType = UIBasePage.ANIM_FADEIN;
        page.PageAnimOutType = UIBasePage.ANIM_FADEOUT;
        page.StrAssetBundle = new string[]{
              "ui/fellow:FellowRelationStarupUIPage"
        };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara != null)
        {
            if (OpenPara.HasField("relationItemID"))
            {
                // Without this field mRelationItemID stays 0, so nothing matches and the sequence
                // shows no relations.
                mRelationItemID = (int)OpenPara.GetField("relationItemID").n;
            }
        }
    }
    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("FellowRelationStarupUIPage");
        mAllRelation = new List<RelationItem>();

        // The relation item ID is also used as the hero ID for this lookup. If no owned hero is
        // found, the check below never passes and the list stays empty.
        PlayerActor actor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mRelationItemID);
        var fightTeamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;
        var fightTeamPrefab = fightTeamData.CurrentActiveTeamPrefab;
        if (fightTeamPrefab == null)
        {
            fightTeamPrefab = fightTeamData.FightTeamPrefabs[0];
        }
        if (fightTeamPrefab != null)
        {
            var actors = fightTeamPrefab.Actors;
            foreach (var _actor in actors)
            {
                var relationItems = _actor.FellowRelation.CurRelationItems;
                for (int i = 0; i < relationItems.Count; i++)
                {
                    if (actor != null && relationItems[i].RelationItemID == mRelationItemID)
                    {
                        int star = 0;
                        // The hero's star is capped at 18 before comparing. A hero at 20 stars
                        // compares with 18, and one at 12 compares with 12.
                        if (actor.Star >= 18)
                        {
                            star = 18;
                        }
                        else
                        {
                            star = actor.Star;
                        }
                        // Each matching relation on each team actor is added, so several team
                        // members can each contribute a row to the sequence.
                        if (actor != null && relationItems[i].IsActivated && relationItems[i].CurrentRelationAttribute.Star == star)
                        {
                            mAllRelation.Add(relationItems[i]);
                        }
                    }
                }
            }
        }
    }

    public override void Dispose()
    {
        if (IsDisposed) return;
        mRoot = null;
        if (mAllRelation != null)
        {
            mAllRelation.Clear();
            mAllRelation = null;
        }
        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();
        // The coroutine reads mAllRelation, which InitializePage must already have filled.
        Show();
        StartCoroutine(ShowRelation());
    }

    private void OnClickClose()
    {
        VirtualItem item = VirtualItem.Creator(mRelationItemID);
        // The event is sent before Close so that the listening page can reset its open flag.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.CloseRelationActivePage, 0));
        Close();
    }

    /// <summary>
    /// Waits 0.5 s, then shows each relation for 1 s. Between relations the group is hidden for 0.1
    /// s, but it stays visible after the last one. Three relations take 0.5 + 1 + 0.1 + 1 + 0.1 + 1
    /// = 3.7 s. Only then is the background click wired to close the page, so the page cannot be
    /// closed mid-sequence. With an empty list it becomes closable after 0.5 s.
    /// </summary>
    System.Collections.IEnumerator ShowRelation()
    {
        yield return new WaitForSeconds(0.5f);
        var grpGo = FindElementGo(mRoot, "ImgFrame/GrpAnim");
        for (int i = 0; i < mAllRelation.Count; i++)
        {
            ActiveGo(grpGo);
            var relation = mAllRelation[i];
            relation.IsNew = true;
            FillRelation(relation, grpGo);
            yield return new WaitForSeconds(1f);
            if (i != mAllRelation.Count - 1)
            {
                DisActiveGo(grpGo);
                yield return new WaitForSeconds(0.1f);
            }
        }
        var btnClose = FindElement<Button>(mRoot, "ImgBackground");
        AddButtonEventListener(btnClose, OnClickClose);
    }

    /// <summary>
    /// Fills the animated group for one relation. Class 2 gets the S background, and any other
    /// class gets the A background. When Index is above 0, the "Before" side shows the attribute
    /// level at Index − 1. At Index 0, the "Before" side is left as it was. The "After" side always
    /// shows the current level, with six star slots that are hidden when the star is 0.
    /// </summary>
    void FillRelation(RelationItem relation, GameObject grpGo)
    {
        var imageRelation = FindElement<Image>(grpGo, "GrpRelation");
        if (relation.Class == 2)
        {
            FillImage(imageRelation, "res/atlas_relation", "fellow_relationS_on");
        }
        else
        {
            FillImage(imageRelation, "res/atlas_relation", "fellow_relationA_on");
        }
        var ra = relation.CurrentRelationAttribute;
        if (relation.Index > 0)
        {
            ra = relation.AllRelationAttribute[relation.Index - 1];
            var raText = FindElement<Text>(grpGo, "Before/Attribute");
            FillText(raText, ra.GetAttributeTypeDes() + ra.GetAttributeAddDes());
            //星级
            {
                var starGrpGo = FindElementGo(grpGo, "Before/GrpStar");
                var starGrpBGGo = FindElementGo(grpGo, "Before/GrpStarBG");
                int star = ra.Star;
                if (star == 0)
                {
                    DisActiveGo(starGrpGo);
                    DisActiveGo(starGrpBGGo);
                }
                else
                {
                    ActiveGo(starGrpGo);
                    ActiveGo(starGrpBGGo);
                    for (int i = 0; i < 6; i++)
                    {
                        ActiveGo(FindElementGo(starGrpBGGo, "Star" + i));
                        var itemStarGo = FindElementGo(starGrpGo, "Star" + i);
                        UIUtility.FillNewStar(itemStarGo, star, i);
                    }
                }
            }
        }
        var nextRaText = FindElement<Text>(grpGo, "After/Attribute");
        FillText(nextRaText, relation.CurrentRelationAttribute.GetAttributeTypeDes() + relation.CurrentRelationAttribute.GetAttributeAddDes());
        //星级
        {
            var starGrpGo = FindElementGo(grpGo, "After/GrpStar");
            var starGrpBGGo = FindElementGo(grpGo, "After/GrpStarBG");
            int star = relation.CurrentRelationAttribute.Star;
            if (star == 0)
            {
                DisActiveGo(starGrpGo);
                DisActiveGo(starGrpBGGo);
            }
            else
            {
                ActiveGo(starGrpGo);
                ActiveGo(starGrpBGGo);
                for (int i = 0; i < 6; i++)
                {
                    ActiveGo(FindElementGo(starGrpBGGo, "Star" + i));
                    var itemStarGo = FindElementGo(starGrpGo, "Star" + i);
                    UIUtility.FillNewStar(itemStarGo, star, i);
                }
            }
        }

        var lblName = FindElement<Text>(grpGo, "GrpRelation/Name");
        FillText(lblName, relation.Name);

        // Item0 always shows the skin of the hero that owns the relation, looked up by FellowID.
        var fellowObj = FindElementGo(grpGo, "Item0/GrpItem");
        DisActiveGo(FindElementGo(fellowObj, "GrpOther"));
        ActiveGo(FindElementGo(fellowObj, "GrpFellow"));
        var iconTransform = fellowObj.transform.Find("GrpFellow");
        if (iconTransform != null)
        {
            if (iconTransform.childCount > 0)
            {
                var fellowActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(relation.FellowID);
                UIUtility.FillFellowSkin(fellowActor, iconTransform.GetChild(0).gameObject);
            }
        }

        // Item1 shows the relation's target. A hero target shows its skin, built from the ID if
        // the hero is not owned. Any other item shows its icon and frame in GrpOther.
        var matObj = FindElementGo(grpGo, "Item1/GrpItem");
        var other = FindElementGo(matObj, "GrpOther");//mat
        var icon = FindElementGo(matObj, "GrpFellow");//fellow
        var virtualItem = VirtualItem.Creator(relation.RelationItemID);
        if (virtualItem.Type == (int)EItemType.FELLOW)
        {
            var targetIconTransform = matObj.transform.Find("GrpFellow");
            if (targetIconTransform != null)
            {
                if (targetIconTransform.childCount > 0)
                {
                    var fellowActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(relation.RelationItemID);
                    if (fellowActor == null)
                    {
                        fellowActor = PlayerActor.CreatePlayerActor(relation.RelationItemID);
                    }
                    UIUtility.FillFellowSkin(fellowActor, targetIconTransform.GetChild(0).gameObject);
                }
            }
            DisActiveGo(other);
            ActiveGo(icon);
        }
        else
        {
            var iconImg = FindElement<Image>(other, "ImgIcon");
            UIUtility.FillIcon(virtualItem, iconImg);
            var frameImg = FindElement<Image>(other, "ImgFrame");
            UIUtility.FillFrame(virtualItem, frameImg);
            ActiveGo(other);
            DisActiveGo(icon);
        }
    }

    /// <summary>
    /// Root of the loaded prefab. Every lookup in the sequence starts from it.
    /// </summary>
    GameObject mRoot;

    int mRelationItemID;
    /// <summary>
    /// Relations to play, in the order they were collected. Built in InitializePage and cleared in
    /// Dispose.
    /// </summary>
    List<RelationItem> mAllRelation;
}
