/*
 * Shows a preview of the items in GemMgr.PreView, sorted into three lists by item type.
 * InitializePage subscribes to the shop event and wires the close button; FillContent and every
 * successful shop event rebuild the list. Each list's Item0 object serves as a template that is
 * cloned per item under the name "Item"+index, and clones are reused on later fills instead of
 * being created again. Icon clicks look up the item again at click time and show its details.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using DG.Tweening;
using DarkTonic.MasterAudio;


public class UITreasureViewPart : UIBasePage
{
    public const int TypeFragment = 1; // 碎片
    public const int TypeSoul = 2;     // 魂石

    private GameObject GrpFrame;
    public UITreasureViewPart()
    {

    }

    /// <summary>
    /// Factory that configures the page to slide in from the right, sit on top and dispose itself
    /// automatically.
    /// </summary>
    public static UIBasePage Creator()
    {
        var ui = UIManager.Instance.gameObject.AddComponent<UITreasureViewPart>();

        ui.PageID = UIPageIDs.PAGE_ID_TREASURE_VIEW;
        ui.IsLoadFromResource = false;
        ui.IsAutoDispose = true;
        ui.IsTop = true;
        ui.PageAnimInType = (int)EnumPageAnimIn.RightToMid;
        ui.PageAnimOutType = (int)UIBasePage.ANIM_RIGHTOUT;
        ui.StrAssetBundle = new string[] { "ui/treasure:TreasureViewUIPage" };
        return ui;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Removed again in Dispose.
        EventMgr.Instance.AddEventListener(EventID.EventShop, OnShopDataEvt);

        GrpFrame = FindElementGo("TreasureViewUIPage/ImgFrame");
        Button _btn = null;
      
        _btn = FindElement<Button>(GrpFrame, "BtnClose");
        AddButtonEventListener(_btn, OnClickClose);   
    }


    // DATA
    public override void FillContent()
    {
        base.FillContent();

        FillItemList();
      
        this.Show();
    }

    private void FillTitle()
    {
        Text titleText = FindElement<Text>(GrpFrame, "LblTitle");
    }

    private void FillItemList()
    {
        GameObject listGo = FindElementGo(GrpFrame, "Mask/List");

        GameObject itemTemplate = null;
        // Read again on every fill; when it is null, every item stays hidden.
        VirtualItem[] vi = GameMgr.Instance.LocalPlayerInfo.GemMgr.PreView;

        // Hide clones from an earlier fill; the current ones are shown again below.
        foreach (string grp in new string[] { "List0", "List1", "List2" })
        {
            GameObject grpGo = FindElementGo(listGo, grp);
            if (grpGo == null)
            {
                continue;
            }
            foreach (Transform child in grpGo.transform)
            {
                // The Item0 template also matches this prefix, so it is hidden along with the
                // clones.
                if (child.name.StartsWith("Item"))
                {
                    UIBasePage.DisActiveGo(child.gameObject);
                }
            }
        }

        if (vi == null)
        {
            return;
        }
        for (int i = 0; i < vi.Length; i++)
        {
            // 创建物品
            if (vi[i].Type == (int)EnumItemType.SoulItem)
            {   // 魂石
                itemTemplate = FindElementGo(listGo, "List1/Item0");
            }
            else if (vi[i].Type == (int)EnumItemType.SoulMixFragment)
            {  // 碎片
                itemTemplate = FindElementGo(listGo, "List0/Item0");
            }
            else
            {
                itemTemplate = FindElementGo(listGo, "List2/Item0");
            }

            UIBasePage.DisActiveGo(itemTemplate);

            if (itemTemplate == null)
            {
                continue;
            }

            // The name uses the index in the whole PreView, not a count per list, so for i = 0 the
            // lookup finds the template Item0 itself. For example, [soul, fragment, soul] shows
            // Item0 and Item2 in List1 and Item1 in List0.
            GameObject itemGo = FindElementGo(itemTemplate.transform.parent.gameObject, "Item" + i);
            if (itemGo == null)
            {
                itemGo = GameObject.Instantiate(itemTemplate) as GameObject;
                itemGo.name = "Item" + i;
                itemGo.transform.SetParent(itemTemplate.transform.parent);
                // The template's local scale is copied onto the clone after it is parented under
                // the template's parent.
                itemGo.transform.localScale = itemTemplate.transform.localScale;

                Image img = FindElement<Image>(itemGo, "ImgIcon");
                if (img != null)
                {
                    img.raycastTarget = true;
                }

                Button iconButton = img.GetComponent<Button>();
                if (iconButton == null)
                {
                    iconButton = img.gameObject.AddComponent<Button>();
                }

                // The index is copied per iteration so each listener keeps its own item. The
                // listener is added only when a clone is created, so refills add no duplicates.
                int index = i;
                AddButtonEventListener(iconButton, delegate(Button b) { OnClickItem(b, index); });
            }

            // 设置物品
            UIBasePage.ActiveGo(itemGo);
            FillItem(itemGo, vi[i]);
        }
    }
    /// <summary>
    /// Reads PreView again at click time and checks the index range, because the list may have
    /// changed since the listener was added.
    /// </summary>
    private void OnClickItem(Button btn, int index)
    {
        VirtualItem[] vi = GameMgr.Instance.LocalPlayerInfo.GemMgr.PreView;
        if (vi == null)
        {
            return;
        }
        if (index >= 0 && index < vi.Length)
        {
            UIMessage.Instance.ShowDetailInfo(vi[index], btn.GetComponent<RectTransform>());
        }
    }
    private void FillItem(GameObject item, VirtualItem vi)
    {
        Image img = FindElement<Image>(item, "ImgIcon");
        UIUtility.FillIcon(vi, img);
        img = FindElement<Image>(item, "ImgFrame");
        UIUtility.FillFrame(vi, img);

        Text lbl = FindElement<Text>(item, "LblName");
        UIBasePage.FillText(lbl, vi.Name);
    }

    private void OnShopDataEvt(CoreEvent evt)
    {
        // The list is rebuilt only when the result code is NONE_ERROR_TYPE; any other code goes to
        // the server-error handler.
        if ((int)evt.Data == (int)SERVER_ERROR.NONE_ERROR_TYPE)
        {
            FillItemList();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
    public override void Dispose()
    {
        // Prevents a second Dispose from unregistering the listener again or calling base.Dispose
        // twice.
        if (this.IsDisposed == true)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener(EventID.EventShop, OnShopDataEvt);
        GrpFrame = null;
        base.Dispose();
    }

    // Event Process

    private void OnClickClose()
    {
        this.Close();
    }
}
