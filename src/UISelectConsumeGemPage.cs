/*
 * Lets the player pick the gems that a target gem will consume, and writes that choice back to the
 * target gem's GemForConsume list. The open parameters give the target gem, an item ID and the
 * most gems that may be chosen. InitializePage splits the player's gems into a chosen list, seeded
 * from the target's existing GemForConsume, and an available list, then wires a looping scroll
 * view to each. Clicking a gem moves it from one list to the other, and both views are then
 * rebuilt from the lists. Confirming stores the chosen IDs on the target gem and closes the page,
 * while closing clears them instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UISelectConsumeGemPage : UIBasePage
{
    private GameObject mRoot;
    /// <summary>
    /// Gems offered for selection. Cell indices of the available view index into this list, so the
    /// view is refilled after every change to it.
    /// </summary>
    private List<GemItem> mGems;
    private long mGemId;
    private int mItemId;
    private GameObject mGrpDetail;
    /// <summary>
    /// Gems chosen so far, in click order, which becomes the order of the IDs saved on confirm.
    /// </summary>
    private List<GemItem> mChooseGems;
    private LoopHorizontalScrollRect mGemListScrollRect = null;
    private LoopHorizontalScrollRect mChooseGemListScrollRect = null;
    /// <summary>
    /// Upper limit of chosen gems, and also the fixed number of slots in the chosen view.
    /// </summary>
    private int mNeedCount;
    /// <summary>
    /// Gem waiting on the high-level confirmation dialog. OnClickSelectOk moves it only while it is
    /// set.
    /// </summary>
    private GemItem mCurSelected;

    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UISelectConsumeGemPage>();
        page.PageID = UIPageIDs.PAGE_ID_SELECT_CONSUME;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = UIBasePage.ANIM_TOPIN;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.StrAssetBundle = new string[] { "ui/treasure:TreasureSelectUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        // Each parameter is optional and a missing one leaves its field at zero. Without
        // needCount, OnClickGem rejects every click and the chosen view shows no slots.
        if (OpenPara.HasField("id"))
        {
            mItemId = (int)OpenPara.GetField("id").n;
        }
        if (OpenPara.HasField("gemid"))
        {
            mGemId =  OpenPara.GetField("gemid").n;
        }
        if (OpenPara.HasField("needCount"))
        {
            mNeedCount = (int)OpenPara.GetField("needCount").n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();

        mChooseGems = new List<GemItem>();
        // 已选择的素材
        GemData GemMgr = GameMgr.Instance.LocalPlayerInfo.GemMgr;
        GemItem gemItem = GemMgr.GetGem(mGemId);
        // Earlier picks are restored from the target's GemForConsume. IDs that no longer resolve
        // to a gem are dropped, and if the target gem itself is missing the chosen list starts
        // empty.
        if (gemItem!=null)
        {
            
            List<long> consumeID = gemItem.GemForConsume;
            for (int i = 0; i < consumeID.Count; i++)
            {
                GemItem consumeItem = GemMgr.GetGem(consumeID[i]);
                if (consumeItem!=null)
                {
                    mChooseGems.Add(consumeItem);
                }
            }
        }

        mGems = new List<GemItem>();
        List<GemItem> gems = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetCanUseGems(mGemId, mItemId);
        for (int i = 0; i < gems.Count; i++)
        {
            GemItem gem = gems[i];
            // Gems worn by a fellow (WearFellow not zero) and gems already chosen are left out, so
            // no gem is in both lists.
            if (gem.WearFellow==0&&!mChooseGems.Contains(gem))
            {
                mGems.Add(gem);
            }
        }

        gems.Clear();
        gems = null;

        mRoot = FindElementGo("TreasureSelectUIPage");
        mGrpDetail = FindElementGo(mRoot, "ImgFrame");

        Button btn = FindElement<Button>(mGrpDetail, "BtnClose");
        AddButtonEventListener(btn, OnClickClose);

        btn = FindElement<Button>(mGrpDetail, "BtnGo");
        AddButtonEventListener(btn, OnClickConfirmChooseGems);

        // Both views fill their cells through these callbacks once the Fill methods set totalCount
        // and call RefreshCells.
        mGemListScrollRect = FindElement<LoopHorizontalScrollRect>(mGrpDetail, "GrpOutput/Mask");
        mGemListScrollRect.CellCallback = OnUpdateGemItemCellData;
        mChooseGemListScrollRect = FindElement<LoopHorizontalScrollRect>(mGrpDetail, "GrpResolve/Mask");
        mChooseGemListScrollRect.CellCallback = OnUpdateChooseGemItemCellData;
    }
    public override void FillContent()
    {
        base.FillContent();

        FillChooseGems();
        FillNoChooseGems();

        Show();
    }
    public override void Dispose()
    {
        // A second call returns at once, so the lists and view references are released only one
        // time.
        if (IsDisposed)
            return;

        mRoot = null;
        if (mGems != null)
        {
            mGems.Clear();
            mGems = null;
        }

        mGrpDetail = null;
        if (mChooseGems!=null)
        {
            mChooseGems.Clear();
            mChooseGems = null;
        }
        mChooseGemListScrollRect = null;
        mGemListScrollRect = null;
        base.Dispose();
    }
    #region 底部按钮
    private void OnClickClose()
    {
        // Cancelling discards the whole selection, including picks restored when the page opened,
        // by emptying the target gem's GemForConsume before closing.
        GemData GemMgr = GameMgr.Instance.LocalPlayerInfo.GemMgr;
        GemItem gemItem = GemMgr.GetGem(mGemId);
        if (gemItem!=null)
        {
            gemItem.GemForConsume.Clear();
        }
        Close();
    }
    #endregion

    /// <summary>
    /// 填充不选中道具
    /// </summary>
    private void FillNoChooseGems()
    {
        mGemListScrollRect.Reset();
        // A null list, as after Dispose, gives an empty view.
        mGemListScrollRect.totalCount = mGems==null? 0 : mGems.Count;
        mGemListScrollRect.RefreshCells();
    }
    /// <summary>
    /// 填充已选中道具
    /// </summary>
    private void FillChooseGems()
    {
        mChooseGemListScrollRect.Reset();
        // The slot count is always mNeedCount, whatever the number of chosen gems. For example,
        // with needCount 3 and one gem chosen, slot 0 shows that gem and slots 1 and 2 are drawn
        // empty.
        mChooseGemListScrollRect.totalCount = mNeedCount;
        mChooseGemListScrollRect.RefreshCells();
    }
    /// <summary>
    /// 选中素材
    /// </summary>
    /// <param name="gem"></param>
    /// <param name="go"></param>
    private void FillChooseGemItem(GemItem gem, GameObject go)
    {
        if (go == null)
        {
            return;
        }
        // Empty slots hide GrpAnimation, so it is turned back on here before it is filled.
        GameObject grpAnimation = FindElementGo(go, "GrpAnimation");
        ActiveGo(grpAnimation);

        Image icon = FindElement<Image>(grpAnimation, "ImgIcon");
        UIUtility.FillIcon(gem, icon);
        Image imgIconFrame = FindElement<Image>(grpAnimation, "ImgFrame");
        UIUtility.FillFrame(gem, imgIconFrame);
        Text lblLv = FindElement<Text>(grpAnimation, "LblLv");
        FillText(lblLv, "+" + gem.Level);
        Button btn = FindElement<Button>(grpAnimation, "BtnClear");
        // Cells are reused between refreshes, so old listeners are removed before BtnClear is
        // bound to this gem.
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickRemoveGem, gem);
    }

    private void FillNoChooseGemItem(GemItem gem,GameObject go)
    {
        Image icon = FindElement<Image>(go, "ImgIcon");
        UIUtility.FillIcon(gem, icon);
        Image imgIconFrame = FindElement<Image>(go, "ImgFrame");
        UIUtility.FillFrame(gem, imgIconFrame);
        Text lblNum = FindElement<Text>(go, "LblNum");
        FillText(lblNum, "+" + gem.Level);
    }

    private void OnUpdateGemItemCellData(GameObject go, int idx)
    {
        // Indices outside mGems are ignored and leave the cell unchanged.
        if (idx < 0 || idx >= mGems.Count)
        {
            return;
        }
        GemItem gem = mGems[idx];

        go.name = "treasure" + idx;
        Button btn = go.GetComponent<Button>();
        RemoveAllButtonListeners(btn);
        // The click passes the cell index, not the gem, so OnClickGem reads mGems when clicked.
        // This stays in step because every change to mGems is followed by a refill that rebinds
        // the indices.
        AddButtonEventListener(btn, OnClickGem, idx);

        FillNoChooseGemItem(gem, go);
        ActiveGo(go);
    }
    private void OnUpdateChooseGemItemCellData(GameObject go,int idx)
    {
        if (idx <0 || idx >= mNeedCount)
        {
            return;
        }
        // Slots below the chosen count show a gem. The remaining slots stay active but hide their
        // GrpAnimation content.
        if (idx < mChooseGems.Count)
        {
            GemItem gem = mChooseGems[idx];
            go.name = "Item" + idx;
            Button btn = go.GetComponent<Button>();
            RemoveAllButtonListeners(btn);
            // Chosen slots pass their gem to OnClickRemoveGem, the same handler that BtnClear uses.
            AddButtonEventListener(btn, OnClickRemoveGem, gem);
            FillChooseGemItem(gem, go);
        }
        else
        {
            GameObject grpAnimation = FindElementGo(go, "GrpAnimation");
            DisActiveGo(grpAnimation);
        }
        ActiveGo(go);
    }
    /// <summary>
    /// 点击选取Gem
    /// </summary>
    /// <param name="param"></param>
    private void OnClickGem(object param)
    {
        // The limit is checked first, so a full selection rejects every click, whatever the gem's
        // level.
        if (mChooseGems.Count >= mNeedCount)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GEM_CHOOSE_MAX"));
            return;
        }
        mCurSelected = null;

        // The bound check skips an index that no longer fits the current list.
        if ((int)param < mGems.Count)
        {
            GemItem gem = mGems[(int)param];
            if (gem!=null)
            {
                // Gems above level zero need confirmation. The target's GemForConsume is replaced
                // by a list holding only this gem's ID, and the dialog opens for the target gem.
                // The move happens later in OnClickSelectOk, while level-zero gems move at once.
                if (gem.Level>0)
                {
                    mCurSelected = gem;
                    GemData GemMgr = GameMgr.Instance.LocalPlayerInfo.GemMgr;
                    GemItem curGem = GemMgr.GetGem(mGemId);
                    if (curGem!=null)
                    {
                        List<long> consumeID = new List<long>();
                        consumeID.Add(gem.GemID);
                        curGem.GemForConsume = consumeID;
                    }
                    
                    UIManager.Instance.MessageHighLevelGemDialog(KeywordsMgr.T("MSG_GEM_CONSUM_GEM"), KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), mGemId, OnClickSelectOk);
                    return;
                }
                mChooseGems.Add(gem);
                mGems.Remove(gem);
                FillChooseGems();
                // Both views are refilled because Remove shifts the later indices in mGems.
                FillNoChooseGems();
            }
        }
    }

    private void OnClickRemoveGem(object param)
    {
        GemItem gem = (GemItem)param;
        if (gem!=null)
        {
            // A removed gem goes to the end of the available list, not back to its former
            // position.
            mGems.Add(gem);
            mChooseGems.Remove(gem);
            FillChooseGems();
            FillNoChooseGems();
        }
    }

    private void OnClickConfirmChooseGems()
    {
        // Chosen IDs are gathered in selection order into a new list that replaces the target's
        // GemForConsume. If the target gem can't be found, nothing is saved and the page stays
        // open.
        List<long> consumeID = new List<long>();
        bool highLevel = false;
        for (int i = 0; i < mChooseGems.Count; i++)
        {
            consumeID.Add(mChooseGems[i].GemID);
            if(mChooseGems[i].Level > 0)
            {
                highLevel = true;
            }
        }
        GemData GemMgr = GameMgr.Instance.LocalPlayerInfo.GemMgr;
        GemItem gemItem = GemMgr.GetGem(mGemId);
        if (gemItem!=null)
        {
            gemItem.GemForConsume = consumeID;
            Close();
        }
    }

    private void OnClickSelect(int btn)
    {
        // Closes only when the dialog reports button 1.
        if (btn == 1)
        {
            Close();
        }
    }

    private void OnClickSelectOk(int btn)
    {
        // Button 1 accepts and any other button leaves both lists unchanged. The chosen-count
        // limit was checked at click time, not here.
        if (btn == 1 && mCurSelected != null)
        {
            mChooseGems.Add(mCurSelected);
            mGems.Remove(mCurSelected);
            FillChooseGems();
            FillNoChooseGems();
        }
    }
}
