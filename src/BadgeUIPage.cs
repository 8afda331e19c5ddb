/*
 * Lists the player's badges in a looping scroll view. Open parameters pick one of three modes:
 * choosing a material for a badge upgrade, choosing a badge for a fellow to equip, or browsing
 * with a star filter. The list is rebuilt from BadgeManager in UpdateContent on every Show and on
 * each BADGE_LIST_REFRESH event. The scroll rect asks UpdateCellItem to fill each visible cell by
 * index into mBadgeItems, and tapping a cell runs OnSelectItem, whose action depends on the mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BadgeUIPage : UIBasePage
{
    private const string element_path_loop_scroll = "BadgeUIPage/ImgFrame/ScrollRectContent";
    private const string element_path_toggle_switch_star = "BadgeUIPage/ImgFrame/GrpDown/GrpBtn/Btn{0}";

    /// <summary>
    /// A star filter of 0 shows all stars. The upgrade instance id and fellow id are 0 when their
    /// mode is off, and a non-zero upgrade id takes precedence over both other settings.
    /// </summary>
    private int mFilterStar = 0;
    private int mToEquipFellowId = 0;
    private int mToUpgradeBadge = 0;

    private List<BadgeItem> mBadgeItems;

    private LoopScrollRect mScrollRect;

    public static UIBasePage Creator()
    {
        BadgeUIPage retUIBase = UIManager.Instance.UIRoot.AddComponent<BadgeUIPage>();
        retUIBase.PageID = UIPageIDs.PAGE_ID_BADGE_LIST;
        retUIBase.PageAnimInType = (int)UIBasePage.ANIM_FADEIN;
        retUIBase.PageAnimOutType = (int)UIBasePage.ANIM_NO ;
        retUIBase.IsLoadFromResource = false;
        retUIBase.IsTop = true;
        retUIBase.StrAssetBundle = new string[]{"ui/badge:BadgeUIPage"};
        return retUIBase;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        // Each field falls back to 0 so values from an earlier opening of the page do not carry
        // over.
        if (this.OpenPara != null && this.OpenPara.HasField("filter_star"))
        {
            this.mFilterStar = (int)this.OpenPara["filter_star"].n;
        }
        else
        {
            this.mFilterStar = 0;
        }

        if (this.OpenPara != null && this.OpenPara.HasField("upgrade_badge"))
        {
            this.mToUpgradeBadge = this.OpenPara["upgrade_badge"].i;
        }
        else
        {
            this.mToUpgradeBadge = 0;
        }

        if (this.OpenPara != null && this.OpenPara.HasField("current_fellow"))
        {
            this.mToEquipFellowId = this.OpenPara["current_fellow"].i;
        }
        else
        {
            this.mToEquipFellowId = 0;
        }
    }
    
    public override void InitializePage() {
        base.InitializePage();
        InitAutoRefreshTopMenu(FindElementGo("BadgeUIPage/TopMenu"));

        GameObject itemPanel = this.FindElementGo("BadgeUIPage/ImgFrame/ScrollRectContent/GrpPortrait");
        // The GrpPortrait element under the scroll content is hidden when the page is set up.
        BadgeUIPage.DisActiveGo(itemPanel);

        this.mScrollRect = this.FindElement<LoopVerticalScrollRect>(BadgeUIPage.element_path_loop_scroll);
        if (this.mScrollRect != null)
        {
            this.mScrollRect.CellCallback = this.UpdateCellItem;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.LAZYITEM, 0));
        // Paired with RemoveEventListener in Dispose, so a disposed page no longer refreshes.
        EventMgr.Instance.AddEventListener((int)CoreEvent.EventName.BADGE_LIST_REFRESH, this.OnRefreshBadgeList);
    }
    

    public override void FillContent() {
        base.FillContent();
        this.Show();
    }
    
    public override void Show() {
        base.Show();
        this.UpdateContent();
    }

    public override void Dispose() {
        if(this.IsDisposed) {
            return;
        }
        
        EventMgr.Instance.RemoveEventListener((int)CoreEvent.EventName.BADGE_LIST_REFRESH, this.OnRefreshBadgeList);

        this.mBadgeItems = null;
        base.Dispose();
    }

    private void OnRefreshBadgeList(CoreEvent ev){
        this.UpdateContent();
    }

    private void OnClickGrpNo()
    {
        if (UIManager.Instance.CheckFunction(FunctionID.BadgeSystem))
        {
            UIManager.Instance.OpenPage(UIPageName.BadgeLevelUp, null);
        }
        else
        {
            UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.BadgeSystem));
        }
    }

    public void UpdateContent() {
        SetButtonEventListener(FindElement<Button>("BadgeUIPage/ImgFrame/GrpDown/BtnCombine"), OnClickCombine);
        SetButtonEventListener(FindElement<Button>("BadgeUIPage/ImgFrame/GrpDown/BtnLogo"), OnClickLogo);
        
        List<BadgeItem> displayBadgeItems = BadgeManager.Instance.BadgeItems;
        // With no badges, the scroll view is hidden and the GrpNo panel is shown; tapping it opens
        // the level-up page if BadgeSystem is unlocked.
        if(displayBadgeItems == null || displayBadgeItems.Count == 0) {
            BadgeUIPage.DisActiveGo(FindElementGo(element_path_loop_scroll));
            BadgeUIPage.ActiveGo(FindElementGo("BadgeUIPage/ImgFrame/GrpNo"));
            SetButtonEventListener(FindElement<Button>("BadgeUIPage/ImgFrame/GrpNo"), OnClickGrpNo);
            return;
        }
        
        BadgeUIPage.ActiveGo(FindElementGo(element_path_loop_scroll));
        BadgeUIPage.DisActiveGo(FindElementGo("BadgeUIPage/ImgFrame/GrpNo"));
        
        BadgeItem currentFellowEquipItem = null;
        // The fellow's currently worn badge is left out of the list in equip mode, so it cannot be
        // picked again.
        if(this.mToEquipFellowId > 0) {
            currentFellowEquipItem = BadgeManager.Instance.GetEquipBadgeItemByFellowID(this.mToEquipFellowId);
        }

        if(this.mToUpgradeBadge > 0) {
            BadgeItem item = BadgeManager.Instance.GetBadgeItemByInstanceID(this.mToUpgradeBadge);
            // Upgrade mode: only other copies with the same ID are listed, and the star filter is
            // ignored.
            displayBadgeItems = displayBadgeItems.FindAll(a => a.InstanceId != mToUpgradeBadge && a.ID == item.ID);
        } else if(this.mFilterStar > 0) {
            if(currentFellowEquipItem != null) {
                displayBadgeItems = displayBadgeItems.FindAll(a => a.Star == this.mFilterStar && currentFellowEquipItem.InstanceId != a.InstanceId);
            } else {
                displayBadgeItems = displayBadgeItems.FindAll(a => a.Star == this.mFilterStar);
            }
        } else {
            if(currentFellowEquipItem != null) {
                displayBadgeItems = displayBadgeItems.FindAll(a => currentFellowEquipItem.InstanceId != a.InstanceId);
            }
        }

        // FindAll returns new lists. When no filter applies, though, this is BadgeManager's own
        // list, and Sort and Reverse reorder it in place.
        displayBadgeItems.Sort(BadgeItem.CompareBadgeItem);
        
        // The order is reversed in every mode except upgrade.
        if(this.mToUpgradeBadge == 0) {
            displayBadgeItems.Reverse();
        }
        
        this.mBadgeItems = displayBadgeItems;

        if(this.mScrollRect != null) {
            // totalCount must match mBadgeItems, because UpdateCellItem indexes it with the cell
            // index.
            this.mScrollRect.Reset();
            this.mScrollRect.totalCount = this.mBadgeItems.Count;
            this.mScrollRect.RefreshCells();
        }
        
        if (this.mToUpgradeBadge > 0)
        {
            UIUtility.SetVisible(this.PageBody.transform, "BadgeUIPage/ImgFrame/GrpDown", false);
        }
        else
        {
            UIUtility.SetVisible(this.PageBody.transform, "BadgeUIPage/ImgFrame/GrpDown", true);
            UIUtility.SetVisible(this.PageBody.transform, "BadgeUIPage/ImgFrame/GrpDown/GrpBtn", true);
            // Combine and enchant buttons appear only when no fellow is being equipped.
            UIUtility.SetVisible(this.PageBody.transform, "BadgeUIPage/ImgFrame/GrpDown/BtnCombine", this.mToEquipFellowId == 0);
            UIUtility.SetVisible(this.PageBody.transform, "BadgeUIPage/ImgFrame/GrpDown/BtnLogo", this.mToEquipFellowId == 0);

            // Toggles Btn0 to Btn6 stand for stars 0 to 6, and Btn0 (filter 0) shows everything.
            for (var i = 0; i <= 6; i++)
            {
                Toggle button = UIUtility.GetComponentByPath<Toggle>(this.PageBody.transform, string.Format(element_path_toggle_switch_star, i), false);
                if (button != null)
                {
                    // A copy of i is taken so each closure keeps its own star; the for-loop
                    // variable is shared by every iteration.
                    int star = i;
                    button.isOn = (star == this.mFilterStar);

                    this.SetToggleEventListener(button, (b) => {
                        // Only a toggle turning on with a new star rebuilds the list. For example,
                        // tapping Btn3 while the filter is 0 sets it to 3 and lists only 3-star
                        // badges.
                        if(b && this.mFilterStar != star) {
                            this.mFilterStar = star;
                            this.UpdateContent();
                        }
                    });
                }
            }
        }
    }

    //合成按钮点击逻辑
    private void OnClickCombine() {
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BADGE_COMBINE, null);
    }

    //注灵按钮点击逻辑
    private void OnClickLogo() {
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BADGE_ENCHANT, null);
    }
    
    private void UpdateCellItem(GameObject go, int idx)
    {
        // The index is checked against the list, because cells may be asked for after the list
        // shrinks.
        if (this.mBadgeItems != null && this.mBadgeItems.Count > idx)
        {
            this.UpdateItem(go.transform, this.mBadgeItems[idx]);
        }
    }

    private void UpdateItem(Transform itemTransform, BadgeItem badgeItem) {
        UIUtility.FillText(itemTransform, "GrpBadge/Detail", badgeItem.DetailString, true);
        UIUtility.FillText(itemTransform, "GrpBadge/ImgBG/LblName", ColorInfo.QualityString(badgeItem.GetFullNameWithLevel(badgeItem.Level), badgeItem.Quality), true);
        PlayerActor fellow = badgeItem.FellowId <= 0 ? null : GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(badgeItem.FellowId);
        UIUtility.FillText(itemTransform, "GrpBadge/ImgBG/LblUser", fellow == null ? string.Empty : string.Format(KeywordsMgr.T("MSG_BADGE_EQUIP_BY"), fellow.Name), true);
        UIUtility.FillImage(itemTransform, "GrpBadge/GrpBadge/ImgBadge", VirtualItemExtend.LoadItemIconSprite(badgeItem), true);
        UIUtility.FillFrameByQuality(badgeItem.Quality, this.FindElement<Image>(itemTransform.gameObject, "GrpBadge/GrpBadge/ImgFrame"));
        UIUtility.SetVisible(itemTransform, "GrpBadge/GrpBadge/ImgEquiped", badgeItem.FellowId > 0);
        UIUtility.FillText(itemTransform, "GrpBadge/GrpBadge/ImgBG/LblUser", string.Empty, true);

        // Six star slots are shown up to the badge's Star count. For example, Star 4 shows Star0
        // to Star3.
        for (int i = 0; i < 6; ++i) {
            UIUtility.SetVisible(itemTransform, "GrpBadge/GrpBadge/GrpStar/Star" + i.ToString(), (i < badgeItem.Star));
        }

        // Level 0 shows no label; level 2 shows "+2".
        if (badgeItem.Level > 0) {
            UIUtility.FillText(itemTransform, "GrpBadge/GrpBadge/LblNumberLevel", "+"+badgeItem.Level.ToString(), true);
        } else {
            UIUtility.FillText(itemTransform, "GrpBadge/GrpBadge/LblNumberLevel", string.Empty, true);
        }
        
        this.SetButtonEventListener(UIUtility.GetComponentByPath<Button>(itemTransform, "GrpBadge", false), 
            () => {
                this.OnSelectItem(badgeItem);
            }
        );
    }

    //选择事件，对不同的模式的选择进行判断
    private void OnSelectItem(BadgeItem selectItem) {
        // Upgrade mode: a worn badge must be taken off first. After confirmation, an unequip
        // request is sent with new instance 0, BADGE_LEVELUP carries the choice, and the page
        // closes.
        if(this.mToUpgradeBadge > 0) {
            if(selectItem.FellowId > 0) {
                UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_BADGE_IS_WEAR_NEED_TAKE_OFF"), KeywordsMgr.T("BTN_YES"), KeywordsMgr.T("BTN_NO"), (int btn) => {
                    if(btn == 1) {
                        BadgeManager.Instance.RequestChangeFellowBadge((int)selectItem.FellowId, (int)selectItem.InstanceId, 0);
                        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_LEVELUP, selectItem));
                        this.Close(null);
                    }
                }, true, -1, -1);
            } else {
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.EventName.BADGE_LEVELUP, selectItem));
                this.Close(null);
            }
        } else if(this.mToEquipFellowId > 0) {
            // Equip mode: if another fellow wears the badge, the player is asked before moving it.
            // If that fellow cannot be found, nothing happens.
            if(selectItem.FellowId > 0) {
                PlayerActor fellowActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(selectItem.FellowId);
                if(fellowActor != null) {
                    UIManager.Instance.MessageDialog(string.Format(KeywordsMgr.T("MSG_BADGE_EQUIP_CHANGE_ASK"), fellowActor.Name), KeywordsMgr.T("BTN_YES"), KeywordsMgr.T("BTN_NO"), (int btn) => {
                        if(btn == 1) {
                            BadgeManager.Instance.RequestEquipFellowBadge(this.mToEquipFellowId, (int)selectItem.InstanceId);
                            this.Close(null);
                        }
                    }, true, -1, -1);
                }
            } else {
                BadgeManager.Instance.RequestEquipFellowBadge(this.mToEquipFellowId, (int)selectItem.InstanceId);
                this.Close(null);
            }
        } else {
            // Browse mode opens the badge info page with the instance id under "item".
            UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_PUBLIC_BADGE_INFO, new JSONObject((JSONObject a) =>{
                a.AddField("item", selectItem.InstanceId);
            }));
        }
    }

    public override int Close(JSONObject parameter) {
        // Cells are cleared before the base class closes the page.
        if(this.mScrollRect != null) {
            this.mScrollRect.ClearCells();
        }
        return base.Close(parameter);
    }
}
