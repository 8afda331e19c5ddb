/*
 * Popup for resetting a gem owned by the local player, found by the "id" open parameter. It offers
 * two modes: NoLoseReset, which costs diamonds, and LoseReset, the default, which returns a
 * percentage. Both figures are read from the reborn consume table for the gem's level. Switching
 * modes updates the checkmarks, the list of returned materials and the OK button background.
 * OnClickReset sends the request through the gem and shows a loading animation. The EID_GEM_RESET
 * event, subscribed in InitializePage and removed in Dispose, clears that animation and then
 * either pops up the materials and closes or shows the server error.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIResetGemPage : UIBasePage
{
    /// <summary>
    /// Mode values, also used as keys into the consume table's data.
    /// </summary>
    public const int NoLoseReset = 1;
    public const int LoseReset = 2;

    private LocalPlayerInfoData mPlayerData;

    private GameObject mContent;
    private GameObject mOrige;
    private GameObject mParentGo;

    private int mCurType;

    private GemItem mCurGem;

    /// <summary>
    /// Diamond count for a no-loss reset; stays 0 when the table has no entry, in which case every
    /// credit check passes.
    /// </summary>
    private int mNoLoseCost;
    private int mNoLoseDiscount;
    /// <summary>
    /// Return percent for a lossy reset, integer-divided by 100 for display: 5000 shows as 50, and
    /// so does 5050.
    /// </summary>
    private int mLoseDiscount;

    private GameObject mNoLoseMark;
    private GameObject mLoseMark;

    #region instance

    public static UIBasePage Creator()
    {
        UIResetGemPage page = UIManager.Instance.gameObject.AddComponent<UIResetGemPage>() as UIResetGemPage;

        page.PageID = UIPageIDs.PAGE_ID_GEM_RESET;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.StrAssetBundle = new string[] { "ui/treasure:RelifeUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara.HasField("id"))
        {
            // The id arrives as a JSON float and is cast to long for the gem lookup.
            long gemId = (long)OpenPara.GetField("id").n;
            mCurGem = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetGem(gemId);
        }
    }

    /// <summary>
    /// After a lost connection the gem's IsRequesting flag is set back to false, because no reset
    /// reply will arrive for a pending request.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        if (null != mCurGem)
        {
            mCurGem.IsRequesting = false;
        }
    }
    public override void InitializePage()
    {
        base.InitializePage();

        mPlayerData = GameMgr.Instance.LocalPlayerInfo;

        mContent = FindElementGo("RelifeUIPage/ImgFrame");

        mParentGo = FindElementGo(mContent, "GrpItem/Mask/GridContent");
        mOrige = FindElementGo(mParentGo, "Item0");
        // Item0 is kept hidden as the template that FillItemList clones for each material.
        DisActiveGo(mOrige);

        Button close = FindElement<Button>(mContent, "BtnClose");
        AddButtonEventListener(close, OnClickClose);

        Button btnReset = FindElement<Button>(mContent, "BtnOK");
        AddButtonEventListener(btnReset, OnClickReset);

        Button noLose = FindElement<Button>(mContent, "NoDamage/BtnChoose");
        AddButtonEventListener(noLose, OnClickNoLose);

        Button lose = FindElement<Button>(mContent, "Damage/BtnChoose");
        AddButtonEventListener(lose, OnClickLose);

        mNoLoseMark = FindElementGo(mContent, "NoDamage/Checkmark");
        mLoseMark = FindElementGo(mContent, "Damage/Checkmark");

        // Lossy reset is the starting mode; the two checkmarks below are set to match it.
        mCurType = LoseReset;

        DisActiveGo(mNoLoseMark);
        ActiveGo(mLoseMark);

        TreasureRebornConsumeTable consume = DataTableMgr.Instance.GetTreasureRebornConsumeTable(mCurGem.Level);
        if (consume != null)
        {
            TreasureRebornConsumeTable.stTreasureRebornConsumeParam param;
            if (consume.data.TryGetValue(NoLoseReset, out param))
            {
                // If several consume entries carry the DIAMOND id, the last one's count is kept.
                foreach (var item in param.ConsumeItem)
                {
                    if (item.ID == (int)EItemID.DIAMOND)
                    {
                        mNoLoseCost = item.Count;
                    }
                }
                mNoLoseDiscount = param.ReturnPercent;
            }

            if (consume.data.TryGetValue(LoseReset, out param))
            {
                mLoseDiscount = param.ReturnPercent;
            }
        }

        Text costText = FindElement<Text>(mContent, "NoDamage/Cost");
        // The cost is drawn in red when the player's credit is below it.
        if (mPlayerData.Credit < mNoLoseCost)
        {
            FillText(costText, string.Format("<color={0}>{1}</color>", ColorInfo.red, mNoLoseCost));
        }
        else
        {
            FillText(costText, mNoLoseCost);
        }

        FillButtonBg();

        Text discout = FindElement<Text>(mContent, "Damage/Percent");
        FillText(discout, string.Format(KeywordsMgr.T("MSG_GEM_RESET_DISCOUNT"), mLoseDiscount / 100));

        // Registered here and removed in Dispose, so the handler lives exactly as long as the
        // initialized page.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GEM_RESET, OnGemResetEvt);
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GEM_RESET, OnGemResetEvt);
        mContent = null;
        mOrige = null;
        mParentGo = null;
        mNoLoseMark = null;
        mLoseMark = null;
        
        mPlayerData = null;

        mCurGem = null;

        mShowItems = null;
        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();

        FillItemList();

        Show();
    }

    #endregion

    /// <summary>
    /// Greys the OK button only when no-loss is selected and credit is short, mirroring the check
    /// in OnClickReset.
    /// </summary>
    private void FillButtonBg()
    {
        Image btn = FindElement<Image>(mContent, "BtnOK");

        if (mPlayerData.Credit < mNoLoseCost)
        {
            if (mCurType == NoLoseReset)
            {
                FillImage(btn, "res/atlas_newcommon", "btn_grey");
            }
            else
            {
                FillImage(btn, "res/atlas_newcommon", "btn_normal");
            }
        }
        else
        {
            FillImage(btn, "res/atlas_newcommon", "btn_normal");
        }
    }

    private List<VirtualItem> mShowItems;
   
    /// <summary>
    /// Refills rows for the current mode, reusing children named "item"+i and cloning the template
    /// for missing ones, then hides the leftovers. Example: going from 5 materials to 3 refills
    /// item0 to item2. The second loop then runs j from 3 to childCount - 1 (6 children, counting
    /// the template) and hides item3 and item4. No item5 exists, so it is skipped.
    /// </summary>
    private void FillItemList()
    {
        if (mOrige == null)
        {
            return;
        }

        if (mCurType == NoLoseReset)
        {
            // mShowItems is also what OnGemResetEvt shows after a successful reset, so it must
            // match the selected mode.
            mShowItems = mCurGem.GetNoLoseResetMaterial();
        }
        else
        {
            mShowItems = mCurGem.GetLoseResetMaterial();
        }

        for (int i = 0; i < mShowItems.Count; ++i)
        {
            GameObject itemGo = FindElementGo(mParentGo, "item" + i);
            if (itemGo == null)
            {
                itemGo = GameObject.Instantiate(mOrige) as GameObject;
                itemGo.transform.SetParent(mParentGo.transform);
                itemGo.transform.localScale = mOrige.transform.localScale;
                itemGo.name = "item" + i;
            }

            FillItem(mShowItems[i], itemGo);
            ActiveGo(itemGo);
        }

        for (int i = mParentGo.transform.childCount, j = mShowItems.Count; j < i; ++j)
        {
            GameObject itemGo = FindElementGo(mParentGo, "item" + j);
            if (itemGo != null)
            {
                DisActiveGo(itemGo);
            }
        }
    }

    private void FillItem(VirtualItem item, GameObject go)
    {
        Text name = FindElement<Text>(go, "Name");
        // Quality is 1-based and indexes the rank colour table.
        FillText(name, string.Format("<color={0}>{1}</color>", ColorInfo.rank[item.Quality - 1], item.Name.ToString()));

        Image icon = FindElement<Image>(go, "ImgItem");
        UIUtility.FillIcon(item, icon);

        icon = FindElement<Image>(go, "ImgFrame");
        UIUtility.FillFrame(item, icon);
        
        Text lblCount = FindElement<Text>(go, "LblAmount");

        FillText(lblCount,item.Count);
    }

    private void OnClickClose()
    {
        Close(null);
    }

    private void OnClickReset()
    {
        // A level-0 gem has nothing to reset, so the click is ignored.
        if (mCurGem.Level == 0)
        {
            return;
        }

        if (mPlayerData.Credit < mNoLoseCost && mCurType == NoLoseReset)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
            return;
        }

        int result = mCurGem.RequestReset(mCurType);
        // Only a 0 result starts the loading animation; its id is kept for OnGemResetEvt to clear.
        if (result == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Clicking the already selected mode changes nothing.
    /// </summary>
    private void OnClickNoLose()
    {
        if (mCurType != NoLoseReset)
        {
            mCurType = NoLoseReset;
            DisActiveGo(mLoseMark);
            ActiveGo(mNoLoseMark);

            FillItemList();
            FillButtonBg();
        }
    }

    private void OnClickLose()
    {
        if (mCurType != LoseReset)
        {
            mCurType = LoseReset;
            DisActiveGo(mNoLoseMark);
            ActiveGo(mLoseMark);
            FillItemList();
            FillButtonBg();
        }
    }

    private void OnGemResetEvt(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        // The event data holds the server result code, and 0 means success.
        int ret = (int)(evt.Data);
        if (ret == 0)
        {
            UIMessage.Instance.MessagePopUp(mShowItems);
            Close(null);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }
    }
}
