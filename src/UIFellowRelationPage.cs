/*
 * Shows one hero's relations: a list of relation rows on the right, the hero's mark, paint and
 * name on the left, and up to two extra relation bonuses at the bottom. InitOpenParam must run
 * first, because every fill step reads the mCurActor it chooses. Show then fills the right side
 * before the left. Pressing a row's "On" button sends an activation request. The answer comes back
 * through the RequestActiveRelation event, which redraws both sides and opens the activation page
 * once. The mIsOpenActivePage flag blocks a second open until a CloseRelationActivePage event
 * clears it. When viewing another player's hero, icon clicks and activation buttons are turned
 * off.
 */
using System.Collections.Generic;


using UnityEngine;
using UnityEngine.UI;

public class UIFellowRelationPage : UIBasePage
{
    /// <summary>
    /// Adds the page as a component on the UIManager's object and sets it up as a topmost page that
    /// fades in and out. It loads the FellowRelationUIPage prefab from the "ui/fellow" bundle.
    /// Auto-dispose is the opposite of whatever IsResidentPage reports on the new component.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIFellowRelationPage page = UIManager.Instance.gameObject.AddComponent<UIFellowRelationPage>();
        page.PageID = (ushort)UIPageIDs.PAGE_ID_FELLOW_RELATION;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = !(page.IsResidentPage);
        page.IsShow3DBackground = false;
        page.PageAnimInType = UIBasePage.ANIM_FADEIN;
        page.PageAnimOutType = UIBasePage.ANIM_FADEOUT;
        page.StrAssetBundle = new string[] { "ui/fellow:FellowRelationUIPage" };
        return page;
    }

    /// <summary>
    /// Reads the open parameters. "ID" picks a hero from the local inventory, and a "fellow" field
    /// overrides that with another player's actor. mIsOtherPlayer is true only in that case.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mFellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
        // The local inventory is sorted before any lookup is made in it.
        mFellowData.Sort();
        if (OpenPara != null)
        {
            if (OpenPara.HasField("ID"))
            {
                // The "ID" number is cast to int. If the field is missing, mFellowID keeps its
                // current value, which is 0 on a new page.
                mFellowID = (int)OpenPara.GetField("ID").n;
            }
        }
        //其他玩家
        if (OpenPara != null && OpenPara.HasField("fellow"))
        {
            // Here the actor comes straight from the "fellow" object, but mFellowID still comes
            // from "ID" and is later passed on to the activation page.
            mCurActor = (PlayerActor)OpenPara["fellow"].obj;
            mIsOtherPlayer = true;
        }
        else
        {
            mIsOtherPlayer = false;
            mCurActor = mFellowData.GetFellow(mFellowID);
            if (mCurActor == null)
            {
                // A hero the player does not own still gets an actor built from its ID, so its
                // relations can be displayed.
                mCurActor = PlayerActor.CreatePlayerActor(mFellowID);
            }
        }

    }

    public override void InitializePage()
    {
        base.InitializePage();
        // These two listeners are removed in Dispose. The add and remove calls must stay in
        // matching pairs.
        EventMgr.Instance.AddEventListener(EventID.RequestActiveRelation, OnRequestActiveRelation);
        EventMgr.Instance.AddEventListener(EventID.CloseRelationActivePage, OnCloseRelationActivePage);

        var btnClose = FindElement<Button>("FellowRelationUIPage/ImgFrame/BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);
        // The grey material marks bottom bonuses whose condition is not met, and item icons whose
        // relation is not activated.
        mGreyMaterial = Resources.Load<Material>("Res/UI/Material/SpritesGreyMaterial");
    }

    public override void Dispose()
    {
        // Returning early on an already disposed page keeps the listeners from being removed twice
        // and the base Dispose from running again.
        if (IsDisposed) return;
        mFellowData = null;
        mCurActor = null;
        mGreyMaterial = null;
        EventMgr.Instance.RemoveEventListener(EventID.RequestActiveRelation, OnRequestActiveRelation);
        EventMgr.Instance.RemoveEventListener(EventID.CloseRelationActivePage, OnCloseRelationActivePage);
        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    public override void Show()
    {
        base.Show();

        FillRightInfo();

        FillLeftInfo();
    }

    void OnClickClose()
    {
        Close();
    }

    /// <summary>
    /// Fills the list under GrpRight. Item0 and Item1 are the template rows. Any extra row is
    /// cloned from Item0 when its index is even and from Item1 when it is odd. For example, five
    /// relations clone Item2 and Item4 from Item0 and Item3 from Item1. Rows are found by name, so
    /// later refreshes reuse them instead of cloning again.
    /// </summary>
    void FillRightInfo()
    {
        var go = FindElementGo("FellowRelationUIPage/ImgFrame/GrpRight/Mask/List");
        var demoGo0 = FindElementGo(go, "Item0");
        var demoGo1 = FindElementGo(go, "Item1");
        var itemEffectGo0 = FindElementGo(demoGo0, "GrpName/EFX_jibansaoguang_prefab");
        // The sorting order is set on the effect inside both templates before any clone is made,
        // so the clones copy it.
        EffectUtility.Instance.SetEffectSortingOrder(itemEffectGo0, SortingOrder, 1);
        itemEffectGo0 = FindElementGo(demoGo1, "GrpName/EFX_jibansaoguang_prefab");
        EffectUtility.Instance.SetEffectSortingOrder(itemEffectGo0, SortingOrder, 1);
        RelationItem relation;
        // When viewing another player, this list belongs to that actor, and the loop below changes
        // IsCanActivated on its items.
        List<RelationItem> relations = mCurActor.FellowRelation.CurRelationItems;
        for (int i = 0; i < relations.Count; i++)
        {
            var itemGo = FindElementGo(go, "Item" + i);
            if (itemGo == null)
            {
                if (i % 2 == 0)
                {
                    itemGo = GameObject.Instantiate(demoGo0);
                }
                else
                {
                    itemGo = GameObject.Instantiate(demoGo1);
                }
                itemGo.transform.parent = go.transform;
                itemGo.transform.localScale = Vector3.one;
                itemGo.name = "Item" + i;
            }
            relation = relations[i];
            if (mIsOtherPlayer)
            {
                // Each remote entry is an array whose element 0 is compared with the relation item
                // ID. Entries with one element or fewer are skipped. A matching gem item counts
                // only if it is the gem the actor has equipped. If it is not, the flag is set to
                // false and the continue skips the assignment to true. If no entry matches,
                // IsCanActivated keeps its earlier value.
                var remoteRelations = mCurActor.RemoteRelationFellowInfo;
                for (int j = 0; remoteRelations != null && j < remoteRelations.Count; j++)
                {
                    if (remoteRelations[j].Length > 1)
                    {
                        if (relation.RelationItemID == remoteRelations[j][0])
                        {
                            var itemTable = DataTableMgr.Instance.GetItemTable(relation.RelationItemID);
                            if (itemTable != null)
                            {
                                if (itemTable.ItemType == (int)EItemType.GEM)
                                {
                                    if (mCurActor.Gem == null || (mCurActor.Gem != null && relation.RelationItemID != mCurActor.Gem.ID))
                                    {
                                        relation.IsCanActivated = false;
                                        continue;
                                    }
                                }
                            }
                            relation.IsCanActivated = true;
                        }
                    }
                }
            }
            FillRelation(itemGo, relation);
        }
        GameObject tempGo;
        // The child count is read after cloning, so the new rows are included. Every "Item{n}"
        // from the relation count upward is hidden.
        var childCount = go.transform.childCount;
        for (int i = relations.Count; i < childCount; i++)
        {
            tempGo = FindElementGo(go, "Item" + i);
            if (tempGo != null)
            {
                DisActiveGo(tempGo);
            }
        }

        // With one relation, template Item1 is hidden. With none, Item0 is hidden too.
        if (relations.Count < 2)
        {
            DisActiveGo(demoGo1);
            if (relations.Count < 1)
            {
                DisActiveGo(demoGo0);
            }
        }
    }

    /// <summary>
    /// Fills the left side, then the bottom bonus slots. The first two extra attributes, in
    /// enumeration order, go to "Four" and "Six"; any others are skipped. A met condition shows the
    /// "On" text with the image's normal material. An unmet one shows "Off" text and the grey
    /// material. The text is the condition, attribute type and added-amount descriptions joined
    /// together.
    /// </summary>
    void FillLeftInfo()
    {
        var leftGo = FindElementGo("FellowRelationUIPage/ImgFrame/GrpLeft");
        var subAreaIcon = FindElement<Image>(leftGo, "SAB");
        UIUtility.FillFellowMark(mCurActor, subAreaIcon);

        var fellowHeadIconImg = FindElement<Image>(leftGo, "HeroPaint");
        UIUtility.FillGetFellowScrollPaintByFellow(fellowHeadIconImg, mCurActor);

        var lblName = FindElement<Text>(leftGo, "Name");
        UIUtility.FillFellowName(mCurActor, lblName);

        var downGo = FindElementGo("FellowRelationUIPage/ImgFrame/GrpDown");
        var fourGo = FindElementGo(downGo, "Four");
        var sixGo = FindElementGo(downGo, "Six");

        var list = mCurActor.FellowRelation.ExtraRelationAttribute;
        int index = 0;
        foreach (var pair in list)
        {
            var extraRAItem = pair.Value;
            GameObject extraGo = null;
            if (index == 0)
            {
                extraGo = fourGo;
            }
            else if (index == 1)
            {
                extraGo = sixGo;
            }
            else
            {
                break;
            }
            var onTextGo = FindElementGo(extraGo, "On");
            var offTextGo = FindElementGo(extraGo, "Off");
            var fourImg = FindElement<Image>(extraGo, "Image");
            // Text stays null if the chosen On/Off object is missing, and FillText receives that
            // null.
            Text text = null;
            if (extraRAItem.CheckCondition())
            {
                if (onTextGo != null)
                {
                    text = onTextGo.GetComponent<Text>();
                }
                ActiveGo(onTextGo);
                DisActiveGo(offTextGo);
                if (fourImg != null)
                {
                    fourImg.material = null;
                }
            }
            else
            {
                if (offTextGo != null)
                {
                    text = offTextGo.GetComponent<Text>();
                }
                DisActiveGo(onTextGo);
                ActiveGo(offTextGo);
                if (fourImg != null)
                {
                    fourImg.material = mGreyMaterial;
                }
            }
            FillText(text, extraRAItem.GetConditionDes() + extraRAItem.GetAttributeTypeDes() + extraRAItem.GetAttributeAddDes());
            index++;
        }

        // After the loop, index is 0, 1 or 2, and slots that received no attribute are hidden.
        if (index == 0)
        {
            DisActiveGo(fourGo);
            DisActiveGo(sixGo);
        }
        else if (index == 1)
        {
            DisActiveGo(sixGo);
            ActiveGo(fourGo);
        }
        else
        {
            ActiveGo(sixGo);
            ActiveGo(fourGo);
        }
    }

    /// <summary>
    /// Opens either a detail tooltip or a page for the item behind a relation icon. Nothing happens
    /// in other-player mode. A hero the player does not own opens the material path page with the
    /// ID plus 10000 and the count from GetSoulToFellow; an owned hero opens its public info page.
    /// A ship found in the player's data shows the tooltip when unlocked; when locked, it opens the
    /// path page with the ship ID plus 5000 and the SoulMax count. A ship not found does nothing.
    /// Any other item type shows the tooltip if a gem with that ID is in the player's gem list, and
    /// otherwise opens the path page with the plain ID.
    /// </summary>
    void OnClickIcon(Button btn, object param)
    {
        if (mIsOtherPlayer) return;
        var virtualItem = (VirtualItem)param;
        if (virtualItem.Type == (int)EItemType.FELLOW)
        {
            PlayerActor fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(virtualItem.ID);
            if (fellow == null)
            {
                JSONObject obj = new JSONObject();
                obj.AddField("ID", virtualItem.ID + 10000);
                obj.AddField("needCount", PlayerActorUtil.GetSoulToFellow(virtualItem.ID));
                UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, obj);
            }
            else
            {
                JSONObject obj = new JSONObject();
                obj.AddField("ID", fellow.ID);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO, obj);
            }
        }
        else if (virtualItem.Type == (int)EItemType.SHIP)
        {
            ShipItem ship = GameMgr.Instance.LocalPlayerInfo.Ship.GetShipItemByItemID(virtualItem.ID);
            if (ship != null)
            {
                if (ship.IsUnLock)
                {
                    UIMessage.Instance.ShowDetailInfo(virtualItem, btn.GetComponent<RectTransform>(), 1f);
                }
                else
                {
                    JSONObject obj = new JSONObject();
                    obj.AddField("ID", ship.ID + 5000);
                    obj.AddField("needCount", ship.SoulMax.Count);
                    UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, obj);
                }
            }
        }
        else
        {
            bool hasGem = false;
            var allGems = GameMgr.Instance.LocalPlayerInfo.GemMgr.AllGems;
            for (int i = 0; i < allGems.Count; i++)
            {
                if (allGems[i].ID == virtualItem.ID)
                {
                    hasGem = true;
                }
            }
            if (hasGem)
            {
                UIMessage.Instance.ShowDetailInfo(virtualItem, btn.GetComponent<RectTransform>(), 1f);
            }
            else
            {
                JSONObject obj = new JSONObject();
                obj.AddField("ID", virtualItem.ID);
                UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, obj);
            }
        }
    }

    void OnClickActiveRelation(object param)
    {
        RelationItem relationItem = (RelationItem)param;
        // The ID is saved before the request so that the later success event can pass it to the
        // activation page.
        mActiveID = relationItem.RelationItemID;
        int error = relationItem.RequestActiveRelation();
        // Only an error of 0 shows the loading popup. OnRequestActiveRelation clears every loading
        // animation when the server replies.
        if (error == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Fills one relation row. Stars appear only when the relation can be activated, has more than
    /// one attribute level, and has a current star above 0. All six star backgrounds are shown, and
    /// FillNewStar decides each slot from the star value and its index. An activated relation gets
    /// a gold name, the scanning effect, and an S background when Class is 2 or an A background
    /// otherwise.
    /// </summary>
    void FillRelation(GameObject go, RelationItem relation)
    {
        //星级
        var starGrpGo = FindElementGo(go, "GrpStar");
        var starGrpBGGo = FindElementGo(go, "GrpStarBG");
        int star = relation.CurrentRelationAttribute.Star;
        if (!relation.IsCanActivated || relation.AllRelationAttribute.Count <= 1 || star == 0)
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

        //背景
        var itemBg = FindElement<Image>(go, "GrpName");
        var itemName = FindElement<Text>(go, "GrpName/Name");
        var itemEffectGo = FindElementGo(go, "GrpName/EFX_jibansaoguang_prefab");
        if (relation.IsActivated)
        {
            ActiveGo(itemEffectGo);
            FillText(itemName, string.Format("<color=#f8ac18>{0}</color>", relation.Name));
            if (relation.Class == 2)
            {
                FillImage(itemBg, "res/atlas_relation", "fellow_relationS_on");
            }
            else
            {
                FillImage(itemBg, "res/atlas_relation", "fellow_relationA_on");
            }
        }
        else
        {
            DisActiveGo(itemEffectGo);
            FillText(itemName, relation.Name);
            FillImage(itemBg, "res/atlas_relation", "fellow_relation_off");
        }

        var virtualItem = VirtualItem.Creator(relation.RelationItemID);
        var itemIconGo = FindElementGo(go, "ItemIcon");
        var fellowGo = FindElementGo(go, "GrpFellow");
        var lblUp = FindElement<Text>(go, "LblUp");
        var lblDown = FindElement<Text>(go, "LblDown");
        var lblMid = FindElement<Text>(go, "LblMid");
        var fellowIcon = FindElement<Button>(go, "GrpFellow");
        // Rows are reused each time FillRightInfo runs, including after every activation. Removing
        // the old listeners first keeps one handler per button.
        RemoveAllButtonListeners(fellowIcon);
        AddButtonEventListener(fellowIcon, OnClickIcon, virtualItem);
        var icon = FindElement<Button>(go, "ItemIcon");
        RemoveAllButtonListeners(icon);
        AddButtonEventListener(icon, OnClickIcon, virtualItem);
        var lockGo = FindElementGo(go, "Unlock");
        var onGo = FindElementGo(go, "On");
        var lockImg = FindElement<Image>(go, "Lock");
        // Activated rows hide both the lock and the "On" button. Other players' rows always show
        // the lock. A local row that can be activated shows "On", wired to OnClickActiveRelation.
        if (relation.IsActivated)
        {
            DisActiveGo(lockGo);
            DisActiveGo(onGo);
            FillImage(lockImg, "res/atlas_relation", "fellow_relation_lineOn");
        }
        else
        {
            FillImage(lockImg, "res/atlas_relation", "fellow_relation_lineBg");
            if (mIsOtherPlayer)
            {
                ActiveGo(lockGo);
                DisActiveGo(onGo);
            }
            else if (relation.IsCanActivated)
            {
                DisActiveGo(lockGo);
                ActiveGo(onGo);
                var btnOn = FindElement<Button>(go, "On");
                RemoveAllButtonListeners(btnOn);
                AddButtonEventListener(btnOn, OnClickActiveRelation, relation);
            }
            else
            {
                ActiveGo(lockGo);
                DisActiveGo(onGo);
            }
        }

        // Hero-type relations draw the hero skin in the first child of GrpFellow. This is skipped
        // if GrpFellow has no child. Activated rows show the current bonus above and the next
        // level's condition below, or an empty line when there is none. Rows that can be activated
        // show only the current bonus. Locked rows show the unlock text above and the bonus in the
        // middle.
        if (virtualItem.Type == (int)EItemType.FELLOW)
        {
            var iconTransform = go.transform.Find("GrpFellow");
            if (iconTransform != null)
            {
                if (iconTransform.childCount > 0)
                {
                    var fellowActor = mFellowData.GetFellow(relation.RelationItemID);
                    if (fellowActor == null)
                    {
                        fellowActor = PlayerActor.CreatePlayerActor(relation.RelationItemID);
                    }
                    if (relation.IsActivated)
                    {
                        if (lblMid != null)
                        {
                            DisActiveGo(lblMid.gameObject);
                        }
                        FillText(lblUp, string.Format("<color={0}>{1}</color>", mActivatedColor, KeywordsMgr.T("MSG_RELATION_CURRENT") + relation.CurrentRelationAttribute.GetAttributeTypeDes() + relation.CurrentRelationAttribute.GetAttributeAddDes()));
                        if (relation.NextRelationAttribute != null)
                        {
                            FillText(lblDown, string.Format("<color={0}>{1}</color>", mNotActivatedColor, relation.NextRelationAttribute.GetConditionDes() + relation.NextRelationAttribute.GetAttributeTypeDes() + relation.NextRelationAttribute.GetAttributeAddDes()));
                        }
                        else
                        {
                            FillText(lblDown, string.Empty);
                        }
                        UIUtility.FillFellowSkin(fellowActor, iconTransform.GetChild(0).gameObject);
                    }
                    else if (relation.IsCanActivated)
                    {
                        if (lblMid != null)
                        {
                            DisActiveGo(lblMid.gameObject);
                        }
                        if (lblDown != null)
                        {
                            DisActiveGo(lblDown.gameObject);
                        }
                        FillText(lblUp, string.Format("<color={0}>{1}</color>", mNotActivatedColor, relation.CurrentRelationAttribute.GetAttributeTypeDes() + relation.CurrentRelationAttribute.GetAttributeAddDes()));
                        UIUtility.FillFellowSkin(fellowActor, iconTransform.GetChild(0).gameObject);
                    }
                    else
                    {
                        if (lblMid != null)
                        {
                            ActiveGo(lblMid.gameObject);
                        }
                        if (lblDown != null)
                        {
                            DisActiveGo(lblDown.gameObject);
                        }
                        FillText(lblUp, string.Format("<color={0}>{1}</color>", mNotActivatedColor, relation.UnlockDes));
                        FillText(lblMid, string.Format("<color={0}>{1}</color>", mNotActivatedColor, relation.CurrentRelationAttribute.GetAttributeTypeDes() + relation.CurrentRelationAttribute.GetAttributeAddDes()));
                        UIUtility.FillFellowSkin(fellowActor, iconTransform.GetChild(0).gameObject, false, false);
                    }
                }
            }
            DisActiveGo(itemIconGo);
            ActiveGo(fellowGo);
        }
        else
        {
            // Non-hero relations show an item icon and frame, with the unlock text in the middle
            // and the bonus above. Both images turn grey until the relation is activated.
            var iconItem = FindElement<Image>(go, "ItemIcon");
            UIUtility.FillIcon(virtualItem, iconItem);

            var iconFrameItem = FindElement<Image>(go, "ItemIcon/ItemFrame");
            UIUtility.FillFrame(virtualItem, iconFrameItem);
            if (lblDown != null)
            {
                DisActiveGo(lblDown.gameObject);
            }

            if (lblMid != null)
            {
                ActiveGo(lblMid.gameObject);
            }

            if (relation.IsActivated)
            {
                FillText(lblMid, string.Format("<color={0}>{1}</color>", mActivatedColor, relation.UnlockDes));
                FillText(lblUp, string.Format("<color={0}>{1}</color>", mActivatedColor, relation.CurrentRelationAttribute.GetAttributeTypeDes() + relation.CurrentRelationAttribute.GetAttributeAddDes()));
                if (iconItem != null)
                {
                    iconItem.material = null;
                }
                if (iconFrameItem != null)
                {
                    iconFrameItem.material = null;
                }
            }
            else
            {
                FillText(lblMid, string.Format("<color={0}>{1}</color>", mNotActivatedColor, relation.UnlockDes));
                FillText(lblUp, string.Format("<color={0}>{1}</color>", mNotActivatedColor, relation.CurrentRelationAttribute.GetAttributeTypeDes() + relation.CurrentRelationAttribute.GetAttributeAddDes()));
                if (iconItem != null)
                {
                    iconItem.material = mGreyMaterial;
                }
                if (iconFrameItem != null)
                {
                    iconFrameItem.material = mGreyMaterial;
                }
            }
            ActiveGo(itemIconGo);
            DisActiveGo(fellowGo);
        }

        // For a gem relation that is not yet activated, ImgOn marks that the player owns a gem
        // with that ID. The mark is removed when the hero wearing that gem lists the same gem ID
        // in its own relations. With several matching gems, the last one checked decides, because
        // each match sets the flag to true again before checking its wearer.
        bool needShowImgOn = false;
        var imgOnGo = FindElementGo(go, "ImgOn");
        if (!relation.IsActivated && virtualItem.Type == (int)EItemType.GEM)
        {
            var allGems = GameMgr.Instance.LocalPlayerInfo.GemMgr.AllGems;
            for (int i = 0; i < allGems.Count; i++)
            {
                if (allGems[i].ID == virtualItem.ID)
                {
                    needShowImgOn = true;
                    PlayerActor fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(allGems[i].WearFellow);
                    if (fellow != null)
                    {
                        List<RelationItem> fellowRelation = fellow.FellowRelation.CurRelationItems;
                        for (int j = 0; j < fellowRelation.Count; j++)
                        {
                            if (fellowRelation[j].RelationItemID == virtualItem.ID)
                            {
                                needShowImgOn = false;
                            }
                        }
                    }
                }
            }
        }
        if (needShowImgOn)
        {
            ActiveGo(imgOnGo);
        }
        else
        {
            DisActiveGo(imgOnGo);
        }
        // The row is activated only after it is filled, which also reveals newly cloned rows.
        ActiveGo(go);
    }

    /// <summary>
    /// Handles the server reply to an activation request, with an int error code as data. On
    /// success, both sides are redrawn from the changed relation state and AddRelationAttribute is
    /// dispatched with 0. The activation page is then opened with overlap set, the saved mActiveID
    /// and mFellowID. It opens only if it is not already marked open. Any non-zero code goes to the
    /// shared server-error handler.
    /// </summary>
    void OnRequestActiveRelation(CoreEvent eventData)
    {
        UIManager.Instance.CleanAllAnimLoading();
        int error = (int)eventData.Data;
        if (error == 0)
        {
            FillRightInfo();
            FillLeftInfo();
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.AddRelationAttribute, 0));
            if (mIsOpenActivePage) return;
            JSONObject temp = new JSONObject();
            temp.AddField("overlap", true);
            temp.AddField("relationItemID", mActiveID);
            temp.AddField("fellowID", mFellowID);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_RELATION_ACTIVE, temp);
            mIsOpenActivePage = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    void OnCloseRelationActivePage(CoreEvent evt)
    {
        // Any page that dispatches CloseRelationActivePage, including the star-up page's close
        // handler, lets the next success open the activation page again.
        mIsOpenActivePage = false;
    }

    private FellowData mFellowData;
    private PlayerActor mCurActor;
    /// <summary>
    /// Hero ID from the "ID" parameter. It is used to look up the local hero and is forwarded to
    /// the activation page.
    /// </summary>
    private int mFellowID;
    //激活
    private int mActiveID;
    /// <summary>
    /// True while an activation page opened by this page has not yet reported closing.
    /// </summary>
    private bool mIsOpenActivePage = false;
    /// <summary>
    /// Set only by InitOpenParam. It turns off icon clicks and the "On" buttons, and changes how
    /// IsCanActivated is worked out.
    /// </summary>
    private bool mIsOtherPlayer;
    private Material mGreyMaterial;
    /// <summary>
    /// Text colours for activated and not-activated relation descriptions, as rich-text hex values.
    /// </summary>
    private string mActivatedColor = "#2A1B04";
    private string mNotActivatedColor = "#9b6a3f";
}
