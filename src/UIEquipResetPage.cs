/*
 * Shows the confirmation page for resetting one equipment item: the item with level and stars, the
 * materials a reset gives back, and the reset cost looked up by the item's quality. The reset
 * button checks there is something to return and enough currency, sends the request and shows a
 * loading animation. The EID_EQUIP_RESET handler clears the animation, closes on success or shows
 * the server error. The listener added in InitializePage is removed in Dispose, and Close destroys
 * the scroll list's cells.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIEquipResetPage : UIBasePage
{
    private GameObject mRoot;
    private long mEquipId;
    private EquipDataNew mEquipData;
    private EquipItemNew mCurrentEquip;
    private LoopHorizontalScrollRect mMaterialListScrollRect;
    private List<ItemData> mMaterials;

    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIEquipResetPage>();
        page.PageID = UIPageIDs.PID_EQUIP_RESET;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = (int)UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = (int)UIPageAnimType.Flip3Dh;
        page.StrAssetBundle = new string[] { "ui/equipment:EquipResetUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // OpenPara is used without a null check, so this page expects open parameters, and
        // InitializePage needs "equipid" to find the item.
        if (OpenPara.HasField("equipid"))
        {
            mEquipId = (long)OpenPara.GetField("equipid").n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_EQUIP_RESET, OnResetSuccess);
        mEquipData = GameMgr.Instance.LocalPlayerInfo.Equip;
        mCurrentEquip = mEquipData.GetEquipItemByEquipID(mEquipId);
        // The returned materials are computed for a list holding just this item.
        mMaterials = mEquipData.GetResetMaterials(new List<EquipItemNew>() { mCurrentEquip });

        mRoot = FindElementGo("EquipResetUIPage/ImgFrame");

        var btnClose = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);

        var txtTitle = FindElement<Text>(mRoot, "Title");
        FillText(txtTitle, KeywordsMgr.T("MSG_EQUIP_RESET"));
        var txtTip = FindElement<Text>(mRoot, "Text1");
        FillText(txtTip, KeywordsMgr.T("MSG_EQUIP_RESET_GET"));
        txtTip = FindElement<Text>(mRoot, "Text2");
        FillText(txtTip, KeywordsMgr.T("MSG_EQUIP_RESET_MATERIAL_FROM"));
        txtTip = FindElement<Text>(mRoot, "Text3");
        FillText(txtTip, KeywordsMgr.T("MSG_EQUIP_RESET_NO_GET_CRYSTAL"));

        var btnReset = FindElement<Button>(mRoot, "BtnReset");
        AddButtonEventListener(btnReset, OnClickConfirmResetEquip);

        mMaterialListScrollRect = FindElement<LoopHorizontalScrollRect>(mRoot, "GrpOutput/Mask");
        // The scroll rect calls back per visible cell with its index; the count is 0 when no
        // material list was produced.
        mMaterialListScrollRect.CellCallback = OnUpdateMaterialCellData;
        mMaterialListScrollRect.totalCount = mMaterials == null ? 0 : mMaterials.Count;

        var goItem = FindElementGo(mRoot, "EquipItem");
        var imgIcon = FindElement<Image>(goItem, "ImgIcon");
        UIUtility.FillIcon(mCurrentEquip, imgIcon);
        var imgFrame = FindElement<Image>(goItem, "ImgFrame");
        UIUtility.FillFrame(mCurrentEquip, imgFrame, true);
        var lblLevel = FindElement<Text>(goItem, "LblLv");
        FillText(lblLevel, mCurrentEquip.EquipLevel);

        var star = FindElementGo(goItem, "GrpStar");
        ActiveGo(star);
        // Four star nodes: Star k is shown when k is below the item's enchant star count, so 2
        // stars show Star0 and Star1.
        for (var k = 0; k < 4; k++)
        {
            var s = FindElementGo(star, "Star" + k);
            if (k < mCurrentEquip.EnchantData.EnchantStar)
            {
                ActiveGo(s);
            }
            else
            {
                DisActiveGo(s);
            }
        }

        var lblCost = FindElement<Text>(mRoot, "ImgDiamond/LblAmount");
        int quality = 1;
        // Without an item table row, or without a reset row with costs, the cost label keeps its
        // prefab text.
        var item = DataTableMgr.Instance.GetItemTable(mCurrentEquip.ID);
        if (item != null)
        {
            quality = item.Quality;
            var equipReset = DataTableMgr.Instance.GetEquipResetTable(quality);
            if (equipReset != null && equipReset.Cost.Length > 0)
            {
                FillText(lblCost, equipReset.Cost[0].Count);
            }
        }
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_EQUIP_RESET, OnResetSuccess);
        mRoot = null;
        if (mMaterials != null)
        {
            mMaterials.Clear();
            mMaterials = null;
        }
        mEquipData = null;
        mCurrentEquip = null;
        mMaterialListScrollRect = null;
        base.Dispose();
    }

    /// <summary>
    /// Cells are destroyed before the base close so the recycled list objects go with the page.
    /// </summary>
    public override int Close(JSONObject parameter)
    {
        if (mMaterialListScrollRect != null)
        {
            mMaterialListScrollRect.DestroyCells();
        }
        return base.Close(parameter);
    }

    private void OnClickClose()
    {
        Close(null);
    }

    private void FillMaterialItem(ItemData item, GameObject go)
    {
        var imgIcon = FindElement<Image>(go, "ImgIcon");
        UIUtility.FillIcon(item.ID, imgIcon);
        var imgFrame = FindElement<Image>(go, "ImgFrame");
        UIUtility.FillFrameByID(item.ID, imgFrame);
        var lblLevel = FindElement<Text>(go, "LblLv");
        var lblNum = FindElement<Text>(go, "LblNumber");

        // Equipment materials show level "1" and no count; other items show their count and no
        // level.
        if (item.Type == (int)EItemType.EQUIP)
        {
            FillText(lblLevel, "1");
            FillText(lblNum, string.Empty);
        }
        else
        {
            FillText(lblLevel, string.Empty);
            FillNumber(lblNum, item.Count);
        }
    }

    private void OnUpdateMaterialCellData(GameObject go, int idx)
    {
        // Guards against callbacks for indices outside the material list.
        if (idx < 0 || idx >= mMaterials.Count)
        {
            return;
        }

        var item = mMaterials[idx];
        go.name = "material" + idx;
        FillMaterialItem(item, go);

        ActiveGo(go);
    }

    /// <summary>
    /// Validates before sending: one or fewer returned materials counts as nothing to reset. The
    /// first cost entry is checked against the player's count of that item id. If the item or reset
    /// row is missing the currency check is skipped and the request still goes out.
    /// </summary>
    private void OnClickConfirmResetEquip()
    {
        if (mMaterials.Count <= 1)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_NOT_NEED_RESET"));
            return;
        }
        bool enoughGold = true;
        int quality = 1;
        ItemTable item = DataTableMgr.Instance.GetItemTable(mCurrentEquip.ID);
        if (item != null)
        {
            quality = item.Quality;
            var equipReset = DataTableMgr.Instance.GetEquipResetTable(quality);
            if (equipReset != null && equipReset.Cost.Length > 0)
            {
                if (GameMgr.Instance.LocalPlayerInfo.GetItemCount(equipReset.Cost[0].ID) < equipReset.Cost[0].Count)
                {
                    enoughGold = false;
                }
            }
        }
        if (!enoughGold)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
            return;
        }

        var ret = mCurrentEquip.RequestEquipReset();
        if (ret == 0)
        {
            // A 0 result means the request was sent; the loading id is kept so OnResetSuccess can
            // clear it.
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    private void OnResetSuccess(CoreEvent eventData)
    {
        // Loading is cleared first, whatever the result code.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int serverCode = (int)eventData.Data;
        if (serverCode == 0)
        {
            Close(null);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(serverCode);
        }
    }
}
