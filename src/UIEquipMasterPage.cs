/*
 * Shows the equipment master panel for one fellow: six equipment slots with level progress toward
 * the current master threshold, plus the attribute bonuses of the current and the next master
 * level. InitOpenParam reads the fellow id, and InitializePage then resolves the local player
 * data, the equipment container and that fellow from it. InitializePage also wires the back button
 * and top menu and subscribes to the UI refresh event. FillContent goes through Show to FillAll,
 * which caches the master level before the slot and attribute fillers read it. Dispose
 * unsubscribes and drops the cached references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIEquipMasterPage : UIBasePage
{
    /// <summary>
    /// Root object of the loaded prefab; every later element lookup is relative to it, so
    /// InitializePage must set it before any Fill method runs.
    /// </summary>
    private GameObject mRoot;

    /// <summary>
    /// Set only when the open parameters carry "fellowID"; otherwise it stays 0 and that value is
    /// what InitializePage passes to GetFellow.
    /// </summary>
    private int mCurrentFellowID;
    private EquipDataNew mEquip;
    private LocalPlayerInfoData mLocal;
    private List<Text> mlbl;
    /// <summary>
    /// Cached by FillAll from the fellow's equipment and read by FillStrengthenMaster and FillInfo,
    /// so FillAll must store it before calling them.
    /// </summary>
    private int mMasterLevel;
    private PlayerActor mFellow;

    /// <summary>
    /// Factory that adds the page as a component on the UI manager's GameObject and sets its id,
    /// top-level and auto-dispose flags, open/close animations and the asset bundle entry whose
    /// prefab name matches the root looked up in InitializePage.
    /// </summary>
    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIEquipMasterPage>();
        page.PageID = UIPageIDs.PID_EQUIP_MASTER;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = true;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = (int)UIPageAnimType.Flip3Dh;
        page.StrAssetBundle = new string[] { "ui/equipment:MasterUIPageNew" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("fellowID"))
        {
            // The JSON number field is a float, truncated here to an int id.
            mCurrentFellowID = (int)OpenPara["fellowID"].n;
        }
    }

    public override void Dispose()
    {
        // Guards against a second Dispose removing the listener and running base cleanup twice.
        if (IsDisposed)
        {
            return;
        }
        // Pairs with the subscription in InitializePage; without it the event manager could keep
        // calling OnRefreshMoney on a disposed page.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnRefreshMoney);

        ClearList(ref mlbl);
        mlbl = null;

        mRoot = null;
        mEquip = null;
        mLocal = null;
        mFellow = null;

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mEquip = mLocal.Equip;
        // FillAll and FillEquipInfo use mFellow directly, so the id from InitOpenParam must name a
        // fellow present in the inventory.
        mFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mCurrentFellowID);

        mRoot = FindElementGo("MasterUIPageNew");

        {
            var btnClose = FindElement<Button>(mRoot, "TopMenu/BtnBack");
            // Listeners are cleared before adding so a repeated initialization leaves one close
            // handler.
            RemoveAllButtonListeners(btnClose);
            AddButtonEventListener(btnClose, OnClickClose);
        }

        var menu = FindElementGo(mRoot, "TopMenu");
        InitMenu(menu);
        // FillMenu is also called again from OnRefreshMoney to update the same TopMenu after a
        // successful server refresh.
        FillMenu(menu);

        // Subscribed after the menu exists, since the handler refills it.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnRefreshMoney);
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    public override void Show()
    {
        base.Show();

        // Every Show rebuilds the whole panel, so reopening the page reflects the fellow's current
        // equipment.
        FillAll();
    }

    private void FillAll()
    {
        int[] allLevel = new int[6];
        // Six slots, indexed 0 to 5 in EquipmentNew; an empty slot contributes level 0.
        for (int index = 0; index < 6; index++)
        {
            if (mFellow.EquipmentNew[index] != null)
            {
                allLevel[index] = mFellow.EquipmentNew[index].EquipLevel;
            }
            else
            {
                allLevel[index] = 0;
            }
        }
        var minValue = Mathf.Min(allLevel);
        // The master level comes from the equipment container itself, and is stored before
        // FillEquipInfo and FillAttribute, which both depend on it.
        mMasterLevel = mFellow.EquipmentNew.CurrentMasterLevel;

        FillEquipInfo();
        FillAttribute();
    }

    private void FillAttribute()
    {
        FillStrengthenMaster();
    }

    /// <summary>
    /// The keys of the equip_levelup_master table are taken as master levels; their minimum and
    /// maximum pick the layout. With keys 1 to 10: level 0 hides the current-level title and group,
    /// shows the TextBefore placeholder and fills only level 1; level 10 hides the requirement,
    /// arrow and next-level group, shows TexAfter and fills only level 10; level 4 fills both level
    /// 4 and level 5.
    /// </summary>
    private void FillStrengthenMaster()
    {
        Dictionary<int, TableBase> equipLevelupMaster = DataTableMgr.Instance.GetTableByName("equip_levelup_master");
        if (equipLevelupMaster == null)
        {
            // With no table loaded the attribute panels stay as the prefab left them.
            return;
        }
        var masterLevel = mMasterLevel;
        int[] master = new int[equipLevelupMaster.Keys.Count];
        int index = 0;
        foreach (var key in equipLevelupMaster.Keys)
        {
            master[index++] = key;
        }
        var maxLevel = Mathf.Max(master);
        var minLevel = Mathf.Min(master);

        if (masterLevel < minLevel)
        {

            DisActiveGo(FindElementGo(mRoot, "GrpProperty/GrpAttribute/TitleBefore"));
            DisActiveGo(FindElementGo(mRoot, "GrpProperty/GrpAttribute/GrpBefore"));
            ActiveGo(FindElementGo(mRoot, "GrpProperty/GrpAttribute/TextBefore"));
            FillNextMasterAttribute(masterLevel);

        }
        else if (masterLevel >= maxLevel)
        {
            DisActiveGo(FindElementGo(mRoot, "GrpProperty/LblNeed"));
            DisActiveGo(FindElementGo(mRoot, "GrpProperty/GrpAttribute/ImgArrow"));
            DisActiveGo(FindElementGo(mRoot, "GrpProperty/GrpAttribute/GrpAfter"));
            DisActiveGo(FindElementGo(mRoot, "GrpProperty/GrpAttribute/TitleAfter"));
            ActiveGo(FindElementGo(mRoot, "GrpProperty/GrpAttribute/TexAfter"));
            FillBeforeMasterAttribute(masterLevel);
        }
        else
        {
            FillNextMasterAttribute(masterLevel);
            FillBeforeMasterAttribute(masterLevel);
        }
    }

    /// <summary>
    /// Fills the current-level panel: all five Property rows are hidden first, then one row is
    /// shown per attribute of that level. Both returns leave every row hidden but the title filled.
    /// The rows list has five entries, so a level with more than five attributes would index past
    /// it.
    /// </summary>
    private void FillBeforeMasterAttribute(int masterLevel)
    {
        string masterTitle = KeywordsMgr.T("MSG_EQUIP_MASTER_LEVEL");
        int level = masterLevel;
        var attri = 5;
        //clear node
        Text textNoUnlock = FindElement<Text>(mRoot, "GrpProperty/GrpAttribute/TextBefore");
        Text txtLevelTag = FindElement<Text>(mRoot, "GrpProperty/GrpAttribute/TitleBefore");
        GameObject group = FindElementGo(mRoot, "GrpProperty/GrpAttribute/GrpBefore");

        List<GameObject> nodes = new List<GameObject>();
        for (int i = 0; i < attri; i++)
        {
            var go = FindElementGo(group, string.Format("Property{0}", i));
            DisActiveGo(go);
            nodes.Add(go);
        }
        // A level is being displayed, so the not-unlocked placeholder is hidden;
        // FillStrengthenMaster shows it only in the below-minimum case, where this method is not
        // called.
        DisActiveGo(textNoUnlock.transform.gameObject);

        FillText(txtLevelTag, string.Format(masterTitle, level));
        ActiveGo(txtLevelTag.transform.gameObject);

        //levelup mastertable
        EquipLevelupMasterTable masterTable = DataTableMgr.Instance.GetEquipLevelupMasterTable(level);
        if (masterTable == null)
        {
            return;
        }

        Dictionary<int, int> di;
        List<int> endKeys = null;
        // Row order follows the enumeration order of the attribute dictionary.
        if (EquipDataNew.GetEquipMasterAtt(level, out di))
        {
            endKeys = new List<int>(di.Count);
            endKeys.AddRange(di.Keys);
        }
        if (endKeys == null || endKeys.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < endKeys.Count; i++)
        {
            GameObject gofirst = nodes[i];
            string attriName = string.Empty;
            string attriPrefix = string.Empty;

            {
                int key = endKeys[i];
                // Name and unit suffix come from the player's equipment data; with value 120 and
                // an empty suffix the amount reads "+120".
                mEquip.GetAttr(key, out attriName, out attriPrefix);

                float tempValue = 0;
                if (di.ContainsKey(key))
                {
                    tempValue = di[key];
                }

                string attriValue = string.Format("+{0}{1}", tempValue, attriPrefix);
                FillText(FindElement<Text>(gofirst, "LblProperty"), attriName);
                FillText(FindElement<Text>(gofirst, "LblProperty/LblAmount"), attriValue);
                ActiveGo(gofirst);
            }
        }
    }

    /// <summary>
    /// Same row-filling scheme as FillBeforeMasterAttribute, but for masterLevel + 1 into the After
    /// group, and it additionally fills the requirement label. At master level 4 the title shows 5
    /// and the label shows level 5's EquipAllLevel.
    /// </summary>
    private void FillNextMasterAttribute(int masterLevel)
    {
        string masterTitle = KeywordsMgr.T("MSG_EQUIP_MASTER_LEVEL");
        int level = masterLevel + 1;
        var attri = 5;
        //clear node
        Text textNoOpen = FindElement<Text>(mRoot, "GrpProperty/GrpAttribute/TexAfter");
        Text txtLevelTag = FindElement<Text>(mRoot, "GrpProperty/GrpAttribute/TitleAfter");
        GameObject group = FindElementGo(mRoot, "GrpProperty/GrpAttribute/GrpAfter");

        List<GameObject> nodes = new List<GameObject>();
        for (int i = 0; i < attri; i++)
        {
            var go = FindElementGo(group, string.Format("Property{0}", i));
            DisActiveGo(go);
            nodes.Add(go);
        }
        DisActiveGo(textNoOpen.transform.gameObject);

        FillText(txtLevelTag, string.Format(masterTitle, level));
        ActiveGo(txtLevelTag.transform.gameObject);

        //levelup mastertable
        EquipLevelupMasterTable masterTable = DataTableMgr.Instance.GetEquipLevelupMasterTable(level);
        if (masterTable == null)
        {
            return;
        }

        Dictionary<int, int> di = null;
        List<int> endKeys = null;
        if (EquipDataNew.GetEquipMasterAtt(level, out di))
        {
            endKeys = new List<int>(di.Count);
            endKeys.AddRange(di.Keys);
        }
        if (endKeys == null || endKeys.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < endKeys.Count; i++)
        {
            GameObject gofirst = nodes[i];
            string attriName = string.Empty;
            string attriPrefix = string.Empty;

            int key = endKeys[i];
            mEquip.GetAttr(key, out attriName, out attriPrefix);

            float tempValue = 0;
            if (di.ContainsKey(key))
            {
                tempValue = di[key];
            }

            string attriValue = string.Format("+{0}{1}", tempValue, attriPrefix);
            FillText(FindElement<Text>(gofirst, "LblProperty"), attriName);
            FillText(FindElement<Text>(gofirst, "LblProperty/LblAmount"), attriValue);
            ActiveGo(gofirst);
        }

        // Reached only when the next level has a table row and at least one attribute; in the
        // maximum-level case the caller hides this label instead.
        var lvlText = FindElement<Text>(mRoot, "GrpProperty/LblNeed");
        if (lvlText != null)
        {
            FillText(lvlText, string.Format(KeywordsMgr.T("MSG_EQUIP_MASTER_NEED_LEVEL"), masterTable.EquipAllLevel));
        }
    }

    /// <summary>
    /// Slot i maps to Item{i}/GrpPortrait: an equipped slot shows GrpHave filled from the item, an
    /// empty one shows GrpNoHave whose ImgNo button pops a message.
    /// </summary>
    private void FillEquipInfo()
    {
        var go = FindElementGo(mRoot, "GrpItem/GridContent");
        for (int i = 0; i < 6; i++)
        {
            var goItemParent = FindElementGo(go, "Item" + i + "/GrpPortrait");
            var goHave = FindElementGo(goItemParent, "GrpHave");
            var goNoHave = FindElementGo(goItemParent, "GrpNoHave");

            if (mFellow.EquipmentNew[i] != null)
            {
                FillInfo(goHave, mFellow.EquipmentNew[i]);
                ActiveGo(goHave);
                DisActiveGo(goNoHave);
            }
            else
            {
                var btnAdd = FindElement<Button>(goNoHave, "ImgNo");
                // Cleared before adding since Show can run many times on the same buttons.
                RemoveAllButtonListeners(btnAdd);
                AddButtonEventListener(btnAdd, OnClickBtnNo);

                DisActiveGo(goHave);
                ActiveGo(goNoHave);
            }
        }
    }

    /// <summary>
    /// Fills one equipped slot: icon, frame, level, a click that opens the detail page, and a
    /// progress bar of the item's level against the threshold for the current master level.
    /// </summary>
    private void FillInfo(GameObject go, EquipItemNew currentEquip)
    {
        Image imgIcon = FindElement<Image>(go, "ImgEquipment");
        Image imgFrame = FindElement<Image>(go, "ImgEquipment/ImgFrame");
        UIUtility.FillIcon(currentEquip, imgIcon);
        UIUtility.FillFrame(currentEquip, imgFrame);

        Text lblItemLevel = FindElement<Text>(go, "ImgEquipment/ImgLevelBg/LblNumberLevel");
        FillText(lblItemLevel, currentEquip.EquipLevel.ToString());
        Button btnEquipItem = FindElement<Button>(go, "ImgEquipment");
        // Earlier listeners are cleared first, so each refill leaves a single handler on the
        // button.
        RemoveAllButtonListeners(btnEquipItem);
        AddButtonEventListener(btnEquipItem, OnBtnEquipItemInfo, currentEquip.EquipID);

        var equipLevel = 0;
        // Index past the end of EquipMasterNeedLevel falls back to its last entry. With entries
        // 10, 20, 30: master level 1 and item level 15 give threshold 20, slider 0.75 and "15/20";
        // master level 5 gives threshold 30.
        if (mMasterLevel >= EquipDataNew.EquipMasterNeedLevel.Count)
        {
            equipLevel = EquipDataNew.EquipMasterNeedLevel[EquipDataNew.EquipMasterNeedLevel.Count - 1];
        }
        else
        {
            equipLevel = EquipDataNew.EquipMasterNeedLevel[mMasterLevel];
        }

        Slider smallSlider = FindElement<Slider>(go, "SliderFellowStone");
        FillSlider(smallSlider, (float)currentEquip.EquipLevel / equipLevel);

        FillText(FindElement<Text>(go, "SliderFellowStone/Amount"), currentEquip.EquipLevel + "/" + equipLevel);
    }

    private void OnClickBtnNo()
    {
        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_NO_HAVE"));
    }

    /// <summary>
    /// Opens the detail page as an overlay for the clicked item, tagged as opened from this page.
    /// </summary>
    private void OnBtnEquipItemInfo(object param)
    {
        var infoPara = new JSONObject();
        infoPara.AddField("overlap", true);
        infoPara.AddField("equipID", (long)param);
        infoPara.AddField("openType", (int)EquipInfoPageOpenType.FROM_MASTER);
        UIManager.Instance.OpenPage(UIPageIDs.PID_EQUIP_DETAIL, infoPara);
    }

    /// <summary>
    /// The event data is a server result code: 0 refreshes the top menu's currency display, any
    /// other value goes to the shared error handler.
    /// </summary>
    private void OnRefreshMoney(CoreEvent evt)
    {
        var serverCode = (int)evt.Data;
        if (serverCode == 0)
        {
            var menu = FindElementGo(mRoot, "TopMenu");
            FillMenu(menu);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(serverCode);
        }
    }

    private void OnClickClose()
    {
        Close(null);
    }
}
