/*
 * Shows up to three reward boxes from the box group chosen by the "boxGroupID" open parameter, and
 * opens them one at a time through a server request. The open parameter must be read before the
 * page is initialized, because the group table lookup and every slot depend on it. Each box's
 * contents, price and button are filled from that table. A click checks the cost and sends an open
 * request. A success response marks the slot opened, plays the chest effect, pops up the gains and
 * refreshes the buttons. mOpenIndex, mOpenBoxGo and two request flags carry one pending open from
 * the click to the response.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UIRandomBoxPage : UIBasePage
{
    /// <summary>
    /// Slot i holds the box for table key i+1; the layout has three slots named GrpBox0 to GrpBox2,
    /// so this code assumes a group has at most three entries.
    /// </summary>
    private BoxData[] mBoxs = new BoxData[3];
    private int mBoxNum;
    private int mBoxGroupID;
    private GlobalRankBoxGroupTable mGroupTable;
    private LocalPlayerInfoData mLocal;
    private int mOpenType;
    /// <summary>
    /// Set to true only after a successful server reply; these flags decide each button's label and
    /// whether closing needs confirmation.
    /// </summary>
    private bool[] mBoxOpenStates = new bool[3];
    /// <summary>
    /// True while an open request is waiting for its reply, so a second request is refused.
    /// </summary>
    private bool mbRequesting;
    /// <summary>
    /// Zero-based slot of the pending open; the request sends it plus one, and the reply handler
    /// uses it to mark the slot opened.
    /// </summary>
    private int mOpenIndex;
    GameObject mRoot;
    /// <summary>
    /// Chest effect objects indexed by slot, filled by the asynchronous load callbacks; a slot
    /// stays null if its load returns nothing.
    /// </summary>
    private GameObject[] mBoxGo = new GameObject[3];
    private GameObject mOpenBoxGo;
    private int openingChestPoint;

    public UIRandomBoxPage()
    {
    }

    /// <summary>
    /// Adds the page as a component on the UI root and points it at its asset bundle entry instead
    /// of a resource load.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIRandomBoxPage page = UIManager.Instance.UIRoot.AddComponent<UIRandomBoxPage>();
        page.PageID = UIPageIDs.PAGE_ID_RANDOM_BOX;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 0;
        page.IsLoadFromResource = false;
        // 点击特效的层级需要在ui的顶层
        page.IsTop = true;
        page.StrAssetBundle = new string[]
        {
            "ui/arena:RandomBoxUIPage"          
        };
        return page;
    }
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // If the parameter is absent, mBoxGroupID stays 0 and that ID is used for the table lookup
        // and the request.
        if (OpenPara != null && OpenPara.HasField("boxGroupID"))
        {
            mBoxGroupID = (int)OpenPara["boxGroupID"].n;
        }

    }
    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnUpdateEvt);
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        // A missing table leaves mBoxNum at 0, so no boxes are filled and closing needs no
        // confirmation.
        mGroupTable = DataTableMgr.Instance.GetGlobalRankBoxGroupTable(mBoxGroupID);
        if (mGroupTable != null)
        {
            mBoxNum = mGroupTable.data.Count;
            // Table keys are 1-based; a missing key leaves its slot null, and FillBoxInfo then
            // shows no item list for that slot.
            for (int i = 1; i <= mBoxNum; i++)
            {
                GlobalRankBoxGroupTable.stGlobalRankBoxGroupParam param = new GlobalRankBoxGroupTable.stGlobalRankBoxGroupParam();
                if (mGroupTable.data.TryGetValue(i,out param))
                {
                    mBoxs[i-1] = new BoxData(param.BoxId);
                }
            }
        }
        mRoot = FindElementGo("RandomBoxUIPage");
        Button btnBack = FindElement<Button>(mRoot,"BtnBack");
        RemoveAllButtonListeners(btnBack);
        AddButtonEventListener(btnBack, OnClose);
        // Each callback parents its loaded effect under the matching GrpBox, so the effects may
        // appear after the lists below are filled.
        ResMgr.Instance.LoadGameObjectAsset("effect-ui", "EFX_ChestLight_jin_perfab", OnWoodBoxLoad);
        ResMgr.Instance.LoadGameObjectAsset("effect-ui", "EFX_ChestLight_jin_perfab", OnSilverBoxLoad);
        ResMgr.Instance.LoadGameObjectAsset("effect-ui", "EFX_ChestLight_jin_perfab", OnGoldBoxLoad);
        RawImage rawimage = FindElement<RawImage>(mRoot, "RawImage");
        if (rawimage != null)
        {
            rawimage.raycastTarget = false;
            rawimage.gameObject.layer = LayerMask.NameToLayer("UI");

        }
        // Needs mLocal and mBoxs set above; the item list and the button state are filled
        // independently.
        FillBoxInfo();
        FillBoxButton();

    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        // Removing the listener first keeps later refresh events from reaching fields cleared
        // below.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnUpdateEvt);
        mRoot = null;
        mLocal = null;
        mOpenBoxGo = null;
        mGroupTable = null;
        if (mBoxs != null)
        {
            for (int i = 0; i < mBoxs.Length; i++)
            {
                mBoxs[i] = null;
            }
            mBoxs = null;
        }
        if (mBoxGo != null)
        {
            for (int i = 0; i < mBoxGo.Length; i++)
            {
                mBoxGo[i] = null;
            }
            mBoxGo = null;
        }
        base.Dispose();
    }
    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    /// <summary>
    /// For each slot, reuses or clones the GrpItem0 template to show each item, hides leftover rows
    /// and fills the price; slots past mBoxNum are hidden.
    /// </summary>
    public void FillBoxInfo()
    {
        var CurFightTeam = mLocal.FightTeamData;
        var curprefab = CurFightTeam.CurrentActiveTeamPrefab;
        if (curprefab == null)
        {
            // With no active team, the first team prefab is used; it only decides the relation
            // marker.
            curprefab = CurFightTeam.FightTeamPrefabs[0];
        }
        for (int i = 0; i < mBoxNum; i++)
        {
            var ListRoot = FindElementGo(mRoot, string.Format("GrpBox{0}/List",i));
            ActiveGo(ListRoot);

            BoxData box = mBoxs[i];
            VirtualItem[] items = null;
            if (box != null)
                items = box.BoxContent;
            //刷新列表
            GameObject tempItemGO = FindElementGo(ListRoot, "GrpItem0");
            // Without a GrpItem0 template there is nothing to clone, so the slot's list is left as
            // it is.
            if (items != null && tempItemGO != null)
            {
                for (int j = 0; j < items.Length; j++)
                {
                    VirtualItem item = items[j];
                    GameObject go = FindElementGo(ListRoot, "GrpItem" + j);
                    if (go == null)
                    {
                        go = GameObject.Instantiate(tempItemGO);
                        go.transform.SetParent(ListRoot.transform);
                        go.transform.localScale = Vector3.one;
                        // The clone gets the name that FindElementGo searches for, so the next
                        // refresh reuses it instead of cloning again.
                        go.name = "GrpItem" + j;
                        
                    }

                    Image imgItem = FindElement<Image>(go, "ImgItem");
                    UIUtility.FillIcon(item, imgItem);
                    UIUtility.FillFrame(item, FindElement<Image>(go, "ImgFrame"));
                    FillText(FindElement<Text>(go, "Amount"), GetNumberText(item.Count));
                    if (imgItem != null)
                        imgItem.raycastTarget = true;
                    Button button = imgItem.GetComponent<Button>();
                    if (button == null && imgItem != null)
                        button = imgItem.gameObject.AddComponent<Button>();
                    else
                        RemoveAllButtonListeners(button);
                    // Copied into a local so each click handler keeps its own item ID.
                    int itemID = item.ID;
                    RemoveAllButtonListeners(button);
                    AddButtonEventListener(button, (b) =>
                    {
                        OnCilckShowItemInfo(b, itemID);
                    });

                    // 伙伴相关
                    GameObject relObj = FindElementGo(go, "ImgRelation");
                    // For SOUL items the relation ID is the item ID minus 10000, e.g. 10025 checks
                    // relation 25; the marker shows when the team prefab has that relation and the
                    // player owns no such fellow.
                    int rleationId = item.ID;
                    if (item.Type == (int)EItemType.SOUL)
                        rleationId = item.ID - 10000;
                    if (curprefab != null && curprefab.IsContainsRelationID(rleationId) && mLocal.FellowInventory.GetFellow(rleationId)==null)
                        ActiveGo(relObj);
                    else
                        DisActiveGo(relObj);
                    ActiveGo(go);
                }
                
                // Hides rows left from a longer list; e.g. 3 items and 5 children hides GrpItem3
                // and GrpItem4.
                for (int j = items.Length; j < ListRoot.transform.childCount; j++)
                {
                    GameObject go = FindElementGo(ListRoot, "GrpItem" + j);
                    if (go != null)
                    {
                        DisActiveGo(go);
                    }
                }
                 GlobalRankBoxGroupTable.stGlobalRankBoxGroupParam param= new GlobalRankBoxGroupTable.stGlobalRankBoxGroupParam();
                if (mGroupTable != null&& mGroupTable.data.TryGetValue(i+1, out param))
                {
                    // Only the first cost entry is shown; the same entry is checked when opening.
                    if (param.Cost.Length > 0)
                    {
                        ItemData cost = param.Cost[0];
                        GameObject buybtn = FindElementGo(mRoot, string.Format("GrpBox{0}/btn/ImgBGPrice", i));
                        Image imgCost = FindElement<Image>(buybtn, "ImgCurrency");
                        Text lblcost = FindElement<Text>(buybtn, "LblPriceAfter");
                        UIUtility.FillCurrency(cost, imgCost, lblcost);
                    }
                }
            }
        }

        //fill not open box
        for (int i = mBoxNum; i < 3; i++)
        {
            var ListRoot = FindElementGo(mRoot, string.Format("GrpBox{0}/List", i));
            DisActiveGo(ListRoot);
        }
    }
    /// <summary>
    /// On a UI refresh event, recomputes the price colours and button states, e.g. after currency
    /// changes.
    /// </summary>
    void OnUpdateEvt(CoreEvent evt)
    {
               
        FillBoxButton();
    }

    /// <summary>
    /// Counts decimal digits by dividing by ten: 345 gives 34 (len 2), then 3 (len 3), then stops;
    /// 0 and negative values give 1.
    /// </summary>
    int GetLength(int value)
    {
        int len = 1;
        while (value / 10 > 0)
        {
            value = value / 10;
            len++;
        }
        return len;
    }
    /// <summary>
    /// A slot can be opened if it is slot 0 or the slot before it is opened; opened and locked
    /// slots get no click handler.
    /// </summary>
    void FillBoxButton()
    {
        for (int i = 0; i < mBoxNum; i++)
        {
            var ButtonRoot = FindElementGo(mRoot, string.Format("GrpBox{0}/btn", i));
            GlobalRankBoxGroupTable.stGlobalRankBoxGroupParam param = new GlobalRankBoxGroupTable.stGlobalRankBoxGroupParam();
            if (mGroupTable.data.TryGetValue(i + 1, out param))
            {
                if (param.Cost.Length > 0)
                {
                    ItemData cost = param.Cost[0];
                    Text lblcost = FindElement<Text>(ButtonRoot, "ImgBGPrice/LblPriceAfter");
                    if (lblcost != null)
                    {
                        // Red when the held amount is below the cost, e.g. cost 50 and 30 held.
                        lblcost.color = cost.Count > mLocal.GetItemCount(cost.ID) ? Color.red : Color.white;
                    }
                }
            }
            Button BtnBuyOne = FindElement<Button>(ButtonRoot, "BtnBuyTen");
            // Listeners are cleared first, so only the open-able branch below adds a click
            // handler.
            RemoveAllButtonListeners(BtnBuyOne);
            int index = i;
            var lbl = FindElement<Text>(ButtonRoot, "BtnBuyTen/Lbl");
            var img = FindElement<Image>(ButtonRoot, "BtnBuyTen/ImgButton");
            if (mBoxOpenStates[i])
            {
                FillText(lbl, KeywordsMgr.T("RANDOM_BOX_OPEN"));
                img.sprite= ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_normal");
            }
            else
            {
                if (i == 0)
                {
                    FillText(lbl, KeywordsMgr.T("RANDOM_BOX_NEED_OPEN"));
                    img.sprite = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_yellow");
                    RemoveAllButtonListeners(BtnBuyOne);
                    AddButtonEventListener(BtnBuyOne, OnClickOpenBox, index);
                }
                else
                {
                    if (mBoxOpenStates[i-1])
                    {
                        FillText(lbl, KeywordsMgr.T("RANDOM_BOX_NEED_OPEN"));
                        img.sprite = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_yellow");
                        RemoveAllButtonListeners(BtnBuyOne);
                        AddButtonEventListener(BtnBuyOne, OnClickOpenBox, index);
                    }else
                    {
                        img.sprite = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_normal");
                        // The key ends with the slot index, e.g. RANDOM_BOX_OPEN_CONDITION2 for
                        // the third slot.
                        FillText(lbl, KeywordsMgr.T("RANDOM_BOX_OPEN_CONDITION" + i));
                    }
                    
                }
                
            }
        }
    }

    /// <summary>
    /// Set when a request is sent and cleared by the reply; together with mbRequesting it blocks
    /// repeat clicks while a request is pending.
    /// </summary>
    bool mIsBuy = false;
    /// <summary>
    /// obj is the slot index boxed at listener registration.
    /// </summary>
    public void OnClickOpenBox(object obj)
    {
        BoxData data = mBoxs[(int)obj];
        int boxID = 0;
        if (data != null)
            boxID = data.ID;
        GlobalRankBoxGroupTable.stGlobalRankBoxGroupParam param = new GlobalRankBoxGroupTable.stGlobalRankBoxGroupParam();
        if (mGroupTable.data.TryGetValue((int)obj+1,out param))
        {
            //检查开启花费
            if (param.Cost.Length > 0)
            {
                ItemData cost = param.Cost[0];
                if (cost.Count <= mLocal.GetItemCount(cost.ID))
                {
                    // Slot and chest are stored before the request so the reply marks and animates
                    // this slot.
                    mOpenBoxGo = mBoxGo[(int)obj];
                    mOpenIndex = (int)obj;
                    if (!mBoxOpenStates[mOpenIndex] && !mIsBuy)
                    {
                        // RequestOpenBox returns 0 when sent, 1 while busy, and 2 for another open
                        // type; only 0 marks the purchase pending.
                        if (RequestOpenBox() == 0)
                        {
                            mIsBuy = true;
                        }
                    }
                }
                else
                {
                    // Gold opens the gold purchase dialog, diamonds open the payment dialog, and
                    // other items show a message with the item name, which is empty if the item
                    // table lacks it.
                    if (mLocal.Inventory.GetItemQuantity(cost.ID) < cost.Count)
                    {
                        if (cost.ID == (int)EItemID.GOLD)
                        {
                            UITipsMgr.Instance.ShowBuyGoldDlg(true);
                        }
                        else if (cost.ID == (int)EItemID.DIAMOND)
                        {
                            UITipsMgr.Instance.ShowPayDlg(1, -1, 1);
                        }
                        else
                        {
                            string item_Name = string.Empty;
                            ItemTable consumeInfo = DataTableMgr.Instance.GetItemTable(cost.ID);
                            if (consumeInfo != null)
                                item_Name = consumeInfo.Name;
                            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"), item_Name) 
                                );
                        }
                    }
                }

            }
        }
        
        
    }

    public void OnClose()
    {
        // With no boxes, or the last slot opened, the page closes at once; e.g. three boxes with
        // flags [true, true, false] ask for confirmation first.
        if (mBoxNum <= 0 || mBoxOpenStates[mBoxNum-1])
        {
            // The open-state event carries 0 and is sent before the page closes.
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventType.UI_SetRandomBoxPageOpenState, 0));
            this.Close();
        }
        else
        {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("RANDOM_BOX_CLOSE_CONFIRM"), KeywordsMgr.T("RANDOM_BOX_CLOSE_YES"),
                KeywordsMgr.T("RANDOM_BOX_CLOSE_NO"), OnConfirmClose, true);
        }
        
    }

    private void OnConfirmClose(int btnCode)
    {
        // Any button other than OK leaves the page open.
        if(btnCode==(int)UIDialogPage.BUTTON_OK)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventType.UI_SetRandomBoxPageOpenState, 0));
            this.Close();
        }
    }

    /// <summary>
    /// The three load callbacks differ only in the slot they fill.
    /// </summary>
    void OnWoodBoxLoad(GameObject go)
    {
        if (go != null)
        {
            mBoxGo[0] = go;
            InitBoxTransform(go.transform, 0);
        }
    }
    void OnSilverBoxLoad(GameObject go)
    {
        if (go != null)
        {
            mBoxGo[1] = go;
            InitBoxTransform(go.transform,1);
        }
    }
    void OnGoldBoxLoad(GameObject go)
    {
        if (go != null)
        {
            mBoxGo[2] = go;
            InitBoxTransform(go.transform, 2);
        }
    }

    /// <summary>
    /// Parents the effect under GrpBox{index} and stretches it by zeroing its offsets, then shifts
    /// the left edge of slots 0 and 2 by fixed amounts.
    /// </summary>
    void InitBoxTransform(Transform box,int index)
    {
        var boxRoot = FindElementGo(mRoot, "GrpBox" + index);
        box.SetParent(boxRoot.transform);
        box.localScale = Vector3.one;
        RectTransform trans = box.GetComponent<RectTransform>();
        if (trans == null)
            trans = box.gameObject.AddComponent<RectTransform>();
        trans.offsetMin = Vector2.zero;
        trans.offsetMax = Vector2.zero;
        if (index == 0)
        {
            trans.offsetMin = new Vector2(-250, trans.offsetMin.y);
        }
        else if (index == 2)
        {
            trans.offsetMin = new Vector2(380, trans.offsetMin.y);
        }
        RawImage rawimage = FindElement<RawImage>(boxRoot,"RawImage");
        if (rawimage != null)
        {
            rawimage.raycastTarget = false;
            rawimage.gameObject.layer = LayerMask.NameToLayer("UI");
        }
        // The effect's RawImage child is hidden, and the box starts closed with its animations at
        // the first frame.
        UIUtility.SetVisible(box, "RawImage", false);
        CloseBox(box);
    }

    /// <summary>
    /// Shows the "effect" child and replays the animation on each direct child; CloseBox hides it
    /// and rewinds them.
    /// </summary>
    void OpenBox(Transform box)
    {
        UIUtility.SetVisible(box, "effect", true);
        for (int i = 0; i < box.childCount; i++)
        {
            PocHelper.ReplayResetAnimation(box.GetChild(i).GetComponent<Animation>());
        }
    }
    void CloseBox(Transform box)
    {
        UIUtility.SetVisible(box, "effect", false);
        for (int i = 0; i < box.childCount; i++)
        {
            PocHelper.ResetAnimationToStart(box.GetChild(i).GetComponent<Animation>());
        }
    }

    // 领取完奖励后显示在玩家有的道具数目上
    public void OnChestOpened(List<ProtoItemInfo> awards)
    {
        StartCoroutine(DoShowOpenChest(awards));
    }

    /// <summary>
    /// If no chest effect was loaded for the slot, it ends at once, so no popup and no button
    /// refresh happen here.
    /// </summary>
    private IEnumerator DoShowOpenChest(List<ProtoItemInfo> awards)
    {
        Transform chest = null;
        if (mOpenBoxGo != null)
        {
            chest = mOpenBoxGo.transform;
        }

        //播放获得宝箱动画
        if (chest == null)
        {
            yield break;
        }

        OpenBox(chest);
        // The 1.5 second wait lets the opening animation play before the reward popup covers it.
        yield return new WaitForSeconds(1.5f);

        if (awards.Count > 0)
        {
            List<VirtualItem> item_list = awards.ConvertAll<VirtualItem>(a => VirtualItem.Creator(a.item_id, a.item_type, a.item_num));

            UIManager.Instance.MessagePopupGet(item_list);
            item_list.Clear();
            item_list = null;
        }

        // By now the reply handler has marked the slot opened, so this shows it as opened and
        // unlocks the next slot.
        FillBoxButton();
    }

    #region proto

    /// <summary>
    /// 开启请求
    /// </summary>
    public int RequestOpenBox()
    {
        if (mbRequesting)
        {
            return 1;
        }
        if (mOpenType == 0)
        {
            mbRequesting = true;
            ProtocolProxy.Request<CrossServerArenaOpenBox>("global_ranksvc_open_box", new object[] { mBoxGroupID, mOpenIndex + 1 }, OnProtoCrossServerArenaOpenBox, false);
            return 0;
        }
        else
        {
            return 2;
        }
    }


    

    /// <summary>
    /// 跨服开宝箱
    /// </summary>
    private void OnProtoCrossServerArenaOpenBox(CrossServerArenaOpenBox response)
    {
        mbRequesting = false;
        mIsBuy = false;
        if (response.Result == (int)ReplyCode.REPLY_SUCCESSED)
        {
            
            List<ProtoItemInfo> gainedItems = new List<ProtoItemInfo>();
            for (int i = 0; i < response.items.Length; i++)
            {
                var item = response.items[i];
                // The held count is subtracted from item_num to get the amount gained, e.g. 15
                // reported with 10 held shows 5; this is read before the rewards are applied
                // below.
                item.item_num -= (mLocal.GetItemCount(response.items[i].item_id));
                gainedItems.Add(item);
            }
            // The coroutine runs up to its first wait right here, so the chest starts opening
            // before the rewards are processed.
            OnChestOpened(gainedItems);
            //处理获得的兑换道具
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items, false);
            for (int i = 0; i < response.moneyItems.Length; i++)
            {
                RewardProcess.ProcessCurrency((int)response.moneyItems[i].item_id, response.moneyItems[i].item_num);
            }
            // The flag is set after the coroutine starts but before its wait ends, so its later
            // button refresh sees the slot as opened.
            mBoxOpenStates[mOpenIndex] = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(response.Result);
        }
    }

    #endregion
}
