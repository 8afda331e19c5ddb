/*
 * Lets the player pick which pieces of equipment to spend on the equipment given by "equipid", up
 * to "needCount" pieces. The chosen list starts from the IDs cached in that equipment's
 * EquipForConsume. The candidate list comes from GetCanUseEquips, minus worn and already chosen
 * items, and is then sorted. Two looping scroll lists show the candidates and a fixed row of
 * needCount slots. Taps move items between the two lists and refresh both. Confirm writes the
 * chosen IDs back into EquipForConsume and dispatches Equip_Select_Consume, asking first if any
 * chosen item is levelled or refined.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISelectConsumeEquipPage : UIBasePage
{
    private GameObject mRoot = null;
    /// <summary>
    /// Candidates not yet chosen; mChooseEquips holds the chosen ones. Taps move an item from one
    /// list to the other, never keeping it in both.
    /// </summary>
    private List<EquipItemNew> mEquips = null;
    /// <summary>
    /// ID of the equipment whose EquipForConsume list caches the selection between openings of this
    /// page.
    /// </summary>
    private long mEquipId;
    private int mItemId;
    private GameObject mGrpDetail = null;
    private List<EquipItemNew> mChooseEquips = null;
    private LoopHorizontalScrollRect mEquipListScrollRect = null;
    private LoopHorizontalScrollRect mChooseEquipListScrollRect = null;
    /// <summary>
    /// Number of slots shown and the maximum number of items that can be chosen.
    /// </summary>
    private int mNeedCount;
    private EquipDataNew mEquipData;


    public static UIBasePage Creator()
    {
        UISelectConsumeEquipPage uiEquip = UIManager.Instance.gameObject.AddComponent<UISelectConsumeEquipPage>();
        uiEquip.PageID = UIPageIDs.PAGE_ID_SELECT_CONSUME_EQUIP;
        uiEquip.IsLoadFromResource = false;
        uiEquip.IsAutoDispose = true;
        uiEquip.IsTop = true;
        uiEquip.PageAnimInType = (int)UIAnimPlayScript.EAnimType.LOOK_AT_TWO_SIDE;
        uiEquip.PageAnimOutType = (int)UIAnimPlayScript.EAnimType.RESIZE_BIG;
        uiEquip.StrAssetBundle = new string[] { "ui/treasure:TreasureSelectUIPage" };
        return uiEquip;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        // Absent fields leave mItemId, mEquipId and mNeedCount at 0; with needCount 0 no slot is
        // shown and every tap on a candidate hits the limit message.
        if (OpenPara.HasField("id"))
        {
            mItemId = (int)OpenPara.GetField("id").n;
        }

        if (OpenPara.HasField("equipid"))
        {
            mEquipId = OpenPara.GetField("equipid").n;
        }

        if (OpenPara.HasField("needCount"))
        {
            mNeedCount = (int)OpenPara.GetField("needCount").n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        mChooseEquips = new List<EquipItemNew>();
        mEquipData = GameMgr.Instance.LocalPlayerInfo.Equip;

        // The earlier selection is restored from the cache; cached IDs that no longer resolve to
        // an item are dropped.
        EquipItemNew equip = mEquipData.GetEquipItemByEquipID(mEquipId);
        if (equip != null)
        {
            List<long> equipIDs = equip.EquipForConsume;
            for (int i = 0; i < equipIDs.Count; i++)
            {
                EquipItemNew theEquip = mEquipData.GetEquipItemByEquipID(equipIDs[i]);
                if (theEquip != null)
                {
                    mChooseEquips.Add(theEquip);
                }
            }
        }

        mEquips = new List<EquipItemNew>();
        List<EquipItemNew> equips = GameMgr.Instance.LocalPlayerInfo.Equip.GetCanUseEquips(mEquipId, mItemId);

        for (int i = 0; i < equips.Count; i++)
        {
            EquipItemNew e = equips[i];
            // Worn items (WearFellow not 0) and items already pre-selected above are kept out of
            // the candidates.
            if (e.WearFellow == 0 && mChooseEquips.Contains(e) == false)
            {
                mEquips.Add(e);
            }
        }

        SortAllEquips();
        equips.Clear();
        equips = null;

        mRoot = FindElementGo("TreasureSelectUIPage");
        mGrpDetail = FindElementGo(mRoot, "ImgFrame");
        Button closeBtn = FindElement<Button>(mGrpDetail, "BtnClose");
        AddButtonEventListener(closeBtn, OnClickClose);

        Text textEquipNeed = FindElement<Text>(mGrpDetail, "Text");
        FillText(textEquipNeed, KeywordsMgr.T("MSG_EQUIP_CHOOSE_EQUIP"));

        Button confirmBtn = FindElement<Button>(mGrpDetail, "BtnGo");
        AddButtonEventListener(confirmBtn, OnClickConfirmChooseEquips);

        //待选列表
        mEquipListScrollRect = FindElement<LoopHorizontalScrollRect>(mGrpDetail, "GrpOutput/Mask");
        // The scroll list calls this per visible cell with the cell object and its data index.
        mEquipListScrollRect.CellCallback = OnUpdateEquipItemCellData;

        //已选列表
        mChooseEquipListScrollRect = FindElement<LoopHorizontalScrollRect>(mGrpDetail, "GrpResolve/Mask");
        mChooseEquipListScrollRect.CellCallback = OnUpdateChooseEquipItemCellData;
    }

    public override void FillContent()
    {


        base.FillContent();

        FillChooseEquips();

        FillNoChooseEquips();


        Show();
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;
        mRoot = null;
        if (mEquips != null)
        {
            mEquips.Clear();
            mEquips = null;
        }
        mGrpDetail = null;
        if (mChooseEquips != null)
        {
            mChooseEquips.Clear();
            mChooseEquips = null;
        }
        mChooseEquipListScrollRect = null;
        mEquipListScrollRect = null;
        base.Dispose();
    }

    /// <summary>
    /// 排序装备
    /// 装备等级 -> 精炼数 -> 突破等级
    /// </summary>
    private void SortAllEquips()
    {
        for (int i = 0; i < mEquips.Count - 1; i++)
        {
            for (int j = i + 1; j < mEquips.Count; j++)
            {
                EquipItemNew itemA = mEquips[i];
                EquipItemNew itemB = mEquips[j];
                if (itemA.EquipLevel < itemB.EquipLevel)
                {
                    EquipItemNew temp = itemA;
                    mEquips[i] = itemB;
                    mEquips[j] = temp;
                }
                else if (itemA.EquipLevel == itemB.EquipLevel)
                {
                    if (itemA.EquipRefineCount < itemB.EquipRefineCount)
                    {
                        EquipItemNew temp = itemA;
                        mEquips[i] = itemB;
                        mEquips[j] = temp;
                    }
                    else if (itemA.EquipRefineCount == itemB.EquipRefineCount
                        && itemA.BreakthroughLevel < itemB.BreakthroughLevel)
                    {
                        EquipItemNew temp = itemA;
                        mEquips[i] = itemB;
                        mEquips[j] = temp;
                    }
                }
            }
        }
    }

    //关闭
    private void OnClickClose()
    {
        // Closing discards the cached selection but still dispatches the event with 0, so
        // listeners see an empty selection.
        EquipItemNew equip = mEquipData.GetEquipItemByEquipID(mEquipId);
        if (equip != null)
        {
            equip.EquipForConsume.Clear();
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.Equip_Select_Consume, 0));
        Close(null);
    }

    //填充未选中装备
    private void FillNoChooseEquips()
    {
        mEquipListScrollRect.Reset();
        // A null candidate list shows zero cells.
        mEquipListScrollRect.totalCount = mEquips == null ? 0 : mEquips.Count;
        mEquipListScrollRect.RefreshCells();
    }

    //填充已选择装备
    private void FillChooseEquips()
    {
        mChooseEquipListScrollRect.Reset();
        // The slot count stays fixed at mNeedCount; slots past the chosen count are drawn empty by
        // the cell callback.
        mChooseEquipListScrollRect.totalCount = mNeedCount;
        mChooseEquipListScrollRect.RefreshCells();
    }

    /// <summary>
    /// 填充已选择装备槽
    /// </summary>
    /// <param name="equip"></param>
    /// <param name="go"></param>
    private void FillChooseEquipItem(EquipItemNew equip, GameObject go)
    {
        if (go == null)
            return;
        GameObject goElement = FindElementGo(go, "GrpAnimation");
        ActiveGo(goElement);

        //icon
        Image icon = FindElement<Image>(goElement, "ImgIcon");
        UIUtility.FillIcon(equip, icon);

        //frame
        Image frame = FindElement<Image>(goElement, "ImgFrame");
        UIUtility.FillFrame(equip, frame, true);

        Text levelText = FindElement<Text>(goElement, "LblLv");
        FillText(levelText, equip.EquipLevel);

        //取消按钮
        Button removeBtn = FindElement<Button>(goElement, "BtnClear");
        // Cells are recycled, so the clear button's old listener would still point at the item
        // drawn there earlier.
        RemoveAllButtonListeners(removeBtn);
        AddButtonEventListener(removeBtn, OnClickRemoveEquip, equip);
    }

    /// <summary>
    /// 填充备选框装备
    /// </summary>
    /// <param name="equip"></param>
    /// <param name="go"></param>
    private void FillNoChooseEquipItem(EquipItemNew equip, GameObject go)
    {
        //icon
        Image icon = FindElement<Image>(go, "ImgIcon");
        UIUtility.FillIcon(equip, icon);

        //frame
        Image frame = FindElement<Image>(go, "ImgFrame");
        UIUtility.FillFrame(equip, frame, true);

        Text levelText = FindElement<Text>(go, "LblNum");
        FillText(levelText, equip.EquipLevel);
    }

    private void OnUpdateEquipItemCellData(GameObject go, int idx)
    {
        if (idx < 0 || idx >= mEquips.Count) return;
        EquipItemNew equip = mEquips[idx];

        go.name = "treasure" + idx;
        Button btn = go.GetComponent<Button>();
        RemoveAllButtonListeners(btn);
        // The list index is passed rather than the item. After a move, both lists are rebuilt so
        // that the indices match the cells again.
        AddButtonEventListener(btn, OnClickEquip, idx);
        FillNoChooseEquipItem(equip, go);
        ActiveGo(go);
    }

    private void OnUpdateChooseEquipItemCellData(GameObject go, int idx)
    {
        if (idx < 0 || idx >= mNeedCount) return;

        // Slots past the chosen count hide GrpAnimation, so they show as empty.
        if (idx < mChooseEquips.Count)
        {
            EquipItemNew equip = mChooseEquips[idx];

            go.name = "Item" + idx;
            Button btn = go.GetComponent<Button>();
            RemoveAllButtonListeners(btn);
            // Tapping a filled slot removes that item, the same as its clear button.
            AddButtonEventListener(btn, OnClickRemoveEquip, equip);
            FillChooseEquipItem(equip, go);
        }
        else
        {
            GameObject goElement = FindElementGo(go, "GrpAnimation");
            DisActiveGo(goElement);
        }

        ActiveGo(go);
    }

    //选择备选框的装备
    private void OnClickEquip(object param)
    {
        // The limit is checked before the index, so a full selection blocks every candidate tap.
        if (mChooseEquips.Count >= mNeedCount)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_CHOOSE_MAX"));
            return;
        }
        int idx = (int)param;
        // The index comes from the cell's listener; this check ignores an index that is past the
        // end of the current list.
        if (idx < mEquips.Count)
        {
            var equip = mEquips[idx];
            if (equip != null)
            {
                mChooseEquips.Add(equip);
                mEquips.Remove(equip);
                FillChooseEquips();
                FillNoChooseEquips();
            }
        }
    }

    //移除装备
    private void OnClickRemoveEquip(object param)
    {
        EquipItemNew equip = (EquipItemNew)param;
        if (equip != null)
        {
            // A removed item goes to the end of the candidate list and is not sorted back into
            // place.
            mEquips.Add(equip);
            mChooseEquips.Remove(equip);
            FillChooseEquips();
            FillNoChooseEquips();
        }
    }

    //确定选择装备
    private void OnClickConfirmChooseEquips()
    {
        string prompt = KeywordsMgr.T("MSG_EQUIP_BREAKTHOUGH_CONFIRM_EQUIP");
        string content = prompt;
        int isImportantEquip = 0;
        bool isFirst = true;

        // 把已选择的装备ID放到装备模块做缓存，等升级界面在获取
        List<long> equipIDList = new List<long>();
        bool isShowImportant = false; // 是否显示重要装备

        // Every chosen ID goes into the list; only items above level 1 or already refined are
        // named in the warning text.
        for (int i = 0; i < mChooseEquips.Count; i++)
        {
            var equip = mChooseEquips[i];
            equipIDList.Add(equip.EquipID);
            if (equip.EquipLevel > 1 || equip.EquipRefineCount > 0) // 添加级别大于1或精炼过的装备
            {
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    // isImportantEquip counts the characters appended after the prompt: one per
                    // "、" separator plus each name's length. For example, names of lengths 5 and 6
                    // give 5+1+6=12, so the names fill content from prompt.Length to
                    // prompt.Length+12.
                    content += "、";
                    isImportantEquip++;
                }
                content += equip.FullName;
                isImportantEquip += equip.FullName.Length;
                isShowImportant = true;
            }
        }

        EquipItemNew theEquip = mEquipData.GetEquipItemByEquipID(mEquipId);
        if (theEquip != null)
        {
            // The cache is written before the dialog, so cancelling still leaves the new selection
            // in EquipForConsume. If the target equipment is not found, nothing happens and the
            // page stays open.
            theEquip.EquipForConsume = equipIDList;
            if (isShowImportant)
            {
                UIManager.Instance.MessageDialog(content, KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"),
                OnClickSelect, true, prompt.Length, prompt.Length + isImportantEquip);

            }
            else
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.Equip_Select_Consume, 0));
                Close(null);
            }
        }
    }

    private void OnClickSelect(int btn)
    {
        // Any value other than 1 leaves the page open with the cache already updated.
        if (btn == 1) //确认
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.Equip_Select_Consume, 0));
            Close(null);
        }
    }
}
