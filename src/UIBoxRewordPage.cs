/*
 * Shows a popup listing the rewards of a box. InitOpenParam reads the open parameters and builds
 * the shared item list from the first source that applies: a named table, an expedition dungeon, a
 * VIP activity, or the box's own content. FillContent then lays those items out in a grid, either
 * reusing existing entries or cloning a hidden template. InitializePage wires the close button and
 * registers a box-reward event listener, which Dispose removes before releasing the box and every
 * item. Because FillContent reads the item list, InitOpenParam must run before it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


class UIBoxRewordPage : UIBasePage
{
    public const int SceneProtocol = 1;
    public const int GuildProtocol = 2;
    public const int SignInProtocol = 3;

    GameObject InforPanel;
    TweenPosition TPGetGiftFrame;
    Text Lblctrl;
    LocalPlayerInfoData localPlayer; 
    string mTitle;
    int mBoxId;
    int mBoxState;
    int mProtocolType;
    int mRewardId;
    int mActivityID;
    int mDays;
    JSONObject mParam;
    BoxData box;
    List<VirtualItem> items;

    /// <summary>
    /// Adds the page as a component on the UI root and sets it up as a topmost popup. It scales in,
    /// fades out, and loads its prefab from the asset bundle entry rather than from Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBoxRewordPage obj = UIManager.Instance.UIRoot.AddComponent<UIBoxRewordPage>();
        obj.PageID = UIPageIDs.PAGE_ID_BOXREWORD;
        obj.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        obj.PageAnimOutType = UIBasePage.ANIM_FADEOUT;
        obj.IsTop = true;
        obj.IsLoadFromResource = false;
        obj.StrAssetBundle = new string[]
        {
            "ui/commprefab:PopupRewardList",
        };
        return obj;

    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // The localized default title is used unless the open parameters carry a "title" field.
        mTitle = KeywordsMgr.T("MSG_BOX_REWORD");
        if (OpenPara.HasField("title"))
        {
            mTitle = OpenPara.GetField("title").str;
        }
        if (OpenPara.HasField("boxId"))
        {
            // When boxId is missing, mBoxId stays 0 and only a warning is logged. The box-based
            // branches further down then find no box to use.
            mBoxId= (int)OpenPara.GetField("boxId").n;
        }
        else
        {
            Log.w("boxId is null");
        }
        
        if (OpenPara.HasField("state"))
        {
            mBoxState = (int)OpenPara.GetField("state").n;
        }
        else
        {
            Log.w("box state is null");
        }

        if (OpenPara.HasField("rewardId") )
        {
            mRewardId = (int)OpenPara.GetField("rewardId").n;
        }

        if (OpenPara.HasField("activityId"))
        {
            mActivityID = (int)OpenPara.GetField("activityId").n;
        }

        if (OpenPara.HasField("days"))
        {
            mDays = (int)OpenPara.GetField("days").n;
        }

        // This list can still be replaced by a branch further down that assigns items. It survives
        // the empty days branch, a non-matching VIP lookup, and a box id of 0.
        if (OpenPara.HasField("items"))
        {
            ProtoItemInfo[] protoItems = ProtoItemInfo.ParseArray(OpenPara.GetField("items"));
            items = new List<VirtualItem>();
            for (int i = 0; i < protoItems.Length; i++)
            {
                items.Add(VirtualItem.Creator(protoItems[i]));
            }
        }

        if (OpenPara.HasField("tableName"))
        {
            string tableName = OpenPara.GetField("tableName").str;
            // Both table branches look up a row by mBoxId. When the row is missing, they fall back
            // to the box's own content.
            if (tableName == "alliance_honor_public_task_score_box")
            {
                AllianceHonorPublicTaskScoreBoxTable scoreTable = DataTableMgr.Instance.GetAllianceHonorPublicTaskScoreBoxTable(mBoxId);
                if (scoreTable != null)
                {
                    items = new List<VirtualItem>(scoreTable.Rewards.Length);
                    for (int i = 0; i < scoreTable.Rewards.Length; i++)
                    {
                        ItemData itemData = scoreTable.Rewards[i];
                        VirtualItem item = VirtualItem.Creator(itemData);
                        items.Add(item);
                    }          
                }
                else
                {
                    // The box is kept in a field so that Dispose can release it later.
                    box = new BoxData(mBoxId);
                    items = new List<VirtualItem>();
                    items.AddRange(box.BoxContent);
                }
            }
            else if (tableName == "equip_illustrations_reward")
            {
                EquipIllustrationsRewardTable table = DataTableMgr.Instance.GetIllustrationsRewardTable(mBoxId);
                if (table != null)
                {
                    items = new List<VirtualItem>(table.rewards.Count);
                    for(int i=0;i< table.rewards.Count; i++)
                    {
                        ItemData itemData = table.rewards[i];
                        VirtualItem item = VirtualItem.Creator(itemData);
                        items.Add(item);
                    }
                }
                else
                {
                    box = new BoxData(mBoxId);
                    items = new List<VirtualItem>();
                    items.AddRange(box.BoxContent);
                }
            }
        }
        else if(OpenPara.HasField("expeditionDungeonID"))
        {
            items = new List<VirtualItem>();
            // If there is no current battlefield or no matching dungeon, items stays an empty
            // list, so FillContent shows nothing.
            ExpeditionSceneItem sceneItem = GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.CurrentBattleField;
            if (sceneItem != null)
            {
                ExpeditionDungeonItem dungeonItem = sceneItem.GetDungeonItem(OpenPara.GetField("expeditionDungeonID").i);
                if (dungeonItem != null)
                {
                    // The rate is in units of 10000, so the default of 10000 keeps every count
                    // unchanged when no reset-info row exists for the current reset number.
                    int rate = 10000;
                    YuanZhengResetInfoTable resetInfoTable = DataTableMgr.Instance.GetYuanZhengResetInfoTable(GameMgr.Instance.LocalPlayerInfo.ExpeditionMgr.BattlefieldResetNumber);
                    if (resetInfoTable != null)
                    {
                        rate = resetInfoTable.RewardsPercent;
                    }
                    foreach (var item in dungeonItem.BoxRewards)
                    {
                        VirtualItem reward = VirtualItem.Creator(item);
                        // Widening to long stops count * rate from overflowing int before the
                        // division. For example, count 300 at rate 5000 gives 150, while count 3
                        // at rate 5000 truncates to 1.
                        reward.Count = (int)(((long)reward.Count) * rate / 10000);
                        items.Add(reward);
                    }
                }
            }
        }
        else if(mRewardId>0)
        {
            // rewardId only selects this branch; the lookup itself uses mActivityID. Each matching
            // row replaces items, so the last match wins. If nothing matches, items keeps whatever
            // it held before.
            VipActivityTable vipActivityTable = DataTableMgr.Instance.GetVipActivityTable(mActivityID);
            if (vipActivityTable != null)
            {
                stVipActivityParam[] actParam = vipActivityTable.data;
                for (int i = 0; i < actParam.Length; i++)
                {
                    if (actParam[i].ActivityId == mActivityID)
                    {
                        items = new List<VirtualItem>(actParam[i].GiftList.Length);
                        for (int k = 0; k < actParam[i].GiftList.Length; k++)
                        {
                            ItemData itemData = actParam[i].GiftList[k];
                            VirtualItem item = VirtualItem.Creator(itemData);
                            items.Add(item);
                        }
                    }
                }
            }
        }
        else if(mDays>0)
        {
        }
        else
        {
            // This is the last fallback and applies only to a positive box id. Otherwise items
            // stays null or keeps the list taken from the "items" field.
            if (mBoxId > 0)
            {
                box = new BoxData(mBoxId);
                items = new List<VirtualItem>();
                items.AddRange(box.BoxContent);
            }
        }
        // Cached so that FillDetailInfor can look up how many of an item the player owns.
        localPlayer = GameMgr.Instance.LocalPlayerInfo;
    }

    public override void Dispose()
    {
        // Pairs with the AddEventListener call in InitializePage, so the handler does not outlive
        // the page.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BOX_REWORD, OnBoxReword);
        InforPanel = null;
        TPGetGiftFrame = null;
        Lblctrl = null;
        localPlayer = null;
        mTitle = null;
        mParam = null;
        if (box!=null)
        {
            box.Dispose();
            box = null;
        }
        if(items!=null)
        {
            // Each item is disposed and its slot cleared before the list itself is emptied and
            // dropped.
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] != null)
                {
                    items[i].Dispose();
                }
                items[i] = null;
            }
            items.Clear();
            items = null;
        }        
        base.Dispose();
    }

    public override int Close(JSONObject parameter)
    {
        return base.Close(parameter);
    }

    public override void InitializePage()
    {
        base.InitializePage();
        Button closeButton;
        closeButton=FindElement<Button>("PopupRewardList/BtnClose");
        // This registration is undone in Dispose.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BOX_REWORD, OnBoxReword);
        AddButtonEventListener(closeButton, OnClickBtnCtrl);
        Text lblTitle=this.FindElement<Text>("PopupRewardList/GrpFrame/GrpTop/LblTitle");
        FillText(lblTitle, mTitle);
    }

    public override void FillContent()
    {
        // Every RewordItem entry is hidden first, so entries left over from an earlier, longer
        // list stay hidden.
        GameObject gridPanel = FindElementGo("PopupRewardList/GrpFrame/GrpBottom/List");
        GameObject itemPrefab = FindElementGo(gridPanel, "Item");
        itemPrefab.SetActive(false);
        // The child count includes the template itself, so this loop checks names RewordItem0 up
        // to RewordItem(count-1) and skips any that are absent.
        int count = itemPrefab.transform.parent.childCount;
        for (int i = 0; i < count; i++)
        {
            GameObject goItem=FindElementGo(gridPanel, string.Format("RewordItem{0}", i));
            if(goItem!=null)
            {
                goItem.SetActive(false);
            }
        }

        // With no items, the method returns before base.FillContent, Show and the sound, so none
        // of them run.
        if (items == null || items.Count == 0)
        {
            return;
        }

        for (int i = 0; i < items.Count; i++)
        {
            // An entry is reused by its indexed name. Otherwise the template is cloned under the
            // same parent and given that name, so the next fill finds it.
            GameObject item = FindElementGo(gridPanel, string.Format("RewordItem{0}", i));
            if (item == null) {
                item = GameObject.Instantiate(itemPrefab) as GameObject;
                item.transform.SetParent(itemPrefab.transform.parent);
                item.transform.localScale = itemPrefab.transform.localScale;
                item.name = "RewordItem" + i;
            }
            
            Image imalcon = this.FindElement<Image>(item,"ImaIco");

            Image imFrame = this.FindElement<Image>(item, "ImgFrame");
            UIUtility.FillIcon(items[i], imalcon);
            UIUtility.FillFrame(items[i], imFrame);

            if(imalcon!=null)
            {
                imalcon.raycastTarget = true;
            }
            // A Button is added to the icon when it has none. An existing Button has its listeners
            // cleared first, so refilling the grid does not stack click handlers.
            Button btnicon = imalcon.GetComponent<Button>();
            if(btnicon==null && imalcon != null)
            {
                btnicon=imalcon.gameObject.AddComponent<Button>();
            }
            else
            {
                RemoveAllButtonListeners(btnicon);
            }
            // The ID is copied into a local variable so that each lambda captures its own item's
            // ID and not a shared loop value.
            int itemID = items[i].ID;
            AddButtonEventListener(btnicon, (btn) => { OnCilckShowItemInfo(btn, itemID); });

            Text lbnum = this.FindElement<Text>(item,"LblNumber");
            // The count is shown with an "X" prefix; for example, a count of 5 reads "X5".
            FillText(lbnum, "X" + items[i].Count.ToString());

            lbnum=this.FindElement<Text>(item, "LblName");
            FillText(lbnum, items[i].Name.ToString());

            item.SetActive(true);
        }

        // These steps run only after at least one entry has been filled.
        base.FillContent();
        Show();
        MusicMgr.Instance.PlayUISound("Audio_DayCost", false);

    }

    /// <summary>
    /// Rebuilds an item from the digits after the first ten characters of the button's name. It
    /// then fills the info panel's icon, name, owned count, instructions and sell price.
    /// </summary>
    void FillDetailInfor(UnityEngine.UI.Button btn)
    {
        string name = btn.gameObject.name;
        VirtualItem item = VirtualItem.Creator(int.Parse(name.Substring(10,name.Length-10)));

        GameObject content = FindElementGo(InforPanel, "ImgBg/ItemInfoTop");
        GameObject go = FindElementGo(content, "ImgItem/ImgShadow/ImgIcon");
        Mask mask = FindElement<Mask>(content, "ImgItem/ImgShadow");
        UIUtility.FillMask(item, mask);

        // Stays 0 when the player's inventory has no such item.
        int count = 0;

        var role = localPlayer.Inventory.GetItem(item.ID);
        if (role != null)
            count = role.Count;

        Image im = go.GetComponent<Image>();           
        UIUtility.FillIcon(item, im);            

        go = FindElementGo(content, "LblItemName");
        Text txt = go.GetComponent<Text>();
        FillText(txt, item.Name);

        go = FindElementGo(content, "LblItemCount");
        txt = go.GetComponent<Text>();
        FillText(txt, string.Format(KeywordsMgr.T("MSG_BOX_ITEM_NUM"), count));

        content = FindElementGo(InforPanel, "ImgBg/ItemInfoMiddle");
        go = FindElementGo(content, "InstrumentPanel/ScrollInstrument/LblInstrument");
        txt = go.GetComponent<Text>();
        FillText(txt, item.Instruction);

        go = FindElementGo(InforPanel, "ImgBg/ItemInfoBottom/SellInfo/LblSellPrice");
        txt = go.GetComponent<Text>();
        FillText(txt, item.SellPrice.ToString());
    }

    void OnBoxReword(CoreEvent evt)
    {
        // Zero is treated as success and shows the obtained-reward message. Any other value is
        // passed on as a server error code.
        int eventData = (int)evt.Data;
        if (eventData == 0 )
        {
            UIManager.Instance.MessagePopUp( KeywordsMgr.T("MSG_BOX_OBTAIN_REWORD"));
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(eventData);
        }
    }

    void OnClickClose()
    {
        Close(null);
    }

    /// <summary>
    /// Bound to the close button. The button argument is ignored, and the page closes with no
    /// parameters.
    /// </summary>
    void OnClickBtnCtrl(UnityEngine.UI.Button btn)
    {
            Close(null);
    }

    void ShowPanel()
    {
    }
}
